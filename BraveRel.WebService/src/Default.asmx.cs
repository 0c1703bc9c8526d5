/*
 * Exposes two ASMX web services, and every method in them follows the same pass-through pattern.
 * Each one builds a service object, sets UTF-8 on the response, writes the string that object
 * returns and then ends the response. The first class covers styles, spaces, slideshows,
 * decoration cases, space images, product lists and favorites. The second covers an account-level
 * check, stock-out shipping calls that carry a sign and a timestamp, and a deposit query. Nothing
 * is shared between methods or calls, since each request builds its own service instance. Because
 * the methods return void, the client receives only the text written to the response.
 */
using System.Text;
using System.Net.Mail;
using System.Web;
using System.Web.Services;
using System.Data.SqlClient;
using System.Web.Script.Serialization;
using System.Security;

using System.Drawing.Imaging;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using ThoughtWorks.QRCode.Codec;

namespace BraveRel.WebService
{
    /// <summary>
    /// WelleLixLifehouseWebService 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WelleLixLifehouseWebService : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns the style list by passing all three arguments unchanged to
        /// LifehouseService.GetStyleList. The Description HTML appears only on the ASMX help page
        /// and does not affect how the method runs. ASMX binds manufacturersId, quarazoDataId and
        /// isSupplier from the request by name, so renaming a parameter breaks existing callers.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：风格列表</b><br/>\r\n" +
                          "                                        <b>manufacturersId:</b> 厂家Id  <br />\r\n" +
                          "                                        <b>quarazoDataId:</b> 所属Id  <br />\r\n" +
                          "                                        <b>isSupplier:</b> 是否供货端（true/false）  <br />\r\n" +
                          "        </div>")]
        public void GetStyleList(string manufacturersId, string quarazoDataId, bool isSupplier)
        {
            // A fresh service per request means no state carries over between calls or between the
            // methods of this class.
            LifehouseService service = new LifehouseService();
            // Charset sets the charset named in the Content-Type header, so clients decode the
            // text as UTF-8.
            Context.Response.Charset = "utf-8";
            // ContentEncoding controls how the written string is turned into bytes, so it must be
            // set before Write. Without it, Chinese text could be encoded differently from what
            // the header declares.
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The service's string is written as-is. This layer adds no wrapper or status code, so
            // errors show up only as whatever text the service returns.
            Context.Response.Write(service.GetStyleList(manufacturersId, quarazoDataId, isSupplier));
            // Response.End flushes the output and stops the request, which in ASP.NET raises
            // ThreadAbortException. A catch-all wrapped around these lines would catch that
            // exception, so any added try block must let it pass.
            Context.Response.End();
        }

        /// <summary>
        /// Same shape as GetStyleList, but forwards to GetSpaceList. isSupplier reaches the service
        /// untouched, so its meaning for supplier-side versus other callers lives entirely in the
        /// service.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：空间列表</b><br/>\r\n" +
                          "                                        <b>manufacturersId:</b> 厂家Id  <br />\r\n" +
                          "                                        <b>quarazoDataId:</b> 所属Id  <br />\r\n" +
                          "                                        <b>isSupplier:</b> 是否供货端（true/false）  <br />\r\n" +
                          "        </div>")]
        public void GetSpaceList(string manufacturersId, string quarazoDataId, bool isSupplier)
        {
            LifehouseService service = new LifehouseService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Whatever text GetSpaceList returns, including any error text it produces, becomes
            // the whole response body.
            Context.Response.Write(service.GetSpaceList(manufacturersId, quarazoDataId, isSupplier));
            Context.Response.End();
        }

        /// <summary>
        /// Slideshow list for a manufacturer and owner id. Unlike the style and space lists, it
        /// takes no isSupplier flag.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：轮播列表</b><br/>\r\n" +
                          "                                        <b>manufacturersId:</b> 厂家Id  <br />\r\n" +
                          "                                        <b>quarazoDataId:</b> 所属Id  <br />\r\n" +
                          "        </div>")]
        public void GetLifeSlideShowList(string manufacturersId, string quarazoDataId)
        {
            LifehouseService service = new LifehouseService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Both ids go through unchecked, so an empty or missing value is handled, or not, by
            // the service.
            Context.Response.Write(service.GetLifeSlideShowList(manufacturersId, quarazoDataId));
            Context.Response.End();
        }

        /// <summary>
        /// Slideshow detail for one id. manufacturersId is forwarded along with the id, so both are
        /// needed to reach the record.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：轮播图详情</b><br/>\r\n" +
                          "                                        <b>manufacturersId:</b> 厂家Id  <br />\r\n" +
                          "                                        <b>id:</b> 轮播图Id  <br />\r\n" +
                          "        </div>")]
        public void GetLifeSlideShowInfo(string manufacturersId, string id)
        {
            LifehouseService service = new LifehouseService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetLifeSlideShowInfo(manufacturersId, id));
            Context.Response.End();
        }

        /// <summary>
        /// Public decoration-case list. It calls the same service method as GetLifeDecorateListCus
        /// but always supplies an empty customerId.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：装修案例列表</b><br/>\r\n" +
                          "                                        <b>manufacturersId:</b> 厂家Id  <br />\r\n" +
                          "                                        <b>quarazoDataId:</b> 所属Id  <br />\r\n" +
                          "                                        <b>styleId:</b> 风格  <br />\r\n" +
                          "                                        <b>spaceId:</b> 空间  <br />\r\n" +
                          "                                        <b>pageIndex:</b> 页索引  <br />\r\n" +
                          "                                        <b>pageSize:</b> 每页数量  <br />\r\n" +
                          "        </div>")]
        public void GetLifeDecorateList(string manufacturersId, string quarazoDataId, string styleId, string spaceId, int pageIndex, int pageSize)
        {
            LifehouseService service = new LifehouseService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The empty string fills the customerId slot. For example, styleId "s1", spaceId "p2",
            // pageIndex 1 and pageSize 10 reach the service as (mid, qid, "", "s1", "p2", 1, 10).
            Context.Response.Write(service.GetLifeDecorateList(manufacturersId, quarazoDataId, "", styleId, spaceId, pageIndex, pageSize));
            Context.Response.End();
        }

        /// <summary>
        /// Customer-aware version of the decoration-case list, for the same filters and paging. It
        /// differs from GetLifeDecorateList only in forwarding the caller's customerId.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：装修案例列表</b><br/>\r\n" +
                          "                                        <b>manufacturersId:</b> 厂家Id  <br />\r\n" +
                          "                                        <b>quarazoDataId:</b> 所属Id  <br />\r\n" +
                          "                                        <b>customerId:</b> 客户Id  <br />\r\n" +
                          "                                        <b>styleId:</b> 风格  <br />\r\n" +
                          "                                        <b>spaceId:</b> 空间  <br />\r\n" +
                          "                                        <b>pageIndex:</b> 页索引  <br />\r\n" +
                          "                                        <b>pageSize:</b> 每页数量  <br />\r\n" +
                          "        </div>")]
        public void GetLifeDecorateListCus(string manufacturersId, string quarazoDataId, string customerId, string styleId, string spaceId, int pageIndex, int pageSize)
        {
            LifehouseService service = new LifehouseService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // pageIndex and pageSize are forwarded without range checks, so zero or negative
            // values reach the service as sent.
            Context.Response.Write(service.GetLifeDecorateList(manufacturersId, quarazoDataId, customerId, styleId, spaceId, pageIndex, pageSize));
            Context.Response.End();
        }

        /// <summary>
        /// Decoration-case detail. Per the description, source is 1 for the APP and 2 for the mini
        /// program, but any other integer is forwarded unchecked.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：装修案例详情</b><br/>\r\n" +
                          "                                        <b>manufacturersId:</b> 厂家Id  <br />\r\n" +
                          "                                        <b>customerId:</b> 客户Id  <br />\r\n" +
                          "                                        <b>id:</b> 装修案例Id  <br />\r\n" +
                          "                                        <b>source:</b> 来源：1APP,2小程序  <br />\r\n" +
                          "        </div>")]
        public void GetLifeDecorateInfo(string manufacturersId, string customerId, string id, int source)
        {
            LifehouseService service = new LifehouseService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The argument order here is manufacturersId, customerId, id, source, which is the
            // same order as the web method's parameters.
            Context.Response.Write(service.GetLifeDecorateInfo(manufacturersId,customerId, id, source));
            Context.Response.End();
        }

        /// <summary>
        /// Paged list of space images within one decoration case, scoped by manufacturer, owner and
        /// customer ids.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：空间图片列表</b><br/>\r\n" +
                          "                                        <b>manufacturersId:</b> 厂家Id  <br />\r\n" +
                          "                                        <b>quarazoDataId:</b> 所属Id  <br />\r\n" +
                          "                                        <b>customerId:</b> 客户Id  <br />\r\n" +
                          "                                        <b>decorateId:</b> 装修案例Id  <br />\r\n" +
                          "                                        <b>pageIndex:</b> 页码  <br />\r\n" +
                          "                                        <b>pageSize:</b> 每页记录数  <br />\r\n" +
                          "        </div>")]
        public void GetLifeDecorateSpaceImageList(string manufacturersId, string quarazoDataId, string customerId, string decorateId, int pageIndex, int pageSize)
        {
            LifehouseService service = new LifehouseService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Parameters are forwarded in their declared order with no paging defaults applied
            // here.
            Context.Response.Write(service.GetLifeDecorateSpaceImageList(manufacturersId, quarazoDataId, customerId, decorateId, pageIndex, pageSize));
            Context.Response.End();
        }

        /// <summary>
        /// Detail for a single space image. The customerId is forwarded as well, so the service
        /// sees who is asking.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：空间图片详情</b><br/>\r\n" +
                          "                                        <b>manufacturersId:</b> 厂家Id  <br />\r\n" +
                          "                                        <b>quarazoDataId:</b> 所属Id  <br />\r\n" +
                          "                                        <b>customerId:</b> 客户Id  <br />\r\n" +
                          "                                        <b>imageId:</b> 空间图片Id  <br />\r\n" +
                          "        </div>")]
        public void GetLifeDecorateSpaceImageInfo(string manufacturersId, string quarazoDataId, string customerId, string imageId)
        {
            LifehouseService service = new LifehouseService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetLifeDecorateSpaceImageInfo(manufacturersId, quarazoDataId, customerId, imageId));
            Context.Response.End();
        }

        /// <summary>
        /// Product list attached to one decoration case, forwarded with the same four ids the
        /// caller supplies.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：商品清单</b><br/>\r\n" +
                          "                                        <b>manufacturersId:</b> 厂家Id  <br />\r\n" +
                          "                                        <b>quarazoDataId:</b> 所属Id  <br />\r\n" +
                          "                                        <b>customerId:</b> 客户Id  <br />\r\n" +
                          "                                        <b>decorateId:</b> 装修案例Id  <br />\r\n" +
                          "        </div>")]
        public void GetLifeDecorateProductList(string manufacturersId, string quarazoDataId, string customerId, string decorateId)
        {
            LifehouseService service = new LifehouseService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetLifeDecorateProductList(manufacturersId, quarazoDataId, customerId, decorateId));
            Context.Response.End();
        }

        /// <summary>
        /// Adds a favorite. Per the description, type 1 means a decoration case and 2 means a
        /// product, and itemId should match that type. Neither value is validated here.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：添加收藏</b><br/>\r\n" +
                          "                                        <b>manufacturersId:</b> 厂家Id  <br />\r\n" +
                          "                                        <b>quarazoDataId:</b> 所属Id  <br />\r\n" +
                          "                                        <b>customerId:</b> 客户Id  <br />\r\n" +
                          "                                        <b>itemId:</b> 数据Id  <br />\r\n" +
                          "                                        <b>type:</b> 类型：1装修案例，2商品  <br />\r\n" +
                          "        </div>")]
        public void AddFacorites(string manufacturersId, string quarazoDataId, string customerId, string itemId, int type)
        {
            LifehouseService service = new LifehouseService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Any duplicate-favorite or unknown-type handling happens inside the service, because
            // the call is forwarded unchanged.
            Context.Response.Write(service.AddFacorites(manufacturersId, quarazoDataId, customerId, itemId, type));
            Context.Response.End();
        }

        /// <summary>
        /// Cancels a favorite by its own favorite id rather than by item id. That favorite id is
        /// presumably the one AddFacorites or the favorite lists expose.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：取消收藏</b><br/>\r\n" +
                          "                                        <b>manufacturersId:</b> 厂家Id  <br />\r\n" +
                          "                                        <b>facId:</b> 收藏Id  <br />\r\n" +
                          "        </div>")]
        public void CancelFacorites(string manufacturersId, string facId)
        {
            LifehouseService service = new LifehouseService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.CancelFacorites(manufacturersId, facId));
            Context.Response.End();
        }

        /// <summary>
        /// Paged product favorites for one customer. Unlike most Lifehouse calls, it takes no
        /// quarazoDataId.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：商品收藏列表</b><br/>\r\n" +
                          "                                        <b>manufacturersId:</b> 厂家Id  <br />\r\n" +
                          "                                        <b>customerId:</b> 客户Id  <br />\r\n" +
                          "                                        <b>pageIndex:</b> 页码  <br />\r\n" +
                          "                                        <b>pageSize:</b> 每页记录数  <br />\r\n" +
                          "        </div>")]
        public void GetFacoritesProductList(string manufacturersId, string customerId, int pageIndex, int pageSize)
        {
            LifehouseService service = new LifehouseService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetFacoritesProductList(manufacturersId, customerId, pageIndex, pageSize));
            Context.Response.End();
        }

        /// <summary>
        /// Paged decoration-case favorites for one customer. It mirrors GetFacoritesProductList,
        /// but calls the decorate variant of the service method.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：生活案例收藏列表</b><br/>\r\n" +
                          "                                        <b>manufacturersId:</b> 厂家Id  <br />\r\n" +
                          "                                        <b>customerId:</b> 客户Id  <br />\r\n" +
                          "                                        <b>pageIndex:</b> 页码  <br />\r\n" +
                          "                                        <b>pageSize:</b> 每页记录数  <br />\r\n" +
                          "        </div>")]
        public void GetFacoritesDecorateList(string manufacturersId, string customerId, int pageIndex, int pageSize)
        {
            LifehouseService service = new LifehouseService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(service.GetFacoritesDecorateList(manufacturersId, customerId, pageIndex, pageSize));
            Context.Response.End();
        }

    }

    /// <summary>
    /// WelleLixForeignWebService 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WelleLixForeignWebService : System.Web.Services.WebService
    {

        /// <summary>
        /// Checks whether the account tied to a phone number is a level-three account. The caller
        /// supplies only the phone number, and the other arguments are fixed in code.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：检查手机号对应帐号是否三级帐号</b><br/>\r\n" +
                          "                                        <b>phone:</b> 手机号  <br />\r\n" +
                          "        </div>")]
        public void IsLevelAccount(string phone)
        {
            // The service is used through the IAccount interface, but it is still constructed
            // directly here, one instance per call.
            IAccount service = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The first argument is a fixed string and the last is the fixed level 3, which
            // matches the 三级 (level three) check named in the description. Changing either one
            // changes the check for every caller.
            Context.Response.Write(service.IsLevelAccount("WelleLixDB_lorvetec", phone, 3));
            Context.Response.End();
        }


        /// <summary>
        /// 订单出库发货处理
        /// </summary>
        /// <param name="mid">厂家id</param>
        /// <param name="jsonData">出库单抬头跟明细数据</param>
        /// <param name="sign">签名值</param>
        /// <param name="timestamp">时间戳</param>
        /// <returns>json格式</returns>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：订单出库发货处理(该接口只执行订单的出库发货)</b><br/> \r\n" +
                          "                                        <b>mid: 厂家id <br/>                                      \r\n" +
                          "                                        <b>jsonData:</b> 出库单抬头跟明细数据 <br />  \r\n" +
                          "                                        <b>sign:</b> 签名值 <br />  \r\n" +
                          "                                        <b>timestamp:</b> 时间戳<br />  \r\n" +
                          "                                       \r\n" +
                          "        </div>")]
        public void OutStock(string mid, string jsonData, string sign, long timestamp)
        {
            // Stock-out and shipping only, per the description. mid, jsonData, sign and timestamp
            // are all forwarded, so any signature or timestamp check is done by OpenService.
            OpenService service = new OpenService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // This is the four-argument OutStock overload. OutStockNew uses a longer overload of
            // the same name.
            Context.Response.Write(service.OutStock(mid, jsonData, sign, timestamp));
            Context.Response.End();
        }


        /// <summary>
        /// 订单出库发货处理
        /// </summary>
        /// <param name="mid">厂家id</param>
        /// <param name="jsonData">出库单抬头跟明细数据</param>
        /// <param name="sign">签名值</param>
        /// <param name="timestamp">时间戳</param>
        /// <param name="isReducInventory">出库发货时，是否允许重新扣库存</param>
        /// <param name="isChangeOrderState">出库时，是否允许更改订单状态后在进行出库发货</param>
        /// <param name="isAddProceedsData">出库时，是否添加付款记录</param>
        /// <returns>json格式</returns>
        [WebMethod(Description = " <div> \r\n" +
                         "                                        <b>接口说明：订单出库发货处理(该接口只执行订单的出库发货)</b><br/> \r\n" +
                         "                                        <b>mid: 厂家id <br/>                                      \r\n" +
                         "                                        <b>jsonData:</b> 出库单抬头跟明细数据 <br />  \r\n" +
                         "                                        <b>sign:</b> 签名值 <br />  \r\n" +
                         "                                        <b>timestamp:</b> 时间戳<br />  \r\n" +
                         "                                        <b>isReducInventory:</b> 出库发货时，是否允许重新扣库存<br />  \r\n" +
                         "                                        <b>isChangeOrderState:</b>出库时，是否允许更改订单状态后在进行出库发货< <br />  \r\n" +
                         "                                        <b>isAddProceedsData:</b>出库时，是否添加付款记录<br />  \r\n" +
                         "                                       \r\n" +
                         "        </div>")]
        public void OutStockNew(string mid, string jsonData, string sign, long timestamp,bool isReducInventory,bool isChangeOrderState,bool isAddProceedsData)
        {
            // The three flags let the caller choose whether inventory is deducted again, whether
            // the order state may be changed before shipping and whether a payment record is
            // added.
            OpenService service = new OpenService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The three flags pass through in their declared order, and a fixed true is appended
            // as the final argument. Swapping any of the flags changes stock, order-state and
            // payment behavior.
            Context.Response.Write(service.OutStock(mid, jsonData, sign, timestamp,isReducInventory,isChangeOrderState,isAddProceedsData,true));
            Context.Response.End();
        }


        /// <summary>
        /// Stock-out and shipping that also generates payment records from the order details, per
        /// the description. It takes the same four arguments as OutStock.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：订单出库发货处理(该接口执行订单的出库发货，并根据订单明细生成付款记录)</b><br/> \r\n" +
                          "                                        <b>mid: 厂家id <br/>                                      \r\n" +
                          "                                        <b>jsonData:</b> 出库单抬头跟明细数据 <br />  \r\n" +
                          "                                        <b>sign:</b> 签名值 <br />  \r\n" +
                          "                                        <b>timestamp:</b> 时间戳<br />  \r\n" +
                          "                                       \r\n" +
                          "        </div>")]
        public void OutStock_OrderDetailPayment(string mid, string jsonData, string sign, long timestamp)
        {
            OpenService service = new OpenService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The call goes to a separate service method rather than to an OutStock overload with
            // a flag, so the payment logic is chosen by which endpoint the caller hits.
            Context.Response.Write(service.OutStock_OrderDetailPayment(mid, jsonData, sign, timestamp));
            Context.Response.End();
        }

        /// <summary>
        /// Queries customer prepaid deposits. Per the description, an empty customerCode returns
        /// every customer and a non-empty one returns a single customer. Note that this method
        /// takes timestamp before sign, the reverse of the OutStock methods.
        /// </summary>
        [WebMethod(Description = " <div> \r\n" +
                          "                                        <b>接口说明：查询客户预存款</b><br/> \r\n" +
                          "                                        <b>manuCode: 厂家编码 <br/>\r\n" +
                          "                                        <b>customerCode:</b> 客户编码，为空时，查所有客户；不为空，查询指定客户 <br />\r\n" +
                          "                                        <b>timestamp:</b> 时间戳<br />\r\n" +
                          "                                        <b>sign:</b> 签名值 <br />\r\n" +
                          "        </div>")]
        public void GetDepositList(string manuCode, string customerCode, long timestamp,string sign)
        {
            OpenService service = new OpenService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The arguments keep the web method's order (manuCode, customerCode, timestamp, sign),
            // followed by a fixed true. No parameter is reordered between the request and the
            // service.
            Context.Response.Write(service.GetDepositList(manuCode, customerCode, timestamp, sign,true));
            Context.Response.End();
        }
    }
}
