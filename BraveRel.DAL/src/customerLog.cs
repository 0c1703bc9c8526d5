/*
 * Maps rows of the customerLog table to BraveRel.Model.customerLog objects. Each method builds its
 * SQL and runs it through BaseDal's Exists, ExecuteSqlTran, Query or GetListByPager helpers.
 * Key-based methods match a bigint Id, and Add writes the Id value taken from the model. Each
 * write method without a transaction argument forwards null to its transaction-taking overload,
 * letting callers enlist several writes in one SqlTransaction. Each SQL-building method catches
 * exceptions, passes them to ExceptionHandler.HandleException and returns false, 0 or null, so to
 * callers a failure looks like an empty result.
 */
namespace BraveRel.DAL
{
    using System;
    using System.Text;
    using System.Data;
    using System.Data.SqlClient;
    using BraveRel.Model;
    using BraveRel.Comm;

    /// <summary>
    /// Gets its connection and execution helpers from BaseDal and declares no fields of its own.
    /// </summary>
    public class customerLog : BaseDal
    {
        /// <summary>
        /// Passes null as the database name to BaseDal.
        /// </summary>
        public customerLog()
            : base(null)
        {
        }

        /// <summary>
        /// Passes the caller's database name to BaseDal instead of null.
        /// </summary>
        public customerLog(string dbname)
            : base(dbname)
        {
        }

        /// <summary>
        /// Counts the rows with this Id through a bigint parameter and hands the query, with the
        /// optional transaction, to the base Exists overload.
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from customerLog");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                return Exists(tran, strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// A blank where counts over the whole table, and a null where throws on Trim and is turned
        /// into false by the catch.
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from customerLog");
                if (where.Trim() != "")
                {
                    // The condition is appended verbatim, for example "release = 1", so it must be
                    // valid T-SQL for this table.
                    strSql.Append(" where " + where);
                }
                // No one-argument string overload fits two arguments, so this call reaches the
                // BaseDal Exists overload that takes SQL text and parameters, here with null
                // parameters.
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        public virtual bool Add(BraveRel.Model.customerLog model)
        {
            // Inserts without a transaction by passing null.
            return Add(model, null);
        }

        public virtual bool Add(BraveRel.Model.customerLog model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into customerLog(");
                // Id is in the column list, so the model's Id value is written along with the
                // other columns.
                strSql.Append("Id,AffidataId,CustomerId,behavior,CreateTime,Creater,Remark,release");
                strSql.Append(") values (");
                strSql.Append("@Id,@AffidataId,@CustomerId,@behavior,@CreateTime,@Creater,@Remark,@release");
                strSql.Append(") ");

                // @CreateTime needs no size because DateTime is fixed length. behavior is VarChar,
                // while Creater and Remark are NVarChar and can hold full Unicode text.
                SqlParameter[] parameters = new SqlParameter[] {
					
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@AffidataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@behavior", SqlDbType.VarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@release", SqlDbType.Bit,1)};
                // Indexes follow the array order above, from 0 for Id to 7 for release.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.AffidataId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.behavior;
                parameters[4].Value = model.CreateTime;
                parameters[5].Value = model.Creater;
                parameters[6].Value = model.Remark;
                parameters[7].Value = model.release;

                // Returns true only when ExecuteSqlTran reports a positive result.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                // A failed insert is reported through ExceptionHandler and surfaces as false, the
                // same as an insert that affected no rows.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        public virtual bool Update(BraveRel.Model.customerLog model)
        {
            // Updates without a transaction by passing null.
            return Update(model, null);
        }

        public virtual bool Update(BraveRel.Model.customerLog model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // CreateTime is not in the SET list, so an update keeps the stored creation time
                // whatever the model holds.
                strSql.Append("update customerLog set ");
                // Id is set to itself because it is also the WHERE key, so this method cannot
                // change a row's key.
                strSql.Append(" Id = @Id , ");
                strSql.Append(" AffidataId = @AffidataId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" behavior = @behavior , ");
                strSql.Append(" Creater = @Creater , ");
                strSql.Append(" Remark = @Remark , ");
                strSql.Append(" release = @release  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                // This array has seven entries and no @CreateTime, so from index 4 on its indexes
                // differ from those in Add. Editing one method's column list means renumbering
                // that method's own assignments.
                SqlParameter[] parameters = new SqlParameter[] {
					
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@AffidataId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@behavior", SqlDbType.VarChar,50),
					new SqlParameter("@Creater", SqlDbType.NVarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@release", SqlDbType.Bit,1)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.AffidataId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.behavior;
                parameters[4].Value = model.Creater;
                parameters[5].Value = model.Remark;
                parameters[6].Value = model.release;

                // False means no row had this Id or the update failed.
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                // Both fragments are formatted in unchanged. For example, setAttSql "release = 1"
                // with where "Id = 5" gives: UPDATE customerLog  SET release = 1 WHERE Id = 5.
                string _sqlText = string.Format("UPDATE customerLog  SET {0} WHERE {1}", setAttSql, where);
                // Returns true as soon as any row changes, however many rows that is.
                if (this.ExecuteSqlTran(tran, _sqlText) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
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

        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                // Binds Id as a bigint parameter. A false result covers both a missing row and a
                // failed delete.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from customerLog ");
                strSql.Append(" where Id=@Id ");

                SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                if (this.ExecuteSqlTran(tran, strSql.ToString(), parameters) > 0)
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
                strSql.Append("delete from customerLog ");
                // ids is a comma-separated list of bigint values, such as "1,2,3", placed inside
                // IN (...) unchanged. True means at least one of those rows was removed.
                strSql.Append(" where ID in (" + ids + ")  ");
                if (this.ExecuteSqlTran(tran, strSql.ToString()) > 0)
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 根据条件删除一条或多条语句
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return DeleteByWhere(where, null);
        }

        /// <summary>
        /// 根据条件删除一条或多条语句
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from customerLog ");
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns the count from ExecuteSqlTran directly; an error gives 0, which cannot
                // be told apart from no matching rows.
                return this.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// Loads one row by Id, or returns null when no row matches or the query fails.
        /// </summary>
        public virtual BraveRel.Model.customerLog GetModel(long Id)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, AffidataId, CustomerId, behavior, CreateTime, Creater, Remark, release  ");
                strSql.Append("  from customerLog ");
                strSql.Append(" where Id=@Id ");

                SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.customerLog model = new BraveRel.Model.customerLog();
                // Query returns a DataSet, and only the first row of its first table is read.
                DataSet ds = Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each typed column is checked for empty text first. A NULL reads as an empty
                    // string through DBNull.ToString and would make the Parse call throw, so such
                    // a column keeps the model's default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["AffidataId"].ToString() != "")
                    {
                        model.AffidataId = Guid.Parse(ds.Tables[0].Rows[0]["AffidataId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    // Text columns copy a NULL as an empty string rather than null.
                    model.behavior = ds.Tables[0].Rows[0]["behavior"].ToString();
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads back the column's text form using the current
                        // culture.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                    if (ds.Tables[0].Rows[0]["release"].ToString() != "")
                    {
                        // A bit column prints as "True" or "False", which the lower-case compare
                        // handles; "1" is accepted as well, and any other text sets false.
                        if ((ds.Tables[0].Rows[0]["release"].ToString() == "1") || (ds.Tables[0].Rows[0]["release"].ToString().ToLower() == "true"))
                        {
                            model.release = true;
                        }
                        else
                        {
                            model.release = false;
                        }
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
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM customerLog ");
                // A blank strWhere selects every row. A null strWhere throws on Trim, and the
                // catch returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                return this.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                // A top of 0 or below leaves out TOP, so all matching rows come back.
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  customerLog ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // ORDER BY is always added, so orderBy must not be empty. For example, top 5,
                // fileNames "Id,behavior", strWhere "release = 1" and orderBy "CreateTime desc"
                // produce: select  top 5 Id,behavior FROM  customerLog  where release = 1 order by
                // CreateTime desc.
                strSql.Append(" order by " + orderBy);
                return this.Query(strSql.ToString()).Tables[0];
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
                // Selects all columns and leaves paging and the total count to GetListByPager,
                // passing this table's name.
                return this.GetListByPager("customerLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // Counts is an out parameter and must be set before returning from the catch; 0
                // with null marks the failure.
                Counts = 0;
                return null;
            }
        }
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Works like the overload above, with fldName choosing the columns returned.
                return this.GetListByPager("customerLog", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
    } // end class
} // end namespace
