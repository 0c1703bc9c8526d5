/*
 * Reads and writes rows of the BillNotice table by building SQL text here and running it through
 * the inherited BaseDal helpers Exists, ExecuteSqlTran, Query and GetListByPager. Each write has
 * an overload without a transaction that passes null to the transactional overload, so a caller
 * can group several writes in one SqlTransaction or run each alone. Methods keyed by Id bind typed
 * SqlParameters, while the where-, set- and ids-based methods put caller text straight into the
 * statement. Every public method except DataRowToModel catches exceptions, passes them to
 * ExceptionHandler.HandleException and returns false, 0 or null instead of throwing; GetModel
 * builds its result through DataRowToModel.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:BillNotice
	/// </summary>
	public class BillNotice : BaseDal
	{
		/// <summary>
		/// Passes a null database name on to BaseDal; the other constructor passes the caller's
		/// name through.
		/// </summary>
		public BillNotice() : base(null) { }
		public BillNotice(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from BillNotice");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// The transaction, which may be null, goes to the inherited Exists helper together
				// with the count query.
				return Exists(tran, strSql.ToString(), parameters);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// Errors are swallowed here, so false means either no row with this Id or a failed
				// query.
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
				strSql.Append("select count(1) from BillNotice");
				// A null where throws on Trim and ends in the catch as false; an empty or blank
				// where leaves the count unfiltered over the whole table.
				if (where.Trim() != "")
				{
					// The text is appended as written, so it must be a complete SQL condition such
					// as IsRead = 0.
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
		public virtual bool Add(BraveRel.Model.BillNotice model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.BillNotice model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into BillNotice(");
				// Column order here must match the placeholder list, the parameter array and the
				// index-based assignments below; adding a column means changing all four together.
				strSql.Append("[Id],[QuarazoDataId],[Title],[Content],[CreateTime],[AccountType],[TargetUserId],[SendUserId],[OrderId],[IsRead],[Remark],[ActionCode],[ActionName],[IsCustomerMs],[CreateTimeStr]");
				strSql.Append(") values (");
				strSql.Append("@Id,@QuarazoDataId,@Title,@Content,@CreateTime,@AccountType,@TargetUserId,@SendUserId,@OrderId,@IsRead,@Remark,@ActionCode,@ActionName,@IsCustomerMs,@CreateTimeStr");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar),
					new SqlParameter("@Content", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@AccountType", SqlDbType.Int,4),
					new SqlParameter("@TargetUserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SendUserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@IsRead", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@ActionCode", SqlDbType.NVarChar),
					new SqlParameter("@ActionName", SqlDbType.NVarChar),
					new SqlParameter("@IsCustomerMs", SqlDbType.Bit,1),
					new SqlParameter("@CreateTimeStr", SqlDbType.NVarChar)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.QuarazoDataId;
				parameters[2].Value = model.Title;
				parameters[3].Value = model.Content;
				// DateTime.MinValue, the default of an unset DateTime, is stored as NULL instead
				// of being sent as a date that SQL Server's datetime type cannot hold.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[4].Value = model.CreateTime;
				}
				else
				{
					parameters[4].Value = DBNull.Value;
				}
				parameters[5].Value = model.AccountType;
				parameters[6].Value = model.TargetUserId;
				parameters[7].Value = model.SendUserId;
				parameters[8].Value = model.OrderId;
				parameters[9].Value = model.IsRead;
				parameters[10].Value = model.Remark;
				parameters[11].Value = model.ActionCode;
				parameters[12].Value = model.ActionName;
				parameters[13].Value = model.IsCustomerMs;
				parameters[14].Value = model.CreateTimeStr;
				// True only when at least one row was inserted; any exception is reported and also
				// returns false.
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
		public virtual bool Update(BraveRel.Model.BillNotice model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.BillNotice model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// Every column except Id and CreateTime is overwritten from the model, so fields
				// left unset on the model replace the stored values with their defaults;
				// CreateTimeStr is rewritten while CreateTime is kept.
				strSql.Append("update BillNotice set ");
				strSql.Append(" [QuarazoDataId] = @QuarazoDataId , ");
				strSql.Append(" [Title] = @Title , ");
				strSql.Append(" [Content] = @Content , ");
				strSql.Append(" [AccountType] = @AccountType , ");
				strSql.Append(" [TargetUserId] = @TargetUserId , ");
				strSql.Append(" [SendUserId] = @SendUserId , ");
				strSql.Append(" [OrderId] = @OrderId , ");
				strSql.Append(" [IsRead] = @IsRead , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [ActionCode] = @ActionCode , ");
				strSql.Append(" [ActionName] = @ActionName , ");
				strSql.Append(" [IsCustomerMs] = @IsCustomerMs , ");
				strSql.Append(" [CreateTimeStr] = @CreateTimeStr ");
				strSql.Append(" where Id = @Id ");
				// Parameters follow the SET order with @Id last, and the index assignments below
				// depend on that order.
				SqlParameter[] parameters = {
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar),
					new SqlParameter("@Content", SqlDbType.NVarChar),
					new SqlParameter("@AccountType", SqlDbType.Int,4),
					new SqlParameter("@TargetUserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SendUserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OrderId", SqlDbType.BigInt,8),
					new SqlParameter("@IsRead", SqlDbType.Bit,1),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@ActionCode", SqlDbType.NVarChar),
					new SqlParameter("@ActionName", SqlDbType.NVarChar),
					new SqlParameter("@IsCustomerMs", SqlDbType.Bit,1),
					new SqlParameter("@CreateTimeStr", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.QuarazoDataId;
				parameters[1].Value = model.Title;
				parameters[2].Value = model.Content;
				parameters[3].Value = model.AccountType;
				parameters[4].Value = model.TargetUserId;
				parameters[5].Value = model.SendUserId;
				parameters[6].Value = model.OrderId;
				parameters[7].Value = model.IsRead;
				parameters[8].Value = model.Remark;
				parameters[9].Value = model.ActionCode;
				parameters[10].Value = model.ActionName;
				parameters[11].Value = model.IsCustomerMs;
				parameters[12].Value = model.CreateTimeStr;
				parameters[13].Value = model.Id;
				// Returns false both when no row has the model's Id and when the statement fails.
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
				// Both strings are inserted verbatim: setAttSql IsRead = 1 with where OrderId = 5
				// gives UPDATE BillNotice SET IsRead = 1 WHERE OrderId = 5. An empty where leaves
				// a bare WHERE, which fails and returns false.
				string sqlStr = string.Format("UPDATE BillNotice SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from BillNotice ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// False when no row had this Id, as well as on error.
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
				strSql.Append("delete from BillNotice ");
				// ids is placed inside IN (...) unchanged, so it must already be a comma-separated
				// list of SQL literals, each Guid written as a quoted string; the result is true
				// when at least one row was removed.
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
				strSql.Append("delete from BillNotice ");
				// Unlike the other deletes this returns the affected row count; an error also
				// yields 0, so 0 cannot tell an unmatched condition from a failure. An empty where
				// leaves a bare WHERE and ends in that 0.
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
		public virtual BraveRel.Model.BillNotice GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from BillNotice ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// Only the first row of the first table is used; null comes back both when no row
				// matches and on error.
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
				return null;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual BraveRel.Model.BillNotice DataRowToModel(DataRow row)
		{
			// A null row yields a model with every property at its default.
			BraveRel.Model.BillNotice model = new BraveRel.Model.BillNotice();
			if (row != null)
			{
				// Each column is read through the row's indexer, which throws for a column missing
				// from the row's table, and this method has no catch, so that reaches the caller.
				// A NULL column arrives as DBNull, whose text is empty, so typed properties keep
				// their defaults.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = Guid.Parse(row["Id"].ToString());
				}
				if (row["QuarazoDataId"] != null && row["QuarazoDataId"].ToString() != "")
				{
					model.QuarazoDataId = Guid.Parse(row["QuarazoDataId"].ToString());
				}
				// String columns skip the empty-text test, so a NULL Title becomes an empty string
				// rather than null.
				if (row["Title"] != null)
				{
					model.Title = row["Title"].ToString();
				}
				if (row["Content"] != null)
				{
					model.Content = row["Content"].ToString();
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					// The value goes to text and back through DateTime.Parse, both steps using the
					// current culture.
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["AccountType"] != null && row["AccountType"].ToString() != "")
				{
					model.AccountType = int.Parse(row["AccountType"].ToString());
				}
				if (row["TargetUserId"] != null && row["TargetUserId"].ToString() != "")
				{
					model.TargetUserId = Guid.Parse(row["TargetUserId"].ToString());
				}
				if (row["SendUserId"] != null && row["SendUserId"].ToString() != "")
				{
					model.SendUserId = Guid.Parse(row["SendUserId"].ToString());
				}
				if (row["OrderId"] != null && row["OrderId"].ToString() != "")
				{
					model.OrderId = long.Parse(row["OrderId"].ToString());
				}
				if (row["IsRead"] != null && row["IsRead"].ToString() != "")
				{
					// Only 1 or true in any letter case give true; any other non-empty text, such
					// as 0 or False, gives false.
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
				if (row["ActionCode"] != null)
				{
					model.ActionCode = row["ActionCode"].ToString();
				}
				if (row["ActionName"] != null)
				{
					model.ActionName = row["ActionName"].ToString();
				}
				if (row["IsCustomerMs"] != null && row["IsCustomerMs"].ToString() != "")
				{
					if ((row["IsCustomerMs"].ToString() == "1") || (row["IsCustomerMs"].ToString().ToLower() == "true"))
					{
						model.IsCustomerMs = true;
					}
					else
					{
						model.IsCustomerMs = false;
					}
				}
				if (row["CreateTimeStr"] != null)
				{
					model.CreateTimeStr = row["CreateTimeStr"].ToString();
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
				strSql.Append(" FROM BillNotice ");
				// A null strWhere throws on Trim and the catch returns null; a blank one returns
				// every row.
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
				// A top at or below zero omits TOP. With top 10, fileNames Id,Title, strWhere
				// IsRead = 0 and orderBy CreateTime desc, the text becomes select  top 10 Id,Title
				// FROM BillNotice  where IsRead = 0 order by CreateTime desc.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM BillNotice ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always added, so an empty orderBy produces invalid SQL and the
				// method returns null.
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
				// Paging, ordering and the total count are all left to the inherited
				// GetListByPager, here over every column.
				return GetListByPager("BillNotice", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
				// An out parameter must be assigned on every path, so a failed call reports a
				// total of zero.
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
				// Same as the overload above except that the caller chooses the column list.
				return GetListByPager("BillNotice", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
