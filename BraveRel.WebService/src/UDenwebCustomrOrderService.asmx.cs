using System;
using BraveRel.Comm;
using ThoughtWorks.QRCode.Codec;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using LitJson;
using System.Text;
using System.Web;
using BraveRel.Model;
using BraveRel.BLL;
using System.Web.Services;
using System.Web.UI;
using BraveRel.WebService.WxWebPay;
using Newtonsoft.Json;

namespace BraveRel.WebService
{
    /// <summary>
    /// UDenwebCustomrOrderService 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class UDenwebCustomrOrderService : System.Web.Services.WebService
    {
        #region 登录、分身账号逻辑

        #region 获取登录域名

        /// <summary>
        /// The Description text is HTML that the ASP.NET service help page shows for this method;
        /// it documents mid as the manufacturer id and affidataId as the owner id, and those are
        /// the only two inputs the lookup below receives from the caller.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取短信发送移动商城地址appLink</b><br/>  \r\n                                        <b>mid:</b> 厂家ID   <br />\r\n                                        <b>affidataId:</b> 所属ID  <br />         \r\n        </div>")]
        public void GetLoginDomainUrl(string mid, string affidataId)
        {
            // This is the one method in the class that goes through AccountBll rather than
            // CustomerOrderService, so changes to CustomerOrderService leave the login-domain
            // lookup untouched.
            AccountBll bll = new AccountBll();
            // Both ids pass through Transform.TransGuid before the call, unlike the order methods
            // further down, which hand their id strings over unchanged. The third argument is
            // always an empty string from this entry point. The lookup runs before any response
            // header is set, so whatever it returns is only written once the encoding below is in
            // place.
            string Result = bll.GetLoginDomainUrl(Transform.TransGuid(mid), Transform.TransGuid(affidataId), "");
            
            // Charset puts utf-8 into the Content-Type header and the next line makes the written
            // text really be encoded as UTF-8; setting both keeps the header and the bytes in
            // agreement, so a client that decodes by the header reads the Chinese text correctly.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // The string from the account layer is the entire response body; nothing wraps it in
            // SOAP or JSON, so callers must treat the reply as plain text.
            Context.Response.Write(Result);
            // Response.End sends the buffered output and stops the request, so the web-service
            // pipeline appends nothing after the text above. In classic ASP.NET it does this by
            // raising a ThreadAbortException, which means any statement placed after this call in
            // the method would never run; every method below ends the same way.
            Context.Response.End();
        }

        #endregion

        #endregion

        #region 订单管理

        /// <summary>
        /// 获取订单导出模板
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取订单导出模板</b><br/>  \r\n                                        <b>mid:</b> 厂家ID   <br />\r\n                                        <b>affidataId:</b> 所属ID  <br />         \r\n                                        <b>orderId:</b> 订单ID  <br />                        \r\n        </div>")]
        public void GetOrderExportTemplate(string mid, string affidataId, string orderId)
        {
            // Fetches the export template for one order; mid, affidataId and orderId are forwarded
            // as the raw strings received, and the service's string result is written as the whole
            // reply. Validation of the three ids, including empty values, happens in the service,
            // not here.
            ICustomerOrder bll = new CustomerOrderService();
            WeiXinUtil weixinUtil = new WeiXinUtil();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetOrderExportTemplate(mid, affidataId, orderId));
            Context.Response.End();
        }

        /// <summary>
        /// 获取充值记录
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取预存款充值记录</b><br/>  \r\n                                        <b>mid:</b> 厂家ID   <br />\r\n                                        <b>affidataId:</b> 所属ID  <br />         \r\n                                        <b>customerId:</b> 手机号  <br />\r\n                                        <b>pageSize:</b> 条数  <br />  \r\n                                        <b>pageIndex:</b> 第几页  <br />                                \r\n        </div>")]
        public void GetRechargeDepositRecord(string mid,string affidataId,string customerId,int pageSize, int pageIndex)
        {
            // Pages through deposit top-up records for one customer. The help text calls
            // customerId a phone number; it is forwarded as given. pageSize and pageIndex go to
            // the service unchecked, so what happens for zero, negative or out-of-range page
            // numbers is decided there; for example pageSize 10 with pageIndex 2 asks for the
            // second block of ten records.
            ICustomerOrder bll = new CustomerOrderService();
            WeiXinUtil weixinUtil = new WeiXinUtil();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetRechargeDepositRecord(mid, affidataId, customerId, pageSize, pageIndex));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取分销招募设置中的海报设置（小程序或APP）</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>affidataId：所属Id</b><br/>     \r\n                                    <b>distributionType：分销海报类型(0招募海报，1店铺海报)</b><br/>                                       \r\n        </div>")]
        public void GetDisPosterSet(string mid, string affidataId, int distributionType)
        {
            // distributionType selects the poster kind according to the help text, 0 for the
            // recruitment poster and 1 for the shop poster. The integer is not range-checked here,
            // so any other value reaches GetDisPosterSet unchanged and that routine decides the
            // outcome.
            ICustomerOrder bll = new CustomerOrderService();
            
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDisPosterSet(mid, affidataId,distributionType));
            Context.Response.End();
        }

        #region 订单支付

        /// <summary>
        /// 订单支付(订货端)
        /// </summary>
        /// <param name="dbkey">db名称</param>
        /// <param name="orderId">订单Id</param>

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：订单支付(订货端)</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerid:</b> 客户Id <br/>\r\n                                        <b>PaymentType:</b> 商品Id <br/>\r\n                                        <b>orderId:</b> 订单Id<br/>\r\n                                        <b>ProcceId:</b> 收款账号(如果是非线下转账则该参数为空)<br/>\r\n                                        <b>money:</b> 支付金额  <br/>\r\n                                        <b>ManufacturersId:</b> 厂家/经销商Id <br/>\r\n                                        <b>remark:</b> 备注 <br/>\r\n                                        <b>logTime:</b> 支付记录日期<br/>\r\n                                        <b>payId:</b> 支付记录Id<br/>\r\n" + 
                                                                        "        </div>")]
        public void OrderPay(string dbkey, string customerId, string PaymentType, string orderId, string ProcceId, string money, string ManufacturersId, string remark, string logTime, string payId, int userType)
        {
            // Buyer-side payment. The shared OrderPay routine receives false and an empty operator
            // id in the two slots where OrderSuPay passes true and its sysUserId; comparing the
            // two calls shows that this is the only difference between the entry points, so both
            // paths run the same payment logic.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // money and logTime arrive as strings and are handed on unparsed, so a malformed
            // amount or date is not rejected at this level; payId identifies the payment record
            // and ProcceId is expected empty for anything other than an offline transfer, as the
            // help text states.
            Context.Response.Write(bll.OrderPay(dbkey, customerId, PaymentType, orderId, ProcceId, money, ManufacturersId, remark, logTime, payId, false, "", userType));
            Context.Response.End();
        }


        

        /// <summary>
        /// 订单支付(订货端) 新
        /// </summary>
        /// <param name="dbkey">db名称</param>
        /// <param name="orderId">订单Id</param>

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：订单支付(订货端)</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerid:</b> 客户Id <br/>\r\n                                        <b>PaymentType:</b> 商品Id <br/>\r\n                                        <b>orderId:</b> 订单Id<br/>\r\n                                        <b>ProcceId:</b> 收款账号(如果是非线下转账则该参数为空)<br/>\r\n                                        <b>money:</b> 支付金额  <br/>\r\n                                        <b>ManufacturersId:</b> 厂家/经销商Id <br/>\r\n                                        <b>remark:</b> 备注 <br/>\r\n                                        <b>logTime:</b> 支付记录日期<br/>\r\n                                        <b>payId:</b> 支付记录Id<br/>\r\n" +
                                                                        "        </div>")]
        public void OrderPayNew(string dbkey, string customerId, string PaymentType, string orderId, string ProcceId, string money, string ManufacturersId, string remark, string logTime, string payId, int userType)
        {

            // The newer payment path holds the concrete CustomerOrderService because it calls
            // OrderConfimPay, whose result is a ReturnData object rather than text.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // Argument order differs from OrderPay: after payId this call passes an empty string,
            // then userType, then false, whereas OrderPay takes false, an empty string, then
            // userType. Any change to either service signature has to keep these positions in step
            // with the literals here.
            ReturnData Result = bll.OrderConfimPay(dbkey, customerId, PaymentType, orderId, ProcceId, money, ManufacturersId, remark, logTime, payId,"", userType,false);
            // ReturnData is serialized to JSON with Newtonsoft.Json, so clients of OrderPayNew
            // must parse a JSON object, while OrderPay and OrderSuPay write the service's string
            // exactly as returned.
            Context.Response.Write(JsonConvert.SerializeObject(Result));
            Context.Response.End();
        }


        /// <summary>
        /// 订单支付(供货端)
        /// </summary>
        /// <param name="dbkey">db名称</param>
        /// <param name="orderId">订单Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：订单支付(供货端)</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerid:</b> 客户Id <br/>\r\n                                        <b>PaymentType:</b> 商品Id <br/>\r\n                                        <b>orderId:</b> 订单Id<br/>\r\n                                        <b>ProcceId:</b> 收款账号(如果是非线下转账则该参数为空)<br/>\r\n                                        <b>money:</b> 支付金额  <br/>\r\n                                        <b>ManufacturersId:</b> 厂家/经销商Id <br/>\r\n                                        <b>remark:</b> 备注 <br/>\r\n                                        <b>logTime:</b> 支付记录日期<br/>\r\n                                        <b>payId:</b> 支付记录Id<br/>\r\n" +
                                                                         "        </div>")]
        public void OrderSuPay(string dbkey, string customerId, string PaymentType, string orderId, string ProcceId, string money, string ManufacturersId, string remark, string logTime, string payId, string sysUserId, int userType)
        {
            // Supplier-side payment recorded on a customer's order. It reuses the same OrderPay
            // routine as the buyer entry point with identical leading arguments, adding only the
            // sysUserId parameter, which the buyer form does not accept.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // The literal true and the operator's sysUserId take the slots that OrderPay fills
            // with false and an empty string; userType stays last in both calls.
            Context.Response.Write(bll.OrderPay(dbkey, customerId, PaymentType, orderId, ProcceId, money, ManufacturersId, remark, logTime, payId, true, sysUserId, userType));
            Context.Response.End();
        }
        #endregion

        #region 订单的新增/编辑
        /// <summary>
        /// 创建订单Id
        /// </summary>
        [WebMethod(Description = "创建订单Id")]
        public void GetOrderId()
        {
            // Takes no input and asks the service for an order id, writing it bare with no quotes
            // or JSON around it, so the reply body is exactly the id text.
            CustomerOrderService bll = new CustomerOrderService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetOrderId());
            Context.Response.End();
        }

        [WebMethod(Description = "创建订单Id")]
        public void GetMOrderId()
        {
            // Same id source as GetOrderId, kept as a separate entry point because its output
            // format differs.
            CustomerOrderService bll = new CustomerOrderService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // The id is wrapped in single quotes: an id of abc123 is written as 'abc123'. Callers
            // that need the bare value must strip the first and last character, or call GetOrderId
            // instead.
            string orderId = "'" + bll.GetOrderId() + "'";
            Context.Response.Write(orderId);
            Context.Response.End();
        }

        [WebMethod(Description = "获取经销商特定的操作权限")]
        public void GetAgencyPower(string mid, string quarazoDataId)
        {
            // Looks up the operation rights of a dealer identified by mid and quarazoDataId; the
            // variable is typed as the concrete service class and the service's string is written
            // as the reply.
            CustomerOrderService bll = new CustomerOrderService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetAgencyPower(mid, quarazoDataId));
            Context.Response.End();
        }

        /// <summary>
        /// 获取生成上游订单原始数据
        /// </summary>
        [WebMethod(Description = "获取生成上游订单的原始数据")]
        public void GetParentOrderInfo(string dbkey, string orderId, string giftList)
        {
            // Builds the source data for an upstream order without the product-gift calculation:
            // orderListJson is sent as an empty string and the final flag is false.
            // GetParentOrderInfoCalProGift calls the same service method with the caller's
            // orderListJson and true, so the two differ only in those two arguments.
            ICustomerOrder bll = new CustomerOrderService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetParentOrderInfo(dbkey, orderId,"", giftList,false));
            Context.Response.End();
        }
        /// <summary>
        /// 获取生成上游订单原始数据
        /// </summary>
        [WebMethod(Description = "获取生成上游订单的原始数据（包含商品赠品的计算）")]
        public void GetParentOrderInfoCalProGift(string dbkey, string orderId,string orderListJson,string giftList)
        {
            // Variant that includes gift calculation; orderListJson from the caller fills the
            // third argument and the final flag is true, whereas GetParentOrderInfo sends an empty
            // string and false in those positions.
            ICustomerOrder bll = new CustomerOrderService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetParentOrderInfo(dbkey, orderId,orderListJson,giftList,true));
            Context.Response.End();
        }

        /// <summary>
        /// 上游订单编辑商品重算促销计算
        /// </summary>
        [WebMethod(Description = "上游订单编辑商品重算促销计算")]
        public void UpdateOrderInfo(string manufacturersId, string customerId, string orderListJson, string productListJson,string unitListJson,string updatePid)
        {
            // Recalculates promotions after products on an upstream order are edited. The three
            // JSON strings, the customer and manufacturer ids and updatePid all go to
            // UpdateOrderInfo untouched, so their expected JSON shape is defined by that routine,
            // not here.
            ICustomerOrder bll = new CustomerOrderService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.UpdateOrderInfo(manufacturersId, customerId, orderListJson, productListJson,unitListJson,updatePid));
            Context.Response.End();
        }
        /// <summary>
        /// 生成上游订单
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：提交生成上游订单</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>oldOrderId:</b> 订单id <br/>\r\n                                        <b>newOrderId:</b> 新订单id <br/>\r\n                                        <b>sysUserId:</b> 操作人 <br/>\r\n                                        <b>receiveAddressId:</b> 收货地址id<br/>\r\n                                        <b>orderDetailJson:</b> 提交商品<br/>\r\n                                        <b>giftJson:</b> 赠品<br/>\r\n                                        <b>userType:</b> 用户类型<br/>\r\n                                        <b>unitListJson:</b> 单位明细  <br/>\r\n                                        <b>orderCreateSoure:</b> 订单创建来源 <br/>\r\n                                        <b>remark:</b> 备注 <br/>\r\n                                        \r\n                                        \r\n                                        \r\n                                       \r\n        </div>")]
        public void addParentOrder(string dbkey, string oldOrderId, string newOrderId, string sysUserId, string receiveAddressId, string orderDetailJson, string giftJson, int userType,int orderCreateSoure,string unitListJson,string reamrk)
        {
            // Submits the upstream order without a coupon: the final argument is an empty string,
            // which addParentOrderCalCoupon replaces with its couPonid. The parameter spelled
            // reamrk carries the remark described in the help text and lands in the remark
            // position of the call.
            ICustomerOrder bll = new CustomerOrderService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.addParentOrder(dbkey, oldOrderId, newOrderId, sysUserId, receiveAddressId, orderDetailJson,giftJson,userType, orderCreateSoure, unitListJson, reamrk,""));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：提交生成上游订单（添加优惠劵的计算）</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>oldOrderId:</b> 订单id <br/>\r\n                                        <b>newOrderId:</b> 新订单id <br/>\r\n                                        <b>sysUserId:</b> 操作人 <br/>\r\n                                        <b>receiveAddressId:</b> 收货地址id<br/>\r\n                                        <b>orderDetailJson:</b> 提交商品<br/>\r\n                                        <b>giftJson:</b> 赠品<br/>\r\n                                        <b>userType:</b> 用户类型<br/>\r\n                                        <b>unitListJson:</b> 单位明细  <br/>\r\n                                        <b>orderCreateSoure:</b> 订单创建来源 <br/>\r\n                                        <b>remark:</b> 备注 <br/>\r\n                                        <b>couPonid:</b> 优惠劵 <br/>\r\n        </div>")]
        public void addParentOrderCalCoupon(string dbkey, string oldOrderId, string newOrderId, string sysUserId, string receiveAddressId, string orderDetailJson, string giftJson, int userType, int orderCreateSoure, string unitListJson, string reamrk,string couPonid)
        {
            // Identical call to addParentOrder except that couPonid is forwarded as the last
            // argument, so coupon discounting is applied by the service when an id is supplied.
            ICustomerOrder bll = new CustomerOrderService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.addParentOrder(dbkey, oldOrderId, newOrderId, sysUserId, receiveAddressId, orderDetailJson, giftJson, userType, orderCreateSoure, unitListJson, reamrk, couPonid));
            Context.Response.End();
        }

        /// <summary>
        /// 订单提交
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="cid">客户Id</param>
        /// <param name="remark">备注</param>
        /// <param name="recedate">交货日期</param>
        /// <param name="ManufacturersId">厂家/经销商Id</param>
        /// <param name="addressid">当前选择的收货地址Id</param>
        /// <param name="orderId">订单Id 添加时为空</param>
        /// <param name="buypid">购买的商品Id与数量用json格式存储</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：订单提交</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>cid:</b> 客户Id <br/>\r\n                                        <b>remark:</b> 备注 <br/>\r\n                                        <b>recedate:</b> 提交日期<br/>\r\n                                        <b>ManufacturersId:</b> 厂家/经销商Id<br/>\r\n                                        <b>addressid:</b> 收货地址Id  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                        <b>buypid:</b> 购买的商品id json格式（包括商品id与购买数量）{[pid：10,buycount:11]} <br/>\r\n                                       \r\n        </div>")]
        public void AddOrder(string dbkey, string cid, string remark, string recedate, string ManufacturersId, string addressid, string orderId, string buypid, int orderSource, string sysUserId, int userType, string giftData, string couPonid)
        {
            // Buyer-side order submission. Compared with the full twenty-argument list that
            // AddOrderByJson uses, this entry point fixes communication to an empty string, the
            // tenth flag to false, special price, its reason, loading fee and app version to empty
            // strings, and the final search flag to false; only couPonid among the optional values
            // comes from the caller.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.AddOrder(dbkey, cid,"", remark, recedate, ManufacturersId, addressid, orderId, buypid, false, orderSource, sysUserId, userType, giftData,"","",couPonid, "", "", false));
            Context.Response.End();
        }
        /// PC供货端代下单
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：订单提交(供货端代下单)</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>cid:</b> 客户Id <br/>\r\n                                        <b>remark:</b> 备注 <br/>\r\n                                        <b>recedate:</b> 提交日期<br/>\r\n                                        <b>ManufacturersId:</b> 厂家/经销商Id<br/>\r\n                                        <b>addressid:</b> 收货地址Id  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                        <b>buypid:</b> 购买的商品id json格式（包括商品id与购买数量）{[pid：10,buycount:11]} <br/>\r\n                                       \r\n        </div>")]
        public void AddSuOrder(string dbkey, string cid, string communication, string remark, string recedate, string ManufacturersId, string addressid, string orderId, string buypid, int orderSource, string sysUserId, int userType, string giftData,string speciaPrice,string speciaCause)
        {
            // Supplier places an order for a customer: the tenth argument is true, and
            // communication, speciaPrice and speciaCause come from the caller, while the coupon,
            // loading fee and version slots are empty strings and the final flag is false.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.AddOrder(dbkey, cid, communication, remark, recedate, ManufacturersId, addressid, orderId, buypid, true, orderSource, sysUserId, userType, giftData, speciaPrice, speciaCause, "", "","",false));
            Context.Response.End();
        }
        #region 新增订单(新增装车费的修改：供货端代下单)
        /// <summary>
        /// 提交订单(供货端代下单包含装车费)
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="cid">客户Id</param>
        /// <param name="remark">备注</param>
        /// <param name="recedate">交货日期</param>
        /// <param name="ManufacturersId">厂家/经销商Id</param>
        /// <param name="addressid">当前选择的收货地址Id</param>
        /// <param name="orderId">订单Id 添加时为空</param>
        /// <param name="buypid">购买的商品Id与数量用json格式存储</param>
        /// <param name="orderSource">订单来源 1:PC订货端  2：PC供货端代下单 3:App 订货端 4：APP代下单 5:移动商城店铺下单 6:PC店铺下单</param>
        /// <param name="sysUserId">当前操作人id</param>
        /// <param name="userType">当前用户的用户类型</param>
        /// <param name="giftData">订单赠品字符串</param>
        /// <param name="speciaPrice">特批价</param>
        /// <param name="speciaCause">特批价原因</param>
        /// <param name="loadingFeePrice">手动输入的装车费</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：订单提交(供货端代下单包含装车费)</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>cid:</b> 客户Id <br/>\r\n                                        <b>remark:</b> 备注 <br/>\r\n                                        <b>recedate:</b> 提交日期<br/>\r\n                                        <b>ManufacturersId:</b> 厂家/经销商Id<br/>\r\n                                        <b>addressid:</b> 收货地址Id  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                        <b>buypid:</b> 购买的商品id json格式（包括商品id与购买数量）{[pid：10,buycount:11]} <br/>\r\n                                        <b>orderSource:</b> 订单来源 1:PC订货端  2：PC供货端代下单 3:App 订货端 4：APP代下单 5:移动商城店铺下单 6:PC店铺下单 <br/>\r\n                                        <b>sysUserId:</b> 当前操作人id <br/>\r\n                                        <b>userType:</b> 当前用户的用户类型 <br/>\r\n                                        <b>giftData:</b> 订单赠品字符串<br/>\r\n                                        <b>speciaPrice:</b> 特批价 <br/>\r\n                                        <b>speciaCause:</b> 特批价原因<br/>\r\n                                        <b>loadingFeePrice:</b> 手动输入的装车费<br/>                            \r\n        </div>")]
        public void AddSuOrderNew(string dbkey, string cid, string communication, string remark, string recedate, string ManufacturersId, string addressid, string orderId, string buypid, int orderSource, string sysUserId, int userType, string giftData, string speciaPrice, string speciaCause,string loadingFeePrice)
        {
            // Identical to AddSuOrder except that loadingFeePrice fills the eighteenth argument
            // instead of an empty string, so a manually entered loading fee reaches the service;
            // counting positions, coupon is seventeenth, loading fee eighteenth and app version
            // nineteenth.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.AddOrder(dbkey, cid, communication, remark, recedate, ManufacturersId, addressid, orderId, buypid, true, orderSource, sysUserId, userType, giftData, speciaPrice, speciaCause, "", loadingFeePrice,"",false));
            Context.Response.End();
        }

        /// <summary>
        /// 提交订单(供货端代下单包含装车费)
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="cid">客户Id</param>
        /// <param name="remark">备注</param>
        /// <param name="recedate">交货日期</param>
        /// <param name="ManufacturersId">厂家/经销商Id</param>
        /// <param name="addressid">当前选择的收货地址Id</param>
        /// <param name="orderId">订单Id 添加时为空</param>
        /// <param name="buypid">购买的商品Id与数量用json格式存储</param>
        /// <param name="orderSource">订单来源 1:PC订货端  2：PC供货端代下单 3:App 订货端 4：APP代下单 5:移动商城店铺下单 6:PC店铺下单</param>
        /// <param name="sysUserId">当前操作人id</param>
        /// <param name="userType">当前用户的用户类型</param>
        /// <param name="giftData">订单赠品字符串</param>
        /// <param name="speciaPrice">特批价</param>
        /// <param name="speciaCause">特批价原因</param>
        /// <param name="loadingFeePrice">手动输入的装车费</param>
        /// <param name="version">当前APP版本号</param>
        /// <param name="IsSeachNoStartSalesPresell">是否查询秒杀商品以及未开始的预售商品</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：订单提交(供货端代下单包含装车费)</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>cid:</b> 客户Id <br/>\r\n                                        <b>remark:</b> 备注 <br/>\r\n                                        <b>recedate:</b> 提交日期<br/>\r\n                                        <b>ManufacturersId:</b> 厂家/经销商Id<br/>\r\n                                        <b>addressid:</b> 收货地址Id  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                        <b>buypid:</b> 购买的商品id json格式（包括商品id与购买数量）{[pid：10,buycount:11]} <br/>\r\n                                        <b>orderSource:</b> 订单来源 1:PC订货端  2：PC供货端代下单 3:App 订货端 4：APP代下单 5:移动商城店铺下单 6:PC店铺下单 <br/>\r\n                                        <b>sysUserId:</b> 当前操作人id <br/>\r\n                                        <b>userType:</b> 当前用户的用户类型 <br/>\r\n                                        <b>giftData:</b> 订单赠品字符串<br/>\r\n                                        <b>speciaPrice:</b> 特批价 <br/>\r\n                                        <b>speciaCause:</b> 特批价原因<br/>\r\n                                        <b>loadingFeePrice:</b> 手动输入的装车费<br/>   \r\n                                        <b>version:</b> 当前APP版本号<br/>          \r\n                                        <b>IsSeachNoStartSalesPresell:</b> 是否查询秒杀商品以及未开始的预售商品<br/>                   \r\n        </div>")]
        public void AddOrderByJson(string paramJson)
        {
            // Starting from a default AddOrder model means that an empty paramJson still leaves an
            // object for the members read in the call below.
            Model.AddOrder modelOrder = new Model.AddOrder();
            if (!string.IsNullOrEmpty(paramJson))
            {
                // Newtonsoft.Json matches JSON property names to the model's members without
                // regard to case, and members missing from the JSON keep whatever the model's
                // constructor gives them; for example {"dbkey":"db1","cid":"c1"} sets only those
                // two members.
                modelOrder = JsonConvert.DeserializeObject<Model.AddOrder>(paramJson);
            }
            else
            {
                Context.Response.Write("");
            }
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // This is the one submission path where every option, including isMancOrder,
            // loadingFeePrice, version and IsSeachNoStartSalesPresell, comes from the caller. The
            // twenty members map one-to-one onto AddOrder's positional parameters, so moving a
            // string member to another position would shift values silently without a compile
            // error.
            Context.Response.Write(bll.AddOrder(modelOrder.dbkey, modelOrder.cid, modelOrder.communication, modelOrder.remark, modelOrder.recedate, modelOrder.ManufacturersId, modelOrder.addressid, modelOrder.orderId, modelOrder.buypid, modelOrder.isMancOrder, modelOrder.orderSource, modelOrder.sysUserId, modelOrder.userType, modelOrder.giftData, modelOrder.speciaPrice, modelOrder.speciaCause, modelOrder.couPonid, modelOrder.loadingFeePrice, modelOrder.version, modelOrder.IsSeachNoStartSalesPresell));
            Context.Response.End();
        }
        #endregion

         /// <summary>
        /// 订单促销变化后提交
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：订单促销变化后提交</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>cid:</b> 客户Id <br/>\r\n                                        <b>remark:</b> 备注 <br/>\r\n                                        <b>recedate:</b> 提交日期<br/>\r\n                                        <b>ManufacturersId:</b> 厂家/经销商Id<br/>\r\n                                        <b>addressid:</b> 收货地址Id  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                        <b>buypid:</b> 购买的商品id json格式（包括商品id与购买数量）{[pid：10,buycount:11]} <br/>\r\n                                       \r\n        </div>")]
        public void RetryPromotionOrderConfim(string dbkey, string orderStr, string giftDataJson, string OrderId,
            bool isApck, bool isOldGift, string specialPrice, string specialCause, string sysUserId, int userType,
            string updateJsonData)
        {
            // Resubmits an order after its promotions changed. The concrete service type is used,
            // and orderStr, giftDataJson, isApck, isOldGift, the special price and cause, the
            // operator and updateJsonData all pass through in signature order; the routine's
            // string result is the reply.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.RetryPromotionOrderConfim(dbkey, orderStr, giftDataJson, OrderId, isApck, isOldGift,
                specialPrice, specialCause, sysUserId, userType, updateJsonData));
            Context.Response.End();
        }

        #endregion

        #region 订单列表、详情

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="Payment">付款</param>
        /// <param name="StartDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="state">订单状态 -1默认 -2编辑中 0待提交 1待审核 2已审核 3待出货 5待收货 </param>
        /// <param name="pagesize">每页显示数</param>
        /// <param name="pageIndex">第几页</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取订单列表</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户Id <br/>\r\n                                        <b>Payment:</b> 付款状态 <br/>\r\n                                        <b>StartDate:</b> 查询开始日期<br/>\r\n                                        <b>endDate:</b> 查询结束日期<br/>\r\n                                        <b>state:</b> 订单状态  <br/>\r\n                                        <b>pagesize:</b> 每页显示数 <br/>\r\n                                        <b>pageIndex:</b> 第几页 <br/>\r\n                                       \r\n        </div>")]
        public void GetOrderList(string dbkey, string customerId, string Payment, string StartDate, string endDate, int state, int pagesize, int pageIndex)
        {
            // state follows the codes in the XML doc above (-1 default, -2 editing, 0 awaiting
            // submission, 1 awaiting review, and so on) and is forwarded with the paging numbers
            // unchecked; Payment and both dates are strings that the service interprets, so an
            // empty date leaves that bound to the service's own rules.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetOrderList(dbkey, customerId, Payment, StartDate, endDate, state, pagesize, pageIndex));
            Context.Response.End();
        }

        /// <summary>
        /// 获取扫码付款金额
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取订单付款金额</b><br/>                                       \r\n        </div>")]
        public void GetOrderPayAmount(string para)
        {
            // para is a single string handed to the service unparsed; this method neither splits
            // nor validates it, and writes the amount text that GetOrderPayAmount returns.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetOrderPayAmount(para));
            Context.Response.End();
        }

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取订单</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                         \r\n        </div>")]
        public void GetOrder(string dbkey, string orderId)
        {
            // Reads one order by dbkey and orderId and writes the service's string; there is no
            // customer id here, unlike GetOrderOneData, so the service receives only the order id
            // to find the record.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetOrder(dbkey, orderId));
            Context.Response.End();
        }

        /// <summary>
        /// 验证支付时订单是否符合条件
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：验证支付时订单是否符合条件</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                         \r\n        </div>")]
        public void Check_OrderPay(string dbkey, decimal amount, string orderId)
        {
            // amount arrives already typed as decimal, unlike the money string in the payment
            // methods, and goes with the order id to Check_OrderPay, whose verdict text is written
            // unchanged.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.Check_OrderPay(dbkey, amount, orderId));
            Context.Response.End();
        }

        /// <summary>
        /// 验证扫码付款的合法性
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：验证支付时订单是否符合条件</b><br/>                                       \r\n        </div>")]
        public void CheckQRcodePay(string para,string payAmount)
        {
            // Checks a scan-to-pay request: para is the same opaque string GetOrderPayAmount
            // takes, and payAmount is passed as a string, so any numeric parsing or comparison
            // happens in CheckQRcodePay.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.CheckQRcodePay(para,payAmount));
            Context.Response.End();
        }

        /// <summary>
        /// 获取订单详情(供货端)
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="orderId">订单Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取订单详情(供货端)</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户Id <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>                                         \r\n                                         \r\n        </div>")]
        public void GetSuOrderOneData(string dbkey, string customerId, string orderId,string addProductJson,string GiftJsonData)
        {
            // Supplier view of one order: addProductJson and GiftJsonData are forwarded to
            // GetOrderOneData, while the buyer view below calls the same routine with both set to
            // empty strings, so the two views differ only in those last two arguments.
            ICustomerOrder bll = new CustomerOrderService();
           
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetOrderOneData(dbkey, customerId, orderId, addProductJson, GiftJsonData));
            Context.Response.End();
        }

        /// <summary>
        /// 获取订单详情(订货端)
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="orderId">订单Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取订单详情(订货端)</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户Id <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                         \r\n        </div>")]
        public void GetOrderOneData(string dbkey, string customerId, string orderId)
        {
            // Buyer view of one order; the final two arguments are empty strings, which matches
            // the supplier form called with no products or gifts being added.
            ICustomerOrder bll = new CustomerOrderService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetOrderOneData(dbkey, customerId, orderId,"",""));
            Context.Response.End();
        }

        /// <summary>
        /// 验证订单或付款时订单是否重复提交
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="CustomerId">客户Id</param>
        /// <param name="orderId">订单Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：验证订单或付款时订单是否重复提交</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户Id <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                        <b>ManufacturersId:</b> 厂家/经销商id <br/>\r\n                                        <b>payId:</b> 添加付款记录Id <br/>\r\n                                         \r\n        </div>")]
        public void checkOrderRepeat(string dbkey, string ManufacturersId, string CustomerId, string orderId, string payId, string money)
        {
            // Writes the service's repeat-check text as it comes back; checkOrderRepeatBool runs
            // the same check and reduces the text to True or False.
            ICustomerOrder bll = new CustomerOrderService();
            
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.checkOrderRepeat(dbkey, ManufacturersId, CustomerId, orderId, payId, money));
            Context.Response.End();
        }

        /// <summary>
        /// 验证订单或付款时订单是否重复提交(返回bool值)
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：验证订单或付款时订单是否重复提交</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户Id <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                        <b>ManufacturersId:</b> 厂家/经销商id <br/>\r\n                                        <b>payId:</b> 添加付款记录Id <br/>\r\n                                         \r\n        </div>")]
        public void checkOrderRepeatBool(string dbkey, string ManufacturersId, string CustomerId, string orderId, string payId, string money)
        {
            // The variable is typed as the concrete class, so the call below casts it to reach the
            // ICustomerOrder member.
            CustomerOrderService bll = new CustomerOrderService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");

            // Same six arguments, in the same order, as checkOrderRepeat, so both entry points
            // always agree on what counts as a repeat.
            string id = ((ICustomerOrder)bll).checkOrderRepeat(dbkey, ManufacturersId, CustomerId, orderId, payId, money);
            // Writing a bool produces its ToString text, so a null, empty or whitespace-only reply
            // from the service becomes True, and any other text, even a single character, becomes
            // False; True therefore means the service reported nothing.
            Context.Response.Write(string.IsNullOrWhiteSpace(id));

            Context.Response.End();
        }

        /// <summary>
        /// 获取 待出库/待收货 单据条数
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="flag">3:待出库  5：待收货</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取待出库/待收货单据条数</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户Id <br/>\r\n                                        <b>flag:</b> 区分待出库3/待收货5标识 <br/>\r\n                                         \r\n        </div>")]
        public void GetOrderCount(string dbkey, string customerId, int flag)
        {
            // flag picks which count is returned, 3 for awaiting dispatch and 5 for awaiting
            // receipt according to the doc comment; any other integer is not rejected here and is
            // left to GetOrderCount.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetOrderCount(dbkey, customerId, flag)); 
            Context.Response.End();
        }

        #endregion

        #region 用户收货地址管理

        /// <summary>
        /// 新增或修改客户地址
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="addressid">收货地址Id（添加时为空）</param>
        /// <param name="cid">客户Id</param>
        /// <param name="cname">客户名称</param>
        /// <param name="telephone">手机号</param>
        /// <param name="congisne">联系人</param>
        /// <param name="Goodsaddress">收货地址名称</param>
        /// <param name="address">详细地址</param>
        /// <param name="isDefault">是否默认(true :表示默认，false 表示非默认)</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：新增/修改收货地址</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>cid:</b> 客户Id <br/>\r\n                                        <b>addressid:</b> 收货地址Id（新增地址时该参数为空) <br/>\r\n                                        <b>cname:</b> 客户名称<br/>\r\n                                        <b>telephone:</b> 手机号码<br/>\r\n                                        <b>congisne:</b> 联系人  <br/>\r\n                                        <b>Goodsaddress:</b> 收货地址 <br/>\r\n                                        <b>address:</b> 详细地址 <br/>\r\n                                        <b>isDefault:</b> 是否默认地址 <br/>\r\n                                       \r\n        </div>")]
        public void SaveCustomeraddress(string dbkey, string addressid, string cid, string cname, string telephone, string congisne, string Goodsaddress, string address, bool isDefault)
        {
            // An empty addressid means a new address per the doc comment; whether to insert or
            // update, and how isDefault affects the customer's other addresses, is decided by the
            // service.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.SaveCustomeraddress(dbkey, addressid, cid, cname, telephone, congisne, Goodsaddress, address, isDefault));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：新增/修改收货地址</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>cid:</b> 客户Id <br/>\r\n                                        <b>addressid:</b> 收货地址Id（新增地址时该参数为空) <br/>\r\n                                        <b>cname:</b> 客户名称<br/>\r\n                                        <b>telephone:</b> 手机号码<br/>\r\n                                        <b>congisne:</b> 联系人  <br/>\r\n                                        <b>Goodsaddress:</b> 收货地址 <br/>\r\n                                        <b>address:</b> 详细地址 <br/>\r\n                                        <b>isDefault:</b> 是否默认地址 <br/>\r\n                                       \r\n        </div>")]
        public void SaveCustomeraddressNew(string dbkey, string addressid, string cid, string cname, string telephone, string congisne, string Goodsaddress, string address, bool isDefault)
        {
            // Takes the same nine arguments as SaveCustomeraddress, in the same order, but calls
            // the service's separate SaveCustomeraddressNew routine and writes its string.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.SaveCustomeraddressNew(dbkey, addressid, cid, cname, telephone, congisne, Goodsaddress, address, isDefault));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：新增/修改收货地址</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>addressid:</b> 收货地址Id（新增地址时该参数为空) <br/>\r\n                                        <b>cid:</b> 客户Id <br/>\r\n                                        <b>cname:</b> 客户名称<br/>\r\n                                        <b>telephone:</b> 手机号码<br/>\r\n                                        <b>congisne:</b> 联系人  <br/>\r\n                                        <b>Goodsaddress:</b> 收货地址 <br/>\r\n                                        <b>address:</b> 详细地址 <br/>\r\n                                        <b>isDefault:</b> 是否默认地址 <br/>\r\n                                        <b>GoodsaddressName:</b> 收货地址文字（以逗号分隔） <br/>\r\n                                       \r\n        </div>")]
        public void SaveCustomeraddressInfo(string dbkey, string addressid, string cid, string cname, string telephone, string congisne, string Goodsaddress, string address, bool isDefault,string GoodsaddressName)
        {
            // Uses the concrete class because the ten-argument SaveCustomeraddress overload it
            // calls returns an object, which is serialized to JSON below rather than written as
            // text.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // GoodsaddressName, the comma-separated place names, is inserted before address in
            // this call, so the argument order here differs from this method's own parameter
            // order, where it comes last.
            Context.Response.Write(JsonConvert.SerializeObject(bll.SaveCustomeraddress(dbkey, addressid, cid, cname, telephone, congisne, Goodsaddress, GoodsaddressName, address, isDefault) ));
            Context.Response.End();
        }

        /// <summary>
        /// 修改默认地址
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="addressId">地址Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：修改默认地址</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>addressId:</b> 收货地址Id <br/>\r\n                                                                                \r\n        </div>")]
        public void UpdateAddressIsDefulat(string dbkey, string addressId)
        {
            // Makes the given address the default one for its customer; only dbkey and addressId
            // are needed, so the service derives the customer from the address record.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.UpdateAddressIsDefulat(dbkey, addressId));
            Context.Response.End();
        }

        /// <summary>
        /// 更新订单的收货地址
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单Id</param>
        /// <param name="addressId">收货地址Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：更新订单的收货地址</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>orderId:</b>订单Id <br/>\r\n                                        <b>addressId:</b> 收货地址Id <br/>\r\n                                                                                \r\n        </div>")]
        public void UpdateOrderReceAddress(string dbkey, string orderId,string addressId)
        {
            // Points an existing order at another stored address by id; the address text itself is
            // not sent, only its id.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.UpdateOrderReceAddress(dbkey, orderId, addressId));
            Context.Response.End();
        }

        /// <summary>
        /// 获取收货地址列表
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取收货地址列表</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户Id <br/>\r\n                                                                                \r\n        </div>")]
        public void GetAddressList(string dbkey, string customerId)
        {
            // Lists the saved delivery addresses for one customer in the given database, as the
            // string the service produces.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetAddressList(dbkey, customerId));
            Context.Response.End();
        }
        /// <summary>
        /// 删除某个地址
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="addssId">地址Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：删除某条收货地址</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>addssId:</b> 收货地址Id <br/>\r\n                                                                                \r\n        </div>")]
        public void DeleteReceAddress(string dbkey, string addssId)
        {
            // Deletes one address by id; the parameter name addssId is kept as is and matches the
            // help text, so clients must send that exact name.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.DeleteReceAddress(dbkey, addssId));
            Context.Response.End();
        }
        /// <summary>
        /// 查询某条地址信息
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="addssId">地址Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：查询单个收货地址信息</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>addssId:</b> 收货地址Id <br/>\r\n                                                                                \r\n        </div>")]
        public void Getaddress(string dbkey, string addssId)
        {
            // Reads one stored address by the same addssId parameter as DeleteReceAddress and
            // writes the service's result.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.Getaddress(dbkey, addssId));
            Context.Response.End();
        }

        #endregion

        #region 客户

        #region 预存款充值
        /// <summary>
        /// 查询客户预存款余额
        /// </summary>
        /// <param name="dbkey">数据库</param>
        /// <param name="customerId">客户Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：查询客户预存款余额</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户Id <br/>\r\n                                                                                \r\n        </div>")]
        public void Getdeposit(string dbkey, string customerId)
        {
            // Returns the customer's deposit balance as produced by Getdeposit; no formatting or
            // rounding is applied at this level.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.Getdeposit(dbkey, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// 获取银行账户
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取银行账户(订货端)</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户Id <br/>\r\n                                                                                \r\n        </div>")]
        public void GetBankAccountDataList(string dbkey, string customerId)
        {
            // Buyer form: the customer id goes in the second argument and the third is empty.
            // GetBankAccountSuDataList calls the same routine with the second empty and the
            // manufacturer id third, so from these two entry points only one of the two ids is
            // ever set.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetBankAccountDataList(dbkey,customerId,""));
            Context.Response.End();
        }

        /// <summary>
        /// 获取客户信息
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取客户信息</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户Id <br/>\r\n                                                                                \r\n        </div>")]
        public void GetCustomer(string dbkey, string customerId)
        {
            // Reads one customer's record by dbkey and customerId and writes the service's string.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetCustomer(dbkey, customerId));
            Context.Response.End();
        }


        #endregion

        #region 重置密码

        /// <summary>
        /// 忘記密碼
        /// </summary>
        /// <param name="mid">厂家id</param>
        /// <param name="urId">客户Id</param>
        /// <param name="NewPwd">新的密码</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：忘记密码</b><br/>\r\n                                        <b>mid:</b> 厂家id  <br/>\r\n                                        <b>urId:</b> 客户Id <br/>\r\n                                        <b>NewPwd:</b> 新的密码 <br/>\r\n                                                                                \r\n        </div>")]
        public void ResetCustomerPwd(string mid, string urId, string NewPwd)
        {
            // Forgot-password path keyed by manufacturer id and customer id rather than by dbkey;
            // the new password is passed on exactly as received and the outcome text from
            // ResetCustomerPwd is written.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.ResetCustomerPwd(mid, urId, NewPwd));
            Context.Response.End();
        }

        /// <summary>
        /// 重置密码
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：密码重置</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户Id <br/>\r\n                                        <b>NewPwd:</b> 新的密码 <br/>\r\n                                                                                \r\n        </div>")]
        public void RePassword(string dbkey, string customerId, string NewPwd)
        {
            // The concrete type is cast to ICustomerOrder below to reach the interface's
            // RePassword member.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");

             // The literal 2 fills RePassword's type slot, which ResetPassword takes from its Type
             // parameter instead. Only the Result member of the returned object is kept, and
             // writing that bool gives the reply True or False.
             bool result = ((ICustomerOrder)bll).RePassword(dbkey, customerId, NewPwd,2).Result;
             Context.Response.Write(result);
            Context.Response.End();
        }

        /// <summary>
        /// 重置密码
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="systemUserId">用户Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：密码重置</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户Id <br/>\r\n                                        <b>NewPwd:</b> 新的密码 <br/>\r\n                                                                                \r\n        </div>")]
        public void ResetPassword(string dbkey, string systemUserId, string NewPwd,int Type)
        {
           
            // Shares RePassword with the method above but lets the caller choose the type value
            // and returns far more detail.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // The whole object returned by RePassword is serialized with Newtonsoft.Json, so this
            // reply is JSON, whereas RePassword's reply is the bare text True or False.
            string result = JsonConvert.SerializeObject(((ICustomerOrder)bll).RePassword(dbkey, systemUserId, NewPwd, Type));
            Context.Response.Write(result);
            Context.Response.End();
        }
        #endregion

        /// <summary>
        /// 手机客户转正式客户
        /// </summary>
        /// <param name="mid">厂家Id</param>
        /// <param name="cids">客户Id,多个逗号隔开</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：手机客户转正式客户</b><br/>\r\n                                        <b>mid:</b> 厂家Id  <br/>\r\n                                        <b>cids:</b> 客户Id ,多个逗号隔开<br/>\r\n                                        <b>systemUserId:</b> 用户id <br/>\r\n                                                                                \r\n        </div>")]
        public void UpdateFormalCustomer(string mid, string cids, string systemUserId, string verinfoJson)
        {
            // cids may hold several customer ids joined by commas, as the help text says;
            // splitting them is left to the service, and verinfoJson is forwarded untouched.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.UpdateFormalCustomer(mid, cids, systemUserId, verinfoJson));
            Context.Response.End();
        }

        /// <summary>
        /// 开通多级
        /// </summary>
        [WebMethod(Description = "<div>\r\n            <b>接口说明：开通多级</b><br/>\r\n        </div>")]
        public void UpdateMultiLevel(string mid, string affidataId, string ids)
        {
            // Enables multi-level for the customers listed in ids; the string is passed whole, so
            // any list format is interpreted by UpdateMultiLevel.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.UpdateMultiLevel(mid, affidataId, ids));
            Context.Response.End();
        }

        /// <summary>
        /// 取消多级
        /// </summary>
        [WebMethod(Description = "<div>\r\n            <b>接口说明：开通多级</b><br/>\r\n        </div>")]
        public void CancelMultiLevel(string mid, string affidataId, string ids)
        {
            // Counterpart of UpdateMultiLevel with the same three inputs, calling the cancel
            // routine instead.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.CancelMultiLevel(mid, affidataId, ids));
            Context.Response.End();
        }

        /// <summary>
        /// 修改用户信息
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="address">客户详细地址</param>
        /// <param name="linkphone">客户联系电话</param>
        /// <param name="remark">备注</param>
        /// <param name="fax">公司传真</param>
        /// <param name="bank">开户名称</param>
        /// <param name="bankAccountName">开户银行</param>
        /// <param name="bankAccount">银行账号</param>
        /// <param name="InvcoidTitle">发票抬头</param>
        /// <param name="TaxNumber">纳税人识别号</param>
        /// <param name="LinkmanName">联系人</param>
        /// <param name="QQ">QQ</param>
        /// <param name="Email">Email</param>
        /// <param name="Position">职位</param>
        /// <param name="CompanyPhone">公司电话</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：修改客户信息</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerid:</b> 客户Id <br/>\r\n                                        <b>address:</b> 客户详细地址 <br/>\r\n                                        <b>linkphone:</b> 客户联系电话<br/>\r\n                                        <b>remark:</b> 备注<br/>\r\n                                        <b>fax:</b> 传真  <br/>\r\n                                        <b>bank:</b> 开户名称 <br/>\r\n                                        <b>bankAccountName:</b> 开户银行 <br/>\r\n                                        <b>bankAccount:</b> 银行账号<br/>\r\n                                        <b>InvcoidTitle:</b> 发票抬头<br/>\r\n                                        <b>TaxNumber:</b> 纳税人识别号<br/>\r\n                                        <b>LinkmanName:</b> 联系人  <br/>\r\n                                        <b>QQ:</b> QQ <br/>\r\n                                        <b>Email:</b> 邮箱 <br/>\r\n                                        <b>Position:</b>  <br/>\r\n                                        <b>CompanyPhone:</b> 公司电话<br/>\r\n                                        <b>flag:</b> <br/>\r\n        </div>")]
        public void UpdateCustomer(string dbkey, string customerId, string address, string linkphone, string remark, string fax, string bank, string bankAccountName, string bankAccount, string InvcoidTitle, string TaxNumber, string LinkmanName, string QQ,string Email,string Position,string CompanyPhone, int flag)
        {
            // Passes sixteen text fields and the integer flag in exactly the order of the
            // signature; since all but flag are strings, swapping two of them here would compile
            // and store the values under the wrong columns.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.UpdateCustomer(dbkey, customerId, address, linkphone, remark, fax, bank, bankAccountName, bankAccount, InvcoidTitle, TaxNumber, LinkmanName, QQ,Email,Position,CompanyPhone, flag));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：新增或修改客户信息（供货端）</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerid:</b> 客户Id 修改时该参数必填 <br/>\r\n                                        <b>ManufacturersId:</b> 所属的经销商/厂家Id   必填 <br/>\r\n                                        <b>cusotmerName:</b> 客户名称必填<br/>\r\n                                        <b>customerCode:</b> 客户编码<br/>\r\n                                        <b>privce:</b> 省份（数据保存对应的Int值）    必填 <br/>\r\n                                        <b>city:</b> 城市   必填<br/>\r\n                                        <b>area:</b> 区   必填<br/>\r\n                                        <b>address:</b> 详情地址   必填<br/>\r\n                                        <b>attributionAreaId:</b>所属区域   必填<br/>\r\n                                        <b>companyPhone:</b> 公司电话<br/>\r\n                                        <b>email:</b> 邮箱  <br/>\r\n                                        <b>fax:</b> 传真 <br/>\r\n                                        <b>remark:</b> 备注 <br/>\r\n                                        <b>levelId:</b> 客户等级（等级Id）  必填  <br/>\r\n                                        <b>staffId:</b> 业务员（Id）  <br/>\r\n                                        <b>signStarDate:</b>签约开始时间 <br/>\r\n                                        <b>signendDate:</b> 签约结束时间 <br/>\r\n                                        <b>linkManName:</b> 联系人   必填<br/>\r\n                                        <b>linkManPhone:</b> 联系人电话  必填<br/>\r\n                                        <b>QQ:</b>QQ <br/>\r\n                                        <b>Account:</b> 账号   必填<br/>\r\n                                        <b>password:</b> 密码  必填（修改时可以为空）<br/>\r\n                                        <b>IsMult:</b> 是否开通多级（bool类型 true 或 false） 必填 <br/>\r\n                                        <b>bankAccountName:</b> 开户银行名称<br/>\r\n                                        <b>bankName:</b>银行名称 <br/>\r\n                                        <b>bankAccount:</b>银行账号  <br/>\r\n                                        <b>inviceTitle:</b> 发票抬头<br/>\r\n                                        <b>taxpayerCode:</b>纳税人识别号 <br/>\r\n        </div>")]
        public void SaveCustomer(string dbkey, string customerId, string ManufacturersId, string parentId, string cusotmerName, string customerCode, string privce, string city, string areaValue, string address, string attributionAreaId, 
            string companyPhone, string email, string fax, string remark, string levelId, string staffCommissionerId, string staffId, string signStarDate, string signendDate, string linkManName, string position, string linkManPhone, 
            string QQ, string Account, string pwd, bool IsMult, string bankAccountName, string bankName, string bankAccount, string inviceTitle, string taxpayerCode, string sysUserId)
        {
            // Older form of SaveCustomerNew: the last two service arguments are fixed to false and
            // an empty string where SaveCustomerNew passes isCoo and mainBusiness, so a customer
            // saved here never carries those two values.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.SaveCustomer(dbkey, customerId, ManufacturersId, parentId, cusotmerName, customerCode, privce, city, areaValue, address, attributionAreaId, companyPhone, email, fax, remark, levelId, staffCommissionerId, staffId, signStarDate, signendDate, linkManName, position, linkManPhone, QQ, Account, pwd, IsMult, bankAccountName, bankName, bankAccount, inviceTitle, taxpayerCode, sysUserId,false,""));
            Context.Response.End();
        }

        /// <summary>
        /// 新增或修改客户信息
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="ManufacturersId">厂家Id</param>
        /// <param name="cusotmerName">客户姓名</param>
        /// <param name="customerCode">客户编码(供货商才有)</param>
        /// <param name="privce">省份</param>
        /// <param name="city">城市</param>
        /// <param name="address">地址（详细地址）</param>
        /// <param name="companyPhone">公司联系电话</param>
        /// <param name="email">邮箱</param>
        /// <param name="fax">传真</param>
        /// <param name="remark">备注</param>
        /// <param name="levelId">客户级别Id</param>
        /// <param name="staffId">业务员Id</param>
        /// <param name="signStarDate">签约开始时间</param>
        /// <param name="signendDate">签约结束日期</param>
        /// <param name="linkManName">联系人</param>
        /// <param name="linkManPhone">联系人电话</param>
        /// <param name="QQ">QQ</param>
        /// <param name="Account">帐号</param>
        /// <param name="pwd">密码</param>
        /// <param name="IsMult">是否开通多级</param>
        /// <param name="bankAccountName">账号抬头</param>
        /// <param name="bankName">开户银行</param>
        /// <param name="bankAccount">银行账号</param>
        /// <param name="inviceTitle">发票抬头</param>
        /// <param name="taxpayerCode">纳税人识别号</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：新增或修改客户信息（供货端）</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerid:</b> 客户Id 修改时该参数必填 <br/>\r\n                                        <b>ManufacturersId:</b> 所属的经销商/厂家Id   必填 <br/>\r\n                                        <b>cusotmerName:</b> 客户名称必填<br/>\r\n                                        <b>customerCode:</b> 客户编码<br/>\r\n                                        <b>privce:</b> 省份（数据保存对应的Int值）    必填 <br/>\r\n                                        <b>city:</b> 城市   必填<br/>\r\n                                        <b>area:</b> 区   必填<br/>\r\n                                        <b>address:</b> 详情地址   必填<br/>\r\n                                        <b>attributionAreaId:</b>所属区域   必填<br/>\r\n                                        <b>companyPhone:</b> 公司电话<br/>\r\n                                        <b>email:</b> 邮箱  <br/>\r\n                                        <b>fax:</b> 传真 <br/>\r\n                                        <b>remark:</b> 备注 <br/>\r\n                                        <b>levelId:</b> 客户等级（等级Id）  必填  <br/>\r\n                                        <b>staffId:</b> 业务员（Id）  <br/>\r\n                                        <b>signStarDate:</b>签约开始时间 <br/>\r\n                                        <b>signendDate:</b> 签约结束时间 <br/>\r\n                                        <b>linkManName:</b> 联系人   必填<br/>\r\n                                        <b>linkManPhone:</b> 联系人电话  必填<br/>\r\n                                        <b>QQ:</b>QQ <br/>\r\n                                        <b>Account:</b> 账号   必填<br/>\r\n                                        <b>password:</b> 密码  必填（修改时可以为空）<br/>\r\n                                        <b>IsMult:</b> 是否开通多级（bool类型 true 或 false） 必填 <br/>\r\n                                        <b>bankAccountName:</b> 开户银行名称<br/>\r\n                                        <b>bankName:</b>银行名称 <br/>\r\n                                        <b>bankAccount:</b>银行账号  <br/>\r\n                                        <b>inviceTitle:</b> 发票抬头<br/>\r\n                                        <b>taxpayerCode:</b>纳税人识别号 <br/>\r\n        </div>")]
        public void SaveCustomerNew(string dbkey, string customerId, string ManufacturersId, string parentId, string cusotmerName, string customerCode, string privce, string city, string areaValue, string address, string attributionAreaId,
            string companyPhone, string email, string fax, string remark, string levelId, string staffCommissionerId, string staffId, string signStarDate, string signendDate, string linkManName, string position, string linkManPhone,
            string QQ, string Account, string pwd, bool IsMult, string bankAccountName, string bankName, string bankAccount, string inviceTitle, string taxpayerCode, string sysUserId,bool isCoo,string mainBusiness)
        {
            // Same thirty-three leading arguments as SaveCustomer, followed by the caller's isCoo
            // and mainBusiness; the help text notes that customerId is required only when editing
            // and pwd may be empty on edit.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.SaveCustomer(dbkey, customerId, ManufacturersId, parentId, cusotmerName, customerCode, privce, city, areaValue, address, attributionAreaId, companyPhone, email, fax, remark, levelId, staffCommissionerId, staffId, signStarDate, signendDate, linkManName, position, linkManPhone, QQ, Account, pwd, IsMult, bankAccountName, bankName, bankAccount, inviceTitle, taxpayerCode, sysUserId, isCoo, mainBusiness));
            Context.Response.End();
        }

        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户</param>
        /// <param name="money">充值金额</param>
        /// <param name="ManufacturersId">厂家/经销商</param>
        /// <param name="remark">备注</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：预存款充值</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户Id <br/>\r\n                                        <b>bankAccount:</b> 收款账号Id  <br/>\r\n                                        <b>LogTime:</b> 时间 <br/>\r\n                                        <b>money:</b> 充值金额  <br/>\r\n                                        <b>ManufacturersId:</b> 厂家/经销商Id <br/>\r\n                                        <b>remark:</b> 备注说明 <br/>\r\n                                                                                \r\n        </div>")]
        public void addProceedsData(string dbkey, string customerId, string bankAccount,string LogTime, string money, string ManufacturersId,string payId,string remark)
        {
            // Records a deposit top-up; bankAccount is the receiving account id per the help text,
            // and payId and remark follow ManufacturersId in the call just as in the signature.
            // money and LogTime remain strings for the service to parse.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.addProceedsData(dbkey, customerId, bankAccount,  LogTime, money, ManufacturersId,payId,remark));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：待出库商品清单</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                                                                \r\n        </div>")]
        public void GetOutputDataList(string dbkey, string orderId, string stockRoomId, int stockState)
        {

            // stockRoomId and stockState narrow the list of goods awaiting dispatch for the order;
            // both go through unchanged, so an empty warehouse id is interpreted by
            // GetOutputDataList.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetOutputDataList(dbkey, orderId, stockRoomId, stockState));   
            Context.Response.End();
        }

        /// <summary>
        /// 获取出库仓库列表
        /// </summary>
        /// <param name="mid">厂家Id</param>
        /// <param name="cid">客户Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取仓库列表</b><br/>\r\n                                        <b>mid:</b> 数据库名称  <br/>\r\n                                        <b>cid:</b> 订单Id <br/>\r\n                                                                                \r\n        </div>")]
        public void GetStockRoomList(string mid, string cid)
        {

            // Lists warehouses for a manufacturer and customer via the concrete class; the help
            // text labels mid and cid as database name and order id, but the values are passed as
            // mid and cid in that order.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetStockRoomList(mid, cid));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：已出库收货清单</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                                                                \r\n        </div>")]
        public void GetLogisticsDataList(string dbkey, string orderId)
        {
            // Lists the dispatched items awaiting receipt for one order, written as the service
            // returns them.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetLogisticsDataList(dbkey, orderId));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：确认收货（订货端）</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>LogId:</b> 物流Id <br/>\r\n                                                                                \r\n        </div>")]
        public void UpdateLogOuptState(string dbkey, string LogId,int userType)
        {
            // Buyer confirms receipt: the supplier flag is false and the operator id empty, while
            // UpdateSuLogOuptState passes true and its sysUserId to the same routine.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.UpdateLogOuptState(dbkey, LogId,false,"",userType));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：确认收货(供货端)</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>LogId:</b> 物流Id <br/>\r\n                                                                                \r\n        </div>")]
        public void UpdateSuLogOuptState(string dbkey, string LogId,string sysUserId,int userType)
        {
            // Supplier confirms receipt on the customer's behalf; true and sysUserId replace the
            // false and empty string used by the buyer form, with userType last in both.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.UpdateLogOuptState(dbkey, LogId, true,sysUserId, userType));
            Context.Response.End();
        }

        /// <summary>
        /// 获取某条付款记录明细内容 订货客户端
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取单个订单的付款记录或具体的某条付款明细记录</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                                                                \r\n        </div>")]
        public void OrderPreDataLog(string dbkey, string orderId)
        {
            // Returns the payment records of one order, or a single payment's details, as the help
            // text describes; the service decides which from the orderId alone.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.OrderPreDataLog(dbkey, orderId));
            Context.Response.End();
        }

        /// <summary>
        /// 修改订单详情数据(交货日期，备注，收货地址) 订货客户端
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单Id</param>
        /// <param name="remark">备注</param>
        /// <param name="ReceiveTime">交货日期</param>
        /// <param name="addressId">收货地址Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：修改订单详情数据（交货日期，备注，收货地址）订货端</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                         <b>remark:</b> 备注 <br/>\r\n                                          <b>ReceiveTime:</b> 交货日期  <br/>\r\n                                            <b>addressId:</b> 收货地址Id <br/>\r\n                                                                                \r\n        </div>")]
        public void UpdateOrder(string dbkey, string orderId, string remark, string ReceiveTime, string addressId,string remarkList)
        {
            // Buyer edit of delivery date, remark and address, sharing UpdateOrder with the
            // supplier methods below.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // Matching positions against UpdateSuOrder: OrderPrice, newPrivilegePrice,
            // communication, deletestrId and updatejson are empty strings, the supplier flag and
            // isAppover are false, sysUserId is empty, userType is the literal 2, isSave is true,
            // special price, cause and addProductJson are empty, isUpdateProcessData is false,
            // remarkList comes from the caller and the loading fee is empty.
            Context.Response.Write(bll.UpdateOrder(dbkey,"","", orderId, "", remark, ReceiveTime, "", "", addressId, false,false,"",2,true, "", "", "", false, remarkList,""));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：订单金额多付转存动作</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                         <b>sysUserId:</b> 用户 <br/>                                                                                                                     \r\n        </div>")]
        public void UpdateProceeds(string dbkey,string orderId,string sysUserId,int userType,string bussType)
        {
            // Moves an overpaid amount on an order into stored balance, per the help text; the
            // concrete class is used, and bussType is an extra string passed last.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.UpdateProceeds(dbkey, orderId, sysUserId, userType,bussType));
            Context.Response.End();
        }

        /// <summary>
        /// 修改订单详情数据(交货日期，备注，收货地址) 供货端
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单Id</param>
        /// <param name="remark">备注</param>
        /// <param name="ReceiveTime">交货日期</param>
        /// <param name="addressId">收货地址Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：修改订单详情数据（交货日期，备注，收货地址）供货端</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                         <b>remark:</b> 备注 <br/>\r\n                                         <b>communication:</b>内部沟通<br/>\r\n                                         <b>ReceiveTime:</b> 交货日期  <br/>\r\n                                         <b>addressId:</b> 收货地址Id <br/>\r\n                                         <b>isAppover:</b> 是否执行核准动作 <br/>\r\n                                         <b>deletestrId:</b> 删除的明细数据Id <br/>\r\n                                         <b>updatejson:</b> 更新的数据对象 <br/>\r\n                                         <b>isSave:</b> 是否点击保存按钮 <br/>\r\n                                         <b>isUpdateProcessData:</b> 是否重新调整付款记录与重新余额 <br/>\r\n                                                                                \r\n        </div>")]
        public void UpdateSuOrder(string dbkey, string OrderPrice, string newPrivilegePrice, string orderId, string communication, string remark, string ReceiveTime, string deletestrId, string updatejson, string addressId ,bool isAppover,bool isSave,string sysUserId,int userType,string specialPrice,string specialCause,string addProductJson ,bool isUpdateProcessData,string remarkList)
        {
            // Supplier edit: the eleventh argument is true and the final loading-fee slot is an
            // empty string, which comparing with UpdateSuOrderNew shows is the only difference
            // between the two.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.UpdateOrder(dbkey, OrderPrice, newPrivilegePrice, orderId, communication, remark, ReceiveTime, deletestrId, updatejson, addressId, true, isAppover, sysUserId, userType,isSave, specialPrice,specialCause, addProductJson, isUpdateProcessData, remarkList,""));
            Context.Response.End();
        }

         /// <summary>
        /// 修改订单详情数据(交货日期，备注，收货地址) 供货端
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单Id</param>
        /// <param name="remark">备注</param>
        /// <param name="ReceiveTime">交货日期</param>
        /// <param name="addressId">收货地址Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：修改订单详情数据（交货日期，备注，收货地址）供货端</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                         <b>remark:</b> 备注 <br/>\r\n                                         <b>communication:</b>内部沟通<br/>\r\n                                         <b>ReceiveTime:</b> 交货日期  <br/>\r\n                                         <b>addressId:</b> 收货地址Id <br/>\r\n                                         <b>isAppover:</b> 是否执行核准动作 <br/>\r\n                                         <b>deletestrId:</b> 删除的明细数据Id <br/>\r\n                                         <b>updatejson:</b> 更新的数据对象 <br/>\r\n                                         <b>isSave:</b> 是否点击保存按钮 <br/>\r\n                                         <b>isUpdateProcessData:</b> 是否重新调整付款记录与重新余额 <br/>\r\n                                         <b>ChangeLoadingFee:</b> 手动修改的装车费 <br/>\r\n        </div>")]
        public void UpdateSuOrderNew(string dbkey, string OrderPrice, string newPrivilegePrice, string orderId, string communication, string remark, string ReceiveTime, string deletestrId, string updatejson, string addressId, bool isAppover, bool isSave, string sysUserId, int userType, string specialPrice, string specialCause, string addProductJson, bool isUpdateProcessData, string remarkList,string ChangeLoadingFee)
        {
            // Same call as UpdateSuOrder with ChangeLoadingFee filling the last position, so a
            // manually changed loading fee is applied by the service.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.UpdateOrder(dbkey, OrderPrice, newPrivilegePrice, orderId, communication, remark, ReceiveTime, deletestrId, updatejson, addressId, true, isAppover, sysUserId, userType, isSave, specialPrice, specialCause, addProductJson, isUpdateProcessData, remarkList, ChangeLoadingFee));
            Context.Response.End();
        }
        /// <summary>
        /// 修改订单详情数据(交货日期，备注，收货地址) 供货端
        /// </summary>
        /// <param name="paramJson">提交的参数json</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：修改订单详情数据（交货日期，备注，收货地址）供货端</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                         <b>remark:</b> 备注 <br/>\r\n                                         <b>communication:</b>内部沟通<br/>\r\n                                         <b>ReceiveTime:</b> 交货日期  <br/>\r\n                                         <b>addressId:</b> 收货地址Id <br/>\r\n                                         <b>isAppover:</b> 是否执行核准动作 <br/>\r\n                                         <b>deletestrId:</b> 删除的明细数据Id <br/>\r\n                                         <b>updatejson:</b> 更新的数据对象 <br/>\r\n                                         <b>isSave:</b> 是否点击保存按钮 <br/>\r\n                                         <b>isUpdateProcessData:</b> 是否重新调整付款记录与重新余额 <br/>\r\n                                         <b>ChangeLoadingFee:</b> 手动修改的装车费 <br/>\r\n        </div>")]
        public void UpdateSuOrderByJson(string paramJson)
        {
            // A default model is created first so that an empty paramJson still leaves an object
            // for the call below to read.
            Model.UpdateSuOrder modelOrder = new Model.UpdateSuOrder();
            if (!string.IsNullOrEmpty(paramJson))
            {
                // Property names in the JSON are matched to the model's members without regard to
                // case; absent members keep the model's defaults, so for instance omitting
                // isAppover leaves it at its default value.
                modelOrder = JsonConvert.DeserializeObject<Model.UpdateSuOrder>(paramJson);
            }
            else
            {
                Context.Response.Write("");
            }
            ICustomerOrder bll = new CustomerOrderService();
            
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // The literal true fills the supplier-flag position as in UpdateSuOrder; every other
            // of the twenty-one arguments comes from the model in the same positional order as
            // UpdateSuOrderNew.
            Context.Response.Write(bll.UpdateOrder(modelOrder.dbkey, modelOrder.OrderPrice, modelOrder.newPrivilegePrice, modelOrder.orderId, modelOrder.communication, modelOrder.remark, modelOrder.ReceiveTime, modelOrder.deletestrId, modelOrder.updatejson, modelOrder.addressId, true, modelOrder.isAppover, modelOrder.sysUserId, modelOrder.userType, modelOrder.isSave, modelOrder.specialPrice, modelOrder.specialCause, modelOrder.addProductJson, modelOrder.isUpdateProcessData, modelOrder.remarkList, modelOrder.ChangeLoadingFee));
            Context.Response.End();
        }
        /// <summary>
        /// 根据付款记录Id 获取某条付款/收款记录明细内容
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ProceedsDataId">付款记录Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：根据付款记录Id 获取某条付款/收款记录明细内容</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>ProceedsDataId:</b> 付款记录Id <br/>\r\n                                                                                \r\n        </div>")]
        public void GetProcessDetail(string dbkey, string ProceedsDataId)
        {
            // Reads one payment or receipt record by ProceedsDataId and writes its detail text.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetProcessDetail(dbkey, ProceedsDataId));
            Context.Response.End();
        }


        /// <summary>
        /// 获取 客户付款记录/收支明细
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="PayType">支付状态</param>
        /// <param name="selectFiler">付款状态</param>
        /// <param name="state">收款状态</param>
        /// <param name="StartDate">搜索开始时间</param>
        /// <param name="endDate">搜索结束时间</param>
        /// <param name="type">类型 0付款记录 1收支明细</param>
        /// <param name="Pagesize">每页显示条数</param>
        /// <param name="pageIndex">第几页</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取客户 我的里面 付款记录/收支明细,type=0表示 获取付款记录</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户Id <br/>\r\n                                         <b>PayType:</b> 支付方式 <br/>\r\n                                         <b>selectFiler:</b> 根据什么状态进行查询 <br/>\r\n                                         <b>state:</b> 交货日期  <br/>\r\n                                         <b>StartDate:</b> 查询开始日期 <br/>\r\n                                         <b>endDate:</b> 查询结束日期 <br/>\r\n                                         <b>type:</b> 0 付款记录state 1 收支明细ProceedsInfo <br/>\r\n                                         <b>Pagesize:</b> 每页显示条数  <br/>\r\n                                         <b>pageIndex:</b> 第几页 <br/>                                                                         \r\n        </div>")]
        public void GetOrderPayList(string dbkey, string customerId, string PayType, string selectFiler, int state, string StartDate, string endDate, int type, int Pagesize, int pageIndex)
        {

            // Buyer view of payment history; the shared GetOrderPayList routine also serves
            // GetOrderSuPayList below.
            ICustomerOrder bll = new CustomerOrderService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // Compared with GetOrderSuPayList, ManufacturersId and StaffId are empty, the supplier
            // flag is false and payPmentNo and OrderNo are empty; type 0 asks for payment records
            // and 1 for the income and expense detail, per the doc comment.
            Context.Response.Write(bll.GetOrderPayList(dbkey, customerId,"","", PayType, selectFiler, state, StartDate, endDate,false, type, "","", Pagesize, pageIndex));
            Context.Response.End();
        }

        #endregion

        #region PC、手机身份验证操作

        [WebMethod(Description = "<div>\r\n            <b>接口说明：密码找回验证</b><br/>\r\n            <b>mid:</b>厂家Id<br/>\r\n            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>\r\n            <b>phone:</b>手机号码<br/>\r\n            <b>sendType:</b>短信类型<br/>\r\n            <b>loginEntiy:</b>入口类型（店铺版本，普通商城版本）<br/>\r\n            <b>错误信息提示解释如下</b><br>\r\n            <b>短信发送错误(001)，请联系客服: 没有明确库名</b><br>\r\n            <b>短信发送错误(002)，请联系客服: 没有发送短信功能(平台、管理者禁用或者发送短信数用完)</b><br>\r\n            <b>短信发送错误(003)，请联系客服: 短信发送失败</b><br>\r\n        </div>")]
        public void SendPwdSMS(string mid, string affidataId, string phone, string account, string sendType, string loginEntiy)
        {
            // Concrete class is used because SendPwdSMS takes a final bool that the
            // interface-typed methods do not show.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // The comparison is case-sensitive and exact: loginEntiy "Shop" sends true, while
            // "shop", "SHOP", null or anything else sends false, selecting the ordinary mall
            // entry.
            if (loginEntiy == "Shop")
            {
                Context.Response.Write(bll.SendPwdSMS(mid, affidataId, phone, account, sendType, true));
            }
            else
            {
                Context.Response.Write(bll.SendPwdSMS(mid, affidataId, phone, account, sendType, false));
            }
            Context.Response.End();
        }

        /// <summary>
        /// 发送手机短信验证码
        /// </summary>
        /// <param name="mid">厂家ID</param>
        /// <param name="affidataId">关联ID(厂家Id 或者 经销商Id)</param>
        /// <param name="phone">手机号</param>
        /// <param name="sendType">短信类型</param>
        [WebMethod(Description = "<div>\r\n            <b>接口说明：发送手机验证码</b><br/>\r\n            <b>mid:</b>厂家Id<br/>\r\n            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>\r\n            <b>phone:</b>手机号码<br/>\r\n            <b>sendType:</b>短信类型<br/>\r\n            <b>错误信息提示解释如下</b><br>\r\n            <b>短信发送错误(001)，请联系客服: 没有明确库名</b><br>\r\n            <b>短信发送错误(002)，请联系客服: 没有发送短信功能(平台、管理者禁用或者发送短信数用完)</b><br>\r\n            <b>短信发送错误(003)，请联系客服: 短信发送失败</b><br>\r\n        </div>")]
        public void SendSMS(string mid, string affidataId, string phone, string sendType)
        {
            // The error codes 001 to 003 listed in the help text come back inside the service's
            // string; this method adds nothing to the reply and does not inspect it.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.SendSMS(mid, affidataId, phone, sendType));
            Context.Response.End();
        }

        /// <summary>
        /// 手机验证码验证(客户或超级管理员)
        /// </summary>
        /// <param name="mid">厂家ID</param>
        /// <param name="affidataId">关联ID(厂家Id 或者 经销商Id)</param>
        /// <param name="phone">手机号</param>
        /// <param name="phoneCode">手机验证码</param>
        /// <param name="sendType">短信类型</param>
        [WebMethod(Description = "<div>\r\n            <b>接口说明：手机验证码验证</b><br/>\r\n            <b>mid:</b>厂家Id<br/>\r\n            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>\r\n            <b>phone:</b>手机号码<br/>\r\n            <b>phoneCode:</b>手机验证码<br/>\r\n            <b>sendType:</b>短信类型<br/>\r\n            <b>错误信息提示解释如下</b><br>\r\n            <b>短信发送错误(001)，请联系客服: 没有明确库名</b><br>\r\n        </div>")]
        public void CheckSMSCode(string mid, string affidataId, string phone, string phoneCode, string sendType)
        {
            // Verifies an SMS code without an account: the final argument is empty, whereas
            // CheckSMSCodeFindPwd sends the caller's account in that slot.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.CheckSMSCode(mid, affidataId, phone, phoneCode, sendType,""));
            Context.Response.End();
        }

        /// <summary>
        /// 手机验证码验证(找回密码)
        /// </summary>
        /// <param name="mid">厂家ID</param>
        /// <param name="affidataId">关联ID(厂家Id 或者 经销商Id)</param>
        /// <param name="phone">手机号</param>
        /// <param name="phoneCode">手机验证码</param>
        /// <param name="sendType">短信类型</param>
        /// <param name="account">用户账号</param>
        [WebMethod(Description = "<div>\r\n            <b>接口说明：手机验证码验证</b><br/>\r\n            <b>mid:</b>厂家Id<br/>\r\n            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>\r\n            <b>phone:</b>手机号码<br/>\r\n            <b>phoneCode:</b>手机验证码<br/>\r\n            <b>sendType:</b>短信类型<br/>\r\n            <b>account:</b>用户账号<br/>\r\n            <b>错误信息提示解释如下</b><br>\r\n            <b>短信发送错误(001)，请联系客服: 没有明确库名</b><br>\r\n        </div>")]
        public void CheckSMSCodeFindPwd(string mid, string affidataId, string phone, string phoneCode, string sendType,string account)
        {
            // Password-recovery variant of the code check; account fills the sixth argument so the
            // service can tie the code to a specific user.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.CheckSMSCode(mid, affidataId, phone, phoneCode, sendType, account));
            Context.Response.End();
        }

        /// <summary>
        /// 手机号码通过OK，插入新的客户信息
        /// </summary>
        /// <param name="mid">厂家ID</param>
        /// <param name="affidataId">关联ID(厂家Id 或者 经销商Id)</param>
        /// <param name="phone">手机号</param>
        /// <param name="phoneCode">手机验证码</param>
        /// <param name="password">密码</param>
        /// <param name="staffId">业务员ID</param>
        [WebMethod(Description = "<div>\r\n            <b>接口说明：手机号通过验证后注册成为客户</b><br/>\r\n            <b>mid:</b>厂家Id<br/>\r\n            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>\r\n            <b>phone:</b>手机号码<br/>\r\n            <b>phoneCode:</b>手机验证码<br/>\r\n            <b>password:</b>登录密码<br/>\r\n            <b>staffId:</b>业务Id<br/>\r\n            <b>account:</b>帐号<br/>\r\n            <b>account:</b>客户名称<br/>\r\n            <b>错误信息提示解释如下</b><br>\r\n            <b>注册发生错误(001)，请联系客服: 没有明确库名</b><br>\r\n            <b>注册发生错误(002)，请联系客服: 没有设定游客级别</b><br>\r\n            <b>注册发生错误(003)，请联系客服: 增加游客信息失败</b><br>\r\n        </div>")]
        public void SMSRegister(string mid, string affidataId, string phone, string phoneCode,string password,string staffId,string account,string linkName,string customerName)
        {
            // The last two service arguments, recommandId and source, are both empty strings here;
            // SMSRegisterNew sends its recommandId and the literal "0", and SMSRegisterByJson
            // sends both from the model.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.SMSRegister(mid, affidataId, phone, phoneCode, password, staffId, account,linkName,customerName,"","")); 
            Context.Response.End();
        }


        /// <summary>
        /// 手机号码通过OK，插入新的客户信息 新
        /// </summary>
        /// <param name="mid">厂家ID</param>
        /// <param name="affidataId">关联ID(厂家Id 或者 经销商Id)</param>
        /// <param name="phone">手机号</param>
        /// <param name="phoneCode">手机验证码</param>
        /// <param name="password">密码</param>
        /// <param name="staffId">业务员ID</param>
        [WebMethod(Description = "<div>\r\n            <b>接口说明：手机号通过验证后注册成为客户</b><br/>\r\n            <b>mid:</b>厂家Id<br/>\r\n            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>\r\n            <b>phone:</b>手机号码<br/>\r\n            <b>phoneCode:</b>手机验证码<br/>\r\n            <b>password:</b>登录密码<br/>\r\n            <b>staffId:</b>业务Id<br/>\r\n            <b>account:</b>帐号<br/>\r\n            <b>linkName:</b>联系人<br/>\r\n            <b>customerName:</b>客户名称<br/>\r\n            <b>recommandId:</b>推荐人Id<br/>\r\n            <b>错误信息提示解释如下</b><br>\r\n            <b>注册发生错误(001)，请联系客服: 没有明确库名</b><br>\r\n            <b>注册发生错误(002)，请联系客服: 没有设定游客级别</b><br>\r\n            <b>注册发生错误(003)，请联系客服: 增加游客信息失败</b><br>\r\n        </div>")]
        public void SMSRegisterNew(string mid, string affidataId, string phone, string phoneCode, string password, string staffId, string account,string linkName, string customerName,string recommandId)
        {
            // Same registration as SMSRegister with recommandId from the caller and source fixed
            // to the string "0".
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.SMSRegister(mid, affidataId, phone, phoneCode, password, staffId, account, linkName, customerName, recommandId,"0"));
            Context.Response.End();
        }
        /// <summary>
        /// 手机号码通过OK，插入新的客户信息 新
        /// </summary>
        [WebMethod(Description = "<div>\r\n            <b>接口说明：手机号通过验证后注册成为客户</b><br/>\r\n            <b>mid:</b>厂家Id<br/>\r\n            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>\r\n            <b>phone:</b>手机号码<br/>\r\n            <b>phoneCode:</b>手机验证码<br/>\r\n            <b>password:</b>登录密码<br/>\r\n            <b>staffId:</b>业务Id<br/>\r\n            <b>account:</b>帐号<br/>\r\n            <b>linkName:</b>联系人<br/>\r\n            <b>customerName:</b>客户名称<br/>\r\n            <b>recommandId:</b>推荐人Id<br/>\r\n            <b>source:</b>来源：1APP注册 2小程序注册 3移动商城注册<br/>\r\n            <b>错误信息提示解释如下</b><br>\r\n            <b>注册发生错误(001)，请联系客服: 没有明确库名</b><br>\r\n            <b>注册发生错误(002)，请联系客服: 没有设定游客级别</b><br>\r\n            <b>注册发生错误(003)，请联系客服: 增加游客信息失败</b><br>\r\n        </div>")]
        public void SMSRegisterByJson(string paramJson)
        {
            // A default parameter model is created first so an empty paramJson still leaves an
            // object to read.
            Model.SMSRegisterParam modelOrder = new Model.SMSRegisterParam();
            if (!string.IsNullOrEmpty(paramJson))
            {
                // JSON names map to SMSRegisterParam members without regard to case; source is a
                // string here, documented as 1 for app, 2 for mini program and 3 for mobile mall
                // registration.
                modelOrder = JsonConvert.DeserializeObject<Model.SMSRegisterParam>(paramJson);
            }
            else
            {
                Context.Response.Write("");
            }
            ICustomerOrder bll = new CustomerOrderService();
            
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // Eleven members go to SMSRegister in positional order, matching the argument list of
            // the older SMSRegister entry point above.
            Context.Response.Write(bll.SMSRegister(modelOrder.mid, modelOrder.affidataId, modelOrder.phone, modelOrder.phoneCode, modelOrder.password, modelOrder.staffId, modelOrder.account, modelOrder.linkName, modelOrder.customerName, modelOrder.recommandId, modelOrder.source));
            Context.Response.End();
        }

        /// <summary>
        /// 手机号直接登录
        /// </summary>
        /// <param name="mid">厂家ID</param>
        /// <param name="affidataId">关联ID(厂家Id 或者 经销商Id)</param>
        /// <param name="phone">手机号</param>
        /// <param name="phoneCode">手机验证码</param>
        /// <param name="staffId">业务员ID</param>
        [WebMethod(Description = "<div>\r\n            <b>接口说明：手机号登陆/注册</b><br/>\r\n            <b>mid:</b>厂家Id<br/>\r\n            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>\r\n            <b>phone:</b>手机号码<br/>\r\n            <b>phoneCode:</b>手机验证码<br/>\r\n            <b>staffId:</b>业务Id<br/>\r\n        </div>")]
        public void GetPhoneAccount(string mid, string affidataId, string phone, string phoneCode, string staffId)
        {
            // Logs in or registers by phone and SMS code; staffId is passed as received, and the
            // outcome text from GetPhoneAccount is the reply.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetPhoneAccount(mid, affidataId, phone, phoneCode, staffId)); 
            Context.Response.End();
        }

        /// <summary>
        /// 提交加盟申请信息
        /// </summary>
        /// <param name="Id">不要上送默认为 0 </param>
        /// <param name="mid">厂家编号</param>
        /// <param name="customerId">客户FID</param>
        /// <param name="proposerId">申请人</param>
        /// <param name="mobile">手机号码</param>
        /// <param name="phone">固话</param>
        /// <param name="companyName">公司名称</param>
        /// <param name="eamil">邮箱</param>
        /// <param name="linkman">联系人</param>
        /// <param name="job">工作职位</param>
        /// <param name="address">联系详细地址</param>
        /// <param name="joinCause">加盟原因</param>
        /// <param name="companyWebsite">公司网站地址</param>
        /// <param name="remark">备注</param>
        /// <param name="referrer">推荐人</param>
        [WebMethod(Description = "<div>\r\n            <b>接口说明：新增加盟申请信息</b><br/>\r\n            <b>mid:</b>厂家Id<br/>\r\n            <b>customerId:</b>客户Id<br/>\r\n            <b>proposerId:</b>申请人<br/>\r\n            <b>mobile:</b>手机号码<br/>\r\n            <b>phone:</b>固话<br/>\r\n            <b>companyName:</b>公司名称<br/>\r\n            <b>eamil:</b>邮箱<br/>\r\n            <b>linkman:</b>联系人<br/>\r\n            <b>job:</b>工作职位<br/>\r\n            <b>address:</b>联系详细地址<br/>\r\n            <b>joinCause:</b>加盟原因<br/>\r\n            <b>companyWebsite:</b>公司网站地址<br/>\r\n            <b>remark:</b>备注<br/>\r\n            <b>referrer:</b>推荐人<br/>\r\n        </div>")]
        public void AddJoinInfo(string Id, string mid, string customerId, string proposerId, string mobile, string phone, string companyName, string eamil, string linkman, string job, string address, string joinCause, string companyWebsite, string remark, string referrer)
        {
            // Records a join application; the doc comment says Id should not be supplied and
            // defaults to 0, but whatever arrives is forwarded.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // phone is moved to the last argument, after referrer, while mobile stays fourth;
            // since every argument is a string, only these positions keep the landline and mobile
            // numbers apart.
            Context.Response.Write(bll.AddJoinInfo(Id, mid, customerId,  proposerId,  mobile,  companyName,  eamil,  linkman,  job,  address,  joinCause,  companyWebsite,  remark,  referrer,phone));
            Context.Response.End();
        }

        /// <summary>
        /// 获取收款账号
        /// </summary>
        /// <param name="mId">厂家ID</param>
        /// <param name="customerId">客户ID</param>
        [WebMethod(Description = "<div>\r\n            <b>接口说明：获取收款账号</b><br/>\r\n            <b>mid:</b>厂家Id<br/>\r\n            <b>customerId:</b>客户Id<br/>\r\n        </div>")]
        public void GetBankInfo(string mId, string customerId) {
            // Concrete class is used because GetBankInfo returns an object rather than text.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // The returned object is serialized to JSON, so this reply is JSON while most methods
            // in this region write plain strings.
            Context.Response.Write(JsonConvert.SerializeObject(bll.GetBankInfo(mId, customerId)));
            Context.Response.End();
        }

        /// <summary>
        /// 保存收款账号
        /// </summary>
        /// <param name="mId">厂家ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="bankAccount">开户名称</param>
        /// <param name="bankAccountName">银行账号</param>
        /// <param name="bankName">开户银行</param>
        [WebMethod(Description = "<div>\r\n            <b>接口说明：保存收款账号</b><br/>\r\n            <b>mid:</b>厂家Id<br/>\r\n            <b>customerId:</b>客户Id<br/>\r\n            <b>bankAccount:</b>开户名称<br/>\r\n            <b>bankAccountName:</b>银行账号<br/>\r\n            <b>bankName:</b>开户银行<br/>\r\n        </div>")]
        public void SaveBankInfo(string mId, string customerId, string bankAccount, string bankAccountName, string bankName)
        {
            // The help text labels bankAccount as the account holder name and bankAccountName as
            // the account number; the values go to the service in that same order.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // The result object is serialized with Newtonsoft.Json before writing, as in
            // GetBankInfo.
            Context.Response.Write(JsonConvert.SerializeObject(bll.SaveBankInfo(mId, customerId, bankAccount, bankAccountName, bankName)));
            Context.Response.End();
        }

        #endregion
        #region PC供货端操作

        /// <summary>
        /// 获取发货物流跟踪信息
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取发货物流跟踪信息</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>logisticsId:</b> 发货单id <br/>  \r\n                                        <b>sysUserId:</b> id <br/>                                                                                                                                                                                                           \r\n        </div>")]
        public void GetLogisticsTrackJson(string dbkey, string logisticsId, string sysUserId)
        {
            // Returns logistics tracking for a shipment through the concrete class; sysUserId
            // identifies the requesting user and is forwarded with the shipment id.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetLogisticsTrackJson(dbkey, logisticsId, sysUserId));
            Context.Response.End();
        }
        /// <summary>
        /// 获取订单操作日志
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取订单操作日志</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>OrderId:</b> 订单Id <br/>                                                                                                                                                                                                           \r\n        </div>")]
        public void GetBillOperationLog(string dbkey, string OrderId)
        {
            // Returns the operation log of one order as the service formats it.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetBillOperationLog(dbkey, OrderId));
            Context.Response.End();
        }
        /// <summary>
        /// 获取物流公司
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ManufacturersId">厂家Id或者经销商</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取物流公司</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>ManufacturersId:</b> 厂家/经销商Id <br/>\r\n                                         \r\n                                          \r\n                                        \r\n                                                                                \r\n        </div>")]
        public void GetLogisticsCompany(string dbkey, string ManufacturersId)
        {
            // Lists logistics companies for a manufacturer or dealer id in the given database.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetLogisticsCompany(dbkey, ManufacturersId));
            Context.Response.End();
        }
        /// <summary>
        /// 新增发货物流
        /// </summary>
        /// <param name="LogisticsNo">物流单号</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：新增发货物流信息</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>logisticsId:</b> 发货记录Id <br/>\r\n                                         <b>ComPanyId:</b> 物流公司Id <br/>\r\n                                         <b>ShipmentsTime:</b> 发货日期 <br/>\r\n                                         <b>LogisticsNo:</b> 物流订单号 <br/>\r\n                                         <b>Remark:</b> 备注 <br/>\r\n                                        \r\n                                                                                \r\n        </div>")]
        public void SaveShipmenLogisticCompanyData(string dbkey, string logisticsId,string ShipmentsTime, string ComPanyId,string Remark,string LogisticsNo)
        {
            // ShipmentsTime comes before ComPanyId in the call, as in the signature; all five
            // values are strings, so only these positions keep date, company, remark and tracking
            // number apart.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.SaveShipmenLogisticCompanyData(dbkey, logisticsId, ShipmentsTime, ComPanyId, Remark, LogisticsNo));
            Context.Response.End();
        }

        /// <summary>
        /// 订单添加商品
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单id</param>
        /// <param name="productJson">选中的商品</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：订单新增商品</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>productJson:</b> 选中的商品 <br/>\r\n                                         <b>orderId:</b> 订单id <br/>\r\n                                         <b>isOrdercheck:</b> 是否是核准后的新增商品 <br/>                                                    \r\n        </div>")]
        public void OrderAddProduct(string dbkey, string orderId, string productJson, string sysUserId, int userType,bool isOrdercheck)
        {
            // Adds the products in productJson to an order; isOrdercheck tells the service whether
            // the order was already approved, per the help text, and the operator and userType
            // follow orderId in the call.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.OrderAddProduct(dbkey, orderId, productJson, sysUserId, userType, isOrdercheck)); 
            Context.Response.End();
        }

        /// <summary>
        /// 出库时选中仓库获取对应的库存数量
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="productId">商品Id</param>
        /// <param name="stockRoomId">仓库Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：出库时选择仓库切换获取对应的库存</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>cusotmerId:客户id</b>\r\n                                         <b>orderId:</b> 客户id <br/>            \r\n        </div>")]
        public void GetUpdateStockData(string dbkey, string cid, string productId, string stockRoomId)
        {
            // Returns stock quantities for a product in the chosen warehouse when the warehouse is
            // switched during dispatch.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetUpdateStockData(dbkey, cid, productId, stockRoomId)); 
            Context.Response.End();
        }

        /// <summary>
        /// 出库
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="outjson">出库记录</param>
        /// <param name="orderId">订单id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：出库</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>outjson:</b> 出库商品 <br/>\r\n                                         <b>orderId:</b> 订单id <br/>            \r\n        </div>")]
        public void OutStock(string dbkey, string orderId, string outjson,string sysUserId,int userType,string stockRoomId)
        {
            // Dispatches goods from one warehouse: stockRoomId is passed last, which is what
            // distinguishes this from OutPut_Stock.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.OutStock(dbkey, orderId, outjson, sysUserId, userType, stockRoomId)); 
            Context.Response.End();
        }

        /// <summary>
        /// 出库
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="outjson">出库记录</param>
        /// <param name="orderId">订单id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：出库</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>outjson:</b> 出库商品 <br/>\r\n                                         <b>orderId:</b> 订单id <br/>            \r\n        </div>")]
        public void OutPut_Stock(string dbkey, string orderId, string outjson, string sysUserId, int userType)
        {
            // Same dispatch inputs as OutStock without a warehouse id, calling the separate
            // OutPut_Stock routine.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.OutPut_Stock(dbkey, orderId, outjson, sysUserId, userType));
            Context.Response.End();
        }

        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="logisticsId">物流Id</param>
        /// <param name="orderId">订单Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：发货</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>logisticsId:</b> 物流Id <br/>\r\n                                        <b>orderId:</b> 订单id <br/>\r\n                                        <b>sysUserId:</b> 用户Id <br/>\r\n                                        <b>userType:</b> 用户类型 <br/>                                                                                                                      \r\n        </div>")]
        public void ShipmentsStock(string dbkey, string logisticsId, string orderId, string sysUserId, int userType)
        {
            // Marks a prepared shipment as sent, identified by logisticsId together with its order
            // and operator.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.ShipmentsStock(dbkey, logisticsId, orderId, sysUserId, userType));
            Context.Response.End();
        }

        /// <summary>
        /// 取消出库
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="logisticsId">物流Id</param>
        /// <param name="orderId">订单ID</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：取消出库</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>logisticsId:</b> 物流Id <br/>\r\n                                         <b>orderId:</b> 订单id <br/>\r\n                                        \r\n                                                                                \r\n        </div>")]
        public void ChanceOutStock(string dbkey, string logisticsId, string orderId,string sysUserId,int userType)
        {
            // Cancels a prepared dispatch for the given shipment and order; the operator and
            // userType are forwarded last.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.ChanceOutStock(dbkey, logisticsId, orderId,sysUserId,userType));
            Context.Response.End();
        }

        /// <summary>
        /// 充值收支明细
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">充值客户</param>
        /// <param name="sysUserId">用户id</param>
        /// <param name="bankaccountId">充值的银行</param>
        /// <param name="ProceedsInfo">摘要</param>
        /// <param name="LogTime">日期</param>
        /// <param name="money">金额</param>
        /// <param name="ManufacturersId">厂家Id 或者经销商 关联的厂家Id</param>
        /// <param name="remak">备注</param>
        /// <param name="flag">扣款Debit 或充值Recharge</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：充值/扣款</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户 <br/>\r\n                                       <b>sysUserId:</b> 用户  <br/>\r\n                                        <b>bankaccountId:</b> 充值银行 <br/>\r\n                                       <b>ProceedsInfo:</b> 摘要  <br/>\r\n                                       \r\n                                       <b>money:</b> 扣款或充值金额  <br/>\r\n                                        <b>ManufacturersId:</b> 厂家/经销商 <br/>\r\n                                        <b>LogTime:</b> 日期 <br/>\r\n                                       <b>remak:</b> 备注  <br/>\r\n                                        <b>flag:</b> 扣款Debit 或充值 <br/>\r\n                                        \r\n                                                                                \r\n        </div>")]
        public void UpdateProceedsData(string dbkey, string sysUserId, string customerId,string bankaccountId, string ProceedsInfo, string LogTime, string money, string ManufacturersId,string remak,string flag)
        {
            // flag chooses the direction, Debit for a deduction or Recharge for a top-up per the
            // doc comment; money and LogTime are strings parsed by the service.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.UpdateProceedsData(dbkey, sysUserId, customerId, bankaccountId, ProceedsInfo, LogTime, money, ManufacturersId, remak, flag));
            Context.Response.End();
        }


        /// <summary>
        /// 客户管理里面的批量删除客户
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：批量删除客户</b><br/>\r\n                                        <b>cids:</b> 客户id，多个逗号隔开 <br/>\r\n                                        <b>mid:</b> 厂家id <br/>\r\n                                        <b>sysUserId:</b>当前登录用户id<br/>\r\n                                        \r\n                                                                                \r\n        </div>")]
        public void BathDelete(string cids, string mid,string sysUserId)
        {
            // cids may list several customer ids separated by commas; mid and the operator id
            // follow, and removal rules are the service's.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.BathDelete(cids, mid, sysUserId));
            Context.Response.End();
        }

        /// <summary>
        /// 客户管理里面的删除客户
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：删除客户</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户 <br/>\r\n                                        \r\n                                                                                \r\n        </div>")]
        public void DeleteCustomer(string dbkey, string customerId,string sysUserId)
        {
            // Deletes a customer with the final directDel argument fixed to false, while
            // DeleteCustomerDirect passes the caller's value.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.DeleteCustomer(dbkey, customerId, sysUserId,false));
            Context.Response.End();
        }

        /// <summary>
        /// 客户管理里面的删除客户
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：删除客户</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户 <br/>\r\n                                        \r\n                                                                                \r\n        </div>")]
        public void DeleteCustomerDirect(string dbkey, string customerId, string sysUserId,bool directDel)
        {
            // Same deletion as DeleteCustomer with directDel taken from the caller.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.DeleteCustomer(dbkey, customerId, sysUserId, directDel));
            Context.Response.End();
        }

        /// <summary>
        /// 禁用客户
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="isBan">isBan 禁用true 启用false</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：禁用客户</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>customerId:</b> 客户 <br/>\r\n                                        <b>isBan:</b>参数bool值 禁用true，启用false  <br/>\r\n                                        \r\n                                                                                \r\n        </div>")]
        public void DisableCustomer(string dbkey, string customerId, bool isBan,string sysUserId)
        {
            // isBan true disables the customer and false enables it again, per the doc comment;
            // the operator id is recorded with the change.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.DisableCustomer(dbkey, customerId, isBan, sysUserId));
            Context.Response.End();
        }

        /// <summary>
        /// 注销客户（未启用使用）
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：注销客户</b><br/>\r\n                                        <b>manufacturersId:</b> 厂家Id  <br/>\r\n                                        <b>customerId:</b> 客户Id <br/>\r\n        </div>")]
        public void CancelCustomer(string manufacturersId, string customerId)
        {
            // Deregisters a customer by manufacturer and customer id through the concrete class;
            // the summary notes this entry point is not yet in use.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.CancelCustomer(manufacturersId, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// 修改或新增所属区域位置
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ParentId">上级区域ID</param>
        /// <param name="areaId">区域Id</param>
        /// <param name="AreaName">区域名称</param>
        /// <param name="LevelNum">级别</param>
        /// <param name="ManufacturersId">厂家Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：修改或新增区域</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>ManufacturersId:</b> 经销商/员工或厂家 <br/>\r\n                                        <b>areaId:</b> 数据Id  <br/>\r\n                                        <b>ParentId:</b> 上级Id <br/>\r\n                                        <b>AreaName:</b> 区域名称  <br/>\r\n                                        <b>LevelNum:</b> 等级（整形Int数字） <br/>\r\n                                        \r\n                                                                                \r\n        </div>")]
        public void SaveAttributionArea(string dbkey, string ParentId, string areaId, string AreaName, int LevelNum, string ManufacturersId,string sysUserId)
        {
            // An empty areaId means a new region when the service treats it so; LevelNum is an
            // integer level and ParentId names the parent region.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.SaveAttributionArea(dbkey, ParentId, areaId, AreaName, LevelNum, ManufacturersId, sysUserId));
            Context.Response.End();
        }

        /// <summary>
        /// 删除某个区域
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="areaId">区域Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：删除区域</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>areaId:</b> 区域Id <br/>\r\n                                                                                                                      \r\n        </div>")]
        public void DeleteAttributionArea(string dbkey, string areaId,string sysUserId)
        {
            // Deletes one region by id, passing the operator id for the service's own records.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.DeleteAttributionArea(dbkey, areaId, sysUserId));
            Context.Response.End();
        }

        /// <summary>
        /// 添加或修改客户级别
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="levelId">级别Id</param>
        /// <param name="ManufacturersId">厂家ID</param>
        /// <param name="levelName">级别名称</param>
        /// <param name="DiscountRatio">折扣</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：修改/新增客户级别</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                       <b>ManufacturersId:</b> 经销商/厂家 <br/>\r\n                                        <b>levelId:</b> 级别Id <br/>\r\n                                       <b>levelName:</b> 级别名称 <br/>\r\n                                        <b>DiscountRatio:</b> 折扣 <br/>\r\n                                       <b>sysUserId:</b> 登录用户 <br/>\r\n                                        \r\n                                                                                \r\n        </div>")]
        public void SaveLevel(string dbkey, string levelId, string ManufacturersId, string levelName, decimal DiscountRatio, string sysUserId)
        {
            // DiscountRatio is bound as a decimal, so the level's discount reaches the service as
            // a number, not text.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.SaveLevel(dbkey, levelId, ManufacturersId, levelName, DiscountRatio, sysUserId));
            Context.Response.End();
        }

        /// <summary>
        /// 删除级别
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="levelId">级别Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：删除客户级别</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>levelId:</b> 级别Id <br/>\r\n                                        <b>返回bool值:</b>  <br/>\r\n                                      \r\n        </div>")]
        public void DeleteLevel(string dbkey, string levelId, string sysUserId)
        {
             // The help text says a bool is returned; the service's value is written exactly as it
             // comes back.
             ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.DeleteLevel(dbkey, levelId, sysUserId));
            Context.Response.End();
        }

        #endregion

        #region PC、手机端公司信息获取

        /// <summary>
        /// 获取公司信息
        /// </summary>
        /// <param name="mid">经销商/员工或厂家id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取公司/供货商信息</b><br/>\r\n                                        <b>mid:</b> 经销商/员工或厂家 <br/>\r\n                                        \r\n                                                                                \r\n        </div>")]
        public void GetCommPanyInfo(string mid)
        {
            // Full company details: the second argument is an empty string, whereas
            // GetSmallCommPanyInfo passes "Small" to the same routine.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetCommPanyInfo(mid, ""));
            Context.Response.End();
        }

        /// <summary>
        /// 获取公司信息
        /// </summary>
        /// <param name="mid">经销商/员工或厂家id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取公司/供货商信息</b><br/>\r\n                                        <b>mid:</b> 经销商/员工或厂家 <br/>\r\n                                        \r\n                                                                                \r\n        </div>")]
        public void GetSmallCommPanyInfo(string mid)
        {
            // Same routine as GetCommPanyInfo with "Small" as the second argument, selecting the
            // reduced form of the company data.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetCommPanyInfo(mid, "Small"));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取公司/供货商信息</b><br/>\r\n                                        <b>mid:</b> 经销商/员工或厂家 <br/>\r\n                                        <b>disMemberId:</b> 分销员Id<br/>\r\n                                        \r\n                                                                                \r\n        </div>")]
        public void GetSmallCompanyInfo(string mid,string disMemberId)
        {
            // Adds a distributor id to the small company lookup via a separate service routine.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetSmallCompanyInfo(mid, disMemberId));
            Context.Response.End();
        }

        /// <summary>
        /// 获取加盟联系人和电话
        /// </summary>
        /// <param name="affidataId">厂家或者经销商标记Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取加盟联系人和电话</b><br/>\r\n                                        <b>affidataId:</b>关联Id(厂家或经销商Id) <br/>\r\n                                        <b>customerId:</b>普通客户Id <br/>\r\n                                        <b>返回:Model.CompanyData对象JSON串   \r\n        </div>")]
        public void GetJoinCompanyInfo(string mid, string affidataId,string customerId ,string linkman,string phone)
        {
            // Returns the join contact and phone as a CompanyData JSON string according to the
            // help text; linkman and phone are also sent along.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetJoinCompanyInfo(mid, affidataId,customerId,linkman,phone)); 
            Context.Response.End();
        }

        #endregion

        #region 银行账户

        /// <summary>
        /// 更新个人信息
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：更新个人信息</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>systemUserId:</b> 登录用户Id <br/>\r\n                                        <b>SystemUserType:</b> 用户身份 <br/>\r\n                                         \r\n                                                                                \r\n        </div>")]
        public void UpdateSystemUserInfo(string dbkey, string systemUserId,int SystemUserType,string name,string position,string phone,string qq,string email)
        {
            // Updates the logged-in user's own profile fields; SystemUserType is an integer
            // identity code forwarded as given.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.UpdateSystemUserInfo(dbkey, systemUserId, SystemUserType, name, position, phone, qq, email)); 
            Context.Response.End();
        }

        /// <summary>
        /// 获取银行账户
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="ManufacturersId">厂家Id或者经销商</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取银行账户</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>ManufacturersId:</b> 客户Id <br/>\r\n                                                                                \r\n        </div>")]
        public void GetBankAccountSuDataList(string dbkey, string ManufacturersId)
        {
            // Supplier form of the bank account lookup: the customer slot is empty and
            // ManufacturersId goes third, opposite to GetBankAccountDataList.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetBankAccountDataList(dbkey, "", ManufacturersId));
            Context.Response.End();
        }

        #endregion
        #endregion
        #region 订单的相关操作

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：取消订单(订货端)</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                                                                \r\n        </div>")]
        public void CancelOrder(string dbkey, string orderId,string ManufacturersId,string sysUserId,int userType)
        {
            // Buyer cancellation: both flags after sysUserId are false, whereas CancelSuOrder
            // passes its isDeposit and true.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.CancelOrder(dbkey, orderId, ManufacturersId, sysUserId, false, false,userType)); 
            Context.Response.End();
        }
        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：取消订单</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                                                                \r\n        </div>")]
        public void CancelSuOrder(string dbkey, string orderId, string ManufacturersId, string sysUserId, int userType,bool isDeposit)
        {
            // Supplier cancellation: isDeposit comes from the caller and the next flag is true,
            // with userType last.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.CancelOrder(dbkey, orderId, ManufacturersId, sysUserId, isDeposit, true, userType)); 
            Context.Response.End();
        }
        /// <summary>
        /// 确认收款
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="proceedsId">收款记录Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：确认收款</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>proceedsId:</b> 收款记录Id <br/>\r\n                                                                                \r\n        </div>")]
        public void Confirm(string dbkey, string proceedsId,string sysUserId, int userType)
        {
            // Confirms a receipt record by proceedsId, forwarding operator and userType.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.Confirm(dbkey, proceedsId, sysUserId, userType)); 
            Context.Response.End();
        }

        /// <summary>
        /// 取消收款记录
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="proceedsId">收款记录Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：取消收款记录</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>proceedsId:</b> 收款记录Id <br/>\r\n                                        <b>sysUserId:</b> 登录用户 <br/>\r\n                                                                                \r\n        </div>")]
        public void CancelLog(string dbkey, string proceedsId, string sysUserId, int userType)
        {
            // Cancels a receipt record with an empty remark; CancelLogNew forwards the caller's
            // remark in that last slot.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.CancelLog(dbkey, proceedsId,sysUserId,userType,"")); 
            Context.Response.End();
        }

        /// <summary>
        /// 取消收款记录
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="proceedsId">收款记录Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：取消收款记录</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>proceedsId:</b> 收款记录Id <br/>\r\n                                        <b>sysUserId:</b> 登录用户 <br/>\r\n                                        <b>remark:</b> 取消时填写的备注 <br/>\r\n                                                                                \r\n        </div>")]
        public void CancelLogNew(string dbkey, string proceedsId, string sysUserId, int userType,string remark)
        {
            // Same cancellation as CancelLog with remark taken from the caller.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.CancelLog(dbkey, proceedsId, sysUserId, userType, remark));
            Context.Response.End();
        }


        /// <summary>
        /// 作废做记录作废处理
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="proceedsId">收款记录Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：作废收款/收支明细</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>proceedsId:</b> 收款记录Id <br/>\r\n                                        <b>sysUserId:</b> 登录用户 <br/>\r\n                                        <b>isDeposit:</b>是否多付转存<br/>\r\n                                                                                \r\n        </div>")]
        public void CancelFunc(string dbkey, string proceedsId, string sysUserId, int userType,bool isDeposit)
        {
            // Voids a receipt or ledger entry; isDeposit marks an overpayment transfer per the
            // help text, and the remark slot is empty.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.CancelFunc(dbkey, proceedsId, sysUserId, userType, isDeposit,"")); 
            Context.Response.End();
        }

        /// <summary>
        /// 作废做记录作废处理
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="proceedsId">收款记录Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：作废收款/收支明细</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>proceedsId:</b> 收款记录Id <br/>\r\n                                        <b>sysUserId:</b> 登录用户 <br/>\r\n                                        <b>isDeposit:</b>是否多付转存<br/>\r\n                                        <b>remark:</b>取消备注<br/>\r\n                                                                                \r\n        </div>")]
        public void CancelFuncNew(string dbkey, string proceedsId, string sysUserId, int userType, bool isDeposit,string remark)
        {
            // Same as CancelFunc with the caller's remark forwarded last.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.CancelFunc(dbkey, proceedsId, sysUserId, userType, isDeposit, remark));
            Context.Response.End();
        }

        /// <summary>
        /// 判断订单是否存在未确认的付款记录
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：判断订单是否存在未确认付款记录</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>                                                                                \r\n        </div>")]
        public void IsUnloadingCharge(string dbkey, string orderId,int operation, string manufacturersId)
        {
            // Checks for unconfirmed payments on an order; operation is an integer and
            // manufacturersId follows it in the call.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.IsUnloadingCharge(dbkey, orderId,operation, manufacturersId));
            Context.Response.End();
        }

        #endregion
        #region 供货商,经销商后台数据

        /// <summary>
        /// 根据厂家Id 获取,厂家个人账号信息
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="systemUserId">用户Id</param>
        /// <param name="UserType">厂家，经销商， 普通客户</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取个人账号信息</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>systemUserId:</b> 用户Id <br/>\r\n                                        <b>UserType:</b> 用户类型  厂家，经销商/直属客户，员工 <br/>\r\n                                                                                \r\n        </div>")]
        public void GetSystemUserInfo(string dbkey, string systemUserId,int UserType)
        {
            // UserType tells the service which kind of account systemUserId belongs to, such as
            // manufacturer, dealer or staff per the help text.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetSystemUserInfo(dbkey, systemUserId, UserType));
            Context.Response.End();
        }

        /// <summary>
        /// 后台供货商审核订单信息
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单Id</param>
        /// <param name="ManufacturersId">厂家Id</param>
        /// <param name="checkStatu">订单状态(审核/反审核)</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：审核订单</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                        <b>ManufacturersId:</b> 厂家/经销商Id  <br/>\r\n                                        <b>checkStatu:</b> 当前订单状态 <br/>\r\n                                                                                \r\n        </div>")]
        public void OrderCheck(string dbkey, string orderId, string ManufacturersId, int checkStatu, bool isDeposit, string sysUserId, int userType)
        {
            // checkStatu is the order's current state as the caller sees it; isDeposit, sysUserId
            // and userType follow in signature order.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.OrderCheck(dbkey, orderId, ManufacturersId, checkStatu, isDeposit, sysUserId, userType)); 
            Context.Response.End();
        }

        /// <summary>
        /// 后台供货商审核订单信息(订单核准撤销功能)
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单Id</param>
        /// <param name="ManufacturersId">厂家Id</param>
        /// <param name="checkState">订单状态(审核/反审核)</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：撤销订单</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                        <b>ManufacturersId:</b> 厂家/经销商Id  <br/>\r\n                                        <b>checkStatu:</b> 当前订单状态 <br/>\r\n                                                                                \r\n        </div>")]
        public void OrderCheckCancel(string dbkey, string orderId, string ManufacturersId,int checkState, string sysUserId, int userType)
        {
            // Reverses an approval; checkState is the current state and is passed fourth, before
            // the operator.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.OrderCheckCancel(dbkey, orderId, ManufacturersId, checkState, sysUserId, userType)); 
            Context.Response.End();
        }

        /// <summary>
        /// 后台供货商删除订单
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单Id</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：删除订单</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>orderId:</b> 订单Id <br/>\r\n                                        <b>sysUserId:</b> 登录用户 <br/>\r\n                                                                                \r\n        </div>")]
        public void DeleteOrder(string dbkey, string orderId,string sysUserId, int userType)
        {
            // Deletes one order, forwarding operator id and userType for the service's checks.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.DeleteOrder(dbkey, orderId, sysUserId, userType)); 
            Context.Response.End();
        }

        /// <summary>
        /// 搜索订单
        /// </summary>
        [WebMethod(Description = "获取销售订单")]
        public void GetSuOrderList(string dbkey, string customerId, string ManufacturersId, string OrderNo, string StaffId, string AttributionAreaId, string Payment, string OrderType, string StartDate, string endDate, int state, int pagesize, int pageIndex)
        {
            // Supplier order search with searchStaffId fixed to an empty string in the sixth
            // position.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetSuOrderList(dbkey, customerId, ManufacturersId, OrderNo, StaffId,"", AttributionAreaId, Payment, OrderType, StartDate, endDate, state,pagesize,pageIndex)); 
            Context.Response.End();
        }

        /// <summary>
        /// 搜索订单
        /// </summary>
        [WebMethod(Description = "获取销售订单")]
        public void GetSuOrderListNew(string dbkey, string customerId, string ManufacturersId, string OrderNo, string StaffId, string searchStaffId,string AttributionAreaId, string Payment, string OrderType, string StartDate, string endDate, int state, int pagesize, int pageIndex)
        {
            // Same search as GetSuOrderList with searchStaffId from the caller inserted after
            // StaffId.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetSuOrderList(dbkey, customerId, ManufacturersId, OrderNo, StaffId, searchStaffId, AttributionAreaId, Payment, OrderType, StartDate, endDate, state, pagesize, pageIndex));
            Context.Response.End();
        }

        /// <summary>
        /// 搜索订单应收款列表
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">搜索关键字，手机号或名称</param>
        /// <param name="ManufacturersId">上级厂家Id</param>
        /// <param name="OrderNo">订单号</param>
        /// <param name="StaffId">业务员Id</param>
        /// <param name="AttributionAreaId">所属区域Id</param>        
        /// <param name="Payment">付款状态 -1全部 6(20%定金) 0未付款 1(付款中,已付款) 9定金付款(暂定)</param>
        /// <param name="StartDate">交货日期 开始</param>
        /// <param name="endDate">交货日期 结束</param>    
        /// <param name="pagesize">每页数据量</param>
        /// <param name="pageIndex">页码</param>
        [WebMethod(Description = "获取订单应收款列表")]
        public void GetSuOrderReceivablesList(string dbkey, string customerId, string ManufacturersId, string OrderNo, string StaffId, string AttributionAreaId, string Payment, string StartDate, string endDate, int state, int pagesize, int pageIndex)
        {
            // Payment codes follow the doc comment: -1 all, 6 for 20% deposit, 0 unpaid, 1 paying
            // or paid, 9 deposit payment; the dates bound delivery date.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetSuOrderReceivablesList(dbkey, customerId, ManufacturersId, OrderNo, StaffId, AttributionAreaId, Payment, StartDate, endDate, state, pagesize, pageIndex)); 
            Context.Response.End();
        }

        /// <summary>
        /// 获取 收款确认/收支明细
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="PayType">支付状态</param>
        /// <param name="selectFiler">付款状态</param>
        /// <param name="state">收款状态</param>
        /// <param name="StartDate">搜索开始时间</param>
        /// <param name="endDate">搜索结束时间</param>
        /// <param name="type">类型 0付款记录 1收支明细</param>
        /// <param name="Pagesize">每页显示条数</param>
        /// <param name="pageIndex">第几页</param>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取 我的里面 付款记录/收支明细,type=0表示 获取收款记录</b><br/>\r\n                                        <b>dbkey:</b> 数据库名称  <br/>\r\n                                        <b>ManufacturersId:</b> ManufacturersId <br/>\r\n                                         <b>PayType:</b> 支付方式 <br/>\r\n                                         <b>selectFiler:</b> 根据什么状态进行查询 <br/>\r\n                                         <b>state:</b> 交货日期  <br/>\r\n                                         <b>StartDate:</b> 查询开始日期 <br/>\r\n                                         <b>endDate:</b> 查询结束日期 <br/>\r\n                                         <b>type:</b> 0 收款确认记录state 1 收支明细记录ProceedsInfo <br/>\r\n                                         <b>Pagesize:</b> 每页显示条数  <br/>\r\n                                         <b>pageIndex:</b> 第几页 <br/>                                                                         \r\n        </div>")]
        public void GetOrderSuPayList(string dbkey, string ManufacturersId, string customerId, string StaffId, string PayType, string selectFiler, int state, string StartDate, string endDate, int type, string payPmentNo, string OrderNo, int Pagesize, int pageIndex)
        {
            // Supplier view of payment history: the flag is true and ManufacturersId, StaffId,
            // payPmentNo and OrderNo come from the caller.
            ICustomerOrder bll = new CustomerOrderService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetOrderPayList(dbkey, customerId, ManufacturersId, StaffId, PayType, selectFiler, state, StartDate, endDate, true, type, payPmentNo, OrderNo, Pagesize, pageIndex)); 
            Context.Response.End();
        }

        #endregion

        #region 优惠券相关

        /// <summary>
        /// 获取优惠券列表
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取优惠券列表</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                         <b>state:</b> 交货日期  <br/>\r\n                                         <b>Pagesize:</b> 每页显示条数  <br/>\r\n                                         <b>pageIndex:</b> 第几页 <br/>                                                                         \r\n        </div>")]
        public void GetCouponCenterList(string mid, string quarazoDataId, string customerId, int state, int pagesize, int pageindex)
        {
            // Lists coupons available to claim; state and the two paging numbers are forwarded
            // unchecked.
            ICustomerOrder bll = new CustomerOrderService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetCouponCenterList(mid, quarazoDataId, customerId, state, pagesize, pageindex));
            Context.Response.End();
        }

        /// <summary>
        /// 获取我的优惠券列表
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取我的优惠券列表</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                         <b>state:</b> 交货日期  <br/>\r\n                                         <b>Pagesize:</b> 每页显示条数  <br/>\r\n                                         <b>pageIndex:</b> 第几页 <br/>                                                                         \r\n        </div>")]
        public void GetCouponList(string mid, string quarazoDataId, string customerId, int state, int pagesize, int pageindex)
        {
            // Lists the customer's own coupons using the same five filters as the coupon centre.
            ICustomerOrder bll = new CustomerOrderService();

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetCouponList(mid, quarazoDataId, customerId,state, pagesize, pageindex));
            Context.Response.End();
        }

        /// <summary>
        /// The help page entry for claiming a coupon documents only mid; the other inputs are taken
        /// from the method parameters.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：领取优惠券</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void LeadCoupon(string mid, string quarazoDataId, string customerId, string couPonId,bool isMultiple)
        {
            // isMultiple is passed last with the coupon id; how it affects repeat claims is up to
            // LeadCoupon.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.LeadCoupon(mid, quarazoDataId, customerId, couPonId,isMultiple));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：自动领券</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void AutoCoupon(string mid, string quarazoDataId, string customerId, int popupSource)
        {
            // popupSource identifies where the automatic claim was triggered and is forwarded as
            // an integer.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.AutoCoupon(mid, quarazoDataId, customerId, popupSource));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：优惠券弹窗列表</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetPopupCouponList(string mid, string quarazoDataId, string customerId, int popupSource)
        {
            // Lists coupons for the popup; takes the same four inputs as AutoCoupon.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetPopupCouponList(mid, quarazoDataId, customerId, popupSource));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：指定商品的优惠券</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetProductCouponList(string mid, string quarazoDataId, string customerId, string productId)
        {
            // Lists coupons applicable to one product id for the customer.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetProductCouponList(mid, quarazoDataId, customerId, productId));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：确认订单提交时获取可用/不可用优惠券列表</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetConfimOrderCoupList(string mid, string quarazoDataId,string orderJson,string order_productJson)
        {
            // Older form: the last two flags are false, so manual-order handling and the newer
            // calculation flag are both off.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetConfimOrderCoupList(mid, quarazoDataId, orderJson, order_productJson,false,false));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：确认订单提交时获取可用/不可用优惠券列表(新)</b><br/>\r\n                                                                               \r\n        </div>")]
        public void GetConfimOrderCoupListNew(string mid, string quarazoDataId, string orderJson, string order_productJson,bool isMancOrder)
        {
            // Passes the caller's isMancOrder and true as the final flag, the only differences
            // from GetConfimOrderCoupList.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetConfimOrderCoupList(mid, quarazoDataId, orderJson, order_productJson, isMancOrder,true));
            Context.Response.End();
        }


        #endregion

        #region 微信登录获取用户信息

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取用户微信信息</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetWxInfo(string code)
        {
            // code is handed to GetWxInfo unchanged; the WeChat user data it returns is written as
            // text.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetWxInfo(code));
            Context.Response.End();
        }

        #endregion

        #region 分销加入

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：分销加入申请，验证并获取相关设置参数</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void SaveJoinApplicationInfo(string mid, string quarazoDataId, string customerId, string disLibraryId, string phoneNumber, string Name, string BirthDate, string IdentityNumber,
            string Email, string Remark, string WXNumber, string RuleUpdateTime, string QQ, bool isExistCustomerData, string passWord, string account, string wxinfo)
        {
            // Submits a distribution join application with many profile strings.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // wxinfo is moved before passWord and account in this call, whereas the signature
            // lists it last; since all three are strings, these positions alone keep them apart.
            Context.Response.Write(bll.SaveJoinApplicationInfo(mid, quarazoDataId, customerId, disLibraryId, phoneNumber, Name, BirthDate, IdentityNumber, Email, Remark, WXNumber, RuleUpdateTime, QQ, isExistCustomerData, wxinfo, passWord, account));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：更改状态</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void UpdateDisMemberItemState(string disMemberId, string mid, bool auditState, bool userState)
        {
            // auditState and userState are two booleans forwarded in signature order to update one
            // distributor's status.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.UpdateDisMemberItemState(disMemberId, mid, auditState, userState));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取招募推广设置</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetDisDistributionLibrarySet(string mid, string quarazoDataId, string InviterId,string openId,string disMemberId)
        {
            // Reads recruitment settings for an inviter; openId and disMemberId are forwarded with
            // the ids.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDisDistributionLibrarySet(mid, quarazoDataId, InviterId,openId, disMemberId));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：审核分销客户信息</b><br/>\r\n                                        <b>mid:</b> 厂家 <br/>\r\n                                        <b>quarazoDataId:</b> 所属 <br/>\r\n                                        <b>customerId:</b> 当前用户ID <br/>\r\n                                        <b>disMemberId:</b> 分销员ID <br/>\r\n                                        <b>auditState:</b> 1：同意 2：拒绝 <br/>\r\n        </div>")]
        public void AuditDistribution(string mid, string quarazoDataId, string customerId, string disMemberId, int auditState)
        {
            // auditState 1 approves and 2 rejects per the help text; other integers are not
            // rejected here.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.AuditDistribution(mid, quarazoDataId, customerId, disMemberId, auditState));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：所有申请全部同意</b><br/>\r\n                                        <b>mid:</b> 厂家 <br/>\r\n                                        <b>quarazoDataId:</b> 所属 <br/>\r\n                                        <b>customerId:</b> 当前用户ID <br/>\r\n        </div>")]
        public void AllPassAuditDistribution(string mid, string quarazoDataId, string customerId)
        {
            // Approves every pending application visible to this customer in one call.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.AllPassAuditDistribution(mid, quarazoDataId, customerId));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取某个分销客户信息</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetDisCustomerItem(string mid, string quarazoDataId, string customerId, string disMemberId)
        {
            // Reads one distribution customer's record by disMemberId.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDisCustomerItem(mid, quarazoDataId, customerId, disMemberId));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取我的分销客户</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetDistributionCustomerList(string mid, string quarazoDataId, string customerId, string searchContent, string orderby, int pageSize, int pageIndex)
        {
            // Lists the customer's distribution customers; orderby and searchContent are free
            // strings for the service.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDistributionCustomerList(mid, quarazoDataId, customerId, searchContent, orderby, pageSize, pageIndex));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取我的团队</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                        <b>quarazoDataId:</b> 所属ID <br/>\r\n                                        <b>InviterId:</b> 招募人ID <br/>\r\n                                        <b>searchContent:</b> 搜索关键字 <br/>\r\n                                        <b>isVerData:</b> 是否获取待审核数据 <br/>\r\n                                        <b>orderby:</b> 排序 <br/>\r\n                                        <b>pageSize:</b><br/>\r\n                                        <b>pageIndex:</b><br/>\r\n        </div>")]
        public void GetDistributionTeamList(string mid, string quarazoDataId, string InviterId, string searchContent,bool isVerData,string orderby, int pageSize, int pageIndex)
        {
            // isVerData selects whether pending applications are included, per the help text.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDistributionTeamList(mid, quarazoDataId, InviterId, searchContent, isVerData, orderby, pageSize, pageIndex));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：删除已失效的分销申请信息</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                        <b>quarazoDataId:</b> 所属ID <br/>\r\n                                        <b>InviterId:</b> 邀请人Id <br/>\r\n                                        <b>disMemberId:</b> 分销员ID <br/>\r\n        </div>")]
        public void DeleteInvalidDisApply(string mid, string quarazoDataId, string InviterId, string disMemberId)
        {
            // Deletes an expired application identified by inviter and distributor ids.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.DeleteInvalidDisApply(mid, quarazoDataId, InviterId, disMemberId));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取招募审核列表（小程序）</b><br/>\r\n                                        <b>mid:</b> 厂家ID <br/>\r\n                                        <b>quarazoDataId:</b> 所属ID <br/>\r\n                                        <b>InviterId:</b> 招募人ID <br/>\r\n                                        <b>searchContent:</b> 搜索关键字 <br/>\r\n                                        <b>orderby:</b> 排序 <br/>\r\n                                        <b>pageSize:</b><br/>\r\n                                        <b>pageIndex:</b><br/>\r\n        </div>")]
        public void GetDistributionAuditList(string mid, string quarazoDataId, string InviterId, string searchContent, string orderby, int pageSize, int pageIndex)
        {
            // Lists applications awaiting review for the inviter, with the same paging inputs as
            // the team list.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDistributionAuditList(mid, quarazoDataId, InviterId, searchContent, orderby, pageSize, pageIndex));
            Context.Response.End();
        }

        /// <summary>
        /// 分销员管理
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：分销员管理</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetDistriMemberList(string mid, string quarazoDataId, string InviterId, string searchContent, bool isVerData, string orderby, int pageSize, int pageIndex)
        {
            // Same parameter list as GetDistributionTeamList but calls GetDistriMemberList.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDistriMemberList(mid, quarazoDataId, InviterId, searchContent, isVerData, orderby, pageSize, pageIndex));
            Context.Response.End();
        }

        /// <summary>
        /// 判断分销员当前是否可用
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：判断分销员当前状态是否可用</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void CheckCustomerDisState(string mid, string customerId)
        {
            // Checks whether the distributor linked to customerId is currently usable.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.CheckCustomerDisState(mid, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// 判断当前身份
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：判断当前身份是否可用</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                        <b>customerId:</b> 客户id <br/>\r\n                                        <b>oldUserType:</b> 0:普通客户 1:分销客户 2:分销员 <br/>\r\n                                                                               \r\n        </div>")]
        public void CheckDisCustomerType(string mid, string customerId, int oldUserType)
        {
            // oldUserType is 0 for an ordinary customer, 1 for a distribution customer and 2 for a
            // distributor, per the help text.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.CheckDisCustomerType(mid, customerId, oldUserType));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取商品佣金规则以及月销量</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetDistrilRuleDesOrSale(string mid, string pid, string quarazoDataId, string customerId, int flag, bool isSalePress, string price)
        {
            // Older form: liveId is empty and the final flag false.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDistrilRuleDesOrSale(mid, pid, quarazoDataId, customerId, flag, isSalePress, price,"",false));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取商品佣金规则以及月销量</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetDistrilRuleDesOrSaleNew(string mid, string pid, string quarazoDataId, string customerId, int flag, bool isSalePress, string price,string liveId)
        {
            // Adds liveId in the eighth slot; the final flag stays false.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDistrilRuleDesOrSale(mid, pid, quarazoDataId, customerId, flag, isSalePress, price, liveId,false));
            Context.Response.End();
        }


        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取商品佣金规则以及月销量</b><br/>\r\n                                                                               \r\n        </div>")]
        public void GetDistrilRuleDesOrSaleByJson(string paramJson)
        {
            // A default model is created so an empty paramJson still leaves an object.
            Model.GetDistrilRuleDesOrSale modelOrder = new Model.GetDistrilRuleDesOrSale();
            if (!string.IsNullOrEmpty(paramJson))
            {
                modelOrder = JsonConvert.DeserializeObject<Model.GetDistrilRuleDesOrSale>(paramJson);
            }
            else
            {
                Context.Response.Write("");
            }
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // The only form that lets the caller set IsSeachNoStartSalesPresell; all nine values
            // come from the model.
            Context.Response.Write(bll.GetDistrilRuleDesOrSale(modelOrder.mid, modelOrder.pid, modelOrder.quarazoDataId, modelOrder.customerId, modelOrder.flag, modelOrder.isSalePress, modelOrder.price, modelOrder.liveId, modelOrder.IsSeachNoStartSalesPresell));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：禁用、启用</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void UpdateDisMemberState(string mid, string quarazoDataId, string disMemberId, int state)
        {
            // state is an integer enable or disable code forwarded as given.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.UpdateDisMemberState(mid, quarazoDataId, disMemberId, state));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：确认收款</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void CheckCommission(string mid, string id)
        {
            // Confirms a commission payout by id; the help text calls it confirming receipt.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.CheckCommission(mid, id));
            Context.Response.End();
        }


        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取商品列表预计收入佣金</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetDistributionProductsaleAmount(string mid, string quarazoDataId, string customerId, string pid)
        {
            // Returns expected commission for the product list; pid is forwarded whole.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDistributionProductsaleAmount(mid, quarazoDataId, customerId, pid));
            Context.Response.End();
        }


        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取分销规则</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetDistributionRuleDes(string mid, string quarazoDataId)
        {
            // Returns the distribution rules text for the manufacturer and owner.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDistributionRuleDes(mid, quarazoDataId));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取分类订单的抬头金额统计</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetDistCountOrderAmount(string mid, string customerId, string startTime, string endTime, int flag)
        {
            // flag selects which order category totals are summed between startTime and endTime.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDistCountOrderAmount(mid, customerId, startTime, endTime, flag));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取营销中心的统计金额</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetDisCenterCount(string mid, string quarazoDataId, string customerId)
        {
            // Returns the summary amounts shown in the marketing centre for one customer.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDisCenterCount(mid, quarazoDataId, customerId));
            Context.Response.End();
        }


        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取未领取优惠券数量</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetCoupPonleadQty(string mid, string customerId)
        {
            // Counts coupons the customer has not yet claimed, via the concrete class.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetCoupPonleadQty(mid, customerId));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取营销中心分销订单列表</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetDistributionOrderList(string mid, string quarazoDataId, string customerId, string startTime, string endTime, int state, string orderNo, int orderPayState, int isTeam, string orderId, string orderBy, int pageSize, int pageIndex, int dataflag)
        {
            // content is fixed to an empty string, unlike GetDistributionOrderListByWhere.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDistributionOrderList(mid, quarazoDataId, customerId, startTime, endTime, state, orderNo, orderPayState, isTeam, orderId, orderBy, pageSize, pageIndex, dataflag,""));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取分销订单列表</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n        </div>")]
        public void GetDistributionOrderListByWhere(string mid, string quarazoDataId, string customerId, string startTime, string endTime, int state, string orderNo, int orderPayState, int isTeam, string orderId, string orderBy, int pageSize, int pageIndex, int dataflag,string content)
        {
            // Same fourteen arguments plus the caller's content filter.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDistributionOrderList(mid, quarazoDataId, customerId, startTime, endTime, state, orderNo, orderPayState, isTeam, orderId, orderBy, pageSize, pageIndex, dataflag, content));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：验证客户手机号是否存在(当前帐号中是否存在)</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                        <b>quarazoDataId:</b> 所属ID <br/>\r\n                                        <b>customerId:</b> 客户ID <br/>\r\n                                        <b>linkmanphone:</b> 联系电话 <br/>\r\n                                                                               \r\n        </div>")]
        public void CheckCusPhone(string mid, string quarazoDataId, string customerId, string linkmanphone)
        {
            // Checks whether linkmanphone already exists under the current account.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.CheckCusPhone(mid, quarazoDataId, customerId, linkmanphone));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：绑定客户手机号</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                        <b>quarazoDataId:</b> 所属ID <br/>\r\n                                        <b>customerId:</b> 客户ID <br/>\r\n                                        <b>linkmanphone:</b> 联系电话 <br/>\r\n                                                                               \r\n        </div>")]
        public void BindCusPhone(string mid, string quarazoDataId, string customerId, string linkmanphone)
        {
            // Binds linkmanphone to the customer through the concrete class.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.BindCusPhone(mid, quarazoDataId, customerId, linkmanphone));
            Context.Response.End();
        }

        #endregion

        #region 分销订单详情
        /// <summary>
        /// 获取某个订单详情
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取某个订单详情</b><br/>\r\n                                        <b>接口说明：获取某个分销订单详情</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n                                                                               \r\n        </div>")]
        public void GetDistributionOrderDetail(string mid, string quarazoDataId, string customerId, string orderId)
        {
            // Detail reuses the list routine for a single order.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // Dates, orderNo, orderBy and content are empty and numeric filters 0; pageSize 1 with
            // pageIndex 1 returns only the first matching row, and dataflag is 4.
            Context.Response.Write(bll.GetDistributionOrderList(mid, quarazoDataId, customerId, "", "", 0, "", 0, 0, orderId, "", 1, 1, 4, ""));
            Context.Response.End();
        }

        #endregion
        #region 佣金详情
        /// <summary>
        /// 获取佣金详情
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取佣金详情</b><br/>\r\n                                        <b>mid:</b> 厂家Id <br/>\r\n                                        <b>quarazoDataId:</b> 所属Id <br/>\r\n                                        <b>customerId:</b> 客户Id <br/>\r\n                                        <b>distributionPayId:</b> 佣金记录Id <br/>\r\n        </div>")]
        public void GetDistributionCommissionDetail(string mid, string quarazoDataId, string customerId, string distributionPayId)
        {
            // Returns one commission record's detail by distributionPayId.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDistributionCommissionDetail(mid, quarazoDataId, customerId, distributionPayId));
            Context.Response.End();
        }
        #endregion

        #region 添加分销海报分享记录

        /// <summary>
        /// 添加分销海报分享记录
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：添加分销海报的分享记录</b><br/>\r\n                                        <b>dbkey:</b> 数据库名  <br />\r\n                                        <b>manufacturersId:</b> 分享内容的所属ID  <br />\r\n                                        <b>accountId:</b> 发出分享操作的账号  <br />\r\n                                        <b>disLibraryId:</b> 海报Id <br />\r\n                                        <b>itemId:</b> 关联Id,暂无使用，默认0 <br />\r\n                                        <b>source:</b> 分享源(0 供货端 1 订货端 )<br />\r\n                                        <b>type:</b> 类型 0 ,暂无其他区分<br />\r\n        </div>")]
        public void AddDistributionRecord(string dbkey, string manufacturersId, string accountId, string disLibraryId, string itemId, int source,int type)
        {
            // source is 0 for supplier side and 1 for buyer side; itemId and type are documented
            // as 0 for now.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.AddDistributionRecord(dbkey, manufacturersId, accountId, disLibraryId, itemId, source, type));
            Context.Response.End();
        }
        #endregion

        #region 分销设置开关
        /// <summary>
        /// 获取分销设置开关
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取分销开关</b><br/>\r\n                                        <b>mid:</b> mid <br/>\r\n        </div>")]
        public void GetDisCommission(string mid, bool isSupplier, string customerId)
        {
            // isSupplier tells the service which side's distribution switch to read.
            ICustomerOrder bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetDisCommission(mid, isSupplier, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// 获取客户分销状态
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取客户分销状态(根据开放商城授权登录的openId)</b><br/>\r\n        </div>")]
        public void GetCustomerDisState(string disMemberId, string mid)
        {
            // Reads the distribution state for a member id via the concrete class.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetCustomerDisState(disMemberId, mid));
            Context.Response.End();
        }
        #endregion

        #region 分销员店铺信息相关
        /// <summary>
        /// 分销员店铺信息保存
        /// </summary>
        /// <param name="mid">厂家id</param>
        /// <param name="affidataId">所属id</param>
        /// <param name="disMemberId">分销员id</param>
        /// <param name="paramJson">提交的参数json</param>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：保存分销员店铺信息设置</b><br/>   \r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>affidataId：所属Id</b><br/>     \r\n                                    <b>disMemberId：分销员ID</b><br/>     \r\n                                    <b>paramJson: 页面提交参数</b><br/>              \r\n        </div>")]
        public void SaveDisMemberShopInfo(string mid, string affidataId, string disMemberId, string paramJson)
        {
            // paramJson holds the shop settings form and is forwarded unparsed.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.SaveDisMemberShopInfo(mid, affidataId, disMemberId, paramJson));
            Context.Response.End();
        }
        /// <summary>
        /// 购物车分享
        /// </summary>
        /// <param name="mid">厂家id</param>
        /// <param name="affidataId">所属id</param>
        /// <param name="accountId">当前登陆用户Id</param>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：购物车分享</b><br/>   \r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>affidataId：所属Id</b><br/>   \r\n                                    <b>accountId：当前登陆用户Id</b><br/>             \r\n        </div>")]
        public void ShoppingCardShare(string mid, string affidataId,string accountId)
        {
            // Creates a cart share for the logged-in user and writes the service's result.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.ShoppingCardShare(mid, affidataId,accountId));
            Context.Response.End();
        }
        /// <summary>
        /// 分享分销员当前购物车中的商品
        /// </summary>
        /// <param name="mid">厂家id</param>
        /// <param name="affidataId">所属id</param>
        /// <param name="customerId">浏览分享链接的客户Id</param>
        /// <param name="shareRecordId">分销记录ID</param>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：分享分销员当前购物车中的商品</b><br/>   \r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>affidataId：所属Id</b><br/>   \r\n                                    <b>customerId：浏览分享链接的客户Id</b><br/>\r\n                                    <b>shareRecordId：分销记录ID</b><br/>       \r\n        </div>")]
        public void GetShoppingCardShareProduct(string mid, string affidataId, string customerId, string shareRecordId)
        {
            // Returns the shared cart products for the viewer, identified by shareRecordId.
            CustomerOrderService bll = new CustomerOrderService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.GetShoppingCardShareProduct(mid, affidataId, customerId, shareRecordId));
            Context.Response.End();
        }
        #endregion
    }
}
