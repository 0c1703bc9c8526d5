/*
 * Reads and writes rows of the MergeOutput table as BraveRel.Model.MergeOutput objects. It builds
 * each SQL statement as text and hands it to the BaseDal helpers inherited from the base class:
 * ExecuteSqlTran, Exists, Query and GetListByPager. Each write has a short overload that passes a
 * null transaction to a SqlTransaction overload, so a caller can run several writes inside one
 * transaction it owns. Keyed calls bind Id as a uniqueidentifier parameter, while filter, set,
 * id-list, column and order arguments are pasted into the SQL text as given. Each method that runs
 * SQL catches any exception, reports it to ExceptionHandler.HandleException and returns false, 0
 * or null instead of throwing.
 */
namespace BraveRel.DAL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using BraveRel.Comm;
    using BraveRel.Model;

    public class MergeOutput : BaseDal
    {
        /// <summary>
        /// Hands null to BaseDal as the database name, while the overload below forwards a dbname
        /// chosen by the caller.
        /// </summary>
        public MergeOutput() : base(null)
        {
        }

        /// <summary>
        /// Forwards dbname to BaseDal, which every query and command in this class goes through.
        /// </summary>
        public MergeOutput(string dbname) : base(dbname)
        {
        }

        /// <summary>
        /// Inserts without a transaction by passing null to the overload below.
        /// </summary>
        public virtual bool Add(BraveRel.Model.MergeOutput model)
        {
            return this.Add(model, null);
        }

        /// <summary>
        /// Inserts one row with all fourteen columns, including the Id and CreateTime supplied by
        /// the caller, and returns true only when ExecuteSqlTran reports at least one affected row.
        /// </summary>
        public virtual bool Add(BraveRel.Model.MergeOutput model, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("insert into MergeOutput(");
                builder.Append("Id,ManufacturersId,CustomerId,MergeOutputNo,ReceiveAddressId,LogisticsCompanyId,MergeOutputSource,IsMergeOutput,CreateTime,Creater,Remark,Release,Communication,PrintCount");
                builder.Append(") values (");
                builder.Append("@Id,@ManufacturersId,@CustomerId,@MergeOutputNo,@ReceiveAddressId,@LogisticsCompanyId,@MergeOutputSource,@IsMergeOutput,@CreateTime,@Creater,@Remark,@Release,@Communication,@PrintCount");
                builder.Append(") ");
                // The order of this array fixes the indices used below, so index 8 is CreateTime;
                // adding or moving a column means changing both this array and the assignments.
                // 0x10 is 16 bytes for a uniqueidentifier and 0x3e8 is 1000 characters for the
                // NVarChar columns.
                SqlParameter[] parameterValue = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@MergeOutputNo", SqlDbType.NVarChar, 50), new SqlParameter("@ReceiveAddressId", SqlDbType.BigInt, 8), new SqlParameter("@LogisticsCompanyId", SqlDbType.BigInt, 8), new SqlParameter("@MergeOutputSource", SqlDbType.Int, 4), new SqlParameter("@IsMergeOutput", SqlDbType.Bit, 1), new SqlParameter("@CreateTime", SqlDbType.DateTime), new SqlParameter("@Creater", SqlDbType.VarChar, 50), new SqlParameter("@Remark", SqlDbType.NVarChar, 0x3e8), new SqlParameter("@Release", SqlDbType.Bit, 1), new SqlParameter("@Communication", SqlDbType.NVarChar, 0x3e8), new SqlParameter("@PrintCount", SqlDbType.Int, 4) };
                parameterValue[0].Value = model.Id;
                parameterValue[1].Value = model.ManufacturersId;
                parameterValue[2].Value = model.CustomerId;
                parameterValue[3].Value = model.MergeOutputNo;
                parameterValue[4].Value = model.ReceiveAddressId;
                parameterValue[5].Value = model.LogisticsCompanyId;
                parameterValue[6].Value = model.MergeOutputSource;
                parameterValue[7].Value = model.IsMergeOutput;
                parameterValue[8].Value = model.CreateTime;
                // Creater, Remark and Communication are mapped from null to DBNull.Value; the
                // other values come from the model as they are.
                parameterValue[9].Value = (object)model.Creater ?? DBNull.Value;
                parameterValue[10].Value = (object)model.Remark ?? DBNull.Value;
                parameterValue[11].Value = model.Release;
                parameterValue[12].Value = (object)model.Communication ?? DBNull.Value;
                parameterValue[13].Value = model.PrintCount;
                // Any count above zero counts as success; zero rows inserted gives false.
                if (base.ExecuteSqlTran(tran, builder.ToString(), parameterValue) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                // The exception is not rethrown, so a caller sees the same false for a database
                // error as for an insert that affected no rows.
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        /// <summary>
        /// Deletes rows matching a raw WHERE condition without a transaction; see the overload
        /// below.
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            return this.DeleteByWhere(where, null);
        }

        /// <summary>
        /// Returns the affected row count from ExecuteSqlTran, or 0 after an exception.
        /// </summary>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from MergeOutput ");
                // where is inserted as text after " where ", so it must be a complete T-SQL
                // condition. An empty string leaves a bare WHERE that SQL Server rejects, and the
                // handler path then returns 0.
                builder.Append(string.Format(string.Format(" where {0} ", where)));
                return base.ExecuteSqlTran(tran, builder.ToString(), new SqlParameter[0]);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return 0;
            }
        }

        /// <summary>
        /// Deletes one row by key without a transaction.
        /// </summary>
        public virtual bool Delete(Guid Id)
        {
            return this.Delete(Id, null);
        }

        /// <summary>
        /// Binds Id as a parameter and returns true when at least one row was deleted; an Id with
        /// no row gives false.
        /// </summary>
        public virtual bool Delete(Guid Id, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from MergeOutput ");
                builder.Append(" where Id=@Id ");
                SqlParameter[] parameterValue = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.UniqueIdentifier, 0x10) };
                parameterValue[0].Value = Id;
                if (base.ExecuteSqlTran(tran, builder.ToString(), parameterValue) > 0)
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

        /// <summary>
        /// Deletes the rows whose Id appears in ids, without a transaction.
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            return this.DeleteList(ids, null);
        }

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from MergeOutput ");
                // ids goes inside the IN list unchanged, so it must already be comma-separated SQL
                // literals, for example quoted GUID strings. A true result means at least one
                // listed row was deleted, not that every one was.
                builder.Append(" where ID in (" + ids + ")  ");
                if (base.ExecuteSqlTran(tran, builder.ToString(), new SqlParameter[0]) > 0)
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

        /// <summary>
        /// Counts rows with the given Id through the base Exists helper, inside tran when one is
        /// given; how the count becomes a bool is decided by that helper.
        /// </summary>
        public virtual bool Exists(Guid Id, SqlTransaction tran = null)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select count(1) from MergeOutput");
                builder.Append(" where ");
                builder.Append(" Id = @Id ");
                SqlParameter[] parameterValue = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.UniqueIdentifier, 0x10) };
                parameterValue[0].Value = Id;
                return this.Exists(tran, builder.ToString(), parameterValue);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        /// <summary>
        /// Builds the same count query from a raw filter. A blank or whitespace-only strWhere drops
        /// the WHERE clause, so the check then covers the whole table. A null strWhere throws on
        /// Trim inside the try and yields false.
        /// </summary>
        public virtual bool Exists(string strWhere)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select count(1) from MergeOutput");
                if (strWhere.Trim() != "")
                {
                    builder.Append(" where " + strWhere);
                }
                // The filter text is not parameterised, so strWhere must be valid T-SQL on its
                // own, for example "PrintCount > 0".
                return this.Exists(builder.ToString(), null);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return false;
            }
        }

        /// <summary>
        /// Returns every column of the rows matching strWhere from the first table of the DataSet
        /// that Query returns. A blank strWhere returns the whole table, and an error returns null.
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select * ");
                builder.Append(" FROM MergeOutput ");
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
        /// Builds "select [top N] fileNames FROM MergeOutput [where ...] order by orderBy". For
        /// example, top 10, fileNames "Id,PrintCount", strWhere "" and orderBy "CreateTime desc"
        /// select those two columns of the ten rows with the latest CreateTime. A top of zero or
        /// less omits TOP, and orderBy must be non-empty because ORDER BY is always appended.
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
                builder.Append(" " + fileNames + " FROM  MergeOutput ");
                if (strWhere.Trim() != "")
                {
                    builder.Append(" where " + strWhere);
                }
                builder.Append(" order by " + orderBy);
                return this.Query(builder.ToString()).Tables[0];
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return null;
            }
        }

        /// <summary>
        /// Delegates paging over all columns to GetListByPager with the table name fixed, and that
        /// helper fills Counts. On an exception Counts is set to 0 because an out parameter must be
        /// assigned before returning.
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return this.GetListByPager("MergeOutput", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// Same as the paged overload above, but the caller chooses the column list in fldName.
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                return this.GetListByPager("MergeOutput", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// Loads one row by Id into a new model, or returns null when no row matches or an
        /// exception occurs.
        /// </summary>
        public virtual BraveRel.Model.MergeOutput GetModel(Guid Id)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select Id, ManufacturersId, CustomerId, MergeOutputNo, ReceiveAddressId, LogisticsCompanyId, MergeOutputSource, IsMergeOutput, CreateTime, Creater, Remark, Release, Communication, PrintCount  ");
                builder.Append("  from MergeOutput ");
                builder.Append(" where Id=@Id ");
                SqlParameter[] parameterValue = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.UniqueIdentifier, 0x10) };
                parameterValue[0].Value = Id;
                BraveRel.Model.MergeOutput output = new BraveRel.Model.MergeOutput();
                DataSet set = this.Query(builder.ToString(), parameterValue);
                // Only the first row of the first table is read.
                if (set.Tables[0].Rows.Count > 0)
                {
                    // Each column goes through ToString, and DBNull.Value turns into an empty
                    // string. The != "" checks therefore skip NULL columns, which leaves those
                    // model properties at whatever the model's constructor set.
                    if (set.Tables[0].Rows[0]["Id"].ToString() != "")
                    {
                        output.Id = new Guid(set.Tables[0].Rows[0]["Id"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        output.ManufacturersId = new Guid(set.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        output.CustomerId = new Guid(set.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    // Text columns are copied without the empty check, so a NULL MergeOutputNo,
                    // Creater, Remark or Communication comes back as "" rather than null.
                    output.MergeOutputNo = set.Tables[0].Rows[0]["MergeOutputNo"].ToString();
                    if (set.Tables[0].Rows[0]["ReceiveAddressId"].ToString() != "")
                    {
                        output.ReceiveAddressId = long.Parse(set.Tables[0].Rows[0]["ReceiveAddressId"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["LogisticsCompanyId"].ToString() != "")
                    {
                        output.LogisticsCompanyId = long.Parse(set.Tables[0].Rows[0]["LogisticsCompanyId"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["MergeOutputSource"].ToString() != "")
                    {
                        output.MergeOutputSource = int.Parse(set.Tables[0].Rows[0]["MergeOutputSource"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["IsMergeOutput"].ToString() != "")
                    {
                        // The text form of a bit column is "True" or "False", so the lowercase
                        // comparison catches it, and "1" covers a numeric form. Any other
                        // non-empty text sets false.
                        if ((set.Tables[0].Rows[0]["IsMergeOutput"].ToString() == "1") || (set.Tables[0].Rows[0]["IsMergeOutput"].ToString().ToLower() == "true"))
                        {
                            output.IsMergeOutput = true;
                        }
                        else
                        {
                            output.IsMergeOutput = false;
                        }
                    }
                    if (set.Tables[0].Rows[0]["CreateTime"].ToString() != "")
                    {
                        // The value round-trips through text in the current culture. The default
                        // DateTime text form has no fractional seconds, so any milliseconds stored
                        // in CreateTime are lost.
                        output.CreateTime = DateTime.Parse(set.Tables[0].Rows[0]["CreateTime"].ToString());
                    }
                    output.Creater = set.Tables[0].Rows[0]["Creater"].ToString();
                    output.Remark = set.Tables[0].Rows[0]["Remark"].ToString();
                    if (set.Tables[0].Rows[0]["Release"].ToString() != "")
                    {
                        if ((set.Tables[0].Rows[0]["Release"].ToString() == "1") || (set.Tables[0].Rows[0]["Release"].ToString().ToLower() == "true"))
                        {
                            output.Release = true;
                        }
                        else
                        {
                            output.Release = false;
                        }
                    }
                    output.Communication = set.Tables[0].Rows[0]["Communication"].ToString();
                    if (set.Tables[0].Rows[0]["PrintCount"].ToString() != "")
                    {
                        output.PrintCount = int.Parse(set.Tables[0].Rows[0]["PrintCount"].ToString());
                    }
                    return output;
                }
                // No matching row gives null rather than an empty model.
                return null;
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                return null;
            }
        }

        /// <summary>
        /// Updates without a transaction.
        /// </summary>
        public virtual bool Update(BraveRel.Model.MergeOutput model)
        {
            return this.Update(model, null);
        }

        /// <summary>
        /// Overwrites every column except CreateTime for the row whose Id equals model.Id, so the
        /// creation time written by Add is kept. Returns true when at least one row was affected.
        /// </summary>
        public virtual bool Update(BraveRel.Model.MergeOutput model, SqlTransaction tran)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("update MergeOutput set ");
                builder.Append(" Id = @Id , ");
                builder.Append(" ManufacturersId = @ManufacturersId , ");
                builder.Append(" CustomerId = @CustomerId , ");
                builder.Append(" MergeOutputNo = @MergeOutputNo , ");
                builder.Append(" ReceiveAddressId = @ReceiveAddressId , ");
                builder.Append(" LogisticsCompanyId = @LogisticsCompanyId , ");
                builder.Append(" MergeOutputSource = @MergeOutputSource , ");
                builder.Append(" IsMergeOutput = @IsMergeOutput , ");
                builder.Append(" Creater = @Creater , ");
                builder.Append(" Remark = @Remark , ");
                builder.Append(" Release = @Release , ");
                builder.Append(" Communication = @Communication , ");
                builder.Append(" PrintCount = @PrintCount  ");
                builder.Append(" where ");
                builder.Append(" Id = @Id ");
                // This array has thirteen entries because CreateTime is absent, so from index 8 on
                // the indices are one lower than in Add (Creater is 8 here and 9 there).
                SqlParameter[] parameterValue = new SqlParameter[] { new SqlParameter("@Id", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@MergeOutputNo", SqlDbType.NVarChar, 50), new SqlParameter("@ReceiveAddressId", SqlDbType.BigInt, 8), new SqlParameter("@LogisticsCompanyId", SqlDbType.BigInt, 8), new SqlParameter("@MergeOutputSource", SqlDbType.Int, 4), new SqlParameter("@IsMergeOutput", SqlDbType.Bit, 1), new SqlParameter("@Creater", SqlDbType.VarChar, 50), new SqlParameter("@Remark", SqlDbType.NVarChar, 0x3e8), new SqlParameter("@Release", SqlDbType.Bit, 1), new SqlParameter("@Communication", SqlDbType.NVarChar, 0x3e8), new SqlParameter("@PrintCount", SqlDbType.Int, 4) };
                parameterValue[0].Value = model.Id;
                parameterValue[1].Value = model.ManufacturersId;
                parameterValue[2].Value = model.CustomerId;
                parameterValue[3].Value = model.MergeOutputNo;
                parameterValue[4].Value = model.ReceiveAddressId;
                parameterValue[5].Value = model.LogisticsCompanyId;
                parameterValue[6].Value = model.MergeOutputSource;
                parameterValue[7].Value = model.IsMergeOutput;
                parameterValue[8].Value = model.Creater;
                parameterValue[9].Value = model.Remark;
                parameterValue[10].Value = model.Release;
                parameterValue[11].Value = model.Communication;
                parameterValue[12].Value = model.PrintCount;
                if (base.ExecuteSqlTran(tran, builder.ToString(), parameterValue) > 0)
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

        /// <summary>
        /// Runs a free-form UPDATE without a transaction.
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            return this.Update(setAttSql, where, null);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            try
            {
                // Both arguments go into the SQL text with no parameters, for example setAttSql
                // "PrintCount = PrintCount + 1" with a where that names one Id. This lets a caller
                // change single columns without loading the model. An empty where leaves a bare
                // WHERE, and the call returns false through the handler.
                string commandText = string.Format("UPDATE MergeOutput  SET {0} WHERE {1}", setAttSql, where);
                if (base.ExecuteSqlTran(tran, commandText, new SqlParameter[0]) > 0)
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
    }
}
