/*
 * Three ICustomerOrder web operations live here: voiding a payment record, recording a deposit
 * charge or deduction for a customer, and turning a downstream order into a new order placed with
 * the parent supplier. Each operation first checks a power with Account.isCheckPower and answers
 * with a JSON-serialized ReturnData, where Result tells success and Message carries the text shown
 * to the app. Voiding may re-evaluate the order's payment state through CheckOrderState. The
 * deposit operation saves a ProceedsData record and advances bill numbering after a successful
 * save. The upstream order operation validates quantities, prices each line, submits through
 * OrderDataConfimSubmit, and then moves temporary attachments and sends notices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using BraveRel.Comm;
using BraveRel.BLL;
using Newtonsoft.Json;
using BraveRel.Model;
using BraveRel.Model.Enum;
using LitJson;
using System.Data.SqlClient;
using System.Data;














namespace BraveRel.WebService
{
    /// <summary>
    /// CustomerOrderService 的摘要说明
    /// </summary>
    public partial class CustomerOrderService : ICustomerOrder
    {
        string ICustomerOrder.CancelFunc(string dbkey, string proceedsId, string sysUserId, int userType, bool isDeposit, string remark)
        {
            // rd starts as a failure with the "void failed" text, and only a successful cancel
            // replaces the message.
            ReturnData rd = new ReturnData();
            rd.Message = "作废失败";
            ProceedsDataBll proceedsDataBll = new ProceedsDataBll(dbkey);
            Account account = new Account();
            // The power check runs before any record is read, so a user without OP_PROCEED_INVALID
            // gets only the permission message.
            bool isHaveOpPower = account.isCheckPower(dbkey, sysUserId, (int)PowerType.OP_PROCEED_INVALID);
            if (!isHaveOpPower)
            {
                rd.Message = "没有该操作权限";
                return JsonConvert.SerializeObject(rd);
            }
            try
            {
                // long.Parse throws on a non-numeric id, and the catch below turns that into the
                // default failure JSON.
                Model.ProceedsData model = proceedsDataBll.GetModel(long.Parse(proceedsId));
                if (model == null) { return JsonConvert.SerializeObject(rd); }
                // A null remark becomes empty so that the Replace call in the non-deposit branch
                // does not throw.
                model.CancelRemark = string.IsNullOrEmpty(remark) ? string.Empty : remark;
                // isOrderBalance is true when the payment's OrderId matches an existing order. In
                // that case the order's payment state is recomputed after the cancel. Because of
                // &&, CheckOrderState runs only when the cancel itself returned true.
                bool isOrderBalance = new BLL.OrderData(dbkey).Exists(model.OrderId);
                if (isDeposit)
                {
                    // The deposit cancel needs the operator's GUID and account name. The name
                    // falls back to empty when the account lookup returns null.
                    var gid = Comm.Transform.TransGuid(sysUserId);
                    var userInfo = new AccountBll().GetAccountInfo(gid);
                    var account2 = userInfo != null ? userInfo.Account : "";
                    rd.Result = isOrderBalance ? proceedsDataBll.Cancel(model, gid, account2) && CheckOrderState(dbkey, model.OrderId) : proceedsDataBll.Cancel(model, gid, account2);
                }
                else
                {
                    // A payment tied to an order goes through CancelOrderProceed plus the state
                    // recheck. Otherwise the row is marked CANCEL with a raw SET clause, and
                    // single quotes in the remark are doubled to keep the SQL literal valid, e.g.
                    // it's becomes 'it''s'.
                    rd.Result = isOrderBalance ? (proceedsDataBll.CancelOrderProceed(model) && CheckOrderState(dbkey, model.OrderId)) : proceedsDataBll.Update(string.Format("[State]={0},CancelRemark='{1}'", (int)ProceedsState.CANCEL, model.CancelRemark.Replace("'", "''")), string.Format("[Id]={0}", model.Id));
                }

                // The operation log is written against the sales order, so a payment with no
                // matching order is cancelled without a log entry.
                if (rd.Result)
                {
                    var BillOplogOrder = new BLL.OrderData(dbkey).GetModel(model.OrderId);
                    if (BillOplogOrder != null)
                    {
                        string logCont = string.Format("APP操作作废付款记录，流水号：{0},金额{1}", model.PaymentNo, Math.Round(model.Money, 2));
                        // The raw request URL is stored with the log entry as the source of the
                        // operation.
                        string url = HttpContext.Current.Request.RawUrl.ToString();
                        new BillOperationLogBll(dbkey).AddBillOperationLog(BillOplogOrder.ManufacturersId, BillOplogOrder.CustomerId, BillOplogOrder.Id, BillType.SALES_ORDER, BillOpType.OP_PAYMENT_CANCEL, "CustomerOrderService", new SystemService().GetAccount(dbkey, Guid.Parse(sysUserId), userType), url, logCont);
                    }
                }

                // The success text is set only after logging, so an exception thrown while logging
                // leaves the failure message in place.
                if (rd.Result) { rd.Message = "作废成功"; }
            }
            catch (Exception ex) { ExceptionHandler.HandleException(ex); }

            return JsonConvert.SerializeObject(rd);
        }
        /// <summary>
        /// Delegates to ProceedsDataBll.CheckUpdatePaymentState for the order and returns its bool.
        /// CancelFunc calls it after a successful cancel of an order-linked payment.
        /// </summary>
        public bool CheckOrderState(string dbkey, long orderId)
        {
            return new ProceedsDataBll(dbkey).CheckUpdatePaymentState(orderId);
        }
        /// <summary>
        /// APP 更新充值
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="sysUserId"></param>
        /// <param name="customerId"></param>
        /// <param name="bankaccountId"></param>
        /// <param name="ProceedsInfo"></param>
        /// <param name="LogTime"></param>
        /// <param name="money"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="remak"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        string ICustomerOrder.UpdateProceedsData(string dbkey, string sysUserId, string customerId, string bankaccountId, string ProceedsInfo, string LogTime, string money, string manufacturersId, string remak, string flag)
        {
            // The default message is the permission denial, because rd.Result stays false unless
            // one of the power checks below sets it.
            ReturnData rd = new ReturnData();
            rd.Message = "没有该操作权限";
            Model.CustomerData customerData = new BLL.CustomerData(dbkey).GetModel(Guid.Parse(customerId));
            Account account = new Account();
            // A "Debit" request checks the balance before the power check, e.g. Deposit 100 with
            // money "150" returns the insufficient-balance message. It then needs OP_CASH_DEBIT,
            // while any other flag needs OP_CASH_CHARGE.
            if (flag == "Debit")
            {
                if (customerData == null || customerData.Deposit < Convert.ToDecimal(money.ToString()))
                {
                    rd.Message = "余额不足，扣款失败";
                    return JsonConvert.SerializeObject(rd);
                }
                if (account.isCheckPower(dbkey, sysUserId, (int)PowerType.OP_CASH_DEBIT)) rd.Result = true;
            }
            else
                if (account.isCheckPower(dbkey, sysUserId, (int)PowerType.OP_CASH_CHARGE)) rd.Result = true;
            // Here rd.Result serves only as the permission flag. It is overwritten later by the
            // result of UpdateDeposit.
            if (!rd.Result) { return JsonConvert.SerializeObject(rd); }
            try
            {
                // The account name becomes CreaterName. A blank sysUserId skips the lookup and
                // yields an empty name.
                var loginData = string.IsNullOrWhiteSpace(sysUserId) ? null : new AccountBll().GetAccountInfo(Guid.Parse(sysUserId));
                Model.ProceedsData proceedsData = new Model.ProceedsData();
                // A fresh id is generated for each request, so repeating a call creates a second
                // record rather than updating the first.
                proceedsData.Id = Convert.ToInt64(GetRandomId.CreateModelId());
                // An empty OrderNo and an OrderId of 0 mark the record as a deposit movement not
                // linked to any order.
                proceedsData.OrderNo = "";
                proceedsData.OrderId = 0;
                proceedsData.ManufacturersId = Guid.Parse(manufacturersId);
                proceedsData.CustomerId = Guid.Parse(customerId);
                proceedsData.BankAccountId = Comm.Transform.TransInt64(bankaccountId);
                // The payment number comes from the manufacturer's PROCEEDS numbering rule. The
                // rule is advanced further down, and only after the save succeeds.
                proceedsData.PaymentNo = new BillNoFormulateBll(dbkey).GetNoFunc(Guid.Parse(manufacturersId), BillType.PROCEEDS);
                proceedsData.Money = Convert.ToDecimal(money.ToString());
                proceedsData.PaymentType = (int)PaymentType.Whole;
                // ProceedsType is Charge only when flag is exactly "add". Every other flag,
                // including "Debit", records a Deduct.
                proceedsData.ProceedsType = flag == "add" ? (int)ProceedsType.Charge : (int)ProceedsType.Deduct;

                // LogTime uses the client-supplied time when one is given, and otherwise the
                // current time. CheckTime and CreateTime always use the current time.
                if (!string.IsNullOrEmpty(LogTime))
                {
                    proceedsData.LogTime = Comm.Transform.TransDateTime(LogTime);
                }
                else
                {
                    proceedsData.LogTime = DateTime.Now;
                }
                proceedsData.CheckTime = DateTime.Now;
                proceedsData.CreateTime = DateTime.Now;

                proceedsData.CreaterId = Guid.Parse(sysUserId);

                proceedsData.CreaterName = loginData != null ? loginData.Account : string.Empty;//当前登录人
                proceedsData.ProceedsInfo = Comm.Transform.TransInt32(ProceedsInfo);
                proceedsData.Remark = remak;
                proceedsData.Release = true;

                // With no customer record, State and Balance keep the model defaults. The "Debit"
                // flag never reaches this point without a customer.
                if (customerData != null)
                {
                    if (flag == "add")
                    {
                        proceedsData.State = (int)ProceedsState.Submit;
                        proceedsData.Balance = customerData.Deposit;//充值时申请的时候不修改余额，确认时再修改
                    }
                    else
                    {
                        // A deduction is confirmed immediately and records the balance after it,
                        // e.g. Deposit 500 minus money 120 gives Balance 380.
                        proceedsData.State = (int)ProceedsState.Confirm;
                        // For "Debit" the guard always holds, since the balance was checked
                        // earlier. For any other non-"add" flag with too little deposit, Balance
                        // keeps its default.
                        if (customerData.Deposit >= Convert.ToDecimal(money.ToString()))
                        {
                            proceedsData.Balance = customerData.Deposit - Convert.ToDecimal(money.ToString());
                        }
                    }
                }
                // UpdateDeposit persists the record, and its bool becomes the final Result. The
                // message is set to the success text whatever that bool is, so callers must read
                // Result.
                rd.Result = new ProceedsDataBll(dbkey).UpdateDeposit(proceedsData);
                rd.Message = "操作成功";
                if (rd.Result)
                {
                    // The numbering setting for PROCEEDS is advanced only when the save succeeded.
                    new BillNoFormulateBll(dbkey).UpdateSetting(Guid.Parse(manufacturersId), BillType.PROCEEDS);

                }
                
                // Notifications run in their own try. An exception there returns rd as it stands,
                // so a notification failure changes neither Result nor Message.
                try
                {
                    if (rd.Result)
                    {
                        // Only charges notify the customer, by SMS, by in-app notice and by WeChat
                        // template message. The key/value map passes PaymentNo into the message
                        // templates.
                        if (flag == "add")
                        {
                            SMSBll smsBll = new SMSBll(dbkey);
                            BillNoticeBll bllNoticeBll = new BillNoticeBll(dbkey);
                            WXTemplateBll wxTemplateBll = new WXTemplateBll(dbkey);
                            Dictionary<string, string> keyValues = new Dictionary<string, string>();
                            keyValues.Add("PaymentNo", proceedsData.PaymentNo);
                            smsBll.RechargeSendSMS(customerData.ManufacturersId, customerData.ParentId, customerData.Id, keyValues);
                            bllNoticeBll.RechargeAddNotice(customerData.ManufacturersId, customerData.ParentId, Transform.TransGuid(sysUserId), customerData.Id, proceedsData.Id, keyValues);
                            wxTemplateBll.RechargeSendTemplateMsg_Cu(customerData.ManufacturersId, customerData.ParentId, customerData.Id, proceedsData);
                        }
                    }
                }
                catch (Exception) { return JsonConvert.SerializeObject(rd); }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Any exception before the notification block reports "operation failed" after the
                // exception handler has recorded it.
                rd.Message = "操作失败";
            }

            return JsonConvert.SerializeObject(rd);
        }

        /// <summary>
        /// 上游
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="oldOrderId"></param>
        /// <param name="newOrderId"></param>
        /// <param name="sysUserId"></param>
        /// <param name="receiveAddressId"></param>
        /// <param name="orderDetailJson"></param>
        /// <param name="giftJson"></param>
        /// <param name="userType"></param>
        /// <param name="orderCreateSoure"></param>
        /// <param name="unitListJson"></param>
        /// <param name="reamrk"></param>
        /// <param name="couPonid"></param>
        string ICustomerOrder.addParentOrder(string dbkey, string oldOrderId, string newOrderId, string sysUserId, string receiveAddressId,
            string orderDetailJson, string giftJson, int userType, int orderCreateSoure, string unitListJson, string reamrk, string couPonid)
        {
            // model only holds the product lines parsed from orderDetailJson and is never saved
            // itself.
            Model.OrderData model = new Model.OrderData();
            ReturnData rd = new ReturnData();
            rd.Message = "生成订单失败";

            Account account = new Account();
            //检测该用户是否有该权限
            bool isHaveOpPower = account.isCheckPower(dbkey, sysUserId, (int)PowerType.WEB_APP_GET_PARENT_ORDER);
            if (!isHaveOpPower)
            {
                rd.Message = "没有该操作权限";
                return JsonConvert.SerializeObject(rd);
            }

            BillNoFormulateBll billNoFormulateBll = new BillNoFormulateBll(dbkey);//生成订单
            Model.CustomerData customerData = new Model.CustomerData();
            model.ProductDetailList = new List<Model.Order_product_mid>();

            List<Model.UnitData> unitList = new List<Model.UnitData>();

            // account2 is the creator text stored on the new order and in the operation log.
            string account2 = new SystemService().GetAccount(dbkey, Guid.Parse(sysUserId), userType);
            Model.OrderData oldOrder = new OrderDataBll(dbkey).GetModel(long.Parse(oldOrderId));

            try
            {
                // The source order must exist and have Release set. Otherwise the generic "order
                // creation failed" message is returned.
                if (oldOrder != null && oldOrder.Release)
                {
                    // A cancelled source order cannot be forwarded upstream.
                    if (oldOrder.OrderState == (int)OrderState.CANCEL)
                    {
                        rd.Message = "订单已作废，不能生成上游订单";
                        return JsonConvert.SerializeObject(rd);
                    }

                    // The customer record is looked up by the old order's ManufacturersId, i.e.
                    // the downstream seller as a customer of its parent. Its ParentId becomes the
                    // new order's manufacturer and its Id becomes the new order's customer.
                    customerData = new CustomerDataBll(dbkey).GetModel(oldOrder.ManufacturersId);
                    if (customerData == null)
                    {
                        rd.Message = "上游客户信息不存在，请确认您是否在上级的客户列表中";
                        return JsonConvert.SerializeObject(rd);
                    }

                    // The receive address is validated here and also stored by id on the new
                    // order.
                    var receiveAddressModel = new ReceiveAddressDataBll(dbkey).GetModel(long.Parse(receiveAddressId));
                    if (receiveAddressModel == null)
                    {
                        rd.Message = "收货地址不存在或被删除，请重新设置收货地址";
                        return JsonConvert.SerializeObject(rd);
                    }

                    if (!string.IsNullOrEmpty(orderDetailJson))
                    {
                        model.ProductDetailList = JsonConvert.DeserializeObject<List<Model.Order_product_mid>>(orderDetailJson);
                    }
                    // An absent detail string, a JSON "null" or an empty array all end with the
                    // "no product information" message.
                    if (model.ProductDetailList == null || model.ProductDetailList.Count == 0)
                    {
                        rd.Message = "无商品信息";
                        return JsonConvert.SerializeObject(rd);
                    }
                    // Unit definitions are optional. Without them no line matches a unit, and the
                    // min/max quantity checks are skipped.
                    if (!string.IsNullOrEmpty(unitListJson))
                        unitList = JsonConvert.DeserializeObject<List<Model.UnitData>>(unitListJson);

                    List<GiftData> giftList = new List<GiftData>();
                    // A gift JSON that fails to parse does not abort the order. giftList becomes
                    // null and is passed on to OrderDataConfimSubmit as is.
                    try
                    {
                        if (!string.IsNullOrEmpty(giftJson))
                        {
                            giftList = JsonConvert.DeserializeObject<List<GiftData>>(giftJson);
                        }
                    }
                    catch (Exception ex)
                    {
                        giftList = null;
                    }

                    // Activity power requires the customer's ManufacturersId to equal its ParentId
                    // and the CREATE_ACTIVITY attribute power. Only then are the old order's lines
                    // loaded so their WId can be copied.
                    bool isHaveActivityPower = customerData.ManufacturersId == customerData.ParentId && new AccountBll().NonStandardCheckPower(customerData.ManufacturersId, (long)AttributePowerType.CREATE_ACTIVITY) ? true : false;
                    IList<Model.Order_product_mid> mOrderDetailList = isHaveActivityPower ? new OrderProductDetailBll(dbkey).GetModelListBySQL(string.Format("select *  FROM Order_product_mid where OrderId = {0}", long.Parse(oldOrderId))) : new List<Model.Order_product_mid>();
                    // This flag decides whether per-unit loading fees are taken from the product
                    // record instead of the client's values.
                    bool AccountLoadingFee = new AccountBll().IsLoadingFeePower(customerData.ManufacturersId, customerData.ParentId);
                    Model.StaffData staffData = new BLL.StaffData(dbkey).GetModel(customerData.StaffId);

                    // The new order starts as a to-do, uncollected order with empty OrderNo and
                    // zero price fields. It is flagged as a changed order created upstream from a
                    // reservation.
                    Model.OrderData neworderData = new Model.OrderData()
                    {
                        Id = Comm.Transform.TransInt64(newOrderId),
                        ManufacturersId = customerData.ParentId,
                        CustomerId = customerData.Id,
                        CreateTime = DateTime.Now,
                        OrderNo = string.Empty,
                        PaymentState = (int)PaymentState.UNCOLLECTED,

                        PrivilegePrice = 0,
                        ReceiveTime = oldOrder.ReceiveTime,
                        OrderState = (int)OrderState.TODO,
                        Release = true,
                        OrderSource = (int)OrderSource.上游创建预约订单,

                        SalesId = customerData.StaffId,
                        SalesName = staffData != null ? staffData.Name : string.Empty,
                        Creater = account2,//创建人是下级客户编码拼手机号
                        NewSumPrice = 0,
                        SpecialPrice = 0,
                        IsChangeOrder = true,

                        ReceiveAddressId = Comm.Transform.TransInt64(receiveAddressId),
                        Remark = reamrk,
                        IsChangeLoadingFee = false,
                        LoadingFeePrice = 0
                    };
                    // When the supplied newOrderId converts to 0, a random id is generated
                    // instead.
                    if (neworderData.Id == 0) neworderData.Id = Comm.GetRandomId.CreateModelId();

                    // loginData presents the customer, as staff type, as the acting party that
                    // OrderDataConfimSubmit receives.
                    LoginData loginData = new LoginData();
                    loginData.ParentId = customerData.ParentId;
                    loginData.ManufacturersId = customerData.ManufacturersId;
                    loginData.Type = (int)WebLogType.Staff;//后台操作者
                    loginData.Id = customerData.Id;//当前的登录人


                    //tb_order_product返回对象
                    List<Model.OutputData> outputDataList = new List<Model.OutputData>();

                    Model.Product_customer_mid product_Customer_Mid = null;
                    ProductDataBll productDataBll = new ProductDataBll(dbkey);
                    List<Model.Order_product_mid> order_product_DataList = new List<Model.Order_product_mid>();


                    Model.UnitData unitData = new Model.UnitData();

                    //返回的商品Model
                    Model.ProductData productData = new Model.ProductData();

                    // num is the 1-based line position used by the second loop. isOrderCountOk
                    // turns false at the first quantity violation.
                    int num = 0;
                    bool isOrderCountOk = true;
                    // All lines are validated before any are built, so one out-of-range line
                    // rejects the whole order.
                    for (int i = 0; i < model.ProductDetailList.Count; i++)
                    {
                        decimal UnitCount = model.ProductDetailList[i].UnitCount;
                        // A unit definition matches on the product id compared as a string and on
                        // the unit id. FirstOrDefault returns null when nothing matches.
                        unitData = unitList.Where(p => p.ProductId == model.ProductDetailList[i].ProductId.ToString() && p.Id == model.ProductDetailList[i].UnitId).FirstOrDefault();
                        // A Conversion of 0 is treated as 1, so the base quantity equals
                        // UnitCount.
                        decimal Conversion = model.ProductDetailList[i].Conversion == 0 ? 1 : model.ProductDetailList[i].Conversion;

                        productData = new ProductDataBll(dbkey).GetModel(model.ProductDetailList[i].ProductId);

                        if (unitData != null)
                        {
                            // The count is measured in base units, e.g. 3 boxes with Conversion 12
                            // gives 36.
                            decimal count = (UnitCount * Conversion);
                            // The minimum applies only when both the count and MinOrderCount are
                            // positive. For multi-unit lines the message converts the limit back
                            // into the chosen unit, e.g. MinOrderCount 24 with unitData.Conversion
                            // 12 shows 2, rounded to two decimals away from zero.
                            if (count > 0 && count < unitData.MinOrderCount && unitData.MinOrderCount > 0)
                            {
                                if (Conversion > 1)
                                {
                                    rd.Message = "商品:" + productData.Name + "订购量不能小于起订量最小值:" + Math.Round(unitData.MinOrderCount / unitData.Conversion, 2, MidpointRounding.AwayFromZero) + unitData.Name;
                                }
                                else
                                {
                                    rd.Message = "商品:" + productData.Name + "订购量不能小于起订量最小值:" + unitData.MinOrderCount + unitData.Name;
                                }

                                isOrderCountOk = false;
                                break;
                            }
                            // The maximum follows the same rule. A MaxOrderCount of 0 means no
                            // upper limit is enforced.
                            if (count > 0 && count > unitData.MaxOrderCount && unitData.MaxOrderCount > 0)
                            {
                                if (Conversion > 1)
                                {
                                    rd.Message = "商品:" + productData.Name + "订购量不能大于限定量最大值:" + Math.Round(unitData.MaxOrderCount / unitData.Conversion, 2, MidpointRounding.AwayFromZero) + unitData.Name;
                                }
                                else
                                {
                                    rd.Message = "商品:" + productData.Name + "订购量不能大于限定量最大值:" + unitData.MaxOrderCount + unitData.Name;
                                }
                                isOrderCountOk = false;
                                break;
                            }
                        }

                        // The loading fee is picked by matching the line's unit against the
                        // product's base unit, Unit1 and Unit2 in that order. A later match
                        // overwrites an earlier one, and an unmatched unit keeps the value the
                        // client sent.
                        if (AccountLoadingFee)
                        {
                            if (model.ProductDetailList[i].UnitId == productData.UnitId)
                            {
                                model.ProductDetailList[i].UnitLoadingFee = productData.LoadingFee;
                            }
                            if (model.ProductDetailList[i].UnitId == productData.Unit1Id)
                            {
                                model.ProductDetailList[i].UnitLoadingFee = productData.LoadingFee1;
                            }
                            if (model.ProductDetailList[i].UnitId == productData.Unit2Id)
                            {
                                model.ProductDetailList[i].UnitLoadingFee = productData.LoadingFee2;
                            }
                        }
                    }

                    if (!isOrderCountOk)
                    {
                        rd.Result = false;
                        return JsonConvert.SerializeObject(rd);
                    }

                    #region 促销与立减活动

                    // Promotion and activity prices for all product ids are fetched in a single
                    // call, then looked up per line below.
                    var productMarketCostPrice = productDataBll.GetProductMarketCostOrderPrice(customerData.ManufacturersId, customerData.ParentId, customerData.Id, model.ProductDetailList.Select(p => p.ProductId).ToList());

                    #endregion

                    #region Order_product_mid包装
                    for (int i = 0; i < model.ProductDetailList.Count; i++)
                    {
                        num++;
                        Model.Order_product_mid tbOrderDetailModel = new Model.Order_product_mid();
                        string UnitName = model.ProductDetailList[i].UnitName;
                        unitData = unitList.Where(p => p.ProductId == model.ProductDetailList[i].ProductId.ToString() && p.Id == model.ProductDetailList[i].UnitId).FirstOrDefault();
                        long UnitId = model.ProductDetailList[i].UnitId;
                        decimal UnitCount = model.ProductDetailList[i].UnitCount;
                        decimal Conversion = model.ProductDetailList[i].Conversion == 0 ? 1 : model.ProductDetailList[i].Conversion;
                        decimal price = 0;

                        // The price priority is the customer-specific price, then the market
                        // activity price, then the product's MarketPrice. The chosen price is
                        // rounded to two decimals.
                        product_Customer_Mid = productDataBll.GetProduct_SpecificCustomer(customerData.Id.ToString(), model.ProductDetailList[i].ProductId.ToString(), customerData.ParentId.ToString());


                        if (product_Customer_Mid != null)
                        {
                            price = product_Customer_Mid.OrderPrice;
                        }
                        else
                        {
                            var marketActivityInfo = productMarketCostPrice.FirstOrDefault(p => p.ProductId == model.ProductDetailList[i].ProductId);
                                if (marketActivityInfo != null)
                                {
                                    price = marketActivityInfo.OrderPrice;
                                }
                                else
                                {
                                    price = productDataBll.GetModel(model.ProductDetailList[i].ProductId).MarketPrice;
                                }
                        }

                        // OrderCount is stored in base units (UnitCount × Conversion), and
                        // UnitCount and Conversion are kept alongside it.
                        tbOrderDetailModel = new Model.Order_product_mid()
                        {
                            Id = GetRandomId.CreateModelId(),
                            OrderId = neworderData.Id,
                            ProductId = long.Parse(model.ProductDetailList[i].ProductId.ToString()),
                            Price = Transform.Round(price, 2),
                            OrderCount = UnitCount * Conversion,
                            Remark = model.ProductDetailList[i].Remark,
                            CustomSpecs = model.ProductDetailList[i].CustomSpecs,

                            OrderIndex = num,
                            UnitCount = UnitCount,//套数
                            Conversion = Conversion,//规格
                            UnitId = UnitId,
                            SalesPresellId = 0,
                            IsUpdatePrice = false,
                            Release = true,
                            UnitLoadingFee = model.ProductDetailList[i].UnitLoadingFee,
                        };

                        // With activity power, the WId is copied from the first old-order line
                        // with the same product. A positive WId marks the line as ActivityTpye 3.
                        if (isHaveActivityPower)
                        {
                            var mOrderInfo = mOrderDetailList.Where(p => p.ProductId == model.ProductDetailList[i].ProductId).FirstOrDefault();
                            if (mOrderInfo != null)
                            {
                                tbOrderDetailModel.WId = mOrderInfo.WId;
                                if (tbOrderDetailModel.WId > 0)
                                {
                                    tbOrderDetailModel.ActivityTpye = 3;//预约间接生成订单
                                }
                            }
                        }

                        order_product_DataList.Add(tbOrderDetailModel);
                    }

                    #endregion


                    #region Ta_output包装
                    // One non-gift output row is built per order line, with the same base-unit
                    // count and a 1-based index.
                    int index = 0;
                    for (int i = 0; i < order_product_DataList.Count; i++)
                    {
                        index++;
                        Model.OutputData outputModel = new Model.OutputData()
                        {
                            Id = GetRandomId.CreateModelId(),
                            OrderId = neworderData.Id,
                            ProductId = order_product_DataList[i].ProductId,
                            OrderCount = order_product_DataList[i].OrderCount,//(不包含联合促销数)
                            IsGift = false,
                            Release = true,
                            OrderIndex = index
                        };
                        outputDataList.Add(outputModel);
                    }

                    #endregion


                    #region 不用考虑进COM的订单交易，直接生成BILL，原来的方法只是COM暂存，并没有onmyway
                    Model.OrderData newOrder = null;
                    // Submission happens only when there are lines and outputs. The call receives
                    // the order, its lines, the outputs, loginData, giftList and the coupon id.
                    if (model.ProductDetailList != null && model.ProductDetailList.Count > 0 && outputDataList != null && outputDataList.Count > 0 && neworderData != null)
                    {
                        newOrder = new OrderDataBll(dbkey).OrderDataConfimSubmit(neworderData, order_product_DataList, outputDataList, loginData, giftList, 0, false, couPonid);
                    }
                    #endregion
                    // The outcome is taken from the Release flag of the order returned by the
                    // submit.
                    rd.Result = newOrder.Release;
                    if (newOrder.Release)
                    {
                        // The old order's ChangeOrderQty is incremented, with a NULL value treated
                        // as 0.
                        new OrderDataBll(dbkey).Update("ChangeOrderQty=ISNULL(ChangeOrderQty,0)+1", string.Format("Id={0}", oldOrder.Id));

                        BLL.AttachmentDataTemp AddataBll = new BLL.AttachmentDataTemp(dbkey);
                        BLL.AttachmentData adb = new BLL.AttachmentData(dbkey);
                        // Temporary attachments filed under the new order id are copied into
                        // permanent AttachmentData rows. Each temporary row is deleted after it is
                        // copied.
                        List<Model.AttachmentDataTemp> imgList = AddataBll.GetModelList(string.Format(" ItemId='{0}'", newOrder.Id));
                        if (imgList != null && imgList.Count > 0)
                        {
                            for (int i = 0; i < imgList.Count; i++)
                            {
                                Model.AttachmentData ad = new Model.AttachmentData();
                                ad.Id = GetRandomId.CreateModelId();
                                ad.ItemId = long.Parse(imgList[i].ItemId);
                                ad.SaveName = imgList[i].SaveName;
                                ad.ManufacturersId = imgList[i].ManufacturersId;
                                ad.OldName = imgList[i].OldName;
                                ad.Size = imgList[i].Size;
                                ad.Category = Convert.ToInt32(imgList[i].Category);
                                ad.Release = true;
                                adb.Add(ad);
                                AddataBll.DeleteByWhere(string.Format("[ItemId]='{0}'", imgList[i].ItemId));
                            }
                        }
                        rd.Message = "提交成功，请登录到订货端查看订单详情";
                        rd.ReturnObj = newOrder;

                        // The log and notifications are in their own try. A failure here is
                        // recorded by the exception handler but leaves Result true and the success
                        // message set.
                        try
                        {
                            SMSBll smsBll = new SMSBll(dbkey);
                            BillNoticeBll bllNoticeBll = new BillNoticeBll(dbkey);
                            WXTemplateBll wxTemplateBll = new WXTemplateBll(dbkey);
                            BillOperationLogBll logBll = new BillOperationLogBll(dbkey);
                            string logCont = string.Empty;
                            string url = HttpContext.Current.Request.RawUrl.ToString();
                            // The new order gets an add log entry, an SMS, an in-app notice, and
                            // two WeChat staff messages, one for a parent order add and one for an
                            // agent order add.
                            logBll.AddBillOperationLog(neworderData.ManufacturersId, neworderData.CustomerId, neworderData.Id, BillType.SALES_ORDER, BillOpType.OP_ADD, "CustomerOrderService", account2, url, "移动端创建订单(上游订单)");
                            smsBll.OrderSendSMS_C(customerData.ManufacturersId, customerData.ParentId, SMSType.SMSToOneAfterCustomerOrder.ToString(), neworderData);
                            bllNoticeBll.OrderAddNotice_C(customerData.ManufacturersId, customerData.ParentId, customerData.Id, SMSType.SMSToOneAfterCustomerOrder.ToString(), neworderData);
                            wxTemplateBll.OrderSendTemplateMsg_Staff(customerData.ManufacturersId, customerData.ParentId, neworderData, WXTemplateMsgType.OrderAdd_parent);
                            wxTemplateBll.OrderSendTemplateMsg_Staff(customerData.ManufacturersId, customerData.ParentId, neworderData, WXTemplateMsgType.OrderAgentAdd);
                        }
                        catch (Exception ex) { ExceptionHandler.HandleException(ex); }

                    }
                }
                else
                {
                    // This branch covers a missing source order or one without Release set.
                    rd.Message = "生成订单失败";
                }
            }
            catch (Exception ex)
            {
                // Any other exception resets Result to false and returns the generic failure
                // message.
                ExceptionHandler.HandleException(ex);
                rd.Result = false;
                rd.Message = "生成订单失败";
            }

            return JsonConvert.SerializeObject(rd);
        }
    }

}
