/*
 * Stores and reads rows of the ShortUrl table, each holding a URL with a type, a creation time and
 * an expiry time, through the SQL helpers inherited from BaseDal. Methods build SQL text, bind
 * parameters when an Id or model is given, and pass it to Exists, ExecuteSqlTran, Query or
 * GetListByPager. Calls without a SqlTransaction forward null for it, so both forms run the same
 * statement. The overloads that do the work catch exceptions, report them to
 * ExceptionHandler.HandleException and return false, 0 or null, so a failure and a miss look alike
 * to callers. Caller-supplied where, set, ids, field and order strings go into the SQL text
 * unchanged and must be valid SQL.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
namespace BraveRel.DAL
{
    ///<summary>
    ///模型关于短URL地址的访问表
    ///</summary>
    public class ShortUrl : BaseDal
    {
        /// <summary>
        /// Passes null as the database name to BaseDal; the other constructor lets the caller
        /// choose the name.
        /// </summary>
        public ShortUrl() : base(null) { }
        public ShortUrl(string dbname) : base(dbname) { }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该(数据库)记录
        /// </summary>
        /// <param name="Id">链接ID</param>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            // Counts rows with the given Id and lets the inherited Exists decide the bool; an
            // exception gives false, the same as no match.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ShortUrl");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (System.Exception ex)
            {

                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 是否存在该(数据库)记录
        /// </summary>
        /// <param name="where">判断是否存在该记录的where语句</param>
        public virtual bool Exists(string where)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ShortUrl");
                // A blank where counts the whole table, and a null where throws on Trim and yields
                // false.
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }

                // This form takes no transaction and always passes null parameters.
                return Exists(strSql.ToString(), null);
            }
            catch (System.Exception ex)
            {

                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ShortUrl model)
        {
            // Forwards with a null transaction.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ShortUrl model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ShortUrl(");
                // Id is not in the column list, so the database assigns it.
                strSql.Append("Url,Type,CreateTime,ExpiringTime");
                strSql.Append(") values (");
                strSql.Append("@Url,@Type,@CreateTime,@ExpiringTime");
                strSql.Append(") ");
                // SCOPE_IDENTITY runs in the same batch, but the method does not read its value:
                // the new Id is not written back to the model, and the call only reports success
                // as a bool.
                strSql.Append(";select SCOPE_IDENTITY()");
                SqlParameter[] parameters = {
					new SqlParameter("@Url", SqlDbType.Text),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@ExpiringTime", SqlDbType.DateTime)};
                parameters[0].Value = model.Url;
                parameters[1].Value = model.Type;
                parameters[2].Value = model.CreateTime;
                parameters[3].Value = model.ExpiringTime;

                // True only when at least one affected row is reported by ExecuteSqlTran.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }

                return false;
            }
            catch (System.Exception ex)
            {

                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ShortUrl model)
        {
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ShortUrl model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // CreateTime is not in the SET list, so updating keeps the original creation time;
                // only Url, Type and ExpiringTime change, on the row matched by Id.
                strSql.Append("update ShortUrl set ");
                strSql.Append(" Url = @Url , ");
                strSql.Append(" Type = @Type , ");
                strSql.Append(" ExpiringTime = @ExpiringTime  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@Url", SqlDbType.Text),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@ExpiringTime", SqlDbType.DateTime)};
                // The parameter order matches the array above, with @Id first even though it is
                // used last in the SQL; SqlClient matches parameters by name.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.Url;
                parameters[2].Value = model.Type;
                parameters[3].Value = model.ExpiringTime;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }

                return false;
            }
            catch (System.Exception ex)
            {

                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新(数据库)记录
        /// </summary>
        /// <param name="setAttSql">更新(数据库)数据的SQL</param>
        /// <param name="where">定位定位要更新的记录的where语句</param>
        public virtual bool Update(string setAttSql, string where)
        {
            // Forwards with a null transaction.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新(数据库)记录
        /// </summary>
        /// <param name="setAttSql">更新(数据库)数据的SQL</param>
        /// <param name="where">定位定位要更新的记录的where语句</param>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // The fragments are inserted as written, for example setAttSql "Type = 1" and
                // where "Id = 7" give "UPDATE ShortUrl  SET Type = 1 WHERE Id = 7"; an empty where
                // produces invalid SQL and the method returns false.
                string strSql = string.Format("UPDATE ShortUrl  SET {0} WHERE {1}", setAttSql, where);
                // An empty parameter array is passed because the statement has no placeholders.
                if (ExecuteSqlTran(tran, strSql, new SqlParameter[0]) > 0)
                {
                    return true;
                }

                return false;
            }
            catch (System.Exception ex)
            {

                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Forwards with a null transaction.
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
                strSql.Append("delete from ShortUrl ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                // True when a row with this Id was deleted; false when none matched or the command
                // failed.
                parameters[0].Value = Id;

                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }

                return false;
            }
            catch (System.Exception ex)
            {

                ExceptionHandler.HandleException(ex);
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
                strSql.Append("delete from ShortUrl ");
                // ids is a comma-separated key list such as "4,9", giving "where ID in (4,9)"; an
                // empty list gives "in ()", which fails and returns false.
                strSql.Append(" where ID in (" + ids + ")  ");

                if (ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]) > 0)
                {
                    return true;
                }

                return false;
            }
            catch (System.Exception ex)
            {

                ExceptionHandler.HandleException(ex);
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
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ShortUrl ");
                // The outer string.Format re-reads the built clause as a format string, so a where
                // containing a brace such as "{" throws FormatException, which is caught and
                // returns 0.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));

                // Returns the number of rows deleted as reported by ExecuteSqlTran, or 0 on any
                // exception.
                return ExecuteSqlTran(tran, strSql.ToString(), new SqlParameter[0]);
            }
            catch (System.Exception ex)
            {

                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ShortUrl GetModel(long Id)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, Url, Type, CreateTime, ExpiringTime  ");
                strSql.Append("  from ShortUrl ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is allocated before the query but returned only when a row is found;
                // no row returns null.
                BraveRel.Model.ShortUrl model = new BraveRel.Model.ShortUrl();
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // NULL columns read through ToString give an empty string, so each guarded
                    // field keeps its default instead of being parsed.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    // Url is copied without a guard, so a NULL Url becomes an empty string.
                    model.Url = ds.Tables[0].Rows[0]["Url"].ToString();
                    if (ds.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ExpiringTime"].ToString() != "")
                    {
                        // Dates round-trip through ToString and DateTime.Parse, which depends on
                        // the current culture's date format.
                        model.ExpiringTime = DateTime.Parse(ds.Tables[0].Rows[0]["ExpiringTime"].ToString());
                    }

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception ex)
            {

                ExceptionHandler.HandleException(ex);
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
                // Selects every column, filtered only when strWhere is not blank; a null strWhere
                // makes the method return null.
                strSql.Append("select * ");
                strSql.Append(" FROM ShortUrl ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception ex)
            {

                ExceptionHandler.HandleException(ex);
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
                // TOP is emitted only for a positive value, so 0 returns all rows that match.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ShortUrl ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // orderBy is appended even when empty, which leaves a bare "order by" and makes
                // the call return null.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (System.Exception ex)
            {

                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        #region  执行简单分页SQL语句


        /// <summary>
        /// 执行简单分页SQL语句
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total row count are computed by the inherited GetListByPager over
                // all columns; on an exception Counts is forced to 0 because the out parameter
                // must be assigned.
                return GetListByPager("ShortUrl", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {

                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 执行简单分页SQL语句
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same paging call, but only the columns listed in fldName are returned.
                return GetListByPager("ShortUrl", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (System.Exception ex)
            {

                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        #endregion




        #endregion  BasicMethod
    }
}
