/*
 * Adds article visit records and reads paged visit views from the DAL. A new visit is stamped from
 * a single clock reading and inserted through the inherited Add. Each query method turns the DAL's
 * DataTable into a view-model list and returns an empty list when nothing comes back. The two
 * staff-facing methods first fetch a page of customer rows, then run a second query per row to
 * attach up to four recent records. One call therefore issues 1 + N queries, where N is the number
 * of rows on the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data;

namespace BraveRel.BLL
{
    /// <summary>
    /// 文章访问记录 业务逻辑类FloorArticleVisitRecordBll 的摘要说明。
    /// </summary>
    public class FloorArticleVisitRecordBll : FloorArticleVisitRecord
    {
        private string _dbName;
        /// <summary>
        /// Bound to the same database key as the base class, so the inherited Add and the view
        /// queries hit the same database.
        /// </summary>
        private BraveRel.DAL.FloorArticleVisitRecordDal Dal;
        public FloorArticleVisitRecordBll()
        {
            _dbName = "";
            Dal = new BraveRel.DAL.FloorArticleVisitRecordDal();
        }
        public FloorArticleVisitRecordBll(string dbkey): base(dbkey)
        {
            _dbName  =dbkey;
            Dal = new BraveRel.DAL.FloorArticleVisitRecordDal(dbkey);
        }
        /// <summary>
        /// 添加文章记录
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="CutomerId"></param>
        /// <param name="articleId"></param>
        /// <returns></returns>
        public bool AddVisitRecordRecord(Guid affidataId, Guid CutomerId,long articleId)
        {
            // A single reading keeps VisitDate, VisitTime and CreateTime consistent. VisitDate is
            // the date part at midnight, so a visit at 14:30 on some day stores that day at 00:00
            // as VisitDate.
            DateTime NowTime = DateTime.Now;
            Model.FloorArticleVisitRecord articlerec = new Model.FloorArticleVisitRecord()
            {
                Id = GetRandomId.CreateModelId(),
                ManufacturersId = affidataId,
                CustomerId  =CutomerId,
                ItemId = articleId,
                VisitDate=NowTime.Date,
                VisitTime = NowTime,
                Source = 0,
                CreateTime =NowTime,
                Release=true
            };
            return Add(articlerec);
        }
        public List<View_ArticleMaterialVisitRecordDaily> GetListByView(string strWhere, string orderBy, int pageIndex, int pageSize, out int Counts)
        {

            List<View_ArticleMaterialVisitRecordDaily> currenList = new List<View_ArticleMaterialVisitRecordDaily>();
            // Counts is the DAL's total for paging; a null or empty table leaves the empty list,
            // so callers never get null.
            DataTable dt = Dal.GetListByView(strWhere, orderBy, pageIndex, pageSize, out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                currenList = DataTableHelper.DataTableToList<View_ArticleMaterialVisitRecordDaily>(dt).ToList<View_ArticleMaterialVisitRecordDaily>();
            }
            return currenList;
        }

        public List<View_ArticleMaterialVisitRecordDaily> GetVisitRecordCustomerByView(string strWhere, string orderBy, int pageIndex, int pageSize, out int Counts)
        {
            List<View_ArticleMaterialVisitRecordDaily> currenList = new List<View_ArticleMaterialVisitRecordDaily>();
            // Same mapping as GetListByView but backed by a different DAL query, which the
            // per-customer summary below relies on.
            DataTable dt = Dal.GetVisitRecordCustomerByView(strWhere, orderBy, pageIndex, pageSize, out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                currenList = DataTableHelper.DataTableToList<View_ArticleMaterialVisitRecordDaily>(dt).ToList<View_ArticleMaterialVisitRecordDaily>();
            }
            return currenList;
        }

        public List<View_ArticleMaterialVisitDailyCustomer> GetVisitRecordDailyCustomerListByStaff(Guid manufacturersId, Guid quarazoDataId, Guid StaffId, string wheres, int pageIndex, int pageSize, out int Counts)
        {

            // The Counts returned to the caller is the outer page total; the per-customer totals
            // go into details and are discarded.
            List<View_ArticleMaterialVisitDailyCustomer> dataList = GetVisitDailyCustomerListByStaff(manufacturersId, quarazoDataId, StaffId, wheres, pageIndex, pageSize, out Counts);

            string subWhere = string.Empty;
            string suborderBy = "LastVisitTime desc";
            int details;
            foreach (var item in dataList)
            {
                // Filters by both customer and the row's VisitDate, so each daily row receives
                // only that day's records.
                subWhere = string.Format("CustomerId = '{0}' and VisitDate = '{1}'", item.CustomerId,item.VisitDate);
                // Page 1 with size 4, ordered by LastVisitTime descending, keeps the four most
                // recent records for that day.
                item.RecordList = GetListByView(subWhere, suborderBy, 1, 4, out details);
                item.RecordList = item.RecordList == null ? new List<View_ArticleMaterialVisitRecordDaily>() : item.RecordList;
            }
            return dataList;
        }

        public List<View_ArticleMaterialVisitDailyCustomer> GetVisitRecordCustomerListByStaff(Guid manufacturersId, Guid quarazoDataId, Guid StaffId, string wheres, int pageIndex, int pageSize, out int Counts)
        {

            // Same pattern as the daily version, but the outer rows are per customer rather than
            // per customer and day.
            List<View_ArticleMaterialVisitDailyCustomer> dataList = GetVisitCustomerListByStaff(manufacturersId, quarazoDataId, StaffId, wheres, pageIndex, pageSize, out Counts);

            string subWhere = string.Empty;
            string suborderBy = "LastVisitTime desc";
            int details;
            foreach (var item in dataList)
            {
                // Filters by customer only, so the attached records can span several days.
                subWhere = string.Format("CustomerId = '{0}'", item.CustomerId);
                // Uses the customer-level view query, again taking the first page of four, newest
                // first.
                item.RecordList = GetVisitRecordCustomerByView(subWhere, suborderBy, 1, 4, out details);
                item.RecordList = item.RecordList == null ? new List<View_ArticleMaterialVisitRecordDaily>() : item.RecordList;
            }
            return dataList;
        }
        /// <summary>
        /// 微DM查看记录，按照日期区分最新操作时间
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="StaffId"></param>
        /// <param name="wheres"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<View_ArticleMaterialVisitDailyCustomer> GetVisitDailyCustomerListByStaff(Guid manufacturersId, Guid quarazoDataId, Guid StaffId, string wheres, int pageIndex, int pageSize, out int Counts)
        {

            List<View_ArticleMaterialVisitDailyCustomer> currenList = new List<View_ArticleMaterialVisitDailyCustomer>();
            // Paging arguments go to the DAL in the order pageIndex, then pageSize, which differs
            // from the pageSize, pageIndex order of GetProductCommissionList.
            DataTable dt = Dal.GetVisitDailyCustomerListByStaff(manufacturersId, quarazoDataId, StaffId, wheres, pageIndex, pageSize, out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                currenList = DataTableHelper.DataTableToList<View_ArticleMaterialVisitDailyCustomer>(dt).ToList<View_ArticleMaterialVisitDailyCustomer>();
            }
            return currenList;
        }

        public List<View_ArticleMaterialVisitDailyCustomer> GetVisitCustomerListByStaff(Guid manufacturersId, Guid quarazoDataId, Guid StaffId, string wheres, int pageIndex, int pageSize, out int Counts)
        {

            List<View_ArticleMaterialVisitDailyCustomer> currenList = new List<View_ArticleMaterialVisitDailyCustomer>();
            // Unlike the daily query, this returns one row per customer, and its rows drive
            // GetVisitRecordCustomerListByStaff.
            DataTable dt = Dal.GetVisitCustomerListByStaff(manufacturersId, quarazoDataId, StaffId, wheres, pageIndex, pageSize, out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                currenList = DataTableHelper.DataTableToList<View_ArticleMaterialVisitDailyCustomer>(dt).ToList<View_ArticleMaterialVisitDailyCustomer>();
            }
            return currenList;
        }
    }
} 
