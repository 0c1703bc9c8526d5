/*
 * Validates and totals a merged payment across several orders, works out each order's payment
 * countdown, and turns order-view query results into OrderData models. OrderMergePay reads a
 * merge-pay record's comma-separated order ids and loads those orders. It hands them to
 * CheckOrderMergePay, which rejects voided or paid orders, sets each order's countdown through
 * GetOrderPayEndTime and sums what each order still owes. The caller's amount must equal that sum.
 * The query methods pass filters and paging to OrderDataDal and convert the DataTables with
 * DataTableToListFor or DataTableToListForPayment. The database name given to the constructor is
 * shared by the DAL object and by every helper object the methods create.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Linq;
using System.Web.Configuration;
using System.Web;
using System.Collections;
using BraveRel.WeixinSDK;
using BraveRel.Redis;

namespace BraveRel.BLL
{
    public partial class OrderDataBll : OrderData
    {
        private string _dbName;
        private OrderDataDal orderDal;
        private BraveRel.DAL.LogisticsData logisticsDal;
        private OutputData outputBll;
        private LogisticsDataBll logisticsBll;
        private PromotionDataBll promobll;
        private AttachmentDataTemp attTempbll;
        private ProceedsDataBll proceedsBll;
        private ProductDataBll productBll;
        private OrderDetailBll orderdetailbll;
        private SystemSettingBll settingBll;
        private Order_product_mid opmidBll;
        private UnitData unitBll;
        private ProductPermissionBll permissionBll;
        private Product_customer_midBll pcmidBll;
        private Product_level_midBll plmidBll;
        private MultiLevelProductBll mlProductBll;
        private StockBll stockBll;
        private ReceiveAddressDataBll reAddressBll;
        private ShortUrlBll shortUrlBll;
        private OrderProductDetailBll orderproductdetailBll;
        private CustomerDataBll customerBll;
        private BraveRel.BLL.CouponBll couponBll;
        private BillOperationLogBll operationlogBll;
        private SMSBll smsbll;
        private BillNoticeBll billnoticebll;
        private decimal discountMoneyvalue = 0;
        #region 属性集合
        /// <summary>
        /// Holds no list until a caller assigns OutListData, so the getter returns null before
        /// that.
        /// </summary>
        List<BraveRel.Model.OutputData> outListData;
        public List<BraveRel.Model.OutputData> OutListData
        {
            get { return outListData; }
            set { outListData = value; }
        }
        /// <summary>
        /// Backed by discountMoneyvalue, which starts at zero.
        /// </summary>
        public decimal DiscountMoneyvalue
        {
            get { return discountMoneyvalue; }
            set { discountMoneyvalue = value; }
        }
        #endregion
        /// <summary>
        /// Only orderDal is built here; the other helper fields stay null. The merge-pay methods
        /// create their own helpers from _dbName instead.
        /// </summary>
        public OrderDataBll()
        {
            // The empty name is also what OrderMergePay and CheckOrderMergePay pass to the helper
            // objects they create.
            _dbName = "";
            orderDal = new OrderDataDal();
        }
        /// <summary>
        /// The name goes to the base type and to OrderDataDal, so lookups through this object and
        /// through orderDal use the same database.
        /// </summary>
        public OrderDataBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            orderDal = new OrderDataDal(dbName);
        }
        #region 订单合并支付
        /// <summary>
        /// 订单合并支付
        /// </summary>
        /// <param name="id">MergePayRequestRecord ID</param>
        /// <param name="customerItem"></param>
        /// <param name="money"></param>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public ReturnData OrderMergePay(string id, BraveRel.Model.CustomerData customerItem, decimal money, out List<BraveRel.Model.OrderData> orderList)
        {
            // The result starts as failed, so each early return reports failure with only Message
            // set.
            var result = new ReturnData { Result = false };
            // Assigned before any check so the out parameter is a non-null list on every early
            // return.
            orderList = new List<BraveRel.Model.OrderData>();

            // The id text is converted with TransInt64 to find the merge request record. A missing
            // record ends with a not-found message.
            var mergePayItem = new MergePayRequestRecord(_dbName).GetModel(id.TransInt64());
            if (mergePayItem == null)
            {
                result.Message = "订单不存在"; return result;
            }
            string orderIds = mergePayItem.OrderIds;
            if (string.IsNullOrEmpty(orderIds))
            {
                result.Message = "订单参数已失效"; return result;
            }
            // When the caller passes no customer, the one stored on the merge request is loaded.
            // Its ManufacturersId and ParentId then scope the check below.
            if (customerItem == null)
            {
                customerItem = new CustomerData(_dbName).GetModel(mergePayItem.CustomerId);
            }
            // Entries that TransInt64 maps to zero or less are dropped. For example, "12,0,-3,15"
            // gives [12, 15]. If nothing survives, the request is refused.
            var orderIdList = orderIds.Split(',').Select(x => x.TransInt64()).Where(x => x > 0).ToList();
            if (orderIdList.ToList().Count == 0)
            {
                result.Message = "订单参数不正确"; return result;
            }
            // Only the parsed long values are joined back into the IN list, so the condition holds
            // nothing but numbers and commas.
            orderList = this.GetModelList(" Id in (" + string.Join(",", orderIdList) + ")");

            // The customer's ParentId is passed as the affidataId that scopes the system settings
            // and the presell lookup.
            var checkResult = CheckOrderMergePay(orderList, customerItem.ManufacturersId, customerItem.ParentId);
            if (!checkResult.Result)
            {
                result.Message = checkResult.Message;
                return result;
            }
            // The total is recomputed from the current database state and must equal money
            // exactly. With two orders owing 50 and 30, money 80 passes and 75 is refused as
            // expired. Any payment or price change since the amount was shown causes a refusal.
            if (((decimal)checkResult.ReturnObj) != money)
            {
                result.Message = "支付信息已过期请重新进入"; return result;
            }

            result.Result = true;
            // On success ReturnObj carries the order-Id-to-amount dictionary from the check, not
            // the total.
            result.ReturnObj = checkResult.ReturnObj2;
            return result;
        }
        /// <summary>
        /// 订单合并支付直接确认数据
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public ReturnData CheckOrderMergePay(List<BraveRel.Model.OrderData> orderList, Guid manufacturersId, Guid affidataId)
        {
            // Every early return leaves Result false with a message naming the offending order
            // number.
            var result = new ReturnData { Result = false };
            var proceedsBll = new ProceedsDataBll(_dbName);
            var salesPresellBll = new SalesPresellBll(_dbName);
            var orderProductMidBll = new Order_product_mid(_dbName);
            var systemSettingBll = new SystemSettingBll(_dbName);
            Dictionary<long, decimal> dicMerge = new Dictionary<long, decimal>();
            // Both settings are read once per call with affidataId and shared by every order in
            // the loop. AutoCancelTime is treated as hours by GetOrderPayEndTime.
            var systemAutoCancelTime = systemSettingBll.GetModelByCode("AutoCancelTime", affidataId);
            var systemIsAllowAutoCancel = systemSettingBll.GetModelByCode("AllowAutoCancel", affidataId).TransBool();
            decimal totalMoney = 0; bool isOrderSpecial;
            foreach (var orderItem in orderList)
            {
                // The loop stops at the first order in state 7 (reported as voided) or payment
                // state 3 (reported as paid). Orders handled before it have already had their
                // fields changed.
                if (orderItem.OrderState == 7)
                {
                    result.Message = "订单【" + orderItem.OrderNo + "】已作废，请刷新重试";
                    return result;
                }
                else if (orderItem.PaymentState == 3)
                {
                    result.Message = "订单【" + orderItem.OrderNo + "】已付款，请刷新重试";
                    return result;
                }
                var orderProductMidList = orderProductMidBll.GetModelList(string.Format(" OrderId={0}", orderItem.Id));
                // Reset for each order so one order's presell rule never carries over to the next.
                isOrderSpecial = false;
                var orderAutoCancelTime = systemAutoCancelTime;
                if (orderProductMidList != null && orderProductMidList.Count > 0)
                {
                    // For presell lines, the Discount cancel type turns the countdown on with the
                    // presell's own hours. The Price type follows the system switch with the
                    // system hours. If no presell is found, or it has another type, the flag stays
                    // false and the countdown is 0.
                    if (orderProductMidList.Any(x => x.SalesPresellId > 0))
                    {
                        var salesPresellItem = salesPresellBll.GetSalesPresellForCountDown(manufacturersId, affidataId, orderItem.Id);
                        if (salesPresellItem != null && salesPresellItem.AutoCancelType == (int)DiscountType.Discount)
                        {
                            isOrderSpecial = true;
                            orderAutoCancelTime = salesPresellItem.AutoCancelTime.ToString();
                        }
                        if (salesPresellItem != null && salesPresellItem.AutoCancelType == (int)DiscountType.Price)
                        {
                            isOrderSpecial = systemIsAllowAutoCancel;
                        }
                    }
                    else
                    {
                        isOrderSpecial = systemIsAllowAutoCancel;
                    }
                }
                else
                {
                    // Orders without product lines follow the system switch and system hours, the
                    // same as orders with no presell lines.
                    isOrderSpecial = systemIsAllowAutoCancel;
                }
                // The passed-in order objects are changed in place, so the caller sees
                // AutoCancelTime, OrderPayEndTime and PaidMoney set on them.
                orderItem.AutoCancelTime = orderAutoCancelTime;
                orderItem.OrderPayEndTime = GetOrderPayEndTime(orderItem, isOrderSpecial, orderAutoCancelTime);
                // Here PaidMoney holds what is still owed: NewSumPrice minus the amount from
                // GetOrderPaidMoneyWithNoCheck. A total of 100 with 40 already recorded gives 60.
                orderItem.PaidMoney = orderItem.NewSumPrice - proceedsBll.GetOrderPaidMoneyWithNoCheck(orderItem.Id);
                // Dictionary.Add throws ArgumentException if the same order Id appears twice in
                // the list.
                dicMerge.Add(orderItem.Id, orderItem.PaidMoney);
                totalMoney += orderItem.PaidMoney;
            }
            // A single order may be paid even while its countdown runs. Only when several orders
            // are merged does any countdown above zero cause a refusal, naming the first such
            // order.
            if (orderList.Count > 1)
            {
                if (orderList.Any(x => x.OrderPayEndTime > 0))
                {
                    var orderItem = orderList.Where(x => x.OrderPayEndTime > 0).FirstOrDefault();
                    result.Message = "订单【" + orderItem.OrderNo + "】存在倒计时，不可与其他订单合并支付";
                    return result;
                }
            }
            result.Result = true;
            // ReturnObj holds the decimal total and ReturnObj2 the per-order dictionary. An empty
            // list succeeds with 0 and an empty dictionary.
            result.ReturnObj = totalMoney;
            result.ReturnObj2 = dicMerge;
            return result;
        }



        /// <summary>
        /// 倒计时
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="isAllowAutoCancel"></param>
        /// <param name="autoCanceltime"></param>
        /// <returns></returns>
        public int GetOrderPayEndTime(BraveRel.Model.OrderData orderItem, bool isAllowAutoCancel, string autoCanceltime)
        {
            // A countdown exists only for OrderState 1 with an unpaid payment state. Every other
            // combination returns 0.
            if (orderItem.OrderState == 1 && orderItem.PaymentState == (int)OrderPaymentState.Unpaid)
            {
                if (!isAllowAutoCancel)
                {
                    return 0;
                }
                else
                {
                    // An empty setting becomes 0 without calling TransDecimal. Zero hours means no
                    // countdown, the same as auto-cancel being off.
                    decimal cancelTime_d = autoCanceltime == string.Empty ? 0M : autoCanceltime.TransDecimal();
                    if (cancelTime_d == 0)
                    {
                        return 0;
                    }
                    // The elapsed time is measured from CreateTime to the local DateTime.Now, so
                    // CreateTime must be stored in local time for the result to hold.
                    TimeSpan span = DateTime.Now.Subtract(orderItem.CreateTime);
                    // Converts the hours to seconds and subtracts the whole seconds elapsed,
                    // dropping milliseconds. With "2" hours and 1h30m10s elapsed: 7200 - 5410 =
                    // 1790. A value of "0.5" gives 1800 seconds before subtraction.
                    int totalSecond = (Math.Round((cancelTime_d * 3600M) - Convert.ToDecimal(span.Days * 24 * 60 * 60 + span.Hours * 60 * 60 + (span.Minutes * 60) + (span.Seconds)), 0)).ToString().TransInt32();
                    // An order past its deadline reports 0 rather than a negative number.
                    if (totalSecond < 0)
                    {
                        totalSecond = 0;
                    }
                    return totalSecond;

                }
            }
            else
            {
                return 0;
            }
        }
        #endregion
        /// <summary>
        /// 根据订单视图 获取订单数据
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="staffId"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Count"></param>
        /// <param name="searchContent"></param>
        /// <returns></returns>
        public List<BraveRel.Model.OrderData> GetModelListByView(Guid manufacturersId, Guid quarazoDataId, Guid staffId, string strWhere, string orderBy, int pageSize, int pageIndex, out int Count, string searchContent = "")
        {
            // Filtering, paging and the total row count in Count come from the DAL view query.
            // Only the row-to-model mapping happens here.
            DataTable dt = orderDal.GetListByView(manufacturersId, quarazoDataId, staffId, strWhere, orderBy, pageSize, pageIndex, out Count, searchContent);
            return DataTableToListFor(dt);
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        /// <param name="top">前几行数据。【写成0 是查询全部】</param>
        /// <param name="fileNames">需要查询的列名：默认*（所有列）</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序方式</param>
        /// <returns>IList(List(对应模型)</returns>
        public IList<BraveRel.Model.OrderData> GetModelTopList(int top, String fileNames, string strWhere, string orderBy)
        {
            // Uses the generic DataTableHelper mapping rather than the hand-written converters
            // below, so column-to-property matching follows that helper.
            return DataTableHelper.DataTableToList<BraveRel.Model.OrderData>(orderDal.GetList(top, fileNames, strWhere, orderBy));
        }

        /// <summary>
        /// 根据订单视图 获取订单数据
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="staffId"></param>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Count"></param>
        /// <param name="searchContent"></param>
        /// <returns></returns>
        public DataTable GetDataTableByView(Guid manufacturersId, Guid quarazoDataId, Guid staffId, string strWhere, string orderBy, int pageSize, int pageIndex, out int Count, string searchContent = "")
        {
            // Runs the same query as GetModelListByView but returns the raw DataTable, keeping any
            // columns the model has no property for.
            return orderDal.GetListByView(manufacturersId, quarazoDataId, staffId, strWhere, orderBy, pageSize, pageIndex, out Count, searchContent);
        }

        /// <summary>
        /// 根据订单视图 获取单个订单数据
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="staffId"></param>
        /// <param name="orderid"></param>
        /// <returns></returns>
        public BraveRel.Model.OrderData GetOrderDetailed(Guid manufacturersId, Guid quarazoDataId, Guid staffId, long orderId)
        {
            BraveRel.Model.OrderData orderdata = null;
            int count = 0;
            // Filters on the one Id with page size 1 and page index 1, so at most the first
            // matching row is read.
            var dt = orderDal.GetListByView(manufacturersId, quarazoDataId, staffId
                , string.Format(" Id={0}", orderId)
                , "Id", 1, 1, out count, "");
            DataRow dr = null;
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                dr = dt.Rows[0];
            }
            // When the view returns no row, for example when the order is outside the given scope,
            // the method returns null.
            if (dr != null)
            {
                orderdata = BraveRel.Comm.DataTableHelper.DataRowToModel<BraveRel.Model.OrderData>(dr);
                if (orderdata != null)
                {
                    // These aggregate columns are read only when the view returns them. Otherwise
                    // TotalNumber and OutputCountSum keep their defaults.
                    if (dt.Columns["orderCountSum"] != null)
                    {
                        orderdata.TotalNumber = dr["orderCountSum"].ToString().TransDecimal();
                    }
                    if (dt.Columns["outputCountSum"] != null)
                    {
                        orderdata.OutputCountSum = dr["outputCountSum"].ToString().TransDecimal();
                    }
                }
            }
            
            return orderdata; 
        }

        /// <summary>
        /// 根据订单视图 获取数据（付款）
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        public List<BraveRel.Model.OrderData> GetListByViewForPayment(string strWhere, string orderBy, int pageSize, int pageIndex, out int Count)
        {
            // The payment view rows are mapped with DataTableToListForPayment, which reads the
            // proceeds columns.
            DataTable dt = orderDal.GetListByViewForPayment(strWhere, orderBy, pageSize, pageIndex, out Count);
            return DataTableToListForPayment(dt);
        }
        /// <summary>
        /// 根据订单视图 汇总 （payment）
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        public DataTable GetListByViewForPaymentSum(string strWhere, string orderBy, int pageSize, int pageIndex, out int Count)
        {
            // Returns the summary table for the same filter and paging arguments as
            // GetListByViewForPayment, without mapping.
            return orderDal.GetListByViewForPaymentSum(strWhere, orderBy, pageSize, pageIndex, out Count);
        }

        /// <summary>
        /// 根据订单视图 获取数据（订单进度）
        /// </summary>
        /// <param name="orderid"></param>
        /// <returns></returns>
        public DataTable GetListByViewForOrderRecord(Int64 orderid)
        {
            // Returns the progress rows for one order straight from the DAL.
            return orderDal.GetListByViewForOrderRecord(orderid);
        }
        /// <summary>
        /// 订单datatable 转换
        /// model
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.OrderData> DataTableToListFor(DataTable dt)
        {
            List<BraveRel.Model.OrderData> modelList = new List<BraveRel.Model.OrderData>();
            // dt must not be null. An empty table gives an empty list.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.OrderData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.OrderData();
                    // DBNull.ToString() yields "", so these checks keep Parse from failing on NULL
                    // columns and leave the model default in place.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["ReceiveTime"].ToString() != "")
                    {
                        model.ReceiveTime = DateTime.Parse(dt.Rows[n]["ReceiveTime"].ToString());
                    }
                    if (dt.Rows[n]["ReceiveAddressId"].ToString() != "")
                    {
                        model.ReceiveAddressId = long.Parse(dt.Rows[n]["ReceiveAddressId"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // "1" or "true" in any case sets Release. Any other non-empty value clears
                        // it. An empty value leaves the default.
                        if (dt.Rows[n]["Release"].ToString() == "1" || dt.Rows[n]["Release"].ToString().ToLower() == "true")
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    model.SalesName = dt.Rows[n]["SalesName"].ToString();
                    model.CustomerName = dt.Rows[n]["CustomerName"].ToString();
                    if (dt.Rows[n]["SalesId"].ToString() != "")
                    {
                        model.SalesId = Guid.Parse(dt.Rows[n]["SalesId"].ToString());
                    }
                    if (dt.Rows[n]["OrderSource"].ToString() != "")
                    {
                        model.OrderSource = int.Parse(dt.Rows[n]["OrderSource"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    model.Communication = dt.Rows[n]["Communication"].ToString();
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    model.OrderNo = dt.Rows[n]["OrderNo"].ToString();
                    if (dt.Rows[n]["OldSumPrice"].ToString() != "")
                    {
                        model.OldSumPrice = decimal.Parse(dt.Rows[n]["OldSumPrice"].ToString());
                    }
                    if (dt.Rows[n]["PrivilegePrice"].ToString() != "")
                    {
                        model.PrivilegePrice = decimal.Parse(dt.Rows[n]["PrivilegePrice"].ToString());
                    }
                    if (dt.Rows[n]["NewSumPrice"].ToString() != "")
                    {
                        model.NewSumPrice = decimal.Parse(dt.Rows[n]["NewSumPrice"].ToString());
                    }
                    if (dt.Rows[n]["PaymentState"].ToString() != "")
                    {
                        model.PaymentState = int.Parse(dt.Rows[n]["PaymentState"].ToString());
                    }
                    if (dt.Rows[n]["OrderState"].ToString() != "")
                    {
                        model.OrderState = int.Parse(dt.Rows[n]["OrderState"].ToString());
                    }
                    // ChangeOrderQty and DeliverAffidataId are optional columns, read only when
                    // the table has them.
                    if (dt.Columns.Contains("ChangeOrderQty"))
                    {
                        model.ChangeOrderQty = dt.Rows[n]["ChangeOrderQty"].ToString().TransInt32();
                    }
                    // These columns are read without a Columns check, so the table must include
                    // them. The DataRow indexer throws ArgumentException for a missing column.
                    model.IsSpecial = dt.Rows[n]["IsSpecial"].ToString().TransBool();
                    model.IsSalesPresell = dt.Rows[n]["IsSalesPresell"].ToString().TransBool();
                    model.PaymentStateStr = dt.Rows[n]["PaymentStateName"].ToString();
                    // The display state is the state name followed directly by PartName, with no
                    // separator.
                    model.OrderStateStr = dt.Rows[n]["OrderStateName"].ToString() + dt.Rows[n]["PartName"].ToString();
                    // Parsed with long.Parse and no empty check, so this column must hold a number
                    // in every row.
                    model.DistributionCommissionGrantId = long.Parse(dt.Rows[n]["DistributionCommissionGrantId"].ToString());
                    model.IsChangeOrder = dt.Rows[n]["IsChangeOrder"].ToString().TransBool();
                    model.IsCustomSpec= dt.Rows[n]["IsCustomSpec"].ToString().TransBool();
                    if (dt.Columns.Contains("DeliverAffidataId"))
                    {
                        model.DeliverAffidataId = dt.Rows[n]["DeliverAffidataId"].ToString().TransGuid();
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        /// <summary>
        /// 订单datatable 转换
        /// model
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<BraveRel.Model.OrderData> DataTableToListForPayment(DataTable dt)
        {
            // Same mapping pattern as DataTableToListFor, but for the payment view's column set.
            // The columns read without a Columns check must be present.
            List<BraveRel.Model.OrderData> modelList = new List<BraveRel.Model.OrderData>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.OrderData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.OrderData();
                    // proceedsMoney is stored in PaidMoney. In this mapping PaidMoney is the
                    // view's proceeds figure, unlike CheckOrderMergePay, where it holds the amount
                    // still owed.
                    if (dt.Rows[n]["waitCheckMoney"].ToString() != "")
                    {
                        model.WaitCheckMoney = decimal.Parse(dt.Rows[n]["waitCheckMoney"].ToString());
                    }
                    if (dt.Rows[n]["proceedsMoney"].ToString() != "")
                    {
                        model.PaidMoney = decimal.Parse(dt.Rows[n]["proceedsMoney"].ToString());
                    }
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // Columns["x"] != null works like Columns.Contains here and marks the column
                    // as optional.
                    if (dt.Columns["CustomerName"] != null)
                    {
                        model.CustomerName = dt.Rows[n]["CustomerName"].ToString();
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    model.OrderNo = dt.Rows[n]["OrderNo"].ToString();
                    if (dt.Rows[n]["OldSumPrice"].ToString() != "")
                    {
                        model.OldSumPrice = decimal.Parse(dt.Rows[n]["OldSumPrice"].ToString());
                    }
                    if (dt.Rows[n]["PrivilegePrice"].ToString() != "")
                    {
                        model.PrivilegePrice = decimal.Parse(dt.Rows[n]["PrivilegePrice"].ToString());
                    }
                    if (dt.Rows[n]["NewSumPrice"].ToString() != "")
                    {
                        model.NewSumPrice = decimal.Parse(dt.Rows[n]["NewSumPrice"].ToString());
                    }
                    if (dt.Rows[n]["PaymentState"].ToString() != "")
                    {
                        model.PaymentState = int.Parse(dt.Rows[n]["PaymentState"].ToString());
                    }
                    if (dt.Rows[n]["OrderState"].ToString() != "")
                    {
                        model.OrderState = int.Parse(dt.Rows[n]["OrderState"].ToString());
                    }
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    if (dt.Rows[n]["ReceiveTime"].ToString() != "")
                    {
                        model.ReceiveTime = DateTime.Parse(dt.Rows[n]["ReceiveTime"].ToString());
                    }
                    if (dt.Rows[n]["ReceiveAddressId"].ToString() != "")
                    {
                        model.ReceiveAddressId = long.Parse(dt.Rows[n]["ReceiveAddressId"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        if (dt.Rows[n]["Release"].ToString() == "1" || dt.Rows[n]["Release"].ToString().ToLower() == "true")
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    // staffId is checked for both the column and a non-empty value before
                    // converting with TransGuid.
                    if (dt.Columns["staffId"] != null && dt.Rows[n]["staffId"].ToString() != "")
                    {
                        model.StaffId = dt.Rows[n]["staffId"].ToString().TransGuid();
                    }
                    if (dt.Columns["StaffName"] != null)
                    {
                        model.StaffName = dt.Rows[n]["StaffName"].ToString();
                    }
                    if (dt.Columns["IsPartLogistics"] != null)
                    {
                        if (dt.Rows[n]["IsPartLogistics"].ToString() == "1" || dt.Rows[n]["IsPartLogistics"].ToString().ToLower() == "true")
                        {
                            model.IsPartLogistics = true;
                        }
                        else
                        {
                            model.IsPartLogistics = false;
                        }
                    }
                    if (dt.Columns["LinkmanName"] != null)
                    {
                        model.LinkmanName = dt.Rows[n]["LinkmanName"].ToString();
                    }
                    // When present, IsSpecial and IsSalesPresell follow the same "1"/"true" rule
                    // as Release. When absent, they keep their defaults.
                    if (dt.Columns.Contains("IsSpecial"))
                    {
                        if (dt.Rows[n]["IsSpecial"].ToString() == "1" || dt.Rows[n]["IsSpecial"].ToString().ToLower() == "true")
                        {
                            model.IsSpecial = true;
                        }
                        else
                        {
                            model.IsSpecial = false;
                        }
                    }
                    if (dt.Columns.Contains("IsSalesPresell"))
                    {
                        if (dt.Rows[n]["IsSalesPresell"].ToString() == "1" || dt.Rows[n]["IsSalesPresell"].ToString().ToLower() == "true")
                        {
                            model.IsSalesPresell = true;
                        }
                        else
                        {
                            model.IsSalesPresell = false;
                        }
                    }
                    if (dt.Columns.Contains("BusinessClose"))
                    {
                        // int.Parse has no empty check, so when this column exists every row must
                        // hold a number.
                        model.BusinessClose = int.Parse(dt.Rows[n]["BusinessClose"].ToString());
                    }
                    // Optional here, unlike DataTableToListFor; when present it must parse as a
                    // long in every row.
                    if (dt.Columns.Contains("DistributionCommissionGrantId")) model.DistributionCommissionGrantId = long.Parse(dt.Rows[n]["DistributionCommissionGrantId"].ToString());
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        /// <summary>
        ///  订单列表合计（payment）
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetPaymentSum(string strWhere)
        {
            // Totals for the given condition come straight from the DAL as a DataTable.
            return orderDal.GetPaymentSum(strWhere);
        }
        /// <summary>
        /// 检查是否作为订单的客户资料
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public bool CheckOrderRelevance(Guid customerId)
        {
            // The Guid is written in its default hyphenated form inside quotes. The result is true
            // when at least one order row references the customer.
            if (orderDal.Exists(string.Format("[CustomerId]='{0}'", customerId)))
            {
                return true;
            }
            return false;
        }



    }
}
