/*
 * Reads and writes rows of the LiveFlowUseBalance table. Each row is keyed by a Guid Id and holds
 * manufacturer, customer and live ids, a decimal UseFlow amount, a creator name and a creation
 * date. Methods build their SQL here and run it through a BaseDal taken from NewBaseDal. The
 * overloads without a SqlTransaction pass null on to the transactional versions, so both share one
 * code path. Except in DataRowToModel, exceptions are caught, passed to
 * ExceptionHandler.HandleException and turned into false, 0 or null. Those are the same values
 * returned when nothing matches.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:LiveFlowUseBalance
	/// </summary>
	public class LiveFlowUseBalance : BaseDal
	{
		/// <summary>
		/// 默认构造数据库连接
		/// </summary>
		public BaseDal NewBaseDal
		{
			// Each read of this property constructs a new BaseDal for WelleLixDB_Sys, so the
			// methods below run through that object rather than through this instance's inherited
			// members. Each method reads it once per call.
			get { return new BaseDal("WelleLixDB_Sys"); }
		}
		/// <summary>
		/// The inherited base is set up with the same database name that NewBaseDal uses.
		/// </summary>
		public LiveFlowUseBalance() : base("WelleLixDB_Sys") { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from LiveFlowUseBalance");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// The tran argument is passed through so the count can run inside a transaction
				// the caller already holds.
				return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// A failed query also gives false, so callers cannot tell an error apart from a
				// missing row.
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
				strSql.Append("select count(1) from LiveFlowUseBalance");
				// A blank condition drops the WHERE clause, so the count covers the whole table. A
				// null where throws on Trim, which lands in the catch and yields false.
				if (where.Trim() != "")
				{
					// The condition is inserted as raw SQL text, so any values in it must already
					// be written as SQL literals by the caller.
					strSql.Append(" where " + where);
				}
				return NewBaseDal.Exists(strSql.ToString(), null);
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
		public virtual bool Add(BraveRel.Model.LiveFlowUseBalance model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.LiveFlowUseBalance model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into LiveFlowUseBalance(");
				// Id comes from the model and the database does not generate it here, so the
				// caller assigns it before Add.
				strSql.Append("[Id],[ManufacturersId],[CustomerId],[LiveId],[UseFlow],[Creater],[CreateDate]");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@CustomerId,@LiveId,@UseFlow,@Creater,@CreateDate");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@LiveId", SqlDbType.BigInt,8),
					new SqlParameter("@UseFlow", SqlDbType.Decimal,9),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@CreateDate", SqlDbType.DateTime)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.CustomerId;
				parameters[3].Value = model.LiveId;
				parameters[4].Value = model.UseFlow;
				parameters[5].Value = model.Creater;
				// DateTime.MinValue, the default of an unset DateTime, is outside the range of
				// SqlDbType.DateTime. It is therefore sent as NULL, and a model whose CreateDate
				// was never set inserts a NULL date.
				if (model.CreateDate != DateTime.MinValue)
				{
					parameters[6].Value = model.CreateDate;
				}
				else
				{
					parameters[6].Value = DBNull.Value;
				}
				// True only when the insert reports at least one affected row.
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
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
		public virtual bool Update(BraveRel.Model.LiveFlowUseBalance model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.LiveFlowUseBalance model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update LiveFlowUseBalance set ");
				strSql.Append(" [ManufacturersId] = @ManufacturersId , ");
				strSql.Append(" [CustomerId] = @CustomerId , ");
				strSql.Append(" [LiveId] = @LiveId , ");
				strSql.Append(" [UseFlow] = @UseFlow , ");
				strSql.Append(" [Creater] = @Creater , ");
				strSql.Append(" [CreateDate] = @CreateDate ");
				strSql.Append(" where Id = @Id ");
				// SqlClient binds parameters by name, so the array order, with Id last, need not
				// follow the SET list. The values below must still use the same indexes as this
				// array.
				SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@LiveId", SqlDbType.BigInt,8),
					new SqlParameter("@UseFlow", SqlDbType.Decimal,9),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@CreateDate", SqlDbType.DateTime),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.ManufacturersId;
				parameters[1].Value = model.CustomerId;
				parameters[2].Value = model.LiveId;
				parameters[3].Value = model.UseFlow;
				parameters[4].Value = model.Creater;
				// Update overwrites every column. A model whose CreateDate was never set therefore
				// clears the stored date to NULL instead of keeping it.
				if (model.CreateDate != DateTime.MinValue)
				{
					parameters[5].Value = model.CreateDate;
				}
				else
				{
					parameters[5].Value = DBNull.Value;
				}
				parameters[6].Value = model.Id;
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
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
				// Both fragments are spliced in verbatim: ("UseFlow = 0", "LiveId = 5") gives
				// UPDATE LiveFlowUseBalance SET UseFlow = 0 WHERE LiveId = 5. An empty where
				// leaves a bare WHERE, which the server rejects, so the call returns false.
				string sqlStr = string.Format("UPDATE LiveFlowUseBalance SET {0} WHERE {1}", setAttSql, where);
				return NewBaseDal.ExecuteSqlTran(tran, sqlStr) > 0;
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
		public virtual bool Delete(Guid Id)
		{
			return Delete(Id, null);
		}
		/// <summary>
		/// 带事务的删除一条数据
		/// </summary>
		public virtual bool Delete(Guid Id, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from LiveFlowUseBalance ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0;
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
				strSql.Append("delete from LiveFlowUseBalance ");
				// ids is placed unchanged inside IN (...), so it must be a comma-separated list of
				// values already written as SQL literals the Id column accepts. The result is true
				// if any listed row was deleted.
				strSql.Append(" where Id in (" + ids + ")  ");
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0;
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
				strSql.Append("delete from LiveFlowUseBalance ");
				strSql.Append(string.Format(" where {0} ", where));
				// Returns the number of rows removed. A return of 0 covers both "nothing matched"
				// and a caught failure.
				return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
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
		public virtual BraveRel.Model.LiveFlowUseBalance GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from LiveFlowUseBalance ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// The lookup runs outside any transaction, so a row added in an uncommitted
				// transaction on another connection may not be visible here.
				DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
				if (ds.Tables[0].Rows.Count > 0)
				{
					// Only the first returned row is mapped.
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
		public virtual BraveRel.Model.LiveFlowUseBalance DataRowToModel(DataRow row)
		{
			// A null row still yields a new model holding default values, not null.
			BraveRel.Model.LiveFlowUseBalance model = new BraveRel.Model.LiveFlowUseBalance();
			if (row != null)
			{
				// DBNull.ToString() is an empty string, so this test skips NULL columns and keeps
				// the model's default. A missing column throws, and this method has no catch, so
				// the exception goes to the caller; inside GetModel it is caught there.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = Guid.Parse(row["Id"].ToString());
				}
				if (row["ManufacturersId"] != null && row["ManufacturersId"].ToString() != "")
				{
					model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
				}
				if (row["CustomerId"] != null && row["CustomerId"].ToString() != "")
				{
					model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
				}
				if (row["LiveId"] != null && row["LiveId"].ToString() != "")
				{
					model.LiveId = long.Parse(row["LiveId"].ToString());
				}
				if (row["UseFlow"] != null && row["UseFlow"].ToString() != "")
				{
					model.UseFlow = decimal.Parse(row["UseFlow"].ToString());
				}
				// Creater is only checked against null, so a NULL column becomes an empty string
				// rather than staying unset.
				if (row["Creater"] != null)
				{
					model.Creater = row["Creater"].ToString();
				}
				if (row["CreateDate"] != null && row["CreateDate"].ToString() != "")
				{
					model.CreateDate = DateTime.Parse(row["CreateDate"].ToString());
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
				strSql.Append(" FROM LiveFlowUseBalance ");
				// A blank strWhere returns every row. A null one throws on Trim and the method
				// returns null.
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
				// A top of 0 or less omits TOP and returns all matching rows. For example, top =
				// 10 with fileNames "Id,UseFlow" produces "select  top 10 Id,UseFlow FROM
				// LiveFlowUseBalance".
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM LiveFlowUseBalance ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always appended, so orderBy must name at least one column. An empty
				// value makes invalid SQL and the method returns null.
				strSql.Append(" order by " + orderBy);
				return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
				// The paging and the total written to Counts come from BaseDal.GetListByPager.
				// Here only the table name and the all-columns list are supplied.
				return NewBaseDal.GetListByPager("LiveFlowUseBalance", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// Counts is an out parameter and must be assigned on every path, so the failure
				// path sets it to 0.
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
				return NewBaseDal.GetListByPager("LiveFlowUseBalance", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
