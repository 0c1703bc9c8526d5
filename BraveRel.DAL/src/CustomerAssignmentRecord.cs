/*
 * Reads and writes rows of the CustomerAssignmentRecord table through the query helpers inherited
 * from BaseDal. Each operation comes as a pair of overloads: the shorter one passes a null
 * transaction to the longer one, so the same SQL can run alone or inside a caller's
 * SqlTransaction. The key-based methods bind the Guid Id as a uniqueidentifier parameter, while
 * the string overloads paste SQL text written by the caller straight into the statement. Every
 * database call sits in a try block whose catch passes the exception to
 * ExceptionHandler.HandleException and returns false, 0 or null. As a result, a failure looks the
 * same to callers as a missing row or an update that touched nothing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:CustomerAssignmentRecord
	/// </summary>
	public class CustomerAssignmentRecord : BaseDal
	{
		/// <summary>
		/// The parameterless constructor passes null to BaseDal, and the other constructor passes
		/// the given dbname through unchanged.
		/// </summary>
		public CustomerAssignmentRecord() : base(null) { }
		public CustomerAssignmentRecord(string dbname) : base(dbname) { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Guid Id, SqlTransaction tran = null)
		{
			// A false result means either that no row has this Id or that the query threw, because
			// the catch maps every exception to false.
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select count(1) from CustomerAssignmentRecord");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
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
				strSql.Append("select count(1) from CustomerAssignmentRecord");
				// An empty or whitespace-only condition leaves out the WHERE, so the count covers
				// the whole table and the result is true whenever the table has any row. A null
				// where throws on Trim and ends in the catch as false.
				if (where.Trim() != "")
				{
					// The condition is pasted in as raw SQL text, so the caller must quote and
					// escape any values inside it.
					strSql.Append(" where " + where);
				}
				// Null is passed as the parameter list because the condition carries no bound
				// parameters.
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
		public virtual bool Add(BraveRel.Model.CustomerAssignmentRecord model)
		{
			return Add(model, null);
		}
		/// <summary>
		/// 带事务的增加一条数据
		/// </summary>
		public virtual bool Add(BraveRel.Model.CustomerAssignmentRecord model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("insert into CustomerAssignmentRecord(");
				strSql.Append("[Id],[ParentId],[Account],[OldCuId],[OldParentId],[OldAccount],[IsRead],[CreateTime],[Creater]");
				strSql.Append(") values (");
				// Id is part of the insert, so its value comes from model.Id as the caller set it;
				// nothing here generates a key.
				strSql.Append("@Id,@ParentId,@Account,@OldCuId,@OldParentId,@OldAccount,@IsRead,@CreateTime,@Creater");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@ParentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Account", SqlDbType.NVarChar),
					new SqlParameter("@OldCuId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OldParentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OldAccount", SqlDbType.NVarChar),
					new SqlParameter("@IsRead", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.NVarChar)};
				// Each index must match the position of its entry in the parameters array above.
				// The @names tie values to placeholders, so the order of the column list does not
				// matter.
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ParentId;
				parameters[2].Value = model.Account;
				parameters[3].Value = model.OldCuId;
				parameters[4].Value = model.OldParentId;
				parameters[5].Value = model.OldAccount;
				parameters[6].Value = model.IsRead;
				// If CreateTime still holds DateTime.MinValue (the value of a DateTime that was
				// never assigned), NULL is written instead of that date.
				if (model.CreateTime != DateTime.MinValue)
				{
					parameters[7].Value = model.CreateTime;
				}
				else
				{
					parameters[7].Value = DBNull.Value;
				}
				parameters[8].Value = model.Creater;
				// The insert counts as a success when the helper's result, read as affected rows,
				// is above zero. A failing insert, for example one rejected by a table constraint,
				// is caught and reported as false.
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
		public virtual bool Update(BraveRel.Model.CustomerAssignmentRecord model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 带事务的更新一条数据
		/// </summary>
		public virtual bool Update(BraveRel.Model.CustomerAssignmentRecord model, SqlTransaction tran)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				// CreateTime is not in the SET list, so an update keeps the stored creation time
				// whatever the model holds.
				strSql.Append("update CustomerAssignmentRecord set ");
				strSql.Append(" [ParentId] = @ParentId , ");
				strSql.Append(" [Account] = @Account , ");
				strSql.Append(" [OldCuId] = @OldCuId , ");
				strSql.Append(" [OldParentId] = @OldParentId , ");
				strSql.Append(" [OldAccount] = @OldAccount , ");
				strSql.Append(" [IsRead] = @IsRead , ");
				strSql.Append(" [Creater] = @Creater ");
				// Only rows whose Id equals model.Id are changed. When none match, the result is
				// false and no error is raised.
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@ParentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Account", SqlDbType.NVarChar),
					new SqlParameter("@OldCuId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OldParentId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@OldAccount", SqlDbType.NVarChar),
					new SqlParameter("@IsRead", SqlDbType.Bit,1),
					new SqlParameter("@Creater", SqlDbType.NVarChar),
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16)};
				parameters[0].Value = model.ParentId;
				parameters[1].Value = model.Account;
				parameters[2].Value = model.OldCuId;
				parameters[3].Value = model.OldParentId;
				parameters[4].Value = model.OldAccount;
				parameters[5].Value = model.IsRead;
				parameters[6].Value = model.Creater;
				// @Id is the last entry of this array, so model.Id goes to index 7 and not to
				// index 0.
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
				// Both fragments are inserted as written. setAttSql must be a valid assignment
				// list such as IsRead = 1, and where must be a non-empty condition, because an
				// empty where leaves a bare WHERE; that statement fails and the method returns
				// false.
				string sqlStr = string.Format("UPDATE CustomerAssignmentRecord SET {0} WHERE {1}", setAttSql, where);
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
				strSql.Append("delete from CustomerAssignmentRecord ");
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
				strSql.Append("delete from CustomerAssignmentRecord ");
				// ids becomes a literal IN list, so each Guid must be written as a quoted SQL
				// string separated by commas, for example '<guid1>','<guid2>'. An empty ids
				// produces in (), which SQL Server rejects, and the method returns false.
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
				strSql.Append("delete from CustomerAssignmentRecord ");
				// Unlike Exists and GetList, this method has no empty check, so where must hold a
				// condition. An empty condition makes the delete fail and returns 0, the same
				// result as when no row matched.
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
		public virtual BraveRel.Model.CustomerAssignmentRecord GetModel(Guid Id)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				strSql.Append("select * from CustomerAssignmentRecord ");
				strSql.Append(" where Id = @Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.UniqueIdentifier,16) };
				parameters[0].Value = Id;
				DataSet ds = Query(strSql.ToString(), parameters);
				// Only the first row is mapped. Null comes back both when no row has this Id and
				// when the query throws.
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
		public virtual BraveRel.Model.CustomerAssignmentRecord DataRowToModel(DataRow row)
		{
			// A null row gives back a model with every property at its default value, not null.
			BraveRel.Model.CustomerAssignmentRecord model = new BraveRel.Model.CustomerAssignmentRecord();
			if (row != null)
			{
				// For a NULL column a DataRow returns DBNull.Value, whose string form is empty.
				// The empty-string test is therefore what skips NULL columns and leaves the
				// property at its default.
				if (row["Id"] != null && row["Id"].ToString() != "")
				{
					model.Id = Guid.Parse(row["Id"].ToString());
				}
				if (row["ParentId"] != null && row["ParentId"].ToString() != "")
				{
					model.ParentId = Guid.Parse(row["ParentId"].ToString());
				}
				// String columns have no empty check, so a NULL Account becomes an empty string
				// rather than null.
				if (row["Account"] != null)
				{
					model.Account = row["Account"].ToString();
				}
				if (row["OldCuId"] != null && row["OldCuId"].ToString() != "")
				{
					model.OldCuId = Guid.Parse(row["OldCuId"].ToString());
				}
				if (row["OldParentId"] != null && row["OldParentId"].ToString() != "")
				{
					model.OldParentId = Guid.Parse(row["OldParentId"].ToString());
				}
				if (row["OldAccount"] != null)
				{
					model.OldAccount = row["OldAccount"].ToString();
				}
				if (row["IsRead"] != null && row["IsRead"].ToString() != "")
				{
					// Only "1" or a case-insensitive "true" maps to true, and any other non-empty
					// text maps to false. A bit column's boolean reads back as "True" or "False",
					// so it is caught by the ToLower test.
					if ((row["IsRead"].ToString() == "1") || (row["IsRead"].ToString().ToLower() == "true"))
					{
						model.IsRead = true;
					}
					else
					{
						model.IsRead = false;
					}
				}
				if (row["CreateTime"] != null && row["CreateTime"].ToString() != "")
				{
					// The date goes through ToString and DateTime.Parse, both using the current
					// culture, rather than being cast directly.
					model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
				}
				if (row["Creater"] != null)
				{
					model.Creater = row["Creater"].ToString();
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
				strSql.Append(" FROM CustomerAssignmentRecord ");
				// The empty-condition rule is the same as in Exists: a blank strWhere returns
				// every row, and a null strWhere lands in the catch, which returns null.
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
				// A top of zero or less adds no TOP, so every matching row is returned. For
				// example, top 5, fileNames "Id,Account", an empty strWhere and orderBy
				// "CreateTime desc" build: select  top 5 Id,Account FROM CustomerAssignmentRecord
				// order by CreateTime desc.
				if (top > 0)
				{
					strSql.Append(" top " + top);
				}
				strSql.Append(" " + fileNames + " FROM CustomerAssignmentRecord ");
				if (strWhere.Trim() != "")
				{
					strSql.Append(" where " + strWhere);
				}
				// ORDER BY is always appended, so orderBy must not be empty; an empty value makes
				// the query fail and the method returns null.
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
				// The inherited GetListByPager does the paging over all columns. The catch sets
				// Counts to 0 because an out parameter must be assigned on every path, including
				// the one that returns null.
				return GetListByPager("CustomerAssignmentRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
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
				// This overload works like the previous one but selects only the columns listed in
				// fldName instead of *.
				return GetListByPager("CustomerAssignmentRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
