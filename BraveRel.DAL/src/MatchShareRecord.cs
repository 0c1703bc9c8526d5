/*
 * Reads and writes MatchShareRecord rows as BraveRel.Model.MatchShareRecord objects, sending SQL
 * text through BaseDal's Exists, ExecuteSqlTran, Query and GetListByPager. Each write has a
 * no-transaction overload that forwards a null SqlTransaction to the overload that takes one, so
 * the caller decides whether calls share a transaction. Keyed operations bind Id as a BigInt
 * parameter; the string-based overloads put caller fragments into the statement unchanged.
 * Exceptions are caught in every method with a body, passed to ExceptionHandler.HandleException,
 * and turned into false, 0 or null.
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
    /// Data access for one table. The methods are virtual and build their SQL locally, so they
    /// share no state beyond what BaseDal holds.
    /// </summary>
    public class MatchShareRecord : BaseDal
    {
        /// <summary>
        /// Gives BaseDal a null database name; what that resolves to is decided in BaseDal.
        /// </summary>
        public MatchShareRecord() : base(null) { }
        /// <summary>
        /// Forwards dbname to BaseDal.
        /// </summary>
        public MatchShareRecord(string dbname) : base(dbname) { }


        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                // Counts rows matching the bound Id. The base Exists receives the transaction
                // first, then the SQL text and parameters.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from MatchShareRecord");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // Errors end up as false, which the caller cannot tell apart from a missing row.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from MatchShareRecord");
                // Trimming a null where throws, and the catch returns false. A blank where checks
                // whether the table has any row at all.
                if (where.Trim() != "")
                {
                    // The condition is appended as written, so the caller supplies complete SQL
                    // with its own quoting.
                    strSql.Append(" where " + where);
                }

                // Runs outside any transaction; the second argument is a null parameter list.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        /// <summary>
        /// 増加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.MatchShareRecord model)
        {
            // Same insert with no transaction.
            return Add(model, null);
        }
        public virtual bool Add(BraveRel.Model.MatchShareRecord model, SqlTransaction tran)
        {
            try
            {
                // Inserts Id and CreateTime along with the other columns, so the caller must fill
                // both; the statement does not generate either.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into MatchShareRecord(");
                strSql.Append("Id,ManufacturersId,MatchShareCustomerId,MatchShareCustomerWxName,MatchShareImageId,MatchProductIds,CreateTime");
                strSql.Append(") values (");
                strSql.Append("@Id,@ManufacturersId,@MatchShareCustomerId,@MatchShareCustomerWxName,@MatchShareImageId,@MatchProductIds,@CreateTime");
                strSql.Append(") ");
                // Parameters are matched to values by array index. MatchProductIds uses size -1,
                // an nvarchar(max) parameter, so the id list has no fixed length limit here;
                // MatchShareImageId is a BigInt.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@MatchShareCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@MatchShareCustomerWxName", SqlDbType.NVarChar,50),
					new SqlParameter("@MatchShareImageId", SqlDbType.BigInt,8),
					new SqlParameter("@MatchProductIds", SqlDbType.NVarChar,-1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.MatchShareCustomerId;
                parameters[3].Value = model.MatchShareCustomerWxName;
                parameters[4].Value = model.MatchShareImageId;
                parameters[5].Value = model.MatchProductIds;
                parameters[6].Value = model.CreateTime;

                // True only when at least one row was inserted; tran may be null.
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
        public virtual bool Update(BraveRel.Model.MatchShareRecord model)
        {
            // Same update with no transaction.
            return Update(model, null);
        }
        public virtual bool Update(BraveRel.Model.MatchShareRecord model, SqlTransaction tran)
        {
            try
            {
                // Updates every column except CreateTime, so a row keeps the creation time it was
                // inserted with even if model.CreateTime differs. Id is set to itself, so the key
                // stays the same.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update MatchShareRecord set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ManufacturersId = @ManufacturersId , ");
                strSql.Append(" MatchShareCustomerId = @MatchShareCustomerId , ");
                strSql.Append(" MatchShareCustomerWxName = @MatchShareCustomerWxName , ");
                strSql.Append(" MatchShareImageId = @MatchShareImageId , ");
                strSql.Append(" MatchProductIds = @MatchProductIds  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // Six parameters here against seven in Add, because CreateTime is not part of the
                // update. @Id is both a SET value and the WHERE key.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@MatchShareCustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@MatchShareCustomerWxName", SqlDbType.NVarChar,50),
					new SqlParameter("@MatchShareImageId", SqlDbType.BigInt,8),
					new SqlParameter("@MatchProductIds", SqlDbType.NVarChar,-1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ManufacturersId;
                parameters[2].Value = model.MatchShareCustomerId;
                parameters[3].Value = model.MatchShareCustomerWxName;
                parameters[4].Value = model.MatchShareImageId;
                parameters[5].Value = model.MatchProductIds;

                int rows = ExecuteSqlTran(tran, strSql.ToString(), parameters);
                // False when no row has model.Id. For example, if only Id 100 exists, updating Id
                // 101 affects 0 rows.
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
                // Both fragments are used as written. For example, "MatchProductIds = ''" and "Id
                // = 9" give "UPDATE MatchShareRecord  SET MatchProductIds = '' WHERE Id = 9". A
                // blank where produces a bare WHERE, the statement fails, and false is returned.
                string strSql = string.Format("UPDATE MatchShareRecord  SET {0} WHERE {1}", setAttSql, @where);

                // No parameters are sent, so values must already be present in setAttSql and
                // where.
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
                // Removes the row with the bound Id and reports whether one was actually deleted.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MatchShareRecord ");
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
                    // Every comma-separated item is stripped of whitespace and single quotes and
                    // must parse as a long. For example, " '12',13" yields 12 and 13. If any item
                    // fails, the method returns false and deletes nothing.
                    List<string> idList = new List<string>();
                    // A null ids is treated as empty, and "".Split(',') yields one empty item that
                    // fails to parse, so false is returned.
                    foreach (string id in (ids ?? "").Split(','))
                    {
                        long value;
                        if (!long.TryParse(id.Trim().Trim('\''), out value))
                        {
                            return false;
                        }
                        // Only the parsed number, rewritten by ToString, reaches the SQL.
                        idList.Add(value.ToString());
                    }
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("delete from MatchShareRecord ");
                    // For ids 12 and 13 the statement is "delete from MatchShareRecord  where ID
                    // in (12,13)". True means at least one listed row existed.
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
                // Returns the affected row count. A 0 result covers both "nothing matched" and a
                // failure swallowed by the catch.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from MatchShareRecord ");
                // The condition is placed after " where " unchanged, so an empty where leaves a
                // bare WHERE and the call returns 0.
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

        public virtual BraveRel.Model.MatchShareRecord GetModel(long Id)
        {

            try
            {
                // The seven columns are named explicitly, so each column lookup below finds its
                // column.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, ManufacturersId, MatchShareCustomerId, MatchShareCustomerWxName, MatchShareImageId, MatchProductIds, CreateTime  ");
                strSql.Append("  from MatchShareRecord ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.MatchShareRecord model = new BraveRel.Model.MatchShareRecord();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row is read. When no row matches, null is returned.
                if (ds.Tables[0].Rows.Count > 0)
                {

                    // A NULL column reads as "" through ToString, so numeric, Guid and date
                    // columns are parsed only when non-empty and otherwise keep the model's
                    // defaults.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(ds.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["MatchShareCustomerId"].ToString() != "")
                    {
                        model.MatchShareCustomerId = Guid.Parse(ds.Tables[0].Rows[0]["MatchShareCustomerId"].ToString());
                    }
                    // Text columns are copied without a check, so NULL becomes "".
                    model.MatchShareCustomerWxName = ds.Tables[0].Rows[0]["MatchShareCustomerWxName"].ToString();
                    if (ds.Tables[0].Rows[0]["MatchShareImageId"].ToString() != "")
                    {
                        model.MatchShareImageId = long.Parse(ds.Tables[0].Rows[0]["MatchShareImageId"].ToString());
                    }
                    model.MatchProductIds = ds.Tables[0].Rows[0]["MatchProductIds"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // CreateTime round-trips through ToString and DateTime.Parse, which both
                        // use the current culture's date format.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }

                    return model;
                }
                else
                {
                    // The catch block also returns null, so a null result does not by itself mean
                    // the Id is absent.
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
                // Selects all columns. A blank strWhere returns the whole table; a null strWhere
                // throws in Trim, and the catch returns null.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM MatchShareRecord ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                // Only the first table of the DataSet is returned.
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
                // Builds "select [top n] fields FROM MatchShareRecord [where ...] order by ...".
                // For example, top 5, fileNames "Id,CreateTime", an empty strWhere and orderBy
                // "CreateTime desc" return the five newest records.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or less omits TOP, so every matching row comes back.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  MatchShareRecord ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // The ORDER BY is always appended, so an empty orderBy makes the query fail and
                // null is returned.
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
                // Delegates paging and counting to GetListByPager with all columns ("*"). Counts
                // holds the total row count reported there.
                return GetListByPager("MatchShareRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be set on every path, so a failure reports Counts 0 with a
                // null table.
                Counts = 0;
                return null;
            }
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same paging with a caller-chosen column list in fldName.
                return GetListByPager("MatchShareRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
