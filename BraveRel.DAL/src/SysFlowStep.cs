/*
 * Reads and writes rows of the SysFlowStep table, where each step is keyed by a Guid Id and
 * carries a customer id, a step value, name, index and description, a flow type, an enabled flag,
 * a data state, and creation and last-update audit fields. The class inherits BaseDal, so every
 * method calls the inherited Exists, ExecuteSqlTran, Query and GetListByPager helpers on the same
 * instance, whose database is set by the name given to the constructor. Single-row operations bind
 * typed SqlParameters, while the where, set, ids and column arguments are written into the
 * statement text as given. Exceptions go to ExceptionHandler.HandleException and are replaced by
 * false, 0 or null.
 */
namespace BraveRel.DAL
{
    #region

    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;

    using BraveRel.Comm;

    #endregion

    /// <summary>
    /// 数据访问类:SysFlowStep
    /// </summary>
    public class SysFlowStep : BaseDal
    {
        #region Constructors and Destructors

        /// <summary>
        /// Passes null as the database name to BaseDal; how that name is resolved is left to
        /// BaseDal.
        /// </summary>
        public SysFlowStep() : base(null)
        {
        }

        /// <summary>
        /// The name is forwarded unchanged, and every statement run through this instance uses it.
        /// </summary>
        public SysFlowStep(string dbname) : base(dbname)
        {
        }

        #endregion

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            // Counts rows with this Guid Id through the inherited Exists; tran defaults to null,
            // and a failure answers false like a missing row.
            try
            {
                var sqlStr = new StringBuilder();
                sqlStr.Append("select count(1) from SysFlowStep");
                sqlStr.Append(" where ");
                sqlStr.Append(" Id = @Id  ");

                var parameters = new[] { new SqlParameter("@Id", SqlDbType.UniqueIdentifier, 16) };
                parameters[0].Value = Id;

                return Exists(tran, sqlStr.ToString(), parameters);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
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
                var sqlStr = new StringBuilder();
                sqlStr.Append("select count(1) from SysFlowStep");
                // The @ in @where is only the C# verbatim-identifier form of the same where
                // variable. The text is inserted as a T-SQL predicate; blank text counts all rows,
                // and a null where throws in Trim and ends as false.
                if (where.Trim() != "")
                {
                    sqlStr.Append(" where " + @where);
                }

                return Exists(sqlStr.ToString(), null);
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
        public virtual bool Add(Model.SysFlowStep model)
        {
            // Forwards a null transaction to the full overload.
            return Add(model, null);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(Model.SysFlowStep model, SqlTransaction tran)
        {
            try
            {
                // Inserts all fifteen columns, Id and every audit field included, so the caller
                // fills Id, CreateTime, CreateId, CreateName and the LastUpdate fields on the
                // model before calling.
                var sqlStr = new StringBuilder();
                sqlStr.Append("insert into SysFlowStep(");
                sqlStr.Append(
                    "Id,CustomerId,StepValue,StepName,StepIndex,StepDesc,FlowType,IsEnabled,DataState,CreateTime,CreateId,CreateName,LastUpdateDate,LastUpdateId,LastUpdateName");
                sqlStr.Append(") values (");
                sqlStr.Append(
                    "@Id,@CustomerId,@StepValue,@StepName,@StepIndex,@StepDesc,@FlowType,@IsEnabled,@DataState,@CreateTime,@CreateId,@CreateName,@LastUpdateDate,@LastUpdateId,@LastUpdateName");
                sqlStr.Append(") ");

                // Names are non-Unicode VarChar(100) while the step text columns are NVarChar; the
                // array order must match the index assignments below.
                var parameters = new[]
                                     {
                                         new SqlParameter("@Id", SqlDbType.UniqueIdentifier, 16), 
                                         new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 16), 
                                         new SqlParameter("@StepValue", SqlDbType.NVarChar, 20), 
                                         new SqlParameter("@StepName", SqlDbType.NVarChar, 50), 
                                         new SqlParameter("@StepIndex", SqlDbType.Int, 4), 
                                         new SqlParameter("@StepDesc", SqlDbType.NVarChar, 50), 
                                         new SqlParameter("@FlowType", SqlDbType.NVarChar, 50), 
                                         new SqlParameter("@IsEnabled", SqlDbType.Bit, 1), 
                                         new SqlParameter("@DataState", SqlDbType.Int, 4), 
                                         new SqlParameter("@CreateTime", SqlDbType.DateTime), 
                                         new SqlParameter("@CreateId", SqlDbType.UniqueIdentifier, 16), 
                                         new SqlParameter("@CreateName", SqlDbType.VarChar, 100), 
                                         new SqlParameter("@LastUpdateDate", SqlDbType.DateTime), 
                                         new SqlParameter("@LastUpdateId", SqlDbType.UniqueIdentifier, 16), 
                                         new SqlParameter("@LastUpdateName", SqlDbType.VarChar, 100)
                                     };
                // Indices 0 to 14 follow the array order exactly; inserting a column shifts every
                // later index.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.CustomerId;
                parameters[2].Value = model.StepValue;
                parameters[3].Value = model.StepName;
                parameters[4].Value = model.StepIndex;
                parameters[5].Value = model.StepDesc;
                parameters[6].Value = model.FlowType;
                parameters[7].Value = model.IsEnabled;
                parameters[8].Value = model.DataState;
                parameters[9].Value = model.CreateTime;
                parameters[10].Value = model.CreateId;
                parameters[11].Value = model.CreateName;
                parameters[12].Value = model.LastUpdateDate;
                parameters[13].Value = model.LastUpdateId;
                parameters[14].Value = model.LastUpdateName;

                // True only when at least one row was inserted.
                int result = ExecuteSqlTran(tran, sqlStr.ToString(), parameters);
                if (result > 0)
                {
                    return true;
                }

                return false;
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
        public virtual bool Update(Model.SysFlowStep model)
        {
            return Update(model, null);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.SysFlowStep model, SqlTransaction tran)
        {
            try
            {
                // Sets every column except CreateTime, matching on Id, so the creation time stays
                // as inserted while CreateId and CreateName are overwritten from the model.
                // LastUpdateDate and the other LastUpdate fields come from the model too; nothing
                // here stamps them.
                var sqlStr = new StringBuilder();
                sqlStr.Append("update SysFlowStep set ");
                sqlStr.Append(" Id = @Id , ");
                sqlStr.Append(" CustomerId = @CustomerId , ");
                sqlStr.Append(" StepValue = @StepValue , ");
                sqlStr.Append(" StepName = @StepName , ");
                sqlStr.Append(" StepIndex = @StepIndex , ");
                sqlStr.Append(" StepDesc = @StepDesc , ");
                sqlStr.Append(" FlowType = @FlowType , ");
                sqlStr.Append(" IsEnabled = @IsEnabled , ");
                sqlStr.Append(" DataState = @DataState , ");
                sqlStr.Append(" CreateId = @CreateId , ");
                sqlStr.Append(" CreateName = @CreateName , ");
                sqlStr.Append(" LastUpdateDate = @LastUpdateDate , ");
                sqlStr.Append(" LastUpdateId = @LastUpdateId , ");
                sqlStr.Append(" LastUpdateName = @LastUpdateName  ");
                sqlStr.Append(" where ");
                sqlStr.Append(" Id = @Id  ");

                var parameters = new[]
                                     {
                                         new SqlParameter("@Id", SqlDbType.UniqueIdentifier, 16), 
                                         new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 16), 
                                         new SqlParameter("@StepValue", SqlDbType.NVarChar, 20), 
                                         new SqlParameter("@StepName", SqlDbType.NVarChar, 50), 
                                         new SqlParameter("@StepIndex", SqlDbType.Int, 4), 
                                         new SqlParameter("@StepDesc", SqlDbType.NVarChar, 50), 
                                         new SqlParameter("@FlowType", SqlDbType.NVarChar, 50), 
                                         new SqlParameter("@IsEnabled", SqlDbType.Bit, 1), 
                                         new SqlParameter("@DataState", SqlDbType.Int, 4), 
                                         new SqlParameter("@CreateId", SqlDbType.UniqueIdentifier, 16), 
                                         new SqlParameter("@CreateName", SqlDbType.VarChar, 100), 
                                         new SqlParameter("@LastUpdateDate", SqlDbType.DateTime), 
                                         new SqlParameter("@LastUpdateId", SqlDbType.UniqueIdentifier, 16), 
                                         new SqlParameter("@LastUpdateName", SqlDbType.VarChar, 100)
                                     };
                // CreateTime is absent from this array, so CreateId is index 9 here but 10 in Add,
                // and each later field is one lower.
                parameters[0].Value = model.Id;
                parameters[1].Value = model.CustomerId;
                parameters[2].Value = model.StepValue;
                parameters[3].Value = model.StepName;
                parameters[4].Value = model.StepIndex;
                parameters[5].Value = model.StepDesc;
                parameters[6].Value = model.FlowType;
                parameters[7].Value = model.IsEnabled;
                parameters[8].Value = model.DataState;
                parameters[9].Value = model.CreateId;
                parameters[10].Value = model.CreateName;
                parameters[11].Value = model.LastUpdateDate;
                parameters[12].Value = model.LastUpdateId;
                parameters[13].Value = model.LastUpdateName;

                int result = ExecuteSqlTran(tran, sqlStr.ToString(), parameters);
                // False when no row has this Id, as well as on failure.
                if (result > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }

        /// <summary>
        /// 更新部分数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return Update(setAttSql, @where, null);
        }

        /// <summary>
        /// 更新部分数据
        /// </summary>
        public virtual bool Update(string setAttSql, string @where, SqlTransaction tran)
        {
            try
            {
                // Both fragments are inserted verbatim: setAttSql "IsEnabled = 0" and where
                // "FlowType = N'A'" give "UPDATE SysFlowStep  SET IsEnabled = 0 WHERE FlowType =
                // N'A'", which may change many rows.
                string sql = string.Format(
                    "UPDATE SysFlowStep  SET {0} WHERE {1}", setAttSql, @where);

                // The statement carries its values in the text, so an empty parameter array is
                // passed.
                var parameters = new SqlParameter[0];

                int result = ExecuteSqlTran(tran, sql, parameters);

                if (result > 0)
                {
                    return true;
                }

                return false;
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
        public virtual bool Delete(Guid Id)
        {
            // Forwards a null transaction to the full overload.
            return Delete(Id, null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                // True only when a row with this Id existed and was removed.
                var sqlStr = new StringBuilder();
                sqlStr.Append("delete from SysFlowStep ");
                sqlStr.Append(" where Id=@Id ");

                var parameters = new[] { new SqlParameter("@Id", SqlDbType.UniqueIdentifier, 16) };
                parameters[0].Value = Id;

                int result = ExecuteSqlTran(tran, sqlStr.ToString(), parameters);
                if (result > 0)
                {
                    return true;
                }

                return false;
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
            return DeleteList(ids, null);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                var sqlStr = new StringBuilder();
                sqlStr.Append("delete from SysFlowStep ");
                // Id is a Guid column, so each entry in ids must be a quoted string literal, with
                // entries separated by commas; an empty ids leaves "in ()", which the server
                // rejects, and the catch returns false.
                sqlStr.Append(" where ID in (" + ids + ")  ");

                int result = ExecuteSqlTran(tran, sqlStr.ToString(), new SqlParameter[0]);

                if (result > 0)
                {
                    return true;
                }

                return false;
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
        public virtual int DeleteByWhere(string @where)
        {
            return DeleteByWhere(@where, null);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string @where, SqlTransaction tran)
        {
            try
            {
                var sqlStr = new StringBuilder();
                sqlStr.Append("delete from SysFlowStep ");
                // Returns the number of rows removed, 0 when none match or the statement fails;
                // where must be a non-empty predicate because WHERE is always written.
                sqlStr.Append(string.Format(" where {0} ", @where));

                return ExecuteSqlTran(tran, sqlStr.ToString(), new SqlParameter[0]);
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
        public virtual Model.SysFlowStep GetModel(Guid Id)
        {
            try
            {
                // Loads the row for Id into a new model; null is returned both when no row matches
                // and when the query fails.
                var sqlStr = new StringBuilder();
                sqlStr.Append(
                    "select Id, CustomerId, StepValue, StepName, StepIndex, StepDesc, FlowType, IsEnabled, DataState, CreateTime, CreateId, CreateName, LastUpdateDate, LastUpdateId, LastUpdateName  ");
                sqlStr.Append("  from SysFlowStep ");
                sqlStr.Append(" where Id=@Id ");

                var parameters = new[] { new SqlParameter("@Id", SqlDbType.UniqueIdentifier, 16) };
                parameters[0].Value = Id;

                var model = new Model.SysFlowStep();
                DataSet ds = Query(sqlStr.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Non-text columns are checked through ToString because DBNull renders as
                    // empty text; an empty value keeps the model's default instead of reaching
                    // Parse and throwing.
                    if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(ds.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    // Text columns are copied directly, so NULL StepValue or StepName becomes an
                    // empty string.
                    model.StepValue = ds.Tables[0].Rows[0]["StepValue"].ToString();
                    model.StepName = ds.Tables[0].Rows[0]["StepName"].ToString();
                    if (ds.Tables[0].Rows[0]["StepIndex"].ToString() != "")
                    {
                        model.StepIndex = int.Parse(ds.Tables[0].Rows[0]["StepIndex"].ToString());
                    }
                    model.StepDesc = ds.Tables[0].Rows[0]["StepDesc"].ToString();
                    model.FlowType = ds.Tables[0].Rows[0]["FlowType"].ToString();
                    // A bit column renders as "True" or "False", which lowercases to "true"; "1"
                    // is also accepted, any other text gives false, and NULL leaves the model's
                    // default.
                    if (ds.Tables[0].Rows[0]["IsEnabled"].ToString() != "")
                    {
                        if ((ds.Tables[0].Rows[0]["IsEnabled"].ToString() == "1")
                            || (ds.Tables[0].Rows[0]["IsEnabled"].ToString().ToLower() == "true"))
                        {
                            model.IsEnabled = true;
                        }
                        else
                        {
                            model.IsEnabled = false;
                        }
                    }
                    if (ds.Tables[0].Rows[0]["DataState"].ToString() != "")
                    {
                        model.DataState = int.Parse(ds.Tables[0].Rows[0]["DataState"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["CreateId"].ToString() != "")
                    {
                        model.CreateId = Guid.Parse(ds.Tables[0].Rows[0]["CreateId"].ToString());
                    }
                    model.CreateName = ds.Tables[0].Rows[0]["CreateName"].ToString();
                    if (ds.Tables[0].Rows[0]["LastUpdateDate"].ToString() != "")
                    {
                        model.LastUpdateDate = DateTime.Parse(ds.Tables[0].Rows[0]["LastUpdateDate"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["LastUpdateId"].ToString() != "")
                    {
                        model.LastUpdateId = Guid.Parse(ds.Tables[0].Rows[0]["LastUpdateId"].ToString());
                    }
                    model.LastUpdateName = ds.Tables[0].Rows[0]["LastUpdateName"].ToString();

                    return model;
                }

                // Reached only when no row matched.
                return null;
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
                var sqlStr = new StringBuilder();
                sqlStr.Append("select * ");
                sqlStr.Append(" FROM SysFlowStep ");
                // Returns every column of the matching rows, or null on failure; the filter
                // follows the same rules as Exists(string).
                if (strWhere.Trim() != "")
                {
                    sqlStr.Append(" where " + @strWhere);
                }

                return Query(sqlStr.ToString()).Tables[0];
            }
            catch (Exception ex)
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
                var sqlStr = new StringBuilder();
                sqlStr.Append("select ");
                // A top of 0 or below omits TOP; top 5 with fileNames "StepName, StepIndex" and
                // orderBy "StepIndex" gives "select  top 5 StepName, StepIndex FROM  SysFlowStep
                // order by StepIndex".
                if (top > 0)
                {
                    sqlStr.Append(" top " + top);
                }
                sqlStr.Append(" " + fileNames + " FROM  SysFlowStep ");
                if (strWhere.Trim() != "")
                {
                    sqlStr.Append(" where " + strWhere);
                }
                // ORDER BY is always written, so orderBy must be non-empty; otherwise the
                // statement fails and null is returned.
                sqlStr.Append(" order by " + orderBy);

                return Query(sqlStr.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Paging and the total row count come from the inherited GetListByPager over all
                // columns.
                return GetListByPager("SysFlowStep", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // The out parameter must be assigned on every path, so a failure reports 0
                // alongside the null table.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public virtual DataTable GetList(
            string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Same as the overload above, with fldName choosing the returned columns.
                return GetListByPager("SysFlowStep", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
    }
}
