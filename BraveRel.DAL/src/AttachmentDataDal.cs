/*
 * Reads and writes rows of the AttachmentData table through inherited helpers for querying,
 * executing SQL, deleting by a where clause, inserting and taking column maxima. Replacing an
 * item's attachments runs a delete and an insert inside one transaction that this class opens. The
 * per-attachment Delete instead joins a transaction the caller already holds. Reordering and
 * default marking each send two UPDATE statements in one batch: the first touches every row of a
 * category and ManufacturersId, and the second marks the chosen row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    public class AttachmentDataDal : AttachmentData
    {
        public AttachmentDataDal()
            : base()
        {

        }

        public AttachmentDataDal(string dbName)
            : base(dbName)
        {
        }


        /// <summary>
        /// 主要用于用户编辑其附件时，先删除 重新
        /// </summary>
        public bool DeleteAndAdd(BraveRel.Model.AttachmentData model, long oldId, int category)
        {
            // Stays false unless the commit is reached, so any failure in the delete or the insert
            // reaches the caller as false rather than as an exception.
            bool result = false;
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The old rows are removed before the insert under the same transaction,
                        // so if Add throws, the rollback restores them.
                        DeleteByWhere(string.Format("Category={0} and ItemId={1}", category, oldId), trans);
                        Add(model, trans);
                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// Each attachment is matched by ManufacturersId, ItemId and SaveName; commit or rollback
        /// is left to the owner of trans.
        /// </summary>
        public void Delete(Guid quarazoDataId, List<Model.AttachmentData> attachmentList, SqlTransaction trans)
        {
            foreach (Model.AttachmentData ad in attachmentList)
            {
                // Quotes are doubled so the name stays inside the SQL literal, e.g. O'Neil.jpg
                // becomes O''Neil.jpg; a null name becomes empty.
                string saveName = (ad.SaveName ?? string.Empty).Replace("'", "''");
                DeleteByWhere(string.Format("ManufacturersId='{0}' and ItemId={1} and SaveName='{2}'", quarazoDataId, ad.ItemId, saveName), trans);
            }
        }

        /// <summary>
        /// 获取OrderIndex的最大值
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
            return GetIntMax("AttachmentData", "OrderIndex", wheres);
        }

        public int GetItemIdMax(string wheres)
        {
            return GetIntMax("AttachmentData", "ItemId", wheres);
        }

        /// <summary>
        /// 根据条件查询结果总数
        /// </summary>
        public int GetCount(string where)
        {
            // Remains 0 when the query fails or returns no row, so a 0 result can also mean an
            // error was handled.
            int tempCount = 0;

            try
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("SELECT COUNT(0) FROM [AttachmentData]");

                if (!String.IsNullOrEmpty(where))
                {
                    // The where text is inserted as raw SQL, so callers must supply a complete,
                    // valid condition.
                    sb.AppendFormat("WHERE {0} ", where);
                }

                DataSet selectDs = Query(sb.ToString());

                if (selectDs.Tables != null && selectDs.Tables[0].Rows.Count > 0)
                {
                    tempCount = Transform.TransInt32(selectDs.Tables[0].Rows[0][0].ToString());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return tempCount;
        }


        public bool UpdateSort(long id, int category, Guid mid)
        {
            var sb = new StringBuilder();

            // Shifts every attachment in the group up by one and then puts the chosen row at 0,
            // moving it to the front. With A=0, B=1, C=2 and C chosen, the first statement gives
            // A=1, B=2, C=3, and the second gives C=0.
            sb.Append(@"
            UPDATE AttachmentData SET orderIndex = orderIndex + 1 WHERE Category = @category AND ManufacturersId = @mid
            UPDATE AttachmentData SET orderIndex = 0 WHERE id = @id");

            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt),
					new SqlParameter("@category", SqlDbType.Int),
					new SqlParameter("@mid", SqlDbType.UniqueIdentifier)
            };

            parameters[0].Value = id;
            parameters[1].Value = category;
            parameters[2].Value = mid;

            return ExecuteSql(sb.ToString(), parameters) > 0;
        }

        public bool SetDefault(long id, int category, Guid mid)
        {
            var sb = new StringBuilder();

            // Clears IsDefault across the group before setting it on the chosen id, so at most one
            // row in the group stays default when that id belongs to it.
            sb.Append(@"
            UPDATE AttachmentData SET IsDefault = 0 WHERE Category = @category AND ManufacturersId = @mid
            UPDATE AttachmentData SET IsDefault = 1 WHERE id = @id");

            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt),
					new SqlParameter("@category", SqlDbType.Int),
					new SqlParameter("@mid", SqlDbType.UniqueIdentifier)
            };

            parameters[0].Value = id;
            parameters[1].Value = category;
            parameters[2].Value = mid;

            return ExecuteSql(sb.ToString(), parameters) > 0;
        }

        public string GetSaveName(long id)
        {
            string result = string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append("select SaveName from AttachmentData");
            sb.Append(" where Id = @id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.BigInt,8)
			};
            parameters[0].Value = id;
            DataSet ds = Query(sb.ToString(), parameters);
            // An id with no matching row yields an empty string.
            if (ds.Tables != null && ds.Tables[0].Rows.Count > 0)
            {
                result = ds.Tables[0].Rows[0][0].ToString();
            }
            return result;
        }
    }

}
