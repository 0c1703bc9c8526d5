/*
 * Records and reads a customer's product browsing footprints. AddRecord queues AddRecordBase on
 * the thread pool, which keeps one released record per customer, affiliation and day: it inserts
 * that record the first time and afterwards updates its product and visit time.
 * GetProductVisitList and GetProductVisitList1 each load the customer and page through visit
 * records. They then fetch product details in one batch through ProductDataBll, using the
 * multi-level query when the customer's ManufacturersId differs from its ParentId, and copy the
 * matching products into footprint models. All helper BLLs are built from _dbName, which AddRecord
 * fills from the DAL's database when it is empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 商品访问记录
    /// </summary>
    public class ProductVisitRecordBll : ProductVisitRecord
    {
        /// <summary>
        /// Empty after the parameterless constructor until AddRecord replaces it with the DAL's
        /// database name; the helper BLLs below are created from this value on each call.
        /// </summary>
        string _dbName;
        private BraveRel.DAL.ProductVisitRecordDal dal;
        /// <summary>
        /// 商品
        /// </summary>
        private ProductDataBll proBll;
        /// <summary>
        /// 会员信息
        /// </summary>
        private CustomerDataBll customerBll;
        private SystemSettingBll settingBll;

        public ProductVisitRecordBll()
        {
            _dbName = "";
            dal = new BraveRel.DAL.ProductVisitRecordDal();
        }

        public ProductVisitRecordBll(string dbName) :
            base(dbName)
        {
            _dbName = dbName;
            dal = new DAL.ProductVisitRecordDal(dbName);
        }

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="affId">厂家ID</param>
        /// <param name="customerId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public void AddRecord(Guid affId, Guid customerId, long productId, int source)
        {
            //如果此BLL不为外网的swtich，则数据库为默认的切换数据记录库
            if (string.IsNullOrEmpty(_dbName))
                _dbName = dal.DataBase;

            // The insert or update runs on a thread pool task that is not awaited, so the caller
            // returns at once and never sees the boolean result; exceptions are handled inside
            // AddRecordBase. _dbName is fixed before the task starts so the task builds
            // ProductDataBll against the same database as the DAL.
            Task.Run(() =>
            {
                AddRecordBase(affId, customerId, productId, source);
            });
        }

        /// <summary>
        /// Looks up the product first and returns false without writing anything when it is
        /// missing. A footprint is keyed by customer, the product's AffiliationId and today's date
        /// with Release=1, so visiting three products of one affiliation on the same day leaves a
        /// single row whose ProductId and VisiteTime point at the last visit.
        /// </summary>
        private bool AddRecordBase(Guid affId, Guid customerId, long productId, int source)
        {
            proBll = new ProductDataBll(_dbName);
            try
            {
                Model.ProductData pro = proBll.GetModel(productId);
                if (pro != null)
                {
                    // VisitDate is compared with DateTime.Now.Date, the same midnight value stored
                    // on insert, so the lookup finds a row written earlier the same day.
                    Model.ProductVisitRecord record = GetModel(string.Format(" CustomerId='{0}' AND AffiliationId='{1}' AND VisitDate='{2}' AND Release=1 ", customerId, pro.AffiliationId, DateTime.Now.Date));
                    if (record == null)
                    {
                        record = new Model.ProductVisitRecord();
                        record.Id = GetRandomId.CreateModelId();
                        // affId is used only here, on insert; an update leaves the stored
                        // ManufacturersId as it was.
                        record.ManufacturersId = affId;
                        record.CustomerId = customerId;
                        record.AffiliationId = pro.AffiliationId;
                        record.ProductId = productId;
                        record.VisitDate = DateTime.Now.Date;
                        record.VisiteTime = DateTime.Now;
                        record.Source = source;
                        record.CreateTime = DateTime.Now;
                        record.Release = true;
                        record.Remark = "";
                        return Add(record);
                    }
                    else
                    {
                        record.ProductId = productId;
                        record.VisiteTime = DateTime.Now;
                        return Update(record);
                    }
                }
            }
            catch (Exception err)
            {
                // Any failure goes to ExceptionHandler and the method falls through to return
                // false.
                ExceptionHandler.HandleException(err);
            }
            return false;
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <returns></returns>
        public bool DeleteRecord(BraveRel.Model.ProductVisitRecord model)
        {
            // Removes the row by its Id, then every row for the same customer, visit date and
            // affiliation. True is returned without looking at either DAL result.
            dal.Delete(model.Id);
            dal.DeleteByWhere(string.Format("CustomerId='{0}' AND VisitDate='{1}' AND AffiliationId='{2}'", model.CustomerId, model.VisitDate, model.AffiliationId));
            return true;
        }

        /// <summary>
        /// 会员足迹
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<Model.ProductInfo_Foot> GetProductVisitList(Guid customerId, int pageSize, int pageIndex, out int count)
        {
            // count starts at zero so an early return or an exception before the paged query still
            // leaves a defined total.
            count = 0;
            customerBll = new CustomerDataBll(_dbName);
            proBll = new ProductDataBll(_dbName);
            settingBll = new SystemSettingBll(_dbName);
            List<BraveRel.Model.ProductInfo_Foot> prolist = new List<BraveRel.Model.ProductInfo_Foot>();
            try
            {
                Model.CustomerData customerData = customerBll.GetModel(customerId);
                if (customerData == null)
                    return prolist;
                // Only records created after midnight six months ago are paged, newest CreateTime
                // first. count receives this query's total, so it can be larger than the number of
                // footprints returned when some products are not found later.
                List<Model.ProductVisitRecord> list = GetModelList(string.Format("CustomerId='{0}' AND CreateTime>'{1}'", customerId, DateTime.Now.AddMonths(-6).Date), "CreateTime DESC", pageSize, pageIndex, out count);
                if (list != null && list.Count > 0)
                {
                    var proDetailList = new List<BraveRel.Model.ProductData>();
                    int totalCount = 0;
                    Guid dataId = customerData.ManufacturersId;
                    Guid affid = customerData.ParentId;

                    // Duplicates are removed so a product seen on several days is requested once.
                    // Page 1 with proIds.Count as the page size asks for every listed product in
                    // one page; for example, 7 records over 4 products request page 1 of size 4.
                    List<long> proIds = list.Select(t => t.ProductId).Distinct().ToList();
                    List<Model.ProcParamJSON> whereJson = new List<Model.ProcParamJSON>();
                    List<Model.ProcParamJSON> orderIndexJson = new List<Model.ProcParamJSON>();
                    // InProductId carries the ids as one comma-separated string, e.g. 12,34;
                    // IsOrderWhere and IsPermission are passed as 1.
                    whereJson.Add(new Model.ProcParamJSON() { FieldName = "InProductId", Value1 = string.Join(",", proIds) });
                    whereJson.Add(new Model.ProcParamJSON() { FieldName = "IsOrderWhere", Value1 = "1" });
                    whereJson.Add(new Model.ProcParamJSON() { FieldName = "IsPermission", Value1 = "1" });

                    orderIndexJson.Add(new Model.ProcParamJSON() { FieldName = "CreateTime", Value1 = "desc", Value2 = "1" });
                    // A customer whose ManufacturersId differs from its ParentId goes through the
                    // multi-level product query; otherwise the single-level one is used.
                    if (dataId != affid)
                    {
                        proDetailList = proBll.GetProductInfoMultiList_SKUSPU(dataId, affid, customerId, false, true, SQLHelper.ProcParamJsonToStr(whereJson), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(orderIndexJson)), 1, proIds.Count(), out totalCount);
                    }
                    else
                    {
                        proDetailList = proBll.GetProductInfoList_SKUSPU(dataId, affid, customerId, false, true, SQLHelper.ProcParamJsonToStr(whereJson), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(orderIndexJson)), 1, proIds.Count(), out totalCount);
                    }

                    // The price label is read once for the parent and reused for every product
                    // that allows it.
                    string priceName = settingBll.PriceName(affid);

                    // Output follows the record order, not the product query's order. A record
                    // whose product was not returned is skipped, and a product appearing in
                    // several records yields one entry per record.
                    foreach (Model.ProductVisitRecord rec in list)
                    {
                        BraveRel.Model.ProductData product = proDetailList.FirstOrDefault(t => t.Id == rec.ProductId);
                        if (product != null)
                        {
                            // Records with the same ProductId share one product object, so the
                            // image URL is set on that shared object and then copied into a fresh
                            // ProductInfo_Foot by ObjectToObject before the per-record fields are
                            // written.
                            product.ImgNameUrl = proBll.SetProductImgUrl(dataId, product);
                            var pro = Utility.ObjectToObject<Model.ProductInfo_Foot>(product);
                            pro.ProductVisitRecordId = rec.Id;
                            //是否允许改价
                            pro.PriceName = product.IsAllowPriceName ? priceName : "";

                            // Shows the day as two-digit month and day followed by 月 and 日.
                            pro.VisitDate = rec.VisitDate.ToString("MM月dd日");
                            prolist.Add(pro);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Errors are logged through ExceptionHandler, and whatever footprints were built
                // so far are returned.
                ExceptionHandler.HandleException(err);
            }
            return prolist;
        }

        /// <summary>
        /// 会员最近足迹
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<BraveRel.Model.FootPrint> GetProductVisitList1(Guid customerId, int pageSize, int pageIndex, out int count)
        {
            // Groups footprints by visit day: the DAL pages distinct visit dates and sets count,
            // then the released records in that date range are loaded and their products are
            // bucketed under each date.
            count = 0;
            customerBll = new CustomerDataBll(_dbName);
            proBll = new ProductDataBll(_dbName);
            List<BraveRel.Model.FootPrint> prolist = new List<BraveRel.Model.FootPrint>();
            List<BraveRel.Model.ProductData> promotionList = new List<Model.ProductData>();
            try
            {
                Model.CustomerData customerData = customerBll.GetModel(customerId);
                if (customerData == null)
                    return prolist;

                // Column 0 of each row holds a visit date. The range filter below takes row 0 as
                // the upper bound and the last row as the lower bound, so it expects the rows
                // newest first.
                var dtDate = dal.GetVisitDate(customerId, pageSize, pageIndex, out count);
                if (dtDate != null && dtDate.Rows.Count > 0)
                {
                    StringBuilder where = new StringBuilder();
                    where.AppendFormat("CustomerId='{0}' AND Release=1 ", customerId);
                    // With a single date row no range is added and every released record of the
                    // customer is loaded; the per-date grouping below still keeps only that day's
                    // records.
                    if(dtDate.Rows.Count>1)
                    {
                        where.AppendFormat(" AND (VisitDate<='{0}' AND VisitDate>='{1}')", dtDate.Rows[0][0], dtDate.Rows[dtDate.Rows.Count-1][0]);
                    }
                    List<Model.ProductVisitRecord> list = GetModelList(where.ToString());

                    var proDetailList = new List<BraveRel.Model.ProductData>();
                    int totalCount = 0;
                    Guid dataId = customerData.ManufacturersId;
                    Guid affid = customerData.ParentId;
                    List<long> proIds = list.Select(t => t.ProductId).Distinct().ToList();

                    #region 获取商品详情
                    List<Model.ProcParamJSON> whereJson = new List<Model.ProcParamJSON>();
                    List<Model.ProcParamJSON> orderIndexJson = new List<Model.ProcParamJSON>();
                    // Unlike GetProductVisitList, this query passes IsPutaway instead of
                    // IsPermission.
                    whereJson.Add(new Model.ProcParamJSON() { FieldName = "IsPutaway", Value1 = "1" });
                    whereJson.Add(new Model.ProcParamJSON() { FieldName = "InProductId", Value1 = string.Join(",", proIds) });
                    whereJson.Add(new Model.ProcParamJSON() { FieldName = "IsOrderWhere", Value1 = "1" });

                    orderIndexJson.Add(new Model.ProcParamJSON() { FieldName = "CreateTime", Value1 = "desc", Value2 = "1" });
                    if (dataId != affid)
                    {
                        proDetailList = proBll.GetProductInfoMultiList_SKUSPU(dataId, affid, customerId, false, true, SQLHelper.ProcParamJsonToStr(whereJson), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(orderIndexJson)), 1, proIds.Count(), out totalCount);
                    }
                    else
                    {
                        proDetailList = proBll.GetProductInfoList_SKUSPU(dataId, affid, customerId, false, true, SQLHelper.ProcParamJsonToStr(whereJson), SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(orderIndexJson)), 1, proIds.Count(), out totalCount);
                    }
                    #endregion

                    //获取商品的促销信息
                    if (proIds.Count > 0)
                        promotionList = proBll.GetProductPromotionList(affid, customerId, 1, 1, 3, "," + string.Join(",", proIds.Distinct()) + ",", false, false).ToList();

                    // Promotions are requested with the ids wrapped in commas, so 12 and 34 become
                    // ,12,34,. A presell product is first labelled 预售. When a matching promotion
                    // with a PromotionList exists, the rule text of its first promotion overwrites
                    // that label.
                    foreach (var pro in proDetailList)
                    {
                        if (pro.IsSalesPresell)
                            pro.PromotionName = "预售";

                        if (promotionList != null && promotionList.Count > 0)
                        {
                            BraveRel.Model.ProductData proPromotion = promotionList.Where(p => p.Id == pro.Id).FirstOrDefault();
                            if (proPromotion != null && proPromotion.Id > 0 && proPromotion.PromotionList != null)
                            {
                                pro.PromotionName = Utility.GetPromotionRule(proPromotion.PromotionList[0].PromotionRule);
                            }
                        }
                    }

                    // One FootPrint is added per date row, in the DAL's row order. If none of that
                    // day's products were returned, its myFootprintData is empty.
                    foreach (DataRow row in dtDate.Rows)
                    {
                        var ffdata = new List<object>();

                        var proVisitlist = new List<long>();
                        // A record matches a row only when VisitDate.ToString() equals the cell's
                        // ToString(), so both must render the same way. The latest visit time
                        // comes first, and proVisitlist keeps only the first record per product on
                        // that day.
                        foreach (var item in list.Where(t => t.VisitDate.ToString() == row[0].ToString()).OrderByDescending(t => t.VisiteTime))
                        {
                            BraveRel.Model.ProductData product = proDetailList.FirstOrDefault(t => t.Id == item.ProductId);
                            if (product != null && !proVisitlist.Contains(product.Id))
                            {
                                proVisitlist.Add(product.Id);
                                // The record id is written on the shared product object and then
                                // captured in the copy, so each footprint keeps the id of its own
                                // record even when a later day reuses the product.
                                product.ProductVisitRecordId = item.Id;
                                var pro = Utility.ObjectToObject<Model.ProductInfo_Foot>(product);
                                ffdata.Add(pro);
                            }
                        }
                        // The date cell is parsed by Transform.TransDateTime and shown as
                        // two-digit month and day with 月 and 日.
                        prolist.Add(new BraveRel.Model.FootPrint() { dataTime = Transform.TransDateTime(row[0].ToString()).ToString("MM月dd日"), myFootprintData = ffdata });
                    }

                }
            }
            catch (Exception err)
            {
                // Errors go to ExceptionHandler, and the dates grouped before the failure are
                // still returned.
                ExceptionHandler.HandleException(err);
            }
            return prolist;
        }

        private void SetImageUrl(Guid manufacturersId, Model.ProductData item)
        {
            item.ImgNameUrl = string.IsNullOrEmpty(item.ImgName) ? "" : string.Format("/Upload/{0}/{1}/{2}/{3}/{4}",
                manufacturersId, item.ProductCustomerId, Model.Enum.AttachmentCategory.商品图片, item.Id, item.ImgName);
        }
    }
}
