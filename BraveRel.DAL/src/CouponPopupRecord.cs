/*
 * Reads and writes rows of the CouponPopupRecord table through helpers inherited from BaseDal:
 * ExecuteSqlTran runs inserts, updates and deletes, Query and the base Exists run reads, and
 * GetListByPager handles paging. Each write method has a short overload that passes a null
 * transaction, and a longer form that takes the caller's SqlTransaction so the statement can run
 * inside it. Each method that builds SQL catches every exception, passes it to
 * ExceptionHandler.HandleException and returns false, 0 or null instead, so callers must check
 * return values rather than catch. Typed values go in as parameters. Where, order-by, set and
 * column texts are spliced into the SQL exactly as the caller gives them.
 */
namespace BraveRel.DAL
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using BraveRel.Comm;
    using BraveRel.Model;

    public class CouponPopupRecord : BaseDal
    {
        /// <summary>
        /// Passes null as the database name to BaseDal, so the base class chooses the connection.
        /// </summary>
        public CouponPopupRecord() : base(null)
        {
        }

        public CouponPopupRecord(string dbname) : base(dbname)
        {
        }

        /// <summary>
        /// Runs the insert outside any transaction by passing null for tran.
        /// </summary>
        public virtual bool Add(BraveRel.Model.CouponPopupRecord model)
        {
            return this.Add(model, null);
        }

        public virtual bool Add(BraveRel.Model.CouponPopupRecord model, SqlTransaction tran)
        {
            bool flag;
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("insert into CouponPopupRecord(");
                builder.Append("ManufacturersId,CustomerId,CouponId,PopupTime,PopupSource");
                builder.Append(") values (");
                builder.Append("@ManufacturersId,@CustomerId,@CouponId,@PopupTime,@PopupSource");
                builder.Append(") ");
                builder.Append(";select @@IDENTITY");
                // Parameter sizes follow the column types: 16 bytes for each uniqueidentifier, 8
                // for the bigint CouponId and 4 for the int PopupSource. ID is not inserted
                // because the table generates it, which is why the batch ends with select
                // @@IDENTITY.
                SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@CouponId", SqlDbType.BigInt, 8), new SqlParameter("@PopupTime", SqlDbType.DateTime), new SqlParameter("@PopupSource", SqlDbType.Int, 4) };
                commandParameters[0].Value = model.ManufacturersId;
                commandParameters[1].Value = model.CustomerId;
                commandParameters[2].Value = model.CouponId;
                commandParameters[3].Value = model.PopupTime;
                commandParameters[4].Value = model.PopupSource;
                // The result depends only on ExecuteSqlTran returning a positive count. The
                // identity value selected by the batch is not returned to the caller.
                if (this.ExecuteSqlTran(tran, builder.ToString(), commandParameters) > 0)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            catch (Exception exception)
            {
                // Failures are logged rather than rethrown, so the caller sees only false and
                // cannot tell a failed statement from zero inserted rows.
                ExceptionHandler.HandleException(exception);
                flag = false;
            }
            return flag;
        }

        public virtual bool Delete(long ID)
        {
            return this.Delete(ID, null);
        }

        /// <summary>
        /// Deletes the single row with this ID. False means either no row had that ID or the
        /// statement failed.
        /// </summary>
        public virtual bool Delete(long ID, SqlTransaction tran)
        {
            bool flag;
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from CouponPopupRecord ");
                builder.Append(" where ID=@ID ");
                SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@ID", SqlDbType.BigInt, 8) };
                commandParameters[0].Value = ID;
                if (this.ExecuteSqlTran(tran, builder.ToString(), commandParameters) > 0)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                flag = false;
            }
            return flag;
        }

        public virtual int DeleteByWhere(string where)
        {
            return this.DeleteByWhere(where, null);
        }

        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            int num;
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from CouponPopupRecord ");
                // The caller's text becomes the whole filter. For example, where = "PopupSource =
                // 2" gives "delete from CouponPopupRecord  where PopupSource = 2 ". The method
                // returns the affected row count. An empty where leaves a bare "where" that SQL
                // Server rejects, which ends in the catch as 0.
                builder.Append(string.Format(string.Format(" where {0} ", where), new object[0]));
                num = this.ExecuteSqlTran(tran, builder.ToString(), new SqlParameter[0]);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                num = 0;
            }
            return num;
        }

        public virtual bool DeleteList(string ids)
        {
            return this.DeleteList(ids, null);
        }

        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            bool flag;
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("delete from CouponPopupRecord ");
                // ids must be a comma-separated list of numeric IDs. For example, "3,7,9" gives
                // "where ID in (3,7,9)". An empty string produces "in ()", a syntax error that is
                // reported as false.
                builder.Append(" where ID in (" + ids + ")  ");
                if (this.ExecuteSqlTran(tran, builder.ToString(), new SqlParameter[0]) > 0)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// tran defaults to null, so callers outside a transaction can omit it. The count query is
        /// handed to the base Exists, which takes the transaction as its first argument.
        /// </summary>
        public virtual bool Exists(long ID, SqlTransaction tran = null)
        {
            bool flag;
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select count(1) from CouponPopupRecord");
                builder.Append(" where ");
                builder.Append(" ID = @ID  ");
                SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@ID", SqlDbType.BigInt, 8) };
                commandParameters[0].Value = ID;
                flag = this.Exists(tran, builder.ToString(), commandParameters);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                flag = false;
            }
            return flag;
        }

        public virtual bool Exists(string where)
        {
            bool flag;
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select count(1) from CouponPopupRecord");
                // A blank or whitespace-only where counts the whole table, so the answer is true
                // whenever any row exists. A null where throws on Trim and comes back as false.
                if (where.Trim() != "")
                {
                    builder.Append(" where " + where);
                }
                flag = this.Exists(builder.ToString(), null);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                flag = false;
            }
            return flag;
        }

        public virtual BraveRel.Model.CouponPopupRecord GetModel(long ID)
        {
            BraveRel.Model.CouponPopupRecord record;
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select ID, ManufacturersId, CustomerId, CouponId, PopupTime, PopupSource  ");
                builder.Append("  from CouponPopupRecord ");
                builder.Append(" where ID=@ID ");
                SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@ID", SqlDbType.BigInt, 8) };
                commandParameters[0].Value = ID;
                BraveRel.Model.CouponPopupRecord record2 = new BraveRel.Model.CouponPopupRecord();
                DataSet set = this.Query(builder.ToString(), commandParameters);
                // Zero rows gives null. When rows come back, only the first one is read.
                if (set.Tables[0].Rows.Count > 0)
                {
                    // Each column is read through ToString, and a database NULL (DBNull) turns
                    // into an empty string. Such columns are skipped and keep the new model's
                    // default. For example, a NULL CouponId leaves CouponId at its default value.
                    if (set.Tables[0].Rows[0]["ID"].ToString() != "")
                    {
                        record2.ID = long.Parse(set.Tables[0].Rows[0]["ID"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["ManufacturersId"].ToString() != "")
                    {
                        record2.ManufacturersId = new Guid(set.Tables[0].Rows[0]["ManufacturersId"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["CustomerId"].ToString() != "")
                    {
                        record2.CustomerId = new Guid(set.Tables[0].Rows[0]["CustomerId"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["CouponId"].ToString() != "")
                    {
                        record2.CouponId = long.Parse(set.Tables[0].Rows[0]["CouponId"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["PopupTime"].ToString() != "")
                    {
                        // The date makes a text round trip, formatted by ToString and read back by
                        // DateTime.Parse. Both use the current culture.
                        record2.PopupTime = DateTime.Parse(set.Tables[0].Rows[0]["PopupTime"].ToString());
                    }
                    if (set.Tables[0].Rows[0]["PopupSource"].ToString() != "")
                    {
                        record2.PopupSource = int.Parse(set.Tables[0].Rows[0]["PopupSource"].ToString());
                    }
                    record = record2;
                }
                else
                {
                    record = null;
                }
            }
            catch (Exception exception)
            {
                // Parse and Guid format errors also land here, so a row with malformed data
                // returns null just like a missing row.
                ExceptionHandler.HandleException(exception);
                record = null;
            }
            return record;
        }

        public virtual DataTable GetList(string strWhere)
        {
            DataTable table;
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select * ");
                builder.Append(" FROM CouponPopupRecord ");
                // An empty where returns every row. A null strWhere throws on Trim and comes back
                // as null.
                if (strWhere.Trim() != "")
                {
                    builder.Append(" where " + strWhere);
                }
                table = this.Query(builder.ToString()).Tables[0];
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                table = null;
            }
            return table;
        }

        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable listByPager;
            try
            {
                // Paging selects all columns. pageSize, pageIndex and orderBy pass through
                // unchanged, so their meaning, including where pageIndex starts, is decided by
                // GetListByPager, and Counts receives whatever count it reports.
                listByPager = this.GetListByPager("CouponPopupRecord", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                // An out parameter must be assigned on every path, so the catch sets Counts before
                // returning null.
                Counts = 0;
                listByPager = null;
            }
            return listByPager;
        }

        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable table;
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("select ");
                // A top of 0 or less leaves out TOP entirely. For example, top = 5, fileNames =
                // "ID, CouponId", an empty where and orderBy = "PopupTime desc" give "select  top
                // 5 ID, CouponId FROM  CouponPopupRecord  order by PopupTime desc".
                if (top > 0)
                {
                    builder.Append(" top " + top);
                }
                builder.Append(" " + fileNames + " FROM  CouponPopupRecord ");
                if (strWhere.Trim() != "")
                {
                    builder.Append(" where " + strWhere);
                }
                // The order-by clause is always added, so an empty orderBy leaves a bare "order
                // by" and the method returns null.
                builder.Append(" order by " + orderBy);
                table = this.Query(builder.ToString()).Tables[0];
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                table = null;
            }
            return table;
        }

        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable listByPager;
            try
            {
                // Behaves like the earlier paged overload, except the caller picks the columns in
                // fldName.
                listByPager = this.GetListByPager("CouponPopupRecord", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                Counts = 0;
                listByPager = null;
            }
            return listByPager;
        }

        public virtual bool Update(BraveRel.Model.CouponPopupRecord model)
        {
            return this.Update(model, null);
        }

        public virtual bool Update(BraveRel.Model.CouponPopupRecord model, SqlTransaction tran)
        {
            bool flag;
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("update CouponPopupRecord set ");
                builder.Append(" ManufacturersId = @ManufacturersId , ");
                builder.Append(" CustomerId = @CustomerId , ");
                builder.Append(" CouponId = @CouponId , ");
                builder.Append(" PopupTime = @PopupTime , ");
                builder.Append(" PopupSource = @PopupSource  ");
                builder.Append(" where ");
                builder.Append(" ID = @ID  ");
                // Parameters bind by name, so their order in this array does not need to match the
                // SET list. Every column except ID is overwritten from the model, so a model field
                // left unset is written as its default.
                SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter("@ID", SqlDbType.BigInt, 8), new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier, 0x10), new SqlParameter("@CouponId", SqlDbType.BigInt, 8), new SqlParameter("@PopupTime", SqlDbType.DateTime), new SqlParameter("@PopupSource", SqlDbType.Int, 4) };
                commandParameters[0].Value = model.ID;
                commandParameters[1].Value = model.ManufacturersId;
                commandParameters[2].Value = model.CustomerId;
                commandParameters[3].Value = model.CouponId;
                commandParameters[4].Value = model.PopupTime;
                commandParameters[5].Value = model.PopupSource;
                // True when a row with model.ID existed and was updated. An ID that matches no row
                // gives false.
                if (this.ExecuteSqlTran(tran, builder.ToString(), commandParameters) > 0)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                flag = false;
            }
            return flag;
        }

        public virtual bool Update(string setAttSql, string where)
        {
            return this.Update(setAttSql, where, null);
        }

        public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
        {
            bool flag;
            try
            {
                // Both texts go in as written. For example, setAttSql = "PopupSource = 1" and
                // where = "ID = 42" give "UPDATE CouponPopupRecord  SET PopupSource = 1 WHERE ID =
                // 42". The result is true when at least one row changed, and an empty where makes
                // the statement fail and return false.
                string cmdText = string.Format("UPDATE CouponPopupRecord  SET {0} WHERE {1}", setAttSql, where);
                if (this.ExecuteSqlTran(tran, cmdText, new SqlParameter[0]) > 0)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
                flag = false;
            }
            return flag;
        }
    }
}
