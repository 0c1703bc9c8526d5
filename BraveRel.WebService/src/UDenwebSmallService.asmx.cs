/*
 * Serves the mini-program backend over ASMX. Every web method except HelloWorld follows one
 * pattern: create a new SmallService, set the response charset and encoding to UTF-8, write
 * whatever the service call returns straight into the HTTP response, then end the response.
 * Because the output is written and the response ended inside the method, clients get the
 * service's text as-is rather than a SOAP or XML envelope. HelloWorld is the one method that
 * returns its value through normal ASMX serialization. Nothing is stored on the class, so no state
 * is shared between requests. Several endpoints are variants that call the same service method,
 * filling some arguments with empty strings, and one endpoint unpacks a JSON parameter object
 * before calling.
 */
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using LitJson;
using BraveRel.Comm;
using BraveRel.BLL;
using BraveRel.Model;
using Newtonsoft.Json;

namespace BraveRel.WebService
{
    /// <summary>
    /// The namespace in WebService qualifies the SOAP messages and WSDL, WebServiceBinding declares
    /// WS-I Basic Profile 1.1 conformance, and ToolboxItem(false) keeps the class out of the
    /// designer toolbox; none of these change what the void methods write to the response.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class UDenwebSmallService : System.Web.Services.WebService
    {

        #region 小程序接口合集

        /// <summary>
        /// Description strings are HTML fragments shown on the ASMX help page for each operation,
        /// so changing them alters documentation only. Renaming a method or parameter, however,
        /// changes the operation name or argument name clients bind to, because ASMX matches
        /// arguments by name.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：按手机号码，获取绑定的多级客户的小程序展示账号</b><br/>\r\n                                        <b>mid：厂家Id</b><br/>\r\n                                        <b>customerId：当前登陆的客户Id</b><br/>\r\n        </div>")]
        public void GetMuitlSmallAccount(string mid, string customerId)
        {
            // A fresh service object is created on every call and dropped when the method ends, so
            // no data carries over between requests through this class.
            ISmallService ws = new SmallService();
            // Charset and ContentEncoding are set before anything is written, so the text, which
            // can contain Chinese, is encoded as UTF-8 and the Content-Type header announces the
            // same charset; writing first and switching encoding afterwards would not re-encode
            // bytes already buffered.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // The service result goes into the response body unchanged; whatever format it uses is
            // what the client receives, since no ASMX serializer touches it.
            Context.Response.Write(ws.GetMuitlSmallAccount(mid, customerId));
            // On the .NET Framework, HttpResponse.End flushes the output and raises
            // ThreadAbortException to stop the request, so nothing after this line runs and the
            // ASMX pipeline never adds its own result. Wrapping this call in try/catch would catch
            // that abort exception.
            Context.Response.End();
        }

        /// <summary>
        /// The description sets out which two shops are returned depending on the account type and
        /// whether the current shop is the one first entered; all of that selection happens in the
        /// service, and this method only forwards the identifiers and the caller's position.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：我要订货/浏览店铺 返回两条浏览记录</b><br/>\r\n                                    <b>说明：1.经销商主账号时：a.经销商登陆上级店铺，返回经销商自己店铺以及最近浏览的一个店铺 </b><br/>\r\n                                    <b>b.经销商登陆自己店铺，返回经销商上级店铺以及最近浏览的一个店铺 </b><br/>\r\n                                    <b>2.其他账号登陆，a.非初次进入的店铺时，返回第一次登陆的店铺以及最近浏览的一个店铺 </b><br/>\r\n                                    <b>b.登陆初次进入的店铺时，返回最近浏览的二个店铺 </b><br/>\r\n                                    <b>mid：厂家Id</b><br/>  \r\n                                    <b>affidataId：所属ID</b><br/> \r\n                                    <b>customerId：登陆者ID</b><br/> \r\n                                    <b>wxOpenId:openid</b><br/>   \r\n                                    <b>shopId:当前店铺id</b><br/>  \r\n                                    <b>longitude：经度</b><br/>    \r\n                                    <b>latitude：纬度</b><br/>                                      \r\n        </div>")]
        public void GetTwoShopVisitList(string mid, string affidataId, string customerId, string wxOpenId, string shopId, float longitude, float latitude)
        {
            // Typed as the interface; the endpoints that type the variable as SmallService instead
            // can only be switched to ISmallService if the interface declares the member they
            // call.
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // longitude and latitude arrive as float after ASMX converts the request values; a
            // value that cannot be converted fails the request before this body runs, so the
            // service never sees a malformed coordinate.
            Context.Response.Write(ws.GetTwoShopVisitList(mid, affidataId, customerId, wxOpenId, shopId, longitude, latitude));
            Context.Response.End();
        }


        #region 小程序-财务-开店相关

        /// <summary>
        /// Checks the binding state for one customer under one manufacturer. The help text also
        /// lists applyJson, but the method takes only mid and customerId, and only those two are
        /// forwarded.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：客户是否绑定小程序店铺</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>customerId：申请人ID</b><br/> \r\n                                    <b>applyJson：申请信息Json字符串</b><br/>                                            \r\n        </div>")]
        public void CheckWxSmallShopIsOpen(string mid, string customerId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.CheckWxSmallShopIsOpen(mid, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// Passes the application JSON through as an unparsed string; validating and interpreting
        /// it is left to the service, so a malformed applyJson reaches the service as-is.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：提交扫码开店申请</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>customerId：申请人ID</b><br/> \r\n                                    <b>applyJson：申请信息Json字符串</b><br/>                                            \r\n        </div>")]
        public void SubmitWXSmallShopInfo(string mid, string customerId, string applyJson)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.SubmitWXSmallShopInfo(mid, customerId, applyJson));
            Context.Response.End();
        }

        /// <summary>
        /// Same parameters as SubmitWXSmallShopInfo but a separate service call, so the
        /// scan-to-open submission and the audited submission can follow different handling without
        /// sharing an endpoint.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：提交审核开店申请</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>customerId：申请人ID</b><br/> \r\n                                    <b>applyJson：申请信息Json字符串</b><br/>                                            \r\n        </div>")]
        public void SubmitWXSmallShopInfoApply(string mid, string customerId, string applyJson)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.SubmitWXSmallShopInfoApply(mid, customerId, applyJson));
            Context.Response.End();
        }

        /// <summary>
        /// Shares the service method with SaveWxSmallShopInfoByCuId below; this variant has no
        /// customer id of its own and always passes string.Empty in that position, so the save is
        /// keyed on mid and shopId alone.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：修改小程序店铺信息</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>shopId：店铺ID</b><br/> \r\n                                    <b>applyJson：申请信息Json字符串</b><br/>                                            \r\n        </div>")]
        public void SaveWxSmallShopInfo(string mid, string shopId, string applyJson)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // The second argument is the customer id slot; string.Empty is passed here, whereas
            // the ByCuId endpoint passes the caller's value.
            Context.Response.Write(ws.SaveWxSmallShopInfo(mid, string.Empty, shopId, applyJson));
            Context.Response.End();
        }

        /// <summary>
        /// Identical to SaveWxSmallShopInfo except that the caller's customerId is forwarded
        /// instead of an empty string; both endpoints end in the same service method.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：修改小程序店铺信息</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>shopId：店铺ID</b><br/> \r\n                                    <b>applyJson：申请信息Json字符串</b><br/>                                            \r\n        </div>")]
        public void SaveWxSmallShopInfoByCuId(string mid, string customerId, string shopId, string applyJson)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.SaveWxSmallShopInfo(mid, customerId, shopId, applyJson));
            Context.Response.End();
        }

        /// <summary>
        /// Returns the audit state of a customer's shop-opening application, read by mid and
        /// customerId without any change on this side.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取客户开店审核状态</b><br/>\r\n                                    <b>mid：厂家ID</b><br/> \r\n                                    <b>customerId：申请人</b><br/>     \r\n        </div>")]
        public void GetWxSmallInfoAuditState(string mid, string customerId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetWxSmallInfoAuditState(mid, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// Fetches the stored application data for the same mid and customerId pair used by the
        /// audit-state query above.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取客户开店申请信息</b><br/>\r\n                                    <b>mid：厂家ID</b><br/> \r\n                                    <b>customerId：申请人</b><br/>     \r\n        </div>")]
        public void GetWxSmallInfoApply(string mid, string customerId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetWxSmallInfoApply(mid, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// Deletes an application record for mid and customerId; the help text limits this to
        /// applications already approved, and that condition is not checked here, so any such rule
        /// has to live in the service.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：删除审核通过的店铺申请信息</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>customerId：申请人ID</b><br/> \r\n        </div>")]
        public void DeleteWXSmallShopInfoApply(string mid, string customerId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.DeleteWXSmallShopInfoApply(mid, customerId));
            Context.Response.End();
        }


        /// <summary>
        /// Asks the service whether the success notice for a completed shop opening should be shown
        /// to this customer; the answer is written back unchanged.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：是否显示开店成功的提示</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>customerId：申请人ID</b><br/> \r\n        </div>")]
        public void IsShowWXSmallShopInfoApplySuccessWarning(string mid, string customerId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.IsShowWXSmallShopInfoApplySuccessWarning(mid, customerId));
            Context.Response.End();
        }

        #endregion


        #region 小程序-微信支付相关

        /// <summary>
        /// Exposed as an ordinary web method, so any client that can reach the service can invoke
        /// this test routine with a manufacturer id.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：千店支付认证状态服务的测试方法</b><br/>\r\n                                    <b>mid：厂家id</b><br/>   \r\n        </div>")]
        public void AuthStateUpdateAndSendSMSTest(string mid)
        {
            // The variable is typed as the concrete SmallService, so this call resolves against
            // the class's own member rather than through ISmallService.
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.AuthStateUpdateAndSendSMSTest(mid));
            Context.Response.End();
        }

        /// <summary>
        /// Reports whether a customer's WeChat Pay application has expired; the date comparison
        /// happens in the service.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取微信支付申请是否过期</b><br/>\r\n                                    <b>mid：厂家id</b><br/>   \r\n                                    <b>customerId：申请微信支付申请的经销商客户id</b><br/>\r\n        </div>")]
        public void CheckSmallPayApplyOverdue(string mid, string customerId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.CheckSmallPayApplyOverdue(mid, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// The help text describes a 30-day window in which a renewal warning is shown; that window
        /// is computed in the service, and this method forwards only mid and customerId.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取微信支付申请过期提示</b><br/>\r\n                                    <b>接口说明：1.过期前30个自然日内始终显示顶部提示</b><br/>\r\n                                    <b>接口说明：2.过期时间＞30个自然日或已过期，则不显示续签提示</b><br/>\r\n                                    <b>mid：厂家id</b><br/>   \r\n                                    <b>customerId：申请微信支付申请的经销商客户id</b><br/>\r\n        </div>")]
        public void GetSmallPayApplyOverdueWarning(string mid, string customerId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetSmallPayApplyOverdueWarning(mid, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// Takes a single JSON string with no separate mid or customerId, so every identifier the
        /// service needs must be inside paramJson.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：提交微信支付申请资料</b><br/>\r\n                                    <b>paramJson：参数JSon字符串</b><br/>     \r\n        </div>")]
        public void SubmitWxSmallPayApply(string paramJson)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.SubmitWxSmallPayApply(paramJson));
            Context.Response.End();
        }

        /// <summary>
        /// Returns the WeChat Pay application data for one customer; pairs with
        /// SubmitWxSmallPayApply, which stores it.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取微信支付申请资料</b><br/>\r\n                                    <b>mid：厂家ID</b><br/> \r\n                                    <b>customerId：申请人资料</b><br/>     \r\n        </div>")]
        public void GetWxSmallPayApply(string mid, string customerId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetWxSmallPayApply(mid, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// One of two audit-state queries: this one calls GetWxSmallPayApplyState, while the _Pub
        /// variant below calls a separate service method. The help text distinguishes them as a
        /// data-collection-only flow and an independently deployed flow with an audit step.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取客户微信支付申请资料审核状态(旧订货帮小程序(目前使用的厂家为恒光)，仅收集资料)</b><br/>\r\n                                    <b>mid：厂家ID</b><br/> \r\n                                    <b>customerId：申请人资料</b><br/>     \r\n        </div>")]
        public void GetWxSmallPayApplyState(string mid, string customerId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetWxSmallPayApplyState(mid, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// Same inputs as GetWxSmallPayApplyState, but routed to GetWxSmallPayApplyState_Pub, so
        /// callers of the independently deployed mini-program get that method's result.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取客户微信支付申请资料审核状态(远达小程序(独立部署)，有审核流程)</b><br/>\r\n                                    <b>mid：厂家ID</b><br/> \r\n                                    <b>customerId：申请人资料</b><br/>     \r\n        </div>")]
        public void GetWxSmallPayApplyState_Pub(string mid, string customerId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetWxSmallPayApplyState_Pub(mid, customerId));
            Context.Response.End();
        }


        /// <summary>
        /// Reports whether the customer's WeChat Pay application has been paid for; the _Pub
        /// variant below exists alongside it for the other mini-program.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取客户微信支付申请的付款状态</b><br/>\r\n                                    <b>mid：厂家ID</b><br/> \r\n                                    <b>customerId：申请人资料</b><br/>     \r\n        </div>")]
        public void GetWxSmallPayPaidState(string mid, string customerId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetWxSmallPayPaidState(mid, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// Paid-state query for the independently deployed mini-program; same parameters as
        /// GetWxSmallPayPaidState, different service method.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取客户微信支付申请的付款状态(远达小程序使用)</b><br/>\r\n                                    <b>mid：厂家ID</b><br/> \r\n                                    <b>customerId：申请人资料</b><br/>     \r\n        </div>")]
        public void GetWxSmallPayPaidState_Pub(string mid, string customerId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetWxSmallPayPaidState_Pub(mid, customerId));
            Context.Response.End();
        }


        #endregion

        /// <summary>
        /// Unlike most endpoints, the first argument is named dbkey and described as a database
        /// name rather than a manufacturer id; it goes to the service under that meaning, so
        /// callers must send the database key here.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取微信小程序是否开通微信支付</b><br/>\r\n                                    <b>dbkey：数据库名</b><br/>     \r\n                                    <b>customerId：登陆的用户Id</b><br/>                                             \r\n        </div>")]
        public void GetWxSmallOpenWxPay(string dbkey, string customerId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetWxSmallOpenWxPay(dbkey, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// Asks how many nearby shops the mini-program home page should display for this
        /// manufacturer and dealer pair; the count comes from the service.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取微信小程序首页附近店铺显示个数</b><br/>\r\n                                    <b>parentManufacturesId：厂家Id</b><br/>     \r\n                                    <b>manufacturersId：厂家或经销商Id</b><br/>                                             \r\n        </div>")]
        public void GetWxSmallShopShowCount(string parentManufacturesId, string manufacturersId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetWxSmallShopShowCount(parentManufacturesId, manufacturersId));
            Context.Response.End();
        }


        /// <summary>
        /// The only method here that returns a value instead of writing to the response, so ASMX
        /// serializes it in the usual way, for example as an XML string element, unlike every other
        /// endpoint in this class.
        /// </summary>
        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }
        /// <summary>
        /// The public operation name is GetWxSmallVerType while the service method is
        /// GetWxSmallVersionType; renaming either one does not rename the other.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取小程序打包版本类型</b><br/>\r\n                                    <b>manufacturersId：厂家/经销商Id</b><br/>                                       \r\n        </div>")]
        public void GetWxSmallVerType(string manufacturersId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetWxSmallVersionType(manufacturersId));
            Context.Response.End();
        }
        /// <summary>
        /// The help text lists only manufacturersId, but the method also requires
        /// parentManufacturesId and forwards both.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取厂家公司的介绍信息</b><br/>\r\n                                    <b>manufacturersId：厂家Id</b><br/>                                         \r\n        </div>")]
        public void GetComPanyInfo(string parentManufacturesId, string manufacturersId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetComPanyInfo(parentManufacturesId, manufacturersId));
            Context.Response.End();
        }
        /// <summary>
        /// Returns one shop's information without distance; the WithDistance and New variants below
        /// add the caller's coordinates.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取某个店铺信息</b><br/>\r\n                                    <b>manufacturersId：厂家Id</b><br/>     \r\n                                    <b>shopId：店铺Id</b><br/>                                         \r\n        </div>")]
        public void GetShopInfo(string parentManufacturesId, string manufacturersId, string shopId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetShopInfo(parentManufacturesId, manufacturersId, shopId));
            Context.Response.End();
        }
        //GetShopInfoWithDistance 改版getshopinfo，包含距离
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取某个店铺信息(包含距离)</b><br/>\r\n                                    <b>manufacturersId：厂家Id</b><br/>     \r\n                                    <b>shopId：店铺Id</b><br/>                                         \r\n        </div>")]
        public void GetShopInfoWithDistance(string parentManufacturesId, string manufacturersId, string shopId, float longitude, float latitude)
        {
            // Typed as SmallService; GetShopInfoWithDistance is called on the class rather than
            // through ISmallService.
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // Passes the caller's longitude and latitude along with the shop identifiers, so the
            // service can include the distance to the shop in its result.
            Context.Response.Write(ws.GetShopInfoWithDistance(parentManufacturesId, manufacturersId, shopId, longitude, latitude));
            Context.Response.End();
          }

        /// <summary>
        /// Adds staffId to the distance lookup. It shares the service method GetShopInfoNew with
        /// GetShopInfoWithDistribution further down.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取某个店铺信息(包含距离)</b><br/>\r\n                                    <b>parentManufacturesId：厂家Id</b><br/>     \r\n                                    <b>manufacturersId：所属Id</b><br/>     \r\n                                    <b>shopId：店铺Id</b><br/>               \r\n                                    <b>staffId：员工Id</b><br/>       \r\n                                    <b>longitude：经度</b><br/>           \r\n                                    <b>latitude：维度</b><br/>                             \r\n        </div>")]
        public void GetShopInfoNew(string parentManufacturesId, string manufacturersId, string shopId, string staffId, float longitude, float latitude)
        {
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // The last argument is the distributor member id; this endpoint always sends
            // string.Empty, and GetShopInfoWithDistribution sends the caller's disMemberId to the
            // same method.
            Context.Response.Write(ws.GetShopInfoNew(parentManufacturesId, manufacturersId, shopId, staffId, longitude, latitude, string.Empty));
            Context.Response.End();
        }

        /// <summary>
        /// Parameter casing differs from the other endpoints (ParmanufacturersId); because ASMX
        /// binds arguments by name, clients must send it with exactly that spelling.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取某个店铺加盟内容信息</b><br/>\r\n                                    <b>ParmanufacturersId：厂家Id</b><br/>     \r\n                                    <b>manufacturersId：厂家或经销商Id</b><br/>                                         \r\n        </div>")]
        public void GetJoinInfo(string ParmanufacturersId, string manufacturersId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetJoinInfo(ParmanufacturersId, manufacturersId));
            Context.Response.End();
        }
        /// <summary>
        /// topShop is the number of shops nearest to the given coordinates to return, for example 5
        /// for the five closest; choosing them by distance happens in the service.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取某个厂家下店铺列表</b><br/>\r\n                                    <b>manufacturersId：厂家Id</b><br/>     \r\n                                    <b>longitude：经度</b><br/>         \r\n                                    <b>latitude：维度</b><br/>    \r\n                                    <b>topShop：离坐标最近的前多少家店铺</b><br/>                              \r\n        </div>")]
        public void GetShopList(string parentManufacturesId,string manufacturersId, float longitude, float latitude, int topShop)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetShopList(parentManufacturesId, manufacturersId, longitude, latitude, topShop));
            Context.Response.End();
        }


        /// <summary>
        /// Same inputs as GetShopList but calls GetShopListWithLogo, so the list comes from that
        /// method, which the help text says includes each shop's logo.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取某个厂家下店铺列表(带logo)</b><br/>\r\n                                    <b>manufacturersId：厂家Id</b><br/>     \r\n                                    <b>longitude：经度</b><br/>         \r\n                                    <b>latitude：维度</b><br/>    \r\n                                    <b>topShop：离坐标最近的前多少家店铺</b><br/>                              \r\n        </div>")]
        public void GetShopListWithLogo(string parentManufacturesId, string manufacturersId, float longitude, float latitude, int topShop)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetShopListWithLogo(parentManufacturesId, manufacturersId, longitude, latitude, topShop));
            Context.Response.End();
        }

        #region 店铺

        /// <summary>
        /// Covers the manufacturer's shops together with those of its dealers. isLogin is an int
        /// flag, 0 for not logged in and 1 for logged in, forwarded unchanged; other values are not
        /// checked here.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取厂家下（包括经销商）的所有门店</b><br/>\r\n                                    <b>parentManufacturesId：厂家Id</b><br/>     \r\n                                    <b>manufacturersId：所属Id</b><br/>     \r\n                                    <b>longitude：经度</b><br/>         \r\n                                    <b>latitude：维度</b><br/>    \r\n                                    <b>topShop：离坐标最近的前多少家店铺</b><br/>     \r\n                                    <b>isLogin：是否登录，0未登录，1已登录</b><br/>                              \r\n        </div>")]
        public void GetShopListAll(string parentManufacturesId, string manufacturersId, float longitude, float latitude, int topShop, int isLogin)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetShopListAll(parentManufacturesId, manufacturersId, longitude, latitude, topShop, isLogin));
            Context.Response.End();
        }

        /// <summary>
        /// Records that a shop was visited. type stays a string on the way through; the help text
        /// lists 1 for opening the app, 2 for a shared product and 3 for a mini-program code.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：添加店铺访问记录</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>cid：所属Id</b><br/>     \r\n                                    <b>accountId：登录账号Id</b><br/>     \r\n                                    <b>shopId：店铺Id</b><br/>         \r\n                                    <b>wxOpenId：wxOpenId</b><br/>    \r\n                                    <b>type：进入小程序店铺方式，1打开app,2通过分享商品，3通过小程序码</b><br/>                              \r\n        </div>")]
        public void AddShopVisitRecord(string mid, string cid, string accountId, string shopId, string wxOpenId, string type)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // The public name AddShopVisitRecord maps to the service method
            // AddWxSmallShopVisitRecord.
            Context.Response.Write(ws.AddWxSmallShopVisitRecord(mid, cid, accountId, shopId, wxOpenId, type));
            Context.Response.End();
        }

        /// <summary>
        /// pagesize comes before pageindex in the signature, the reverse of the help text's order;
        /// ASMX binds by name, so clients are unaffected, but the service call below must keep
        /// pagesize before pageindex.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取访问过的店铺列表</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>cid：所属Id</b><br/>     \r\n                                    <b>wxOpenId：wxOpenId</b><br/>     \r\n                                    <b>longitude：经度</b><br/>    \r\n                                    <b>latitude：纬度</b><br/>     \r\n                                    <b>pageindex：</b><br/>    \r\n                                    <b>pagesize：</b><br/>                              \r\n        </div>")]
        public void GetShopVisitList(string mid, string cid, string wxOpenId, float longitude, float latitude, int pagesize, int pageindex)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // accountId is always string.Empty here; GetShopVisitListNew sends the logged-in
            // account id to the same service method.
            Context.Response.Write(ws.GetWxSmallShopVisitList(mid, cid, wxOpenId, longitude, latitude, pagesize, pageindex, string.Empty));
            Context.Response.End();
        }

        /// <summary>
        /// Same as GetShopVisitList with the current account id added as the final argument to
        /// GetWxSmallShopVisitList.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取访问过的店铺列表</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>cid：所属Id</b><br/>     \r\n                                    <b>wxOpenId：wxOpenId</b><br/>     \r\n                                    <b>longitude：经度</b><br/>    \r\n                                    <b>latitude：纬度</b><br/>     \r\n                                    <b>pageindex：</b><br/>    \r\n                                    <b>pagesize：</b><br/>     \r\n                                    <b>accountId：当前登陆的账号</b><br/>                           \r\n        </div>")]
        public void GetShopVisitListNew(string mid, string cid, string wxOpenId, float longitude, float latitude, int pagesize, int pageindex, string accountId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetWxSmallShopVisitList(mid, cid, wxOpenId, longitude, latitude,pagesize,pageindex,accountId));
            Context.Response.End();
        }


        /// <summary>
        /// Looks up the shop id last used by a WeChat open id under mid and cid, so the
        /// mini-program can return the user to that shop.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：根据OpenId获取上次使用的ShopId</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>cid：所属Id</b><br/>     \r\n                                    <b>wxOpenId：wxOpenId</b><br/>                        \r\n        </div>")]
        public void GetWxSmallShopIdLatest(string mid, string cid, string wxOpenId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetWxSmallShopIdLatest(mid, cid, wxOpenId));
            Context.Response.End();
        }

        #endregion



        #region 员工客户列表


        /// <summary>
        /// orderField picks the sort key (1 binding time, 2 shop entry time, 3 order total) and
        /// orderType the direction (1 ascending, 2 descending); both are forwarded as ints with no
        /// range check here.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：员工客户列表</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>cid：所属Id</b><br/>     \r\n                                    <b>staffId：员工Id</b><br/>     \r\n                                    <b>orderField：排序字段，1绑定时间，2进店时间，3订单总额</b><br/>     \r\n                                    <b>orderType：排序方式，1升序，2降序</b><br/>      \r\n                                    <b>pagesize：pagesize</b><br/>     \r\n                                    <b>pageindex：pageindex</b><br/>                        \r\n        </div>")]
        public void GetStaffCustomerList(string mid, string cid, string staffId, int orderField, int orderType, int pagesize, int pageindex)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetStaffCustomerList(mid, cid, staffId, orderField, orderType, pagesize, pageindex));
            Context.Response.End();
        }

        /// <summary>
        /// Returns summary figures for a staff member's customers under mid and cid.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：员工客户数据汇总</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>cid：所属Id</b><br/>     \r\n                                    <b>staffId：员工Id</b><br/>                        \r\n        </div>")]
        public void GetStaffCustomerSum(string mid, string cid, string staffId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetStaffCustomerSum(mid, cid, staffId));
            Context.Response.End();
        }


        /// <summary>
        /// Returns the count of new customers for one staff member; the window in which a customer
        /// counts as new is set in the service.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取员工新增客户数量</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>cid：所属Id</b><br/>     \r\n                                    <b>staffId：员工Id</b><br/>                        \r\n        </div>")]
        public void GetStaffCustomerCount(string mid, string cid, string staffId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetStaffCustomerCount(mid, cid, staffId));
            Context.Response.End();
        }

        /// <summary>
        /// The operation is named DeleteUnBindStaff, but it calls DeleteUnBindCustomer with a
        /// customerId, so it acts on a customer entry in the staff customer list.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：员工客户列表删除已解绑的客户</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>cid：所属Id</b><br/>     \r\n                                    <b>customerId：客户Id</b><br/>                        \r\n        </div>")]
        public void DeleteUnBindStaff(string mid, string cid, string customerId)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.DeleteUnBindCustomer(mid, cid, customerId));
            Context.Response.End();
        }

        #endregion


        #region 智配分享

        /// <summary>
        /// Loads one smart-match share by id for the logged-in customer, with its products paged by
        /// pageSize and pageIndex.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：员工客户列表删除已解绑的客户</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>cid：所属Id</b><br/>     \r\n                                    <b>customerId：当前登陆的客户Id</b><br/> \r\n                                    <b>id：智配分享Id</b><br/>   \r\n                                    <b>pageSize：每页显示智配商品的数量</b><br/>  \r\n                                    <b>pageIndex：页数</b><br/>  \r\n        </div>")]
        public void GetMatchShareData(string mid, string cid, string customerId, string id, int pageSize, int pageIndex)
        {
            ISmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetMatchShareData(mid, cid, customerId, id, pageSize, pageIndex));
            Context.Response.End();
        }

        #endregion

        #region 我的页面的优惠大厅部分服务

        /// <summary>
        /// Gathers the parameters the mini-program's "mine" page needs for a logged-in customer,
        /// keyed by mid and affidataId.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取小程序我的页面需要的参数</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>affidataId：所属Id</b><br/>     \r\n                                    <b>customerId：当前登陆的用户id</b><br/>     \r\n        </div>")]
        public void GetSmallMine(string mid, string affidataId, string customerId)
        {
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetSmallMine(mid, affidataId, customerId));
            Context.Response.End();
        }
        #endregion


        #region 分销员店铺

        #region 店铺设置

        /// <summary>
        /// isOpen arrives as a bool converted by ASMX, so only true or false values reach the
        /// service; for a given distributor, true turns the dedicated shop on and false turns it
        /// off.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：设定分销员专属店铺信息开关</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>affidataId：所属Id</b><br/>     \r\n                                    <b>disMemberId：分销员Id</b><br/>     \r\n                                    <b>isOpen：true开启 false关闭</b><br/>                                  \r\n        </div>")]
        public void SettingIsOpenDistributionShop(string mid, string affidataId, string disMemberId, bool isOpen)
        {
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.SettingIsOpenDistributionShop(mid, affidataId, disMemberId, isOpen));
            Context.Response.End();
        }

        /// <summary>
        /// Reads the distributor shop settings that SettingIsOpenDistributionShop writes, for the
        /// same mid, affidataId and disMemberId.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取分销员店铺设置信息</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>affidataId：所属Id</b><br/>     \r\n                                    <b>disMemberId：分销员Id</b><br/>     \r\n        </div>")]
        public void GetDistributionShopSetting(string mid, string affidataId, string disMemberId)
        {
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetDistributionShopSetting(mid, affidataId, disMemberId));
            Context.Response.End();
        }

        /// <summary>
        /// Same lookup as GetShopInfoNew, but the caller's disMemberId is passed instead of an
        /// empty string, so the result can include that distributor's settings.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取某个店铺信息(包含距离以及分销设置信息)</b><br/>\r\n                                    <b>parentManufacturesId：厂家Id</b><br/>     \r\n                                    <b>manufacturersId：所属Id</b><br/>     \r\n                                    <b>shopId：店铺Id</b><br/>               \r\n                                    <b>staffId：员工Id</b><br/>       \r\n                                    <b>longitude：经度</b><br/>           \r\n                                    <b>latitude：维度</b><br/>   \r\n                                    <b>disMemberId：分销员Id</b><br/>                             \r\n        </div>")]
        public void GetShopInfoWithDistribution(string parentManufacturesId, string manufacturersId, string shopId, string staffId, float longitude, float latitude, string disMemberId)
        {
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetShopInfoNew(parentManufacturesId, manufacturersId, shopId, staffId, longitude, latitude, disMemberId));
            Context.Response.End();
        }
        #endregion

        /// <summary>
        /// Returns the home page data shown to a distributor; the help text calls customerId a shop
        /// id, and it is forwarded under the customerId name.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取分销员小程序首页显示信息</b><br/>\r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>affidataId：所属Id</b><br/>     \r\n                                    <b>customerId：店铺Id</b><br/>                                       \r\n        </div>")]
        public void GetDisMemberSmallHome(string mid, string affidataId, string customerId)
        {
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetDisMemberSmallHome(mid, affidataId, customerId));
            Context.Response.End();
        }
        /// <summary>
        /// Called after a join button or recruitment code is used; it returns the recruitment
        /// settings and the outcome of the application. wxinfo is not in the help text but is
        /// forwarded as the final argument.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：点击 立即加入，扫描分销招募码，扫描面对面招募码后获取分销招募设置以及判定分销申请结果</b><br/>   \r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>affidataId：所属Id</b><br/>     \r\n                                    <b>inviterId：邀请人ID（发出邀请的客户ID）</b><br/>  \r\n                                    <b>customerId：申请人id（发出邀请的客户ID）</b><br/>          \r\n                                    <b>phone：申请人的电话号码（小程序使用）</b><br/>     \r\n                                    <b>isface：是否面对面</b><br/>     \r\n        </div>")]
        public void GetSmallDisLibrarySet(string mid, string affidataId, string inviterId, string customerId, string phone, bool isface, string wxinfo)
        {
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetSmallDisLibrarySet(mid, affidataId, inviterId, customerId, phone, isface,wxinfo));
            Context.Response.End();
        }

        /// <summary>
        /// Binds the customer to the distributor whose promotion code was scanned; the binding
        /// happens in the service.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：扫描分销推广二维码成为分销客户</b><br/>   \r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>affidataId：所属Id</b><br/>     \r\n                                    <b>disMemberId：分销员id</b><br/>  \r\n                                    <b>customerId：客户id</b><br/>          \r\n        </div>")]
        public void GetSmallDisCustomer(string mid, string affidataId, string disMemberId, string customerId)
        {
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetSmallDisCustomer(mid, affidataId, disMemberId, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// Saves a distributor application: the inviter, applicant and phone arrive as separate
        /// arguments, and the form data stays packed in paramJson for the service to interpret.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：小程序提交申请分销员</b><br/>   \r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>affidataId：所属Id</b><br/>     \r\n                                    <b>paramJson: 页面提交参数</b><br/>              \r\n        </div>")]
        public void SmallSaveJoinApplicationInfo(string mid, string affidataId, string inviterId, string customerId, string phone, string paramJson)
        {
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.SmallSaveJoinApplicationInfo(mid, affidataId, inviterId, customerId, phone, paramJson));
            Context.Response.End();
        }

        /// <summary>
        /// Short form of the distributor list query; the five filters that
        /// GetDistributionMemberListByJson can supply are all sent as empty strings, so only paging
        /// narrows the result.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取员工账号/主账号下的分销员</b><br/>   \r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>customerId：当前客户ID</b><br/>     \r\n                                    <b>pageSize: </b><br/>    \r\n                                    <b>pageIndex: </b><br/>              \r\n        </div>")]
        public void GetDistributionMemberList(string mid, string customerId, int pageSize, int pageIndex)
        {
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // The empty strings fill, in order, search, beginTime, endTime, levelId and levelNum,
            // matching the arguments the JSON variant passes.
            Context.Response.Write(ws.GetDistributionMemberList(mid, customerId, pageSize, pageIndex,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty));
            Context.Response.End();
        }

        /// <summary>
        /// Parameters come packed in one JSON object instead of separate web-method arguments; the
        /// help text lists the fields that GetDistributionListParameter carries.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取员工账号/主账号下的分销员</b><br/>   \r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>customerId：当前客户ID(主账号展示账号或员工关联账号id)</b><br/>     \r\n                                    <b>pageSize: </b><br/>    \r\n                                    <b>pageIndex: </b><br/>         \r\n                                    <b>search: 搜索条件</b><br/>   \r\n                                    <b>beginTime: 搜索开始时间</b><br/>   \r\n                                    <b>endTime: 搜索结束时间</b><br/>   \r\n                                    <b>levelId: 分销级别id</b><br/>   \r\n                                    <b>levelNum: 分销层级(一级1，二级2)</b><br/>   \r\n        </div>")]
        public void GetDistributionMemberListByJson(string paramJson)
        {
            // Starts from a default-constructed parameter object, so any field missing from the
            // JSON keeps the default that class gives it.
            GetDistributionListParameter param = new GetDistributionListParameter();
            // For a null or empty paramJson the deserializer is skipped; a JSON literal null would
            // make DeserializeObject return null and cause a NullReferenceException on the
            // property reads below, and malformed JSON makes Newtonsoft throw before the service
            // is called.
            if (!string.IsNullOrEmpty(paramJson))
            {
                param = JsonConvert.DeserializeObject<GetDistributionListParameter>(paramJson);
            }
            else
            {
                // Writing an empty string adds nothing to the body, and execution does not stop
                // here: the service is still called below with the default parameter object.
                Context.Response.Write("");
            }
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            // Forwards the deserialized fields to the same service method as
            // GetDistributionMemberList, in the order mid, customerId, pageSize, pageIndex,
            // search, beginTime, endTime, levelId, levelNum.
            Context.Response.Write(ws.GetDistributionMemberList(param.mid,param.customerId, param.pageSize, param.pageIndex,param.search,param.beginTime,param.endTime,param.levelId,param.levelNum));
            Context.Response.End();
        }

        /// <summary>
        /// The help text repeats the list description, but this calls GetDistributionMemberDetail,
        /// which takes only mid and customerId and has no paging.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取员工账号/主账号下的分销员</b><br/>   \r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>customerId：当前客户ID(主账号展示账号或员工关联账号id)</b><br/>     \r\n        </div>")]
        public void GetDistributionMemberDetail(string mid, string customerId)
        {
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetDistributionMemberDetail(mid, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// Filters the distribution customer list by search text and a time range; beginTime and
        /// endTime stay strings here, so parsing and validating them is left to the service.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取员工账号/主账号下的分销客户</b><br/>   \r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>customerId：当前客户ID</b><br/>     \r\n                                    <b>pageSize: </b><br/>    \r\n                                    <b>pageIndex: </b><br/>  \r\n                                    <b>search: 搜索条件</b><br/>   \r\n                                    <b>beginTime: 搜索开始时间</b><br/>   \r\n                                    <b>endTime: 搜索结束时间</b><br/>      \r\n        </div>")]
        public void GetDistributionCustomerList(string mid, string customerId, int pageSize, int pageIndex,string search,string beginTime,string endTime)
        {
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetDistributionCustomerList(mid, customerId, pageSize, pageIndex,search,beginTime,endTime));
            Context.Response.End();
        }

        /// <summary>
        /// Returns details for one distribution customer, keyed by mid and customerId with no
        /// paging.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取分销客户详情</b><br/>   \r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>customerId：当前客户ID</b><br/>            \r\n        </div>")]
        public void GetDistributionCustomerDetail(string mid, string customerId)
        {
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetDistributionCustomerDetail(mid, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// Returns the commission level data for a manufacturer and dealer pair; a levelId from
        /// this result is the kind of value the JSON list query accepts as a filter.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                    <b>接口说明：获取分销佣金级别</b><br/>   \r\n                                    <b>mid：厂家Id</b><br/>     \r\n                                    <b>affidataId：经销商id</b><br/>     \r\n        </div>")]
        public void GetDistributionLevelData(string mid,string affidataId)
        {
            SmallService ws = new SmallService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(ws.GetDistributionLevelData(mid, affidataId));
            Context.Response.End();
        }


        #endregion

        #endregion

    }
}
