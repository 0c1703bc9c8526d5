/*
 * Reads and writes rows of the SysNotice table through helpers inherited from BaseDal, and maps
 * them to and from BraveRel.Model.SysNotice. Where a method has a form without a SqlTransaction,
 * that form passes null to the transactional one, so the same SQL runs either alone or inside the
 * caller's transaction. Id-based methods bind typed parameters, while the string overloads insert
 * caller-supplied SQL fragments (conditions, SET lists, id lists, column lists, ordering) directly
 * into the statement. Methods that build SQL catch every exception, give it to
 * ExceptionHandler.HandleException and return false, 0 or null, so a failure looks the same as an
 * empty result.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:SysNotice
	/// </summary>
	public class SysNotice : BaseDal
	{
		/// <summary>
		/// Passing null to BaseDal leaves the choice of database to the base class; the second
		/// constructor gives it a database name instead.
		/// </summary>
		public SysNotice() : base(null) { }
		public SysNotice(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			try
			{
				// Id is bound as a typed uniqueidentifier parameter, and the count query goes to
				// the inherited Exists together with tran, which stays null unless the caller
				// passes one.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from SysNotice");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				return Exists(tran, strSql.ToString(), parameters);
			}
			catch (Exception e)
			{
				// Any exception is handed to the shared handler and reported as false, the same
				// answer a missing row gives.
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
				strSql.Append("select count(1) from SysNotice");
				// A null where throws here and ends as false through the catch. A blank or
				// whitespace-only where adds no condition, so the whole table is counted. Any
				// other text is appended verbatim after WHERE and must be valid T-SQL for this
				// table.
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
		public virtual bool Add(BraveRel.Model.SysNotice model)
		{
			// Same insert as the overload below, run without a transaction.
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.SysNotice model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into SysNotice(");
				strSql.Append("[Id],[QuarazoDataId],[Title],[Content],[CreateTime],[Creater],[Type],[CreateTimeStr],[TargetUserId],[SendUserId],[Remark],[UpdateTime],[Release],[IsPopup],[TypeName],[IsReadCount]");
				strSql.Append(") values (");
				strSql.Append("@Id,@QuarazoDataId,@Title,@Content,@CreateTime,@Creater,@Type,@CreateTimeStr,@TargetUserId,@SendUserId,@Remark,@UpdateTime,@Release,@IsPopup,@TypeName,@IsReadCount");
				strSql.Append(") ");
				// The position of each parameter in this array is the index used in the
				// assignments below: index 0 is @Id and index 15 is @IsReadCount. Adding a column
				// means changing the column list, the placeholder list, this array and those
				// indexes together.
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar),
					new SqlParameter("@Content", SqlDbType.NVarChar),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@Type", SqlDbType.BigInt,8),
					new SqlParameter("@CreateTimeStr", SqlDbType.NVarChar),
					new SqlParameter("@TargetUserId", SqlDbType.NVarChar),
					new SqlParameter("@SendUserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsPopup", SqlDbType.Bit,1),
					new SqlParameter("@TypeName", SqlDbType.NVarChar),
					new SqlParameter("@IsReadCount", SqlDbType.Int,4)};
				parameters[0].Value = model.Id;
				parameters[1].Value = model.QuarazoDataId;
				parameters[2].Value = model.Title;
				parameters[3].Value = model.Content;
				// DateTime.MinValue is treated as unset and stored as NULL rather than as a date;
				// UpdateTime below follows the same rule.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[4].Value = model.CreateTime;
				}
				else
				{
					parameters[4].Value = DBNull.Value;
				}
				parameters[5].Value = model.Creater;
				parameters[6].Value = model.Type;
				parameters[7].Value = model.CreateTimeStr;
				parameters[8].Value = model.TargetUserId;
				parameters[9].Value = model.SendUserId;
				parameters[10].Value = model.Remark;
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[11].Value = model.UpdateTime;
				}
				else
				{
					parameters[11].Value = DBNull.Value;
				}
				parameters[12].Value = model.Release;
				parameters[13].Value = model.IsPopup;
				parameters[14].Value = model.TypeName;
				parameters[15].Value = model.IsReadCount;
				// True only when ExecuteSqlTran reports a count above zero. Any exception while
				// building or running the insert goes to the catch and also gives false.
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
		public virtual bool Update(BraveRel.Model.SysNotice model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.SysNotice model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is not in the SET list, so an update never changes the stored
				// creation time. Every other column is overwritten with the model's current
				// values.
				strSql.Append("update SysNotice set ");
				strSql.Append(" [QuarazoDataId] = @QuarazoDataId , ");
				strSql.Append(" [Title] = @Title , ");
				strSql.Append(" [Content] = @Content , ");
				strSql.Append(" [Creater] = @Creater , ");
				strSql.Append(" [Type] = @Type , ");
				strSql.Append(" [CreateTimeStr] = @CreateTimeStr , ");
				strSql.Append(" [TargetUserId] = @TargetUserId , ");
				strSql.Append(" [SendUserId] = @SendUserId , ");
				strSql.Append(" [Remark] = @Remark , ");
				strSql.Append(" [UpdateTime] = @UpdateTime , ");
				strSql.Append(" [Release] = @Release , ");
				strSql.Append(" [IsPopup] = @IsPopup , ");
				strSql.Append(" [TypeName] = @TypeName , ");
				strSql.Append(" [IsReadCount] = @IsReadCount ");
				strSql.Append(" where Id = @Id ");
				// In this array @Id comes last, at index 14, to match the WHERE clause appended
				// after the SET list; the assignments below depend on this order.
				SqlParameter[] parameters = {
					new SqlParameter("@QuarazoDataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Title", SqlDbType.NVarChar),
					new SqlParameter("@Content", SqlDbType.NVarChar),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@Type", SqlDbType.BigInt,8),
					new SqlParameter("@CreateTimeStr", SqlDbType.NVarChar),
					new SqlParameter("@TargetUserId", SqlDbType.NVarChar),
					new SqlParameter("@SendUserId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Remark", SqlDbType.NVarChar),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1),
					new SqlParameter("@IsPopup", SqlDbType.Bit,1),
					new SqlParameter("@TypeName", SqlDbType.NVarChar),
					new SqlParameter("@IsReadCount", SqlDbType.Int,4),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.QuarazoDataId;
				parameters[1].Value = model.Title;
				parameters[2].Value = model.Content;
				parameters[3].Value = model.Creater;
				parameters[4].Value = model.Type;
				parameters[5].Value = model.CreateTimeStr;
				parameters[6].Value = model.TargetUserId;
				parameters[7].Value = model.SendUserId;
				parameters[8].Value = model.Remark;
				// An unset UpdateTime clears the stored value to NULL instead of keeping the old
				// time.
				if (model.UpdateTime != DateTime.MinValue)
				{
					parameters[9].Value = model.UpdateTime;
				}
				else
				{
					parameters[9].Value = DBNull.Value;
				}
				parameters[10].Value = model.Release;
				parameters[11].Value = model.IsPopup;
				parameters[12].Value = model.TypeName;
				parameters[13].Value = model.IsReadCount;
				parameters[14].Value = model.Id;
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
				// Both fragments become raw SQL. For example, setAttSql "[Release] = 1" and where
				// "[Type] = 2" give UPDATE SysNotice SET [Release] = 1 WHERE [Type] = 2. An empty
				// where leaves a bare WHERE, so the statement fails and the catch returns false.
				string sqlStr = string.Format("UPDATE SysNotice SET {0} WHERE {1}", setAttSql, where);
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
				// Deletes by the typed Id parameter; the result is true only for a positive count
				// from ExecuteSqlTran.
				StringBuilder strSql = new StringBuilder();
				strSql.Append("delete from SysNotice ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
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
				strSql.Append("delete from SysNotice ");
				// ids is placed inside IN ( ) exactly as given, so it must be a comma-separated
				// list of quoted GUID literals. An empty string gives IN ( ), so the statement
				// fails and false is returned.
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
				strSql.Append("delete from SysNotice ");
				strSql.Append(string.Format(" where {0} ", where));
				// Unlike the bool methods, this returns the count from ExecuteSqlTran itself. The
				// catch returns 0, the same value as a condition that matches nothing.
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
		public virtual BraveRel.Model.SysNotice GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from SysNotice ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				// Only the first row of the first result table is mapped. No row gives null, and
				// so does any exception, including one thrown by DataRowToModel while parsing.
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
		public virtual BraveRel.Model.SysNotice DataRowToModel(DataRow row)
		{
			// A null row gives back a model that holds only its constructor defaults.
			BraveRel.Model.SysNotice model = new BraveRel.Model.SysNotice();
			if (row != null)
			{
				// For a database NULL the indexer returns DBNull.Value, not null, so the != null
				// test passes. The empty ToString test is what skips NULL columns and leaves the
				// model default. If the row's table lacks one of these columns the indexer throws,
				// and this method does not catch it.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = Guid.Parse(row["Id"].ToString());
				}
				if (row["QuarazoDataId"] != null && row["QuarazoDataId"].ToString() != "")
				{
					model.QuarazoDataId = Guid.Parse(row["QuarazoDataId"].ToString());
				}
				if (row["Title"] != null)
				{
					model.Title = row["Title"].ToString();
				}
				if (row["Content"] != null)
				{
					model.Content = row["Content"].ToString();
				}
				// Dates and numbers are parsed from their string form, so each value is converted
				// to text and back using the current culture's format.
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["Creater"] != null)
				{
					model.Creater = row["Creater"].ToString();
				}
				if (row["Type"] != null && row["Type"].ToString() != "")
				{
					model.Type = long.Parse(row["Type"].ToString());
				}
				if (row["CreateTimeStr"] != null)
				{
					model.CreateTimeStr = row["CreateTimeStr"].ToString();
				}
				if (row["TargetUserId"] != null)
				{
					model.TargetUserId = row["TargetUserId"].ToString();
				}
				if (row["SendUserId"] != null && row["SendUserId"].ToString() != "")
				{
					model.SendUserId = Guid.Parse(row["SendUserId"].ToString());
				}
				if (row["Remark"] != null)
				{
					model.Remark = row["Remark"].ToString();
				}
				if (row["UpdateTime"] != null && row["UpdateTime"].ToString() != "")
				{
					model.UpdateTime = DateTime.Parse(row["UpdateTime"].ToString());
				}
				if (row["Release"] != null && row["Release"].ToString() != "")
				{
					// A bit column reads back as a bool whose ToString is "True", matched here
					// case-insensitively; "1" is also accepted. Any other non-empty value sets
					// false.
					if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() == "true"))
					{
						model.Release = true;
					}
					else
					{
						model.Release = false;
					}
				}
				if (row["IsPopup"] != null && row["IsPopup"].ToString() != "")
				{
					if ((row["IsPopup"].ToString() == "1") || (row["IsPopup"].ToString().ToLower() == "true"))
					{
						model.IsPopup = true;
					}
					else
					{
						model.IsPopup = false;
					}
				}
				// IsRead is not among the columns Add and Update write. Columns.Contains is
				// checked before indexing, so the flag is read only when the query that filled the
				// row supplies it; otherwise the model keeps its default.
				if (row.Table.Columns.Contains("IsRead") && row["IsRead"].ToString() != "")
				{
					if ((row["IsRead"].ToString() == "1") || (row["IsRead"].ToString().ToLower() == "true"))
					{
						model.IsRead = true;
					}
					else
					{
						model.IsRead = false;
					}
				}
				if (row["TypeName"] != null)
				{
					model.TypeName = row["TypeName"].ToString();
				}
				if (row["IsReadCount"] != null && row["IsReadCount"].ToString() != "")
				{
					model.IsReadCount = int.Parse(row["IsReadCount"].ToString());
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
				strSql.Append(" FROM SysNotice ");
				// A null strWhere throws and the catch returns null; a blank one selects every
				// row.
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
				// A top of zero or less leaves out TOP and returns every matching row. For
				// example, top 5, fileNames "Id,Title", strWhere "" and orderBy "CreateTime desc"
				// build select top 5 Id,Title FROM SysNotice order by CreateTime desc.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM SysNotice ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// orderBy is always appended, so an empty value leaves a bare order by, the query
				// fails and null is returned.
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
				// Paging and the total count come from the inherited GetListByPager, which reads
				// all columns of SysNotice. On failure Counts is set to 0 and null is returned.
				return GetListByPager("SysNotice", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
			}
			catch (Exception e)
			{
				BraveRel.Comm.ExceptionHandler.HandleException(e);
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
				// Same as the paged overload above, but it uses the caller's column list instead
				// of *.
				return GetListByPager("SysNotice", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
