/*
 * Exposes ASMX web methods for several areas: WeChat login and binding, WeChat H5 payment and its
 * result lookups, product recommendation and browsing-footprint lists, presale and flash-sale
 * lists, custom-spec product data, and promotion-tool data such as posters, share info and visitor
 * records. Each endpoint works the same way. It builds a PayService, ProductService or AppService,
 * sets the response charset and encoding to UTF-8, writes the string the service returns straight
 * into the HTTP body, and then ends the response. No endpoint returns a value through the SOAP
 * serializer, so the client receives exactly the text the service produced. Only
 * GetProductPageSupplierList_Share does work of its own, turning one JSON parameter string into
 * the argument list it forwards.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using Newtonsoft.Json;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.BLL;
using BraveRel.Model.Json;
using ThoughtWorks.QRCode.Codec;
using System.Web.Caching;
using System.Text;
using System.Security.Cryptography;
using System.Web.Configuration;

namespace BraveRel.WebService
{
    /// <summary>
    /// WelleLixWebService 的摘要说明
    /// </summary>
    public partial class WelleLixWebService : System.Web.Services.WebService
    {
        private IAccount iAccount = new Account();
        private string skey = "KEY_HERE";

        #region 微信登陆 2017/1/9
        /// <summary>
        /// App WeChat login: all six inputs, including the client-cached user JSON in userStr, go
        /// unchanged to PayService.WeixinLogin, and its returned string becomes the whole response
        /// body.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：微信登陆(APP微信登录)</b><br/>\r\n                                        <b>mid:</b> 厂家Id   <br />\r\n                                        <b>cid:</b> 厂家或经销商Id  <br />  \r\n                                        <b>phone:</b> 手机号  <br />  \r\n                                        <b>phoneCode:</b> 验证码  <br />  \r\n                                        <b>staffId:</b> 所属业务员 <br />  \r\n                                        <b>userStr:</b> 缓存在客户端的微信用户信息\r\n        </div>")]
        public void WeixinLogin(string mid, string cid, string phone, string phoneCode, string staffId, string userStr)
        {
            // A fresh PayService is created on each call, so no state held by it carries over
            // between requests.
            PayService pl = new PayService();
            // Charset sets the declared encoding in the response header, and ContentEncoding sets
            // how the written text is turned into bytes; setting both to UTF-8 keeps the header
            // and the bytes in agreement for Chinese text in the service output.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.WeixinLogin(mid, cid, phone, phoneCode, staffId, userStr));
            // Response.End flushes what was written and stops the request, so the web-service
            // framework adds nothing after the service's text; in ASP.NET it does this by throwing
            // a ThreadAbortException, so any code placed after it in this method would not run.
            Context.Response.End();
        }
        #endregion

        #region 微信认证绑定接口 2017/1/18
        /// <summary>
        /// Older binding endpoint. It differs from WxSamllAuthorize only in the last argument it
        /// passes to PayService.WeixAuthorize.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：微信认证绑定(旧接口:旧的小程序和APP使用)</b><br/>\r\n                                        <b>mid:</b> 厂家Id   <br />\r\n                                        <b>cid:</b> 厂家或经销商Id  <br />  \r\n                                        <b>userStr:</b>认证后取得的用户信息（json格式的字符串）<br />  \r\n        </div>")]
        public void WeixAuthorize(string mid, string cid, string userStr)
        {
            PayService pl = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Passes -1 as the final argument, where WxSamllAuthorize passes 2; this constant is
            // the only thing that tells the two callers apart inside the service.
            Context.Response.Write(pl.WeixAuthorize(mid, cid, userStr, -1));
            Context.Response.End();
        }

        /// <summary>
        /// Mini-program binding endpoint. userStr is the JSON user information obtained after
        /// authorization, forwarded as a raw string without parsing here.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：小程序微信认证绑定(小程序使用)</b><br/>\r\n                                        <b>mid:</b> 厂家Id   <br />\r\n                                        <b>cid:</b> 厂家或经销商Id  <br />  \r\n                                        <b>userStr:</b>认证后取得的用户信息（json格式的字符串）<br />  \r\n        </div>")]
        public void WxSamllAuthorize(string mid, string cid, string userStr)
        {
            PayService pl = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Passes 2 as the final argument, where WeixAuthorize passes -1.
            Context.Response.Write(pl.WeixAuthorize(mid, cid, userStr, 2));
            Context.Response.End();
        }
        #endregion

        #region h5支付
        /// <summary>
        /// Starts an H5 payment. The parameters are reordered on the way to the service, so the
        /// signature here is not the service's argument order.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：h5支付</b><br/>\r\n\r\n        </div>")]
        public void GetWxH5Pay2(string orderId, string manufacturersId, string money, string appName, string pack_Name, string bundle_id, string urlscheme, string paytype)
        {
            PayService pl = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // PayService.GetWxH5Pay2 takes paytype fourth, ahead of appName, plus a trailing false
            // that this endpoint always supplies. All the arguments are strings, so a swapped
            // position would still compile; keep this order when changing either side.
            Context.Response.Write(pl.GetWxH5Pay2(orderId, manufacturersId, money, paytype, appName, pack_Name, bundle_id, urlscheme, false));
            Context.Response.End();
        }

        #endregion

        #region  h5支付订单查询 2016/11/02
        /// <summary>
        /// Queries an H5 payment by the merchant order number out_trade_no, scoped by mid. The
        /// service result is written unchanged.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：h5支付订单查询</b><br/>\r\n                                        <b>dbkey:</b> 数据库   <br />\r\n\r\n        </div>")]
        public void GetH5PayResult(string mid, string out_trade_no)
        {
            PayService pl = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.GetH5PayResult(mid, out_trade_no));
            Context.Response.End();
        }
        #endregion

        #region  获取微信支付付款记录 2017/8/19
        /// <summary>
        /// Payment-record lookup described as usable from outside. accountName and pwd are
        /// forwarded unchanged together with three order identifiers (orderNo, out_trade_no,
        /// transaction_id), and this method does no checking of its own. addProOrder and logCreate
        /// are passed through as given.
        /// </summary>
        [WebMethod(Description = "获取微信支付付款记录，可独立外部访问使用")]
        public void GetWxPayResult(string accountName, string pwd, string orderNo, string out_trade_no, string transaction_id, bool addProOrder, string logCreate)
        {
            PayService pl = new PayService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.GetWxPayResult(accountName, pwd, orderNo, out_trade_no, transaction_id, addProOrder, logCreate));
            Context.Response.End();
        }
        #endregion

        /// <summary>
        /// 推荐商品分页列表
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：推荐商品分页列表</b><br/>\r\n                                        <b>manufacturersId:</b> 厂家Id  数据类型：字符串<br />\r\n                                        <b>customerId:</b> 客户Id <br />\r\n                                        <b>productId:</b> 商品id   数据类型：字符串<br />\r\n                                        <b>pageSize:</b> 每页显示数 数据类型：字符串<br/>\r\n                                        <b>pageIndex:</b> 第几页 数据类型：字符串<br />\r\n                                        \r\n        </div>")]
        public void GetRecommandProductList(string manufacturersId, string customerId, string productId, int pageSize, int pageIndex)
        {
            // pageSize and pageIndex are ints, so the web-service binding converts them from the
            // request and a non-numeric value fails before this method runs.
            ProductService pl = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.GetRecommandProductList(manufacturersId, customerId, productId, pageSize, pageIndex));
            Context.Response.End();
        }

        /// <summary>
        /// 猜你喜欢商品列表
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：猜你喜欢商品列表</b><br/>\r\n                                        <b>manufacturersId:</b> 厂家Id  数据类型：字符串<br />\r\n                                        <b>customerId:</b> 客户Id <br />\r\n                                        <b>productId:</b> 商品id   数据类型：字符串<br />\r\n                                        <b>categoryId:</b> 分类id   数据类型：字符串<br />\r\n                                        <b>pageSize:</b> 每页显示数 数据类型：字符串<br/>\r\n                                        <b>pageIndex:</b> 第几页 数据类型：字符串<br />\r\n                                        \r\n        </div>")]
        public void GetGuessLikeProductList(string manufacturersId, string customerId, string productId, string categoryId, int pageSize, int pageIndex)
        {
            // Same call shape as GetRecommandProductList, with categoryId inserted after
            // productId.
            ProductService pl = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.GetGuessLikeProductList(manufacturersId, customerId, productId,categoryId, pageSize, pageIndex));
            Context.Response.End();
        }

        #region 我的足迹商品接口（获取、删除） 2017/1/10
        /// <summary>
        /// Paged footprint list for one customer. pagesize comes before pageindex, matching the
        /// service call.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：我的足迹-商品</b><br/>\r\n                                        <b>manufacturersId:</b> 厂家Id  数据类型：字符串<br />\r\n                                        <b>customerId:</b> 客户Id   数据类型：Guid字符串<br />\r\n                                        <b>pagesize:</b> 每页显示的条数  数据类型：字符串<br />\r\n                                        <b>pageindex:</b> 页数  数据类型：字符串<br />  \r\n        </div>")]
        public void GetProductFootmarks(string manufacturersId, string customerId, int pagesize, int pageindex)
        {
            ProductService pl = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.GetProductFootmarks(manufacturersId, customerId,pagesize,pageindex));
            Context.Response.End();
        }

        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：删除我的足迹-商品</b><br/>\r\n                                        <b>manufacturersId:</b> 厂家Id  数据类型：字符串<br />\r\n                                        <b>recordId:</b> 浏览记录Id   数据类型：长整型<br />\r\n        </div>")]
        public void DeleteProductFootmarks(string manufacturersId, string recordId)
        {
            ProductService pl = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Forwards to DeleteProductVisitRecord. recordId stays a string here, so any
            // conversion to a number happens inside the service.
            Context.Response.Write(pl.DeleteProductVisitRecord(manufacturersId,recordId));
            Context.Response.End();
        }
        #endregion
        #region 参考值：预售
        /// <summary>
        /// 验证预售可售数量
        /// </summary>
        /// <param name="dbkey">数据库连接对象</param>
        [WebMethod(Description = "验证预售可售数量")]
        public void checkSalePressQty(string dbkey, string salePressId, string customerId, string saleCount)
        {
            // The concrete ProductService is held through the IProduct interface, so only
            // interface members can be called through pl.
            IProduct pl = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // dbkey, documented as the database connection key, and saleCount are both forwarded
            // as raw strings; the quantity check and its result text come entirely from the
            // service.
            Context.Response.Write(pl.checkSalePressQty(dbkey, salePressId, customerId, saleCount));
            Context.Response.End();
        }
        #endregion

        #region 预售 start
        /// <summary>
        /// Presale list. It makes the same service call as GetSalesSecondKillProductList, except
        /// that type and state are fixed.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取预售商品列表</b><br/>\r\n                                        <b>manufacturersId:</b> 厂家Id<br />\r\n                                        <b>customerId:</b> 登陆的客户id <br />  \r\n                                        <b>where:</b> 查询条件<br />\r\n                                        <b>orderby:</b> 排序 <br />  \r\n                                        <b>pagecout:</b> 每页多少<br />\r\n                                        <b>pageindex:</b> 第几页 <br />  \r\n                                        <b>LabelId:</b> 标签 <br/>\r\n                                        <b>BrandId:</b> 品牌 <br />  \r\n        </div>")]
        public void GetSalesProductList(string manufacturersId, string customerId, string where, string orderby, int pagecout, int pageindex, string LabelId, string BrandId, bool showlist)
        {
            IProduct pl = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The last two arguments are fixed at 1 and 1. Per the description on
            // GetSalesSecondKillProductList, type 1 is presale and state 1 is started, so this
            // endpoint always asks for started presale items.
            Context.Response.Write(pl.GetSalesProductList(manufacturersId, customerId, where, orderby, pagecout, pageindex, LabelId, BrandId, showlist, 1, 1));
            Context.Response.End();
        }

        /// <summary>
        /// Presale and flash-sale list in which the caller chooses the type and state that
        /// GetSalesProductList otherwise receives as fixed values.
        /// </summary>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取预售秒杀商品列表</b><br/>\r\n                                        <b>20210311 dev01 修改：查询未开始以及已开始的预售秒杀商品</b><br/>\r\n                                        <b>manufacturersId:</b> 厂家Id<br />\r\n                                        <b>customerId:</b> 登陆的客户id <br />  \r\n                                        <b>where:</b> 查询条件<br />\r\n                                        <b>orderby:</b> 排序 <br />  \r\n                                        <b>pagecout:</b> 每页多少<br />\r\n                                        <b>pageindex:</b> 第几页 <br />  \r\n                                        <b>LabelId:</b> 标签 <br/>\r\n                                        <b>BrandId:</b> 品牌 <br />  \r\n                                        <b>type:</b> 预售类型 1：预售 3：秒杀 <br />  \r\n                                        <b>state:</b> 预售状态 0：未开始 1：已开始 <br />  \r\n                                        \r\n        </div>")]
        public void GetSalesSecondKillProductList(string manufacturersId, string customerId, string where, string orderby, int pagecout, int pageindex, string LabelId, string BrandId, bool showlist, int type, int state)
        {
            IProduct pl = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // type and state come from the caller. For example, type=3 and state=0 ask, per this
            // method's description, for flash-sale items that have not yet started.
            Context.Response.Write(pl.GetSalesProductList(manufacturersId, customerId, where, orderby, pagecout, pageindex, LabelId, BrandId, showlist, type, state));
            Context.Response.End();
        }
        #endregion

        #region 定制 start

        /// <summary>
        /// 定制规格输入时动态筛选(查询过滤 定制规格值)
        /// </summary>
        /// <param name="dbkey">数据库连接对象</param>
        /// <param name="search">快速过滤规则，模糊搜索得到推荐的匹配项</param>
        /// <param name="specNameId">定制规格id</param>
        /// <returns></returns>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：查询指定规格的定制规格值</b><br/>\r\n        </div>")]
        public void GetCustomSpecDataList(string dbkey, string search, string specNameId)
        {
            // search is the fuzzy filter used to suggest matching spec values as the user types.
            // It goes to the service with specNameId and is not trimmed or validated here.
            IProduct pl = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.GetCustomSpecDataList(dbkey, search, specNameId));
            Context.Response.End();
        }

        /// <summary>
        /// 获取产品定制信息
        /// </summary>
        /// <param name="dbkey">数据库连接对象</param>
        /// <param name="ManufacturersId">厂家id</param>
        /// <param name="pid">商品Id</param>
        /// <param name="SpecData">规格值集合</param>
        /// <param name="affid">经销商id</param>
        /// <param name="custmerId">客户id</param>
        /// <returns></returns>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：获取定制规格弹出框中的商品规格值相关数据</b><br/>\r\n        </div>")]
        public void GetCustomProductData(string dbkey, string ManufacturersId, string pid, string SpecData, string affid, string custmerId, string specNameId)
        {
            // Supplies the data for the custom-spec popup. SpecData carries the chosen spec values
            // as one string, which is forwarded without parsing.
            IProduct pl = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.GetCustomProductData(dbkey, ManufacturersId, pid, SpecData, affid, custmerId, specNameId));
            Context.Response.End();
        }

        /// <summary>
        /// 根据商品ID，获取该定制商品的所有定制规格相关数据
        /// </summary>
        /// <param name="ProductId">商品ID</param>
        /// <param name="custmerId">客户ID</param>
        /// <returns></returns>
        [WebMethod(Description = " <div> \r\n                                        <b>接口说明：根据商品ID，获取该定制商品的所有定制规格相关数据</b><br/>\r\n        </div>")]
        public void GetCustomSpecDataListByPid(string dbkey, string pid, string custmerId)
        {
            // One call returns all custom-spec data for the product pid, in the context of the
            // customer custmerId.
            IProduct pl = new ProductService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.GetCustomSpecDataListByPid(dbkey, pid, custmerId));
            Context.Response.End();
        }

        #endregion

        #region APP推广工具 start
        /// <summary>
        /// 获取推广海报背景图片
        /// </summary>
        /// <param name="mid">厂家id</param>
        /// <param name="affidataId">所属id</param>
        /// <param name="type">类型：1商品海报 2活动海报</param>
        [WebMethod(Description = "<div>\r\n            <b>接口说明：获取推广海报背景图片</b><br/>\r\n            <b>mid：厂家id</b><br/>\r\n            <b>affidataId：所属id</b><br/>\r\n            <b>type：1商品海报 2活动海报</b><br/>\r\n        </div>")]
        public void GetMaterialPosterList(string mid, string affidataId, string type)
        {
            // type is a string: "1" selects product posters and "2" selects activity posters, per
            // the description. No value is checked here; the service decides what any other value
            // yields.
            AppService pl = new AppService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.GetMaterialPosterList(mid, affidataId, type));
            Context.Response.End();
        }
        /// <summary>
        /// 获取店铺分享需要的信息
        /// </summary>
        /// <param name="mid">厂家Id</param>
        /// <param name="systemUserId">登陆者id</param>
        /// <param name="UserType">登陆类型 1厂家 2客户 3员工</param>
        [WebMethod(Description = "<div>\r\n            <b>接口说明：获取店铺分享需要的信息</b><br/>\r\n            <b>mid:</b>厂家Id<br/>\r\n            <b>systemUserId:</b>登陆者id<br/>\r\n            <b>UserType:</b>登陆类型 1厂家 2客户 3员工<br/>\r\n        </div>")]
        public void GetShareInfo(string mid, string systemUserId, string UserType)
        {
            // UserType is a string meaning 1 manufacturer, 2 customer or 3 staff, per the
            // description. Together with systemUserId, it tells the service whose shop-share
            // information to build.
            AppService pl = new AppService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.GetShareInfo(mid, systemUserId, UserType));
            Context.Response.End();
        }

        /// <summary>
        /// 获取商品列表(推广工具)  主要用于商品分享营销推广
        /// </summary>
                [WebMethod(Description = " <div> \r\n                <b>接口说明：获取商品列表(推广工具)，主要用于商品分享营销推广</b><br/>\r\n                <b>JSON参数 paraJson：{</b><br/>\r\n                <b>dbkey：获取商品列表(推广工具)，主要用于商品分享营销推广</b><br/>\r\n                <b>manufacturersId：厂家或经销商Id</b><br/>\r\n                <b>content：搜索关键词</b><br/>\r\n                <b>orderBy：排序</b><br/>\r\n                <b>pageSize：每页显示的条数</b><br/>\r\n                <b>pageIndex：页数</b><br/>\r\n                <b>categoryId：商品分类id</b><br/>\r\n                <b>labelId：商品标签</b><br/>\r\n                <b>brandId：商品品牌</b><br/>\r\n                <b>isPutaway：是否上架</b><br/>\r\n                <b>isCustomerProduct：直营=1 非直营=0</b><br/>\r\n                <b>startDate：商品创建开始时间</b><br/>\r\n                <b>endDate：商品创建结束时间</b><br/>\r\n                <b>createTimeOrder：时间排序 1升序 2降序</b><br/>\r\n                <b>isPack：true:多规格 false:单规格</b><br/>\r\n                <b>}</b><br/>                                      \r\n        </div>")]
        public void GetProductPageSupplierList_Share(string paraJson)
        {
            // Starts from a default-constructed para, so the forwarding call below always has an
            // object to read, even when paraJson is empty.
            WebServiceParaJson para = new WebServiceParaJson();
            if (!string.IsNullOrEmpty(paraJson))
            {
                // Json.NET copies JSON keys into the matching properties of para, and keys without
                // a match are ignored. A malformed string throws here, before anything is written
                // to the response.
                para = JsonConvert.DeserializeObject<WebServiceParaJson>(paraJson);
            }
            else
            {
                // Writing an empty string adds nothing to the body. Execution continues, and the
                // service is then called with para's default field values.
                Context.Response.Write("");
            }
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            ProductService pl = new ProductService();
            // A missing or empty isPack becomes "true". For example, {"isPack":""} forwards
            // "true", while {"isPack":"false"} forwards "false" unchanged.
            string ispack = string.IsNullOrEmpty(para.isPack) ? "true" : para.isPack;
            // productIdStr is forwarded as well, after the keys listed in the description. Each
            // field goes in the position the service expects, so reorder both sides together.
            Context.Response.Write(pl.GetProductPageSupplierList_Share(para.dbkey, para.manufacturersId, para.content, para.orderBy, para.pageSize, para.pageIndex, para.categoryId, para.labelId, para.brandId, para.isPutaway, para.isCustomerProduct, para.startDate, para.endDate, para.createTimeOrder, ispack, para.productIdStr));
            Context.Response.End();
        }
        [WebMethod(Description = "<div>\r\n            <b>接口说明：添加访客记录</b><br/>\r\n        </div>")]
        public void AddVisitReturnRecord(string mid, string affidataId, string customerId, string pids)
        {
            // Records a visit. pids is forwarded as one string, and the record is tied to mid,
            // affidataId and customerId.
            AppService pl = new AppService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.AddVisitReturnRecord(mid, affidataId, customerId, pids));
            Context.Response.End();
        }

        [WebMethod(Description = "<div>\r\n            <b>接口说明：获取七日内的访客记录</b><br/>\r\n        </div>")]
        public void GetVisitorRecordSevenDays(string mid, string affidataId, string content, int pageSize, int pageIndex)
        {
            // Seven-day visitor list. content is a keyword filter, and paging uses pageSize and
            // then pageIndex.
            AppService pl = new AppService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.GetVisitorRecordSevenDays(mid, affidataId, content,pageSize,pageIndex));
            Context.Response.End();
        }

        [WebMethod(Description = "<div>\r\n            <b>接口说明：访客历史记录</b><br/>\r\n        </div>")]
        public void GetVisitorHistoryRecord(string mid, string affidataId, string content, int pageSize, int pageIndex)
        {
            // History counterpart of GetVisitorRecordSevenDays, with the same parameters in the
            // same order; which time range is covered is decided by the service.
            AppService pl = new AppService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.GetVisitorHistoryRecord(mid, affidataId, content, pageSize, pageIndex));
            Context.Response.End();
        }

        [WebMethod(Description = "<div>\r\n            <b>接口说明：单个顾客的访问历史记录</b><br/>\r\n        </div>")]
        public void GetCustomerVisitProductList(string mid, string affidataId, string customerId, string date, int pageSize, int pageIndex)
        {
            // Lists one customer's visited products for date, passing pageSize before pageIndex.
            AppService pl = new AppService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.GetCustomerVisitProductList(mid, affidataId,customerId, date, pageSize, pageIndex));
            Context.Response.End();
        }

        [WebMethod(Description = "<div>\r\n            <b>接口说明：查看单个客户的历史记录</b><br/>\r\n        </div>")]
        public void GetCustomerVisitProductDailyList(string mid, string affidataId, string customerId, string seachDate, int pageIndex, int pageSize)
        {
            // pageIndex comes before pageSize here, unlike GetCustomerVisitProductList, and the
            // service receives them in this same order; swapping them at one side only would
            // silently mix up page number and page size.
            AppService pl = new AppService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.GetCustomerVisitProductDailyList(mid, affidataId, customerId, seachDate, pageIndex, pageSize));
            Context.Response.End();
        }

        /// <summary>
        /// 活动推广列表
        /// </summary>
        /// <param name="mid">厂家Id</param>
        /// <param name="affidataId">关联Id(厂家或经销商Id)</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">每页显示的数量</param>
        [WebMethod(Description = "<div>\r\n            <b>接口说明：活动推广列表</b><br/>\r\n            <b>mid:</b>厂家Id<br/>\r\n            <b>affidataId:</b>关联Id(厂家或经销商Id)<br/>\r\n            <b>pageIndex:</b>页数<br/>\r\n            <b>pageSize:</b>每页显示的数量<br/>\r\n        </div>")]
        public void GetActivityPromotionList(string mid, string affidataId, int pageIndex, int pageSize)
        {
            // Also passes pageIndex before pageSize, matching the parameter order documented for
            // this method.
            AppService pl = new AppService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(pl.GetActivityPromotionList(mid, affidataId, pageIndex, pageSize));
            Context.Response.End();
        }
        #endregion




    }
}
