/*
 * Maps rows of the LiveShareCustomer table to and from BraveRel.Model.LiveShareCustomer, using
 * helpers inherited from BaseDal: Exists and Query for reads, ExecuteSqlTran for writes and
 * GetListByPager for paging. A row is identified by the three values LiveId, ShareUserId and
 * CustomerId, and the keyed Exists also matches Type. Each write has an overload without a
 * transaction that forwards null, so several calls can share one SqlTransaction only through the
 * overload that takes it. Every method that runs SQL catches any exception, passes it to
 * ExceptionHandler.HandleException and returns false, 0 or null, so callers learn of failure only
 * from the return value.
 */
namespace BraveRel.DAL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
	using System.Text;
	using BraveRel.Comm;
    using BraveRel.Model;

    public class LiveShareCustomer : BaseDal
    {
        /// <summary>
        /// Passes null to BaseDal as the database name; the other constructor passes the caller's
        /// dbname instead.
        /// </summary>
        public LiveShareCustomer()
            : base(null)
        { 

        }

        public LiveShareCustomer(string dbname)
            : base(dbname)
        { 

        }

        /// <summary>
        /// Checks for one row matching all four values, so rows that differ only in Type count as
        /// absent.
        /// </summary>
        public virtual bool Exists(long LiveId, Guid ShareUserId, Guid CustomerId, int Type, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select count(1) from LiveShareCustomer");
                builder.Append(" where ");
                builder.Append(" LiveId = @LiveId and  ShareUserId = @ShareUserId and CustomerId = @CustomerId and Type=@Type");
                // Parameter types follow the column types: BigInt for LiveId, 16-byte
                // UniqueIdentifier for the two Guids, Int for Type.
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@LiveId", SqlDbType.BigInt, 8), new SqlParameter("@ShareUserId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@Type", SqlDbType.Int, 8) };
                parameters[0].Value = LiveId;
                parameters[1].Value = ShareUserId;
                parameters[2].Value = CustomerId;
                parameters[3].Value = Type;
                // Passing tran lets the count see rows written earlier in the same transaction; a
                // null tran is handed to the base Exists unchanged.
                return this.Exists(tran, builder.ToString(), parameters);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                // A failed query also returns false, so a caller cannot tell an error from a
                // missing row.
                return false;
            }
        }

        /// <summary>
        /// where is raw SQL placed after the where keyword; an empty or all-blank string counts the
        /// whole table, and a null string throws on Trim, is caught, and yields false.
        /// </summary>
        public virtual bool Exists(string where)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select count(1) from LiveShareCustomer");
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

        /// <summary>
        /// Inserts outside any transaction by forwarding a null SqlTransaction.
        /// </summary>
        public virtual bool Add(BraveRel.Model.LiveShareCustomer model)
        {
            return this.Add(model, null);
        }

        public virtual bool Add(BraveRel.Model.LiveShareCustomer model, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("insert into LiveShareCustomer(");
                builder.Append("LiveId,ShareUserId,CustomerId,Type,CreateTime");
                builder.Append(") values (");
                builder.Append("@LiveId,@ShareUserId,@CustomerId,@Type,@CreateTime");
                builder.Append(") ");
                // CreateTime is written from the model here and is not touched by the keyed
                // Update.
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@LiveId", SqlDbType.BigInt, 8), new SqlParameter("@ShareUserId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@Type", SqlDbType.Int, 4), new SqlParameter("@CreateTime", SqlDbType.DateTime) };
                parameters[0].Value = model.LiveId;
                parameters[1].Value = model.ShareUserId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.Type;
                parameters[4].Value = model.CreateTime;
                // Succeeds only when ExecuteSqlTran reports at least one affected row.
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

        public virtual bool Update(BraveRel.Model.LiveShareCustomer model)
        {
            return this.Update(model, null);
        }

        /// <summary>
        /// Updates the row found by its three key values, using the model both for the new values
        /// and for the match.
        /// </summary>
        public virtual bool Update(BraveRel.Model.LiveShareCustomer model, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("update LiveShareCustomer set ");
                builder.Append(" LiveId = @LiveId , ");
                builder.Append(" ShareUserId = @ShareUserId , ");
                builder.Append(" CustomerId = @CustomerId , ");
                builder.Append(" Type = @Type  ");
                builder.Append(" where ");
                // The where clause reuses @LiveId, @ShareUserId and @CustomerId from the set
                // clause, so the key columns are rewritten with the values they already hold and
                // Type is the only column that can change; to move a row to new keys, delete and
                // re-add it.
                builder.Append(" LiveId = @LiveId and  ");
                builder.Append(" ShareUserId = @ShareUserId and  ");
                builder.Append(" CustomerId = @CustomerId  ");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@LiveId", SqlDbType.BigInt, 8), new SqlParameter("@ShareUserId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@Type", SqlDbType.Int, 4) };
                parameters[0].Value = model.LiveId;
                parameters[1].Value = model.ShareUserId;
                parameters[2].Value = model.CustomerId;
                parameters[3].Value = model.Type;
                if (this.ExecuteSqlTran(tran, builder.ToString(), parameters) > 0)
                {
                    return true;
                }
                // No matching row means zero affected rows and a false result.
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
        /// Both arguments are raw SQL fragments joined by string.Format with no parameters; for
        /// example setAttSql "Type=2" and where "LiveId=5" give "UPDATE LiveShareCustomer  SET
        /// Type=2 WHERE LiveId=5".
        /// </summary>
        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                string sql = string.Format("UPDATE LiveShareCustomer  SET {0} WHERE {1}", setAttSql, where);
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

        public virtual bool Delete(long LiveId, Guid ShareUserId, Guid CustomerId)
        {
            return this.Delete(LiveId, ShareUserId, CustomerId, null);
        }

        /// <summary>
        /// Deletes by the three key values only, so the row goes whatever its Type.
        /// </summary>
        public virtual bool Delete(long LiveId, Guid ShareUserId, Guid CustomerId, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from LiveShareCustomer ");
                builder.Append(" where LiveId=@LiveId and ShareUserId=@ShareUserId and CustomerId=@CustomerId");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@LiveId", SqlDbType.BigInt, 8), new SqlParameter("@ShareUserId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 0x10) };
                parameters[0].Value = LiveId;
                parameters[1].Value = ShareUserId;
                parameters[2].Value = CustomerId;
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

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from LiveShareCustomer ");
                // Each comma-separated piece is trimmed and parsed as a long, so input " 3, 07
                // ,12" becomes "3,7,12" and the SQL ends "where ID in (3,7,12)"; any piece that is
                // not a number throws FormatException, is caught, and the method returns false
                // before anything runs.
                string[] idParts = ids.Split(',');
                for (int i = 0; i < idParts.Length; i++)
                {
                    idParts[i] = long.Parse(idParts[i].Trim()).ToString();
                }
                builder.Append(" where ID in (" + string.Join(",", idParts) + ")  ");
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
        /// Returns the affected row count rather than a bool, and 0 both when nothing matched and
        /// when the call failed.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from LiveShareCustomer ");
                // The outer string.Format with no arguments parses the text again as a format
                // string, so any brace in where must be written doubled, as {{ or }}, or the call
                // throws and returns 0.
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
        /// Returns the one row matching the three key values, or null when there is none or the
        /// query fails.
        /// </summary>
        public virtual BraveRel.Model.LiveShareCustomer GetModel(long LiveId, Guid ShareUserId, Guid CustomerId)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select LiveId, ShareUserId, CustomerId, Type, CreateTime  ");
                builder.Append("  from LiveShareCustomer ");
                builder.Append(" where LiveId=@LiveId and ShareUserId =@ShareUserId and CustomerId =@CustomerId");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@LiveId", SqlDbType.BigInt, 8), new SqlParameter("@ShareUserId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 0x10) };
                parameters[0].Value = LiveId;
                parameters[1].Value = ShareUserId;
                parameters[2].Value = CustomerId;
                // The model is built before the query but is only returned when a row came back.
                BraveRel.Model.LiveShareCustomer model = new BraveRel.Model.LiveShareCustomer();
                DataSet set = this.Query(builder.ToString(), parameters);
                if (set.Tables[0].Rows.Count > 0)
                {
                    // A database null converts to an empty string, so each column is parsed only
                    // when non-empty and otherwise keeps the model's default value.
                    if (set.Tables[0].Rows[0]["LiveId"].ToString() != "")
                    {
                        model.LiveId = long.Parse(set.Tables[0].Rows[0]["LiveId"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["ShareUserId"].ToString() != "")
                    {
                        model.ShareUserId = Guid.Parse(set.Tables[0].Rows[0]["ShareUserId"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(set.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(set.Tables[0].Rows[0]["Type"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the culture-formatted text produced by ToString on
                        // the same thread.
                        model.CreateTime = DateTime.Parse(set.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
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
        /// Returns every column of the matching rows as the first table of the query result; an
        /// empty strWhere returns the whole table.
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select * ");
                builder.Append(" FROM LiveShareCustomer ");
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
        /// With top 10, fileNames "LiveId,Type", an empty strWhere and orderBy "CreateTime desc",
        /// the SQL is "select  top 10 LiveId,Type FROM  LiveShareCustomer  order by CreateTime
        /// desc"; a top of zero or less leaves out the row limit.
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
                builder.Append(" " + fileNames + " FROM  LiveShareCustomer ");
                if (strWhere.Trim() != "")
                {
                    builder.Append(" where " + strWhere);
                }
                // The order by clause is always added, so orderBy must be a non-empty column list
                // or the SQL is invalid and the method returns null.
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
                // Paging, counting and ordering are done by GetListByPager with all columns;
                // Counts is filled by that call.
                return this.GetListByPager("LiveShareCustomer", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                // Counts must be assigned before returning because it is an out parameter, so
                // failures report zero rows.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// Same as the paged overload above but with a caller-chosen column list in fldName.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return this.GetListByPager("LiveShareCustomer", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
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
