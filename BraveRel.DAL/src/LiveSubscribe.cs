/*
 * Maps rows of the LiveSubscribe table to and from BraveRel.Model.LiveSubscribe through the
 * BaseDal helpers Exists, Query, ExecuteSqlTran and GetListByPager. Rows are keyed by a single
 * bigint Id that the caller supplies on insert, and each row carries a live id, a customer Guid,
 * an OpenId, two bit flags, a send result text, a creation time and an AppId. Write methods have a
 * transaction-free overload that forwards a null SqlTransaction. Every method that runs SQL
 * catches any exception, passes it to ExceptionHandler.HandleException and returns false, 0 or
 * null instead of throwing.
 */
namespace BraveRel.DAL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
	using System.Text;
	using BraveRel.Comm;
    using BraveRel.Model;

    public class LiveSubscribe : BaseDal
    {
        public LiveSubscribe()
            : base(null)
        { 

        }

        /// <summary>
        /// Passes the caller's database name to BaseDal; the parameterless constructor passes null.
        /// </summary>
        public LiveSubscribe(string dbname)
            : base(dbname)
        { 

        }

        /// <summary>
        /// Checks for a row with this Id, inside tran when one is given so uncommitted inserts in
        /// it are seen.
        /// </summary>
        public virtual bool Exists(long Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select count(1) from LiveSubscribe");
                builder.Append(" where ");
                builder.Append(" Id = @Id  ");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.BigInt, 8) };
                parameters[0].Value = Id;
                return this.Exists(tran, builder.ToString(), parameters);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                // An error and a missing row both give false.
                return false;
            }
        }

        /// <summary>
        /// where is raw SQL appended after the where keyword; an empty or blank string counts the
        /// whole table, and null throws on Trim, is caught, and yields false.
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select count(1) from LiveSubscribe");
                if (where.Trim() != "")
                {
                    builder.Append(" where " + where);
                }
                return this.Exists(builder.ToString(), null);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        public virtual bool Add(BraveRel.Model.LiveSubscribe model)
        {
            return this.Add(model, null);
        }

        /// <summary>
        /// Inserts all nine columns, including Id, so the caller must choose an Id not already in
        /// use or the insert fails and false is returned.
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveSubscribe model, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("insert into LiveSubscribe(");
                builder.Append("Id,LiveId,CustomerId,OpenId,IsSubscribe,IsSubMsgSendSuccess,SendResult,CreateTime,AppId");
                builder.Append(") values (");
                builder.Append("@Id,@LiveId,@CustomerId,@OpenId,@IsSubscribe,@IsSubMsgSendSuccess,@SendResult,@CreateTime,@AppId");
                builder.Append(") ");
                // Size -1 on SendResult is the NVarChar(max) form, OpenId and AppId are limited to
                // 50 characters, and the two flags are one-bit values.
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.BigInt, 8), new SqlParameter("@LiveId", SqlDbType.BigInt, 8), new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@OpenId", SqlDbType.NVarChar, 50), new SqlParameter("@IsSubscribe", SqlDbType.Bit, 1), new SqlParameter("@IsSubMsgSendSuccess", SqlDbType.Bit, 1), new SqlParameter("@SendResult", SqlDbType.NVarChar, -1), new SqlParameter("@CreateTime", SqlDbType.DateTime), new SqlParameter("@AppId", SqlDbType.NVarChar, 50) };
                parameters[0].Value = model.Id;
                parameters[1].Value = model.LiveId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.OpenId;
                parameters[4].Value = model.IsSubscribe;
                parameters[5].Value = model.IsSubMsgSendSuccess;
                parameters[6].Value = model.SendResult;
                parameters[7].Value = model.CreateTime;
                parameters[8].Value = model.AppId;
                // True only when at least one row was inserted.
                if (this.ExecuteSqlTran(tran, builder.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        public virtual bool Update(BraveRel.Model.LiveSubscribe model)
        {
            return this.Update(model, null);
        }

        /// <summary>
        /// Rewrites every column except CreateTime for the row whose Id matches the model's Id.
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveSubscribe model, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("update LiveSubscribe set ");
                builder.Append(" Id = @Id , ");
                builder.Append(" LiveId = @LiveId , ");
                builder.Append(" CustomerId = @CustomerId , ");
                builder.Append(" OpenId = @OpenId , ");
                builder.Append(" IsSubscribe = @IsSubscribe , ");
                builder.Append(" IsSubMsgSendSuccess = @IsSubMsgSendSuccess , ");
                builder.Append(" SendResult = @SendResult , ");
                builder.Append(" AppId = @AppId  ");
                builder.Append(" where ");
                // Id appears in both the set and where clauses with one parameter, so it is set to
                // its current value and cannot be changed here.
                builder.Append(" Id = @Id  ");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.BigInt, 8), new SqlParameter("@LiveId", SqlDbType.BigInt, 8), new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@OpenId", SqlDbType.NVarChar, 50), new SqlParameter("@IsSubscribe", SqlDbType.Bit, 1), new SqlParameter("@IsSubMsgSendSuccess", SqlDbType.Bit, 1), new SqlParameter("@SendResult", SqlDbType.NVarChar, -1), new SqlParameter("@AppId", SqlDbType.NVarChar, 50) };
                parameters[0].Value = model.Id;
                parameters[1].Value = model.LiveId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.OpenId;
                parameters[4].Value = model.IsSubscribe;
                parameters[5].Value = model.IsSubMsgSendSuccess;
                parameters[6].Value = model.SendResult;
                parameters[7].Value = model.AppId;
                if (this.ExecuteSqlTran(tran, builder.ToString(), parameters) > 0)
                {
                    return true;
                }
                // No row with that Id gives zero affected rows and a false result.
                return false;
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        public virtual bool Update(string setAttSql, string where)
        {
            return this.Update(setAttSql, where, null);
        }

        /// <summary>
        /// setAttSql and where are raw SQL fragments placed into "UPDATE LiveSubscribe  SET {0}
        /// WHERE {1}" with no parameters; for example "IsSubscribe=0" and "LiveId=5" clear the flag
        /// on every row of live 5.
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                string sql = string.Format("UPDATE LiveSubscribe  SET {0} WHERE {1}", setAttSql, where);
                if (this.ExecuteSqlTran(tran, sql, new SqlParameter[0]) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        public virtual bool Delete(long Id)
        {
            return this.Delete(Id, null);
        }

        /// <summary>
        /// Deletes the single row with this Id, returning false when none existed.
        /// </summary>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from LiveSubscribe ");
                builder.Append(" where Id=@Id ");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.BigInt, 8) };
                parameters[0].Value = Id;
                if (this.ExecuteSqlTran(tran, builder.ToString(), parameters) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        public virtual bool DeleteList(string ids)
        {
            return this.DeleteList(ids, null);
        }

        /// <summary>
        /// ids is copied into the IN list as given, without parsing, so it must already be a
        /// comma-separated list of numbers such as "3,7,12", which produces "where ID in (3,7,12)";
        /// a null or empty value yields invalid SQL and false.
        /// </summary>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from LiveSubscribe ");
                builder.Append(" where ID in (" + ids + ")  ");
                if (this.ExecuteSqlTran(tran, builder.ToString(), new SqlParameter[0]) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        public virtual int DeleteByWhere(string where)
        {
            return this.DeleteByWhere(where, null);
        }

        /// <summary>
        /// Returns the number of rows deleted, which is also 0 when the call fails.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from LiveSubscribe ");
                // The second string.Format has no arguments and reparses the text, so braces
                // inside where must be doubled as {{ and }} or the call throws and returns 0.
                builder.Append(string.Format(string.Format(" where {0} ", where), new object[0]));
                return this.ExecuteSqlTran(tran, builder.ToString(), new SqlParameter[0]);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return 0;
            }
        }

        /// <summary>
        /// Loads the row with this Id into a new model, or returns null when there is no such row
        /// or the query fails.
        /// </summary>
        public virtual BraveRel.Model.LiveSubscribe GetModel(long Id)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select Id, LiveId, CustomerId, OpenId, IsSubscribe, IsSubMsgSendSuccess, SendResult, CreateTime, AppId  ");
                builder.Append("  from LiveSubscribe ");
                builder.Append(" where Id=@Id ");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.BigInt, 8) };
                parameters[0].Value = Id;
                BraveRel.Model.LiveSubscribe model = new BraveRel.Model.LiveSubscribe();
                DataSet set = this.Query(builder.ToString(), parameters);
                // Only the first row is read; Id is the key, so at most one row is expected.
                if (set.Tables[0].Rows.Count > 0)
                {
                    // A database null converts to an empty string, so numeric, Guid and date
                    // columns are parsed only when non-empty and otherwise keep the model default.
                    if (set.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(set.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["LiveId"].ToString() != "")
                    {
                        model.LiveId = long.Parse(set.Tables[0].Rows[0]["LiveId"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(set.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    // Text columns are copied straight from ToString, so a database null becomes
                    // an empty string rather than null.
                    model.OpenId = set.Tables[0].Rows[0]["OpenId"].ToString();
                    if (set.Tables[0].Rows[0]["IsSubscribe"].ToString() != "")
                    {
                        // A bit column comes back as a bool whose text is "True" or "False", so
                        // the lower-cased compare to "true" handles it, and "1" is also accepted;
                        // any other non-empty text sets false.
                        if ((set.Tables[0].Rows[0]["IsSubscribe"].ToString() == "1") || (set.Tables[0].Rows[0]["IsSubscribe"].ToString().ToLower() == "true"))
                        {
                            model.IsSubscribe = true;
                        }
                        else
                        {
                            model.IsSubscribe = false;
                        }
                    }
                    if (set.Tables[0].Rows[0]["IsSubMsgSendSuccess"].ToString() != "")
                    {
                        if ((set.Tables[0].Rows[0]["IsSubMsgSendSuccess"].ToString() == "1") || (set.Tables[0].Rows[0]["IsSubMsgSendSuccess"].ToString().ToLower() == "true"))
                        {
                            model.IsSubMsgSendSuccess = true;
                        }
                        else
                        {
                            model.IsSubMsgSendSuccess = false;
                        }
                    }
                    // SendResult, like OpenId and AppId, is taken as text with nulls turned into
                    // empty strings.
                    model.SendResult = set.Tables[0].Rows[0]["SendResult"].ToString();
                    if (set.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(set.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    model.AppId = set.Tables[0].Rows[0]["AppId"].ToString();
                    return model;
                }
                return null;
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return null;
            }
        }

        /// <summary>
        /// Returns all columns of matching rows from the first result table; an empty strWhere
        /// returns every row.
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select * ");
                builder.Append(" FROM LiveSubscribe ");
                if (strWhere.Trim() != "")
                {
                    builder.Append(" where " + strWhere);
                }
                return this.Query(builder.ToString()).Tables[0];
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return null;
            }
        }

        /// <summary>
        /// top 5, fileNames "Id,OpenId", strWhere "IsSubscribe=1" and orderBy "Id" give "select
        /// top 5 Id,OpenId FROM  LiveSubscribe  where IsSubscribe=1 order by Id"; top of zero or
        /// less leaves out the limit.
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select ");
                if (top > 0)
                {
                    builder.Append(" top " + top);
                }
                builder.Append(" " + fileNames + " FROM  LiveSubscribe ");
                if (strWhere.Trim() != "")
                {
                    builder.Append(" where " + strWhere);
                }
                // order by is always appended, so an empty orderBy makes the SQL invalid and the
                // method returns null.
                builder.Append(" order by " + orderBy);
                return this.Query(builder.ToString()).Tables[0];
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return null;
            }
        }

        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Delegates paging and the total row count to GetListByPager with every column
                // selected.
                return this.GetListByPager("LiveSubscribe", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                // The out parameter must be set on every path, so a failure reports zero rows
                // alongside the null table.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// Paged query like the one above, but selecting only the columns named in fldName.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return this.GetListByPager("LiveSubscribe", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                Counts = 0;
                return null;
            }
        }
    }
}
