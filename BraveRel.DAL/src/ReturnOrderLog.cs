/*
 * Reads and writes rows of the ReturnOrderLog table through the BaseDal helpers, mapping each row
 * to and from BraveRel.Model.ReturnOrderLog. The Id-based methods and the model-based Add and
 * Update bind typed SqlParameters. The string-based Exists, Update, DeleteList, DeleteByWhere and
 * GetList overloads put caller-supplied SQL fragments straight into the statement text. Most write
 * methods come in pairs: one without a transaction forwards null to one that hands its
 * SqlTransaction to ExecuteSqlTran, so several calls can share a transaction. Each method that
 * runs SQL catches exceptions, passes them to ExceptionHandler.HandleException and returns false,
 * 0 or null instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:ReturnOrderLog
    /// </summary>
    public class ReturnOrderLog : BaseDal
    {
        /// <summary>
        /// Passes null as the database name, leaving BaseDal to pick the connection; the
        /// constructor below passes the caller's name instead.
        /// </summary>
        public ReturnOrderLog()
            : base(null)
        { }

        public ReturnOrderLog(string dbname)
            : base(dbname)
        { }

        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
            try
            {
                // Counts the rows whose Id matches and lets BaseDal.Exists turn that count into a
                // bool, passing tran so the check can run inside the caller's transaction.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ReturnOrderLog");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // A failure of any kind reads as "not found", so callers cannot tell an error from
                // a missing row.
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
                strSql.Append("select count(1) from ReturnOrderLog");
                // A blank where counts the whole table; a null where throws on Trim, and the catch
                // turns that into false.
                if (where.Trim() != "")
                {
                    // The fragment is appended as raw SQL, so it must be a complete condition such
                    // as "ReturnOrderId = 5".
                    strSql.Append(" where " + where);
                }
                // This overload takes no transaction; the base Exists is given only the SQL text
                // and null parameters.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }

        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ReturnOrderLog model)
        {
            // Forwards a null transaction, leaving ExecuteSqlTran to run the insert without one.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ReturnOrderLog model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ReturnOrderLog(");
                // Id is written explicitly rather than generated, so the caller must assign a
                // unique Id before calling.
                strSql.Append("Id,ReturnOrderId,ManufacturersId,CreateTime,Behavior,LogContent,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ReturnOrderId,@ManufacturersId,@CreateTime,@Behavior,@LogContent,@Release");
                strSql.Append(") ");
            // Array positions must line up with the index assignments below, @Id at 0 through
            // @Release at 6.
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ReturnOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.BigInt,8),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Behavior", SqlDbType.NVarChar,50),
					new SqlParameter("@LogContent", SqlDbType.NVarChar,100),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ReturnOrderId;
                parameters[2].Value = model.ManufacturersId;
                // CreateTime is bound as given; no MinValue-to-NULL mapping is done in this class.
                parameters[3].Value = model.CreateTime;
                parameters[4].Value = model.Behavior;
                parameters[5].Value = model.LogContent;
                parameters[6].Value = model.Release;

                // Success means ExecuteSqlTran reported a count above zero; zero or a caught
                // exception both yield false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReturnOrderLog model)
        {
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ReturnOrderLog model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // CreateTime is not in the SET list, so this update never changes the stored
                // creation time.
                strSql.Append("update ReturnOrderLog set ");
                // Id is set from the same @Id that the WHERE clause matches on, so this overload
                // cannot change a row's key.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ReturnOrderId = @ReturnOrderId , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" Behavior = @Behavior , ");
                strSql.Append(" LogContent = @LogContent , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
            // With @CreateTime absent, @Behavior sits at index 3 here instead of 4 as in Add; keep
            // the assignments below in this order.
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ReturnOrderId", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.BigInt,8),
					new SqlParameter("@Behavior", SqlDbType.NVarChar,50),
					new SqlParameter("@LogContent", SqlDbType.NVarChar,100),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ReturnOrderId;
                parameters[2].Value = model.ManufacturersId;
                parameters[3].Value = model.Behavior;
                parameters[4].Value = model.LogContent;
                parameters[5].Value = model.Release;

                // A count of zero, as when no row has the model's Id, returns false.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                // Both fragments go in verbatim, e.g. setAttSql "Release = 1" and where
                // "ReturnOrderId = 9" give UPDATE ReturnOrderLog SET Release = 1 WHERE
                // ReturnOrderId = 9. WHERE is always emitted, so where must not be empty.
                string strSql = string.Format("UPDATE ReturnOrderLog  SET {0} WHERE {1}", setAttSql, where);
                if (ExecuteSqlTran(tran, strSql) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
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
        public virtual bool Delete(Int64 Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnOrderLog ");
                strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // True only when ExecuteSqlTran reports a count above zero for the given Id.
                if (ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append("delete from ReturnOrderLog ");
                // ids is placed verbatim inside the IN list, e.g. "3,8,15" gives where ID in
                // (3,8,15), so it must be a non-empty, comma-separated list of numbers.
                strSql.Append(" where ID in (" + ids + ")  ");
                if (ExecuteSqlTran(tran, strSql.ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ReturnOrderLog ");
                strSql.Append(string.Format(" where {0} ", where));
                // Returns the count from ExecuteSqlTran directly, or 0 after a caught exception,
                // so 0 stands for both no match and failure.
                return ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        #endregion  BasicMethod

        #region  ExtensionMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BraveRel.Model.ReturnOrderLog GetModel(Int64 Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ReturnOrderId, ManufacturersId, CreateTime, Behavior, LogContent, Release  ");
                strSql.Append("  from ReturnOrderLog ");
                strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.ReturnOrderLog model = new BraveRel.Model.ReturnOrderLog();
                // Only the first row of the result is read; since Id is matched by equality, at
                // most one row is expected.
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A DBNull field becomes an empty string under ToString, so this check leaves
                    // the model's own default in place for NULL columns.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ReturnOrderId"].ToString() != "")
                    {
                        model.ReturnOrderId = long.Parse(ds.Tables[0].Rows[0]["ReturnOrderId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = long.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    // Text columns are copied without a check, so a NULL Behavior or LogContent
                    // becomes an empty string.
                    model.Behavior = ds.Tables[0].Rows[0]["Behavior"].ToString();
                    model.LogContent = ds.Tables[0].Rows[0]["LogContent"].ToString();
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // Release becomes true for "1" or any casing of "true"; any other
                        // non-empty value gives false, and NULL leaves the model default.
                        if ((ds.Tables[0].Rows[0]["Release"].ToString() == "1") || (ds.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    return model;
                }
                else
                {
                    // No matching row returns null, and so does a caught exception, so null alone
                    // does not say which happened.
                    return null;
                }
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                strSql.Append(" FROM ReturnOrderLog ");
                // A blank strWhere returns every row; a null one throws on Trim and the catch
                // returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                // A top of zero or less omits the TOP clause; e.g. top 10 with fileNames
                // "Id,Behavior" gives select  top 10 Id,Behavior FROM  ReturnOrderLog.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the column list spliced in as is, e.g. "*" or "Id,CreateTime".
                strSql.Append(" " + fileNames + " FROM  ReturnOrderLog ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always appended, so orderBy must name at least one column; an empty
                // value makes the statement invalid and the method returns null.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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
                // Paging and the total row count come from BaseDal.GetListByPager; this overload
                // selects every column.
                return GetListByPager("ReturnOrderLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be assigned on every path, so a failure
                // reports 0 alongside a null table.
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
                // Same as the overload above, but with the caller's column list in fldName.
                return GetListByPager("ReturnOrderLog", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


        #endregion ExtensionMethod
    }
}
