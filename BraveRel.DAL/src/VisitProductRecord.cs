/*
 * Reads and writes rows of the VisitProductRecord table as BraveRel.Model.VisitProductRecord
 * objects: existence checks, insert, update, delete, single-row load, and list or paged queries.
 * Each operation builds its SQL text, binds typed SqlParameters where a key or model is involved,
 * and hands the statement to a fresh BaseDal for "SupplyDB" obtained through NewBaseDal, not to
 * this instance's own base. The overloads without a SqlTransaction pass null for it. Every method
 * catches any exception, passes it to Comm.ExceptionHandler.HandleException, and returns false, 0
 * or null instead of throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.DAL;
using BraveRel.Model;
namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:VisitProductRecord
    /// </summary>
    public class VisitProductRecord:BaseDal
    {
        /// <summary>
        /// Passes null to the base constructor; the statements below go through NewBaseDal instead.
        /// </summary>
        public VisitProductRecord()
            : base(null)
        { }
        #region  BasicMethod
        public BaseDal NewBaseDal
        {
            // A new BaseDal bound to "SupplyDB" is created on every read of this property, so each
            // statement runs on its own instance and nothing is kept between calls except the
            // SqlTransaction a caller passes in.
            get { return new BaseDal("SupplyDB"); }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Int64 Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from VisitProductRecord");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // The key is bound as a BigInt parameter, so the id value never becomes part of
                // the SQL text.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The result of BaseDal.Exists for this count query is returned unchanged; tran
                // defaults to null when the caller has no transaction.
                return NewBaseDal.Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // Errors go to the shared handler and the method reports false, so a false result
                // can mean either no matching row or a failure.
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
                strSql.Append("select count(1) from VisitProductRecord");
                // where is trimmed before the test, so an empty or blank condition counts every
                // row of the table; a null where throws inside the try and ends as false.
                if (where.Trim() != "")
                {
                    // The condition is raw SQL appended after " where ", e.g. "ProductId = 5"
                    // gives "select count(1) from VisitProductRecord where ProductId = 5".
                    strSql.Append(" where " + where);
                }

                // No parameters are bound here, so any values must already be written into the
                // where text.
                return NewBaseDal.Exists(strSql.ToString(), null);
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
        public virtual bool Add(BraveRel.Model.VisitProductRecord model)
        {
            // Forwards a null transaction to the two-argument overload.
            return Add(model, null);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.VisitProductRecord model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into VisitProductRecord(");
                // The column list and the placeholder list must stay in the same order, and each
                // new column needs both a placeholder and a parameter below.
                strSql.Append("Id,ProductId,AffiliationId,VisitorId,Source,Remark,CreateTime,Release");
                strSql.Append(") values (");
                strSql.Append("@Id,@ProductId,@AffiliationId,@VisitorId,@Source,@Remark,@CreateTime,@Release");
                strSql.Append(") ");

                // The caller supplies Id through the model; it is not generated here.
                // AffiliationId is bound as NVarChar(50) and Remark as NVarChar(200).
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@AffiliationId", SqlDbType.NVarChar,50),
					new SqlParameter("@VisitorId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Source", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,200),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                // Values are assigned by array index, so indexes 0 to 7 must follow the
                // declaration order of the array above, not the SQL text.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ProductId;
                parameters[2].Value = model.AffiliationId;
                parameters[3].Value = model.VisitorId;
                parameters[4].Value = model.Source;
                parameters[5].Value = model.Remark;
                parameters[6].Value = model.CreateTime;
                parameters[7].Value = model.Release;


                // Success means at least one row was affected; an insert that affects no rows and
                // one that throws both yield false.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        public virtual bool Update(BraveRel.Model.VisitProductRecord model)
        {
            // Forwards a null transaction to the two-argument overload.
            return Update(model, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.VisitProductRecord model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Every column except CreateTime is overwritten from the model, so the stored
                // creation time survives updates while all other fields, even empty ones, replace
                // what is stored.
                strSql.Append("update VisitProductRecord set ");
                // Id is set to the same value used in the where clause, so the key itself does not
                // change through this method.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" ProductId = @ProductId , ");
                strSql.Append(" AffiliationId = @AffiliationId , ");
                strSql.Append(" VisitorId = @VisitorId , ");
                strSql.Append(" Source = @Source , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" Release = @Release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");
                // This array has seven entries and no CreateTime, so Release sits at index 6 here
                // instead of 7 as in Add.
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@ProductId", SqlDbType.BigInt,8),
					new SqlParameter("@AffiliationId", SqlDbType.NVarChar,50),
					new SqlParameter("@VisitorId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@Source", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.NVarChar,200),
					new SqlParameter("@Release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.ProductId;
                parameters[2].Value = model.AffiliationId;
                parameters[3].Value = model.VisitorId;
                parameters[4].Value = model.Source;
                parameters[5].Value = model.Remark;
                parameters[6].Value = model.Release;

                // True only when a row with model.Id exists and is updated; an unknown Id gives
                // false, just as an error does.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
            // Forwards a null transaction to the raw-SQL overload.
            return Update(setAttSql, where, null);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are pasted into the statement as raw SQL, e.g. setAttSql "Release
                // = 1" and where "ProductId = 5" give "UPDATE VisitProductRecord  SET Release = 1
                // WHERE ProductId = 5"; there is no branch for an empty where, so callers always
                // supply a condition.
                string strSql = string.Format("UPDATE VisitProductRecord " +
                     " SET {0}" +
                     " WHERE {1}", setAttSql, where);

                // True when at least one row matched, however many were updated.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql) > 0)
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
        public virtual bool Delete(Int64 Id)
        {
            // Forwards a null transaction to the two-argument overload.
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
                strSql.Append("delete from VisitProductRecord ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // False when no row has this Id, as well as on error.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
        /// 删除一批数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // Forwards a null transaction to the two-argument overload.
            return DeleteList(ids, null);
        }
        /// <summary>
        /// 删除一批数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from VisitProductRecord ");
                // ids is inserted verbatim as an IN list of numeric keys, e.g. "3,7,9" gives
                // "delete from VisitProductRecord  where ID in (3,7,9)".
                strSql.Append(" where ID in (" + ids + ")  ");

                // Returns true if any of the listed ids was deleted, not only when all of them
                // were.
                if (NewBaseDal.ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
        /// 根据条件批量删除数据
        /// </summary>		
        public virtual int DeleteByWhere(string where)
        {
            // Forwards a null transaction to the two-argument overload.
            return DeleteByWhere(where, null);
        }
        /// <summary>
        /// 根据条件批量删除数据
        /// </summary>		
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from VisitProductRecord ");
                // where is always wrapped as " where {0} " with no trimming or empty check, so a
                // condition is required.
                strSql.Append(string.Format(" where {0} ", where));
                // The affected-row count is returned directly, so callers can see how many rows
                // were removed; 0 also stands for an error.
                return NewBaseDal.ExecuteSqlTran(tran, strSql.ToString());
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
        public virtual BraveRel.Model.VisitProductRecord GetModel(Int64 Id)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Columns are named explicitly, so the reads below depend on exactly these eight
                // names.
                strSql.Append("select Id, ProductId, AffiliationId, VisitorId, Source, Remark, CreateTime, Release  ");
                strSql.Append("  from VisitProductRecord ");
                strSql.Append(" where Id=@Id ");
                SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                // The model is created before the query but is returned only when a row comes
                // back.
                BraveRel.Model.VisitProductRecord model = new BraveRel.Model.VisitProductRecord();
                DataSet ds = NewBaseDal.Query(strSql.ToString(), parameters);
                // Only the first row of the first table is read.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A database NULL becomes an empty string through ToString, so each nullable
                    // column is tested against "" and, when NULL, left at the model's default;
                    // otherwise the text is parsed back into a long, Guid, int or DateTime.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(ds.Tables[0].Rows[0]["ProductId"].ToString());
                    }
                    // Text columns are copied without the check, so NULL becomes an empty string
                    // rather than null.
                    model.AffiliationId = ds.Tables[0].Rows[0]["AffiliationId"].ToString();
                    if (ds.Tables[0].Rows[0]["VisitorId"].ToString() != "")
                    {
                        model.VisitorId = Guid.Parse(ds.Tables[0].Rows[0]["VisitorId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Source"].ToString() != "")
                    {
                        model.Source = int.Parse(ds.Tables[0].Rows[0]["Source"].ToString());
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        // A bit value reads as "True" or "False" through ToString, which
                        // lower-cases to "true"; "1" is also accepted, and any other non-empty
                        // text sets false.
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
                    // An unknown Id returns null, the same as an exception, so the result alone
                    // does not tell the two apart.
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
                strSql.Append(" FROM VisitProductRecord ");
                // A blank condition returns every row; a null strWhere throws inside the try and
                // ends as null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Only the first table of the returned DataSet is passed back.
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
                // A top of zero or less drops the TOP clause; e.g. top 10, fileNames
                // "Id,ProductId", strWhere "Source=1" and orderBy "CreateTime desc" build "select
                // top 10 Id,ProductId FROM  VisitProductRecord  where Source=1 order by CreateTime
                // desc".
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                // fileNames is the raw column list; "*" selects all columns.
                strSql.Append(" " + fileNames + " FROM  VisitProductRecord ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is appended unconditionally, so orderBy must always name at least one
                // column.
                strSql.Append(" order by " + orderBy);
                return NewBaseDal.Query(strSql.ToString()).Tables[0];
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
                // Paging is done by BaseDal.GetListByPager with this table name and "*"; Counts is
                // filled by that call.
                return NewBaseDal.GetListByPager("VisitProductRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the error path sets Counts
                // to 0 next to the null table.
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

                // Same as the previous overload, with the caller's column list in fldName instead
                // of "*".
                return NewBaseDal.GetListByPager("VisitProductRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        #endregion  BasicMethod
    }
}
