/*
 * Persists rows of the CustomerServiceRecord table as BraveRel.Model.CustomerServiceRecord
 * objects. The database assigns the Id on insert, and DateTime.MinValue stands for an unset
 * SendTime or ReceiptTime, which is written as NULL. GetModel fetches all columns and hands the
 * first row to DataRowToModel, which callers can also use on rows from the GetList methods. Each
 * overload without a transaction passes null to its transactional form. Every method except
 * DataRowToModel catches exceptions, reports them to ExceptionHandler.HandleException and returns
 * false, 0 or null.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:CustomerServiceRecord
	/// </summary>
	public class CustomerServiceRecord : BaseDal
	{
		/// <summary>
		/// Passes null to BaseDal, which decides the database; the overload below passes a name
		/// through.
		/// </summary>
		public CustomerServiceRecord() : base(null) { }
		public CustomerServiceRecord(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from CustomerServiceRecord");
				// Id is bound as a BigInt parameter; tran defaults to null when no transaction is
				// given.
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// The base Exists turns the count query into the returned bool.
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
				strSql.Append("select count(1) from CustomerServiceRecord");
				// A blank filter counts every row; a null filter throws at Trim and comes back as
				// false.
				if (where.Trim() != "")
				{
					// Appended verbatim, e.g. "IsRead=0" gives "select count(1) from
					// CustomerServiceRecord where IsRead=0".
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
		public virtual bool Add(BraveRel.Model.CustomerServiceRecord model)
		{
			// Runs the insert without a transaction.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.CustomerServiceRecord model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into CustomerServiceRecord(");
				// Id is not in the column list, so the database supplies it; the "select
				// @@IDENTITY" added below runs in the same batch right after the insert.
				strSql.Append("[SenderUserId],[TargetUserId],[SendContent],[SendTime],[ReceiptTime],[IsRead],[Remark]");
				strSql.Append(") values (");
				strSql.Append("@SenderUserId,@TargetUserId,@SendContent,@SendTime,@ReceiptTime,@IsRead,@Remark");
				strSql.Append(") ");
				strSql.Append(";select @@IDENTITY");
				SqlParameter[] parameters = {
					new SqlParameter("@SenderUserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TargetUserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SendContent", SqlDbType.NVarChar),
					new SqlParameter("@SendTime", SqlDbType.DateTime),
					new SqlParameter("@ReceiptTime", SqlDbType.DateTime),
					new SqlParameter("@IsRead", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar)};
				parameters[0].Value = model.SenderUserId;
				parameters[1].Value = model.TargetUserId;
				parameters[2].Value = model.SendContent;
				// A SendTime equal to DateTime.MinValue is stored as NULL rather than as a date.
				if (model.SendTime != DateTime.MinValue)
				{
					parameters[3].Value = model.SendTime;
				}
				else
				{
					parameters[3].Value = DBNull.Value;
				}
				// ReceiptTime follows the same rule: MinValue becomes NULL.
				if (model.ReceiptTime != DateTime.MinValue)
				{
					parameters[4].Value = model.ReceiptTime;
				}
				else
				{
					parameters[4].Value = DBNull.Value;
				}
				parameters[5].Value = model.IsRead;
				parameters[6].Value = model.Remark;
				// True when ExecuteSqlTran returns a value above zero.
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
		public virtual bool Update(BraveRel.Model.CustomerServiceRecord model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.CustomerServiceRecord model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("update CustomerServiceRecord set ");
				strSql.Append(" [SenderUserId] = @SenderUserId , ");
				strSql.Append(" [TargetUserId] = @TargetUserId , ");
				strSql.Append(" [SendContent] = @SendContent , ");
				strSql.Append(" [SendTime] = @SendTime , ");
				strSql.Append(" [ReceiptTime] = @ReceiptTime , ");
				strSql.Append(" [IsRead] = @IsRead , ");
				strSql.Append(" [Remark] = @Remark ");
				// Here Id is only matched in the WHERE clause and never assigned, unlike the SET
				// lists of the other tables' Update.
				strSql.Append(" where Id = @Id ");
				// @Id is last in the array; SqlClient binds by name, so its position does not
				// affect the query.
				SqlParameter[] parameters = {
					new SqlParameter("@SenderUserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@TargetUserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SendContent", SqlDbType.NVarChar),
					new SqlParameter("@SendTime", SqlDbType.DateTime),
					new SqlParameter("@ReceiptTime", SqlDbType.DateTime),
					new SqlParameter("@IsRead", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.BigInt,8)};
				parameters[0].Value = model.SenderUserId;
				parameters[1].Value = model.TargetUserId;
				parameters[2].Value = model.SendContent;
				// The MinValue-to-NULL rule applies on update too, so an update can clear a stored
				// time back to NULL.
				if (model.SendTime != DateTime.MinValue)
				{
					parameters[3].Value = model.SendTime;
				}
				else
				{
					parameters[3].Value = DBNull.Value;
				}
				if (model.ReceiptTime != DateTime.MinValue)
				{
					parameters[4].Value = model.ReceiptTime;
				}
				else
				{
					parameters[4].Value = DBNull.Value;
				}
				parameters[5].Value = model.IsRead;
				parameters[6].Value = model.Remark;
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
				// Fragments are inserted as written, e.g. "IsRead=1" and "Id=9" give "UPDATE
				// CustomerServiceRecord SET IsRead=1 WHERE Id=9".
				string sqlStr = string.Format("UPDATE CustomerServiceRecord SET {0} WHERE {1}", setAttSql, where);
				// No parameter array is passed; the two-argument ExecuteSqlTran overload is used.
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
				strSql.Append("delete from CustomerServiceRecord ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				// False when the result is zero or an exception is caught.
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
				strSql.Append("delete from CustomerServiceRecord ");
				// ids lands inside IN unchanged, e.g. "1,2" gives "where Id in (1,2)"; an empty
				// string gives "in ()" and ends in the catch.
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
				strSql.Append("delete from CustomerServiceRecord ");
				// The condition is placed after WHERE with no blank check, so it must be
				// non-empty.
				strSql.Append(string.Format(" where {0} ", where));
				// The integer from ExecuteSqlTran is returned as is; the catch also returns 0.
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
		public virtual BraveRel.Model.CustomerServiceRecord GetModel(long Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// All columns are selected, so every column that DataRowToModel reads is present.
				strSql.Append("select * from CustomerServiceRecord ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				if (ds.Tables[0].Rows.Count > 0)
				{
					// Only the first row is converted; no row gives null.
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
		public virtual BraveRel.Model.CustomerServiceRecord DataRowToModel(DataRow row)
		{
			// A null row yields an empty new model, not null.
			BraveRel.Model.CustomerServiceRecord model = new BraveRel.Model.CustomerServiceRecord();
			if (row != null)
			{
				// The DataRow indexer returns DBNull rather than null for a NULL value, so the ""
				// comparison is what skips NULLs. A missing column throws, and this method has no
				// catch, so direct callers see the exception.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = long.Parse(row["Id"].ToString());
				}
				if (row["SenderUserId"] != null && row["SenderUserId"].ToString() != "")
				{
					model.SenderUserId = Guid.Parse(row["SenderUserId"].ToString());
				}
				if (row["TargetUserId"] != null && row["TargetUserId"].ToString() != "")
				{
					model.TargetUserId = Guid.Parse(row["TargetUserId"].ToString());
				}
				// SendContent and Remark are copied even when NULL, as "".
				if (row["SendContent"] != null)
				{
					model.SendContent = row["SendContent"].ToString();
				}
				if (row["SendTime"] != null && row["SendTime"].ToString() != "")
				{
					// A NULL time leaves the property at the model's default, the read-side match
					// of the NULL written for MinValue.
					model.SendTime = DateTime.Parse(row["SendTime"].ToString());
				}
				if (row["ReceiptTime"] != null && row["ReceiptTime"].ToString() != "")
				{
					model.ReceiptTime = DateTime.Parse(row["ReceiptTime"].ToString());
				}
				if (row["IsRead"] != null && row["IsRead"].ToString() != "")
				{
					// "True"/"False" from a bit column match the lowercased test; "1" covers a
					// numeric form; any other text gives false.
					if ((row["IsRead"].ToString() == "1") || (row["IsRead"].ToString().ToLower() == "true"))
					{
						model.IsRead = true;
					}
					else
					{
						model.IsRead = false;
					}
				}
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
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
				strSql.Append(" FROM CustomerServiceRecord ");
				// A whitespace-only filter returns the whole table; null ends in the catch.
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
				// A top of zero or less omits TOP.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM CustomerServiceRecord ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always emitted; e.g. top 10, "*", "IsRead=0" and "SendTime desc"
				// give "select  top 10 * FROM CustomerServiceRecord  where IsRead=0 order by
				// SendTime desc".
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
				// The base GetListByPager does the paging over all columns and fills Counts.
				return GetListByPager("CustomerServiceRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// The out parameter must be assigned on every path, so a failure reports a total
				// of 0.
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
				// Same paging, with a column list chosen by the caller.
				return GetListByPager("CustomerServiceRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
