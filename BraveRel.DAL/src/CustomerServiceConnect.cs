/*
 * Reads and writes rows of the CustomerServiceConnect table, mapping them to and from the model
 * object of the same name through SQL text that the BaseDal base class runs. Most write operations
 * come in pairs: the short form passes a null transaction to the long form, which hands the
 * statement to ExecuteSqlTran and treats a positive affected-row count as success. Lookups by Id
 * use typed parameters, while the overloads that take where, set, field or order text place it
 * straight into the statement. Every method that builds a statement catches any exception, passes
 * it to ExceptionHandler.HandleException and returns false, 0 or null instead of throwing, so such
 * a result can mean either a failure or an absent row.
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
    /// Data-access class for CustomerServiceConnect rows; all database work goes through the
    /// inherited Exists, Query, ExecuteSqlTran and GetListByPager members.
    /// </summary>
    public class CustomerServiceConnect : BaseDal
    {
        /// <summary>
        /// Passes a null database name to BaseDal; how that is resolved is left to the base
        /// constructor.
        /// </summary>
        public CustomerServiceConnect()
            : base(null)
        {
        }

        /// <summary>
        /// Lets the caller pick the database by name, handed unchanged to BaseDal.
        /// </summary>
        public CustomerServiceConnect(string dbname)
            : base(dbname)
        {
        }

        /// <summary>
        /// Checks for a row with the given Id using a parameterized count query; the inherited
        /// Exists overload turns the count into the bool result.
        /// </summary>
        public virtual bool Exists(long Id)
        {
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from CustomerServiceConnect");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;
                return Exists(strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // A failure, such as a lost connection, is reported through the shared handler and
                // comes back as false, the same value as when no row matches.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// Counts rows matching a raw SQL condition; an empty or whitespace-only where, such as "
        /// ", drops the where clause and counts the whole table. A null where throws on Trim, which
        /// is caught, so the result is false.
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from CustomerServiceConnect");
                if (where.Trim() != "")
                {
                    strSql.Append(" where " + where);
                }
                return Exists(strSql.ToString(), null);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// Inserts outside any caller transaction by passing null to the two-argument form.
        /// </summary>
        public virtual bool Add(BraveRel.Model.CustomerServiceConnect model)
        {
            return Add(model, null);
        }

        /// <summary>
        /// Writes all eight columns, including Id, so the caller must supply the key because
        /// nothing here generates it. Values are set by array position, so the parameter list and
        /// the index assignments below must stay in the same order.
        /// </summary>
        public virtual bool Add(BraveRel.Model.CustomerServiceConnect model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into CustomerServiceConnect(");
                strSql.Append("Id,StaffId,CustomerId,State,CreateTime,LastContent,CloseTime,Remark");
                strSql.Append(") values (");
                strSql.Append("@Id,@StaffId,@CustomerId,@State,@CreateTime,@LastContent,@CloseTime,@Remark");
                strSql.Append(") ");

                // Sizes follow the column types: -1 on LastContent requests nvarchar(max), and
                // Remark is capped at 1000 characters.
                SqlParameter[] parameters = new SqlParameter[] {
					
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@StaffId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@State", SqlDbType.Bit,1),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@LastContent", SqlDbType.NVarChar,-1),
					new SqlParameter("@CloseTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.StaffId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.State;
                parameters[4].Value = model.CreateTime;
                parameters[5].Value = model.LastContent;
                parameters[6].Value = model.CloseTime;
                parameters[7].Value = model.Remark;

                // ExecuteSqlTran returns the affected row count; any positive count, normally 1
                // for a single insert, means success.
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

        public virtual bool Update(BraveRel.Model.CustomerServiceConnect model)
        {
            return Update(model, null);
        }

        /// <summary>
        /// Overwrites every column except CreateTime, which is in neither the SET list nor the
        /// parameters, so the stored creation time is kept. The row is located by model.Id, and Id
        /// also appears in SET with that same value, which leaves the key unchanged.
        /// </summary>
        public virtual bool Update(BraveRel.Model.CustomerServiceConnect model, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update CustomerServiceConnect set ");
                strSql.Append(" Id = @Id , ");
                strSql.Append(" StaffId = @StaffId , ");
                strSql.Append(" CustomerId = @CustomerId , ");
                strSql.Append(" State = @State , ");
                strSql.Append(" LastContent = @LastContent , ");
                strSql.Append(" CloseTime = @CloseTime , ");
                strSql.Append(" Remark = @Remark  ");
                strSql.Append(" where ");
                strSql.Append(" Id = @Id  ");

                // Indexes differ from Add because CreateTime is absent: LastContent is index 4 and
                // CloseTime 5, so adding a column means shifting every later index as well.
                SqlParameter[] parameters = new SqlParameter[] {
					
					new SqlParameter("@Id", SqlDbType.BigInt,8),
					new SqlParameter("@StaffId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					new SqlParameter("@State", SqlDbType.Bit,1),
					new SqlParameter("@LastContent", SqlDbType.NVarChar,-1),
					new SqlParameter("@CloseTime", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000)};
                parameters[0].Value = model.Id;
                parameters[1].Value = model.StaffId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.State;
                parameters[4].Value = model.LastContent;
                parameters[5].Value = model.CloseTime;
                parameters[6].Value = model.Remark;

                // Returns false when no row has the given Id, because zero rows are affected.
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
                // Both strings go into the statement verbatim; for example, setAttSql "State = 0"
                // and where "Id = 5" give UPDATE CustomerServiceConnect  SET State = 0 WHERE Id =
                // 5. WHERE is always written, so an empty where produces invalid SQL, which is
                // caught and returns false.
                string _sqlText = string.Format("UPDATE CustomerServiceConnect  SET {0} WHERE {1}", setAttSql, where);
                // Success means at least one row changed; if where matches several rows, all of
                // them are updated and the result is still true.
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

        /// <summary>
        /// Removes the single row whose Id matches, returning false when nothing was deleted.
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from CustomerServiceConnect ");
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
                strSql.Append("delete from CustomerServiceConnect ");
                // ids is a comma-separated list placed inside IN (...), so "3,7,9" deletes rows 3,
                // 7 and 9. An empty string yields "in ()", which the server rejects, so the call
                // returns false. The result is true if any one of the listed rows was deleted.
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
                strSql.Append("delete from CustomerServiceConnect ");
                // The where text goes in verbatim and is required, since WHERE is always emitted.
                // The outer string.Format treats the already-built text as a format string, so a
                // condition containing { or } is read as a format item and the call returns 0.
                strSql.Append(string.Format(string.Format(" where {0} ", where)));
                // Returns the number of rows deleted, so 0 means either that nothing matched or
                // that the statement failed.
                return this.ExecuteSqlTran(tran, strSql.ToString());
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                return 0;
            }
        }

        /// <summary>
        /// Loads one row by Id into a new model, or returns null when no row matches.
        /// </summary>
        public virtual BraveRel.Model.CustomerServiceConnect GetModel(long Id)
        {

            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select Id, StaffId, CustomerId, State, CreateTime, LastContent, CloseTime, Remark  ");
                strSql.Append("  from CustomerServiceConnect ");
                strSql.Append(" where Id=@Id ");

                SqlParameter[] parameters = new SqlParameter[] {
					new SqlParameter("@Id", SqlDbType.BigInt,8)			};
                parameters[0].Value = Id;

                BraveRel.Model.CustomerServiceConnect model = new BraveRel.Model.CustomerServiceConnect();
                DataSet ds = Query(strSql.ToString(), parameters);
                // Only the first row of the result is read.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each column is tested through ToString: a DBNull value converts to an empty
                    // string, so a null column is skipped and the model property keeps its
                    // default.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["StaffId"].ToString() != "")
                    {
                        model.StaffId = Guid.Parse(ds.Tables[0].Rows[0]["StaffId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                    {
                        // A bit column comes back as a bool whose text is "True"; "1", or "true"
                        // in any letter case, maps to true, and any other non-empty value maps to
                        // false.
                        if ((ds.Tables[0].Rows[0]["State"].ToString() == "1") || (ds.Tables[0].Rows[0]["State"].ToString().ToLower() == "true"))
                        {
                            model.State = true;
                        }
                        else
                        {
                            model.State = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the text that ToString produced, and both use the
                        // current culture.
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    // LastContent and Remark are copied without the empty check, so a DBNull value
                    // becomes an empty string rather than null.
                    model.LastContent = ds.Tables[0].Rows[0]["LastContent"].ToString();
                    if (ds.Tables[0].Rows[0]["CloseTime"].ToString() != "")
                    {
                        model.CloseTime = DateTime.Parse(ds.Tables[0].Rows[0]["CloseTime"].ToString());
                    }
                    model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();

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

        /// <summary>
        /// Returns every column of the rows matching strWhere, or the whole table when strWhere is
        /// blank; a null strWhere throws on Trim, so the result is null.
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM CustomerServiceConnect ");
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

        /// <summary>
        /// For example, top 10, fileNames "Id,State", an empty strWhere and orderBy "CreateTime
        /// desc" give select  top 10 Id,State FROM  CustomerServiceConnect  order by CreateTime
        /// desc. A top of 0 or less drops the limit and returns all matching rows. Order by is
        /// always appended, so an empty orderBy leaves it dangling and the call returns null.
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select ");
                if (top > 0)
                {
                    strSql.Append(" top " + top);
                }
                strSql.Append(" " + fileNames + " FROM  CustomerServiceConnect ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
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
                // Paging is done by GetListByPager over all columns, and Counts is set by that
                // call.
                return this.GetListByPager("CustomerServiceConnect", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so the failure branch sets
                // Counts to 0 alongside the null result.
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// Works like the paged overload above, but the caller chooses the column list through
        /// fldName.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return this.GetListByPager("CustomerServiceConnect", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
