/*
 * Reads and writes rows of the VisitorRecord table as BraveRel.Model.VisitorRecord objects.
 * Statements are built as text, with typed SqlParameters for ids and model fields, while where,
 * set, column and order fragments from callers are inserted verbatim. They run through the Exists,
 * ExecuteSqlTran, Query and GetListByPager members inherited from BaseDal, for the database named
 * at construction. Overloads without a SqlTransaction forward null. Each method with a try block
 * passes any exception to ExceptionHandler.HandleException and returns false, 0 or null. Add and
 * Update fill a parameter array by index, so their column lists, placeholders and arrays must stay
 * aligned.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:VisitorRecord
	/// </summary>
	public class VisitorRecord : BaseDal
	{
		/// <summary>
		/// Passes null as the database name; the choice this leads to is made in BaseDal.
		/// </summary>
		public VisitorRecord() : base(null) { }
		/// <summary>
		/// dbname picks the database for all inherited calls below.
		/// </summary>
		public VisitorRecord(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from VisitorRecord");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// tran, null by default, is passed to the inherited Exists, so the count can join
				// a caller's transaction.
				return Exists(tran, strSql.ToString(), parameters);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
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
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from VisitorRecord");
				// A blank where counts the whole table; a null one throws on Trim and yields
				// false. For example, where "ProductId = 42" gives select count(1) from
				// VisitorRecord where ProductId = 42.
				if (where.Trim() != "")
				{
					strSql.Append(" where " + where);
				}
				// Resolves to the inherited Exists(sql, parameters), as this class's own overloads
				// take a long or one string; null sends no parameters.
				return Exists(strSql.ToString(), null);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.VisitorRecord model)
		{
			// Runs the insert without a transaction by passing null.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.VisitorRecord model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into VisitorRecord(");
				// Twenty columns are inserted, with Id excluded so the database assigns it; each
				// position here matches a placeholder below and an index in the parameters array.
				strSql.Append("[ManufacturersId],[CustomerId],[ManuId],[ProductId],[ProductCode],[MarketPrice],[UnitName],[ModelNum],[ImgName],[ProductName],[LastVisitTime],[ProductCustomerId],[IsReturn],[VisitDate],[VisitTime],[Source],[CreateTime],[SupplierId],[IsFromSupply],[ImgNameUrl]");
				strSql.Append(") values (");
				strSql.Append("@ManufacturersId,@CustomerId,@ManuId,@ProductId,@ProductCode,@MarketPrice,@UnitName,@ModelNum,@ImgName,@ProductName,@LastVisitTime,@ProductCustomerId,@IsReturn,@VisitDate,@VisitTime,@Source,@CreateTime,@SupplierId,@IsFromSupply,@ImgNameUrl");
				strSql.Append(") ");
				// The selected @@IDENTITY is not read back; the bool comes only from whether
				// ExecuteSqlTran's result is above zero.
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManuId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar),
					new SqlParameter("@MarketPrice", SqlDbType.Decimal,9),
					new SqlParameter("@UnitName", SqlDbType.NVarChar),
					new SqlParameter("@ModelNum", SqlDbType.NVarChar),
					new SqlParameter("@ImgName", SqlDbType.NVarChar),
					new SqlParameter("@ProductName", SqlDbType.NVarChar),
					new SqlParameter("@LastVisitTime", SqlDbType.DateTime),
					new SqlParameter("@ProductCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsReturn", SqlDbType.Bit,1),
					new SqlParameter("@VisitDate", SqlDbType.DateTime),
					new SqlParameter("@VisitTime", SqlDbType.DateTime),
					new SqlParameter("@Source", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsFromSupply", SqlDbType.Bit,1),
					new SqlParameter("@ImgNameUrl", SqlDbType.NVarChar)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.ManuId;
				parameters[3].Value = model.ProductId;
				parameters[4].Value = model.ProductCode;
				parameters[5].Value = model.MarketPrice;
				parameters[6].Value = model.UnitName;
				parameters[7].Value = model.ModelNum;
				parameters[8].Value = model.ImgName;
				parameters[9].Value = model.ProductName;
				// LastVisitTime, VisitDate, VisitTime and CreateTime each go through this test:
				// DateTime.MinValue, the value of an unset DateTime, is below the SQL Server
				// datetime range and is sent as NULL.
				if (model.LastVisitTime != DateTime.MinValue)
				{
					parameters[10].Value = model.LastVisitTime;
				}
				else
				{
					parameters[10].Value = DBNull.Value;
				}
				// Index 11 is ProductCustomerId; the indexes must follow the array order above,
				// where the dates sit at 10, 13, 14 and 16.
				parameters[11].Value = model.ProductCustomerId;
				parameters[12].Value = model.IsReturn;
				if (model.VisitDate != DateTime.MinValue)
				{
					parameters[13].Value = model.VisitDate;
				}
				else
				{
					parameters[13].Value = DBNull.Value;
				}
				if (model.VisitTime != DateTime.MinValue)
				{
					parameters[14].Value = model.VisitTime;
				}
				else
				{
					parameters[14].Value = DBNull.Value;
				}
				parameters[15].Value = model.Source;
				// CreateTime is written only on insert; Update never touches it.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[16].Value = model.CreateTime;
				}
				else
				{
					parameters[16].Value = DBNull.Value;
				}
				// Indexes 17 to 19 are SupplierId, IsFromSupply and ImgNameUrl, the last three
				// entries of the array.
				parameters[17].Value = model.SupplierId;
				parameters[18].Value = model.IsFromSupply;
				parameters[19].Value = model.ImgNameUrl;
				// Returns true when ExecuteSqlTran reports a value above zero; an exception
				// returns false, just like a failed insert.
				return ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.VisitorRecord model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.VisitorRecord model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is left out, so an update keeps the stored creation time; the other
				// nineteen columns are overwritten from model, with unset dates becoming NULL.
				strSql.Append("update VisitorRecord set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [ManuId] = @ManuId , ");
				strSql.Append(" [ProductId] = @ProductId , ");
				strSql.Append(" [ProductCode] = @ProductCode , ");
				strSql.Append(" [MarketPrice] = @MarketPrice , ");
				strSql.Append(" [UnitName] = @UnitName , ");
				strSql.Append(" [ModelNum] = @ModelNum , ");
				strSql.Append(" [ImgName] = @ImgName , ");
				strSql.Append(" [ProductName] = @ProductName , ");
				strSql.Append(" [LastVisitTime] = @LastVisitTime , ");
				strSql.Append(" [ProductCustomerId] = @ProductCustomerId , ");
				strSql.Append(" [IsReturn] = @IsReturn , ");
				strSql.Append(" [VisitDate] = @VisitDate , ");
				strSql.Append(" [VisitTime] = @VisitTime , ");
				strSql.Append(" [Source] = @Source , ");
				strSql.Append(" [SupplierId] = @SupplierId , ");
				strSql.Append(" [IsFromSupply] = @IsFromSupply , ");
				strSql.Append(" [ImgNameUrl] = @ImgNameUrl ");
				strSql.Append(" where Id = @Id ");
				// Without CreateTime, this array has one entry fewer before @Id. SupplierId,
				// IsFromSupply and ImgNameUrl therefore sit at 16 to 18 here instead of 17 to 19
				// as in Add, and @Id takes index 19.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManuId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar),
					new SqlParameter("@MarketPrice", SqlDbType.Decimal,9),
					new SqlParameter("@UnitName", SqlDbType.NVarChar),
					new SqlParameter("@ModelNum", SqlDbType.NVarChar),
					new SqlParameter("@ImgName", SqlDbType.NVarChar),
					new SqlParameter("@ProductName", SqlDbType.NVarChar),
					new SqlParameter("@LastVisitTime", SqlDbType.DateTime),
					new SqlParameter("@ProductCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsReturn", SqlDbType.Bit,1),
					new SqlParameter("@VisitDate", SqlDbType.DateTime),
					new SqlParameter("@VisitTime", SqlDbType.DateTime),
					new SqlParameter("@Source", SqlDbType.Int,4),
					new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@IsFromSupply", SqlDbType.Bit,1),
					new SqlParameter("@ImgNameUrl", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.ManuId;
				parameters[3].Value = model.ProductId;
				parameters[4].Value = model.ProductCode;
				parameters[5].Value = model.MarketPrice;
				parameters[6].Value = model.UnitName;
				parameters[7].Value = model.ModelNum;
				parameters[8].Value = model.ImgName;
				parameters[9].Value = model.ProductName;
				if (model.LastVisitTime != DateTime.MinValue)
				{
					parameters[10].Value = model.LastVisitTime;
				}
				else
				{
					parameters[10].Value = DBNull.Value;
				}
				parameters[11].Value = model.ProductCustomerId;
				parameters[12].Value = model.IsReturn;
				if (model.VisitDate != DateTime.MinValue)
				{
					parameters[13].Value = model.VisitDate;
				}
				else
				{
					parameters[13].Value = DBNull.Value;
				}
				if (model.VisitTime != DateTime.MinValue)
				{
					parameters[14].Value = model.VisitTime;
				}
				else
				{
					parameters[14].Value = DBNull.Value;
				}
				parameters[15].Value = model.Source;
				// Index 16 is SupplierId here, not CreateTime as in Add.
				parameters[16].Value = model.SupplierId;
				parameters[17].Value = model.IsFromSupply;
				parameters[18].Value = model.ImgNameUrl;
				// @Id, the last entry, selects the single row to overwrite.
				parameters[19].Value = model.Id;
				return ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where)
		{
			return Update(setAttSql, where, null);
		}
		/// <summary>
		/// 带事务的更新数据
		/// </summary>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
			try
			{
				// Both fragments enter the text unchanged and no parameters are sent. For example,
				// "IsReturn = 1" and "Id = 3" give UPDATE VisitorRecord SET IsReturn = 1 WHERE Id
				// = 3. An empty where fails and returns false.
				string sqlStr = string.Format("UPDATE VisitorRecord SET {0} WHERE {1}", setAttSql, where);
				return ExecuteSqlTran(tran, sqlStr) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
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
		/// 带事务的删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from VisitorRecord ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Returns true only when ExecuteSqlTran reports a value above zero for this Id.
				return ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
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
		/// 带事务的批量删除数据
		/// </summary>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from VisitorRecord ");
				// ids is a comma-separated list inserted verbatim: "10,11" gives Id in (10,11),
				// while an empty string gives in (), which fails and returns false.
				strSql.Append(" where Id in (" + ids + ")  ");
				return ExecuteSqlTran(tran, strSql.ToString()) > 0;
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return false;
			}
		}
		/// <summary>
		/// 根据条件删除
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where, null);
		}
		/// <summary>
		/// 带事务的根据条件删除
		/// </summary>
		/// <returns>返回受影响的行数</returns>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from VisitorRecord ");
				// There is no blank check, so an empty where leaves a bare WHERE, which fails; the
				// catch returns 0, which a delete matching nothing also returns.
				strSql.Append(string.Format(" where {0} ", where));
				return ExecuteSqlTran(tran, strSql.ToString());
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return 0;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.VisitorRecord GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from VisitorRecord ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// Query runs without a transaction; the first row, if any, is mapped, otherwise
				// null is returned.
				DataSet ds = Query(strSql.ToString(), parameters);
				if (ds.Tables[0].Rows.Count > 0)
				{
					return DataRowToModel(ds.Tables[0].Rows[0]);
				}
				else
				{
					return null;
				}
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// An exception from Query or from DataRowToModel ends here as null, the same as a
				// missing Id.
				return null;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.VisitorRecord DataRowToModel(DataRow row)
		{
			BraveRel.Model.VisitorRecord model = new BraveRel.Model.VisitorRecord();
			// A null row gives a model with all properties at their defaults.
			if (row != null)
			{
				// A NULL column reads as DBNull, whose ToString is empty, so it is skipped and the
				// default stays. Indexing a column the row's table lacks throws, and nothing here
				// catches it, so rows from the column-list GetList may not map.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					// Each uniqueidentifier column is parsed back from its text form with
					// Guid.Parse.
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["CustomerId"] != null && row["CustomerId"].ToString() != "")
				{
					model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
				}
				if (row["ManuId"] != null && row["ManuId"].ToString() != "")
				{
					model.ManuId = Guid.Parse(row["ManuId"].ToString());
				}
				if (row["ProductId"] != null && row["ProductId"].ToString() != "")
				{
					model.ProductId = long.Parse(row["ProductId"].ToString());
				}
				// Text columns check only for null, so NULL text becomes an empty string.
				if (row["ProductCode"] != null)
				{
					model.ProductCode = row["ProductCode"].ToString();
				}
				if (row["MarketPrice"] != null && row["MarketPrice"].ToString() != "")
				{
					// MarketPrice is parsed from the value's text with decimal.Parse, which uses
					// the current culture's number format.
					model.MarketPrice = decimal.Parse(row["MarketPrice"].ToString());
				}
				if (row["UnitName"] != null)
				{
					model.UnitName = row["UnitName"].ToString();
				}
				if (row["ModelNum"] != null)
				{
					model.ModelNum = row["ModelNum"].ToString();
				}
				if (row["ImgName"] != null)
				{
					model.ImgName = row["ImgName"].ToString();
				}
				if (row["ProductName"] != null)
				{
					model.ProductName = row["ProductName"].ToString();
				}
				if (row["LastVisitTime"] != null && row["LastVisitTime"].ToString() != "")
				{
					model.LastVisitTime = DateTime.Parse(row["LastVisitTime"].ToString());
				}
				if (row["ProductCustomerId"] != null && row["ProductCustomerId"].ToString() != "")
				{
					model.ProductCustomerId = Guid.Parse(row["ProductCustomerId"].ToString());
				}
				if (row["IsReturn"] != null && row["IsReturn"].ToString() != "")
				{
					// 1 or true in any case gives true; a bit column converts to "True", which
					// ToLower matches; other text gives false. IsFromSupply below follows the same
					// rule.
					if ((row["IsReturn"].ToString() == "1") || (row["IsReturn"].ToString().ToLower() == "true"))
					{
						model.IsReturn = true;
					}
					else
					{
						model.IsReturn = false;
					}
				}
				if (row["VisitDate"] != null && row["VisitDate"].ToString() != "")
				{
					// VisitDate and VisitTime are separate datetime columns, each read back whole
					// with DateTime.Parse.
					model.VisitDate = DateTime.Parse(row["VisitDate"].ToString());
				}
				if (row["VisitTime"] != null && row["VisitTime"].ToString() != "")
				{
					model.VisitTime = DateTime.Parse(row["VisitTime"].ToString());
				}
				if (row["Source"] != null && row["Source"].ToString() != "")
				{
					model.Source = int.Parse(row["Source"].ToString());
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["SupplierId"] != null && row["SupplierId"].ToString() != "")
				{
					model.SupplierId = Guid.Parse(row["SupplierId"].ToString());
				}
				if (row["IsFromSupply"] != null && row["IsFromSupply"].ToString() != "")
				{
					if ((row["IsFromSupply"].ToString() == "1") || (row["IsFromSupply"].ToString().ToLower() == "true"))
					{
						model.IsFromSupply = true;
					}
					else
					{
						model.IsFromSupply = false;
					}
				}
				if (row["ImgNameUrl"] != null)
				{
					model.ImgNameUrl = row["ImgNameUrl"].ToString();
				}
			}
			// The model is returned even when the row was null or every column was NULL.
			return model;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM VisitorRecord ");
				// A blank strWhere returns every row; null throws on Trim and null is returned.
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				return Query(strSql.ToString()).Tables[0];
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return null;
			}
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select ");
				// A top of 0 or less omits TOP. Top 20 with "Id,ProductName", "IsReturn = 0" and
				// "VisitTime desc" gives select top 20 Id,ProductName FROM VisitorRecord where
				// IsReturn = 0 order by VisitTime desc.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM VisitorRecord ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always appended, so an empty orderBy makes the query fail and null
				// is returned.
				strSql.Append(" order by " + orderBy);
				return Query(strSql.ToString()).Tables[0];
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				return null;
			}
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		/// <param name="Counts">总条数</param>
		public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				// GetListByPager pages over all columns and fills Counts with the total it
				// reports.
				return GetListByPager("VisitorRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// The out parameter must be set on every path, so failure reports 0 rows alongside
				// the null table.
				Counts = 0;
				return null;
			}
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		/// <param name="Counts">总条数</param>
		public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
			try
			{
				// Same paging, with the column list taken from fldName.
				return GetListByPager("VisitorRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				Counts = 0;
				return null;
			}
		}
		#endregion  BasicMethod
	}
}
