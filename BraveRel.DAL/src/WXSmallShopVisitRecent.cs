/*
 * Reads and writes rows of the WXSmallShopVisitRecent table, which pair a ShopId with a
 * ManufacturersId, an AccountId and a WxOpenId, plus a Type, a Remark and create and update times.
 * The SQL is assembled here and run through the inherited BaseDal helpers. Operations on one row
 * bind their values as SqlParameters, while the string overloads insert caller-written WHERE, SET,
 * ORDER BY and column fragments unchanged. The overloads of Add, Update, Delete, DeleteList and
 * DeleteByWhere without a transaction pass a null SqlTransaction to their full versions. The
 * methods that do the work log exceptions through ExceptionHandler.HandleException and return
 * false, 0 or null, so a failure looks the same as an empty result.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:WXSmallShopVisitRecent
	/// </summary>
	public class WXSmallShopVisitRecent : BaseDal
	{
		/// <summary>
		/// Passes null as the database name to BaseDal; the two constructors differ only in that
		/// argument.
		/// </summary>
		public WXSmallShopVisitRecent() : base(null) { }
		public WXSmallShopVisitRecent(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			// Counts the rows with this Id and passes tran through to the base Exists. A caught
			// error also reads as false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from WXSmallShopVisitRecent");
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
				strSql.Append("select count(1) from WXSmallShopVisitRecent");
				// An empty or whitespace condition counts the whole table; a null condition makes
				// Trim throw, which the catch returns as false.
				if (where.Trim() != "")
				{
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
		public virtual bool Add(BraveRel.Model.WXSmallShopVisitRecent model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.WXSmallShopVisitRecent model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into WXSmallShopVisitRecent(");
				// Id is left out for the database to assign. The values below are set by position
				// in the parameter array, so a new column needs matching entries in the column
				// list, the VALUES list, the array and the index assignments.
				strSql.Append("[ShopId],[ManufacturersId],[AccountId],[WxOpenId],[Type],[Remark],[CreateTime],[UpdateTime]");
				strSql.Append(") values (");
				strSql.Append("@ShopId,@ManufacturersId,@AccountId,@WxOpenId,@Type,@Remark,@CreateTime,@UpdateTime");
				strSql.Append(") ");
				// @@IDENTITY is selected but not read back, so model.Id is unchanged after this
				// call.
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@ShopId", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AccountId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@WxOpenId", SqlDbType.NVarChar),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
				parameters[0].Value = model.ShopId;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.AccountId;
				parameters[3].Value = model.WxOpenId;
				parameters[4].Value = model.Type;
				parameters[5].Value = model.Remark;
				// An unset DateTime (MinValue) cannot be stored in a SQL Server datetime, so it
				// becomes NULL; a new model with neither time set inserts NULL for both.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[6].Value = model.CreateTime;
				}
				else
				{
					parameters[6].Value = DBNull.Value;
				}
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[7].Value = model.UpdateTime;
				}
				else
				{
					parameters[7].Value = DBNull.Value;
				}
				// Returns true only when the base call returns a positive value.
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
		public virtual bool Update(BraveRel.Model.WXSmallShopVisitRecent model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.WXSmallShopVisitRecent model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update WXSmallShopVisitRecent set ");
				strSql.Append(" [ShopId] = @ShopId , ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [AccountId] = @AccountId , ");
				strSql.Append(" [WxOpenId] = @WxOpenId , ");
				strSql.Append(" [Type] = @Type , ");
				strSql.Append(" [Remark] = @Remark , ");
				// CreateTime is never updated here. UpdateTime is written from the model as given,
				// and nothing in this method sets it to the current time.
				strSql.Append(" [UpdateTime] = @UpdateTime ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@ShopId", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@AccountId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@WxOpenId", SqlDbType.NVarChar),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.ShopId;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.AccountId;
				parameters[3].Value = model.WxOpenId;
				parameters[4].Value = model.Type;
				parameters[5].Value = model.Remark;
				// Leaving UpdateTime at its default clears the stored value to NULL rather than
				// keeping the old one.
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[6].Value = model.UpdateTime;
				}
				else
				{
					parameters[6].Value = DBNull.Value;
				}
				// Id is bound last and chooses the row to change.
				parameters[7].Value = model.Id;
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
				// For example, setAttSql "Type = 2" with where "ShopId = 8" gives UPDATE
				// WXSmallShopVisitRecent SET Type = 2 WHERE ShopId = 8, which can change many
				// rows; the result is true when the base result is positive.
				string sqlStr = string.Format("UPDATE WXSmallShopVisitRecent SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from WXSmallShopVisitRecent ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// A false result means a non-positive base result or a caught exception.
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
				strSql.Append("delete from WXSmallShopVisitRecent ");
				// ids "4,5" gives where Id in (4,5). The text is inserted as is, so it must be a
				// valid SQL list; an empty string makes the statement fail and the catch return
				// false.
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
				strSql.Append("delete from WXSmallShopVisitRecent ");
				strSql.Append(string.Format(" where {0} ", where));
				// Returns the base count directly; 0 comes back both when nothing matched and when
				// an error was caught.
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
		public virtual BraveRel.Model.WXSmallShopVisitRecent GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from WXSmallShopVisitRecent ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				// The first row is mapped by DataRowToModel; no matching row or a caught error
				// gives null.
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
		public virtual BraveRel.Model.WXSmallShopVisitRecent DataRowToModel(DataRow row)
		{
			BraveRel.Model.WXSmallShopVisitRecent model = new BraveRel.Model.WXSmallShopVisitRecent();
			// This method has no try/catch, so a missing column or an unparsable value throws to
			// the caller; a null row gives a model filled with defaults.
			if (row != null)
			{
				// DBNull reads as "" through ToString, so this test leaves number, Guid and date
				// properties at their defaults for NULL columns.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["ShopId"] != null && row["ShopId"].ToString() != "")
				{
					model.ShopId = long.Parse(row["ShopId"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["AccountId"] != null && row["AccountId"].ToString() != "")
				{
					model.AccountId = Guid.Parse(row["AccountId"].ToString());
				}
				// Text columns get only the null check, so a NULL WxOpenId becomes an empty
				// string.
				if (row["WxOpenId"] != null)
				{
					model.WxOpenId = row["WxOpenId"].ToString();
				}
				if (row["Type"] != null && row["Type"].ToString() != "")
				{
					model.Type = int.Parse(row["Type"].ToString());
				}
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["UpdateTime"] != null && row["UpdateTime"].ToString() != "")
				{
					model.UpdateTime = DateTime.Parse(row["UpdateTime"].ToString());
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
				strSql.Append(" FROM WXSmallShopVisitRecent ");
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
				// A top of 0 or less means no TOP clause. For example, top 5, fileNames
				// "ShopId,CreateTime", strWhere "" and orderBy "CreateTime desc" return the five
				// rows with the highest CreateTime and no WHERE.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM WXSmallShopVisitRecent ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// orderBy is mandatory, since ORDER BY is always emitted.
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
				// Paging and the total count come from BaseDal.GetListByPager over all columns.
				return GetListByPager("WXSmallShopVisitRecent", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// Counts is set to zero because an out parameter must be assigned on every return
				// path.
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
				return GetListByPager("WXSmallShopVisitRecent", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
