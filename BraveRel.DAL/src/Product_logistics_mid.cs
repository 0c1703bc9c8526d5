/*
 * Reads and writes rows of the Product_logistics_mid table. Each row links a ProductId to a
 * LogisticsId and carries quantities, flags, stock-room and address Guids and a CustomSpecs text.
 * Every method builds a SQL string and passes it, with typed SqlParameter values or as raw text,
 * to helpers inherited from BaseDal: Exists, ExecuteSqlTran, Query and GetListByPager. The outcome
 * becomes a bool, a count, a model or a DataTable. Overloads without a SqlTransaction forward null
 * to their transaction overloads, so several writes can share one caller-owned transaction. Any
 * exception goes to ExceptionHandler.HandleException and becomes false, 0 or null, so a failed
 * call looks the same as one that matched no row.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:Product_logistics_mid
	/// </summary>
	public class Product_logistics_mid:BaseDal
	{
		#region 构造函数
		/// <summary>
		/// Chains to the base constructor with a null database name, whereas the overload below
		/// passes the caller's dbname through.
		/// </summary>
		public Product_logistics_mid():base(null){}

        public Product_logistics_mid(string dbname) : base(dbname) { }
		
		#endregion
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// The Id is bound as a BigInt parameter, and the count(1) query goes to the inherited
			// Exists together with the caller's transaction, which may be null. An exception is
			// handled and reported as false, the same result as a missing row.
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from Product_logistics_mid");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;
				return Exists(tran, strSql.ToString(),parameters);
			}
			catch (Exception e)
			{
				ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from Product_logistics_mid");
				// An empty or whitespace where counts over the whole table. A null where throws at
				// Trim, is caught, and gives false. The condition text is put into the SQL as it
				// stands, so it must be valid T-SQL for this table.
				if(where.Trim()!="")
				{
					strSql.Append(" where "+where);
				}
				return Exists(strSql.ToString(), null);
			}
			catch (Exception e)
			{
				ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Product_logistics_mid model)
		{
			// Forwards with a null transaction; the insert itself is done in the overload below.
			return Add(model, null);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Product_logistics_mid model,SqlTransaction tran)
		{
			try
			{
				// The column list, the value placeholders, the parameter array and the index
				// assignments below all follow the same order of twelve fields. Adding a column
				// means editing all four in step. Id is inserted from model.Id rather than left to
				// the database.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into Product_logistics_mid(");
				strSql.Append("Id,ProductId,LogisticsId,OutputCount,Release,IsGift,OrderIndex,ProductVolume,StockRoomId,ReceiveAddressCustomerId,StockInDetailId,CustomSpecs");
				strSql.Append(") values (");
				strSql.Append("@Id,@ProductId,@LogisticsId,@OutputCount,@Release,@IsGift,@OrderIndex,@ProductVolume,@StockRoomId,@ReceiveAddressCustomerId,@StockInDetailId,@CustomSpecs");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@LogisticsId", SqlDbType.BigInt,8),
					new SqlParameter("@OutputCount", SqlDbType.Decimal,9),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsGift", SqlDbType.Bit,1),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@ProductVolume", SqlDbType.Decimal,9),
					new SqlParameter("@StockRoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ReceiveAddressCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@StockInDetailId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomSpecs", SqlDbType.NVarChar,4000)};
				// Values are assigned by array index, so index 3 must stay OutputCount and index
				// 11 must stay CustomSpecs. A swap would bind a value to the wrong column or fail
				// type conversion at execution.
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ProductId;
				parameters[2].Value = model.LogisticsId;
				parameters[3].Value = model.OutputCount;
				parameters[4].Value = model.Release;
				parameters[5].Value = model.IsGift;
				parameters[6].Value = model.OrderIndex;
				parameters[7].Value = model.ProductVolume;
				parameters[8].Value = model.StockRoomId;
				parameters[9].Value = model.ReceiveAddressCustomerId;
				parameters[10].Value = model.StockInDetailId;
				parameters[11].Value = model.CustomSpecs;

				// A positive affected-row count gives true; 0 gives false.
				int rows=ExecuteSqlTran(tran,strSql.ToString(),parameters);
				if (rows > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception e)
			{
				ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Product_logistics_mid model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Product_logistics_mid model,SqlTransaction tran)
		{
			try
			{
				// Id appears both in the SET list and in the WHERE clause, bound to the same @Id,
				// so the key never changes. Every other column is overwritten with the model's
				// values, including any the caller left at their defaults.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("update Product_logistics_mid set ");
				strSql.Append(" Id = @Id , ");
				strSql.Append(" ProductId = @ProductId , ");
				strSql.Append(" LogisticsId = @LogisticsId , ");
				strSql.Append(" OutputCount = @OutputCount , ");
				strSql.Append(" Release = @Release , ");
				strSql.Append(" IsGift = @IsGift , ");
				strSql.Append(" OrderIndex = @OrderIndex , ");
				strSql.Append(" ProductVolume = @ProductVolume , ");
				strSql.Append(" StockRoomId = @StockRoomId , ");
				strSql.Append(" ReceiveAddressCustomerId = @ReceiveAddressCustomerId , ");
				strSql.Append(" StockInDetailId = @StockInDetailId,  ");
				strSql.Append(" CustomSpecs = @CustomSpecs ");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@LogisticsId", SqlDbType.BigInt,8),
					new SqlParameter("@OutputCount", SqlDbType.Decimal,9),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsGift", SqlDbType.Bit,1),
					new SqlParameter("@OrderIndex", SqlDbType.Int,4),
					new SqlParameter("@ProductVolume", SqlDbType.Decimal,9),
					new SqlParameter("@StockRoomId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ReceiveAddressCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@StockInDetailId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomSpecs", SqlDbType.NVarChar,4000)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ProductId;
				parameters[2].Value = model.LogisticsId;
				parameters[3].Value = model.OutputCount;
				parameters[4].Value = model.Release;
				parameters[5].Value = model.IsGift;
				parameters[6].Value = model.OrderIndex;
				parameters[7].Value = model.ProductVolume;
				parameters[8].Value = model.StockRoomId;
				parameters[9].Value = model.ReceiveAddressCustomerId;
				parameters[10].Value = model.StockInDetailId;
				parameters[11].Value = model.CustomSpecs;

				// Returns true only when a row with model.Id existed. For an unknown Id the update
				// touches 0 rows and returns false without an error.
				int rows=ExecuteSqlTran(tran,strSql.ToString(),parameters);
				if (rows > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception e)
			{
				ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			return Update(setAttSql,where, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(string setAttSql,string where,SqlTransaction tran)
		{
			try
			{
				// setAttSql and where are raw SQL fragments. For example, "Release = 1" and
				// "LogisticsId = 42" give UPDATE Product_logistics_mid SET Release = 1 WHERE
				// LogisticsId = 42. An empty where leaves a bare WHERE, execution throws, and the
				// catch returns false.
				StringBuilder strSql=new StringBuilder();
				strSql.Append(string.Format("UPDATE Product_logistics_mid "));
				strSql.Append(string.Format(" SET {0} ",setAttSql));
				strSql.Append(string.Format(" WHERE {0} ",where));

				int rows=ExecuteSqlTran(tran,strSql.ToString());
				if (rows > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception e)
			{
				ExceptionHandler.HandleException(e);
				return false;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{		
			return Delete(Id, null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id,SqlTransaction tran)
		{
			try
			{
				// Deletes by the BigInt key. True means at least one row was removed; false means
				// none matched or an error was handled.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from Product_logistics_mid ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				int rows=ExecuteSqlTran(tran,strSql.ToString(),parameters);
				if (rows > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception e)
			{
				ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return DeleteList(ids, null);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from Product_logistics_mid ");
				// ids is spliced into the IN list as it stands, so it must be a comma-separated
				// list of numbers such as "3,7,9", giving where ID in (3,7,9). An empty string
				// produces in (), and the resulting SQL error ends in false.
				strSql.Append(" where ID in ("+ids+")  ");
				int rows=ExecuteSqlTran(tran,strSql.ToString());
				if (rows > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception e)
			{
				ExceptionHandler.HandleException(e);
				return false;
			}
		}

		/// <summary>
		/// 根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where,null);
		}
		/// <summary>
		///  根据条件删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where,SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				// The where keyword is always appended, so the condition must be non-empty. The
				// return value is the affected-row count from ExecuteSqlTran, and 0 covers both no
				// match and a handled error.
				strSql.Append("delete from Product_logistics_mid ");
				strSql.Append(string.Format(string.Format(" where {0} ",where)));
				
				return ExecuteSqlTran(tran, strSql.ToString());
			}
			catch (Exception e)
			{
				ExceptionHandler.HandleException(e);
				return 0;
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.Product_logistics_mid GetModel(long Id)
		{
			
			// The SQL and its parameter are built outside the try, so only the query and the row
			// mapping are covered by the catch.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, ProductId, LogisticsId, OutputCount, Release, IsGift, OrderIndex, ProductVolume, StockRoomId, ReceiveAddressCustomerId, StockInDetailId,CustomSpecs  ");
			strSql.Append("  from Product_logistics_mid ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			BraveRel.Model.Product_logistics_mid model=new BraveRel.Model.Product_logistics_mid();
			try
			{
				DataSet ds=Query(strSql.ToString(),parameters);
				// Only the first row is mapped, which for the Id key is the single match. When no
				// row is found the method returns null rather than an empty model.
				if (ds.Tables[0].Rows.Count > 0)
				{
					
					// Each column is checked for an empty string form before parsing, because a
					// database NULL turns into "" through ToString. A NULL column therefore leaves
					// the model property at its default.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ProductId"].ToString()!="")
					{
						model.ProductId=long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["LogisticsId"].ToString()!="")
					{
						model.LogisticsId=long.Parse(ds.Tables[0].Rows[0]["LogisticsId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["OutputCount"].ToString()!="")
					{
						model.OutputCount=decimal.Parse(ds.Tables[0].Rows[0]["OutputCount"].ToString());
					}
					if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
					{
						// A bit column usually arrives as a bool whose text is "True"; lowercasing
						// makes it match "true", and "1" is also accepted. Any other non-empty
						// text maps to false, and IsGift follows the same rule.
						if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
						{
							model.Release=true;
						}
						else
						{
							model.Release=false;
						}
					}
					if(ds.Tables[0].Rows[0]["IsGift"].ToString()!="")
					{
						if((ds.Tables[0].Rows[0]["IsGift"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsGift"].ToString().ToLower()=="true"))
						{
							model.IsGift=true;
						}
						else
						{
							model.IsGift=false;
						}
					}
					if(ds.Tables[0].Rows[0]["OrderIndex"].ToString()!="")
					{
						model.OrderIndex=int.Parse(ds.Tables[0].Rows[0]["OrderIndex"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ProductVolume"].ToString()!="")
					{
						model.ProductVolume=decimal.Parse(ds.Tables[0].Rows[0]["ProductVolume"].ToString());
					}
					if(ds.Tables[0].Rows[0]["StockRoomId"].ToString()!="")
					{
						model.StockRoomId= new Guid(ds.Tables[0].Rows[0]["StockRoomId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ReceiveAddressCustomerId"].ToString()!="")
					{
						model.ReceiveAddressCustomerId= new Guid(ds.Tables[0].Rows[0]["ReceiveAddressCustomerId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["StockInDetailId"].ToString()!="")
					{
						model.StockInDetailId= new Guid(ds.Tables[0].Rows[0]["StockInDetailId"].ToString());
					}
					// CustomSpecs is copied without the empty check, so a NULL column becomes an
					// empty string, not null.
					model.CustomSpecs=ds.Tables[0].Rows[0]["CustomSpecs"].ToString();
					return model;
				}
				else
				{
					return null;
				}
			}
			catch (Exception e)
			{
				ExceptionHandler.HandleException(e);
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM Product_logistics_mid ");
				// A blank strWhere selects every row with all columns. The result is the first
				// table of the DataSet from Query, or null if anything throws.
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where " + strWhere);
				}
				return Query(strSql.ToString()).Tables[0];
			}
			catch (Exception e)
			{
				ExceptionHandler.HandleException(e);
				return null;
			}
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames, string strWhere, string orderBy)
		{
			try
			{
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// A top of 0 or less omits TOP and returns all matching rows. For top 5, fileNames
				// "Id,OrderIndex", strWhere "IsGift=1" and orderBy "OrderIndex", the text becomes
				// select top 5 Id,OrderIndex FROM Product_logistics_mid where IsGift=1 order by
				// OrderIndex.
				if(top>0)
				{
					strSql.Append(" top "+top.ToString());
				}
				strSql.Append(" "+fileNames+" FROM  Product_logistics_mid ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				// order by is appended unconditionally, so orderBy must name at least one column,
				// or the statement fails and null is returned.
				strSql.Append(" order by " + orderBy);
				return Query(strSql.ToString()).Tables[0];
			}
			catch (Exception e)
			{
				ExceptionHandler.HandleException(e);
				return null;
			}
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				// Paging is passed to the inherited GetListByPager with this table name and * as
				// the column list. strWhere, orderBy, pageSize and pageIndex pass through
				// unchanged.
				return GetListByPager("Product_logistics_mid", "*", strWhere, orderBy, pageSize, pageIndex,out Counts);
			}
			catch (Exception e)
			{
				ExceptionHandler.HandleException(e);
				// An out parameter must be assigned on every path, so the failure branch sets
				// Counts to 0 alongside the null table.
				Counts = 0;
				return null;
			}
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				// Makes the same pager call as above, except that fldName chooses the selected
				// columns instead of *.
				return GetListByPager("Product_logistics_mid", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				ExceptionHandler.HandleException(e);
				Counts = 0;
				return null;
			}
		}

		#endregion  BasicMethod
	}
}
