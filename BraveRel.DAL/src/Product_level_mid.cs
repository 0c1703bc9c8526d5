/*
 * Reads and writes rows of the Product_level_mid table, mapping each row to a
 * BraveRel.Model.Product_level_mid object through the BaseDal helpers Exists, ExecuteSql,
 * ExecuteSqlTran, Query and GetListByPager. Single-row operations bind Id and the model's
 * properties as typed SqlParameters. DeleteList and the where, setAttSql, fileNames and orderBy
 * variants splice caller text straight into the SQL. Overloads without a transaction forward null.
 * All exceptions are handed to ExceptionHandler.HandleException and turned into false, 0 or null,
 * and executeSql passes any SQL text through to the base class.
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
	/// 数据访问类:Product_level_mid
	/// </summary>
	public class Product_level_mid : BaseDal
	{
		/// <summary>
		/// Passes null as the database name to BaseDal, which decides what null selects.
		/// </summary>
		public Product_level_mid() : base(null)
		{}
		/// <summary>
		/// Forwards dbname to BaseDal for choosing the connection.
		/// </summary>
		public Product_level_mid(string dbname) : base(dbname)
		{}
		
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts rows with the bound BigInt Id and lets the base Exists turn the count into a
			// bool. tran is passed through unchanged.
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Product_level_mid");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			return Exists(tran, strSql.ToString(),parameters);
			}
			catch(Exception sqlEx)
            {
			    ExceptionHandler.HandleException(sqlEx);
			return false;
            }
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			// where is appended verbatim. A blank string checks whether the table has any row at
			// all, and null throws at Trim and yields false.
			try{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Product_level_mid");
			if (where.Trim() != "")
			{
			    strSql.Append(" where "+where);
			}
			return Exists(strSql.ToString(),null);
			}
			catch(Exception sqlEx)
            {
			    ExceptionHandler.HandleException(sqlEx);
			return false;
            }
		}
		/// <summary>
		/// 执行SQL语句，返回影响的记录数
		/// </summary>
		/// <param name="SQLString">SQL语句</param>
		/// <returns>影响的记录数</returns>
		public virtual int executeSql(string SQLString)
		{
		// Runs whatever SQL text it receives through BaseDal.ExecuteSql and returns its row count.
		// It is not limited to this table and has no catch.
		return ExecuteSql(SQLString);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Product_level_mid model)
		{
			return Add(model,null);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.Product_level_mid model,SqlTransaction tran)
		{
			// Inserts all eleven columns, including the explicit Id, CustomAllowPriceName and
			// LevelId, so the key comes from model.Id.
			try
			{
			StringBuilder strSql1=new StringBuilder();
			strSql1.Append("insert into Product_level_mid(");
			strSql1.Append("Id,IsAllowPriceName,CustomAllowPriceName,ManufacturersId,ProductId,LevelId,IsOrder,OrderPrice,MinOrderCount,MaxOrderCount,Release");
			strSql1.Append(") values (");
			strSql1.Append("@Id,@IsAllowPriceName,@CustomAllowPriceName,@ManufacturersId,@ProductId,@LevelId,@IsOrder,@OrderPrice,@MinOrderCount,@MaxOrderCount,@Release");
			strSql1.Append(") ");

			
			// Parameters bind by name in SqlClient, but each array index must still match the
			// assignment below it: index 2 is CustomAllowPriceName and index 5 is LevelId.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@IsAllowPriceName", SqlDbType.Bit,1),
					new SqlParameter("@CustomAllowPriceName", SqlDbType.Bit,1),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@LevelId", SqlDbType.BigInt,8),
					new SqlParameter("@IsOrder", SqlDbType.Bit,1),
					new SqlParameter("@OrderPrice", SqlDbType.Money,8),
					new SqlParameter("@MinOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@MaxOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.IsAllowPriceName;
			parameters[2].Value = model.CustomAllowPriceName;
			parameters[3].Value = model.ManufacturersId;
			parameters[4].Value = model.ProductId;
			parameters[5].Value = model.LevelId;
			parameters[6].Value = model.IsOrder;
			parameters[7].Value = model.OrderPrice;
			parameters[8].Value = model.MinOrderCount;
			parameters[9].Value = model.MaxOrderCount;
			parameters[10].Value = model.Release;

			// One inserted row gives rows = 1 and so true. Zero rows gives false.
			int rows=ExecuteSqlTran(tran,strSql1.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			} 
			else 
			{
				return false;
			}
			}
			catch(Exception sqlEx)
            {
			    // A failing insert is reported as false after the handler returns.
			    ExceptionHandler.HandleException(sqlEx);
			return false;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Product_level_mid model)
		{
			return Update(model,null);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.Product_level_mid model,SqlTransaction tran)
		{
			// Overwrites every column from the model and selects the row by model.Id. Id is set to
			// itself, so this cannot move a row to a new key.
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Product_level_mid set ");
			strSql.Append(" Id = @Id , ");
			strSql.Append(" IsAllowPriceName = @IsAllowPriceName , ");
			strSql.Append(" CustomAllowPriceName = @CustomAllowPriceName , ");
			strSql.Append(" ManufacturersId = @ManufacturersId , ");
			strSql.Append(" ProductId = @ProductId , ");
			strSql.Append(" LevelId = @LevelId , ");
			strSql.Append(" IsOrder = @IsOrder , ");
			strSql.Append(" OrderPrice = @OrderPrice , ");
			strSql.Append(" MinOrderCount = @MinOrderCount , ");
			strSql.Append(" MaxOrderCount = @MaxOrderCount , ");
			strSql.Append(" Release = @Release  ");
			strSql.Append(" where ");
			strSql.Append(" Id = @Id  ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@IsAllowPriceName", SqlDbType.Bit,1),
					new SqlParameter("@CustomAllowPriceName", SqlDbType.Bit,1),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@LevelId", SqlDbType.BigInt,8),
					new SqlParameter("@IsOrder", SqlDbType.Bit,1),
					new SqlParameter("@OrderPrice", SqlDbType.Money,8),
					new SqlParameter("@MinOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@MaxOrderCount", SqlDbType.Decimal,9),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.IsAllowPriceName;
			parameters[2].Value = model.CustomAllowPriceName;
			parameters[3].Value = model.ManufacturersId;
			parameters[4].Value = model.ProductId;
			parameters[5].Value = model.LevelId;
			parameters[6].Value = model.IsOrder;
			parameters[7].Value = model.OrderPrice;
			parameters[8].Value = model.MinOrderCount;
			parameters[9].Value = model.MaxOrderCount;
			parameters[10].Value = model.Release;

			// No row with model.Id means 0 affected rows and a false result.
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
			catch(Exception sqlEx)
            {
			    ExceptionHandler.HandleException(sqlEx);
			return false;
            }
		}

        /// <summary>
		/// 根据条件和条件值更新数据记录
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			return Update(setAttSql,where,null);
		}
		/// <summary>
		/// 根据条件和条件值更新数据记录
		/// </summary>
		public virtual bool Update(string setAttSql,string where,SqlTransaction tran)
		{
			try
			{
			// Both strings are spliced in as-is. For example, ("IsOrder = 0", "LevelId = 5")
			// becomes "UPDATE Product_level_mid  SET IsOrder = 0 WHERE LevelId = 5", which updates
			// every matching row.
			string sql = string.Format("UPDATE Product_level_mid  SET {0} WHERE {1}",setAttSql,where);
			 
			int rows=ExecuteSqlTran(tran,sql);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
			}
			catch(Exception sqlEx)
            {
			    ExceptionHandler.HandleException(sqlEx);
			return false;
            }
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
			return Delete(Id,null);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id,SqlTransaction tran)
		{
			try
			{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Product_level_mid ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			// Returns false when the Id is not present.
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
			catch(Exception sqlEx)
            {
			    ExceptionHandler.HandleException(sqlEx);
			return false;
            }
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids)
		{
			return DeleteList(ids,null);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids,SqlTransaction tran)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Product_level_mid ");
			// ids is placed inside IN (...) without parsing, so it must already be comma-separated
			// numeric text. For example, "3,7,12" becomes " where ID in (3,7,12)". True if at
			// least one of them was deleted.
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
			catch(Exception sqlEx)
            {
			    ExceptionHandler.HandleException(sqlEx);
			return false;
            }
		}

		/// <summary>
		/// 根据查询条件删除一条或多条记录
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where,null);
		}

		/// <summary>
		/// 根据查询条件删除一条或多条记录
		/// </summary>
		public virtual int DeleteByWhere(string where,SqlTransaction tran)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Product_level_mid ");
			// where follows " where " verbatim. The return value is the affected-row count, or 0
			// after an exception.
			strSql.Append(string.Format(@" where {0} ",where));
			 
            return ExecuteSqlTran(tran,strSql.ToString());
			}
			catch(Exception sqlEx)
            {
			    ExceptionHandler.HandleException(sqlEx);
			return 0;
            }
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.Product_level_mid GetModel(long Id)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id, IsAllowPriceName, CustomAllowPriceName, ManufacturersId, ProductId, LevelId, IsOrder, OrderPrice, MinOrderCount, MaxOrderCount, Release  ");
			strSql.Append("  from Product_level_mid ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			parameters[0].Value = Id;

			BraveRel.Model.Product_level_mid model=new BraveRel.Model.Product_level_mid();
			// Only the first table of the DataSet is read. No row returns null.
			DataSet ds=Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				
																																							// DBNull.ToString() is "", so NULL columns are
																																							// skipped and keep the model's defaults.
																																							if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["IsAllowPriceName"].ToString()!="")
				{
					// Bit values arrive as bools whose ToString is "True", matched through
					// ToLower. "1" covers a value that arrives as a number.
					if((ds.Tables[0].Rows[0]["IsAllowPriceName"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsAllowPriceName"].ToString().ToLower()=="true"))
					{
					model.IsAllowPriceName=true;
					}
					else
					{
						model.IsAllowPriceName=false;
					}
				}
																																if(ds.Tables[0].Rows[0]["CustomAllowPriceName"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["CustomAllowPriceName"].ToString()=="1")||(ds.Tables[0].Rows[0]["CustomAllowPriceName"].ToString().ToLower()=="true"))
					{
					model.CustomAllowPriceName=true;
					}
					else
					{
						model.CustomAllowPriceName=false;
					}
				}
																																if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				{
					// Guid.Parse throws on malformed text, which is caught and makes the whole
					// method return null.
					model.ManufacturersId= Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["ProductId"].ToString()!="")
				{
					model.ProductId=long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["LevelId"].ToString()!="")
				{
					model.LevelId=long.Parse(ds.Tables[0].Rows[0]["LevelId"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["IsOrder"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["IsOrder"].ToString()=="1")||(ds.Tables[0].Rows[0]["IsOrder"].ToString().ToLower()=="true"))
					{
					model.IsOrder=true;
					}
					else
					{
						model.IsOrder=false;
					}
				}
																																if(ds.Tables[0].Rows[0]["OrderPrice"].ToString()!="")
				{
					model.OrderPrice=decimal.Parse(ds.Tables[0].Rows[0]["OrderPrice"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["MinOrderCount"].ToString()!="")
				{
					model.MinOrderCount=decimal.Parse(ds.Tables[0].Rows[0]["MinOrderCount"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["MaxOrderCount"].ToString()!="")
				{
					model.MaxOrderCount=decimal.Parse(ds.Tables[0].Rows[0]["MaxOrderCount"].ToString());
				}
																																if(ds.Tables[0].Rows[0]["Release"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["Release"].ToString()=="1")||(ds.Tables[0].Rows[0]["Release"].ToString().ToLower()=="true"))
					{
					model.Release=true;
					}
					else
					{
						model.Release=false;
					}
				}
																												
				// Only row 0 is mapped, since the Id filter is expected to match at most one row.
				return model;
			}
			else
			{
				return null;
			}
			}
			catch(Exception sqlEx)
            {
			    // Errors also return null, indistinguishable from a missing row.
			    ExceptionHandler.HandleException(sqlEx);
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
			strSql.Append(" FROM Product_level_mid ");
			// strWhere is appended verbatim. Blank returns every row, and null throws at Trim and
			// yields null.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return Query(strSql.ToString()).Tables[0];
			}
			catch(Exception sqlEx)
            {
			    ExceptionHandler.HandleException(sqlEx);
			return null;
            }
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			try
			{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// top of zero or less leaves out TOP, returning all matching rows.
			if(top>0)
			{
				strSql.Append(" top "+top.ToString());
			}
			strSql.Append(" "+fileNames+" FROM  Product_level_mid ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// orderBy is always appended, so it must contain a valid ordering expression. For
			// example, top 5, fileNames "*", strWhere "ProductId = 9" and orderBy "Id" give
			// "select  top 5 * FROM  Product_level_mid  where ProductId = 9 order by Id".
			strSql.Append(" order by " + orderBy);
			return Query(strSql.ToString()).Tables[0];
			}
			catch(Exception sqlEx)
            {
			    ExceptionHandler.HandleException(sqlEx);
			return null;
            }
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere,string orderBy,int pageSize, int pageIndex,out int Counts)
		{
			try
            {
                // GetListByPager does the paging for this table with all columns and fills Counts.
                return GetListByPager("Product_level_mid", "*", strWhere, orderBy, pageSize, pageIndex,out Counts);	
            }
			catch(Exception sqlEx)
            {
                // The out parameter must be assigned before returning, so errors report Counts 0
                // with a null table.
                Counts = 0;
			    ExceptionHandler.HandleException(sqlEx);
			    return null;
            }
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy,int pageSize, int pageIndex,out int Counts)
		{
			try
            {
                // Like the previous overload, but only the columns named in fldName are returned.
                return GetListByPager("Product_level_mid", fldName, strWhere, orderBy, pageSize, pageIndex,out Counts);	
            }
			catch(Exception sqlEx)
            {
                Counts = 0;
			    ExceptionHandler.HandleException(sqlEx);
			    return null;
            }
		}

		#endregion  BasicMethod
	}
}
