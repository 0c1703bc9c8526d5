/*
 * Data access for advertisement rows, built on the AdvertisementData base class whose query and
 * execute helpers run the SQL. Both list reads return only rows with release=1, either as typed
 * View_Advertisement items or as a DataTable ordered by OrderIndex. Writes either move one
 * advertisement to the front of the OrderIndex sequence or replace a manufacturer's whole set
 * inside one transaction on a connection opened here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using System.Collections;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class AdvertisementDataDal : AdvertisementData
    {
        public AdvertisementDataDal() : base() { }
        public AdvertisementDataDal(string dbkey) : base(dbkey) { }

        /// <summary>
        /// 根据ID重新排序，OrderIndex的ID最小为0
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateSort(long id)
        {
            StringBuilder str = new StringBuilder();
            // Both statements run in one batch: every row's OrderIndex is raised by 1, then the
            // chosen row is set to 0, so it becomes first and the others keep their relative
            // order. Example: indexes 0,1,2 with the third row chosen become 1,2,0. The shift
            // applies to all rows even when no row has the given id.
            str.Append("\r\n        Update AdvertisementData SET [OrderIndex] = [OrderIndex] + 1" +
                       "\r\n        Update AdvertisementData SET [OrderIndex] = 0 WHERE [Id] = @id");
            SqlParameter[] para = { new SqlParameter("@id", SqlDbType.BigInt) };
            para[0].Value = id;
            return ExecuteSql(str.ToString(), para) > 0;
        }
        /// <summary>
        /// 获取广告数据
        /// </summary>
        /// <returns>IList<View_Advertisement></returns>
        public IList<View_Advertisement> GetAdvertisementList()
        {
            // The left join yields one row per matching attachment, so an advertisement with two
            // attachments appears twice, and one with none appears once with ImgName null.
            string strSql = "SELECT   advertisementData.manufacturersId  as ManufacturersId, advertisementData.title as Title, advertisementData.url as Url, " +
                                           "\r\n                advertisementData.createTime, advertisementData.orderIndex, advertisementData.itemId,advertisementData.id as adid, " +
                                           "\r\n                advertisementData.category as Category, advertisementData.release as Release, attachmentData.saveName as ImgName" +
                                           "\r\nFROM      advertisementData LEFT OUTER JOIN" +
                                           "\r\n                attachmentData ON advertisementData.id = attachmentData.itemId   where advertisementData.release=1 ";
            DataTable table = this.Query(strSql).Tables[0];
            if (table != null && table.Rows.Count > 0)
            {
                return Utility.ConvertTo<View_Advertisement>(table);
            }
            // An empty result gives null rather than an empty list, so callers must check for
            // null.
            return null;
        }

        /// <summary>
        /// 获取广告数据
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetAdvertisementList(string strwhere)
        {
            // strwhere is appended after "and", so it must be a complete, non-empty condition; an
            // empty value leaves the statement ending in "and" and the query fails. ImgName comes
            // from the advertisement row itself, not from attachmentData.
            string strSql = "SELECT   advertisementData.manufacturersId  as ManufacturersId, advertisementData.title as Title, advertisementData.url as Url, " +
			"\r\n                advertisementData.createTime, advertisementData.orderIndex, advertisementData.itemId,advertisementData.item2Id, advertisementData.id as adid,advertisementData.id ,"+
			"\r\n                advertisementData.category as Category, advertisementData.release as Release, advertisementData.ImgName"+
"\r\nFROM      advertisementData   where advertisementData.release=1 and " + strwhere + " order by orderIndex   ";
            return this.Query(strSql).Tables[0];
        }
        /// <summary>
        /// 获取广告排序的最大ID
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public int GetOrderIndexMax(string wheres)
        {
            return GetIntMax("AdvertisementData", "OrderIndex", wheres);
        }

        public bool DeleteAndAdd(List<Model.AdvertisementData> list, Guid manuId)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        // The delete and every Add share this transaction, so the manufacturer's
                        // old rows are only removed if all new rows were added; an empty list
                        // deletes them all and still commits.
                        DeleteByWhere(string.Format(@"[ManufacturersId]='{0}'", manuId), transaction);
                        for (int i = 0; i < list.Count; i++)
                        {
                            Add(list[i], transaction);
                        }
                        transaction.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        // Any failure is logged and rolled back, leaving result false.
                        ExceptionHandler.HandleException(ex);
                        transaction.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        public int GetCount(string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT COUNT(0) FROM [AdvertisementData]");
            // A null or empty filter counts every row in the table.
            if (!string.IsNullOrEmpty(where))
            {
                strSql.AppendFormat(" WHERE {0}", where);
            }

            DataSet ds = Query(strSql.ToString());
            if (ds.Tables != null && ds.Tables[0].Rows.Count > 0)
            {
                return Comm.Transform.TransInt32(ds.Tables[0].Rows[0][0].ToString());
            }
            return 0;
        }
    }
}
