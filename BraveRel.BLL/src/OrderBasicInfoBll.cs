/*
 * Builds display-ready order records from database rows. GetOrderBasicInfoListByIds asks the data
 * layer for a table of orders matching an ID string and an optional filter. It then maps each row
 * into a View_OrderBasicInfo, formatting amounts with Round. It also fills extra details from
 * other business objects: a partial-shipment check, the customer's logistics company, the
 * sub-order consignee and change-order shop data. The database name given to the constructor goes
 * to the data layer and to most helper objects, so they read from the same database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    public class OrderBasicInfoBll
    {
        /// <summary>
        /// Data access object, created in the constructor with the same database name the helper
        /// objects later receive.
        /// </summary>
        private readonly BraveRel.DAL.OrderBasicInfoDal dal;
        /// <summary>
        /// Empty unless the one-argument constructor is used; each call to
        /// GetOrderBasicInfoListByIds forwards it to the helper business objects it creates.
        /// </summary>
        string _dbName = "";
        /// <summary>
        /// Leaves the database name empty, so the data layer and the helpers are all built with an
        /// empty name.
        /// </summary>
        public OrderBasicInfoBll()
        {
            _dbName = "";
            dal = new DAL.OrderBasicInfoDal();
        }
        /// <summary>
        /// Uses dbName both for the data layer here and for the helper objects created on each
        /// query.
        /// </summary>
        public OrderBasicInfoBll(string dbName)
        {
            _dbName = dbName;
            dal = new DAL.OrderBasicInfoDal(dbName);
        }

        /// <summary>
        /// 根据订单ID获取订单基础信息
        /// </summary>
        /// <param name="maunId">制造商ID</param>
        /// <param name="orderIds">订单ID数组</param>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public List<Model.View_OrderBasicInfo> GetOrderBasicInfoListByIds(Guid maunId, string orderIds, string strWhere = "")
        {
            // Unlike the other helpers below, the account object is built without the database
            // name.
            AccountBll accBll = new AccountBll();
            OrderDataBll orderBll = new OrderDataBll(_dbName);
            CustomerDataBll cusBll = new CustomerDataBll(_dbName);
            ChangeOrderExpand bll = new ChangeOrderExpand(_dbName);
            ReceiveAddressDataBll receiveBll = new ReceiveAddressDataBll(_dbName);
            var list = new List<Model.View_OrderBasicInfo>();
            // The permission check runs once per call, not per row, and its result only gates the
            // shop details filled at the end of each row.
            bool hasPower = accBll.NonStandardCheckPower(maunId, 10129L);
            // The ID string and filter are passed to the data layer as given; with the default
            // filter only the IDs restrict the query.
            var dt = dal.GetOrderBasicInfoListByIds(orderIds, strWhere);
            // A null or empty table gives an empty list, never null.
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (System.Data.DataRow row in dt.Rows)
                {

                    Model.View_OrderBasicInfo model = new Model.View_OrderBasicInfo();
                    // Guid.Parse, bool.Parse, Int64.Parse and int.Parse in this loop throw on
                    // empty or malformed text, so one bad row fails the whole call rather than
                    // being skipped.
                    model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
                    model.ManuName = row["ManuName"].ToString();
                    model.ManuAddress = Comm.Utility.GetCompleteAddress(row["ManuProvince"].ToString(), row["ManuCity"].ToString(), row["ManuArea"].ToString(), row["ManuAddress"].ToString()); ;
                    model.ManuServerPhone = row["ManuServerPhone"].ToString();
                    model.ManuZipCode = row["ManuZipCode"].ToString();
                    model.ManuFax = row["ManuFax"].ToString();
                    model.ManuLinkMan = row["ManuLinkMan"].ToString();
                    model.ManuLinkPhone = row["ManuLinkPhone"].ToString();
                    model.ManuQQ = row["ManuQQ"].ToString();
                    model.ManuEmail = row["ManuEmail"].ToString();
                    model.ManuCompanyWebsite = row["ManuCompanyWebsite"].ToString();
                    model.ManuInvoiceTitle  = row["ManuInvoiceTitle"].ToString();
                    model.ManuTaxpayerCode = row["ManuTaxpayerCode"].ToString();
                    model.IsChangeOrder = bool.Parse(row["IsChangeOrder"].ToString());
                    model.OriginalOrderIds = row["OriginalOrderIds"].ToString();
                    model.OrderId = Int64.Parse(row["OrderId"].ToString());
                    model.OrderNo = row["OrderNo"].ToString();
                    // A value equal to Comm.TimeHelper.SqlMinTime counts as no date and shows as
                    // empty; any other value uses its default string form.
                    model.CreateTime = row["CreateTime"].Equals(Comm.TimeHelper.SqlMinTime) ? String.Empty : row["CreateTime"].ToString();
                    //收货时间
                    model.ReceiveTime = row["ReceiveTime"].Equals(Comm.TimeHelper.SqlMinTime) ? String.Empty : row["ReceiveTime"].ToString();
                    // PaymentState and OrderState must hold integer text; the Utility helpers turn
                    // the codes into display text.
                    model.PaymentStateStr = Comm.Utility.GetPaymentState(int.Parse(row["PaymentState"].ToString()));
                    model.OrderStateStr = Comm.Utility.GetState(int.Parse(row["OrderState"].ToString()));
                    //都是经销商和制造商订单 判断部分发货订单
                    if (orderBll.CheckPart(model.OrderId, Comm.Transform.TransInt32(row["OrderState"].ToString())))
                    {
                        // CheckPart gets the order ID and the numeric state; when it reports a
                        // partial shipment, a marker is appended to the state text already set.
                        model.OrderStateStr += "（部分）";
                    }
                    // Amounts are stored as strings produced by Round, so later arithmetic must
                    // parse them back.
                    model.OldSumPrice = Round(row["OldSumPrice"]);
                    // The capital-words form is built from the rounded string, so it matches the
                    // displayed figure rather than the raw column.
                    model.OldSumPriceToChinese = Comm.RMBUtil.Convert(Comm.Transform.TransDecimal(model.OldSumPrice));
                    model.TotalSumPrice = Round(row["TotalSumPrice"]);
                    model.TotalSumPriceToChinese = Comm.RMBUtil.Convert(Comm.Transform.TransDecimal(model.TotalSumPrice));
                    // The two discount columns are added before rounding; for example 10.004 +
                    // 5.003 gives 15.007, which rounds to 15.01.
                    model.PrivilegePrice = Round(Comm.Transform.TransDecimal(row["PrivilegePrice"]) + Comm.Transform.TransDecimal(row["DistributionPrice"]));
                    model.CouponPrice = Round(row["CouponPrice"]);
                    model.NewSumPrice = Round(row["NewSumPrice"]);
                    model.NewSumPriceToChinese = Comm.RMBUtil.Convert(Comm.Transform.TransDecimal(model.NewSumPrice));
                    model.OrderRemark = row["OrderRemark"].ToString();
                    model.Communication = row["Communication"].ToString();
                    model.Creater = row["Creater"].ToString();
                    model.SalesName = row["SalesName"].ToString();
                    string source = row["OrderSource"].ToString();
                    // An empty source column gives an empty string; otherwise the integer code is
                    // mapped to text.
                    model.OrderSource = string.IsNullOrEmpty(source) ? string.Empty : Comm.Utility.GetOrderSource(int.Parse(source));
                    // The quantity also goes through Round, so it is shown to at most two
                    // decimals.
                    model.PrductTotalQty = Round(row["PrductTotalQty"]);
                    model.PaidMoney = Round(row["PaidMoney"]);
                    // The unpaid amount is derived from the already rounded strings, e.g.
                    // NewSumPrice 100.50 and PaidMoney 30 give 70.50; decimal.Parse needs Round's
                    // output to be parseable in the current culture.
                    model.UnPaidMoney = Round(decimal.Parse(model.NewSumPrice) - decimal.Parse(model.PaidMoney));

                    //订单物流信息取客户默认的物流公司信息
                    var logisticsCom = cusBll.GetCusLogisticsCom(Guid.Parse(row["CustomerId"].ToString())).OrderByDescending(lc => lc.IsDefault).ToList();
                    // Sorting by IsDefault descending puts a default company first; the stable
                    // sort keeps the original order among ties, so without a default the first one
                    // returned is used.
                    if (logisticsCom.Count > 0)
                    {
                        var lc = logisticsCom[0];
                        model.OrderLogisticsCompanyName = lc.Name;
                        model.OrderLogisticsCompanyLinkman = lc.Linkman;
                        model.OrderLogisticsCompanyLinkphone = lc.Linkphone;
                        model.OrderLogisticsCompanyAddress = lc.Address;
                    }
                    else
                    {
                        // Empty strings rather than nulls when the customer has no logistics
                        // company.
                        model.OrderLogisticsCompanyName = string.Empty;
                        model.OrderLogisticsCompanyLinkman = string.Empty;
                        model.OrderLogisticsCompanyLinkphone = string.Empty;
                        model.OrderLogisticsCompanyAddress = string.Empty;
                    }
                    bool isSpecial = Comm.Transform.TransBool(row["IsSpecial"].ToString());
                    // The label is set only when IsSpecial is true; the special price and cause
                    // are copied either way.
                    model.IsSpecial = isSpecial ? "特批价" : string.Empty;
                    model.SpecialDiscountPrice = Round(row["SpecialPrice"]);
                    model.SpecialCause = row["SpecialCause"].ToString();
                    model.ReceiveCustomerName = row["ReceiveCustomerName"].ToString();
                    model.Consignee = row["Consignee"].ToString();
                    model.ReceivePhone = row["ReceivePhone"].ToString();
                    // Province, city and area codes become names here, while the complete address
                    // below is built from the raw column values.
                    model.ReceiveProvince = Comm.ConfigHelper.GetRegionName("province", row["ReceiveProvince"].ToString());
                    model.ReceiveCity = Comm.ConfigHelper.GetRegionName("city", row["ReceiveCity"].ToString());
                    model.ReceiveArea = Comm.ConfigHelper.GetRegionName("area", row["ReceiveArea"].ToString());
                    model.ReceiveAddress = row["ReceiveAddress"].ToString();
                    model.ReceiveCompleteAddress = Comm.Utility.GetCompleteAddress(row["ReceiveProvince"].ToString(), row["ReceiveCity"].ToString(), row["ReceiveArea"].ToString(), row["ReceiveAddress"].ToString());

                    //取订单中的分单号
                    if (dt.Columns.Contains("DeliverJuniorOrderId") && !string.IsNullOrEmpty(row["DeliverJuniorOrderId"].ToString()))
                    {
                        // The enclosing check reads DeliverJuniorOrderId only when the table has
                        // that column and its text is non-empty, because indexing a missing column
                        // throws.
                        long SuborderId = Comm.Transform.TransInt64(row["DeliverJuniorOrderId"]);
                        //取分单的收货人信息，优先显示分单
                        var SubOrderModel = orderBll.GetModel(SuborderId);
                        // If the sub-order or its receive address is not found, the Sub fields
                        // keep their default values.
                        if (SubOrderModel != null)
                        {
                            var SubUserInfo = receiveBll.GetModel(SubOrderModel.ReceiveAddressId);
                            if (SubUserInfo != null)
                            {
                                model.SubConsignee = SubUserInfo.Consignee;
                                model.SubReceivePhone = SubUserInfo.Phone;
                                // Uses the sub-order's own receive address record rather than the
                                // main order's columns.
                                model.SubReceiveAddress = Comm.Utility.GetCompleteAddress(SubUserInfo.Province.ToString(), SubUserInfo.City.ToString(), SubUserInfo.Area.ToString(), SubUserInfo.Address);
                            }
                        }
                    }
                    // CustomerId is parsed from the same column used for the logistics lookup; it
                    // is needed before the multi-level check below.
                    model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
                    model.AreaName = row["AreaName"].ToString();
                    model.CustomerName = row["CustomerName"].ToString();
                    model.CustomerCode = row["CustomeCode"].ToString();
                    model.LinkmanName = row["LinkmanName"].ToString();
                    model.LinkmanPhone = row["LinkmanPhone"].ToString();
                    model.CustomerAddress = Comm.Utility.GetCompleteAddress(row["CustomerProvince"].ToString(), row["CustomerCity"].ToString(), row["CustomerArea"].ToString(), row["CustomerAddress"].ToString());
                    model.CustomerFax = row["Fax"].ToString();//传真
                    model.CustomerQQ = row["CustomerQQ"].ToString();
                    model.CustomerEmail = row["CustomerEmail"].ToString();
                    model.CustomerCompanyPhone = row["CustomerCompanyPhone"].ToString();
                    model.CustomerLevel = row["CustomerLevel"].ToString();
                    model.CustomerStaff = row["CustomerStaff"].ToString();
                    model.CustomerStaffPhone = row["CustomerStaffPhone"].ToString();
                    model.CustomerStaffCommissioner = row["CustomerStaffCommissioner"].ToString();
                    model.CustomerStaffCommissionerPhone = row["CustomerStaffCommissionerPhone"].ToString();
                    // Signed dates follow the same SqlMinTime rule as CreateTime.
                    model.CustomerSignedBeginTime = row["CustomerSignedBeginTime"].Equals(Comm.TimeHelper.SqlMinTime) ? String.Empty : row["CustomerSignedBeginTime"].ToString();
                    model.CustomerSignedEndTime = row["CustomerSignedEndTime"].Equals(Comm.TimeHelper.SqlMinTime) ? String.Empty : row["CustomerSignedEndTime"].ToString();
                    model.PayMethod = row["PayMethodName"].ToString();
                    model.CustomerBankAccountName = row["BankAccountName"].ToString();
                    model.CustomerBankName = row["BankName"].ToString();
                    model.CustomerBankAccount = row["BankAccount"].ToString();
                    model.CustomerInvoiceTitle = row["InvoiceTitle"].ToString();
                    model.CustomerTaxpayerCode = row["TaxpayerCode"].ToString();
                    // Short-circuit order means IsMultiLevel is looked up only when the permission
                    // is held; shop data is filled only for rows whose manufacturer equals maunId.
                    if (hasPower && cusBll.IsMultiLevel(model.CustomerId) && model.ManufacturersId == maunId)
                    {
                        var ChangeOrderInfo = bll.GetModel(model.OrderId);
                        // A missing change-order record is replaced by a new empty one, so the
                        // shop fields take that object's default values instead of throwing.
                        ChangeOrderInfo = ChangeOrderInfo ?? new Model.ChangeOrderExpand();
                        model.ShopName = ChangeOrderInfo.ShopName;
                        model.ShopAddress = ChangeOrderInfo.ShopAddress;
                        model.ShopPrincipal = ChangeOrderInfo.ShopPrincipal;
                        model.PrincipalPhone = ChangeOrderInfo.PrincipalPhone;
                        model.ShopGuideName = ChangeOrderInfo.ShopGuideName;
                    }
                    list.Add(model);
                }
            }
            // Rows appear in the order the data layer returned them.
            return list;
        }
        /// <summary>
        /// 格式化输出，四舍五入，替换掉后面的0
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private string Round(object val)
        {
            // Converts the value to text, rounds it to two decimals through TransDecimalRound,
            // then applies FormatDecimalDigit; for example 3.14159 becomes 3.14 before formatting.
            // The value must not be null, since ToString is called on it.
            return Comm.Transform.TransDecimalRound(val.ToString(), 2).ToString().FormatDecimalDigit();
        }

    }
}
