/*
 * Stores and reads rows of the GetuiConfig table, each holding a token, a client id, an app id and
 * key, a login user id, an OS code and a creation time under an Id. All SQL runs through the
 * inherited BaseDal helpers, and each non-transactional overload forwards to its transactional
 * twin with a null transaction. Failures are passed to ExceptionHandler.HandleException and turned
 * into false, 0 or null. Add writes the Id the caller puts on the model, and GetModel maps the
 * selected columns inline instead of through a separate row mapper.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.DAL
{
    /// <summary>
    /// 个推配置/TOKEN信息
    /// </summary>
    public class GetuiConfig : BaseDal
    {
        /// <summary>
        /// Passes null or the given database name straight to the BaseDal constructor.
        /// </summary>
        public GetuiConfig():base(null) { }
        public GetuiConfig(string dbname):base(dbname) { }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Counts rows with the given Id through a typed BigInt parameter, inside the optional
            // transaction; a database error returns false, the same as an absent row.
            try
            {
              StringBuilder strSql=new StringBuilder();
              strSql.Append("select count(1) from GetuiConfig");
             strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                        SqlParameter[] parameters = {
                    new SqlParameter("@Id", SqlDbType.BigInt,8)			};
            parameters[0].Value = Id;

              return Exists(tran, strSql.ToString(),parameters);
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The condition is appended verbatim after "where". A blank string counts the whole
            // table, and a null string throws on Trim, which the catch turns into false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from GetuiConfig");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.GetuiConfig model)
        {
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.GetuiConfig model, SqlTransaction tran)
        {
            // Id is part of the column list, so the caller must set model.Id before calling; the
            // database does not generate it here. True means the insert affected at least one row.
            try
            {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into GetuiConfig(");			
            strSql.Append("Id,Token,Clientid,Appid,Appkey,LoginUserId,OS,CreateTime");
            strSql.Append(") values (");
        strSql.Append("@Id,@Token,@Clientid,@Appid,@Appkey,@LoginUserId,@OS,@CreateTime");            
            strSql.Append(") ");            
            SqlParameter[] parameters = {
			new SqlParameter("@Id", SqlDbType.BigInt,8),
			new SqlParameter("@Token", SqlDbType.NVarChar,50),
			new SqlParameter("@Clientid", SqlDbType.NVarChar,50),
			new SqlParameter("@Appid", SqlDbType.NVarChar,50),
			new SqlParameter("@Appkey", SqlDbType.NVarChar,50),
			new SqlParameter("@LoginUserId", SqlDbType.UniqueIdentifier,16),
			new SqlParameter("@OS", SqlDbType.Int,4),
			new SqlParameter("@CreateTime", SqlDbType.DateTime)};
			
            // Values are assigned with no DateTime.MinValue-to-NULL mapping, so an unset
            // CreateTime is sent as DateTime.MinValue. That lies below the range
            // SqlDbType.DateTime accepts, so SqlClient throws and Add returns false; set
            // CreateTime before adding.
            parameters[0].Value = model.Id;
            // A null string leaves the parameter Value null, which SqlClient treats as a parameter
            // that was not supplied, so the command fails. Token, Clientid, Appid and Appkey must
            // therefore be non-null.
            parameters[1].Value = model.Token;
            parameters[2].Value = model.Clientid;
            parameters[3].Value = model.Appid;
            parameters[4].Value = model.Appkey;
            parameters[5].Value = model.LoginUserId;
            parameters[6].Value = model.OS;
            parameters[7].Value = model.CreateTime;
            
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.GetuiConfig model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.GetuiConfig model, SqlTransaction tran)
        {
            // Overwrites Token, Clientid, Appid, Appkey, LoginUserId and OS of the row whose Id
            // equals model.Id, leaving CreateTime as stored. Id appears in both SET and WHERE with
            // the same value, so the key never changes. Returns false when no row has that Id.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update GetuiConfig set ");
                            
                strSql.Append(" Id = @Id , ");								
                            
                strSql.Append(" Token = @Token , ");								
                            
                strSql.Append(" Clientid = @Clientid , ");								
                            
                strSql.Append(" Appid = @Appid , ");								
                            
                strSql.Append(" Appkey = @Appkey , ");								
                            
                strSql.Append(" LoginUserId = @LoginUserId , ");								
                            
                strSql.Append(" OS = @OS  ");								

                strSql.Append(" where ");
                        strSql.Append(" Id = @Id  ");
                            			SqlParameter[] parameters = {
			new SqlParameter("@Id", SqlDbType.BigInt,8),
			new SqlParameter("@Token", SqlDbType.NVarChar,50),
			new SqlParameter("@Clientid", SqlDbType.NVarChar,50),
			new SqlParameter("@Appid", SqlDbType.NVarChar,50),
			new SqlParameter("@Appkey", SqlDbType.NVarChar,50),
			new SqlParameter("@LoginUserId", SqlDbType.UniqueIdentifier,16),
			new SqlParameter("@OS", SqlDbType.Int,4)};
			
            // Parameters bind by name, so @Id serves both the SET and the WHERE clause. The
            // non-null rule for string properties applies here as in Add.
            parameters[0].Value = model.Id;
            parameters[1].Value = model.Token;
            parameters[2].Value = model.Clientid;
            parameters[3].Value = model.Appid;
            parameters[4].Value = model.Appkey;
            parameters[5].Value = model.LoginUserId;
            parameters[6].Value = model.OS;
            
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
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
                // Both fragments are inserted as raw SQL. Example: setAttSql "OS = 2" and where
                // "Id = 5" give UPDATE GetuiConfig  SET OS = 2 WHERE Id = 5. True means at least
                // one row changed.
                string strSql = string.Format("UPDATE GetuiConfig  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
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
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            // Removes the row with the given Id. A missing row and a failed command both return
            // false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from GetuiConfig ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
			new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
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
                // ids is a comma-separated list placed inside IN (...): "4,9" yields where ID in
                // (4,9). An empty list makes invalid SQL, which the catch turns into false.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from GetuiConfig ");
                strSql.Append(" where ID in (" + ids + ")  ");
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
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
        /// 根据条件删除
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                // Returns the number of rows deleted, with 0 for both no match and an error.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from GetuiConfig ");
                // The condition is formatted twice. First it fills " where {0} ". Then that result
                // is used as a format string with no arguments, so a condition containing a brace,
                // such as a string literal with "{", throws FormatException, and the method
                // returns 0.
                strSql.Append(string.Format(string.Format(" where {0} ", where), new object[0]));
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return 0;
            }
        }
        /// <summary>
        ///得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.GetuiConfig GetModel(long Id)
        {
            // Selects an explicit column list and builds the model inline from the first row.
            // Returns null when no row matches or the query fails.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, Token, Clientid, Appid, Appkey, LoginUserId, OS, CreateTime  ");
                strSql.Append("  from GetuiConfig ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
			new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;


                // The model is created before the query runs but is returned only when a row comes
                // back.
                BraveRel.Model.GetuiConfig model = new BraveRel.Model.GetuiConfig();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Id, LoginUserId, OS and CreateTime are parsed only when their string form is
                    // non-empty. A NULL column's DBNull converts to "", so these keep their
                    // defaults of 0, Guid.Empty, 0 and DateTime.MinValue.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    // The text columns are copied without a check, so a NULL Token, Clientid,
                    // Appid or Appkey becomes an empty string, never null.
                    model.Token = ds.Tables[0].Rows[0]["Token"].ToString();
                    model.Clientid = ds.Tables[0].Rows[0]["Clientid"].ToString();
                    model.Appid = ds.Tables[0].Rows[0]["Appid"].ToString();
                    model.Appkey = ds.Tables[0].Rows[0]["Appkey"].ToString();
                    if (ds.Tables[0].Rows[0]["LoginUserId"].ToString() != "")
                    {
                        model.LoginUserId = Guid.Parse(ds.Tables[0].Rows[0]["LoginUserId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["OS"].ToString() != "")
                    {
                        model.OS = int.Parse(ds.Tables[0].Rows[0]["OS"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            // A blank filter returns every row; a null filter or a failing query returns null
            // instead of an empty table.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM GetuiConfig ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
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
                // top of zero or less omits TOP, and ORDER BY is always appended, so orderBy must
                // be non-empty. Example: top 1, fileNames "Token", strWhere "OS = 1", orderBy
                // "CreateTime desc" build select  top 1 Token FROM  GetuiConfig  where OS = 1
                // order by CreateTime desc.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  GetuiConfig ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                return null;
            }
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Paging is done by the base GetListByPager over all columns, and Counts receives its
            // total. The catch sets Counts to 0 because an out parameter must be assigned on every
            // exit.
            try
            {
                return GetListByPager("GetuiConfig", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Same as the previous overload, but only the columns named in fldName are returned.
            try
            {
                return GetListByPager("GetuiConfig", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception e)
            {
                ExceptionHandler.HandleException(e);
                Counts = 0;
                return null;
            }
        }

        #endregion  BasicMethod

    } // End Class
} // End Namespace
