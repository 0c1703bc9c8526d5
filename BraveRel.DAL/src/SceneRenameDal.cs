/*
 * Reads and writes rows of the SceneRename table, where each row stores a ManufacturersId, a
 * SceneId and a Rename text under an Id the caller supplies. It uses the ExecuteSqlTran, Exists,
 * Query and GetListByPager helpers from BaseDal. The model-based methods bind typed parameters,
 * while the string overloads place caller-written WHERE, SET, column and ORDER BY fragments
 * directly into the SQL. Most methods catch every exception, hand it to
 * ExceptionHandler.HandleException and return false, null or 0. Rename chains Delete and Add on
 * one transaction so that an old entry is swapped for a new one as a single unit.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using Newtonsoft.Json;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:SceneRename
	/// </summary>
	public class SceneRenameDal:BaseDal
	{
		#region  Contructor
        public SceneRenameDal() : base(null) { }

		public SceneRenameDal(string dbName) : base(dbName) { }
		#endregion

		#region 获取实体的集合
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
		{
			// Counts rows with this Id, inside the caller's transaction when one is given. The
			// base Exists turns that count into a bool, and an exception yields false, the same
			// result as no match.
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from SceneRename");
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				return Exists(tran, strSql.ToString(),parameters);
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return false;
            }
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(string where)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select count(1) from SceneRename");
				// A blank filter counts the whole table, and a null filter throws on Trim and ends
				// as false. Anything else is appended verbatim: where = "SceneId is not null"
				// gives "select count(1) from SceneRename where SceneId is not null".
				if(where.Trim()!="")
				{
					strSql.Append(" where "+where);
				}
				return Exists(strSql.ToString(), null);
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return false;
            }
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(SceneRename model)
		{
			return Add(model, null);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(SceneRename model,SqlTransaction tran)
		{
			try {
				// All four columns, including Id, come from the model. Rename is bound as NVarChar
				// without a length. Passing tran lets the Rename method insert inside its own
				// transaction.
				StringBuilder strSql=new StringBuilder();
				strSql.Append("insert into SceneRename(");
				strSql.Append("Id,ManufacturersId,SceneId,Rename ");
				strSql.Append(") values (");
				strSql.Append("@Id,@ManufacturersId,@SceneId,@Rename ");
				strSql.Append(") ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SceneId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@Rename", SqlDbType.NVarChar)};
				
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.SceneId;
				parameters[3].Value = model.Rename;
				
				if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return false;
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(SceneRename model)
		{
			return Update(model, null);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public virtual bool Update(SceneRename model,SqlTransaction tran)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("update SceneRename set ");
				
						
				// Id is set to its own value and also used in the WHERE, so this overload rewrites
				// ManufacturersId, SceneId and Rename on the matching row but cannot change the
				// key. No matching row means a zero count and false.
				strSql.Append(" Id = @Id , ");	
				strSql.Append(" ManufacturersId = @ManufacturersId , ");	
				strSql.Append(" SceneId = @SceneId , ");	
				strSql.Append(" Rename = @Rename  ");			
				strSql.Append(" where ");
				strSql.Append(" Id = @Id  ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SceneId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@Rename", SqlDbType.NVarChar)};
				
				parameters[0].Value = model.Id;
				parameters[1].Value = model.ManufacturersId;
				parameters[2].Value = model.SceneId;
				parameters[3].Value = model.Rename;
				
				if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return false;
            }
		}
		/// <summary>
		/// 修改指定ID的对应属性字段的值
		/// </summary>
		public virtual bool Update(string setAttSql,string where)
		{
			return Update(setAttSql, where, null);
		}
		/// <summary>
		/// 修改指定ID的对应属性字段的值
		/// </summary>
		public virtual bool Update(string setAttSql,string where,SqlTransaction tran)
		{
			try {
				// Both fragments are inserted as raw SQL with no parameters. For example,
				// setAttSql "Rename=N'x'" and where "Id=4" give "UPDATE SceneRename  SET
				// Rename=N'x' WHERE Id=4". Returns true only when the count is above zero.
				string strSql=string.Format(@"UPDATE SceneRename  SET {0} WHERE {1}",setAttSql,where);
				SqlParameter[] parameters = {
				};
				
				if (ExecuteSqlTran(tran,strSql,parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return false;
            }
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int64 Id)
		{
			return Delete(Id, null);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(Int64 Id,SqlTransaction tran)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from SceneRename ");
				strSql.Append(" where Id=@Id ");
				// Only the row with exactly this Id is removed. False means a zero count or a
				// reported exception; the Rename method ignores this result.
				SqlParameter[] parameters = {          new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				
				if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return false;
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
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from SceneRename ");
				// ids must already be a comma-separated list such as "3,7,9", producing "where ID
				// in (3,7,9)". An empty string gives "in ()", which the server rejects, so the
				// method returns false.
				strSql.Append(" where ID in ("+ids+")  ");
				SqlParameter[] parameters = {			};
				
				if (ExecuteSqlTran(tran,strSql.ToString(),parameters) > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return false;
            }
		}
		
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where)
		{
			return DeleteByWhere(where, null);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("delete from SceneRename ");
				// Returns the count from ExecuteSqlTran as is, or 0 after an exception, rather
				// than reducing it to a bool.
				strSql.Append(string.Format(@" where {0} ",where));
				return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return 0;
            }
		}

		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual SceneRename GetModel(Int64 Id)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select *  ");
				strSql.Append("  from SceneRename ");
				strSql.Append(" where Id=@Id ");
				SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
				parameters[0].Value = Id;

				// The model is created up front but returned only if a row came back. Otherwise,
				// or after any exception, the result is null.
				var model=new SceneRename();
				var ds=Query(strSql.ToString(),parameters);
				if(ds.Tables[0].Rows.Count>0)
				{
					// Id, ManufacturersId and SceneId are copied only when their text is
					// non-empty. A database NULL becomes "" and leaves the property at its default
					// instead of breaking the parse.
					if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
					{
						model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
					}
					if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
					{
						model.ManufacturersId= new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
					}
					if(ds.Tables[0].Rows[0]["SceneId"].ToString()!="")
					{
						model.SceneId= new Guid(ds.Tables[0].Rows[0]["SceneId"].ToString());
					}
					// Rename is copied without that check, so a NULL column yields an empty string
					// rather than null.
					model.Rename=ds.Tables[0].Rows[0]["Rename"].ToString();
					return model;
				}
				else
				{
					return null;
				}
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return null;
            }
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select * ");
				strSql.Append(" FROM SceneRename ");
				// A blank filter returns all rows; any other filter is appended as-is. Only the
				// first table of the result is returned.
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				return Query(strSql.ToString()).Tables[0];
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return null;
            }
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top,string fileNames,string strWhere,string orderBy)
		{
			try {
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select ");
				// A top of 0 or less omits TOP. orderBy is always appended and so must not be
				// blank. For example, top 10, fileNames "*", strWhere "" and orderBy "Id" give
				// "select  top 10 * FROM  SceneRename  order by Id".
				if(top>0)
				{
					strSql.Append(" top "+top);
				}
				strSql.Append(" "+fileNames+" FROM  SceneRename ");
				if(strWhere.Trim()!="")
				{
					strSql.Append(" where "+strWhere);
				}
				strSql.Append(" order by " + orderBy);
				return Query(strSql.ToString()).Tables[0];
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); return null;
            }
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try {
                // Paging and the total are handled by the base GetListByPager over all columns.
                // Counts is set to 0 on exception so the out parameter is still assigned.
                return GetListByPager("SceneRename", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); Counts = 0; return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try {
                // Works like the previous overload but returns only the columns named in fldName.
                return GetListByPager("SceneRename", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch(Exception ex) {
                ExceptionHandler.HandleException(ex); Counts = 0; return null;
            }
        }
        #endregion

        /// <summary>
        /// Replaces the entry stored under oldId with item inside one transaction: oldId is
        /// deleted, item is inserted, and both are committed together. item.Id does not have to
        /// equal oldId.
        /// </summary>
        public bool Rename(SceneRename item, long oldId)
        {
            bool flag = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The delete's result is not checked, so a missing oldId still lets the
                        // insert go ahead. Only a failed Add, which reports its own exception and
                        // returns false, triggers the rollback.
                        Delete(oldId, trans);
                        if (!Add(item, trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        trans.Commit();
                        flag = true;
                    }
                    catch (Exception ex)
                    {
                        // An exception thrown during the commit or the transactional calls is
                        // reported and rolled back, and flag stays false. conn.Open is outside
                        // this try, so a connection failure reaches the caller.
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                // The early return skips this Close, but leaving the using blocks still disposes
                // the transaction and the connection.
                conn.Close();
            }

            return flag;
        }
	}
}
