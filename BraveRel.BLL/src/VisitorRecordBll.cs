/*
 * Tracks which products visitor customers view and builds the visit lists shown per customer and
 * per day. AddVisitRecord queues AddVisitRecordBase on a background task, which keeps one
 * VisitorRecord per customer, product and day and refreshes its VisitTime on repeat views.
 * AddVisitReturnRecord writes VisitorReturnRecord rows and flags matching visits as returns. The
 * list methods page customer-level rows through the DAL and then fetch each row's products. Every
 * product list passes through DataTableToListFromViewWithProduct, which attaches product data,
 * presale and unit names, spec values, image URLs and share prices.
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
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 访客记录
    /// </summary>
    public class VisitorRecordBll : VisitorRecord
    {
        /// <summary>
        /// This class's own database name, used to build helper BLLs; the parameterless constructor
        /// leaves it empty until AddVisitRecord copies dal.DataBase into it.
        /// </summary>
        private string _dbName;
        private DAL.VisitorRecordDal dal;
        /// <summary>
        /// These helpers are recreated by the methods that use them and carry nothing between
        /// calls.
        /// </summary>
        private VisitorReturnRecord returnBll;
        private CustomerDataBll customerBll;
        private ProductDataBll proBll;
        public VisitorRecordBll()
        {
            _dbName = "";
            dal = new DAL.VisitorRecordDal();
        }

        public VisitorRecordBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            dal = new DAL.VisitorRecordDal(_dbName);
        }


        /// <summary>
        /// 添加访客记录
        /// </summary>
        /// <returns></returns>
        public void AddVisitRecord(Guid affidataId, Guid customerId, long productId, int source)
        {
            // The name is resolved before Task.Run, so the background call builds its helper BLLs
            // against the DAL's database rather than an empty name.
            if (string.IsNullOrEmpty(_dbName)) _dbName = dal.DataBase;
            // Fire-and-forget: the caller does not wait, the bool result is dropped, and failures
            // caught inside AddVisitRecordBase are only logged.
            Task.Run(() => AddVisitRecordBase(affidataId, customerId, productId,source));
        }

        /// <summary>
        /// 添加访客记录
        /// </summary>
        /// <returns></returns>
        public bool AddVisitRecordBase(Guid affidataId, Guid customerId, long productId,int source)
        {
            // Product id 0 returns false at once; an id with no matching product also ends in
            // false, and nothing is written in either case.
            if (productId == 0)
            {
                return false;
            }
            proBll = new ProductDataBll(_dbName);
            returnBll = new VisitorReturnRecord(_dbName);
            try
            {
                if (proBll.GetModel(productId) != null)
                {
                    // The lookup key is customer, product and today's date, and VisitDate stores
                    // DateTime.Now.Date. A second view on the same day therefore updates VisitTime
                    // instead of adding a row.
                    Model.VisitorRecord isExist = GetModel(string.Format("CustomerId = '{0}' and ProductId = '{1}' AND VisitDate='{2}' ", customerId, productId, DateTime.Now.Date));
                    if (isExist==null)
                    {
                        // IsReturn is true when the customer already has a return record for this
                        // product; this check has no manufacturer condition.
                        bool isReturn = returnBll.Exists(string.Format("CustomerId = '{0}' and ProductId = '{1}'", customerId, productId));
                        Model.VisitorRecord model = new Model.VisitorRecord()
                        {
                            Id = GetRandomId.CreateModelId(),
                            ManufacturersId = affidataId,
                            CustomerId = customerId,
                            ProductId = productId,
                            IsReturn = isReturn,
                            CreateTime = DateTime.Now,
                            Source = source,
                            VisitDate=DateTime.Now.Date,
                            VisitTime=DateTime.Now
                        };
                        return this.Add(model);
                    }
                    return this.Update(string.Format("VisitTime = '{0}'", DateTime.Now), string.Format("Id = '{0}'", isExist.Id));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
            return false;
        }
        /// <summary>
        /// 添加回访记录
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="customerId"></param>
        /// <param name="pids"></param>
        /// <returns></returns>
        public bool AddVisitReturnRecord(Guid affidataId, Guid customerId, string pids)
        {
            // Null or empty pids returns false; otherwise the method returns true whatever Add or
            // Update return.
            if (string.IsNullOrEmpty(pids)) return false;
            returnBll = new VisitorReturnRecord(_dbName);
            // pids is a comma list, e.g. "12,34" gives two passes; each part is converted by
            // Transform.TransInt64.
            var ls = pids.Split(new char[] { ',' }).Select(x => Transform.TransInt64(x)).ToList();
            for (int i = 0; i < ls.Count; i++ )
            {
                var pid = ls[i];
                string where = string.Format("ManufacturersId = '{0}' and CustomerId = '{1}' and ProductId = '{2}'",affidataId,customerId,pid);
                // A return record is added only once per manufacturer, customer and product, but
                // IsReturn = 1 is written on every pass, across all visit days of that product.
                if (!returnBll.Exists(where))
                {
                    Model.VisitorReturnRecord model = new Model.VisitorReturnRecord();
                    model.Id = GetRandomId.CreateModelId();
                    model.ManufacturersId = affidataId;
                    model.CustomerId = customerId;
                    model.ProductId = pid;
                    model.CreateTime = DateTime.Now;
                    returnBll.Add(model);
                }
                dal.Update("IsReturn = 1", where);
            }
            return true;
        }

            /// <summary>
        /// 获取客户访问最近7天产品信息
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="content"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public IList<VisitorDaily> GetVisitorRecordSevenDays(Guid affidataId, string content, int pageSize, int pageIndex, out int Counts)
        {
            customerBll = new CustomerDataBll(_dbName);
            var quarazo = customerBll.GetModel(affidataId);
            var sb = new StringBuilder();
            sb.Append(" 1=1 ");
            // affidataId may be a customer id or a staff id. A staff id is replaced by the staff's
            // ParentId, and results are limited to customers from GetQuarazoStaffSearchStr. Rows
            // whose StaffAccount is this staff are excluded. Any other id is used as given.
            if (quarazo == null)
            {
                var staff = new StaffDataBll(_dbName).GetModel(affidataId);
                if (staff != null)
                {
                    affidataId = staff.ParentId;
                    var csw = customerBll.GetQuarazoStaffSearchStr(staff.Id, true);
                    sb.Append(string.Format(" and CustomerId in(select Id from CustomerData where {0}) ", csw));
                    sb.Append(string.Format(" and (StaffAccount is null or StaffAccount<>'{0}') ", staff.Id));
                }
            }
            // datediff(dd, ...) counts day boundaries, so <= 7 keeps today and the seven previous
            // calendar days. A visit seven days back gives 7 and is kept; one eight days back
            // gives 8 and is dropped.
            sb.AppendFormat(" and ManufacturersId = '{0}' and datediff(dd,VisitTime,getdate())<=7", affidataId);
            //content--> visiter的客户名称
            if (!string.IsNullOrEmpty(content))
            {
                //过滤查询字段
                if (content.Contains('[') || content.Contains('_') || content.Contains('%'))
                {
                    content = Utility.likeselectContent(content);
                }
                // The trimmed text is matched anywhere in CustomerName, with single quotes doubled
                // so they stay inside the literal.
                sb.AppendFormat(" and CustomerName like '%{0}%' ", content.Trim().Replace("'", "''"));
            }
            string orderBy = "VisitTime desc";
            // Counts is the total from the paged daily query; productCount is overwritten for each
            // row.
            int productCount = 0;
            Counts = 0;
            var visitorDalies = GetListWithCustomerDaily(sb.ToString(), orderBy, pageSize, pageIndex, out Counts);
            foreach (var item in visitorDalies)
            {
                // Products are matched by customer and date only. Each row triggers one more
                // query, loading up to 10000 products, and productCount receives that day's full product
                // count.
                string where = string.Format(" CustomerId = '{0}' and VisitDate = '{1}'", item.CustomerId, item.VisitTime.Date);
                // affidataId here is the resolved value, the staff's ParentId when a staff id was
                // passed, and it is also what the presale lookup filters on.
                item.ProductRecordList = GetListWithProduct(affidataId, where, "VisitTime desc", 10000, 1, out productCount);
                item.ProductTotalCount = productCount;
            }
            return visitorDalies;
        }

        /// <summary>
        /// 获取访客历史访问记录
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="content"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public IList<VisitorDaily> GetVisitorHistoryRecord(Guid affidataId, string content, int pageSize, int pageIndex, out int Counts)
        {
            customerBll = new CustomerDataBll(_dbName);
            var quarazo = customerBll.GetModel(affidataId);
            var sb = new StringBuilder();
            sb.Append(" 1=1 ");
            // A staff id is resolved the same way as in the seven-day list, but this list has no
            // date window.
            if (quarazo == null)
            {
                var staff = new StaffDataBll(_dbName).GetModel(affidataId);
                if (staff != null)
                {
                    affidataId = staff.ParentId;
                    var csw=customerBll.GetQuarazoStaffSearchStr(staff.Id, true);
                    sb.Append(string.Format(" and CustomerId in(select Id from CustomerData where {0}) ",csw));
                    sb.Append(string.Format(" and (StaffAccount is null or StaffAccount<>'{0}') ",staff.Id));
                }
            }
            sb.Append(string.Format(" and ManufacturersId = '{0}' ", affidataId));
            //content--> visiter的客户名称
            if (!string.IsNullOrEmpty(content))
            {
                //过滤查询字段
                if (content.Contains('[') || content.Contains('_') || content.Contains('%'))
                {
                    content = Utility.likeselectContent(content);
                }
                sb.AppendFormat(" and CustomerName like '%{0}%' ", content.Trim().Replace("'", "''"));
            }
            string orderBy = "LastVisitTime desc";
            Counts = 0;
            int productCount = 0;
            // Rows come from the customer view ordered by LastVisitTime, and the same orderBy is
            // reused for each customer's product list below.
            var visitorDalies = GetListCustomerView(sb.ToString(), orderBy, pageSize, pageIndex, out Counts);
            foreach (var item in visitorDalies)
            {
                //处理用户名称显示问题
                if (item.CustomerName.IndexOf("guest-") > -1)
                {
                    // Any name containing guest- is replaced by the fixed label 游客.
                    item.CustomerName = "游客";
                }
                string where = string.Format("ManufacturersId = '{0}' and CustomerId = '{1}'", affidataId, item.CustomerId);
                // Loads up to 10000 products per customer across all dates for this manufacturer,
                // and productCount receives that customer's full count.
                item.ProductRecordList = GetListFromView(affidataId, where, orderBy, 10000, 1, out productCount);
                item.ProductTotalCount = productCount;
            }
            return visitorDalies;
        }

        /// <summary>
        /// 获取客户访问产品展示列表
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="customerId"></param>
        /// <param name="date"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public VisitorDaily GetCustomerVisitProductList(Guid affidataId, Guid customerId, string date, int pageSize, int pageIndex)
        {
            // The header row is the customer's latest daily row; without one the method returns
            // null and no products are loaded.
            string where = string.Format("ManufacturersId = '{0}' and CustomerId = '{1}'", affidataId, customerId);
            VisitorDaily daily = GetModelWithCustomer(where);
            if (daily == null) return null;
            int dummy = 0;
            IList<Model.VisitorRecord> dailiRecordList = new List<Model.VisitorRecord>();
            string strWhere = string.Empty;
            DateTime seachDate;
            // A parsable date limits products to that day, matched by customer and VisitDate only.
            // A missing or unparsable date falls back to all of the customer's products for this
            // manufacturer from the view.
            if (!string.IsNullOrEmpty(date) && DateTime.TryParse(date, out seachDate))
            {
                strWhere =string.Format(" CustomerId = '{0}' and VisitDate = '{1}'", customerId, seachDate.Date);
                dailiRecordList = GetListWithProduct(affidataId, strWhere, "VisitTime desc", pageSize, pageIndex, out dummy);
            }
            else
            {
                strWhere = string.Format(" ManufacturersId = '{0}' and CustomerId = '{1}'", affidataId, customerId);
                dailiRecordList = GetListFromView(affidataId, strWhere, "LastVisitTime desc", pageSize, pageIndex, out dummy);
            }
            daily.ProductRecordList = dailiRecordList;
            // dummy holds the total count from whichever query ran, so ProductTotalCount can
            // exceed the page size.
            daily.ProductTotalCount = dummy;
            return daily;

        }

        /// <summary>
        /// 获取客户访问产品展示列表(分天）
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public IList<VisitorDaily> GetCustomerVisitProductDailyList(Guid affidataId, Guid customerId, string seachDate, int pageIndex, int pageSize, out int Counts)
        {
            // This signature takes pageIndex before pageSize, while GetListWithCustomerDaily takes
            // pageSize first; the call below passes them in that order.
            int  productAllCounts = 0, dummy = 0;//总数
            Counts = 0;

            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(string.Format("CustomerId = '{0}'", customerId));
            string orderBy = "VisitTime desc";
            DateTime date;
            if (!string.IsNullOrEmpty(seachDate) && DateTime.TryParse(seachDate, out date))
            {
                // Any time on the given day becomes 23:59:59 of that day, so VisitTime <= keeps
                // that whole day and everything before it.
                date = Convert.ToDateTime(date.Date.ToString("yyyy-MM-dd 23:59:59"));
                strWhere.Append(string.Format(" and VisitTime <= '{0}'", date));
            }
            // Daily rows are filtered by customer and optional date only, with no manufacturer
            // condition.
            IList<VisitorDaily> dailies = GetListWithCustomerDaily(strWhere.ToString(), orderBy, pageSize, pageIndex, out Counts);
            // One count of all products the customer viewed, computed once and copied onto every
            // daily row as ProductAllCounts.
            productAllCounts = GetRecordProductCount(affidataId, customerId, string.Empty);//查询所有数量
            foreach (var item in dailies)
            {
                item.ProductAllCounts = productAllCounts;
                string where = string.Format(" CustomerId = '{0}' and  VisitDate = '{1}' ", item.CustomerId, item.VisitTime.Date);
                // Each day's products are loaded in full, up to 10000, and ProductTotalCount
                // receives that day's count.
                item.ProductRecordList = GetListWithProduct(affidataId,where, "VisitTime desc", 10000, 1, out dummy);
                item.ProductTotalCount = dummy;
            }
            return dailies;
        }


        /// <summary>
        /// 获取访客产品浏览记录（）
        /// </summary>
        /// <returns></returns>
        public IList<Model.VisitorRecord> GetListWithProduct(Guid affidataId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Differs from GetListFromView only in the DAL query it calls; the rows then get the
            // same product enrichment.
            DataTable dt = dal.GetListWithProduct(wheres, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToListFromViewWithProduct(affidataId, dt);
        }

        /// <summary>
        /// 从视图获取产品的访问记录信息
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public IList<Model.VisitorRecord> GetListFromView(Guid affidataId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = dal.GetListFromView(wheres, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToListFromViewWithProduct(affidataId, dt);
        }

        /// <summary>
        /// 查询访客浏览产品数量（客户端首页访问浏览数量拉取预防回访记录）
        /// </summary>
        /// <returns></returns>
        public int GetRecordProductCount(Guid affidataId, Guid customerId,string strWhere)
        {
            // strWhere is passed to the DAL as an extra condition; callers pass an empty string
            // for the unfiltered count.
            return dal.GetRecordProductCount(affidataId, customerId, strWhere);
        }

        /// <summary>
        /// Runs one presale query, at most one unit query and one spec lookup for the whole list,
        /// then joins them to each row in memory; only the image URL is built per row.
        /// </summary>
        private IList<Model.VisitorRecord> DataTableToListFromViewWithProduct(Guid affidataId, DataTable dt)
        {
            var list = Comm.DataTableHelper.DataTableToList<Model.VisitorRecord>(dt);
            List<Model.UnitData> unitList = null; string unitIds = string.Empty;
            ProductDataBll proBll = new ProductDataBll(_dbName);
            SalesPresellBll salesPressBll = new SalesPresellBll(_dbName);
            UnitData unitBll = new UnitData(_dbName);

            string idStr = string.Empty;
            // An empty table returns the empty list before any id list is built, so the IN clauses
            // below always contain at least one id.
            if (list.Count == 0) return list;
            for (int i = 0; i < list.Count; i++)
            {
                // Builds e.g. "12,34," and then drops the trailing comma to give "12,34".
                idStr +=  list[i].ProductId + ",";
            }
            if (!string.IsNullOrEmpty(idStr))
                idStr = idStr.Substring(0,idStr.Length - 1);
            // Only presales with State 1 under affidataId are matched; unitList stays null when
            // none are found.
            var salesPressList =salesPressBll.GetModelList(string.Format(" ManufacturersId='{0}' and ProductId in ({1}) and State=1",affidataId, idStr));
            if (salesPressList!=null && salesPressList.Count > 0)
            {
                unitIds = string.Join<long>(",", salesPressList.Select(x => x.UnitId).ToArray());
                if (!string.IsNullOrEmpty(unitIds))
                    unitList = unitBll.GetModelList(string.Format(" Id in ({0})", unitIds));
            }
            // Spec values are keyed by the product's IdStr; a product missing from the dictionary
            // gets an empty SpeValue.
            Dictionary<string, string> spe = proBll.GetSpecByService(idStr);
            for(int i=0;i<list.Count;i++)
            {
                Model.SalesPresell salesPressItem = null;
                Model.ProductData model = new Model.ProductData();
                model.SupplierId = list[i].SupplierId;
                model.IsFromSupply = list[i].IsFromSupply;
                model.ProductCustomerId = list[i].ProductCustomerId;
                // ManufacturersId comes from the row's ManuId, not from affidataId, and the image
                // URL below is built with it.
                model.ManufacturersId = list[i].ManuId;
                model.CustomerId = list[i].ProductCustomerId;
                model.Id = list[i].ProductId;
                model.ShareProductData.ProductId = list[i].ProductId;
                model.ProductCode = list[i].ProductCode;
                model.MarketPrice = list[i].MarketPrice;
                model.UnitName = list[i].UnitName;
                model.Name = list[i].ProductName;
                model.ModelNum = list[i].ModelNum;
                model.SaveName = list[i].ImgName;
                model.ImgName = list[i].ImgName;
                model.ShareProductData.ProductId = model.Id;
                model.SpeValue = spe != null && spe.Count > 0 && spe.ContainsKey(model.IdStr) ? spe[model.IdStr].ToString() : string.Empty;
                if (salesPressList != null && salesPressList.Count > 0)
                {
                    // Only the first presale for the product is used. It sets PromotionName to 预售
                    // and gets UnitName0 from unitList, which is empty when the unit is not found.
                    salesPressItem = salesPressList.Where(p => p.ProductId == list[i].ProductId).FirstOrDefault();
                    if (salesPressItem != null)
                    {
                        model.PromotionName = "预售"; 
                        model.SalePressll = salesPressItem;
                        if (unitList != null && unitList.Count > 0)
                        {
                            Model.UnitData unit = unitList.Where(x => x.Id == salesPressItem.UnitId).FirstOrDefault();
                            salesPressItem.UnitName0 = unit != null ? unit.Name : string.Empty;
                        }
                    }
                }
                // The size-400 image URL is stored both on the product and on the visitor record.
                model.ImgNameUrl = proBll.SetProductImgUrl(model.ManufacturersId, model, ImgSize.Size400);
                list[i].ImgNameUrl = model.ImgNameUrl;
                list[i].Product = model;
            }
            if (list!=null && list.Count>0)
            {
                // Share prices are set in one call for all products, passing the first row's
                // ManuId for every row together with affidataId.
                proBll.SetProductSharePrice(list[0].ManuId, affidataId, list.Select(x => x.Product.ShareProductData).ToList());
            }
            return list;
        }

        /// <summary>
        /// 获取单条访客客户Daily信息
        /// </summary>
        /// <returns></returns>
        public VisitorDaily GetModelWithCustomer(string wheres)
        {
            int dummy = 0;
            // Page size 1 ordered by VisitTime desc gives the most recent matching daily row, or
            // null when none match.
            IList<VisitorDaily> dailies = GetListWithCustomerDaily(wheres, "VisitTime desc", 1, 1, out dummy);
            if (dailies.Count <= 0) return null;
            return dailies[0];
        }

        /// <summary>
        /// 获取访客客户Daily列表
        /// </summary>
        /// <returns></returns>
        public IList<VisitorDaily> GetListWithCustomerDaily(string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Paged daily rows; Counts receives the DAL's total for the condition.
            return Comm.DataTableHelper.DataTableToList<VisitorDaily>(dal.GetListWithCustomerDaily(wheres, orderBy, pageSize, pageIndex, out Counts));
        }

        /// <summary>
        /// 获取访客客户Daily列表
        /// </summary>
        /// <returns></returns>
        public IList<VisitorDaily> GetListWithCustomerDaily(int top, string fileNames, string strWhere,string orderBy)
        {
            // Unpaged form: top limits the row count, and fileNames is passed to the DAL as given.
            return Comm.DataTableHelper.DataTableToList<VisitorDaily>(dal.GetListWithCustomerDaily(top, fileNames, strWhere,orderBy));
        }

            /// <summary>
        /// 查询访客客户Daily数量
        /// </summary>
        /// <returns></returns>
        public int GetListWithCustomerDailyCount(string strWhere)
        {
            // Returns only the DAL's count; no rows are loaded.
            return dal.GetListWithCustomerDailyCount(strWhere);
        }

        /// <summary>
        /// 获取访问产品情况
        /// </summary>
        /// <returns></returns>
        public IList<VisitorDaily> GetListCustomerView(string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return Comm.DataTableHelper.DataTableToList<VisitorDaily>(dal.GetListCustomerView(wheres,orderBy,pageSize,pageIndex,out Counts));
        }

        /// <summary>
        /// 获取访问产品情况
        /// </summary>
        /// <returns></returns>
        public DataTable GetListCustomerView(string wheres)
        {
            // Returns the DAL's DataTable as it is, without mapping it to VisitorDaily.
            return dal.GetListCustomerView(wheres);
        }

    }

}
