/*
 * Reads and writes rows of the WXSmallShopInfoApply table by building SQL text and running it
 * through the inherited BaseDal helpers Exists, ExecuteSqlTran, Query and GetListByPager.
 * Operations on a single row use the bigint Id as the key and bind their values through
 * SqlParameter arrays. The string-based overloads place caller-supplied SET, WHERE, ORDER BY and
 * column-list fragments into the statement unchanged. Add, Update, Delete, DeleteList and
 * DeleteByWhere each have an overload without a transaction, which passes a null SqlTransaction to
 * the full version. The methods that do the work catch exceptions, hand them to
 * ExceptionHandler.HandleException and return false, 0 or null instead.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:WXSmallShopInfoApply
	/// </summary>
	public class WXSmallShopInfoApply : BaseDal
	{
		/// <summary>
		/// Passes null as the database name to BaseDal; the two constructors differ only in that
		/// argument.
		/// </summary>
		public WXSmallShopInfoApply() : base(null) { }
		public WXSmallShopInfoApply(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts the rows with this Id and passes tran, which may be null, straight to the
			// base Exists. A caught exception also returns false, so the caller cannot tell "no
			// row" apart from "query failed".
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from WXSmallShopInfoApply");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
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
				strSql.Append("select count(1) from WXSmallShopInfoApply");
				// An empty or all-whitespace condition adds no WHERE, so the whole table is
				// counted. A null condition throws on Trim, and the catch returns false.
				if (where.Trim() != "")
				{
					// The condition is inserted verbatim after "where", so it must be complete SQL
					// such as "AuditState = 1".
					strSql.Append(" where " + where);
				}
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
		public virtual bool Add(BraveRel.Model.WXSmallShopInfoApply model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WXSmallShopInfoApply model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into WXSmallShopInfoApply(");
				// Id is left out of the column list, so the database supplies it. Parameters are
				// matched by name, but the values below are assigned by array index, so a new
				// column needs entries in both lists, in the array and in the index assignments.
				strSql.Append("[ManufacturersId],[CustomerId],[ShopName],[ShopAddress],[Longitude],[Latitude],[BusinessHours],[Phone],[Linkman],[CreateTime],[Auditor],[AuditState],[AuditTime],[Reason],[AgencyName],[AgencyLevelNum],[AgencyLevelNumName]");
				strSql.Append(") values (");
				strSql.Append("@ManufacturersId,@CustomerId,@ShopName,@ShopAddress,@Longitude,@Latitude,@BusinessHours,@Phone,@Linkman,@CreateTime,@Auditor,@AuditState,@AuditTime,@Reason,@AgencyName,@AgencyLevelNum,@AgencyLevelNumName");
				strSql.Append(") ");
				// The batch ends by selecting @@IDENTITY, but this method only checks whether the
				// base result is positive and never writes the new key back into model.Id.
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ShopName", SqlDbType.NVarChar),
					new SqlParameter("@ShopAddress", SqlDbType.NVarChar),
					new SqlParameter("@Longitude", SqlDbType.NVarChar),
					new SqlParameter("@Latitude", SqlDbType.NVarChar),
					new SqlParameter("@BusinessHours", SqlDbType.NVarChar),
					new SqlParameter("@Phone", SqlDbType.NVarChar),
					new SqlParameter("@Linkman", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Auditor", SqlDbType.NVarChar),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@Reason", SqlDbType.NVarChar),
					new SqlParameter("@AgencyName", SqlDbType.NVarChar),
					new SqlParameter("@AgencyLevelNum", SqlDbType.Int,4),
					new SqlParameter("@AgencyLevelNumName", SqlDbType.NVarChar)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.ShopName;
				parameters[3].Value = model.ShopAddress;
				parameters[4].Value = model.Longitude;
				parameters[5].Value = model.Latitude;
				parameters[6].Value = model.BusinessHours;
				parameters[7].Value = model.Phone;
				parameters[8].Value = model.Linkman;
				// An unset DateTime property holds DateTime.MinValue, which lies below the range
				// SQL Server's datetime type accepts, so it is sent as NULL. For example, a model
				// built with new and no CreateTime inserts NULL.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[9].Value = model.CreateTime;
				}
				else
				{
					parameters[9].Value = DBNull.Value;
				}
				parameters[10].Value = model.Auditor;
				parameters[11].Value = model.AuditState;
				// AuditTime follows the same rule, so an application with no audit time yet is
				// stored with NULL.
				if (model.AuditTime != DateTime.MinValue)
				{
					parameters[12].Value = model.AuditTime;
				}
				else
				{
					parameters[12].Value = DBNull.Value;
				}
				parameters[13].Value = model.Reason;
				parameters[14].Value = model.AgencyName;
				parameters[15].Value = model.AgencyLevelNum;
				parameters[16].Value = model.AgencyLevelNumName;
				// Returns true only when ExecuteSqlTran yields a positive number; tran is null
				// when this is reached through the one-argument Add.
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
		public virtual bool Update(BraveRel.Model.WXSmallShopInfoApply model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WXSmallShopInfoApply model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is missing from the SET list, so an update never changes the stored
				// creation time, whatever the model holds.
				strSql.Append("update WXSmallShopInfoApply set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [ShopName] = @ShopName , ");
				strSql.Append(" [ShopAddress] = @ShopAddress , ");
				strSql.Append(" [Longitude] = @Longitude , ");
				strSql.Append(" [Latitude] = @Latitude , ");
				strSql.Append(" [BusinessHours] = @BusinessHours , ");
				strSql.Append(" [Phone] = @Phone , ");
				strSql.Append(" [Linkman] = @Linkman , ");
				strSql.Append(" [Auditor] = @Auditor , ");
				strSql.Append(" [AuditState] = @AuditState , ");
				strSql.Append(" [AuditTime] = @AuditTime , ");
				strSql.Append(" [Reason] = @Reason , ");
				strSql.Append(" [AgencyName] = @AgencyName , ");
				strSql.Append(" [AgencyLevelNum] = @AgencyLevelNum , ");
				strSql.Append(" [AgencyLevelNumName] = @AgencyLevelNumName ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ShopName", SqlDbType.NVarChar),
					new SqlParameter("@ShopAddress", SqlDbType.NVarChar),
					new SqlParameter("@Longitude", SqlDbType.NVarChar),
					new SqlParameter("@Latitude", SqlDbType.NVarChar),
					new SqlParameter("@BusinessHours", SqlDbType.NVarChar),
					new SqlParameter("@Phone", SqlDbType.NVarChar),
					new SqlParameter("@Linkman", SqlDbType.NVarChar),
					new SqlParameter("@Auditor", SqlDbType.NVarChar),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@Reason", SqlDbType.NVarChar),
					new SqlParameter("@AgencyName", SqlDbType.NVarChar),
					new SqlParameter("@AgencyLevelNum", SqlDbType.Int,4),
					new SqlParameter("@AgencyLevelNumName", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.ShopName;
				parameters[3].Value = model.ShopAddress;
				parameters[4].Value = model.Longitude;
				parameters[5].Value = model.Latitude;
				parameters[6].Value = model.BusinessHours;
				parameters[7].Value = model.Phone;
				parameters[8].Value = model.Linkman;
				parameters[9].Value = model.Auditor;
				parameters[10].Value = model.AuditState;
				// Only AuditTime needs the MinValue-to-NULL mapping here, so resetting it to its
				// default writes NULL over any stored audit time.
				if (model.AuditTime != DateTime.MinValue)
				{
					parameters[11].Value = model.AuditTime;
				}
				else
				{
					parameters[11].Value = DBNull.Value;
				}
				parameters[12].Value = model.Reason;
				parameters[13].Value = model.AgencyName;
				parameters[14].Value = model.AgencyLevelNum;
				parameters[15].Value = model.AgencyLevelNumName;
				// The row is chosen by model.Id, bound last at index 16, so the model must carry
				// the Id of an existing row, such as one read through GetModel.
				parameters[16].Value = model.Id;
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
				// Both fragments go into the statement unchanged. For example, setAttSql
				// "AuditState = 1" with where "Id = 5" gives UPDATE WXSmallShopInfoApply SET
				// AuditState = 1 WHERE Id = 5. WHERE is always emitted, so where must not be
				// empty.
				string sqlStr = string.Format("UPDATE WXSmallShopInfoApply SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from WXSmallShopInfoApply ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// A false result covers both a non-positive base result and a logged exception.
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
				strSql.Append("delete from WXSmallShopInfoApply ");
				// ids must be a comma-separated list of numbers: "3,7,9" becomes where Id in
				// (3,7,9). An empty string yields "in ()", which SQL Server rejects, and the catch
				// then returns false.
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
				strSql.Append("delete from WXSmallShopInfoApply ");
				// where is required. With an empty string the statement ends in a bare WHERE and
				// fails, and the catch turns that into 0, the same value as when nothing matched.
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
		public virtual BraveRel.Model.WXSmallShopInfoApply GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from WXSmallShopInfoApply ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				// Only the first returned row is mapped; both no row and a caught exception give
				// null.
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
				return null;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.WXSmallShopInfoApply DataRowToModel(DataRow row)
		{
			// This method has no try/catch. A missing column throws from the DataRow indexer and a
			// bad value throws from Parse, and both reach the caller; GetModel catches them, but
			// rows from a GetList call with a narrowed column list fail here.
			BraveRel.Model.WXSmallShopInfoApply model = new BraveRel.Model.WXSmallShopInfoApply();
			// A null row yields a model with every property at its default rather than null.
			if (row != null)
			{
				// A NULL column comes back as DBNull.Value rather than null, and DBNull.ToString()
				// is "". The empty-string test is therefore what skips NULLs, leaving the property
				// at its default: 0, Guid.Empty or MinValue.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["CustomerId"] != null && row["CustomerId"].ToString() != "")
				{
					model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
				}
				// Text columns are only checked against null, so a NULL ShopName becomes "" rather
				// than null in the model.
				if (row["ShopName"] != null)
				{
					model.ShopName = row["ShopName"].ToString();
				}
				if (row["ShopAddress"] != null)
				{
					model.ShopAddress = row["ShopAddress"].ToString();
				}
				if (row["Longitude"] != null)
				{
					model.Longitude = row["Longitude"].ToString();
				}
				if (row["Latitude"] != null)
				{
					model.Latitude = row["Latitude"].ToString();
				}
				if (row["BusinessHours"] != null)
				{
					model.BusinessHours = row["BusinessHours"].ToString();
				}
				if (row["Phone"] != null)
				{
					model.Phone = row["Phone"].ToString();
				}
				if (row["Linkman"] != null)
				{
					model.Linkman = row["Linkman"].ToString();
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					// Dates make a round trip through ToString and DateTime.Parse, so parsing
					// relies on the current culture reading back its own date format.
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["Auditor"] != null)
				{
					model.Auditor = row["Auditor"].ToString();
				}
				if (row["AuditState"] != null && row["AuditState"].ToString() != "")
				{
					model.AuditState = int.Parse(row["AuditState"].ToString());
				}
				if (row["AuditTime"] != null && row["AuditTime"].ToString() != "")
				{
					model.AuditTime = DateTime.Parse(row["AuditTime"].ToString());
				}
				if (row["Reason"] != null)
				{
					model.Reason = row["Reason"].ToString();
				}
				if (row["AgencyName"] != null)
				{
					model.AgencyName = row["AgencyName"].ToString();
				}
				if (row["AgencyLevelNum"] != null && row["AgencyLevelNum"].ToString() != "")
				{
					model.AgencyLevelNum = int.Parse(row["AgencyLevelNum"].ToString());
				}
				if (row["AgencyLevelNumName"] != null)
				{
					model.AgencyLevelNumName = row["AgencyLevelNumName"].ToString();
				}
			}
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
				strSql.Append(" FROM WXSmallShopInfoApply ");
				// A null strWhere throws on Trim and the catch returns null; an empty or
				// whitespace condition returns every row.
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
				// A top of 0 or less omits TOP. For example, top 10, fileNames "Id,ShopName",
				// strWhere "AuditState = 0" and orderBy "Id desc" give select top 10 Id,ShopName
				// FROM WXSmallShopInfoApply where AuditState = 0 order by Id desc.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				// fileNames becomes the select list verbatim; rows lacking any mapped column
				// cannot be passed to DataRowToModel.
				strSql.Append(" " + fileNames + " FROM WXSmallShopInfoApply ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always appended, so orderBy must not be empty.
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
				// Paging, the total count and the shape of the SQL are left to
				// BaseDal.GetListByPager, given the table name and all columns.
				return GetListByPager("WXSmallShopInfoApply", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// An out parameter must be assigned before returning, so a failed query reports
				// zero total rows alongside the null table.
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
				// Works like the previous overload, with a caller-chosen column list in place of
				// *.
				return GetListByPager("WXSmallShopInfoApply", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
