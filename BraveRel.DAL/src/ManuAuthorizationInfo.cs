/*
 * Reads and writes rows of the ManuAuthorizationInfo table as BraveRel.Model.ManuAuthorizationInfo
 * objects, building SQL text and running it through BaseDal helpers. Most operations come in
 * pairs: a short overload that passes a null transaction and a longer one that takes a
 * SqlTransaction, so the caller can group several calls under one transaction it owns. Keyed
 * operations bind Id as a BigInt parameter. The string-based overloads put caller text straight
 * into the statement. Every method with a body catches exceptions, hands them to
 * ExceptionHandler.HandleException and returns false, 0 or null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// Data access for one table. All SQL execution goes through the inherited Exists,
    /// ExecuteSqlTran, Query and GetListByPager, so connection handling lives in BaseDal. Every
    /// method is virtual, so a subclass can replace a single operation.
    /// </summary>
    public class ManuAuthorizationInfo : BaseDal
    {
        /// <summary>
        /// Passes null as the database name to BaseDal; which database that selects is decided
        /// there.
        /// </summary>
        public ManuAuthorizationInfo() : base(null) { }

        /// <summary>
        /// Hands dbname to BaseDal unchanged.
        /// </summary>
        public ManuAuthorizationInfo(string dbname) : base(dbname) { }


        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                // Builds "select count(1) from ManuAuthorizationInfo where Id = @Id", with the Id
                // bound as a BigInt parameter rather than written into the text.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ManuAuthorizationInfo");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // This calls the base overload that takes the transaction first, not this class's
                // Exists(long, tran). tran may be null and is passed on as is.
                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // Any failure, such as a bad connection or transaction, reaches the caller as
                // false, which looks the same as "no such row".
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from ManuAuthorizationInfo");
                // where is trimmed before the check, so a null where throws, is caught and yields
                // false. An empty or blank where counts the whole table.
                if (where.Trim() != "")
                {
                    // The condition is appended verbatim and must arrive fully formed, with its
                    // own quoting of any values.
                    strSql.Append(" where " + where);
                }

                // No transaction is used here; the second argument is the parameter list, passed
                // as null.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.ManuAuthorizationInfo model)
        {
            // Same insert with no transaction.
            return Add(model, null);
        }
        public virtual bool Add(BraveRel.Model.ManuAuthorizationInfo model, SqlTransaction tran)
        {
            try
            {
                // All eight columns are inserted, including Id, so the caller must set model.Id;
                // the statement does not generate one.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ManuAuthorizationInfo(");
                strSql.Append("Id,ManufacturersId,CustomerId,authorizer_appid,authorizer_access_token,access_token_expires_in,authorizer_refresh_token,func_info");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@CustomerId,@authorizer_appid,@authorizer_access_token,@access_token_expires_in,@authorizer_refresh_token,@func_info");
                strSql.Append(") ");
                // Parameters are matched to values by array index, so adding a column means
                // changing the column list, the values list, this array and the index assignments
                // together. Sizes: appid 50, each token 200, expires_in 50 (held as text),
                // func_info 500.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@authorizer_appid", SqlDbType.NVarChar,50),
					new SqlParameter("@authorizer_access_token", SqlDbType.NVarChar,200),
					new SqlParameter("@access_token_expires_in", SqlDbType.NVarChar,50),
					new SqlParameter("@authorizer_refresh_token", SqlDbType.NVarChar,200),
					new SqlParameter("@func_info", SqlDbType.NVarChar,500)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.authorizer_appid;
                parameters[4].Value = model.authorizer_access_token;
                parameters[5].Value = model.access_token_expires_in;
                parameters[6].Value = model.authorizer_refresh_token;
                parameters[7].Value = model.func_info;

                // Passes the caller's tran, which may be null. The insert counts as successful
                // only if at least one row was affected.
                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.ManuAuthorizationInfo model)
        {
            // Same update with no transaction.
            return Update(model, null);
        }
        public virtual bool Update(BraveRel.Model.ManuAuthorizationInfo model, SqlTransaction tran)
        {
            try
            {
                // Overwrites every column of the row whose Id equals model.Id. Id is also set to
                // itself, so this method cannot change a row's key.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ManuAuthorizationInfo set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" authorizer_appid = @authorizer_appid , ");
                strSql.Append(" authorizer_access_token = @authorizer_access_token , ");
                strSql.Append(" access_token_expires_in = @access_token_expires_in , ");
                strSql.Append(" authorizer_refresh_token = @authorizer_refresh_token , ");
                strSql.Append(" func_info = @func_info  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Same parameter layout as Add. @Id serves both as a SET value and as the WHERE
                // key.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@authorizer_appid", SqlDbType.NVarChar,50),
					new SqlParameter("@authorizer_access_token", SqlDbType.NVarChar,200),
					new SqlParameter("@access_token_expires_in", SqlDbType.NVarChar,50),
					new SqlParameter("@authorizer_refresh_token", SqlDbType.NVarChar,200),
					new SqlParameter("@func_info", SqlDbType.NVarChar,500)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.authorizer_appid;
                parameters[4].Value = model.authorizer_access_token;
                parameters[5].Value = model.access_token_expires_in;
                parameters[6].Value = model.authorizer_refresh_token;
                parameters[7].Value = model.func_info;

                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                // Returns false when no row has that Id. For example, updating Id 42 when only 41
                // exists affects 0 rows.
                if (rows > 0)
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        public virtual bool Update(string setAttSql, string where)
        {
            // Same update with no transaction.
            return Update(setAttSql, where, null);
        }
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted verbatim. For example, setAttSql "func_info = ''"
                // and where "Id = 5" give "UPDATE ManuAuthorizationInfo  SET func_info = '' WHERE
                // Id = 5". There is no blank-where branch, so an empty where leaves a bare WHERE,
                // the statement fails and false is returned.
                string strSql = string.Format("UPDATE ManuAuthorizationInfo  SET {0} WHERE {1}", setAttSql, @where);

                // No parameters are sent, so any values must already be written into the
                // fragments.
                int rows = ExecuteSqlTran(tran, strSql);
                if (rows > 0)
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            // Same delete with no transaction.
            return Delete(Id, null);
        }
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                // Deletes by the bound Id and returns true only if a row was actually removed.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ManuAuthorizationInfo ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                if (rows > 0)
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Same batch delete with no transaction.
            return DeleteList(ids, null);
        }

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                    // Each comma-separated item is trimmed of spaces and single quotes and must
                    // parse as a long. For example, "3, '7'" becomes 3 and 7. One bad item makes
                    // the call return false before anything is deleted.
                    List<string> idList = new List<string>();
                    // A null or empty ids yields a single empty item, which fails to parse, so
                    // nothing is deleted and false is returned.
                    foreach (string id in (ids ?? "").Split(','))
                    {
                        long value;
                        if (!long.TryParse(id.Trim().Trim('\''), out value))
                        {
                            return false;
                        }
                        // The reformatted number is what goes into the IN list, not the caller's
                        // original text.
                        idList.Add(value.ToString());
                    }
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("delete from ManuAuthorizationInfo ");
                    // With ids "3,7" this produces "delete from ManuAuthorizationInfo  where ID in
                    // (3,7)". True means at least one of the listed rows existed.
                    strSql.Append(" where ID in (" + string.Join(",", idList) + ")  ");
                    int rows = ExecuteSqlTran(tran, strSql.ToString());
                    if (rows > 0)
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
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 删除多条数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Same delete with no transaction.
            return DeleteByWhere(where, null);
        }
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                // Returns the number of affected rows rather than a bool. A result of 0 can mean
                // either that nothing matched or that the call failed and was caught.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ManuAuthorizationInfo ");
                // The condition follows " where " verbatim, so an empty where leaves a bare WHERE
                // and the call returns 0.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                return ExecuteSqlTran(tran, strSql.ToString());

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return 0;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>

        public virtual BraveRel.Model.ManuAuthorizationInfo GetModel(long Id)
        {

            try
            {
                // The eight columns are named explicitly, so each indexer lookup below finds its
                // column.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, CustomerId, authorizer_appid, authorizer_access_token, access_token_expires_in, authorizer_refresh_token, func_info  ");
                strSql.Append("  from ManuAuthorizationInfo ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created up front but returned only when a row is found.
                BraveRel.Model.ManuAuthorizationInfo model = new BraveRel.Model.ManuAuthorizationInfo();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is read. When no row matches, null is returned.
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // DBNull.ToString() gives "", so Id and the two Guid columns are parsed only
                    // when present. A NULL ManufacturersId leaves the model's default value.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    // String columns are copied without a check, so a NULL column becomes "" on
                    // the model, never null.
                    model.authorizer_appid = ds.Tables[0].Rows[0]["authorizer_appid"].ToString();
                    model.authorizer_access_token = ds.Tables[0].Rows[0]["authorizer_access_token"].ToString();
                    model.access_token_expires_in = ds.Tables[0].Rows[0]["access_token_expires_in"].ToString();
                    model.authorizer_refresh_token = ds.Tables[0].Rows[0]["authorizer_refresh_token"].ToString();
                    model.func_info = ds.Tables[0].Rows[0]["func_info"].ToString();

                    return model;
                }
                else
                {
                    // The catch block also returns null, so null alone does not prove the row is
                    // missing.
                    return null;
                }
            }
            catch (Exception ex)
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
                // Returns all columns. A blank strWhere returns every row; a null strWhere throws
                // in Trim, is caught, and null is returned.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ManuAuthorizationInfo ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                // Only the first table of the returned DataSet is used.
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                // Builds "select [top n] fields FROM ManuAuthorizationInfo [where ...] order by
                // ...". For example, top 10, fileNames "Id,CustomerId", an empty strWhere and
                // orderBy "Id desc" select the first 10 ids in descending order.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less leaves out TOP and returns every matching row.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  ManuAuthorizationInfo ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The ORDER BY is always appended, so orderBy must be a non-empty column list;
                // otherwise the query fails and null is returned.
                strSql.Append(" order by " + orderBy);
                return Query(strSql.ToString()).Tables[0];

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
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
                // Paging and the total row count are handled by GetListByPager with all columns
                // ("*"). Counts receives the total reported there.
                return GetListByPager("ManuAuthorizationInfo", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts must be assigned before the method returns because it is an out
                // parameter. A count of 0 with a null table signals the failure.
                Counts = 0;
                return null;
            }
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Works like the overload above, but the caller chooses the column list through
                // fldName.
                return GetListByPager("ManuAuthorizationInfo", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #endregion


    }
}
