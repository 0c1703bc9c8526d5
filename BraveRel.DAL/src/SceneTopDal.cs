/*
 * Reads and writes rows of the SceneTop table, whose columns are Id, ManufacturersId, SceneId,
 * Parent and UpdateTime, using the query and execute helpers inherited from BaseDal. Most
 * operations come in pairs: the short overload passes a null transaction to the full one, which
 * builds the SQL and hands it to ExecuteSqlTran, Exists or Query. Failures inside each method's
 * try block go to Comm.ExceptionHandler.HandleException and come back as false, 0 or null instead
 * of an exception. SetTop opens its own connection and transaction, so that clearing a
 * manufacturer's entry under one parent and inserting the new one commit together or not at all.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:SceneTop
	/// </summary>
	public class SceneTopDal:BaseDal
	{
        /// <summary>
        /// 获得默认的连接字符串
        /// 添加时间2017-05-05
        /// </summary>
        public SceneTopDal()
            : base()
        { }
        /// <summary>
        /// 带参数的构造方法，指定连接的数据库。
        /// 添加时间2017-05-05
        /// </summary>
        /// <param name="dbName"></param>
        public SceneTopDal(string dbName):base(dbName)
        { }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            try
            {
                // Counts the rows with the given key; the key travels as a BigInt parameter
                // instead of being written into the SQL text.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from SceneTop");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The transaction defaults to null when the caller gives none and is passed on
                // unchanged to the base Exists overload.
                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append("select count(1) from SceneTop");
                // A blank or whitespace-only condition leaves out the WHERE clause, so the count
                // covers the whole table; a null condition throws here and the catch returns
                // false.
                if (where.Trim() != "")
                {
                    // The condition goes in as SQL text, so it must be a complete expression
                    // written with the table's column names.
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public virtual bool Add(SceneTop model)
		{
            // Delegates with a null transaction; the full overload is also the one SetTop calls
            // with its own transaction.
            return Add(model, null);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(SceneTop model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into SceneTop(");
                strSql.Append("Id,ManufacturersId,SceneId,Parent,UpdateTime ");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@SceneId,@Parent,@UpdateTime ");
                strSql.Append(") ");
                // The values below are assigned by index, so this order must stay Id,
                // ManufacturersId, SceneId, Parent, UpdateTime, matching the column list above.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SceneId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@Parent", SqlDbType.UniqueIdentifier),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.SceneId;
                parameters[3].Value = model.Parent;
                parameters[4].Value = model.UpdateTime;

                int result;
                result = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                // Success means at least one affected row; a result of 0 counts as failure.
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public virtual bool Update(SceneTop model)
		{
            return Update(model, null);
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(SceneTop model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Id is both set and matched with the same value, so the row keeps its key while
                // every other column is overwritten from the model.
                strSql.Append("update SceneTop set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" SceneId = @SceneId , ");
                strSql.Append(" Parent = @Parent , ");
                strSql.Append(" UpdateTime = @UpdateTime ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@SceneId", SqlDbType.UniqueIdentifier),
					new SqlParameter("@Parent", SqlDbType.UniqueIdentifier),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.SceneId;
                parameters[3].Value = model.Parent;
                parameters[4].Value = model.UpdateTime;

                int result;
                result = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                // Returns false when no row has this Id, since then no row is affected.
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, where, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted verbatim; setAttSql "Parent=NULL" and where "Id=7"
                // give "UPDATE SceneTop  SET Parent=NULL WHERE Id=7". An empty where leaves a bare
                // WHERE, which the server rejects, and the catch returns false.
                string strSql = string.Format("UPDATE SceneTop  SET {0} WHERE {1}", setAttSql, where);
                int result;
                result = ExecuteSqlTran(tran, strSql);
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id)
		{
            // Delegates with a null transaction to the overload that runs the delete.
            return Delete(Id, null);
        }
        /// <summary>
		/// 删除一条数据
		/// </summary>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SceneTop ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                int result;

                // True only when a row with this Id existed and was removed.
                result = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from SceneTop ");
                // ids is a comma-separated list placed inside IN; "3,8,15" yields "where ID in
                // (3,8,15)", and the result is true if any of those rows was deleted.
                strSql.Append(" where ID in (" + ids + ")  ");
                int result;
                result = ExecuteSqlTran(tran, strSql.ToString());
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("delete from SceneTop ");
                // No blank check is made here, unlike GetList, so the condition always follows
                // WHERE and must not be empty.
                sbSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns the number of rows removed; 0 comes back both when nothing matched and
                // when an exception was caught.
                return ExecuteSqlTran(tran, sbSql.ToString());
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual SceneTop GetModel(long Id)
		{
            try
            {
			    StringBuilder strSql=new StringBuilder();
			    strSql.Append("select *  ");
			    strSql.Append("  from SceneTop ");
			    strSql.Append(" where Id=@Id ");
			    SqlParameter[] parameters = {
					    new SqlParameter("@Id", SqlDbType.BigInt,8)			};
			    parameters[0].Value = Id;

			    SceneTop model=new SceneTop();
			    DataSet ds=Query(strSql.ToString(),parameters);
			    // No matching row gives null rather than an empty model.
			    if(ds.Tables[0].Rows.Count>0)
			    {
				    // A database NULL reads back as an empty string from ToString, so each column
				    // is copied only when present and otherwise keeps the model's default value.
				    if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				    {
					    model.Id=long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["ManufacturersId"].ToString()!="")
				    {
					    model.ManufacturersId=new Guid(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["SceneId"].ToString()!="")
				    {
					    model.SceneId=new Guid(ds.Tables[0].Rows[0]["SceneId"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["Parent"].ToString()!="")
				    {
					    model.Parent=new Guid(ds.Tables[0].Rows[0]["Parent"].ToString());
				    }
				    if(ds.Tables[0].Rows[0]["UpdateTime"].ToString()!="")
				    {
					    model.UpdateTime=DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
				    }
				    return model;
			    }
			    else
			    {
				    return null;
			    }
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM SceneTop ");
                // As in Exists, a blank condition selects the whole table and a null one ends in
                // the catch, here returning null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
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
                // Zero or a negative top drops the TOP clause, so all matching rows are returned.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the column list, for example "*" or "Id,SceneId".
                strSql.Append(" " + fileNames + " FROM  SceneTop ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must be non-empty; with top 5, fileNames
                // "Id", empty strWhere and orderBy "UpdateTime desc" the query becomes "select
                // top 5 Id FROM  SceneTop  order by UpdateTime desc".
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
		}
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {

                // Paging and the total row count come from the base GetListByPager, with every
                // column selected.
                return GetListByPager("SceneTop", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be assigned on every path, so a failure
                // reports 0 alongside the null table.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, but only the columns named in fldName are selected.
                return GetListByPager("SceneTop", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #endregion

        #region 扩展方法


        /// <summary>
        /// 置顶 (要求置顶存储在一个父级,一个子级单元里面)
        /// </summary>
        public bool SetTop(SceneTop item) {
            // Stays false unless the commit is reached.
            bool result = false;
            // The method opens its own connection rather than taking a transaction from the
            // caller, so both steps run on one connection and one transaction.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction sqlTran = conn.BeginTransaction()) {
                    try
                    {
                        // Removes the existing entry for this manufacturer under this parent so
                        // the new item replaces it; deleting nothing returns 0, which is not below
                        // zero, so a first SetTop for a pair goes on to the insert.
                        if (ExecuteSqlTran(sqlTran, string.Format("DELETE FROM SceneTop WHERE ManufacturersId='{0}' AND Parent='{1}' ", item.ManufacturersId, item.Parent)) < 0)
                        {
                            sqlTran.Rollback();
                            return false;
                        }
                        // The insert runs on the same transaction, so a failed Add also undoes the
                        // delete.
                        if (!this.Add(item, sqlTran))
                        {
                            sqlTran.Rollback();
                            return false;
                        }
                        //提交事物
                        sqlTran.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        Comm.ExceptionHandler.HandleException(ex);
                        // An exception from the delete or the insert rolls back both steps and
                        // leaves result false.
                        sqlTran.Rollback();
                    }
                }
                // The early returns above skip this Close, but leaving the using block disposes
                // the connection either way.
                conn.Close();
            }
            return result;
        }


        #endregion
	}
}
