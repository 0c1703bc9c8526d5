/*
 * Builds shop-visit statistics for a manufacturer from multi-table DataSets returned by
 * VisitShopRecordDal. Each method maps the first table to its record type. When a second table
 * exists, it attaches the visited products to each record by matching the visitor id, the visit
 * date or both. GetShopBusiness also groups visitors into one entry per calendar day, counting
 * back from today, drops days with no visitors, and fills product image URLs through
 * ProductDataBll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类VisitShopRecordBll 的摘要说明
    /// </summary>
    public class VisitShopRecordBll : BraveRel.Model.VisitShopRecord
    {
        string supplyDBName = "SupplyDB";

        /// <summary>
        /// Built by the field initialiser with the DAL's default constructor, so every query here
        /// uses its default database.
        /// </summary>
        VisitShopRecordDal _dal = new VisitShopRecordDal();

        /// <summary>
        /// 获得店铺生意最近X天
        /// </summary>
        /// <param name="Day">天数</param>
        /// <param name="ManufacturersId">生产厂商Id</param>
        public List<VisitShopAnalysis> GetShopBusiness(int Day, Guid ManufacturersId)
        {
            ProductDataBll proBll = new ProductDataBll();

            List<VisitShopAnalysis> visitShopAnalysisList = new List<VisitShopAnalysis>();
            var ds = _dal.GetShopBusiness(Day, ManufacturersId);
            if (ds != null && ds.Tables.Count > 0)
            {
                var visitShopList = DataTableHelper.DataTableToList<VisitShopData>(ds.Tables[0]).ToList();

                if (ds.Tables.Count > 1)
                {
                    var pList = DataTableHelper.DataTableToList<VisitProductData>(ds.Tables[1]).ToList();
                    pList.ForEach(t =>
                    {
                        // Products without an image name get an empty URL; the others get a
                        // 120-size image URL from ProductDataBll.
                        t.ImgNameUrl = (string.IsNullOrEmpty(t.ImgName)) ? "" : proBll.SetProductImgUrl(false, t.ManufacturersId, t.ManufacturersId, Guid.Empty, t.ProductId, t.ImgName, ImgSize.Size120);
                    });

                    foreach (var visitShop in visitShopList)
                    {
                        // Products are matched on both visitor and visit date, so one visitor's
                        // products from different days stay with the right day's record.
                        visitShop.ProductList = pList.Where(t => t.VisitorId == visitShop.VisitorId && t.VisitDate == visitShop.VisitDate).ToList();
                    }
                }
                // Produces Day entries with i = 0 as today; Day 3 covers today and the two days
                // before, and a Day of 0 or less produces none. Days are matched by string
                // equality, so the text from Transform.TimeToString has to match the format of the
                // DAL's VisitDate.
                for (int i = 0; i < Day; i++)
                {
                    VisitShopAnalysis visitShopAnalysis = new VisitShopAnalysis()
                    {
                        VisitDate = Transform.TimeToString(DateTime.Now.AddDays(-1 * i), TimeTransCategory.Day)
                    };
                    visitShopAnalysis.VisitorList = visitShopList.Where(t => t.VisitDate == visitShopAnalysis.VisitDate).ToList();
                    // VisitorQty counts that day's visitor rows, and VisitProductCount sums each
                    // visitor's product count.
                    visitShopAnalysis.VisitorQty = visitShopAnalysis.VisitorList.Count;
                    visitShopAnalysis.VisitProductCount = visitShopAnalysis.VisitorList.Sum(t => t.VisitProductCount);
                    if (visitShopAnalysis.VisitorQty > 0)
                    {
                        // The shop id is taken from the first record of visitShopList, which is
                        // non-empty here because this day has at least one visitor; the day's
                        // midnight is passed as the date.
                        visitShopAnalysis.VisitShopCount = _dal.GetVisitShopCount(visitShopList.FirstOrDefault().ShopId, DateTime.Now.AddDays(-1 * i).Date);
                        visitShopAnalysisList.Add(visitShopAnalysis);
                    }
                }
            }
            return visitShopAnalysisList;
        }

        /// <summary>
        /// 获得生意历史记录
        /// </summary>
        /// <param name="Day">天数</param>
        /// <param name="ManufacturersId">生产厂商Id</param>
        public List<Model.VisitShopRecord> GetShopBusinessHistory(int Day, Guid ManufacturersId, string OrderBy, int PageIndex, int PageSize, out int Counts)
        {
            List<Model.VisitShopRecord> visitShopRecordList = new List<Model.VisitShopRecord>();
            // Counts is filled by the DAL, so paging totals reflect the DAL's query rather than
            // the mapped list.
            var ds = _dal.GetShopBusinessHistory(Day, ManufacturersId, OrderBy, PageIndex, PageSize, out Counts);
            if (ds != null && ds.Tables.Count > 0)
            {
                visitShopRecordList = DataTableHelper.DataTableToList<Model.VisitShopRecord>(ds.Tables[0]).ToList();
                if (ds.Tables.Count > 1)
                {
                    var pList = DataTableHelper.DataTableToList<VisitProductData>(ds.Tables[1]).ToList();
                    foreach (var item in visitShopRecordList)
                    {
                        // History records get their products by visitor id alone, without a date
                        // match.
                        item.ProList = pList.Where(t => t.VisitorId == item.VisitorId).ToList();
                    }
                }
            }
            return visitShopRecordList;
        }

        /// <summary>
        /// 获得访客记录
        /// </summary>
        /// <param name="VisitorId">访客Id</param>
        /// <param name="ManufacturersId">生产厂商Id</param>
        public List<VisitorInfo> GetShopBusinessVisitor(Guid VisitorId, Guid ManufacturersId, int PageIndex, int PageSize, out int Counts)
        {
            List<VisitorInfo> visitorInfoList = new List<VisitorInfo>();
            var ds = _dal.GetShopBusinessVisitor(VisitorId, ManufacturersId, PageIndex, PageSize, out Counts);
            if (ds != null && ds.Tables.Count > 0)
            {
                visitorInfoList = DataTableHelper.DataTableToList<VisitorInfo>(ds.Tables[0]).ToList();
                if (ds.Tables.Count > 1)
                {
                    var pList = DataTableHelper.DataTableToList<VisitProductData>(ds.Tables[1]).ToList();
                    foreach (var item in visitorInfoList)
                    {
                        // All records belong to the one visitor, so products are matched by visit
                        // date alone.
                        item.ProductList = pList.Where(t => t.VisitDate == item.VisitDate).ToList();
                    }
                }
            }
            return visitorInfoList;
        }

        /// <summary>
        /// 获得访客点击商品量
        /// </summary>
        public int GetVisitSKUQty(Guid manufacturersId, Guid visitorId)
        {
            // Forwards to the DAL, which counts the products this visitor clicked for the
            // manufacturer.
            return _dal.GetVisitSKUQty(manufacturersId, visitorId);
        }
    }
}
