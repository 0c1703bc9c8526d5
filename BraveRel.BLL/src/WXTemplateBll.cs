/*
 * Sends WeChat official-account template messages and mini-program subscribe messages for order,
 * payment, recharge, registration, franchise, distribution, coupon, supplier product audit and
 * live broadcast events. Each public sender reads the short template number (index 0) and a
 * display name (index 1) from the '|'-separated description of WXTemplateMsgType. It then loads
 * the customer, staff or supplier records, checks the per-event switches through CheckSend or
 * CheckSendForSupplier, resolves each recipient's openid and fills a string array of field values.
 * That array goes to SendTemplateMsg, SendTemplateMsgWithRecord or SendSubscribeTemplateMsg. These
 * resolve the public account or mini program, obtain an access token, and turn the short number
 * into an account-specific template id through GetTemplateId or GetSubscribeTemplateId, which keep
 * that mapping in the WXTemplate table. Most methods report failure in a ReturnData and the text
 * log instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.WeixinSDK.Helpers;
using BraveRel.WeixinSDK.Api;
using BraveRel.WeixinSDK.Entities;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 数据层：模板消息数据操作处理
    /// </summary>
    public class WXTemplateBll : WXTemplate
    {
        /// <summary>
        /// Database key handed to every helper Bll these methods create, so all lookups and writes
        /// go to the same database as this instance; it is an empty string when the parameterless
        /// constructor is used.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Data access object used by GetTemplateId to insert a newly fetched official-account
        /// template row; the subscribe-message paths write through the inherited Save instead.
        /// </summary>
        private BraveRel.DAL.WXTemplate dal;

        /// <summary>
        /// Parameterless form: helpers are created with an empty key, and the base class keeps its
        /// own default.
        /// </summary>
        public WXTemplateBll()
        {
            _dbName = "";
            dal = new BraveRel.DAL.WXTemplate();
        }

        /// <summary>
        /// The key goes to the base class too, so the inherited GetModel and Save used for the
        /// template cache read the same database as the helper Blls built from _dbName.
        /// </summary>
        public WXTemplateBll(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
            dal = new BraveRel.DAL.WXTemplate(dbkey);
        }

        /// <summary>
        /// 转义SQL条件中的字符串值
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted literal of a
            // hand-built where clause, for example O'Neil becomes O''Neil; null is passed through
            // unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取模板ID（如果从数据库中获取不到，自动从微信上获取并添加到微信公众帐号和数据库中）
        /// </summary>
        /// <param name="authorizer_access_token">授权方令牌</param>
        /// <param name="template_id_short">模板库中模板的编号，有“TM**”和“OPENTMTM**”等形式</param>
        /// <param name="manufacturersId">厂商ID</param>
        /// <returns></returns>
        public string GetTemplateId(string authorizer_access_token, string appId, string template_id_short, Guid manufacturersId)
        {
            // Result stays empty unless the cached row or the WeChat call yields an id; callers
            // treat an empty string as "template id could not be obtained".
            string template_id = string.Empty;
            TemplateMsgApi templateMsgApi = new TemplateMsgApi();
            //先从数据库中查找模板编号
            string strWhere = string.Format("[AppId] = '{0}' and [Template_id_short] = '{1}'", SqlSafe(appId), SqlSafe(template_id_short));
            // Uses the inherited GetModel, i.e. the WXTemplate table of the database chosen in the
            // constructor.
            BraveRel.Model.WXTemplate templateModel = GetModel(strWhere);
            // A row whose Template_id is empty counts as missing and falls through to the WeChat
            // call, which then inserts another row.
            if (templateModel != null && !string.IsNullOrEmpty(templateModel.Template_id))
            {
                // Cache hit: no WeChat request is made and nothing is written.
                template_id = templateModel.Template_id;
            }
            else
            {
                //获取template_id,如果还没有添加,获取后会自动添加到公众微信号列表中
                template_id = templateMsgApi.GetTemplateID(authorizer_access_token, template_id_short);
                // Returning empty here skips the insert, so the next call for the same account and
                // short number asks WeChat again.
                if (string.IsNullOrEmpty(template_id)) return string.Empty;

                #region 记录模板的内容（在获取Template_id时必须成功，如果没有成功，表示当前的公众号没有接入模板消息）
                // The full private template list is fetched only to store the matching template's
                // content alongside the id.
                var allTemplate = templateMsgApi.GetAllPrivateTemplate(authorizer_access_token);
                // Single throws unless exactly one entry in the list has the returned id;
                // GetTemplateId has no catch of its own, so that exception reaches the caller's
                // handler and no row is stored.
                var tmodel = allTemplate.template_list.Single(x => x.template_id == template_id);
                WeixinSDK.Helpers.SerializerHelper helper = new WeixinSDK.Helpers.SerializerHelper();
                // Template_type 1 marks official-account template rows; GetSubscribeTemplateId and
                // GetSubscribeMessageTemplateList store 2 for mini-program subscribe templates.
                // SendTemplateMsg passes its affidataId as manufacturersId here.
                templateModel = new BraveRel.Model.WXTemplate()
                {
                    ManufacturersId = manufacturersId,
                    AppId = appId,
                    Template_id = template_id,
                    Template_id_short = template_id_short,
                    Template_type = 1,
                    TemplateContent = helper.GetJsonString(tmodel),
                    CreateTime = DateTime.Now
                };
                // After this insert, later calls with the same AppId and short number are answered
                // from the cache at the top.
                dal.Add(templateModel);
                #endregion
            }
            return template_id;
        }

        /// <summary>
        /// 订单发货发送微信消息给供应商（订单的通知）
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="orderItem"></param>
        /// <param name="template_type"></param>
        /// <returns></returns>
        public ReturnData OrderSendTemplateMsg_Supplier(Guid manufacturersId, Guid affidataId, Model.SupplierOrder orderItem, BraveRel.Model.Enum.WXTemplateMsgType template_type)
        {
            // Starts as success; paths that only log (no bound openid, unsupported message type)
            // and the outcome of SendTemplateMsg leave it true.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;
            try
            {
                AuthorizedInfoBll bll = new AuthorizedInfoBll(_dbName);
                ProductDataBll pbll = new ProductDataBll(_dbName);
                SupplierBll supplierbll = new SupplierBll(_dbName);

                // The description is expected as "short number|display name"; with no '|' the
                // index 1 lookup throws and the outer catch turns it into a failed result.
                string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                string[] EnumNames = EnumName.Split('|');
                string template_id_short = EnumNames[0];
                string PointName = EnumNames[1];
                // The log banner is written before any validation, so even rejected calls leave
                // the event name in the log.
                FileLogHelper.LogToTxt("===================" + PointName + "后，将通知对应供应商==================");

                // An order that is null or has a non-positive Id is rejected before any database
                // lookup.
                if (orderItem == null || orderItem.Id <= 0)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("厂家ID：{0} ，所属ID：{1}，微信模板消息推送失败(失败原因：订单信息有误)", manufacturersId, affidataId);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                string ordercode = orderItem.SupplierOrderNo;
                Guid supplierId = orderItem.SupplierId;
                // The supplier is looked up by the order's SupplierId; a missing row or an empty
                // Guid ends the call as a failure.
                Model.Supplier supplierModel = supplierbll.GetModel(supplierId);
                if (supplierModel == null || supplierModel.Id == System.Guid.Empty)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("订单号：{0} 微信模板消息推送失败(失败原因：该订单的供应商不能为空)", ordercode);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                // Supplier messages use the supplier-scoped switch only; the manufacturer-wide
                // AllowSendWXTemplate switch that CheckSend reads is not consulted here.
                ReturnData CheckSendReturnData = CheckSendForSupplier(manufacturersId, supplierId, template_type);
                if (CheckSendReturnData.Result == false)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("订单号：{0},{1}", ordercode, CheckSendReturnData.Message);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                // Only the first product name of the order is shown, and the message appends "等"
                // to it.
                string productname = pbll.GetFirstSuppilerOrderProductName(orderItem.Id);
                // Supplier messages carry no jump link.
                string url = string.Empty;

                // Openid under which the supplier is bound to the public account; an empty value
                // means only a log line and a successful result.
                string openid = bll.GetAuthorizeSupplierOpenId(supplierId);
                if (!string.IsNullOrEmpty(openid))
                {
                    // Positions used by the switch: 0 supplier name, 1 order creation time, 2
                    // first product name, 3 supplier order number.
                    string[] senddata = new string[] { supplierModel.SupplierName, orderItem.CreateTime.ToString(), productname, ordercode };
                    string[] msgdata = null;
                    // Only SMSToSupplierAfterCustomerOrder fills msgdata; any other type leaves it
                    // null and is logged as a data-format failure.
                    switch (template_type)
                    {
                        //订单接收处理------------
                        case WXTemplateMsgType.SMSToSupplierAfterCustomerOrder:
                            // Five template fields: greeting with the supplier name, creation
                            // time, product name plus "等", order number and an empty remark.
                            msgdata = new string[] { string.Format("{0}，接到新订单啦", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], string.Empty };
                            break;
                    }
                    if (msgdata != null)
                    {
                        // The return value of SendTemplateMsg is not used, so rtn reports success
                        // even when WeChat rejects the message.
                        SendTemplateMsg(manufacturersId, affidataId, openid, template_id_short, url, msgdata, string.Format("订单号：{0} 消息类型：{1} ", ordercode, template_type.ToString()));
                    }
                    else
                    {
                        FileLogHelper.LogToTxt(string.Format("订单号：{0} 消息类型：{1}微信模板消息通知对应供应商失败(失败原因：消息的数据格式有误)", ordercode, template_type.ToString()));
                    }
                }
                else
                {
                    FileLogHelper.LogToTxt(string.Format("订单号：{0} 消息类型：{1}微信模板消息通知对应员工失败(失败原因：ID为{2}供应商未绑定微信)", ordercode, template_type.ToString(), supplierId));
                }
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                // Any exception in the method body ends here; the result is a failure with the
                // supplier order number and type in the message.
                rtn.Message = string.Format("订单号：{0} 消息类型：{1} 发送微信消息出现异常", orderItem.SupplierOrderNo, template_type.ToString());
                ExceptionHandler.HandleException(ex.Message + ex.StackTrace.ToString());
                FileLogHelper.LogToTxt(rtn.Message + ":" + ex.Message + ex.StackTrace.ToString());
            }
            return rtn;
        }

        /// <summary>
        /// 审核商品发送微信推送(供应端)
        /// </summary>
        /// <returns></returns>
        public ReturnData AuditProductSendTemplateMsg_Supplier(Guid manufacturersId, Guid affidataId, List<long> proIdList, bool isPutaway, string auditremark)
        {
            // Starts as success; per-product failures inside the loop are only logged and never
            // change it.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;

            // isPutaway true selects the "audit passed" message, false the "audit failed" one;
            // both map to supplier switch codes in GetOrderSendCode.
            WXTemplateMsgType template_type = isPutaway ? WXTemplateMsgType.SMSToSupplierAfterAuditProductSuccess : WXTemplateMsgType.SMSToSupplierAfterAuditProductFail;
            try
            {
                // A null or empty id list returns success without logging or touching the
                // database.
                if (proIdList == null || proIdList.Count == 0) return rtn;
                AuthorizedInfoBll bll = new AuthorizedInfoBll(_dbName);
                SupplierProductBll productBll = new SupplierProductBll(_dbName);
                SupplierBll supplierbll = new SupplierBll(_dbName);

                // Ids are joined into a numeric IN list, for example ids 3 and 7 give " Id in
                // (3,7)".
                List<Model.SupplierProduct> proList = productBll.GetModelList(" Id in (" + string.Join(",", proIdList) + ")");
                string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                string[] EnumNames = EnumName.Split('|');
                string template_id_short = EnumNames[0];
                string PointName = EnumNames[1];
                FileLogHelper.LogToTxt("===================" + PointName + "后，将通知对应供应商==================");

                // Each product's CustomerId is treated as its supplier id; the ids are quoted and
                // de-duplicated, e.g. two products of one supplier give a single "'guid'" entry.
                List<string> supplierIdStrList = proList.Select(x => "'" + x.CustomerId + "'").Distinct().ToList();
                // No matching products means no suppliers to notify, so success is returned.
                if (supplierIdStrList.Count == 0) return rtn;
                // All suppliers are loaded in one query and then matched in memory per product.
                List<Model.Supplier> supplierList = supplierbll.GetModelList(" Id in (" + string.Join(",", supplierIdStrList) + ")");
                // Each product gets its own try block, so one failing product does not stop
                // messages for the rest.
                foreach (Model.SupplierProduct pro in proList)
                {
                    try
                    {
                        long productId = pro.Id;
                        string productname = pro.Name;
                        Guid SupplierId = pro.CustomerId;
                        // Matching is done in memory against the supplier list loaded above; a
                        // product whose supplier row is absent is skipped without logging.
                        Model.Supplier supplierModel = supplierList.Where(x => x.Id == SupplierId).FirstOrDefault();
                        if (supplierModel == null) continue;
                        // The supplier switch is checked once per product, so a supplier with
                        // several products is checked several times with the same answer.
                        ReturnData CheckSendReturnData = CheckSendForSupplier(manufacturersId, SupplierId, template_type);
                        if (CheckSendReturnData.Result == false)
                        {
                            FileLogHelper.LogToTxt(string.Format("商品【{0}】：{1} 消息类型：{2} 微信模板消息通知对应供应商失败(失败原因：供应商未开启发送微信消息)", productname, productId, template_type.ToString()));
                            continue;
                        }
                        
                        string url = string.Empty;

                        // Openid lookup is per supplier id, repeated for each of that supplier's
                        // products, and each product produces its own message.
                        string openid = bll.GetAuthorizeSupplierOpenId(SupplierId);
                        if (!string.IsNullOrEmpty(openid))
                        {
                            // Positions: 0 supplier name, 1 product name; only index 1 goes into
                            // the fields.
                            string[] senddata = new string[] { supplierModel.SupplierName, productname };
                            string[] msgdata = null;
                            switch (template_type)
                            {
                                case WXTemplateMsgType.SMSToSupplierAfterAuditProductSuccess:
                                    // Passed audit: fixed text, product name, current time in
                                    // Chinese year-month-day-hour-minute format, empty remark.
                                    msgdata = new string[] { "您的商品通过审核了。", senddata[1], Transform.TimeToString(DateTime.Now, TimeTransCategory.YearMonthDayHourMinuteChinese), string.Empty };
                                    break;
                                case WXTemplateMsgType.SMSToSupplierAfterAuditProductFail:
                                    // Failed audit: fixed text, product name, the caller's audit
                                    // remark as the third field, empty remark.
                                    msgdata = new string[] { "您的商品没有通过审核哦，麻烦您尽快去修改。", senddata[1], auditremark, string.Empty };
                                    break;
                            }
                            if (msgdata != null)
                            {
                                // Send result is ignored; the per-product log context names the
                                // product and its id.
                                SendTemplateMsg(manufacturersId, affidataId, openid, template_id_short, url, msgdata, string.Format("商品【{0}】：{1} 消息类型：{2} ", productname, productId, template_type.ToString()));
                            }
                            else
                            {
                                FileLogHelper.LogToTxt(string.Format("商品【{0}】：{1} 消息类型：{2}微信模板消息通知对应供应商失败(失败原因：消息的数据格式有误)", productname, productId, template_type.ToString()));
                            }
                        }
                        else
                        {
                            FileLogHelper.LogToTxt(string.Format("商品【{0}】：{1} 消息类型：{2}微信模板消息通知对应员工失败(失败原因：ID为{3}供应商未绑定微信)", productname, productId, template_type.ToString(), SupplierId));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Per-product failure: logged with the product name and id, and the loop
                        // moves on to the next product.
                        string logMsg = string.Format("商品【{0}】：{1} 消息类型：{2} 发送微信消息出现异常", pro.Name, pro.Id, template_type.ToString());
                        ExceptionHandler.HandleException(ex.Message + ex.StackTrace.ToString());
                        FileLogHelper.LogToTxt(logMsg + ":" + ex.Message + ex.StackTrace.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Only failures outside the product loop, such as the product or supplier queries,
                // mark the whole call as failed.
                rtn.Result = false;
                rtn.Message = string.Format("消息类型：{0} 发送微信消息出现异常", template_type.ToString());
                ExceptionHandler.HandleException(ex.Message + ex.StackTrace.ToString());
                FileLogHelper.LogToTxt(rtn.Message + ":" + ex.Message + ex.StackTrace.ToString());
            }
            return rtn;
        }

        /// <summary>
        /// 订单发货发送微信消息给员工（订单的通知）
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="orderItem"></param>
        /// <param name="template_type"></param>
        /// <param name="item">订单相关用订单对象，付款相关的传入流水对象</param>
        /// <returns></returns>
        public ReturnData OrderSendTemplateMsg_Staff(Guid manufacturersId, Guid affidataId, Model.OrderData orderItem, BraveRel.Model.Enum.WXTemplateMsgType template_type, Model.ProceedsData item = null)
        {
            // Starts as success; the staff loop never changes it, so failures of individual sends
            // only appear in the log.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;
            try
            {
                AuthorizedInfoBll bll = new AuthorizedInfoBll(_dbName);
                ProductDataBll pbll = new ProductDataBll(_dbName);
                CustomerDataBll cusbll = new CustomerDataBll(_dbName);
                StaffDataBll staffbll = new StaffDataBll(_dbName);

                string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                string[] EnumNames = EnumName.Split('|');
                string template_id_short = EnumNames[0];
                string PointName = EnumNames[1];
                FileLogHelper.LogToTxt("===================" + PointName + "后，将通知对应员工==================");

                // Order validation happens after the log banner and before any switch check.
                if (orderItem == null || orderItem.Id <= 0)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("厂家ID：{0} ，所属ID：{1}，微信模板消息推送失败(失败原因：订单信息有误)", manufacturersId, affidataId);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                // canSendToStaffData records whether the switch for template_type itself is on;
                // canSendToOneStaffData is set only for the two "One" order and cancel types.
                bool canSendToStaffData = false;
                bool canSendToOneStaffData = false;
                //如果是客户下单或者客户取消订单就不用验证了,客户自己就可以接收到信息了
                ReturnData CheckSendReturnData = CheckSend(manufacturersId, affidataId, template_type);
                canSendToStaffData = CheckSendReturnData.Result;

                // For the "One" order and cancel types, the matching staff-wide switch also
                // decides whether to continue.
                if (template_type == WXTemplateMsgType.SMSToOneAfterCustomerOrder || template_type == WXTemplateMsgType.SMSToOneCancelOrder)
                {
                    // Placeholder only; both branches below replace it with a real check result.
                    ReturnData SendReturnData = new ReturnData() { Result = true };
                    if (template_type == WXTemplateMsgType.SMSToOneAfterCustomerOrder)
                    {
                        // SMSToOneAfterCustomerOrder is paired with SMSToStaffAfterCustomerOrder;
                        // SMSToOneCancelOrder with SMSToStaffCancelOrder.
                        SendReturnData = CheckSend(manufacturersId, affidataId, WXTemplateMsgType.SMSToStaffAfterCustomerOrder);
                    }
                    else
                    {
                        SendReturnData = CheckSend(manufacturersId, affidataId, WXTemplateMsgType.SMSToStaffCancelOrder);
                    }

                    // When true, the customer's own salesman and commissioner become recipients
                    // further down.
                    canSendToOneStaffData = SendReturnData.Result;

                    if (canSendToOneStaffData)
                    {
                        // Override: with the "One" switch off but the staff-wide switch on, the
                        // method still continues. Trace: One off, Staff on gives
                        // canSendToStaffData false and canSendToOneStaffData true, so only the
                        // customer's two staff members are targeted.
                        CheckSendReturnData.Result = true;
                    }
                }

                // Reached as false only when the requested type's switch is off and no staff-wide
                // switch overrode it.
                if (CheckSendReturnData.Result == false)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("订单号：{0},{1}", orderItem.OrderNo, CheckSendReturnData.Message);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                //所属ID
                Guid manufacturerId_order = orderItem.ManufacturersId;
                // The order's customer decides which staff are linked and which customer record is
                // used below.
                Guid customerId = orderItem.CustomerId;

                Model.CustomerData cusModel = cusbll.GetModel(customerId);

                // A missing customer ends the call for every type, including the payment types
                // that do not show order data.
                if (cusModel == null || cusModel.Id == System.Guid.Empty)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("订单号：{0} 微信模板消息推送失败(失败原因：该订单的客户不能为空)", orderItem.OrderNo);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                // Collects recipients from both sources below; duplicates by Id are avoided only
                // for the two customer-linked staff members.
                List<Model.StaffData> sendStaffList = new List<Model.StaffData>();

                // True only for the "One" order and cancel types whose staff-wide switch is on.
                if (canSendToOneStaffData)
                {
                    //指定客户
                    //发给客户所关联的业务员用户(注意：厂家客户的customer.ParentId=customer.ManufacturersId)
                    if (template_type == WXTemplateMsgType.SMSToOneAfterCustomerOrder || template_type == WXTemplateMsgType.SMSToOneCancelOrder)
                    {
                        // Salesman linked to the customer through StaffId; the Guid is formatted
                        // straight into the where clause.
                        Model.StaffData cusstaffmodel = staffbll.GetModel(string.Format(" Id='{0}'", cusModel.StaffId));

                        // Customer-service commissioner linked through StaffCommissionerId, loaded
                        // the same way as the salesman.
                        Model.StaffData cusStaffCommissionerModel = staffbll.GetModel(string.Format(" Id='{0}'", cusModel.StaffCommissionerId));

                        // When the type's own switch is off, these two people are the only
                        // possible recipients, so their absence is checked here.
                        if (!canSendToStaffData)
                        {
                            // Each flag marks one missing person; the method stops only if both
                            // are missing.
                            bool cusstaffflag = false;
                            bool cusstaffCommissionerflag = false;
                            if (cusstaffmodel == null || cusstaffmodel.Id == System.Guid.Empty)
                            {
                                // rtn.Result stays false from here on, even if the other person
                                // exists and the send goes ahead; the second missing-person
                                // message would overwrite this one.
                                rtn.Result = false;
                                rtn.Message = string.Format("订单号：{0} 消息类型：{1}，微信模板消息通知客户所属业务员失败(客户关联的业务员不能为空)", orderItem.OrderNo, template_type.ToString());
                                FileLogHelper.LogToTxt(rtn.Message);
                                cusstaffflag = true;
                            }
                            //发给客户专员(修改，有客服专员需要收到由客户下单的消息,但是没客服专员发一条消息给业务员)
                            if (cusStaffCommissionerModel == null || cusStaffCommissionerModel.Id == System.Guid.Empty)
                            {
                                rtn.Result = false;
                                rtn.Message = string.Format("订单号：{0} 消息类型：{1}微信模板消息通知客服专员失败(失败原因：客户的客服专员不能为空)", orderItem.OrderNo, template_type.ToString());
                                FileLogHelper.LogToTxt(rtn.Message);
                                cusstaffCommissionerflag = true;
                            }
                            // Both missing: nobody to notify, so the failure from above is
                            // returned.
                            if (cusstaffflag && cusstaffCommissionerflag)
                            {
                                return rtn;
                            }
                        }

                        // Null models are skipped and an Id already in the list is not added
                        // twice, e.g. when one staff member is both salesman and commissioner.
                        if (cusstaffmodel != null && !sendStaffList.Any(x => x.Id == cusstaffmodel.Id))
                        {
                            sendStaffList.Add(cusstaffmodel);
                        }

                        if (cusStaffCommissionerModel != null && !sendStaffList.Any(x => x.Id == cusStaffCommissionerModel.Id))
                        {
                            sendStaffList.Add(cusStaffCommissionerModel);
                        }
                    }
                }
                // When the type's own switch is on, staff configured for its send code are
                // gathered as well.
                if (canSendToStaffData)
                {
                    //取得普通员工的接收人
                    string sendcode = GetOrderSendCode(template_type);
                    // sendStaffList is passed in and its count is checked right after, so
                    // recipients added here join any customer-linked staff already in the list.
                    staffbll.SetReceiveStaff(sendcode, affidataId, cusModel, sendStaffList, false, false, true);
                }

                //验证接收人
                if (sendStaffList.Count <= 0)
                {
                    // Covers both an empty customer-linked list and no configured recipients.
                    rtn.Result = false;
                    rtn.Message = string.Format("订单号：{0} 消息类型：{1}微信模板消息通知员工失败(失败原因：收信人不能为空)", orderItem.OrderNo, template_type.ToString());
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                // First product name of the order, shown with "等" appended.
                string productname = pbll.GetFirstOrderProductName(orderItem.Id);
                // Default link to the order page; the payment cases below replace it with a link
                // to the payment record when one is given.
                string uri = GetJumpUrl("goorderInfo", orderItem.Id.ToString(), manufacturersId.ToString(), affidataId.ToString());

                string openid = string.Empty;
                // Each recipient is handled independently; a missing openid only logs and moves
                // on.
                foreach (Model.StaffData model in sendStaffList)
                {
                    // Openid is looked up under the order's ManufacturersId rather than the
                    // manufacturersId argument.
                    openid = bll.GetAuthorizeStaffOpenId(manufacturerId_order, model.Id);
                    if (!string.IsNullOrEmpty(openid))
                    {
                        // Positions: 0 staff name, 1 order creation time, 2 first product name, 3
                        // order number.
                        string[] senddata = new string[] { model.Name, orderItem.CreateTime.ToString(), productname, orderItem.OrderNo };
                        string[] msgdata = null;
                        // Order cases build five fields ending with "点击查看详情"; the two payment
                        // cases build six fields from the payment record instead. Types not listed
                        // leave msgdata null.
                        switch (template_type)
                        {
                            //订单接收处理------------
                            case WXTemplateMsgType.SMSToStaffAfterCustomerOrder:
                            case WXTemplateMsgType.SMSToOneAfterCustomerOrder:
                                // Example: staff "Li", created 2 p.m., product "Tea", order "A1"
                                // gives "Li，接到新订单啦", the time, "Tea等", "A1", "点击查看详情".
                                msgdata = new string[] { string.Format("{0}，接到新订单啦", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                                break;
                            //订单取消处理------------
                            case WXTemplateMsgType.SMSToStaffCancelOrder:
                            case WXTemplateMsgType.SMSToOneCancelOrder:
                                msgdata = new string[] { string.Format("{0}，客户取消订单了", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                                break;
                            //订单审核处理
                            case WXTemplateMsgType.SMSToOneCheckOrder:
                                msgdata = new string[] { string.Format("{0}，订单已通过审核", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                                break;
                            //订单取消审核
                            case WXTemplateMsgType.SMSToOneCancelCheckOrder:
                                msgdata = new string[] { string.Format("{0}，订单已取消审核", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                                break;
                            case WXTemplateMsgType.SMSToOneFinanceOrder:
                                msgdata = new string[] { string.Format("{0}，订单已通过财务审核", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                                break;
                            case WXTemplateMsgType.SMSToOneCancelFinanceOrder:
                                msgdata = new string[] { string.Format("{0}，订单已取消财务审核", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                                break;
                            case WXTemplateMsgType.SMSToOneOutPutOrder:
                                msgdata = new string[] { string.Format("{0}，订单已出库", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                                break;
                            case WXTemplateMsgType.SMSToOneCancelPutOrder:
                                msgdata = new string[] { string.Format("{0}，订单已取消出库", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                                break;
                            case WXTemplateMsgType.SMSToOneShipmentsOrder:
                                msgdata = new string[] { string.Format("{0}，订单已发货", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                                break;
                            case WXTemplateMsgType.SMSToOneReceiveOrder:
                                msgdata = new string[] { string.Format("{0}，客户确认收货啦", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                                break;
                            case WXTemplateMsgType.SMSToOneNullifyOrder:
                                msgdata = new string[] { string.Format("{0}，订单已作废", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                                break;
                            //款项传入的数据不一样-------------
                            case WXTemplateMsgType.SMSToOneAfterCustomerPayment:
                                // Payment fields start empty, so a null payment record still
                                // produces a message with blank amount and method and the order
                                // page link.
                                string Money = string.Empty;
                                string PaymentType = string.Empty;
                                string PaymentNo = string.Empty;
                                if (item != null)
                                {
                                    // Payment method code is turned into display text by
                                    // Utility.GetPaymentType.
                                    PaymentType = Utility.GetPaymentType(item.PaymentType);
                                    // Math.Round(x, 2) keeps at most two decimals and rounds
                                    // midpoints to even by default; ToString adds no padding.
                                    Money = Math.Round(item.Money, 2).ToString();//保留两位小书
                                    uri = GetJumpUrl("goprocessInfo", item.Id.ToString(), manufacturersId.ToString(), affidataId.ToString());
                                }
                                // For this type the fifth value is the order number; the time is
                                // the moment of sending, not of the payment.
                                senddata = new string[] { cusModel.CustomerName, Money, PaymentType, Transform.TimeToString(DateTime.Now, TimeTransCategory.YearMonthDayHourMinuteChinese), orderItem.OrderNo };
                                // Six fields: heading with the customer name, amount prefixed with
                                // ￥, payment method, time, order number, "点击查看详情".
                                msgdata = new string[] { string.Format("您的客户{0}已付款请审核", senddata[0]), string.Format("￥{0}", senddata[1]), senddata[2], senddata[3], senddata[4], "点击查看详情" };
                                break;
                            case WXTemplateMsgType.SMSToOneCancelPayment:
                                // The variables were declared in the previous case and share the
                                // switch scope, so they are reset here rather than redeclared.
                                Money = string.Empty;
                                PaymentType = string.Empty;
                                PaymentNo = "";
                                if (item != null)
                                {
                                    PaymentType = Utility.GetPaymentType(item.PaymentType);
                                    Money = Math.Round(item.Money, 2).ToString();//保留两位小书
                                    uri = GetJumpUrl("goprocessInfo", item.Id.ToString(), manufacturersId.ToString(), affidataId.ToString());
                                    // For a cancelled payment the fifth field is the payment
                                    // number instead of the order number.
                                    PaymentNo = item.PaymentNo;
                                }
                                senddata = new string[] { cusModel.CustomerName, Money, PaymentType, Transform.TimeToString(DateTime.Now, TimeTransCategory.YearMonthDayHourMinuteChinese), PaymentNo };
                                msgdata = new string[] { string.Format("您的客户{0}付款金额已确认", senddata[0]), string.Format("￥{0}", senddata[1]), senddata[2], senddata[3], senddata[4], "点击查看详情" };
                                break;
                        }
                        if (msgdata != null)
                        {
                            // The send result is not checked, so rtn stays as it was before the
                            // loop.
                            SendTemplateMsg(manufacturersId, affidataId, openid, template_id_short, uri, msgdata, string.Format("订单号：{0} 消息类型：{1} ", orderItem.OrderNo, template_type.ToString()));
                        }
                        else
                        {
                            FileLogHelper.LogToTxt(string.Format("订单号：{0} 消息类型：{1}微信模板消息通知对应员工失败(失败原因：消息的数据格式有误)", orderItem.OrderNo, template_type.ToString()));
                        }
                    }
                    else
                    {
                        FileLogHelper.LogToTxt(string.Format("订单号：{0} 消息类型：{1}微信模板消息通知对应员工失败(失败原因：ID为{2}员工未绑定微信)", orderItem.OrderNo, template_type.ToString(), model.Id));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception inside the try ends the call as a failure naming the order number
                // and message type.
                rtn.Result = false;
                rtn.Message = string.Format("订单号：{0} 消息类型：{1} 发送微信消息出现异常", orderItem.OrderNo, template_type.ToString());
                ExceptionHandler.HandleException(ex.Message + ex.StackTrace.ToString());
                FileLogHelper.LogToTxt(rtn.Message + ":" + ex.Message + ex.StackTrace.ToString());
            }
            return rtn;
        }

        /// <summary>
        /// 订单发货发送微信消息给客户（订单的通知）
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="orderItem"></param>
        /// <param name="template_type"></param>
        /// <param name="item">订单相关用订单对象，付款相关的传入流水对象</param>
        /// <returns></returns>
        public ReturnData OrderSendTemplateMsg_Cu(Guid manufacturersId, Guid affidataId, Model.OrderData orderItem, BraveRel.Model.Enum.WXTemplateMsgType template_type, Model.ProceedsData item = null)
        {
            // Starts as success; the sending branch returns SendTemplateMsg's own result instead.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;

            try
            {
                AuthorizedInfoBll bll = new AuthorizedInfoBll(_dbName);
                ProductDataBll pbll = new ProductDataBll(_dbName);
                CustomerDataBll cusbll = new CustomerDataBll(_dbName);

                string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                string[] EnumNames = EnumName.Split('|');
                string template_id_short = EnumNames[0];
                string PointName = EnumNames[1];
                FileLogHelper.LogToTxt("===================" + PointName + "，后给客户发送微信消息==================");

                if (orderItem == null || orderItem.Id <= 0)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("厂家ID：{0} ，所属ID：{1}，微信模板消息推送失败(失败原因：订单信息有误)", manufacturersId, affidataId);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                // Unlike the staff variant there is no fallback switch: if this type's switch is
                // off, the customer is not notified.
                ReturnData CheckSendReturnData = CheckSend(manufacturersId, affidataId, template_type);

                if (CheckSendReturnData.Result == false)
                {
                    rtn.Result = false;
                    rtn.Message = CheckSendReturnData.Message;
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }
                //所属ID
                Guid manufacturerId_order = orderItem.ManufacturersId;
                // Customer of the order; used both for the name in the message and for the openid
                // lookup.
                Guid customerId = orderItem.CustomerId;

                Model.CustomerData cusModel = cusbll.GetModel(customerId);
                // A missing customer record ends the call before any openid lookup.
                if (cusModel == null || cusModel.Id == System.Guid.Empty)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("订单号：{0} 消息类型：{1}微信模板消息通知客户失败(失败原因：该订单的客户不能为空)", orderItem.OrderNo, template_type.ToString());
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                //发送微信消息
                string uri = "";
                string openid = "";
                // Customers with an empty id are never looked up, which leaves openid empty and
                // ends the call below.
                if (customerId != Guid.Empty)
                {
                    // Customers without a parent belong directly to their manufacturer, so
                    // ManufacturersId is the account owner; otherwise ParentId is.
                    Guid target_id = cusModel.ParentId == System.Guid.Empty ? cusModel.ManufacturersId : cusModel.ParentId;
                    // Openid of the customer as bound under that owner's account.
                    openid = bll.GetAuthorizeClientOpenId(target_id, customerId);
                }


                // Unlike the staff variant, a missing openid is returned as a failure.
                if (string.IsNullOrEmpty(openid))
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("订单号：{0} 消息类型：{1}微信模板消息通知客户失败(失败原因：ID为{2}客户未绑定微信)", orderItem.OrderNo, template_type.ToString(), customerId);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                // Only the first product name is shown, followed by "等".
                string productname = pbll.GetFirstOrderProductName(orderItem.Id);
                string[] senddata = new string[] { cusModel.CustomerName, orderItem.CreateTime.ToString(), productname, orderItem.OrderNo };
                // Default link to the order page; replaced for the payment-confirmation case when
                // a payment record is given.
                uri = GetJumpUrl("goorderInfo", orderItem.Id.ToString(), manufacturersId.ToString(), affidataId.ToString());
                string[] msgdata = null;
                // Each listed customer type picks a heading; any other type leaves msgdata null
                // and yields the data-format failure below.
                switch (template_type)
                {
                    //订单接收处理------------
                    case WXTemplateMsgType.SMSToCustomerProxyCreateOrderCheck:
                        msgdata = new string[] { string.Format("{0}，供货商已代您下订单", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                        break;
                    //订单取消处理------------
                    case WXTemplateMsgType.SMSToCustomerCancelOrderCheck:
                        msgdata = new string[] { string.Format("{0}，订单已取消", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                        break;
                    //订单审核处理
                    case WXTemplateMsgType.SMSToCustomerAfterOrderCheck:
                        msgdata = new string[] { string.Format("{0}，订单已通过审核", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                        break;
                    case WXTemplateMsgType.SMSToCustomerFinanceOrderCheck:
                        msgdata = new string[] { string.Format("{0}，订单已通过财务审核", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                        break;
                    case WXTemplateMsgType.SMSToCustomerOutPutOrderCheck:
                        msgdata = new string[] { string.Format("{0}，订单已出库", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                        break;
                    case WXTemplateMsgType.SMSToCustomerAfterShipments:
                        msgdata = new string[] { string.Format("{0}，订单已发货", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                        break;
                    case WXTemplateMsgType.SMSToCustomerReceiveCheck:
                        msgdata = new string[] { string.Format("{0}，供货商已代您确认收货", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                        break;
                    case WXTemplateMsgType.SMSToCustomerNullifyOrderCheck:
                        msgdata = new string[] { string.Format("{0}，订单已作废", senddata[0]), senddata[1], string.Format("{0}等", senddata[2]), senddata[3], "点击查看详情" };
                        break;
                    //款项传入的数据不一样-------------
                    case WXTemplateMsgType.SMSToCustomerAfterProceedsCheck:
                        // Without a payment record, amount, method and payment number stay empty
                        // and the order link is kept.
                        string Money = string.Empty;
                        string PaymentType = string.Empty;
                        string PaymentNo = string.Empty;
                        if (item != null)
                        {
                            PaymentType = Utility.GetPaymentType(item.PaymentType);
                            Money = Math.Round(item.Money, 2).ToString();//保留两位小书
                            uri = GetJumpUrl("goprocessInfo", item.Id.ToString(), manufacturersId.ToString(), affidataId.ToString());
                            PaymentNo = item.PaymentNo;
                        }
                        // Positions: customer name, amount, payment method, current time, payment
                        // number.
                        senddata = new string[] { cusModel.CustomerName, Money, PaymentType, Transform.TimeToString(DateTime.Now, TimeTransCategory.YearMonthDayHourMinuteChinese), PaymentNo };
                        // Six fields: heading with the customer name, ￥ amount, payment method,
                        // time, payment number, "点击查看详情".
                        msgdata = new string[] { string.Format("{0}，您的付款已确认", senddata[0]), string.Format("￥{0}", senddata[1]), senddata[2], senddata[3], senddata[4], "点击查看详情" };
                        break;
                }
                if (msgdata != null)
                {
                    // The customer path returns SendTemplateMsg's result, so WeChat-side failures
                    // reach the caller.
                    return SendTemplateMsg(manufacturersId, affidataId, openid, template_id_short, uri, msgdata, string.Format("订单号：{0} 消息类型：{1} ", orderItem.OrderNo, template_type.ToString()));
                }
                else
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("订单号：{0} 消息类型：{1}微信模板消息通知客户(失败原因：消息的数据格式有误)", orderItem.OrderNo, template_type.ToString());
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                rtn.Message = string.Format("订单号：{0} 消息类型：{1} 发送微信消息出现异常", orderItem.OrderNo, template_type.ToString());
                // This catch passes the exception object itself to the handler instead of a
                // message string.
                ExceptionHandler.HandleException(ex);
                FileLogHelper.LogToTxt(rtn.Message + ":" + ex.Message + ex.StackTrace.ToString());
            }

            return rtn;
        }

        /// <summary>
        /// 给客户发送微信消息(客户正式上线转正)
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="customerId">客户ID</param>
        /// <returns></returns>
        public ReturnData UpdateFormalSendTemplateMsg(Guid manufacturersId, Guid affidataId, Guid customerId)
        {
            // Starts as success; the send branch returns SendTemplateMsg's result directly.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;
            // The message type is fixed; no CheckSend is done, so only the checks inside
            // SendTemplateMsg apply.
            WXTemplateMsgType template_type = WXTemplateMsgType.SMSToCustomerAfterCustomerUpdateFormal;
            try
            {
                AuthorizedInfoBll bll = new AuthorizedInfoBll(_dbName);
                CustomerDataBll cusbll = new CustomerDataBll(_dbName);

                string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                string[] EnumNames = EnumName.Split('|');
                string template_id_short = EnumNames[0];
                string PointName = EnumNames[1];
                FileLogHelper.LogToTxt("===================" + PointName + "后，将通知对应的客户==================");

                // The customer must exist; its name and contact phone fill the message.
                Model.CustomerData cusModel = cusbll.GetModel(customerId);
                if (cusModel == null || cusModel.Id == System.Guid.Empty)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("消息类型：{0}发送微信模板消息失败(客户不能为空)", template_type.ToString());
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                //发送微信消息
                Guid target_id = cusModel.ParentId == System.Guid.Empty ? cusModel.ManufacturersId : cusModel.ParentId;
                // Owner of the binding is ParentId, or ManufacturersId when the customer has no
                // parent, as in the order methods.
                string openid = bll.GetAuthorizeClientOpenId(target_id, customerId);
                if (string.IsNullOrEmpty(openid))
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("客户名称/ID：{0}/{1} 消息类型：{2}发送微信模板消息失败(客户账号未绑定微信)", cusModel.CustomerName, customerId, template_type.ToString());
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }
                else
                {

                    // Positions: customer name, linkman phone, current time in Chinese
                    // year-month-day-hour-minute format.
                    string[] senddata = new string[] { cusModel.CustomerName, cusModel.LinkmanPhone, Transform.TimeToString(DateTime.Now, TimeTransCategory.YearMonthDayHourMinuteChinese) };
                    // Five fields: fixed heading, name, phone, time and a fixed thank-you remark.
                    string[] msgdata = new string[] { "您已成功转为正式客户", senddata[0], senddata[1], senddata[2], "感谢您的注册，有疑问请联系客服！" };
                    // Empty topage and param give a login link with no target page; it is empty
                    // for small-B manufacturers.
                    string uri = GetJumpUrl(string.Empty, string.Empty, manufacturersId.ToString(), affidataId.ToString());
                    return SendTemplateMsg(manufacturersId, affidataId, openid, template_id_short, uri, msgdata, string.Format("客户名称/ID：{0}/{1} 消息类型：{2} ", cusModel.CustomerName, customerId, template_type.ToString()));
                }
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                rtn.Message = string.Format("客户ID：{0} 客户转正发送微信消息出现异常", customerId);
                ExceptionHandler.HandleException(ex.Message + ex.StackTrace.ToString());
                FileLogHelper.LogToTxt(rtn.Message + ":" + ex.Message + ex.StackTrace.ToString());
            }
            return rtn;
        }

        /// <summary>
        /// 客户充值后发送微信消息给员工
        /// </summary>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="affidataId">所属id</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="item">流水记录</param>
        /// <returns></returns>
        public ReturnData RechargeSendTemplateMsg_Staff(Guid manufacturersId, Guid affidataId, Guid customerId, Model.ProceedsData item)
        {
            // Starts as success; individual staff sends are only logged and never change it.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;
            // The message type is fixed; its switch is checked through CheckSend below.
            WXTemplateMsgType template_type = WXTemplateMsgType.SMSToOneAfterCustomeRrecharge;
            try
            {
                CustomerDataBll cusbll = new CustomerDataBll(_dbName);
                StaffDataBll staffbll = new StaffDataBll(_dbName);
                AuthorizedInfoBll bll = new AuthorizedInfoBll(_dbName);

                string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                string[] EnumNames = EnumName.Split('|');
                string template_id_short = EnumNames[0];
                string PointName = EnumNames[1];
                FileLogHelper.LogToTxt("===================" + PointName + "后，将通知指定员工==================");

                // A disabled switch returns its message without writing to the log.
                ReturnData CheckSendReturnData = CheckSend(manufacturersId, affidataId, template_type);
                if (CheckSendReturnData.Result == false)
                {
                    rtn.Result = false;
                    rtn.Message = CheckSendReturnData.Message;
                    return rtn;
                }

                // item must be non-null from here on: its PaymentNo is used in the failure
                // messages below, and a null item makes them throw into the catch.
                Model.CustomerData cusModel = cusbll.GetModel(customerId);
                //验证客户指定客户是否存在
                if (cusModel == null || cusModel.Id == System.Guid.Empty)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("付款单号：{0} 消息类型：{1}微信模板消息通知客户失败(失败原因：客户不能为空)", item.PaymentNo, template_type.ToString());
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                List<Model.StaffData> sendStaffList = new List<Model.StaffData>();
                //取得普通员工的接收人
                string sendcode = GetOrderSendCode(template_type);
                // Recipients come only from the configured send code, not from the customer's
                // linked staff.
                staffbll.SetReceiveStaff(sendcode, affidataId, cusModel, sendStaffList, false, false, true);

                //验证接收人
                if (sendStaffList.Count <= 0)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("付款单号：{0} 消息类型：{1}微信模板消息通知员工失败(失败原因：收信人不能为空)", item.PaymentNo, template_type.ToString());
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                // Link to the payment record page built from the payment id.
                string uri = GetJumpUrl("goprocessInfo", item.Id.ToString(), manufacturersId.ToString(), affidataId.ToString());
                string paymentno = item.PaymentNo;
                // Rounded to at most two decimals with the default midpoint-to-even rule.
                string money = Math.Round(item.Money, 2).ToString();//保留两位小书
                // ProceedsInfo is turned into display text by Utility.GetProceedsInfo.
                string paycontent = Utility.GetProceedsInfo(item.ProceedsInfo);
                string[] senddata = new string[] { cusModel.CustomerName, money, paycontent, Transform.TimeToString(DateTime.Now, TimeTransCategory.YearMonthDayHourMinuteChinese), paymentno };
                // One field array is shared by every recipient: heading with the customer name, ￥
                // amount, payment content, time, payment number, "点击查看详情".
                string[] msgdata = new string[] { string.Format("您的客户{0}充值一笔预存款请审核", senddata[0]), string.Format("￥{0}", senddata[1]), senddata[2], senddata[3], senddata[4], "点击查看详情" };

                string openid = string.Empty;
                foreach (Model.StaffData staffitem in sendStaffList)
                {
                    // Here the openid is looked up under the staff member's ParentId, unlike the
                    // order and registration methods, which use the order's manufacturer or
                    // affidataId.
                    openid = bll.GetAuthorizeStaffOpenId(staffitem.ParentId, staffitem.Id);
                    if (!string.IsNullOrEmpty(openid))
                    {
                        // Send result is not checked; the log context carries the payment number.
                        SendTemplateMsg(manufacturersId, affidataId, openid, template_id_short, uri, msgdata, string.Format("付款单号：{0} 消息类型：{1} ", item.PaymentNo, template_type.ToString()));
                    }
                    else
                    {
                        FileLogHelper.LogToTxt(string.Format("付款单号：{0} 消息类型：{1}微信模板消息通知对应员工失败(失败原因：ID为{2}员工未绑定微信)", item.PaymentNo, template_type.ToString(), staffitem.Id));
                    }
                }
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                rtn.Message = string.Format("付款单号：{0} 消息类型：{1}发送微信消息出现异常", item.PaymentNo, template_type.ToString());
                ExceptionHandler.HandleException(ex);
                FileLogHelper.LogToTxt(rtn.Message + ":" + ex.Message + ex.StackTrace.ToString());
            }
            return rtn;
        }

        /// <summary>
        /// 客户充值后发送微信消息给客户
        /// </summary>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="affidataId">所属id</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="item">流水记录</param>
        /// <returns></returns>
        public ReturnData RechargeSendTemplateMsg_Cu(Guid manufacturersId, Guid affidataId, Guid customerId, Model.ProceedsData item)
        {
            // Starts as success; the send path returns SendTemplateMsg's result.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;
            WXTemplateMsgType template_type = WXTemplateMsgType.SMSToCustomerAfterRechargeCheck;
            try
            {
                CustomerDataBll cusbll = new CustomerDataBll(_dbName);
                // Created but not used in this method.
                StaffDataBll staffbll = new StaffDataBll(_dbName);
                AuthorizedInfoBll bll = new AuthorizedInfoBll(_dbName);

                string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                string[] EnumNames = EnumName.Split('|');
                string template_id_short = EnumNames[0];
                string PointName = EnumNames[1];
                FileLogHelper.LogToTxt("===================" + PointName + "后，将通知对应的客户==================");

                // A disabled switch returns silently, without a log line.
                ReturnData CheckSendReturnData = CheckSend(manufacturersId, affidataId, template_type);
                if (CheckSendReturnData.Result == false)
                {
                    rtn.Result = false;
                    rtn.Message = CheckSendReturnData.Message;
                    return rtn;
                }

                // item must be non-null for the messages and link below.
                Model.CustomerData cusModel = cusbll.GetModel(customerId);
                //验证客户指定客户是否存在
                if (cusModel == null || cusModel.Id == System.Guid.Empty)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("付款单号：{0} 消息类型：{1}微信模板消息通知客户失败(失败原因：客户不能为空)", item.PaymentNo, template_type.ToString());
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                string uri = GetJumpUrl("goprocessInfo", item.Id.ToString(), manufacturersId.ToString(), affidataId.ToString());
                string paymentno = item.PaymentNo;
                string money = Math.Round(item.Money, 2).ToString();//保留两位小书
                string paycontent = Utility.GetProceedsInfo(item.ProceedsInfo);
                string[] senddata = new string[] { cusModel.CustomerName, money, paycontent, Transform.TimeToString(DateTime.Now, TimeTransCategory.YearMonthDayHourMinuteChinese), paymentno };
                // Six fields; the heading tells the customer that the supplier topped up a deposit
                // that is awaiting review.
                string[] msgdata = new string[] { string.Format("{0}，您的供货商已代您充值一笔预存款，等待审核中", senddata[0]), string.Format("￥{0}", senddata[1]), senddata[2], senddata[3], senddata[4], "点击查看详情" };
                // Binding owner is ParentId, or ManufacturersId when ParentId is empty.
                Guid target_id = cusModel.ParentId == System.Guid.Empty ? cusModel.ManufacturersId : cusModel.ParentId;
                string openid = bll.GetAuthorizeClientOpenId(target_id, customerId);
                if (!string.IsNullOrEmpty(openid))
                {
                    // Returns the send result directly so WeChat failures reach the caller.
                    return SendTemplateMsg(manufacturersId, affidataId, openid, template_id_short, uri, msgdata, string.Format("付款单号：{0} 消息类型：{1} ", item.PaymentNo, template_type.ToString()));
                }
                else
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("付款单号：{0} 消息类型：{1}微信模板消息通知客户失败(失败原因：ID为{2}客户未绑定微信)", item.PaymentNo, template_type.ToString(), customerId);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                rtn.Message = string.Format("付款单号：{0} 消息类型：{1}发送微信消息出现异常", item.PaymentNo, template_type.ToString());
                ExceptionHandler.HandleException(ex);
                FileLogHelper.LogToTxt(rtn.Message + ":" + ex.Message + ex.StackTrace.ToString());
            }
            return rtn;
        }


        /// <summary>
        /// 发送微信推送信息给客户，分销中心
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="template_type"></param>
        /// <returns></returns>
        public ReturnData DistributionSendTemplateMsg_Cu(Guid manufacturersId, Guid affidataId, Guid customerId, WXTemplateMsgType template_type, string[] param)
        {
            // Starts as success; replaced by DistributionSendTemplateMsg's result when a customer
            // openid is found.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;

            try
            {
                AuthorizedInfoBll bll = new AuthorizedInfoBll(_dbName);
                CustomerDataBll cusbll = new CustomerDataBll(_dbName);

                string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                string[] EnumNames = EnumName.Split('|');
                string template_id_short = EnumNames[0];
                string PointName = EnumNames[1];
                FileLogHelper.LogToTxt("===================" + PointName + "，后给客户发送微信消息==================");

                // Only the customer's existence and binding are checked here; no CheckSend switch
                // applies to distribution messages.
                Model.CustomerData cusModel = cusbll.GetModel(customerId);
                if (cusModel == null || cusModel.Id == System.Guid.Empty)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("消息类型：{0}; 发送微信模板消息失败;原因：ID为{1}客户不存在", template_type.ToString(), customerId);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                // Binding owner chosen as in the other customer methods: ParentId, or
                // ManufacturersId when ParentId is empty.
                Guid target_id = cusModel.ParentId == System.Guid.Empty ? cusModel.ManufacturersId : cusModel.ParentId;
                string openid = bll.GetAuthorizeClientOpenId(target_id, customerId);
                if (string.IsNullOrEmpty(openid))
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("消息类型：{0}; 发送微信模板消息失败;原因：ID为{1}客户未绑定微信", template_type.ToString(), customerId);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }
                // param is passed through unchanged; its length must suit the type handled there.
                return DistributionSendTemplateMsg(manufacturersId, affidataId, openid, template_type, param);
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                rtn.Message = string.Format("客户ID：{0} 消息类型：{1} 发送微信消息出现异常", customerId, template_type.ToString());
                ExceptionHandler.HandleException(ex.Message + ex.StackTrace.ToString());
                FileLogHelper.LogToTxt(rtn.Message + ":" + ex.Message + ex.StackTrace.ToString());
            }
            return rtn;
        }

        /// <summary>
        /// 发送微信推送信息给员工，分销后台
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="staffId"></param>
        /// <param name="template_type"></param>
        /// <returns></returns>
        public ReturnData DistributionSendTemplateMsg_Staff(Guid manufacturersId, Guid affidataId, Guid staffId, WXTemplateMsgType template_type, string[] param)
        {
            // Starts as success; replaced by DistributionSendTemplateMsg's result when a staff
            // openid is found.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;

            try
            {
                AuthorizedInfoBll bll = new AuthorizedInfoBll(_dbName);
                StaffDataBll staffbll = new StaffDataBll(_dbName);

                string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                string[] EnumNames = EnumName.Split('|');
                string template_id_short = EnumNames[0];
                string PointName = EnumNames[1];
                FileLogHelper.LogToTxt("===================" + PointName + "后，将通知对应员工==================");

                // The staff id is formatted straight into the where clause; a missing row or empty
                // Id ends the call.
                Model.StaffData staffModel = staffbll.GetModel(string.Format(" Id='{0}'", staffId));
                if (staffModel == null || staffModel.Id == System.Guid.Empty)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("消息类型：{0}; 发送微信模板消息失败;原因：ID为{1}员工不存在", template_type.ToString(), staffId);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                // Staff openid is looked up under affidataId, not under the staff member's own
                // parent.
                string openid = bll.GetAuthorizeStaffOpenId(affidataId, staffId);
                if (string.IsNullOrEmpty(openid))
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("消息类型：{0}; 发送微信模板消息失败;原因：ID为{1}员工未绑定微信", template_type.ToString(), staffId);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }
                // param is passed through unchanged to the type switch.
                return DistributionSendTemplateMsg(manufacturersId, affidataId, openid, template_type, param);
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                rtn.Message = string.Format("员工ID：{0} 消息类型：{1} 发送微信消息出现异常", staffId, template_type.ToString());
                ExceptionHandler.HandleException(ex.Message + ex.StackTrace.ToString());
                FileLogHelper.LogToTxt(rtn.Message + ":" + ex.Message + ex.StackTrace.ToString());
            }
            return rtn;
        }

        /// <summary>
        /// 发送微信推送信息分销中心
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="openid"></param>
        /// <param name="template_type"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public ReturnData DistributionSendTemplateMsg(Guid manufacturersId, Guid affidataId, string openid, WXTemplateMsgType template_type, string[] param)
        {
            // Starts as success; a matched type returns SendTemplateMsg's result instead.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;

            try
            {
                // The same "short number|name" description as elsewhere; the short number becomes
                // modelId.
                string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                string[] EnumNames = EnumName.Split('|');
                string modelId = EnumNames[0];
                string modelName = EnumNames[1];

                // The banner names the recipient only by openid, since this method receives no
                // customer or staff record.
                FileLogHelper.LogToTxt("===================" + modelName + "后，将通知openid为" + openid + "的人==================");
                string[] msgdata = null;
                // Stays empty for types that set no link, e.g. the staff invitation notice.
                string url = string.Empty;
                // Each case reads fixed positions of param, so the caller must pass at least as
                // many entries as the case reads; too few throw IndexOutOfRange and end in the
                // catch.
                switch (template_type)
                {
                    //客户通知类
                    case WXTemplateMsgType.SMSDisVerifyPassClient://分销审核通过通知
                        url = GetJumpUrl("godisCenter", string.Empty, manufacturersId.ToString(), affidataId.ToString());
                        // Reads param[0] to param[2]; the closing remark encourages sharing
                        // products.
                        msgdata = new string[] { "您好，您的分销员审核已通过", param[0], param[1], param[2], "通过商品分享，邀请用户下单可获得丰厚佣金哦" };
                        break;
                    case WXTemplateMsgType.SMSDisVerifyNoPassClient://分销审核不通过通知
                        url = GetJumpUrl("godisCenter", string.Empty, manufacturersId.ToString(), affidataId.ToString());
                        msgdata = new string[] { "您好，您的分销员审核已被拒绝", param[0], param[1], param[2], "填写详细资料更能增加过审概率哦" };
                        break;
                    //员工通知类
                    case WXTemplateMsgType.SMSDisQRBindSucStaff://分销招募员通知(模板名称=分销邀请通知)
                        // No link is set for this type, so the message is sent without a jump URL.
                        msgdata = new string[] { "您好，您成功邀请了一名分销员加入", param[0], param[1], param[2], "继续加油！" };
                        break;
                    case WXTemplateMsgType.SMSDisCustomerBindClientAddStaff://客户扫码绑定通知
                        url = GetJumpUrl("godisCustomerList", string.Empty, manufacturersId.ToString(), affidataId.ToString());
                        // param[1] equal to "0" marks an inactive customer: the field then reads
                        // "未激活" and the remark urges the staff member to get a phone number bound.
                        msgdata = new string[] { "您好，分销客户绑定成功", param[0], param[1] == "0" ? "未激活" : param[1], param[2], param[1] == "0" ? "未激活的用户会被抢走哦，快让他绑定手机号吧！点击查看详情" : "点击查看详情" };
                        break;
                    case WXTemplateMsgType.SMSDisCustomerBindRemoveStaff://客户绑定过期通知
                        url = GetJumpUrl("godisCustomerList", string.Empty, manufacturersId.ToString(), affidataId.ToString());
                        // Same layout as the binding notice, with a different heading for an
                        // expired binding.
                        msgdata = new string[] { "您好，分销客户解除绑定", param[0], param[1] == "0" ? "未激活" : param[1], param[2], param[1] == "0" ? "未激活的用户会被抢走哦，快让他绑定手机号吧！点击查看详情" : "点击查看详情" };
                        break;
                    case WXTemplateMsgType.SMSDisOrder://电商订单：下单通知（最小粒度显示分销商名称客户名称商品名称订单编号、下单时间、预计金额）
                        // param[4] is the order id passed as the link's param, so this case needs
                        // five entries.
                        url = GetJumpUrl("godisOrderDetail", param[4], manufacturersId.ToString(), affidataId.ToString());
                        // Six fields: heading, param[0] plus "等", ￥param[1] plus "等", param[2],
                        // param[3] and a fixed note about commission settlement.
                        msgdata = new string[] { "您好，您有一笔分销订单详情如下", string.Format("{0}等", param[0]), string.Format("￥{0}等", param[1]), param[2], param[3], "具体佣金金额以实际结算金额为准" };
                        break;
                    case WXTemplateMsgType.SMSDisTeamVerify://加入申请通知
                        // Link to the team verify list; fields are param[0] to param[2].
                        url = GetJumpUrl("godisTeamVerifyList", string.Empty, manufacturersId.ToString(), affidataId.ToString());
                        msgdata = new string[] { "您有一条团队加入申请等待审核", param[0], param[1], param[2], "请尽快审核！" };
                        break;
                    case WXTemplateMsgType.SMSDisPay://佣金发放通知
                        url = GetJumpUrl("godisCategoryOrderList_3", string.Empty, manufacturersId.ToString(), affidataId.ToString());
                        // Six fields: heading, ￥param[0], param[1], param[2], param[3] and a fixed
                        // remark.
                        msgdata = new string[] { "您有一笔分销佣金已发放，请注意查收", string.Format("￥{0}", param[0]), param[1], param[2], param[3], "详情请前往分销中心查看" };
                        break;
                }

                // Any type not listed above ends here as a data-format failure.
                if (msgdata == null)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("消息类型：{0}; 发送微信模板消息失败;原因：消息的数据格式有误", template_type.ToString());
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }
                // No log context is passed, so SendTemplateMsg's log lines carry no prefix.
                return SendTemplateMsg(manufacturersId, affidataId, openid, modelId, url, msgdata);
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                rtn.Message = string.Format("openId：{0} 消息类型：{1} 发送微信消息出现异常", openid, template_type.ToString());
                ExceptionHandler.HandleException(ex.Message + ex.StackTrace.ToString());
                FileLogHelper.LogToTxt(rtn.Message + ":" + ex.Message + ex.StackTrace.ToString());
            }
            return rtn;
        }

        /// <summary>
        /// 新用户注册发送微信消息
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="customerId">注册用户ID</param>
        public ReturnData SendTemplateMsgToCustomerRegister(Guid manufacturersId, Guid affidataId, Guid customerId)
        {
            // Starts as success; set false if any recipient lacks an openid, even when others were
            // sent.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;

            try
            {
                AuthorizedInfoBll bll = new AuthorizedInfoBll(_dbName);
                CustomerDataBll cusbll = new CustomerDataBll(_dbName);
                StaffDataBll staffbll = new StaffDataBll(_dbName);
                // The type is fixed; its switch is checked right after the banner.
                WXTemplateMsgType template_type = WXTemplateMsgType.SMSToCustomerRegister;

                string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                string[] EnumNames = EnumName.Split('|');
                string template_id_short = EnumNames[0];
                string PointName = EnumNames[1];
                FileLogHelper.LogToTxt("===================" + PointName + "后，将通知对应客户所属的业务员，如果是通过公众的方式注册，将通知所选收信人==================");

                // A disabled switch returns its message without logging.
                ReturnData CheckSendReturnData = CheckSend(manufacturersId, affidataId, template_type);
                if (CheckSendReturnData.Result == false)
                {
                    rtn.Result = false;
                    rtn.Message = CheckSendReturnData.Message;
                    return rtn;
                }

                Model.CustomerData cusModel = cusbll.GetModel(customerId);
                if (cusModel == null || cusModel.Id == System.Guid.Empty)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("客户注册发送微信模板消息失败(客户不能为空)");
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                List<Model.StaffData> sendStaffDataList = new List<Model.StaffData>();
                //取得普通员工的接收人
                string sendcode = GetOrderSendCode(template_type);
                // Recipients are gathered by send code with a different flag combination from the
                // order methods (true, false, false).
                staffbll.SetReceiveStaff(sendcode, affidataId, cusModel, sendStaffDataList, true, false, false);


                //验证接收人
                if (sendStaffDataList.Count <= 0)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("新用户注册发送微信消息失败(收信人不能为空)，注册用户ID：{0}", customerId);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                //发送微信消息
                string openid = string.Empty;
                // Positions: customer name, linkman phone, current time in Chinese format.
                string[] senddata = new string[] { cusModel.CustomerName, cusModel.LinkmanPhone, Transform.TimeToString(DateTime.Now, TimeTransCategory.YearMonthDayHourMinuteChinese) };
                // Five fields: "有新客户注册请审核", name, phone, time and a fixed remark.
                string[] msgdata = new string[] { "有新客户注册请审核", senddata[0], senddata[1], senddata[2], "商机来了，请尽快联系客户！" };
                // Link to the customer list page; empty for small-B manufacturers.
                string uri = GetJumpUrl("gocustomerList", string.Empty, manufacturersId.ToString(), affidataId.ToString());
                foreach (Model.StaffData staffItem in sendStaffDataList)
                {
                    // Openid of each staff recipient under affidataId.
                    openid = bll.GetAuthorizeStaffOpenId(affidataId, staffItem.Id);
                    if (string.IsNullOrEmpty(openid))
                    {
                        // A recipient without an openid sets rtn.Result false but the loop
                        // continues to the others.
                        rtn.Result = false;
                        rtn.Message = string.Format("客户名称/ID：{0}/{1} 注册发送微信模板消息失败(客户账号未绑定微信)", cusModel.CustomerName, customerId);
                        FileLogHelper.LogToTxt(rtn.Message);
                        continue;
                    }
                    else
                    {
                        // Individual send results are not checked.
                        SendTemplateMsg(manufacturersId, affidataId, openid, template_id_short, uri, msgdata, string.Format("客户名称/ID：{0}/{1} 新用户注册发送微信消息", cusModel.CustomerName, customerId));
                    }
                }
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                rtn.Message = string.Format("客户ID：{0} 新用户注册发送微信消息出现异常", customerId);
                // This catch reports to the exception handler only; nothing is written to the text
                // log.
                ExceptionHandler.HandleException(ex.Message + ex.StackTrace.ToString());
            }
            return rtn;
        }

        /// <summary>
        /// 客户已经通过注册审核
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="customerId"></param>
        /// <param name="param">param0：登录账号  param1：登录密码</param>
        /// <returns></returns>
        public ReturnData SendTemplateMsgToCustomerAfterRegisterCheck(Guid manufacturersId, Guid affidataId, Guid customerId, string[] param)
        {
            // Starts as success and stays so after sending, because the send result is not used.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;
            try
            {
                AuthorizedInfoBll bll = new AuthorizedInfoBll(_dbName);
                CustomerDataBll cusbll = new CustomerDataBll(_dbName);
                // GetOrderSendCode returns an empty code for this type, and the method does not
                // call CheckSend at all.
                WXTemplateMsgType template_type = WXTemplateMsgType.SMSToCustomerAfterRegisterCheck;

                string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                string[] EnumNames = EnumName.Split('|');
                string template_id_short = EnumNames[0];
                string PointName = EnumNames[1];
                FileLogHelper.LogToTxt("===================" + PointName + "后，将通知对应的客户==================");

                // The customer must exist for its name and binding to be used.
                Model.CustomerData cusModel = cusbll.GetModel(customerId);
                if (cusModel == null || cusModel.Id == System.Guid.Empty)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("消息类型：{0}发送微信模板消息失败(客户不能为空)", template_type.ToString());
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }
                //发送微信消息
                Guid target_id = cusModel.ParentId == System.Guid.Empty ? cusModel.ManufacturersId : cusModel.ParentId;
                // Binding owner is ParentId, or ManufacturersId when ParentId is empty.
                string openid = bll.GetAuthorizeClientOpenId(target_id, customerId);
                if (string.IsNullOrEmpty(openid))
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("客户名称/ID：{0}/{1} 消息类型：{2}发送微信模板消息失败(客户账号未绑定微信)", cusModel.CustomerName, customerId, template_type.ToString());
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }
                else
                {
                    // param[0] is the login account and param[1] the password, combined into the
                    // second field; this template has four fields, with the current time from
                    // DateTime.ToString.
                    string[] msgdata = new string[] { "恭喜您注册成功！", string.Format("{0}，登录密码：{1}", param[0], param[1]), System.DateTime.Now.ToString(), "点击进入移动商城" };
                    // A configured value of "1" selects the ProductShareUrl base, any other value
                    // the ProductShareVipUrl base.
                    string jumpUrl = ConfigHelper.GetConfig("utility", "MobileJumpUrl", "JumpUrl");
                    string uri = string.Empty;
                    if (jumpUrl == "1")
                    {
                        uri = ConfigHelper.GetConfig("utility", "ProductShareUrl", "Url");
                    }
                    else
                    {
                        uri = ConfigHelper.GetConfig("utility", "ProductShareVipUrl", "Url");
                    }
                    // The manufacturer id is always appended as mid; cid is added only when
                    // affidataId differs, e.g. "{base}?mid=M&cid=C".
                    uri = string.Format("{0}?mid={1}", uri, manufacturersId);
                    if (manufacturersId != affidataId)
                        uri = string.Format("{0}&cid={1}", uri, affidataId);
                    // Result ignored; the method reports success once the openid was found.
                    SendTemplateMsg(manufacturersId, affidataId, openid, template_id_short, uri, msgdata, string.Format("客户名称/ID：{0}/{1} 消息类型：{2}", cusModel.CustomerName, customerId, template_type.ToString()));
                }
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                rtn.Message = string.Format("客户ID：{0} 新用户注册发送微信消息出现异常", customerId);
                ExceptionHandler.HandleException(ex.Message + ex.StackTrace.ToString());
                FileLogHelper.LogToTxt(rtn.Message + ":" + ex.Message + ex.StackTrace.ToString());
            }
            return rtn;
        }


        /// <summary>
        /// 新用户加盟发送微信消息（加盟的信息通知）
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="gJoinInfoId">加盟的ID</param>
        /// <param name="gReferrerId">加盟推荐人的ID</param>
        /// <returns></returns>
        public ReturnData SendTemplateMsgToCustomerLeague(Guid manufacturersId, Guid affidataId, Guid gJoinInfoId, Guid gReferrerId)
        {
            // Starts as success; a recipient without openid turns it false while the loop
            // continues.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;
            WXTemplateMsgType template_type = WXTemplateMsgType.SMSToCustomerLeague;

            try
            {
                AuthorizedInfoBll bll = new AuthorizedInfoBll(_dbName);
                CustomerDataBll cusbll = new CustomerDataBll(_dbName);
                StaffDataBll staffbll = new StaffDataBll(_dbName);

                // Helper used to load the franchise application by its id.
                JoinInfo joinbll = new JoinInfo(_dbName);

                string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                string[] EnumNames = EnumName.Split('|');
                string template_id_short = EnumNames[0];
                string PointName = EnumNames[1];
                FileLogHelper.LogToTxt("===================" + PointName + "后，将通知对应客户所属的业务员，如果是通过公众的方式注册，将通知所选收信人==================");

                // A disabled switch is logged and returned.
                ReturnData CheckSendReturnData = CheckSend(manufacturersId, affidataId, template_type);
                if (CheckSendReturnData.Result == false)
                {
                    rtn.Result = false;
                    rtn.Message = CheckSendReturnData.Message;
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                // The franchise record supplies the linkman name and mobile number shown to staff.
                BraveRel.Model.JoinInfo joinItem = joinbll.GetModel(gJoinInfoId);
                if (joinItem == null || joinItem.Id == System.Guid.Empty)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("消息类型：{0}发送微信消息失败(没有获取到加盟信息)", PointName);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }


                List<Model.StaffData> sendStaffDataList = new List<Model.StaffData>();

                // The referrer, if found, is the first recipient.
                Model.StaffData referrerModel = staffbll.GetModel(string.Format(" Id='{0}'", gReferrerId));
                if (referrerModel != null && referrerModel.Id != System.Guid.Empty)
                {
                    sendStaffDataList.Add(referrerModel);
                }

                string sendcode = GetOrderSendCode(template_type);

                // Recipients for the send code are gathered with no customer, added to the list
                // that may already hold the referrer.
                staffbll.SetTargetReceiveStaff(sendcode, affidataId, null, sendStaffDataList, false);

                //验证接收人
                if (sendStaffDataList.Count <= 0)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("新用户加盟发送微信消息失败(收信人不能为空)，加盟ID：{0}", gJoinInfoId);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                //发送微信消息
                string openid = string.Empty;

                // Positions: linkman, mobile number as text, current time in Chinese format.
                string[] senddata = new string[] { joinItem.Linkman, joinItem.Mobile.ToString(), Transform.TimeToString(DateTime.Now, TimeTransCategory.YearMonthDayHourMinuteChinese) };
                // Five fields: "有新客户申请加盟请审核", linkman, mobile, time and a fixed remark.
                string[] msgdata = new string[] { "有新客户申请加盟请审核", senddata[0], senddata[1], senddata[2], "商机来了，请尽快联系客户！" };

                // Franchise notices are sent without a jump link.
                string uri = string.Empty;
                foreach (Model.StaffData staffItem in sendStaffDataList)
                {
                    // Openid of each staff recipient under affidataId.
                    openid = bll.GetAuthorizeStaffOpenId(affidataId, staffItem.Id);
                    if (string.IsNullOrEmpty(openid))
                    {
                        // A missing openid marks the result false and moves on to the next
                        // recipient.
                        rtn.Result = false;
                        rtn.Message = string.Format("加盟ID：{0} 新用户加盟发送微信模板消息失败(客户账号未绑定微信)", gJoinInfoId);
                        FileLogHelper.LogToTxt(rtn.Message);
                        continue;
                    }
                    else
                    {
                        // Individual send results are not checked.
                        SendTemplateMsg(manufacturersId, affidataId, openid, template_id_short, uri, msgdata, string.Format("加盟ID：{0} 新用户加盟发送", gJoinInfoId));
                    }
                }
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                rtn.Message = string.Format("加盟ID：{0} 新用户加盟发送微信消息出现异常", gJoinInfoId);
                ExceptionHandler.HandleException(ex.Message + ex.StackTrace.ToString());
                FileLogHelper.LogToTxt(rtn.Message + ":" + ex.Message + ex.StackTrace.ToString());
            }
            return rtn;
        }

        /// <summary>
        /// Sends a coupon notice to a known openid after the type's switch check; param[0] is the
        /// coupon text, param[1] a name prefixed to "线上活动", and param[2] and param[3] form the
        /// validity range "{2}至{3}". The actual send goes through SendTemplateMsgWithRecord, so the
        /// caller also gets the sent data and WeChat's msgid.
        /// </summary>
        public ReturnData CustomerCouponSendTemplateMsg(Guid manufacturersId, Guid affidataId, string openid, BraveRel.Model.Enum.WXTemplateMsgType template_type, string[] param)
        {
            ReturnData rtn = new ReturnData();
            rtn.Result = true;

            try
            {
                string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                string[] EnumNames = EnumName.Split('|');
                string templateId = EnumNames[0];
                string modelName = EnumNames[1];

                // A disabled switch is returned without logging.
                ReturnData CheckSendReturnData = CheckSend(manufacturersId, affidataId, template_type);
                if (CheckSendReturnData.Result == false)
                {
                    rtn.Result = false;
                    rtn.Message = CheckSendReturnData.Message;
                    return rtn;
                }

                string[] msgdata = null;

                // Five fields: fixed heading, "{param[1]}线上活动", param[0], "{param[2]}至{param[3]}"
                // and a fixed thank-you remark.
                msgdata = new string[] { "有一个小惊喜等待你领取~", param[1]+"线上活动", string.Format(param[0]), string.Format("{0}至{1}",param[2],param[3]), "感谢您的使用如有疑问请咨询工作人员" };

                // Link to the coupon center page; empty for small-B manufacturers.
                string url = GetJumpUrl("gocouponCenter", string.Empty, manufacturersId.ToString(), affidataId.ToString());
                // Returns the recording variant's result, including ReturnObj and ReturnObj2.
                return SendTemplateMsgWithRecord(manufacturersId, affidataId, openid, templateId, url, msgdata);
            }
            catch(Exception e)
            {
                // Exceptions are returned in the message only; nothing is logged or passed to the
                // exception handler here.
                rtn.Result = false;
                rtn.Message = "优惠劵消息发生异常：" + e.Message + e.StackTrace.ToString();
            }

            return rtn;
        }


        /// <summary>
        /// 老版本正式环境的消息推送验证是启用判断处理（用于消息发送前的验证是否需要发送微信消息）
        /// </summary>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="affidataId">所属ID</param>
        /// <param name="template_type">微信消息类型</param>
        /// <returns></returns>
        public ReturnData CheckSend(Guid manufacturersId, Guid affidataId, BraveRel.Model.Enum.WXTemplateMsgType template_type)
        {
            // Starts as success; only a master switch that is not "True", a per-type switch that
            // is not "True" or an exception turn it false.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;
            try
            {
                SystemSettingBll settingbll = new SystemSettingBll(_dbName);
                //查询厂家是否开启微信消息发送功能
                Guid ManufacturersId = new Guid(manufacturersId.ToString());
                // An empty affidataId falls back to the manufacturer, so settings are read for the
                // manufacturer itself.
                Guid MId = (System.Guid.Empty == affidataId ? manufacturersId : affidataId); //获取自己的推荐ID
                // Master switch: the stored value must be exactly "True" (ordinal,
                // case-sensitive); anything else, including null, disables every message.
                string result = settingbll.GetModelByCode("AllowSendWXTemplate", ManufacturersId, MId);
                if (!"True".Equals(result))
                {
                    rtn.Result = false;
                    rtn.Message = "发微信功能未开启";
                    return rtn;
                }

                //检查指定的消息是否已禁用
                string checkString = GetOrderSendCode(template_type);
                if (!string.IsNullOrEmpty(checkString))
                {
                    //再次检验当前的消息是否被禁用
                    result = settingbll.GetModelByCode(checkString, ManufacturersId, MId);
                    // The per-type setting must also equal exactly "True"; a missing setting
                    // therefore disables that type.
                    if (!"True".Equals(result))
                    {
                        string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                        string[] EnumNames = EnumName.Split('|');
                        // The description's display name is used so the message names the event
                        // that is disabled.
                        string PointName = EnumNames[1];//消息tip
                        rtn.Result = false;
                        rtn.Message = PointName + "发微信功能已禁用";
                        return rtn;
                    }
                }
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                rtn.Message = string.Format("消息类型：{0} 检查发送微信功能是否启用时发送异常(CheckSend)", template_type.ToString());
                // An exception during the check reports failure, so callers skip the message.
                ExceptionHandler.HandleException(ex.Message + ex.StackTrace.ToString());
            }
            return rtn;
        }

        /// <summary>
        /// 新版正式上线版本的消息推送（用于消息发送前的验证是否需要发送微信消息）
        /// </summary>
        /// <param name="manufacturersId">平台厂家ID</param>
        /// <param name="supplierId">供应商ID</param>
        /// <param name="template_type">微信消息类型</param>
        /// <returns></returns>
        public ReturnData CheckSendForSupplier(Guid manufacturersId, Guid supplierId, BraveRel.Model.Enum.WXTemplateMsgType template_type)
        {
            // Starts as success; only a per-type setting that is not "True" or an exception turn
            // it false.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;
            try
            {
                SystemSettingBll settingbll = new SystemSettingBll(_dbName);
                //检查指定的消息是否已禁用
                string checkString = GetOrderSendCode(template_type);
                if (!string.IsNullOrEmpty(checkString))
                {
                    // The setting is read per supplier id for the type's code.
                    Model.SystemSetting setting = settingbll.GetSettingByCode(checkString, supplierId);
                    //判断是否开启
                    string result = settingbll.GetSMSSettingValue3(true, setting, true);
                    //再次检验当前的消息是否被禁用
                    if (!"True".Equals(result))
                    {
                        string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                        string[] EnumNames = EnumName.Split('|');
                        // Uses the description's display name, as CheckSend does.
                        string PointName = EnumNames[1];//消息tip
                        rtn.Result = false;
                        rtn.Message = PointName + "发微信功能已禁用";
                        return rtn;
                    }
                }
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                rtn.Message = string.Format("消息类型：{0} 检查发送微信功能是否启用时发送异常(CheckSend)", template_type.ToString());
                ExceptionHandler.HandleException(ex.Message + ex.StackTrace.ToString());
            }
            return rtn;
        }

        /// <summary>
        /// 根据指定的平台获取所触发的模板ID
        /// </summary>
        /// <param name="template_type">指定的平台类型消息</param>
        /// <returns></returns>
        public string GetOrderSendCode(WXTemplateMsgType template_type)
        {
            // Every non-empty code returned is spelled the same as its enum member name; types not
            // listed, including SMSToCustomerAfterRegisterCheck, return an empty string, which
            // CheckSend and CheckSendForSupplier treat as no per-type switch.
            string checkString = string.Empty;
            switch (template_type)
            {
                //客户类的----------------------
                case WXTemplateMsgType.SMSToCustomerProxyCreateOrderCheck:
                    checkString = "SMSToCustomerProxyCreateOrderCheck";
                    break;
                case WXTemplateMsgType.SMSToCustomerCancelOrderCheck:
                    checkString = "SMSToCustomerCancelOrderCheck";
                    break;
                case WXTemplateMsgType.SMSToCustomerAfterOrderCheck:
                    checkString = "SMSToCustomerAfterOrderCheck";
                    break;
                case WXTemplateMsgType.SMSToCustomerFinanceOrderCheck:
                    checkString = "SMSToCustomerFinanceOrderCheck";
                    break;
                case WXTemplateMsgType.SMSToCustomerOutPutOrderCheck:
                    checkString = "SMSToCustomerOutPutOrderCheck";
                    break;
                case WXTemplateMsgType.SMSToCustomerAfterShipments:
                    checkString = "SMSToCustomerAfterShipments";
                    break;
                case WXTemplateMsgType.SMSToCustomerReceiveCheck:
                    checkString = "SMSToCustomerReceiveCheck";
                    break;
                case WXTemplateMsgType.SMSToCustomerNullifyOrderCheck:
                    checkString = "SMSToCustomerNullifyOrderCheck";
                    break;
                case WXTemplateMsgType.SMSToCustomerAfterProceedsCheck:
                    checkString = "SMSToCustomerAfterProceedsCheck";
                    break;
                case WXTemplateMsgType.SMSToCustomerAfterRechargeCheck:
                    checkString = "SMSToCustomerAfterRechargeCheck";
                    break;
                case WXTemplateMsgType.SMSToCustomerAfterCustomerUpdateFormal:
                    // ToString of an enum member yields its name, so this gives the same result as
                    // the literal form used in the other cases.
                    checkString = WXTemplateMsgType.SMSToCustomerAfterCustomerUpdateFormal.ToString();
                    break;
                case WXTemplateMsgType.SMSToCustomerAfterCreateWaitAudit:
                    checkString = WXTemplateMsgType.SMSToCustomerAfterCreateWaitAudit.ToString();
                    break;

                //员工类的----------------------
                case WXTemplateMsgType.SMSToStaffAfterCustomerOrder:
                    checkString = "SMSToStaffAfterCustomerOrder";
                    break;
                case WXTemplateMsgType.SMSToStaffCancelOrder:
                    checkString = "SMSToStaffCancelOrder";
                    break;
                //一个员工的----------------------
                case WXTemplateMsgType.SMSToOneAfterCustomerOrder:
                    checkString = "SMSToOneAfterCustomerOrder";
                    break;
                case WXTemplateMsgType.SMSToOneCancelOrder:
                    checkString = "SMSToOneCancelOrder";
                    break;
                case WXTemplateMsgType.SMSToOneCheckOrder:
                    checkString = "SMSToOneCheckOrder";
                    break;
                case WXTemplateMsgType.SMSToOneCancelCheckOrder:
                    checkString = WXTemplateMsgType.SMSToOneCancelCheckOrder.ToString();
                    break;
                case WXTemplateMsgType.SMSToOneFinanceOrder:
                    checkString = "SMSToOneFinanceOrder";
                    break;
                case WXTemplateMsgType.SMSToOneCancelFinanceOrder:
                    checkString = WXTemplateMsgType.SMSToOneCancelFinanceOrder.ToString();
                    break;
                case WXTemplateMsgType.SMSToOneOutPutOrder:
                    checkString = "SMSToOneOutPutOrder";
                    break;
                case WXTemplateMsgType.SMSToOneCancelPutOrder:
                    checkString = WXTemplateMsgType.SMSToOneCancelPutOrder.ToString();
                    break;
                case WXTemplateMsgType.SMSToOneShipmentsOrder:
                    checkString = "SMSToOneShipmentsOrder";
                    break;
                case WXTemplateMsgType.SMSToOneReceiveOrder:
                    checkString = "SMSToOneReceiveOrder";
                    break;
                case WXTemplateMsgType.SMSToOneNullifyOrder:
                    checkString = WXTemplateMsgType.SMSToOneNullifyOrder.ToString();
                    break;
                case WXTemplateMsgType.SMSToOneAfterCustomerPayment:
                    checkString = "SMSToOneAfterCustomerPayment";
                    break;
                case WXTemplateMsgType.SMSToOneCancelPayment:
                    checkString = WXTemplateMsgType.SMSToOneCancelPayment.ToString();
                    break;
                case WXTemplateMsgType.SMSToOneAfterCustomeRrecharge:
                    checkString = "SMSToOneAfterCustomeRrecharge";
                    break;
                //客户注册
                case WXTemplateMsgType.SMSToCustomerRegister:
                    checkString = "SMSToCustomerRegister";
                    break;
                //客户加盟
                case WXTemplateMsgType.SMSToCustomerLeague:
                    checkString = "SMSToCustomerLeague";
                    break;
                //供应商端模块
                case WXTemplateMsgType.SMSToSupplierAfterCustomerOrder://单商品订单接收时
                    checkString = "SMSToSupplierAfterCustomerOrder";
                    break;
                case WXTemplateMsgType.SMSToSupplierAfterAuditProductSuccess://通过审核
                    checkString = "SMSToSupplierAfterAuditProductSuccess";
                    break;
                case WXTemplateMsgType.SMSToSupplierAfterAuditProductFail://没有通过审核
                    checkString = "SMSToSupplierAfterAuditProductFail";
                    break;
                // Listed explicitly but leaves the code empty.
                case WXTemplateMsgType.SMSToCustomerAfterRegisterCheck:
                    break;
            }
            return checkString;
        }

        /// <summary>
        /// 发送微信模板消息
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="openid">消息接收者的微信openid</param>
        /// <param name="template_id_short"></param>
        /// <param name="url">跳转链接</param>
        /// <param name="msgData">数据</param>
        public ReturnData SendTemplateMsg(Guid manufacturersId, Guid affidataId, string openid, string template_id_short, string url, string[] msgData, string logMsg = "")
        {
            // Starts as success; failures set Result false, and an exception leaves whatever value
            // was set before it.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;

            try
            {
                // Provides the authorizer access token for a public account that granted the
                // third-party platform access.
                WXComponentAuthorizedBll wxBll = new WXComponentAuthorizedBll();
                WeixPublicNumBll wxpubBll = new WeixPublicNumBll(_dbName);
                SystemSettingBll settingbll = new SystemSettingBll(_dbName);

                //查看当前平台或当前用户是否有开启发送模板消息功能
                bool HasOpen_WXTemplate = settingbll.AllowWeixComponentAuthorized(manufacturersId,affidataId);//优化直接先判断所属id是否开启模板消息

                //如果当前所属没有开启，而且所属与厂家不一样的,则判断所属的厂家是否有开启
                if (manufacturersId != affidataId && !HasOpen_WXTemplate)
                {//所属id与厂家的数据，查看下厂家是否有开启
                    // Fallback: when the affiliate has not enabled template messages, the
                    // manufacturer's own setting is used.
                    HasOpen_WXTemplate = settingbll.AllowWeixComponentAuthorized(manufacturersId, manufacturersId);

                }

                // Neither the affiliate nor the manufacturer allows template messages, so nothing
                // is sent.
                if (!HasOpen_WXTemplate)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("厂家ID：{0} 所属ID：{1}的供货端未启用微信模板消息", manufacturersId, affidataId);
                    FileLogHelper.LogToTxt(logMsg + rtn.Message);
                    return rtn;
                }


                //使用厂家的微信服务号与厂家的客户的微信服务号存在对等关系
                //例如：正常厂家注册的用户使用厂家的微信服务号，如果来源客户推荐注册的则使用客户的微信服务号
                WeixPublicNum wxModel = wxpubBll.GetModel(string.Format("[ManufacturersId] = '{0}' and [CustomerId] = '{1}'", manufacturersId, affidataId));

                //如果找不到通知者自己的
                if (wxModel == null)
                {
                    // The affiliate has no public account of its own, so the manufacturer's
                    // account is tried.
                    if (manufacturersId != affidataId)
                    {
                        // The manufacturer's own account is stored with CustomerId equal to
                        // ManufacturersId.
                        wxModel = wxpubBll.GetModel(string.Format("[ManufacturersId] = '{0}' and [CustomerId] = '{1}'", manufacturersId, manufacturersId));
                        //如果有获取下厂家账户
                        if (wxModel != null)
                        {
                            // From here on the manufacturer stands in for the affiliate, so the
                            // token and template cache lookups below use the manufacturer's id.
                            affidataId = manufacturersId; //将通知者改成厂家
                        }

                    }
                }

                string authorizer_access_token = string.Empty;

                // A public account row without an AppId is treated the same as no account.
                if (wxModel != null && !string.IsNullOrEmpty(wxModel.AppId))//该订单的供应商有设置自己的微信公众号
                {
                    // The token is fetched for the (possibly replaced) affidataId and the
                    // account's AppId; an empty token means the account is not authorized through
                    // the third-party platform.
                    authorizer_access_token = wxBll.GetAuthorizerAcessToken(affidataId, wxModel.AppId);
                    if (string.IsNullOrEmpty(authorizer_access_token))
                    {
                        rtn.Result = false;
                        rtn.Message = string.Format("厂家ID：{0} 所属ID：{1} 公众号APPID：{2}注册发送微信模板消息失败(所属供应商公众号未绑定微信第三方平台)", manufacturersId, affidataId, wxModel.AppId);
                        FileLogHelper.LogToTxt(logMsg + rtn.Message);
                        return rtn;
                    }

                    //发送微信消息
                    string template_id = GetTemplateId(authorizer_access_token, wxModel.AppId, template_id_short, affidataId);
                    //如果获取不到模板，则用新模板ID再次尝试
                    if (string.IsNullOrEmpty(template_id))
                    {
                        // A short number that yields no template id can be retried with a
                        // replacement from ExistsReplaceTemplateID.
                        string replace_template_id_short = string.Empty;
                        if (ExistsReplaceTemplateID(template_id_short, out replace_template_id_short))
                        {
                            // template_id_short itself is replaced, so GetTemplateData and the log
                            // below also use the replacement number.
                            template_id_short = replace_template_id_short;
                            template_id = GetTemplateId(authorizer_access_token, wxModel.AppId, template_id_short, affidataId);
                        }
                    }

                    // Still no id after the optional retry: the message is not sent.
                    if (string.IsNullOrEmpty(template_id))
                    {
                        rtn.Result = false;
                        rtn.Message = string.Format("厂家ID：{0} 所属ID：{1}微信模板消息发送失败，失败原因：获取模板ID失败", manufacturersId, affidataId);
                        FileLogHelper.LogToTxt(logMsg + rtn.Message);
                        return rtn;
                    }


                    TemplateMsgApi templateMsgApi = new TemplateMsgApi();
                    // msgData is turned into the template's data object by the SDK using the short
                    // number, so the array's length and order must match what the SDK expects for
                    // that template.
                    var tempdata = templateMsgApi.GetTemplateData(template_id_short, msgData);
                    // Success is recognized only by the exact string "ok" returned by
                    // SendTemplate.
                    if (templateMsgApi.SendTemplate(authorizer_access_token, openid, template_id, tempdata, url, "#173177") == "ok")
                    {
                        // The success log lists the platform app id from configuration, the
                        // sending AppId, the recipient openid, the short number and the link.
                        FileLogHelper.LogToTxt(logMsg + "第三方发送模板消息成功： 第三方平台ID：" + ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID") +
                         " 代发公众号ID：" + wxModel.AppId +
                         " 接受消息顾客的openID：" + openid +
                         " 模板消息ID：" + template_id_short +
                         " 模板消息链接：" + url
                        );
                        rtn.Message = "微信模板消息发送成功";
                    }
                    else
                    {
                        FileLogHelper.LogToTxt(logMsg + "第三方发送模板消息失败: 第三方平台ID：" + ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID") +
                         " 代发公众号ID：" + wxModel.AppId +
                         " 接受消息顾客的openID：" + openid +
                         " 模板消息ID：" + template_id_short +
                         " 模板消息链接：" + url
                        );
                        rtn.Result = false;
                        // A WeChat-side rejection is returned as a failure without the API's error
                        // text.
                        rtn.Message = "微信模板消息发送失败";
                        return rtn;
                    }
                }
                else
                {
                    // No public account for affiliate or manufacturer: the send is cancelled and
                    // reported as a failure.
                    rtn.Result = false;
                    rtn.Message = string.Format("厂家ID：{0} 所属ID：{1}第三方发送模板消息取消，该订单的供应商并没有设置自己的微信公众号", manufacturersId, affidataId);
                    FileLogHelper.LogToTxt(logMsg + rtn.Message);
                    return rtn;
                }
            }
            catch (Exception ex)
            {
                // The exception is only passed to the handler; rtn is returned as it stood.
                ExceptionHandler.HandleException(ex);
            }
            return rtn;
        }

        /// <summary>
        /// 获取不存在模板ID的替换的模板ID
        /// </summary>
        /// <param name="template_id_short"></param>
        /// <param name="replace_template_id_short"></param>
        /// <returns></returns>
        public bool ExistsReplaceTemplateID(string template_id_short, out string replace_template_id_short)
        {
            // Only one short number has a replacement; every other input returns false with an
            // empty replacement.
            bool b_result = false;
            replace_template_id_short = string.Empty;
            if (template_id_short == "OPENTM207173353")
            {
                b_result = true;
                replace_template_id_short = "OPENTM418613610";
            }
            return b_result;
        }

        //发送微信模板消息保存记录
        public ReturnData SendTemplateMsgWithRecord(Guid manufacturersId, Guid affidataId, string openid, string template_id_short, string url, string[] msgData)
        {
            // Starts as success; on success ReturnObj holds the sent data as JSON and ReturnObj2
            // WeChat's msgid.
            ReturnData rtn = new ReturnData();
            rtn.Result = true;

            try
            {
                WXComponentAuthorizedBll wxBll = new WXComponentAuthorizedBll();
                WeixPublicNumBll wxpubBll = new WeixPublicNumBll(_dbName);
                SystemSettingBll settingbll = new SystemSettingBll(_dbName);

                //查看当前平台或当前用户是否有开启发送模板消息功能
                bool HasOpen_WXTemplate = settingbll.AllowWeixComponentAuthorized(manufacturersId, affidataId);

                // There is no fallback to the manufacturer's setting here, unlike SendTemplateMsg.
                if (!HasOpen_WXTemplate)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("厂家ID：{0} 所属ID：{1}的供货端未启用微信模板消息", manufacturersId, affidataId);
                    return rtn;
                }

                // Only the exact manufacturer and affiliate pair is looked up; there is no
                // manufacturer fallback.
                WeixPublicNum wxModel = wxpubBll.GetModel(string.Format("[ManufacturersId] = '{0}' and [CustomerId] = '{1}'", manufacturersId, affidataId));

                string authorizer_access_token = string.Empty;

                if (wxModel != null && !string.IsNullOrEmpty(wxModel.AppId))//该订单的供应商有设置自己的微信公众号
                {
                    // An empty token means the account is not authorized through the third-party
                    // platform.
                    authorizer_access_token = wxBll.GetAuthorizerAcessToken(affidataId, wxModel.AppId);
                    if (string.IsNullOrEmpty(authorizer_access_token))
                    {
                        rtn.Result = false;
                        rtn.Message = string.Format("厂家ID：{0} 所属ID：{1} 公众号APPID：{2}注册发送微信模板消息失败(所属供应商公众号未绑定微信第三方平台)", manufacturersId, affidataId, wxModel.AppId);
                        return rtn;
                    }

                    //发送微信消息
                    string template_id = GetTemplateId(authorizer_access_token, wxModel.AppId, template_id_short, affidataId);
                    // No replacement short number is tried on this path.
                    if (string.IsNullOrEmpty(template_id))
                    {
                        rtn.Result = false;
                        rtn.Message = string.Format("厂家ID：{0} 所属ID：{1}微信模板消息发送失败，失败原因：获取模板ID失败", manufacturersId, affidataId);
                        return rtn;
                    }

                    TemplateMsgApi templateMsgApi = new TemplateMsgApi();
                    var tempdata = templateMsgApi.GetTemplateData(template_id_short, msgData);
                    // The raw JSON response is kept so errmsg and msgid can be read from it.
                    string CONTENTJSON = templateMsgApi.SendTemplateReturnJson(authorizer_access_token, openid, template_id, tempdata, url, "#173177");
                    System.Web.Script.Serialization.JavaScriptSerializer jss = new System.Web.Script.Serialization.JavaScriptSerializer();
                    // DeserializeObject returns a Dictionary for a JSON object; a response that is
                    // not an object makes this cast throw into the catch.
                    Dictionary<string, object> jsonModel = (Dictionary<string, object>)jss.DeserializeObject(CONTENTJSON);

                    //错误信息，操作成功后返回
                    string errmsg = string.Empty;
                    // errmsg stays empty when the response lacks it, which counts as failure
                    // below.
                    if (jsonModel.ContainsKey("errmsg"))
                    {
                        errmsg = (string)jsonModel["errmsg"];
                    }

                    var data = new { authorizer_access_token = authorizer_access_token, openid = openid, template_id=template_id,  url = url, tempdata = tempdata };

                    // The field array is serialized to a JSON array string, e.g. ["a","b"].
                    var messageData = jss.Serialize(msgData);

                    // Set before the success check, so the caller also receives the sent data on
                    // failure.
                    rtn.ReturnObj = messageData;//返回发送的参数，用于加入缓存

                    // The raw response is kept as the message until one of the branches below
                    // replaces it.
                    rtn.Message = CONTENTJSON;
                    // Success requires errmsg to be exactly "ok".
                    if (errmsg == "ok")
                    {
                        FileLogHelper.LogToTxt(string.Format("厂家ID：{0} 所属ID：{1} 公众号APPID：{2} ",manufacturersId ,affidataId ,wxModel.AppId )+"第三方发送模板消息成功： 第三方平台ID：" + ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID") +
                         " 代发公众号ID：" + wxModel.AppId +
                         " 接受消息顾客的openID：" + openid +
                         " 模板消息ID：" + template_id_short +
                         " 模板消息数据：" + string.Join(",", msgData) +
                         " 模板消息链接：" + url
                        );
                        rtn.Message = "微信模板消息发送成功";
                    }
                    else
                    {
                        FileLogHelper.LogToTxt(string.Format("厂家ID：{0} 所属ID：{1} 公众号APPID：{2} ", manufacturersId, affidataId, wxModel.AppId) + "第三方发送模板消息失败: 第三方平台ID：" + ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID") +
                         " 代发公众号ID：" + wxModel.AppId +
                         " 接受消息顾客的openID：" + openid +
                         " 模板消息ID：" + template_id_short +
                         " 模板消息数据：" + string.Join(",", msgData) +
                         " 模板消息链接：" + url
                        );
                        rtn.Result = false;
                        rtn.Message = "微信模板消息发送失败";
                        return rtn;
                    }

                    if (errmsg == "ok")
                    {
                        // WeChat's msgid is returned only for successful sends.
                        rtn.ReturnObj2 = jsonModel["msgid"];//发送模板消息成功才保存记录

                    }
                    else
                    {
                        rtn.Result = false;
                        return rtn;
                    }


                }
                else
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("厂家ID：{0} 所属ID：{1}第三方发送模板消息取消，该订单的供应商并没有设置自己的微信公众号", manufacturersId, affidataId);
                    return rtn;
                }
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                // Exceptions produce a fixed generic message; details go only to the exception
                // handler.
                rtn.Message = "出现异常，请检查代码";
                ExceptionHandler.HandleException(ex.Message + ex.StackTrace.ToString());
            }
            return rtn;
        }

        /// <summary>
        /// Builds the H5 login link
        /// "{ProductShareVipUrl}/login.html?topage=..&amp;param=..&amp;mid=..&amp;cid=..&amp;t=..",
        /// adding mid when present and cid only when it differs from mid. Example: topage
        /// "goorderInfo", param "15", mid M, cid C gives
        /// "{base}/login.html?topage=goorderInfo&amp;param=15&amp;mid=M&amp;cid=C&amp;t=...". For
        /// SmallBType manufacturers it returns an empty string, so their messages carry no link.
        /// </summary>
        public string GetJumpUrl(string topage, string param, string mid, string cid)
        {
            //判断是否是小B-不是小B那么就使用正常的模式
            var accBll = new AccountBll();
            // mid is converted with Transform.TransGuid before the check for the SmallBType
            // version.
            if (accBll.ManufacturerCheckPower(Transform.TransGuid(mid), (long)ShopVersionType.SmallBType, null))
            {
                return string.Empty;
            }

            var url = ConfigHelper.GetConfig("utility", "ProductShareVipUrl", "Url");
            string uri = string.Format("{0}/login.html?topage={1}&param={2}", url, topage, param);
            if (!string.IsNullOrEmpty(mid))
                uri = string.Format("{0}&mid={1}", uri, mid);
            if (!string.IsNullOrEmpty(cid) && mid != cid)
                uri = string.Format("{0}&cid={1}", uri, cid);
            // A time value from TimeHelper.ConvertDateTimeInt is appended last, so each generated
            // link carries the moment it was built.
            uri = string.Format("{0}&t={1}", uri, TimeHelper.ConvertDateTimeInt(DateTime.Now));
            return uri;
        }

        #region 订阅消息推送
        /// <summary>
        /// Resolves the mini-program subscribe template id for a message type: first from the
        /// WXTemplate cache, then by matching the title among templates already in the mini
        /// program, and finally by adding the template with its keyword ids. A newly resolved id is
        /// saved with Template_type 2; a failed save is only reported and the id is still returned.
        /// </summary>
        public string GetSubscribeTemplateId(string access_token, string appId, BraveRel.Model.Enum.WXTemplateMsgType template_type, Guid affidataId)
        {
            string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
            string[] EnumNames = EnumName.Split('|');
            string template_id_short = EnumNames[0];
            string template_msg = EnumNames[1];
            // This description needs a third '|' part holding comma-separated keyword ids, e.g.
            // "1,3,5" becomes [1,3,5]; each part goes through Transform.TransInt32.
            int[] kidlist = EnumNames[2].Split(',').Select(x => Transform.TransInt32(x)).ToArray();
            string template_id = string.Empty;

            //先从数据库中查找模板编号
            string strWhere = string.Format("[AppId] = '{0}' and [Template_id_short] = '{1}'", SqlSafe(appId), SqlSafe(template_id_short));
            // Same AppId plus short-number cache lookup as GetTemplateId.
            BraveRel.Model.WXTemplate templateModel = GetModel(strWhere);
            if (templateModel != null && !string.IsNullOrEmpty(templateModel.Template_id))
            {
                template_id = templateModel.Template_id;
            }
            else
            {
                SubscribeTemplateMsgApi subscribeTemplateMsg = new SubscribeTemplateMsgApi();

                SubscribeTemplateMsgInfo addModel = null;

                // Existing templates of the mini program are searched first, matched by title
                // equal to the description's display name.
                var getModel = subscribeTemplateMsg.GetTemplateList(access_token);
                if (getModel != null && getModel.data != null && getModel.data.Count > 0)
                {
                    addModel = getModel.data.FirstOrDefault(x => x.title == template_msg);
                    if (addModel != null)
                    {
                        template_id = addModel.priTmplId;
                    }
                }

                // Only when no existing template has that title is a new one added with the
                // keyword ids.
                if (string.IsNullOrEmpty(template_id))
                {
                    //获取template_id,如果还没有添加,自动添加到小程序端中
                    var model = subscribeTemplateMsg.AddTemplate(access_token, template_id_short, kidlist);
                    //微信返回的模板如果添加成功，只返回ID，没有返回其他信息， 包括模板编号等
                    if (model != null && model.errmsg == "ok")
                    {
                        // A newly added template returns only its id, so addModel stays null and
                        // the stored content below is empty.
                        template_id = model.priTmplId;
                    }

                }
                // Neither an existing nor a newly added template id: nothing is cached and empty
                // is returned.
                if (string.IsNullOrEmpty(template_id))
                {
                    return string.Empty;
                }

                #region 记录模板的内容（在获取Template_id时必须成功，如果没有成功，表示当前的公众号没有接入模板消息）
                // Saving the cache row is wrapped separately so a database error does not lose the
                // id already obtained.
                try
                {
                    {
                        //添加成功后本地保存
                        templateModel = new BraveRel.Model.WXTemplate()
                        {
                            ManufacturersId = affidataId,
                            AppId = appId,
                            Template_id = template_id,
                            Template_id_short = template_id_short,
                            Template_type = 2,
                            TemplateContent = addModel != null ? Newtonsoft.Json.JsonConvert.SerializeObject(addModel) : string.Empty,
                            CreateTime = DateTime.Now
                        };
                        // Stored under affidataId as the owner, with Template_type 2 and the
                        // inherited Save.
                        Save(templateModel);
                    }

                }
                catch (Exception e)
                {
                    ExceptionHandler.HandleException(e);
                }
                #endregion
            }
            // Returns the id from the cache, the title match or the newly added template.
            return template_id;
        }


        /// <summary>
        /// 小程序订阅消息推送
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="openid">消息接收者的openid</param>
        /// <param name="page">点击后跳转这个页面</param>
        /// <param name="template_type"></param>
        /// <returns></returns>
        public ReturnData SendSubscribeTemplateMsg(Guid manufacturersId, Guid affidataId, string openid, BraveRel.Model.Enum.WXTemplateMsgType template_type, string page,  string[] msgData, string logMsg = "", string appId = "")
        {
            // Unlike the official-account senders, Result is not set here before the checks.
            ReturnData rtn = new ReturnData();
            try
            {
                string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                string[] EnumNames = EnumName.Split('|');
                string template_id_short = EnumNames[0];

                AccountBll bll = new AccountBll();
                var wxApi = new WXCommonApi();

                //厂家的小程序ID和小程序密钥//厂家或供应商的数据，供应商或厂家都有可能没开小程序，这个时候该使用哪个去发送消息呢？
                var wxappIdAndAppSecret = bll.GetWxSmallAppIdAndSecret(manufacturersId, affidataId);
                string WXSmallAppId = string.Empty;
                string WXSmallAppSecret = string.Empty;
                string AccessToken = string.Empty;
                // The secret may be absent; only a missing or empty app id stops the send.
                wxappIdAndAppSecret.TryGetValue("WXSmallAppSecret", out WXSmallAppSecret);
                if (!wxappIdAndAppSecret.TryGetValue("WXSmallAppId", out WXSmallAppId) || string.IsNullOrEmpty(WXSmallAppId))
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("厂家ID：{0} 所属ID：{1} 添加订阅消息失败(未找到绑定的小程序)", manufacturersId, affidataId);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                //如果策略的APPID不为空，则使用策略的APPID
                if (!string.IsNullOrEmpty(appId))
                {
                    // An explicit appId, e.g. the one recorded at subscription time, replaces the
                    // resolved mini program and its secret.
                    WXSmallAppId = appId;
                    WXSmallAppSecret = bll.GetAppSecret(appId);
                }

                // Token for the chosen mini program; empty means the send cannot proceed.
                AccessToken = WeChatBll.GetWXAccessToken(WXSmallAppId, WXSmallAppSecret);

                if (string.IsNullOrEmpty(AccessToken))
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("厂家ID：{0} 所属ID：{1} 小程序APPID：{2} 订阅消息失败(小程序获取微信凭证AccessToken失败)", manufacturersId, affidataId, WXSmallAppId);
                    FileLogHelper.LogToTxt(logMsg + rtn.Message);
                    return rtn;
                }

                //发送微信消息
                string template_id = GetSubscribeTemplateId(AccessToken, WXSmallAppId, template_type, affidataId);
                // No template id from cache, title match or add: the message is not sent.
                if (string.IsNullOrEmpty(template_id))
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("厂家ID：{0} 所属ID：{1} 订阅消息失败，失败原因：获取模板ID失败", manufacturersId, affidataId);
                    FileLogHelper.LogToTxt(logMsg + rtn.Message);
                    return rtn;
                }

                SubscribeTemplateMsgApi templateMsgApi = new SubscribeTemplateMsgApi();
                // The SDK builds the data object from the short number and msgData, so their order
                // must match the template's keywords.
                var tempdata = templateMsgApi.GetTemplateData(template_id_short, msgData);
                var returnResult = templateMsgApi.SendTemplate(AccessToken, openid, template_id, page, tempdata);

                // WeChat reports success with errcode "0", compared here as a string.
                if (returnResult != null && returnResult.errcode == "0")
                {
                    FileLogHelper.LogToTxt(logMsg + "小程序订阅消息发送成功： 小程序APPID：" + WXSmallAppId +
                     " 接受消息顾客的openID：" + openid +
                     " 模板消息ID：" + template_id_short +
                     " 消息数据：" + string.Join(",", msgData) +
                     " 跳转页面：" + page
                    );
                    rtn.Result = true;
                    rtn.Message = "发送成功";
                }
                else
                {
                    FileLogHelper.LogToTxt(logMsg + "小程序订阅消息发送失败: 小程序APPID：" + WXSmallAppId +
                     " 接受消息顾客的openID：" + openid +
                     " 模板消息ID：" + template_id_short +
                     " 消息数据：" + string.Join(",", msgData) +
                     " 跳转页面：" + page +
                     " 接口返回结果：" + Newtonsoft.Json.JsonConvert.SerializeObject(returnResult)
                    );
                    rtn.Result = false;
                    // The API's error message is returned to the caller.
                    rtn.Message = returnResult.errmsg;
                    return rtn;
                }
            }
            catch (Exception ex)
            {
                // Exceptions only go to the handler; rtn is returned as it stood.
                ExceptionHandler.HandleException(ex);
            }
            return rtn;
        }

        /// <summary>
        /// 获取指定的类型的订阅消息模板ID
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="template_type"></param>
        /// <returns></returns>
        public ReturnData GetSubscribeTemplate(Guid manufacturersId, Guid affidataId, BraveRel.Model.Enum.WXTemplateMsgType template_type, string appId)
        {
            // Returns the subscribe template id in ReturnObj; on failure Result is false and
            // Message explains why.
            ReturnData rtn = new ReturnData();
            try
            {
                string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(template_type);
                string[] EnumNames = EnumName.Split('|');
                string template_id_short = EnumNames[0];

                //获取当前的小程序的账号和第三方授权账号
                AccountBll bll = new AccountBll();
                string WXSmallAppId = string.Empty;
                string WXSmallAppSecret = string.Empty;
                string AccessToken = string.Empty;

                // Resolves the mini program for the manufacturer and affiliate; a missing app id
                // ends the call.
                var wxappIdAndAppSecret = bll.GetWxSmallAppIdAndSecret(manufacturersId, affidataId);
                wxappIdAndAppSecret.TryGetValue("WXSmallAppSecret", out WXSmallAppSecret);
                if (!wxappIdAndAppSecret.TryGetValue("WXSmallAppId", out WXSmallAppId) || string.IsNullOrEmpty(WXSmallAppId))
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("厂家ID：{0} 所属ID：{1} 获取订阅消息时未找到绑定的小程序", manufacturersId, affidataId);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                //指定为正式渠道小程序
                if (!string.IsNullOrEmpty(appId))
                {
                    // An explicit appId overrides the resolved mini program, and its secret is
                    // looked up separately.
                    WXSmallAppId = appId;
                    WXSmallAppSecret = bll.GetAppSecret(appId);
                }

                string template_id = string.Empty;
                // Cached id is checked before any token is requested, keyed by the final AppId and
                // short number.
                string strWhere = string.Format("[AppId] = '{0}' and [Template_id_short] = '{1}'", SqlSafe(WXSmallAppId), SqlSafe(template_id_short));
                BraveRel.Model.WXTemplate templateModel = GetModel(strWhere);
                if (templateModel != null && !string.IsNullOrEmpty(templateModel.Template_id))
                {
                    // Cache hit: returned at once without calling WeChat.
                    rtn.Result = true;
                    rtn.ReturnObj = templateModel.Template_id;
                    return rtn;
                }


                // An empty secret selects the third-party authorization path for the token;
                // otherwise the app's own secret is used.
                if (string.IsNullOrEmpty(WXSmallAppSecret))//第三方授权的小程序，是没有小程序密钥的，这个时候使用另外获取微信授权状态获取AccessToken
                {
                    // The component app id comes from the same WeixThirdParty configuration entry
                    // as in the send logs.
                    string component_appid = ConfigHelper.GetConfig("utility", "WeixThirdParty", "ServerAppID");
                    if (string.IsNullOrWhiteSpace(component_appid))
                    {
                        LogHelper.Write(" ConfigHelper.GetConfig 获取失败" + component_appid);
                        component_appid = "YOUR_COMPONENT_APPID";
                    }
                    
                    // Reads the stored authorizer token and refreshes it when expired.
                    AccessToken = GetAuthorizer_access_token(component_appid, WXSmallAppId);
                }
                else
                {
                    // Token obtained directly with the mini program's own id and secret.
                    AccessToken = WeChatBll.GetAccessToken(WXSmallAppId, WXSmallAppSecret, false);
                }

                if (string.IsNullOrEmpty(AccessToken))
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("厂家ID：{0} 所属ID：{1} 小程序APPID：{2} 添加订阅消息失败(小程序获取微信凭证AccessToken失败)", manufacturersId, affidataId, WXSmallAppId);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }

                //发送微信消息
                template_id = GetSubscribeTemplateId(AccessToken, WXSmallAppId, template_type, affidataId);
                // Token present but no template id could be resolved or added.
                if (string.IsNullOrEmpty(template_id))
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("厂家ID：{0} 所属ID：{1} 添加订阅消息失败，失败原因：获取模板ID失败", manufacturersId, affidataId);
                    FileLogHelper.LogToTxt(rtn.Message);
                    return rtn;
                }
                rtn.Result = true;
                // Success carries the id in ReturnObj, the same slot as the cache-hit path.
                rtn.ReturnObj = template_id;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return rtn;
        }

        /// <summary>
        /// 住客户端获取授权方令牌
        /// </summary>
        /// <param name="component_appid"></param>
        /// <param name="authorizerAppId"></param>
        /// <returns></returns>
        private string GetAuthorizer_access_token(string component_appid, string authorizerAppId)
        {
            // Stays empty when no authorization row exists or when a refresh returns nothing.
            string authorizer_access_token = string.Empty;

            WXComponentConfigBll cbll = new WXComponentConfigBll();
            // The component token is requested first, even when the stored authorizer token is
            // still valid and this token goes unused.
            string component_access_token = cbll.GetComponentAccessToken(null);

            //先取数据库的
            WXSmallComponentAuthorized sBll = new WXSmallComponentAuthorized();
            // Authorization rows are keyed by the component app id and the authorizer app id, both
            // quote-escaped.
            BraveRel.Model.WXSmallComponentAuthorized wxModel = sBll.GetModel(string.Format("Component_appid='{0}' and Authorizer_appid='{1}'", SqlSafe(component_appid), SqlSafe(authorizerAppId)));
            if (wxModel != null)
            {
                // The stored expiry is a string parsed with DateTime.Parse and compared with local
                // time; an unparsable value throws to the caller.
                if (DateTime.Now > DateTime.Parse(wxModel.Authorizer_access_token_expires))
                {
                    //过期重新获取
                    var refreshReturnData = WeixinSDK.Api.InterfaceApi.Refresh_authorizer_token(component_appid, component_access_token, authorizerAppId, wxModel.Authorizer_refresh_token.Trim());
                    // A null refresh response leaves the token empty and the row unchanged.
                    if (refreshReturnData != null)
                    {
                        authorizer_access_token = refreshReturnData.authorizer_access_token;
                        // Expiry is now plus the returned expires_in seconds, e.g. 7200 gives two
                        // hours from now.
                        DateTime expires = DateTime.Now.AddSeconds(refreshReturnData.expires_in);

                        wxModel.Authorizer_access_token = authorizer_access_token;
                        wxModel.Authorizer_access_token_expires = expires.ToString();
                        // The refreshed token and expiry are written back so later calls use them
                        // until they expire.
                        sBll.Update(wxModel);
                    }
                }
                else
                {
                    // Token still valid: used as stored, with no WeChat call.
                    authorizer_access_token = wxModel.Authorizer_access_token;
                }
            }

            return authorizer_access_token;
        }
        #endregion

        #region 直播模板消息---------
        /// <summary>
        /// 直播开播提醒(小程序订阅消息)
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="customerId">订阅人（客户）</param>
        /// <returns>发送结果</returns>
        public ReturnData LiveBroadcastStartWaringSendTemplateMsg(Guid manufacturersId, Guid affidataId, Guid customerId, long liveId)
        {
            // Result is set only on the failure paths shown here; otherwise
            // SendSubscribeTemplateMsg's result is returned.
            ReturnData rtn = new ReturnData();
            try
            {
                // The type is fixed; no CheckSend is done for live reminders.
                WXTemplateMsgType template_type = WXTemplateMsgType.SMSToCustomerLiveBroadcastStartWaring;

                CustomerDataBll cusbll = new CustomerDataBll(_dbName);
                LiveBroadcastBll lbbll = new LiveBroadcastBll(_dbName);
                LiveSubscribe lsbll = new LiveSubscribe(_dbName);
                AuthorizedInfoBll bll = new AuthorizedInfoBll(_dbName);

                // The customer must exist, though only its name is used, in a failure message.
                Model.CustomerData cusModel = cusbll.GetModel(customerId);
                if (cusModel == null || cusModel.Id == System.Guid.Empty)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("消息类型：{0}小程序发送订阅消息失败(客户不能为空)", template_type.ToString());
                    return rtn;
                }

                // A live record with Id 0 counts as missing.
                var lbModel = lbbll.GetModel(liveId);
                if (lbModel == null || lbModel.Id == 0)
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("消息类型：{0}小程序发送订阅消息失败(直播数据为空)", template_type.ToString());
                    return rtn;
                }

                string openid = string.Empty;
                string subscribAappId = string.Empty;
                
                //正常应该是模板消息和订阅消息在一起判断，如果指定早客户上一次订阅时使用哪个小程序，下一次发送也应该用哪个小程序，但因为没有字段，暂时这样，下次改版需要优化
                BraveRel.Model.LiveSubscribe subscribModel = lsbll.GetModel(string.Format("LiveId = '{0}' and CustomerId = '{1}' ", liveId, customerId));
                //小程序订阅时保存的小程序ID和Openid
                if (subscribModel != null && !string.IsNullOrEmpty(subscribModel.OpenId))
                {
                    // The openid stored with the subscription is preferred because it belongs to
                    // the mini program the customer subscribed from.
                    openid = subscribModel.OpenId;
                }
                else
                {
                    //发送微信消息
                    openid = bll.GetWxSmallClientOpenId(affidataId, customerId);
                }

                // Neither the subscription nor the mini-program binding gives an openid: nothing
                // is sent.
                if (string.IsNullOrEmpty(openid))
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("客户名称/ID：{0}/{1} 消息类型：{2}小程序发送订阅消息失败(客户小程序openID获取失败)", cusModel.CustomerName, customerId, template_type.ToString());
                    return rtn;
                }

                if(subscribModel != null)
                {
                    // The subscription's AppId is passed on as the override, so the reminder goes
                    // through the mini program that recorded the subscription; an empty value
                    // keeps the default one.
                    subscribAappId = subscribModel.AppId;
                }


                // Titles longer than 20 characters are cut to their first 16 plus "...", e.g. a
                // 25-character title becomes 19 characters.
                var title = lbModel.Title;
                var time = lbModel.BeginDate;

                //商品名称长度最大20个字符
                var name = title.Length > 20 ? title.Substring(0, 16)+ "..." : title;
                // Start time formatted as year-month-day-hour-minute with empty separators passed
                // as the extra arguments.
                var datetime = Transform.TimeToString(time, TimeTransCategory.YearMonthDayHourMinute,"","");

                // Two fields: shortened title and start time.
                string[] senddata = new string[] { name, datetime };


                // WxRoomId goes through Transform.TransInt32; the page is built only for the live
                // reminder type.
                var page =  GetJumpPage(manufacturersId.ToString(), affidataId.ToString(), lbModel.IdStr, lbModel.LivingStyle, Transform.TransInt32(lbModel.WxRoomId),template_type);
                // Sent without a log prefix, using the subscription's AppId when it has one.
                return SendSubscribeTemplateMsg(manufacturersId, affidataId, openid, template_type, page, senddata,"", subscribAappId);
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                // Exceptions are returned in the message only.
                rtn.Message = "直播开播提醒消息发生异常：" + ex.Message + ex.StackTrace.ToString();
            }

            return rtn;
        }


        //删除小程序订阅消息模板
        public ReturnData DeleteSubscribeMessageTemplate(Guid manufacturersId, Guid affidataId, string priTmplId)
        {
            ReturnData rtn = new ReturnData();
            try
            {

                var wxApi = new WXCommonApi();
                AccountBll bll = new AccountBll();

                //厂家的小程序ID和小程序密钥
                var wxappIdAndAppSecret = bll.GetWxSmallAppIdAndSecret(manufacturersId, affidataId);
                string WXSmallAppId = string.Empty;
                string WXSmallAppSecret = string.Empty;
                string AccessToken = string.Empty;
                // Unlike the send methods, a missing app id is not checked; it shows up as a token
                // failure below.
                wxappIdAndAppSecret.TryGetValue("WXSmallAppId", out WXSmallAppId);
                wxappIdAndAppSecret.TryGetValue("WXSmallAppSecret", out WXSmallAppSecret);
                // A token is needed to call the delete API.
                AccessToken = WeChatBll.GetWXAccessToken(WXSmallAppId, WXSmallAppSecret);

                if (string.IsNullOrEmpty(AccessToken))
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("厂家ID：{0} 所属ID：{1} 小程序APPID：{2} 订阅消息失败(小程序获取微信凭证AccessToken失败)", manufacturersId, affidataId, WXSmallAppId);
                    return rtn;
                }

                SubscribeTemplateMsgApi subscribeTemplateMsg = new SubscribeTemplateMsgApi();

                // priTmplId is the mini program's private template id, passed through as given.
                var getModel = subscribeTemplateMsg.DeleteTemplate(AccessToken, priTmplId);

                // Success is errcode "0"; otherwise the whole response is serialized into the
                // message.
                if (getModel != null && getModel.errcode == "0")
                {
                    rtn.Result = true;
                }
                else
                {
                    rtn.Result = false;
                    // A null response gets a fixed message instead of JSON.
                    rtn.Message = getModel != null ? Newtonsoft.Json.JsonConvert.SerializeObject(getModel) : "小程序接口删除模板调用失败";
                }
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                rtn.Message = "直播开播提醒消息发生异常：" + ex.Message + ex.StackTrace.ToString();
                ExceptionHandler.HandleException(ex);
            }

            return rtn;
        }

        /// <summary>
        /// Lists the mini program's subscribe templates into ReturnObj and, when one has the
        /// live-reminder title, saves its id to the WXTemplate cache for the live broadcast type.
        /// </summary>
        public ReturnData GetSubscribeMessageTemplateList(Guid manufacturersId, Guid affidataId)
        {
            ReturnData rtn = new ReturnData();
            try
            {
                var wxApi = new WXCommonApi();
                AccountBll bll = new AccountBll();

                //厂家的小程序ID和小程序密钥
                var wxappIdAndAppSecret = bll.GetWxSmallAppIdAndSecret(manufacturersId, affidataId);
                string WXSmallAppId = string.Empty;
                string WXSmallAppSecret = string.Empty;
                string AccessToken = string.Empty;
                wxappIdAndAppSecret.TryGetValue("WXSmallAppId", out WXSmallAppId);
                wxappIdAndAppSecret.TryGetValue("WXSmallAppSecret", out WXSmallAppSecret);
                // Same token resolution as the delete method, without an app id check.
                AccessToken = WeChatBll.GetWXAccessToken(WXSmallAppId, WXSmallAppSecret);

                if (string.IsNullOrEmpty(AccessToken))
                {
                    rtn.Result = false;
                    rtn.Message = string.Format("厂家ID：{0} 所属ID：{1} 小程序APPID：{2} 订阅消息失败(小程序获取微信凭证AccessToken失败)", manufacturersId, affidataId, WXSmallAppId);
                    return rtn;
                }

                SubscribeTemplateMsgApi subscribeTemplateMsg = new SubscribeTemplateMsgApi();

                var getModel = subscribeTemplateMsg.GetTemplateList(AccessToken);

                if (getModel != null && getModel.errcode == "0")
                {
                    rtn.Result = true;
                    // The whole list is returned even if no live template is found.
                    rtn.ReturnObj = getModel.data;

                    if (getModel.data != null && getModel.data.Count > 0)
                    {
                        SubscribeTemplateMsgInfo data = null;
                        string template_id = string.Empty;
                        // Only the live broadcast reminder type is looked for in the list.
                        string EnumName = BraveRel.Model.Enum.EnumDescription.GetFieldText(WXTemplateMsgType.SMSToCustomerLiveBroadcastStartWaring);
                        string[] EnumNames = EnumName.Split('|');
                        string template_id_short = EnumNames[0];
                        string template_msg = EnumNames[1];

                        // Matched by title equal to the description's display name.
                        data = getModel.data.FirstOrDefault(x => x.title == template_msg);
                        if (data != null)
                        {
                            template_id = data.priTmplId;
                        }

                        if (!string.IsNullOrEmpty(template_id))
                        {
                            #region 记录模板的内容（在获取Template_id时必须成功，如果没有成功，表示当前的公众号没有接入模板消息）
                            try
                            {
                                {
                                    //添加成功后本地保存
                                    var templateModel = new BraveRel.Model.WXTemplate()
                                    {
                                        ManufacturersId = affidataId,
                                        AppId = WXSmallAppId,
                                        Template_id = template_id,
                                        Template_id_short = template_id_short,
                                        Template_type = 2,
                                        TemplateContent = data != null ? Newtonsoft.Json.JsonConvert.SerializeObject(data) : string.Empty,
                                        CreateTime = DateTime.Now
                                    };
                                    // Saved with Template_type 2 and the matched entry as JSON
                                    // content; a save error is reported and does not affect the
                                    // returned list.
                                    Save(templateModel);
                                }

                            }
                            catch (Exception e)
                            {
                                ExceptionHandler.HandleException(e);
                            }
                            #endregion
                        }
                    }
                }
                else
                {
                    // A failed list call ends with Result false.
                    rtn.Result = false;
                    rtn.Message = rtn != null ? Newtonsoft.Json.JsonConvert.SerializeObject(rtn) : "小程序接口删除模板调用失败";
                }
            }
            catch (Exception ex)
            {
                rtn.Result = false;
                // Exceptions set the failure message and go to the exception handler.
                rtn.Message = "获取小程序订阅消息列表发生异常：" + ex.Message + ex.StackTrace.ToString();
                ExceptionHandler.HandleException(ex);
            }
            return rtn;
        }

        /// <summary>
        /// 直播开播提醒跳转页面
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cid"></param>
        /// <param name="liveId"></param>
        /// <param name="livingStyle"></param>
        /// <param name="roomId"></param>
        /// <param name="template_type"></param>
        /// <returns></returns>
        public string GetJumpPage(string mid, string cid, string liveId, int livingStyle, int roomId, WXTemplateMsgType template_type)
        {
            // Only the live broadcast reminder type yields a page; any other type gets an empty
            // string.
            var page = "";
            if (template_type == WXTemplateMsgType.SMSToCustomerLiveBroadcastStartWaring)
            {
                // livingStyle 1 also carries the style and room id. Example: cid C, liveId "9",
                // room 12 gives
                // "pages/share/share?mid=C&page=live&liveId=9&livingstyle=1&roomid=12".
                if (livingStyle == 1)
                {
                    page = string.Format("pages/share/share?mid={0}&page=live&liveId={1}&livingstyle={2}&roomid={3}", cid, liveId, livingStyle, roomId);
                }
                else
                {
                    // Other styles get only the mid, page and liveId parameters; cid fills the mid
                    // parameter in both forms.
                    page = string.Format("pages/share/share?mid={0}&page=live&liveId={1}", cid, liveId);
                }
            }
            return page;
        }
        #endregion
    }
}
