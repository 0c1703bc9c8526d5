/*
 * Exposes shopping-cart operations as ASMX web methods: listing the cart and the
 * order-confirmation list, repricing, unit and selection changes, quantity limit checks, adding,
 * deleting and reordering items, gift lists, sorting and live-session push. Each method sets UTF-8
 * on the response, writes the string returned by one business-layer call, and ends the response,
 * so the caller gets that raw string as the whole body. Most calls go through the shared ishopCart
 * field, and a few create a ShoppingCartService of their own. Several operations come in three
 * forms. The plain form passes false for two trailing flags, the "Su" form passes true, and the
 * JSON form deserializes a model from paramJson and takes the flags from it. The only state is the
 * ishopCart field, so the calls need no particular order.
 */
using System;
using System.ComponentModel.Design;
using System.Text;
using System.Web;
using System.Web.Services;
using LitJson;
using Newtonsoft.Json;
using ThoughtWorks.QRCode.Codec;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.WebService
{
    /// <summary>
    /// UDenwebCartService 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class UDenwebCartService : System.Web.Services.WebService
    {
        /// <summary>
        /// The constructor does nothing itself; the ishopCart field initializer below runs each
        /// time an instance is constructed.
        /// </summary>
        public UDenwebCartService()
        {
        }
        /// <summary>
        /// Business-layer object shared by most web methods of this instance. It is typed as the
        /// IShoppCart interface but always built as a ShoppingCartService. SendCartWebSocket,
        /// GetGiftList, updateSort, ResultOrderPromotion, InsertUpdateCartCount, BatchAddCartLife
        /// and BatchAddCartMatch do not use it and create their own ShoppingCartService instead.
        /// </summary>
        IShoppCart ishopCart = new ShoppingCartService();

        #region 直播推送消息

        /// <summary>
        /// 发送直播推送消息
        /// </summary>
        /// <param name="mid">厂家Id</param>
        /// <param name="affidataId">厂家或经销商Id</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="liveId">直播Id</param>
        /// <param name="pid">商品ID</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：发送直播推送消息(前往购物车，立即购买)</b><br/>
                                        <b>mid:</b> 厂家Id   <br />
                                        <b>affidataId:</b> 厂家或经销商Id   <br />
                                        <b>customerId:</b> 客户Id  <br />  
                                        <b>liveId:</b> 直播Id  <br />  
                                        <b>pid:</b> 商品Id  <br />  
        </div>")]

        public void SendCartWebSocket(string mid, string affidataId, string customerId, string liveId, string pid)
        {
            // Calls the concrete ShoppingCartService rather than the ishopCart field. The five
            // identifiers are forwarded unchanged and in parameter order, with no check here that
            // any of them is present.
            ShoppingCartService bll = new ShoppingCartService();
            // Charset and ContentEncoding are set before writing, so the body and the charset in
            // the Content-Type header both use UTF-8 for the Chinese text the business layer may
            // return.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The returned string becomes the entire response body; this method adds no wrapper,
            // status code or error handling of its own.
            Context.Response.Write(bll.SendCartWebSocket(mid, affidataId, customerId, liveId, pid));
            // Response.End stops the request here, so the web service framework appends no SOAP or
            // XML envelope after the raw string. In ASP.NET it does this by aborting the request
            // thread, so any code placed after it in this method would not run.
            Context.Response.End();
        }

        #endregion

        #region 获取促销赠品列表
        /// <summary>
        /// 获取对应促销赠品列表
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取对应促销赠品列表</b><br/>
                                         
        </div>")]

        public void GetGiftList(string dbkey, string gifts)
        {
            // Creates its own ShoppingCartService. The gifts string is forwarded as received, and
            // its format is left to GetGiftList.
            ShoppingCartService bll = new ShoppingCartService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The gift list text is written as-is, after the UTF-8 settings above have taken
            // effect.
            Context.Response.Write(bll.GetGiftList(dbkey, gifts));
            Context.Response.End();
        }
        #endregion

        #region 更新排序
        /// <summary>
        /// 更新排序
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="jsonstr">列表对象</param>
        /// <param name="oldjsonstr">旧的列表对象</param>
        /// <param name="orderby">排序</param>
        /// <param name="ordertype">排序</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：更新排序</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>jsonStr:</b> 列表对象  <br />  
                                        <b>orderby: 排序</b>
                                        <b>ordertype: 排序</b>
        </div>")]
        public void updateSort(string dbkey, string jsonStr, string oldjsonstr, string orderby, string ordertype)
        {
            // jsonStr carries the new list and oldjsonstr the previous one. Both strings, together
            // with orderby and ordertype, are forwarded unchanged in parameter order to the
            // concrete service.
            ShoppingCartService bll = new ShoppingCartService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(bll.updateSort(dbkey, jsonStr, oldjsonstr, orderby, ordertype));
            Context.Response.End();
        }
        #endregion

        #region 获取购物车列表信息  代下单[立即预定或立即购买]
        /// <summary>
        ///获取购物车列表信息（立即预定或立即购买页面使用） 条件不能为空
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="type">数据业务标识：cart 购物车商品列表，Confimorder 提交订单商品列表</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取购物车列表信息（立即预定或立即购买页面使用） 条件不能为空</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerId:</b> 客户Id  <br />  
                                        <b>type: 数据业务标识：cart 购物车商品列表，Confimorder 提交订单商品列表<br />
                                        <b>selectJsonData: 赠品数据<br/>
                                        <b>bugNowJsonData: 立即购买以及立即预定时提交的商品明细</b>
                                        <b>IsSeachNoStartSalesPresell:是否查询秒杀商品以及未开始的预售商品</b>
        </div>")]
        public void GetCartHtmlListWithBugNow(string dbkey, string customerId, string type, string selectJsonData, string bugNowJsonData)
        {
            // Same pipeline as GetCartHtmlListByJson, but the two trailing flags of GetCartList
            // are fixed at false instead of coming from the request.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // GetCartList takes its arguments in this order: dbkey, customerId, type,
            // selectJsonData, bugNowJsonData, then the slot the JSON form fills from isMancOrder,
            // then the slot it fills from IsSeachNoStartSalesPresell.
            Context.Response.Write(ishopCart.GetCartList(dbkey, customerId, type, selectJsonData, bugNowJsonData, false, false));
            Context.Response.End();
        }


        /// <summary>
        /// JSON form of the buy-now cart list. paramJson is deserialized into a CartList, and that
        /// model's members supply every GetCartList argument, including the two flags that the
        /// fixed-parameter forms hard-code. For example, a body giving only dbkey, customerId, type
        /// and isMancOrder leaves selectJsonData, bugNowJsonData and IsSeachNoStartSalesPresell at
        /// whatever CartList starts with.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取购物车列表信息（立即预定或立即购买页面使用） 条件不能为空</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerId:</b> 客户Id  <br />  
                                        <b>type: 数据业务标识：cart 购物车商品列表，Confimorder 提交订单商品列表<br />
                                        <b>selectJsonData: 赠品数据<br/>
                                        <b>bugNowJsonData: 立即购买以及立即预定时提交的商品明细</b>
                                        <b>isMancOrder: 是否供货端代下单</b>
                                        <b>IsSeachNoStartSalesPresell:是否查询秒杀商品以及未开始的预售商品</b>
        </div>")]
        public void GetCartHtmlListByJson(string paramJson)
        {
            // Default model, which is kept when paramJson is null or empty; its unset members then
            // flow straight into GetCartList.
            CartList cartList = new CartList();
            if (!string.IsNullOrEmpty(paramJson))
            {
                // Newtonsoft.Json matches JSON property names to CartList members, and members
                // absent from the JSON keep their defaults. Malformed JSON throws here, before
                // anything is written.
                cartList = JsonConvert.DeserializeObject<CartList>(paramJson);
            }
            else
            {
                // Writing an empty string adds nothing to the body. Execution falls through to the
                // GetCartList call below with the default CartList rather than returning.
                Context.Response.Write("");
            }
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Unlike GetCartHtmlListWithBugNow and GetCartHtmlList, both trailing flags here come
            // from the request model.
            Context.Response.Write(ishopCart.GetCartList(cartList.dbkey, cartList.customerId, cartList.type, cartList.selectJsonData, cartList.bugNowJsonData, cartList.isMancOrder, cartList.IsSeachNoStartSalesPresell));
            Context.Response.End();
        }
        #endregion

        #region 获取购物车列表信息 
        /// <summary>
        ///获取购物车列表信息 条件不能为空
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="type">数据业务标识：cart 购物车商品列表，Confimorder 提交订单商品列表</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取购物车列表信息 条件不能为空</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerId:</b> 客户Id  <br />  
                                        <b>type: 数据业务标识：cart 购物车商品列表，Confimorder 提交订单商品列表</b>
        </div>")]
        public void GetCartHtmlList(string dbkey, string customerId, string type, string selectJsonData)
        {
            // The same selectJsonData value is passed as both the fourth and the fifth argument of
            // GetCartList. The slot that GetCartHtmlListWithBugNow fills from bugNowJsonData
            // therefore receives the selection data here, and both flags are false.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ishopCart.GetCartList(dbkey, customerId, type, selectJsonData, selectJsonData, false, false));
            Context.Response.End();
        }

        /// <summary>
        /// 获取购物车列表信息
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="type">数据业务标识：cart 购物车商品列表，Confimorder 提交订单商品列表</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取购物车列表信息 条件不能为空</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerId:</b> 客户Id  <br />  
                                        <b>type: 数据业务标识：cart 购物车商品列表，Confimorder 提交订单商品列表</b>
        </div>")]
        public void GetSuCartHtmlList(string dbkey, string customerId, string type, string selectJsonData)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Differs from GetCartHtmlList only in passing true for both trailing flags, the
            // setting that every "Su" method in this class uses.
            Context.Response.Write(ishopCart.GetCartList(dbkey, customerId, type, selectJsonData, selectJsonData, true, true));
            Context.Response.End();
        }

        /// <summary>
        /// 获取购物车商品条目
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="cartid">文单详细表Id集合字符串</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取购物车列表信息 条件不能为空</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerId:</b> 客户Id  <br />  
                                        <b>cartid:</b> 购物车id    <br />  
        </div>")]
        public void GetCartItem(string dbkey, string cartid)
        {
            // cartid is forwarded as one string; its summary describes it as a collection of ids,
            // and any splitting is left to GetCartItem.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ishopCart.GetCartItem(dbkey, cartid));
            Context.Response.End();
        }
        #endregion

        #region 获取订单确认列表信息
        /// <summary>
        /// 获取订单确认列表信息 代下单[从下单页面提交改变商品数量时使用getsushoppcart接口]
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="type">数据业务标识：cart 购物车商品列表，Confimorder 提交订单商品列表</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取购物车列表信息 条件不能为空</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerId:</b> 客户Id  <br />  
                                        <b>type: 数据业务标识：cart 购物车商品列表，Confimorder 提交订单商品列表</b>
        </div>")]
        public void GetConfirmOrderList(string dbkey, string customerId, string type, string selectJsonData, string conPonid)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // conPonid, described as the coupon id in the JSON form, follows the repeated
            // selectJsonData. The last argument is fixed at false, where GetConfirmOrderListByJson
            // passes IsSeachNoStartSalesPresell.
            Context.Response.Write(ishopCart.GetConfirmOrderList(dbkey, customerId, type, selectJsonData, selectJsonData, conPonid, false));
            Context.Response.End();
        }

        /// <summary>
        ///获取购物车列表信息（立即预定或立即购买页面使用） 条件不能为空
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="type">数据业务标识：cart 购物车商品列表，Confimorder 提交订单商品列表</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取购物车列表信息（立即预定或立即购买页面使用） 条件不能为空</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerId:</b> 客户Id  <br />  
                                        <b>type: 数据业务标识：cart 购物车商品列表，Confimorder 提交订单商品列表<br />
                                        <b>selectJsonData: 赠品数据<br/>
                                        <b>bugNowJsonData: 立即购买以及立即预定时提交的商品明细</b>
                                        <b>conPonid: 优惠劵id</b>
                                        <b>IsSeachNoStartSalesPresell:是否查询秒杀商品以及未开始的预售商品</b>
        </div>")]
        public void GetConfirmOrderListByJson(string paramJson)
        {
            // The same default-model fallback as GetCartHtmlListByJson applies when paramJson is
            // null or empty.
            CartList cartList = new CartList();
            if (!string.IsNullOrEmpty(paramJson))
            {
                // Reuses the CartList model from the cart-list JSON call, so conPonid arrives in
                // the same request shape as dbkey, customerId and type.
                cartList = JsonConvert.DeserializeObject<CartList>(paramJson);
            }
            else
            {
                // An empty write; the method still continues with the default model.
                Context.Response.Write("");
            }
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // GetConfirmOrderList has a single flag, filled from IsSeachNoStartSalesPresell.
            // CartList.isMancOrder and CartList.bugNowJsonData are not read here, and
            // selectJsonData fills both JSON slots, as in GetConfirmOrderList above.
            Context.Response.Write(ishopCart.GetConfirmOrderList(cartList.dbkey, cartList.customerId, cartList.type, cartList.selectJsonData, cartList.selectJsonData, cartList.conPonid, cartList.IsSeachNoStartSalesPresell));
            Context.Response.End();
        }
        #endregion

        #region ResultOrderPromotion  代下单[再次下单时]
        /// <summary>
        /// 获取某个订单重算促销后数据
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="type">数据业务标识：cart 购物车商品列表，Confimorder 提交订单商品列表</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取某个订单重算促销后数据</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>orderId:</b> 客户Id  <br />  
 
        </div>")]
        public void ResultOrderPromotion(string dbkey, string orderId, string selectJsonData, string updateJsonData)
        {
            // Builds its own ShoppingCartService. It takes an orderId where the cart methods take
            // a customer or cart id.
            ShoppingCartService bll = new ShoppingCartService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");

            // dbkey, orderId, selectJsonData and updateJsonData are forwarded unchanged and in
            // parameter order.
            Context.Response.Write(bll.ResultOrderPromotion(dbkey, orderId, selectJsonData, updateJsonData));
            Context.Response.End();
        }
        #endregion

        #region 更新购物车内某个商品的购买单位 
        /// <summary>
        ///更新购物车内某个商品的购买单位
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="unitId">单位Id</param>
        /// <param name="cartid">购物车Id</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：更新购物车内某个商品的购买单位</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>unitId:</b> 单位Id  <br />  
                                        <b>cartid: 购物车Id</b>
        </div>")]
        public void updateCartUnit(string dbkey, string unitId, string cartid, string unitJson)
        {
            // unitJson travels with unitId and cartid. Both trailing flags are false here, true in
            // updateSuCartUnit, and taken from the request in updateCartUnitNew.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ishopCart.updateCartUnit(dbkey, unitId, cartid, unitJson, false, false));
            Context.Response.End();
        }

        /// <summary>
        ///更新购物车内某个商品的购买单位
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="unitId">单位Id</param>
        /// <param name="cartid">购物车Id</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：更新购物车内某个商品的购买单位</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>unitId:</b> 单位Id  <br />  
                                        <b>cartid: 购物车Id</b>
        </div>")]
        public void updateSuCartUnit(string dbkey, string unitId, string cartid, string unitJson)
        {
            // Identical to updateCartUnit except that both trailing flags are true.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ishopCart.updateCartUnit(dbkey, unitId, cartid, unitJson, true, true));
            Context.Response.End();
        }

        /// <summary>
        ///更新购物车内某个商品的购买单位
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="unitId">单位Id</param>
        /// <param name="cartid">购物车Id</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：更新购物车内某个商品的购买单位</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>unitId:</b> 单位Id  <br />  
                                        <b>cartid: 购物车Id</b>
                                        <b>isMancOrder: 是否供货端代下单</b>
                                        <b>IsSeachNoStartSalesPresell: 是否查询秒杀商品以及未开始的预售商品</b>
        </div>")]
        public void updateCartUnitNew(string paramJson)
        {
            // The model type is written with its namespace because inside this class the bare name
            // updateCartUnit resolves to the web method of that name, not to the model type.
            BraveRel.Model.updateCartUnit updateCartUnitModel = new Model.updateCartUnit();
            if (!string.IsNullOrEmpty(paramJson))
            {
                // Members are matched by name, and any missing from the JSON keep their defaults
                // in the resulting model.
                updateCartUnitModel = JsonConvert.DeserializeObject<BraveRel.Model.updateCartUnit>(paramJson);
            }
            else
            {
                // An empty write, after which the call below runs with the default model.
                Context.Response.Write("");
            }
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // All six arguments, including both flags, come from the model. One endpoint therefore
            // covers what updateCartUnit and updateSuCartUnit do with fixed flags.
            Context.Response.Write(ishopCart.updateCartUnit(updateCartUnitModel.dbkey, updateCartUnitModel.unitId, updateCartUnitModel.cartid, updateCartUnitModel.unitJson, updateCartUnitModel.isMancOrder, updateCartUnitModel.IsSeachNoStartSalesPresell));
            Context.Response.End();
        }
        #endregion   

        #region UpdatePrice  代下单[修改商品数量时]
        /// <summary>
        ///如果购物车商品数量达到促销值，则对价格更改
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="CustomerId">客户Id</param>
        /// <param name="cartid">购物车Id</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：如果购物车商品数量达到促销值，则对价格更改</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerId:</b> 客户Id  <br />  
                                        <b>cartid: 购物车Id</b>
        </div>")]
        public void UpdatePrice(string dbkey, string CustomerId, string cartid)
        {
            // Only dbkey, CustomerId and cartid are passed, and both flags are false. The string
            // UpdatePrice returns is written as-is.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ishopCart.UpdatePrice(dbkey, CustomerId, cartid, false, false));
            Context.Response.End();
        }

        /// <summary>
        ///如果购物车商品数量达到促销值，则对价格更改
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="CustomerId">客户Id</param>
        /// <param name="cartid">购物车Id</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：如果购物车商品数量达到促销值，则对价格更改(供货端代下单购物车使用)</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerId:</b> 客户Id  <br />  
                                        <b>cartid: 购物车Id</b>
        </div>")]
        public void UpdateSuPrice(string dbkey, string CustomerId, string cartid)
        {
            // Both flags are true; the WebMethod description marks this form for the supplier-side
            // on-behalf cart.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ishopCart.UpdatePrice(dbkey, CustomerId, cartid, true, true));
            Context.Response.End();
        }

        /// <summary>
        ///如果购物车商品数量达到促销值，则对价格更改
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="CustomerId">客户Id</param>
        /// <param name="cartid">购物车Id</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：如果购物车商品数量达到促销值，则对价格更改(供货端代下单购物车使用)</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerId:</b> 客户Id  <br />  
                                        <b>cartid: 购物车Id</b>
                                        <b>isMancOrder: 是否供货端代下单</b>
                                        <b>IsSeachNoStartSalesPresell: 是否查询秒杀商品以及未开始的预售商品</b>
        </div>")]
        public void UpdatePriceNew(string paramJson)
        {
            // Qualified as BraveRel.Model.UpdatePrice because the bare name would resolve to this
            // class's UpdatePrice method.
            BraveRel.Model.UpdatePrice updatePriceModel = new Model.UpdatePrice();
            if (!string.IsNullOrEmpty(paramJson))
            {
                // Fills dbkey, CustomerId, cartid and both flags from the JSON; members not given
                // keep their defaults.
                updatePriceModel = JsonConvert.DeserializeObject<BraveRel.Model.UpdatePrice>(paramJson);
            }
            else
            {
                // An empty write, after which execution falls through with the default model.
                Context.Response.Write("");
            }
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Both flags come from the request, so this one call covers the behaviour of
            // UpdatePrice and UpdateSuPrice.
            Context.Response.Write(ishopCart.UpdatePrice(updatePriceModel.dbkey, updatePriceModel.CustomerId, updatePriceModel.cartid, updatePriceModel.isMancOrder, updatePriceModel.IsSeachNoStartSalesPresell));
            Context.Response.End();
        }
        #endregion

        #region 检查商品数量并且更新购物车某商品购买数量 
        /// <summary>
        ///检查商品数量并且更新购物车某商品购买数量
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="id">购物车Id</param>
        /// <param name="count">购买数量</param>
        /// <param name="remark">备注</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：检查商品数量并且更新购物车某商品购买数量</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>id: 购物车Id</b><br />
                                        <b>count: 购买数量</b><br />
                                        <b>remark: 备注</b><br />

        </div>")]
        public void CheckAndUpdate(string dbkey, long id, decimal count, string remark)
        {
            // The web service binding converts id to long and count to decimal before this body
            // runs. The quantity check and the update both happen inside CheckAndUpdate; this
            // method adds neither.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The remark is forwarded alongside the count, in the same call.
            Context.Response.Write(ishopCart.CheckAndUpdate(dbkey, id, count, remark));
            Context.Response.End();
        }
        #endregion

        #region 判断购物车商品数量是否在限订，起订范围
        /// <summary>
        ///判断购物车数量是否在限订，起订范围[type=cart 或Confimorder  cart表示购物车结算时验证，Confimorder订单提交时验证]
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="type">固定值：Confimorder表示是在提交订单时验证</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：判断购物车数量是否在限订，起订范围[type=cart 或Confimorder  cart表示购物车结算时验证，Confimorder订单提交时验证]<b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerId:</b> 客户Id  <br />  
                                        <b>type: 固定值：Confimorder表示是在提交订单时验证</b>
        </div>")]
        public void CheckProductMaxOrMinCount(string dbkey, string customerId, string type)
        {
            // type is forwarded unchecked, so a value other than cart or Confimorder reaches
            // CheckProductMaxOrMinCount as-is. Both flags are false.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ishopCart.CheckProductMaxOrMinCount(dbkey, customerId, type, false, false));
            Context.Response.End();
        }

        /// <summary>
        ///判断购物车数量是否在限订，起订范围[type=cart 或Confimorder  cart表示购物车结算时验证，Confimorder订单提交时验证]
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="type">固定值：Confimorder表示是在提交订单时验证</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：判断购物车数量是否在限订，起订范围[type=cart 或Confimorder  cart表示购物车结算时验证，Confimorder订单提交时验证]<b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerId:</b> 客户Id  <br />  
                                        <b>type: 固定值：Confimorder表示是在提交订单时验证</b>
        </div>")]
        public void CheckSuProductMaxOrMinCount(string dbkey, string customerId, string type)
        {
            // The true-flag form of CheckProductMaxOrMinCount; everything else matches
            // CheckProductMaxOrMinCount.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ishopCart.CheckProductMaxOrMinCount(dbkey, customerId, type, true, true));
            Context.Response.End();
        }

        /// <summary>
        ///判断购物车数量是否在限订，起订范围[type=cart 或Confimorder  cart表示购物车结算时验证，Confimorder订单提交时验证]
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="type">固定值：Confimorder表示是在提交订单时验证</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：判断购物车数量是否在限订，起订范围[type=cart 或Confimorder  cart表示购物车结算时验证，Confimorder订单提交时验证]<b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerId:</b> 客户Id  <br />  
                                        <b>type: 固定值：Confimorder表示是在提交订单时验证</b>
                                        <b>isMancOrder: 是否供货端代下单</b>
                                        <b>IsSeachNoStartSalesPresell: 是否查询秒杀商品以及未开始的预售商品</b>
        </div>")]
        public void CheckProductMaxOrMinCountNew(string paramJson)
        {
            // The model type shares its name with the CheckProductMaxOrMinCount web method, which
            // is why it is fully qualified.
            BraveRel.Model.CheckProductMaxOrMinCount checkProductMaxOrMinCountModel = new Model.CheckProductMaxOrMinCount();
            if (!string.IsNullOrEmpty(paramJson))
            {
                // dbkey, customerId, type and both flags are read from the JSON; absent members
                // keep their defaults.
                checkProductMaxOrMinCountModel = JsonConvert.DeserializeObject<BraveRel.Model.CheckProductMaxOrMinCount>(paramJson);
            }
            else
            {
                // An empty write; the check below still runs with the default model.
                Context.Response.Write("");
            }
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The flags come from the request, so this single endpoint replaces the choice between
            // the plain and the "Su" form.
            Context.Response.Write(ishopCart.CheckProductMaxOrMinCount(checkProductMaxOrMinCountModel.dbkey, checkProductMaxOrMinCountModel.customerId, checkProductMaxOrMinCountModel.type, checkProductMaxOrMinCountModel.isMancOrder, checkProductMaxOrMinCountModel.IsSeachNoStartSalesPresell));
            Context.Response.End();
        }
        #endregion

        #region 判断预售购物车商品数量是否在限订，起订范围
        /// <summary>
        ///判断购物车预售商品数量是否在限订起订范围
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="cartId">购物车id</param>
        /// <param name="buyNum">购买的数量</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：判断购物车预售商品数量是否在限订起订范围<b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>cartId:</b> 购物车id  <br />  
                                        <b>buyNum:</b>购买的数量<br /> 
        </div>")]
        public void ChechSalesPresellMaxOrMinCount(string dbkey, string cartId, string buyNum)
        {
            // buyNum stays a string here, unlike count in CheckAndUpdate, so any numeric parsing
            // is done inside ChechSalesPresellMaxOrMinCount.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ishopCart.ChechSalesPresellMaxOrMinCount(dbkey, cartId, buyNum));
            Context.Response.End();
        }
        #endregion

        #region Delete 成功[删除购物车中数据：订货端需要删除选中数据，供货端删除购物车中的选中数据(代下单)]
        /// <summary>
        /// 删除购物车数据
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="id">购物车Id</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：删除购物车数据</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>id: 购物车Id</b>
        </div>")]
        public void Delete(string dbkey, long id)
        {
            // Deletes by one cart row id, a long. DeleteWhere below deletes by customer instead.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ishopCart.Delete(dbkey, id));
            Context.Response.End();
        }

        /// <summary>
        /// 根据客户Id删除购物车数据
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="id">客户Id</param>
        [WebMethod(Description = @"根据客户条件删除")]
        public void DeleteWhere(string dbkey, string customerId)
        {
            // customerId is passed as a string with no Guid parsing, unlike in UpdateCartState, so
            // its format is left to DeleteWhere.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ishopCart.DeleteWhere(dbkey, customerId));
            Context.Response.End();
        }
        #endregion

        #region Update 接口 成功[Count]
        /// <summary>
        ///更新购物车某商品购买数量
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="id">购物车Id</param>
        /// <param name="count">购买数量</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：更新购物车某商品购买数量</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>id: 购物车Id</b>
                                        <b>count: 购买数量</b>
        </div>")]
        public void Update(string dbkey, long id, decimal count, string remark)
        {
            // Calls UpdateData, not CheckAndUpdate, the call the CheckAndUpdate web method makes.
            // The remark goes along with the new count.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ishopCart.UpdateData(dbkey, id, count, remark));
            Context.Response.End();
        }
        #endregion

        #region 新增或修改购物车商品数量(成功,稍后用同步数据) 厂家、订货端选择商品后加入购物车
        /// <summary>
        /// 新增或修改购物车数量 订货端或店铺使用
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerid">客户Id</param>
        /// <param name="pid">商品Id</param>
        /// <param name="count">购买数量</param>
        /// <param name="sysUserId">登录用户</param>
        /// <param name="isSupplier">是否厂家或经销商操作</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：新增或修改购物车数量 订货端或店铺使用</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerid: 客户Id</b>
                                        <b>pid: 商品Id</b>
                                        <b>count: 购买数量</b>
                                        <b>sysUserId: 登录用户</b>
                                        <b>isSupplier: 是否厂家或经销商操作</b>
        </div>")]
        public void InsertUpdateCartCount(string dbkey, string pid, string count, string customerid, string sysUserId, string unitId, bool isSupplier, bool isReduce)
        {
            // Uses a concrete ShoppingCartService. count stays a string, and isSupplier and
            // isReduce are bound as booleans and passed last.
            ShoppingCartService bll = new ShoppingCartService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");

            // The arguments follow the method signature, with pid and count before customerid, not
            // the order in which the parameter comments list them.
            Context.Response.Write(bll.InsertUpdateCartCount(dbkey, pid, count, customerid, sysUserId, unitId, isSupplier, isReduce));
            Context.Response.End();
        }
        #endregion

        #region 新增条购物车 订货端选择商品后加入购物车[价格仅作保存，下次使用相关方法，需要重新计算]
        /// <summary>
        /// 新增条购物车(订货端、供货端)
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerid">客户Id</param>
        /// <param name="pid">商品Id</param>
        /// <param name="count">购买数量</param>
        /// <param name="sysUserId">登录用户</param>
        /// <param name="isSupplier">是否厂家或经销商操作</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：新增条购物车(订货端、供货端)</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerid: 客户Id</b>
                                        <b>pid: 商品Id</b>
                                        <b>count: 购买数量</b>
                                        <b>sysUserId: 登录用户</b>
                                        <b>isSupplier: 是否厂家或经销商操作</b>
        </div>")]
        public void InsertCart(string dbkey, string pid, string count, string customerid, string sysUserId, string unitId, bool isSupplier)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // InsertCart gets the same first seven arguments as InsertUpdateCartCount, without
            // isReduce. It goes through the ishopCart field rather than a local instance.
            Context.Response.Write(ishopCart.InsertCart(dbkey, pid, count, customerid, sysUserId, unitId, isSupplier));
            Context.Response.End();
        }

        /// <summary>
        /// 新增条购物车(订货端、供货端)
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerid">客户Id</param>
        /// <param name="pid">商品Id</param>
        /// <param name="count">购买数量</param>
        /// <param name="sysUserId">登录用户</param>
        /// <param name="isSupplier">是否厂家或经销商操作</param>
        /// <param name="CustomSpecs">定制规格值</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：新增条购物车(订货端、供货端)</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerid: 客户Id</b>
                                        <b>pid: 商品Id</b>
                                        <b>count: 购买数量</b>
                                        <b>sysUserId: 登录用户</b>
                                        <b>isSupplier: 是否厂家或经销商操作</b>
                                        <b>CustomSpecs: 定制规格值</b>
        </div>")]
        public void InsertCartContainsCustomProduct(string dbkey, string pid, string count, string customerid, string sysUserId, string unitId, bool isSupplier, string CustomSpecs)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Adds CustomSpecs after isSupplier; apart from that the call has the same arguments
            // as InsertCart.
            Context.Response.Write(ishopCart.InsertCartContainsCustomProduct(dbkey, pid, count, customerid, sysUserId, unitId, isSupplier, CustomSpecs));
            Context.Response.End();
        }

        /// <summary>
        /// 新增条购物车(订货端、供货端)
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerid">客户Id</param>
        /// <param name="pid">商品Id</param>
        /// <param name="count">购买数量</param>
        /// <param name="sysUserId">登录用户</param>
        /// <param name="isSupplier">是否厂家或经销商操作</param>
        /// <param name="CustomSpecs">定制规格值</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：新增条购物车(订货端、供货端)</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerid: 客户Id</b>
                                        <b>pid: 商品Id</b>
                                        <b>count: 购买数量</b>
                                        <b>sysUserId: 登录用户</b>
                                        <b>isSupplier: 是否厂家或经销商操作</b>
                                        <b>CustomSpecs: 定制规格值</b>
        </div>")]
        public void InsertCartContainsLiveProduct(string dbkey, string pid, string count, string customerid, string sysUserId, string unitId, bool isSupplier, string CustomSpecs, string liveId)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Extends the argument list of InsertCartContainsCustomProduct with liveId as the last
            // value.
            Context.Response.Write(ishopCart.InsertCartContainsLiveProduct(dbkey, pid, count, customerid, sysUserId, unitId, isSupplier, CustomSpecs, liveId));
            Context.Response.End();
        }

        /// <summary>
        /// 批量加入购物车
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="customerid">客户Id</param>
        /// <param name="productJson">商品信息字符串</param>
        /// <param name="sysUserId">登录用户</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：批量加入购物车</b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerid: 客户Id</b><br />
                                        <b>sysUserId: 登录用户</b><br />
                                        <b>productJson: 商品信息字符串</b>
        </div>")]
        public void BatchInsertCart(string dbkey, string customerid, string sysUserId, string productJson)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // productJson carries all products in one string, and a single BatchInsertCart call
            // handles them. The response is therefore one result for the whole batch.
            Context.Response.Write(ishopCart.BatchInsertCart(dbkey, customerid, sysUserId, productJson));
            Context.Response.End();
        }
        #endregion

        #region 再次购买(成功) 代下单
        /// <summary>
        /// 再次购买(购物车中存在规格值不同但SKU相同的商品时，根据要求替换或不替换购物车中的商品) 代下单
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单Id</param> 
        /// <param name="customerId">客户Id</param>
        /// <param name="sysUserId">修改人</param> 
        /// <param name="IsReplace">存在数据时替换规格值</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：再次购买(购物车中存在规格值不同但SKU相同的商品时，根据要求替换或不替换购物车中的商品) </b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerid: 客户Id</b>
                                        <b>orderId: 原订单Id</b>
                                         
        </div>")]
        public void ProductReorderContainsCustomProduct(string dbkey, string orderId, string customerId, string sysUserId, string IsReplace)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // IsReplace stays a string and is passed unchanged. The final argument is false, where
            // ProductReorderByJson passes the model's IsSeachNoStartSalesPresell.
            Context.Response.Write(ishopCart.ProductReorderContainsCustomProduct(dbkey, orderId, customerId, sysUserId, IsReplace, false));
            Context.Response.End();
        }

        /// <summary>
        /// 再次购买(成功) 代下单
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单Id</param> 
        /// <param name="customerId">客户Id</param>
        /// <param name="sysUserId">修改人</param> 
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：再次购买(购物车中存在规格值不同但SKU相同的商品时，中断并提示) </b><br/>
                                        <b>dbkey:</b> 数据库名称   <br />
                                        <b>customerid: 客户Id</b>
                                        <b>orderId: 原订单Id</b>
                                         
        </div>")]
        public void ProductReorder(string dbkey, string orderId, string customerId, string sysUserId)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Calls ProductReorder, which takes neither IsReplace nor a flag; the WebMethod
            // description gives its handling of conflicting specifications.
            Context.Response.Write(ishopCart.ProductReorder(dbkey, orderId, customerId, sysUserId));
            Context.Response.End();
        }

        /// <summary>
        /// 再次购买(成功) 代下单
        /// </summary>
        /// <param name="dbkey">数据库名称</param>
        /// <param name="orderId">订单Id</param> 
        /// <param name="customerId">客户Id</param>
        /// <param name="sysUserId">修改人</param> 
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：再次购买(购物车中存在规格值不同但SKU相同的商品时，中断并提示) </b><br/>
                                         
        </div>")]
        public void ProductReorderByJson(string paramJson)
        {
            // The model type shares the ProductReorder method's name, so it is qualified.
            BraveRel.Model.ProductReorder ProductReorderModel = new Model.ProductReorder();
            if (!string.IsNullOrEmpty(paramJson))
            {
                // Fields are filled by name from the JSON; missing ones keep their defaults.
                ProductReorderModel = JsonConvert.DeserializeObject<BraveRel.Model.ProductReorder>(paramJson);
            }
            else
            {
                // An empty write, after which execution continues with the default model.
                Context.Response.Write("");
            }
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The JSON form calls ProductReorderContainsCustomProduct, not ProductReorder, so the
            // model's IsReplace and IsSeachNoStartSalesPresell are both forwarded.
            Context.Response.Write(ishopCart.ProductReorderContainsCustomProduct(ProductReorderModel.dbkey, ProductReorderModel.orderId, ProductReorderModel.customerId, ProductReorderModel.sysUserId, ProductReorderModel.IsReplace, ProductReorderModel.IsSeachNoStartSalesPresell));
            Context.Response.End();
        }
        #endregion

        #region 一期接口----------
        /// <summary>
        /// 返回购物车中详细信息数量
        /// </summary> 
        /// <param name="mid">与用元对象Id</param>
        /// <param name="customerid">客户Id</param> 
        [WebMethod(Description = "购物车条数")]
        public void ReturnCartCount(string mid, string customerid)
        {
             
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Takes mid in the first slot where most methods pass dbkey. The count comes straight
            // from ReturnCartCount.
            Context.Response.Write(ishopCart.ReturnCartCount(mid, customerid));
            Context.Response.End();
        }

        /// <summary>
        /// 更改选中
        /// </summary>
        /// <param name="idstr">id集合</param>
        /// <returns></returns>
        [WebMethod(Description = "更改选中")]
        public void UpdateCartState(string dbkey, string Idstr, string customerId, bool isCalculation)
        {

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Guid.Parse throws a FormatException for a customerId that is not a GUID, and an
            // ArgumentNullException for null, before updateCartState runs and before anything is
            // written. Idstr and isCalculation pass through, and both trailing flags are false.
            Context.Response.Write(ishopCart.updateCartState(dbkey, Idstr, Guid.Parse(customerId), isCalculation,false,false));
            Context.Response.End();
        }

        /// <summary>
        /// 更改选中
        /// </summary>
        /// <param name="idstr">id集合</param>
        /// <returns></returns>
        [WebMethod(Description = "更改选中")]
        public void UpdateSuCartState(string dbkey, string Idstr, string customerId, bool isCalculation)
        {

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Same as UpdateCartState, including the Guid.Parse of customerId, with both trailing
            // flags true.
            Context.Response.Write(ishopCart.updateCartState(dbkey, Idstr, Guid.Parse(customerId), isCalculation, true, true));
            Context.Response.End();
        }

        /// <summary>
        /// 更改选中
        /// </summary>
        /// <param name="idstr">id集合</param>
        /// <returns></returns>
        [WebMethod(Description = "更改选中")]
        public void UpdateCartStateNew(string paramJson)
        {
            // The default model is used when paramJson is empty; its CustomerId is then what
            // reaches Guid.Parse below.
            BraveRel.Model.UpdateCartState updateCartStateModel = new Model.UpdateCartState();
            if (!string.IsNullOrEmpty(paramJson))
            {
                // The model's members are idstr and CustomerId, cased differently from this
                // class's Idstr and customerId parameters; JSON names are matched to them.
                updateCartStateModel = JsonConvert.DeserializeObject<BraveRel.Model.UpdateCartState>(paramJson);
            }
            else
            {
                Context.Response.Write("");
            }

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Parses the model's CustomerId as a GUID and passes idstr, isCalculation and both
            // flags from the request, covering the plain and the "Su" forms in one call.
            Context.Response.Write(ishopCart.updateCartState(updateCartStateModel.dbkey, updateCartStateModel.idstr, Guid.Parse(updateCartStateModel.CustomerId), updateCartStateModel.isCalculation, updateCartStateModel.isMancOrder, updateCartStateModel.IsSeachNoStartSalesPresell));
            Context.Response.End();
        }



        /// <summary>
        /// 一键加购(装修案例)
        /// </summary>
        /// <param name="manufacturersId">厂家Id</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="itemId">数据Id</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：一键加购(装修案例)</b><br/>
                                        <b>manufacturersId:</b> 厂家Id   <br />
                                        <b>customerId:</b> 客户Id  <br />  
                                        <b>itemId: </b>数据Id<br />  
        </div>")]
        public void BatchAddCartLife(string manufacturersId, string customerId, long itemId)
        {
            ShoppingCartService bll = new ShoppingCartService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Creates its own ShoppingCartService. It takes manufacturersId in the first slot,
            // where most methods take dbkey, and itemId arrives already bound as a long.
            Context.Response.Write(bll.BatchAddCartLife(manufacturersId, customerId, itemId));
            Context.Response.End();
        }

        /// <summary>
        /// 一键加购(推荐搭配)
        /// </summary>
        /// <param name="manufacturersId">厂家Id</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="itemId">数据Id</param>
        /// <param name="proList">商品数据，格式:[{"ProductId":1,"UnitId":2,"UnitCount":3}]</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：一键加购(推荐搭配)</b><br/>
                                        <b>manufacturersId:</b> 厂家Id   <br />
                                        <b>customerId:</b> 客户Id  <br />  
                                        <b>itemId:</b> 数据Id  <br />  
                                        <b>proList: </b>商品数据，格式:[{'ProductId': 1, 'UnitId': 2, 'UnitCount': 3}]<br />    
        </div>")]
        public void BatchAddCartMatch(string manufacturersId, string customerId, long itemId, string proList)
        {
            ShoppingCartService bll = new ShoppingCartService();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // proList is forwarded as text in the array format shown in the WebMethod description,
            // and any parsing of it is left to BatchAddCartMatch.
            Context.Response.Write(bll.BatchAddCartMatch(manufacturersId, customerId, itemId, proList));
            Context.Response.End();
        }
        #endregion
    }
}
