/*
 * Implements the IShoppCart shopping-cart service. Each call works against the database named by a
 * dbkey, or one resolved from a manufacturer id through AccountBll.GetDbName, and most calls
 * return a JSON string built with JsonConvert. The add paths turn a requested quantity in a chosen
 * unit into a unit count, a conversion factor and a base-unit Count, then either insert a
 * ShoppingCartData row or merge into the customer's existing row for that product. Order_Reorder
 * and BatchAddCartBase screen lines through a CheckProductBuyWhere overload before writing, and
 * the reorder helpers then mark the rows they wrote as selected through updateCartState.
 * GetCombinData and ResultOrderPromotion turn cart or order lines into Order_product_mid lists,
 * run PromotionDataBll.OrderCalculate on them and scale per-base-unit prices back to each line's
 * unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Data;
using System.Web;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.BLL;
using BraveRel.Comm;
using LitJson;
using Newtonsoft.Json;
using BraveRel.BLL.WebSocket;
using CustomerData = BraveRel.Model.CustomerData;
using ProductData = BraveRel.Model.ProductData;
using ShoppingCartData = BraveRel.Model.ShoppingCartData;
using UnitData = BraveRel.Model.UnitData;
using OrderData = BraveRel.Model.OrderData;
using Order_product_mid = BraveRel.Model.Order_product_mid;
using SalesPresell = BraveRel.Model.SalesPresell;
using ProductSpecName = BraveRel.Model.ProductSpecName;

namespace BraveRel.WebService
{
    public class ShoppingCartService : IShoppCart
    {
        /// <summary>
        /// 发送购物车websocket
        /// </summary>
        /// <param name="mid">主账户mid</param>
        /// <param name="affidataId">售厂Id</param>
        /// <param name="customerId">客户Id</param>
        /// <param name="liveId">直播Id</param>
        /// <param name="pid">直播商品pid</param>
        /// <returns>发送是否成功</returns>
        public string SendCartWebSocket(string mid, string affidataId, string customerId, string liveId, string pid)
        {
            // Result starts as false and becomes true only after a message is handed to
            // LiveWebSocketBll. Every return path serializes this object, so the caller receives
            // JSON in all cases.
            ReturnData resultInfo = new ReturnData();
            resultInfo.Result = false;
            try
            {
                // pid is not part of this check because an empty pid is a valid case: it selects
                // the shop-visit notification further down, while a non-empty pid selects the
                // product-buy notification.
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(affidataId) || string.IsNullOrEmpty(customerId) || string.IsNullOrEmpty(liveId))
                {
                    resultInfo.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(resultInfo);
                }
                // The string ids are converted before use. The Guid check that follows rejects any
                // id that converted to Guid.Empty, but the live id is not checked after its
                // conversion.
                Guid manufacturerId = Transform.TransGuid(mid);
                Guid parentId = Transform.TransGuid(affidataId);
                Guid userId = Transform.TransGuid(customerId);
                long liveBroadCastId = Transform.TransInt64(liveId);
                if (manufacturerId == Guid.Empty || parentId == Guid.Empty || userId == Guid.Empty)
                {
                    resultInfo.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(resultInfo);
                }

                // The database key comes from the manufacturer id. Every BLL created below in this
                // method is bound to that key, so the customer read, the product read and the
                // websocket send all use the same database.
                string dbKey = new AccountBll().GetDbName(manufacturerId);
                var customerBll = new CustomerDataBll(dbKey);
                // The customer row supplies ParentId, Id and ManufacturersId, which key the cached
                // live account and the account lookup. It is read before the branch, so both
                // notifications describe the same account.
                CustomerData customerItem = customerBll.GetModel(userId);

                if (string.IsNullOrEmpty(pid))
                {
                    // Cache-aside lookup: the live comment account is read from RedisBll by parent
                    // and customer id. On a miss it is built by LiveBroadcastBll using the
                    // configured file web URL and then written back, so later calls for the same
                    // customer hit the cache.
                    Model.LiveCustomer accountInfo = RedisBll.GetLiveCommentAccountInfo(customerItem.ParentId, customerItem.Id);
                    if (accountInfo == null)
                    {
                        accountInfo = new LiveBroadcastBll(dbKey).GetLiveCustomerAccountInfo(customerItem.ManufacturersId, customerItem.ParentId, customerItem.Id, ConfigHelper.GetConfig("utility", "SystemUrl", "DHFileWebUrl"));
                        RedisBll.SetLiveCommentAccountInfo(customerItem.ParentId, customerItem.Id, accountInfo);
                    }
                    // Without a product, the shop notification is sent to the live broadcast given
                    // by liveBroadCastId and carries only the account.
                    new LiveWebSocketBll(dbKey).SendCustomerProductShop(liveBroadCastId, accountInfo);
                    resultInfo.Result = true;
                    resultInfo.Message = "发送成功";
                }
                else
                {
                    // A pid that loads no product leaves Result false and Message unset, so the
                    // caller receives a failed result without any explanatory text.
                    ProductData pinfo = new ProductDataBll(dbKey).GetModel(Transform.TransInt64(pid));
                    if (pinfo != null)
                    {
                        // This is the same cache-aside lookup as in the shop branch. It runs only
                        // after the product has been found.
                        Model.LiveCustomer accountInfo = RedisBll.GetLiveCommentAccountInfo(customerItem.ParentId, customerItem.Id);
                        if (accountInfo == null)
                        {
                            accountInfo = new LiveBroadcastBll(dbKey).GetLiveCustomerAccountInfo(customerItem.ManufacturersId, customerItem.ParentId, customerItem.Id, ConfigHelper.GetConfig("utility", "SystemUrl", "DHFileWebUrl"));
                            RedisBll.SetLiveCommentAccountInfo(customerItem.ParentId, customerItem.Id, accountInfo);
                        }
                        // The buy notification passes the product name along with the account and
                        // the live id.
                        new LiveWebSocketBll(dbKey).SendCustomerProductBuy(liveBroadCastId, accountInfo, pinfo.Name);
                        resultInfo.Result = true;
                        resultInfo.Message = "发送成功";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged through ExceptionHandler. Result stays false and a
                // generic error message is returned.
                ExceptionHandler.HandleException(ex);
                resultInfo.Message = "有异常";
            }
            return JsonConvert.SerializeObject(resultInfo);
        }

        /// <summary>
        /// Checks whether requested quantities exceed sellable stock. Each non-presale line becomes
        /// a ProductData carrying the requested quantity, and StockBll.CheckSaleQtySurpass decides,
        /// using the mid and customerId Guids. Lines flagged IsSalesPresell are left out of the
        /// check entirely.
        /// </summary>
        public ReturnData CkProductSurpass(string dbkey, string mid, string customerId, List<Order_product_mid> list)
        {
            BraveRel.BLL.ProductData productBll = new BraveRel.BLL.ProductData(dbkey);
            List<ProductData> productDatas = new List<ProductData>();
            StockBll stockBll = new StockBll(dbkey);
            for(int i = 0; i < list.Count; i++)
            {
                if (!list[i].IsSalesPresell)
                {
                    ProductData productData = new ProductData();
                    // The loaded product serves as a carrier. StockQty and OldStockQty are
                    // overwritten with the line's new and previous order counts, so the stock
                    // check compares requested amounts rather than stored stock.
                    productData = productBll.GetModel(list[i].ProductId);
                    productData.StockQty = list[i].OrderCount;
                    productData.OldStockQty = list[i].OldOrderCount;
                    productDatas.Add(productData);
                }
            }
            return stockBll.CheckSaleQtySurpass(Transform.TransGuid(mid), Transform.TransGuid(customerId), productDatas);
        }


        /// <summary>
        /// 添加或更新购物车商品数量和单位
        /// </summary>
        /// <param name="dbkey">数据库连接标示</param>
        /// <param name="pid">商品ID</param>
        /// <param name="buyNum">商品数量</param>
        /// <param name="customerId">客户id</param>
        /// <param name="unitId">单位id</param>
        /// <returns>json数据</returns>
        public string InsertUpdateCartCount(string dbkey, string pid, string buyNum, string customerId, string sysUserId, string unitId, bool isSuplier, bool isReduce)
        {
            // isClient is passed as true. For a product already in the cart, the new quantity
            // replaces the stored one instead of being added, and a quantity of 0 deletes the row.
            return JsonConvert.SerializeObject(InsertAddProductCart(dbkey, pid, buyNum, customerId, sysUserId, unitId, isSuplier, true, isReduce));
        }

        string IShoppCart.InsertCart(string dbkey, string pid, string buyNum, string customerId, string sysUserId,string unitId,bool isSuplier)
        {
            // Plain add with isClient false. For a product already in the cart, the requested unit
            // count is added to the current one when the unit matches. A zero quantity never
            // deletes the row on this path.
            return JsonConvert.SerializeObject(InsertAddProductCart(dbkey, pid, buyNum, customerId, sysUserId, unitId,isSuplier, false, false));
        }

        string IShoppCart.InsertCartContainsCustomProduct(string dbkey, string pid, string buyNum, string customerid, string sysUserId, string unitId, bool isSupplier ,string CustomSpecs)
        {
            // Same as InsertCart, but the customer's custom specification string is stored on the
            // row. If the cart already holds the product with a different spec,
            // InsertAddProductCart returns the RepeatCustomSpec marker instead of merging.
            return JsonConvert.SerializeObject(InsertAddProductCart(dbkey, pid, buyNum, customerid, sysUserId, unitId, isSupplier, false, false,CustomSpecs));

        }

        string IShoppCart.InsertCartContainsLiveProduct(string dbkey, string pid, string count, string customerid, string sysUserId, string unitId, bool isSupplier, string CustomSpecs, string liveId)
        {
            // Live-room add: the live id string is converted to a number. InsertAddProductCart
            // revalidates the live and may reset the id to 0, in which case the row is saved
            // without a live link.
            return JsonConvert.SerializeObject(InsertAddProductCart(dbkey, pid, count, customerid, sysUserId, unitId, isSupplier, false, false, CustomSpecs,Transform.TransInt64(liveId)));
        }

        /// <summary>
        /// 插入购物车临时客户加入多个商品
        /// </summary>
        /// <param name="dbkey">数据库连接标示</param>
        /// <param name="customerid">客户ID</param>
        /// <param name="sysUserId">业务员ID</param>
        /// <param name="productJson">购物车，商品数据</param>
        /// <returns>json</returns>
        string IShoppCart.BatchInsertCart(string dbkey, string customerid, string sysUserId, string productJson) {
            // Result is not set before the batch runs. If an exception interrupts the work, the
            // caller sees this failure message.
            ReturnData result = new ReturnData();
            result.Message = "加入购物车失败";
            try {
                // All four inputs are required. A missing one returns Result false with a
                // parameter error message and leaves the cart untouched.
                if (string.IsNullOrEmpty(productJson)||string.IsNullOrEmpty(dbkey)||string.IsNullOrEmpty(customerid)||string.IsNullOrEmpty(sysUserId)) {
                    result.Result = false;
                    result.Message = "参数传递错误";
                    return JsonConvert.SerializeObject(result);
                }
                // Each shopcart entry carries pid, buycount, unitId and customSpecs as strings,
                // and each is converted on its own below.
                List<shopcart> shopCartList = JsonConvert.DeserializeObject<List<shopcart>>(productJson);
                List<Order_product_mid> order_productList = new List<Order_product_mid>();
                foreach (shopcart shopcart in shopCartList) {
                    // A product that cannot be loaded leaves conversion 1, unitCount 1 and unit 0
                    // in place for the unit math below.
                    var productData = new BraveRel.BLL.ProductData(dbkey).GetModel(Transform.TransInt64(shopcart.pid));
                    decimal conversion = 1;
                    long unitId = 0;
                    decimal unitCount = 1;
                    //数量
                    decimal count = Transform.TransDecimal(shopcart.buycount);
                    //单位id
                    if (productData != null && Transform.TransInt64(shopcart.unitId) == 0) {
                        // When the entry names no unit, the first enabled unit with a positive id
                        // wins, checked in the order base unit, Unit1, Unit2. The unitId == 0
                        // guards stop a later unit from overriding an earlier pick.
                        if (productData.IsUnit && productData.UnitId > 0 && unitId == 0) {
                            unitId = productData.UnitId;
                        }
                        if (productData.IsUnit1 && productData.Unit1Id > 0 && unitId == 0) {
                            unitId = productData.Unit1Id;
                        }
                        if (productData.IsUnit2 && productData.Unit2Id > 0 && unitId == 0) {
                            unitId = productData.Unit2Id;
                        }
                        // The chosen default is written back into the entry, so the matching block
                        // below treats it exactly like a unit the caller picked.
                        shopcart.unitId = unitId.ToString();
                    }
                    if (productData != null) {
                        if (productData.IsUnit || productData.IsUnit1 || productData.IsUnit2) {
                            // A match on the base unit keeps conversion 1, so the unit count
                            // equals the quantity.
                            if (Transform.TransInt64(shopcart.unitId) == productData.UnitId && productData.IsUnit && productData.UnitId > 0) {
                                //单位数量（单位为最小单位）
                                unitCount = count * 1;
                                //最小单位名称
                                unitId = productData.UnitId;
                            }
                            // On this path buycount is treated as a base-unit amount. For a larger
                            // unit, the unit count is the quantity divided by the conversion,
                            // while OrderCount keeps the raw quantity. For example, Conversion1 =
                            // 12 and buycount 24 give UnitCount 2 and OrderCount 24.
                            if (Transform.TransInt64(shopcart.unitId) == productData.Unit1Id && productData.IsUnit1 && productData.Unit1Id > 0) {
                                //转换率
                                conversion = productData.Conversion1;
                                //单位数量
                                unitCount = count / productData.Conversion1;
                                unitId = productData.Unit1Id;
                            }

                            // Unit2 is handled like Unit1 but uses Conversion2. If more than one
                            // check matches, the last one applied decides the unit and the factor.
                            if (Transform.TransInt64(shopcart.unitId) == productData.Unit2Id && productData.IsUnit2 && productData.Unit2Id > 0) {
                                conversion = productData.Conversion2;
                                unitCount = count / productData.Conversion2;
                                unitId = productData.Unit2Id;
                            }
                        } else {
                            // A product with no enabled unit keeps the quantity as its unit count,
                            // with conversion 1.
                            unitCount = count * 1;
                        }
                    }
                    // A conversion of 0 is stored as 1, so every line carries a usable factor.
                    decimal newconversion = conversion == 0 ? 1 : conversion;
                    //单位id为0取最小单位为单位值
                    if (unitId == 0) {
                        unitId = productData.UnitId;
                    }
                    // Each entry becomes an Order_product_mid with Id 0. This is the shape the
                    // reorder helper consumes, so the batch reuses Cart_Reorder's merge logic.
                    Order_product_mid order_product = new Order_product_mid();
                    order_product.Id = 0;
                    order_product.ProductId = Transform.TransInt64(shopcart.pid);
                    order_product.UnitId = unitId;
                    order_product.UnitCount = unitCount;
                    order_product.OrderCount = count;
                    order_product.Conversion = newconversion;
                    order_product.CustomSpecs = shopcart.customSpecs;
                    order_productList.Add(order_product);

                }
                // Cart_Reorder is called with its default empty IsReplace. An existing cart row
                // with a different custom spec therefore stops the batch with the RepeatCustomSpec
                // marker. No CheckProductBuyWhere screening happens on this path.
                result = Cart_Reorder(dbkey, customerid, sysUserId, order_productList);
            } catch(Exception ex) {
                // On an exception the result keeps the generic add-to-cart failure message set at
                // the start, and Result is not set to true.
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// Shared add-or-update routine behind the single-product entry points. It validates input
        /// and permissions, and screens live, sale and listing rules when the caller is the
        /// customer. It then resolves the unit and quantities and either inserts a new cart row or
        /// updates the customer's existing row for the product. isClient switches an update between
        /// replacing and adding the quantity. Rule failures return Result false with a message;
        /// exceptions are logged and the result built so far is returned.
        /// </summary>
        private ReturnData InsertAddProductCart(string dbkey, string pid, string buyNum, string customerId, string sysUserId, string unitId, bool isSuplier, bool isClient, bool isReduce, string customSpecs = null, long liveId = 0)
        {
            ReturnData result = new ReturnData();
            result.Message = "加入购物车失败";
            // A missing pid, quantity or customer id returns the default failure at once. A
            // customer id whose text equals Guid.Empty's text is also rejected.
            if (string.IsNullOrEmpty(pid)||string.IsNullOrEmpty(buyNum)||string.IsNullOrEmpty(customerId)||customerId.ToString()==Guid.Empty.ToString())
            {
                return result;
            }
            // Supplier-side calls must pass permission code 102 for sysUserId through
            // Account.isCheckPower. Customer-side calls skip this check.
            if (isSuplier)
            {
                if (!new Account().isCheckPower(dbkey, sysUserId, 102))
                {
                    result.Message = "没有该操作权限";
                    return result;
                }
            }
            try
            {
                ShoppingCartDataBll shopCartBll = new ShoppingCartDataBll(dbkey);
                ProductDataBll productBll = new ProductDataBll(dbkey);
                // The customer row drives the later rules: ManufacturersId and ParentId decide
                // which pricing and listing checks apply, and LevelId selects the level price
                // entry.
                CustomerData customerModel = new BraveRel.BLL.CustomerData(dbkey).GetModel(Transform.TransGuid(customerId));
                if (customerModel == null)
                {
                    result.Message = "客户信息失效";
                    return result;
                }
                // product may be null here. The sale and listing block and the unit math below
                // test for it before using it.
                ProductData product = productBll.GetModel(Transform.TransInt64(pid));
                // This receives the active sale's UnitId. That unit becomes the default when the
                // caller passes none.
                long SalesPresellId = 0;
                //商城当前登录客户确认购买数据
                if (sysUserId.Equals(customerId))
                {
                    // The checks in this block run only when the caller is the customer, meaning
                    // sysUserId equals customerId. isLive is not set to true anywhere in this
                    // method, so the sale and listing block below runs whenever the product
                    // loaded.
                    bool isLive = false;
                    if (liveId > 0)
                    {
                        // A live id is kept only if the broadcast exists, is in the Enable or End
                        // state and lists this product. Any other outcome resets liveId to 0, so
                        // the row is saved as a normal cart line.
                        LiveBroadcastBll liveBroadcastBll = new LiveBroadcastBll(dbkey);
                        BraveRel.BLL.LiveProduct liveProductBll = new BraveRel.BLL.LiveProduct(dbkey);
                        BraveRel.Model.LiveBroadcast liveModel = liveBroadcastBll.GetModel(liveId);
                        if (liveModel != null)
                        {
                            if (liveModel.State == (int?)LiveState.Enable || liveModel.State == (int?)LiveState.End)
                            {
                                // The live product is located by live id and product id. The pid
                                // string is converted first, so the filter receives a numeric
                                // value.
                                string strWhere = string.Format("LiveId = '{0}' and ProductId = '{1}'", liveId, Transform.TransInt64(pid));
                                BraveRel.Model.LiveProduct liveProductModel = liveProductBll.GetModel(strWhere);
                                if (liveProductModel != null)
                                {
                                    // The live product's unit settings are applied to the loaded
                                    // product before any of the live checks run.
                                    liveBroadcastBll.SetLiveProductUnits(liveProductModel, product);
                                    // A live product that is not put away blocks the add,
                                    // regardless of the product's own listing.
                                    if (!liveProductModel.IsPutaway)
                                    {
                                        result.Message = "该直播商品已下架";
                                        return result;
                                    }
                                    // Sold-out checks apply only to diversion lives with a
                                    // positive LiveCount. CheckLiveProductCountOver is asked with
                                    // the customer's parent id.
                                    if (liveModel.IsDiversionLive && liveProductModel.LiveCount > 0 && productBll.CheckLiveProductCountOver(liveProductModel, customerModel.ParentId))
                                    {
                                        result.Message = "加入购物车失败，直播商品已售完";
                                        return result;
                                    }
                                    // When the live cache switch is on for the customer's and the
                                    // live's manufacturers and CheckProductPermission returns
                                    // true, the add is refused with the delisted message.
                                    if (RedisBll.GetLiveCacheSwith(dbkey, customerModel.ManufacturersId, liveModel.ManufacturersId) && new ProductPermissionBll(dbkey).CheckProductPermission(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, product.Id))
                                    {
                                        result.Message = "商品已下架";
                                        return result;
                                    }
                                }
                                else
                                {
                                    liveId = 0;
                                }
                            }
                            else
                            {
                                liveId = 0;
                            }
                        }
                        else
                        {
                            liveId = 0;
                        }
                    }
                    if (!isLive && product != null)
                    {
                        //秒杀与会员可见权限逻辑
                        var salesPreBll = new SalesPresellBll(dbkey);
                        // This argument set is also used by GetCombinData when
                        // IsSeachNoStartSalesPresell is true, and by the second
                        // CheckProductBuyWhere overload.
                        SalesPresell salesPreModel = salesPreBll.GetStartSalesPresell(customerModel.ParentId, customerModel.Id, Transform.TransInt64(pid), new List<int> { 1, 0 }, 0, new List<int> { 1, 3 }, false);
                        if (salesPreModel != null)
                        {
                            // The unit is recorded before the state check, so a sale in any
                            // returned state still sets the default unit used further down.
                            SalesPresellId = salesPreModel.UnitId;
                            // Point thresholds matter only for a sale whose State is 1. The same
                            // State value decides below whether the ordinary listing rules are
                            // skipped.
                            if (salesPreModel.State == 1)
                            {
                                MemberPointRuleBll merberPointRuleBll = new MemberPointRuleBll(dbkey);
                                int pointThreshold = 0;

                                // An IsAcross sale carries its own PointThreshold and is checked
                                // with IsSufficeFlashSaleThreshold; a threshold of 0 means no
                                // check. Other sales of Type 3 use IsShowFlashSale, which reports
                                // the threshold through its out parameter for the message.
                                if (salesPreModel.IsAcross)
                                {
                                    if (salesPreModel.PointThreshold > 0)
                                    {
                                        pointThreshold = salesPreModel.PointThreshold;
                                        if (!merberPointRuleBll.IsSufficeFlashSaleThreshold(customerModel, pointThreshold))
                                        {
                                            // The threshold text is appended to the default
                                            // failure message, so the caller sees both parts.
                                            result.Message = result.Message + string.Format("积分商城累计获得{0}积分以上才可购买秒杀商品", pointThreshold);
                                            return result;
                                        }
                                    }
                                }
                                else
                                {
                                    if (salesPreModel.Type == 3)
                                    {
                                        if (!merberPointRuleBll.IsShowFlashSale(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, out pointThreshold))
                                        {
                                            result.Message = result.Message + string.Format("积分商城累计获得{0}积分以上才可购买秒杀商品", pointThreshold);
                                            return result;
                                        }
                                    }

                                }
                            }
                        }
                        // Without a sale in State 1, the listing rules apply. When the customer's
                        // manufacturer is also its parent, the product's own IsPutaway flag is
                        // checked. A level price entry marked price-negotiable or not orderable
                        // also blocks the add.
                        if ((salesPreModel == null || salesPreModel.State != 1) && customerModel.ManufacturersId == customerModel.ParentId)//pm自销产品
                        {
                            if (!product.IsPutaway)
                            {
                                result.Message = "商品已下架";
                                return result;
                            }

                            var pro_mid = new Product_level_midBll(dbkey).GetProductLevelMid_IsAllowPriceName(
                                    customerModel.ManufacturersId, customerModel.ParentId, customerModel.LevelId, product.Id);

                            if (pro_mid != null && (pro_mid.IsAllowPriceName || !pro_mid.IsOrder))
                            {
                                result.Message = "商品不允许购买";
                                return result;
                            }
                        }
                        else if (salesPreModel == null || salesPreModel.State != 1)
                        {
                            // For other customers, the multi-level price entry overrides IsOrder
                            // and IsAllowPriceName on the loaded product. Listing is taken from
                            // MultiLevelProductNoPutawayBll for the parent. When there is no
                            // entry, none of these checks run.
                            var multiPro = productBll.GetProductMarketCostOrderPrice(customerModel.ManufacturersId, customerModel.ParentId,
                                customerModel.Id, product.Id);

                            if (multiPro != null)
                            {
                                product.IsOrder = multiPro.IsOrder;
                                product.IsAllowPriceName = multiPro.IsAllowPriceName;
                                product.IsPutaway = new MultiLevelProductNoPutawayBll(dbkey).IsPutaway(customerModel.ParentId, product.Id);

                                if (!product.IsPutaway)
                                {
                                    result.Message = "商品已下架";
                                    return result;
                                }

                                if (product.IsAllowPriceName || !product.IsOrder)
                                {
                                    result.Message = "商品不允许购买";
                                    return result;
                                }
                            }
                        }
                    }
                }

                // Unit math: conversion, UnitId and UnitCount start at neutral values, and count
                // holds the requested quantity in the chosen unit. For Unit1 or Unit2 the quantity
                // is multiplied into base units: buyNum 3 with Conversion1 = 12 gives UnitCount 3,
                // count 36 and conversion 12. For the base unit, UnitCount equals count and
                // conversion stays 1.
                var conversion = 1m;
                long UnitId = 0;
                decimal UnitCount = 1;
                //数量
                decimal count = Transform.TransDecimal(buyNum);
                //单位id
                if (product != null && Transform.TransInt64(unitId) == 0)
                {
                    // Without a unit from the caller, the first enabled unit with a positive id is
                    // taken, checked in the order base unit, Unit1, Unit2.
                    if (product.IsUnit && product.UnitId > 0 && UnitId == 0)
                    {
                        UnitId = product.UnitId;
                    }
                    if (product.IsUnit1 && product.Unit1Id > 0 && UnitId == 0)
                    {
                        UnitId = product.Unit1Id;
                    }
                    if (product.IsUnit2 && product.Unit2Id > 0 && UnitId == 0)
                    {
                        UnitId = product.Unit2Id;
                    }
                    // An active sale's unit overrides that default. It never replaces a unit the
                    // caller passed, because this whole block runs only when unitId converts to 0.
                    if (SalesPresellId > 0)
                    {
                        UnitId = SalesPresellId;
                    }
                    // Writing the default back into unitId lets the matching below treat it like
                    // an explicit choice.
                    unitId = UnitId.ToString();
                }
                if (product != null)
                {
                    if (product.IsUnit || product.IsUnit1 || product.IsUnit2)
                    {
                        // Each match requires the unit to be enabled and to have a positive id, so
                        // the id of a disabled unit does not match.
                        if (Transform.TransInt64(unitId) == product.UnitId && product.IsUnit && product.UnitId > 0)
                        {
                            //单位数量（单位为最小单位）
                            UnitCount = count * 1;
                            //最小单位id
                            UnitId = product.UnitId;
                        }
                        if (Transform.TransInt64(unitId) == product.Unit1Id && product.IsUnit1 && product.Unit1Id > 0)
                        {
                            //转换率
                            UnitCount = count * 1;

                            conversion = product.Conversion1;
                            // count becomes the base-unit quantity stored as the row's Count,
                            // while UnitCount keeps the figure in the chosen unit.
                            count = count * product.Conversion1;
                            UnitId = product.Unit1Id;
                        }
                        if (Transform.TransInt64(unitId) == product.Unit2Id && product.IsUnit2 && product.Unit2Id > 0)
                        {
                            UnitCount = count * 1;
                            conversion = product.Conversion2;
                            count = count * product.Conversion2;
                            UnitId = product.Unit2Id;
                        }
                    }
                    else
                    {
                        // A product without enabled units stores the quantity as both UnitCount
                        // and Count, with conversion 1.
                        UnitCount = count * 1;
                    }
                }
                // A zero conversion is stored as 1, so Count = UnitCount × Conversion stays usable
                // on later updates.
                decimal newconversion = conversion == 0 ? 1 : conversion;
                //单位id为0取最小单位为单位值
                if (product != null && UnitId == 0)
                {
                    // An explicit unit id that matched no enabled unit also ends up here, so such
                    // a row is saved against the base unit.
                    UnitId = product.UnitId;
                }

                // There is one cart row per product and customer: the lookup ignores custom specs
                // and live id, so a repeat add of the same product lands on the existing row.
                ShoppingCartData icemodel = shopCartBll.GetModel(
                    string.Format(" productId='{0}' and customerId='{1}'",
                    Convert.ToInt64(pid), new System.Guid(customerId)));//查询购物车表是否存在该商品
                //如果商品不在购物车表中
                if (icemodel == null)
                {
                    // A new row gets a random id from GetRandomId and starts with Release false,
                    // meaning not selected. It carries the live id and custom specs given to this
                    // call.
                    ShoppingCartData model = new ShoppingCartData()
                    {
                        Id = GetRandomId.CreateModelId(),
                        ProductId = Convert.ToInt64(pid),
                        CustomerId = new System.Guid(customerId),
                        Count = count,//商品数量
                        CreateTime = DateTime.Now,
                        UnitId = UnitId,
                        Conversion = newconversion,
                        UnitCount = UnitCount,
                        Release = false,
                        LiveId = liveId,
                        CustomSpecs = customSpecs
                    };
                    result.Result = shopCartBll.Add(model);
                }
                else
                {
                    // A different custom spec on the existing row is not merged. The call returns
                    // the RepeatCustomSpec marker as Message and leaves the row unchanged.
                    if(!string.IsNullOrEmpty(customSpecs) && shopCartBll.IsVaryCustomSpec(icemodel.CustomSpecs,customSpecs))
                    {
                        result.Result = false;
                        result.Message = "RepeatCustomSpec";
                        return result;
                    }
                    var model = new ShoppingCartData();

                    // Only the client path deletes on zero. It removes the rows for this product
                    // and customer, and Result reports whether any row was deleted.
                    if (isClient && count == 0)
                    {
                        int rows = shopCartBll.DeleteByWhere(string.Format(" productId='{0}' and customerId='{1}'", Convert.ToInt64(pid), new System.Guid(customerId)));
                        result.Result = rows > 0 ? true : false;
                    }
                    else
                    {
                        model = icemodel;
                        if (isClient)
                        {
                            // Client edits replace the quantity. With the same unit, Count is
                            // rebuilt from the new UnitCount: 5 boxes at conversion 12 give Count
                            // 60. With a different unit, the freshly computed UnitCount and count
                            // are stored as they are.
                            if (UnitId == model.UnitId)
                            {
                                model.UnitCount = UnitCount;
                                model.Count = model.UnitCount * newconversion;
                            }
                            else
                            {
                                model.UnitCount = UnitCount;
                                model.Count = count;
                            }
                        }
                        else
                        {
                            // Non-client adds accumulate when the unit matches: 2 boxes in the
                            // cart plus 3 requested give UnitCount 5 and Count 5 × 12 = 60. A
                            // different unit replaces the quantity instead of converting the old
                            // one.
                            if (UnitId == model.UnitId)
                            {
                                model.UnitCount = model.UnitCount + UnitCount;
                                model.Count = model.UnitCount * newconversion;
                            }
                            else
                            {
                                model.UnitCount = UnitCount;
                                model.Count = count;
                            }
                        }
                  
                        // In both the client and non-client cases, the row takes the unit and
                        // conversion of this request.
                        model.Conversion = newconversion;
                        model.UnitId = UnitId;
                        // A live id replaces the stored one only when it is positive, so a normal
                        // add does not clear an earlier live link.
                        if (liveId > 0)
                        {
                            model.LiveId = liveId;
                        }

                        result.Result = shopCartBll.Update(model);
                    }
                    // The buy notification is sent from this branch only. It fires when the
                    // product was already in the cart and the update or delete succeeded;
                    // inserting a new row sends nothing.
                    if (liveId > 0 && sysUserId.Equals(customerId))
                    {
                        if (result.Result)
                        {
                            Model.LiveCustomer accountInfo = RedisBll.GetLiveCommentAccountInfo(customerModel.ParentId, customerModel.Id);
                            if (accountInfo == null)
                            {
                                accountInfo = new LiveBroadcastBll(dbkey).GetLiveCustomerAccountInfo(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, ConfigHelper.GetConfig("utility", "SystemUrl", "DHFileWebUrl"));
                                RedisBll.SetLiveCommentAccountInfo(customerModel.ParentId, customerModel.Id, accountInfo);
                            }

                            new LiveWebSocketBll(dbkey).SendCustomerProductBuy(liveId, accountInfo, product.Name);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, for example from converting a malformed pid or customer id, are
                // logged. The result as built so far is returned.
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }


        /// <summary>
        /// 删除购物车中的商品
        /// </summary>
        bool IShoppCart.Delete(string dbkey, long CartId)
        {
            // Deletes one cart row by its id and returns the BLL's boolean result unchanged.
            BraveRel.BLL.ShoppingCartData shopCartBll = new BraveRel.BLL.ShoppingCartData(dbkey);
            return shopCartBll.Delete(CartId);
        }

        int IShoppCart.DeleteWhere(string dbkey, string customerId)
        {
            BraveRel.BLL.ShoppingCartData shopCartBll = new BraveRel.BLL.ShoppingCartData(dbkey);
            // Empties the customer's whole cart. The customer id is converted with TransGuid
            // before it is formatted into the filter, and the number of deleted rows is returned.
            string strWhere = string.Format(" customerId='{0}'", Transform.TransGuid(customerId));
            return shopCartBll.DeleteByWhere(strWhere);

        }

        /// <summary>
        /// 检测客户购物车的商品数量是否大于最大可订量或小于最小可订量
        /// </summary>
        public string CheckProductMaxOrMinCount(string dbkey, string customerId, string type, bool isMancOrder, bool IsSeachNoStartSalesPresell)
        {
            // Returns an empty string when every checked row passes. It returns a plain message
            // when the failing product has no Remark, and otherwise a JSON object with Message,
            // canProId, canAddCount and command.
            string msg = string.Empty;
            string remark = string.Empty;

            // type "Confimorder" narrows the check to released, that is selected, rows. Any other
            // value checks the whole cart.
            string strWhere = string.Format("customerId='{0}'  ", new System.Guid(customerId));
            if (type == "Confimorder")
            {
                strWhere = string.Format("customerId='{0}' and release=1 ", new System.Guid(customerId));
            }

            ShoppingCartDataBll shopCartBll = new ShoppingCartDataBll(dbkey);
            List<ShoppingCartData> shopList = shopCartBll.GetModelList(strWhere);
            if (shopList != null && shopList.Count > 0)
            {
                for (int i = 0; i < shopList.Count; i++)
                {
                    // Rows are checked one at a time with a single-line list. The first row whose
                    // check sets a Description ends the loop, and later rows are not examined.
                    List<Order_product_mid> order_productList = new List<Order_product_mid>();
                    Order_product_mid order_product = new Order_product_mid()
                    {
                        Id = 0,
                        ProductId = shopList[i].ProductId,
                        UnitCount = shopList[i].UnitCount,
                        OrderCount = shopList[i].Count,
                        UnitId = shopList[i].UnitId,
                        Conversion = shopList[i].Conversion,
                        CustomSpecs = shopList[i].CustomSpecs,
                        LiveId = shopList[i].LiveId
                    };
                    order_productList.Add(order_product);
                    // Stock is always checked here. flag is 0 unless isMancOrder is set;
                    // isMancOrder passes 2, which skips the presale rules in CheckProductBuyWhere.
                    List<ProductData> productList = CheckProductBuyWhere(dbkey, new System.Guid(customerId), true, order_productList, IsSeachNoStartSalesPresell, isMancOrder ? 2 : 0);
                    if (productList != null && productList.Count > 0)
                    {
                        ProductData proItem = productList.FirstOrDefault();
                        if (!string.IsNullOrEmpty(proItem.Description))
                        {
                            msg = proItem.Description;
                            remark = proItem.Remark;
                            break;
                        }
                    }
                }
            }
            else
            {
                // An empty cart is reported as a message asking the user to refresh the page.
                msg = "购物车不存在商品，请刷新页面进行重试";
            }

            Dictionary<string, object> dic = new Dictionary<string, object>();
            if (string.IsNullOrEmpty(msg))
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(remark))
            {
                return msg;
            }
            dic.Add("Message", msg);
            // Remark is either "productId,quantity" from a quantity correction or a single command
            // such as Refresh. For example, "15,3" yields canProId "15", canAddCount 3 and an
            // empty command.
            if (remark.Contains(","))
            {
                string[] remarkArr = remark.Split(',');
                dic.Add("canProId", remarkArr[0]);
                dic.Add("canAddCount", Transform.TransDecimal(remarkArr[1]));
                dic.Add("command", string.Empty);
            }
            else
            {
                dic.Add("canProId", string.Empty);
                dic.Add("canAddCount", string.Empty);
                dic.Add("command", remark);
            }
            return JsonConvert.SerializeObject(dic);
        }


        public string ChechSalesPresellMaxOrMinCount(string dbkey, string cartId, string buyNum)
        {
            // The response defaults to success, so a cart id that loads no row returns Result
            // true.
            ReturnData result = new ReturnData();
            result.Result = true;
            SalesPresellBll salesPreBll = new SalesPresellBll(dbkey);
            ShoppingCartData shopCart = new ShoppingCartDataBll(dbkey).GetModel(Transform.TransInt64(cartId));
            if (shopCart != null)
            {
                // The sale limits are checked for the row's customer and product with the new
                // quantity, and SalesPresellBll builds the returned ReturnData.
                result = salesPreBll.ChechSalesPresellMaxOrMinCount(shopCart.CustomerId, shopCart.ProductId, Transform.TransDecimal(buyNum));
            }

            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 购物车重新订购
        /// </summary>
        /// <returns>不满足条件的商品</returns>
        public List<ProductData> CheckReorder(string dbkey, string customerId, List<Order_product_mid> order_productList, bool IsSeachNoStartSalesPresell)
        {
            // Uses flag 1 with isCheckStock false. Live limits, custom specs, orderability, units,
            // min/max counts, permissions and listing are checked. The presale rules, which need
            // flag 0, and the stock check are skipped.
            return CheckProductBuyWhere(dbkey, new System.Guid(customerId), false, order_productList, IsSeachNoStartSalesPresell,1);

        }

        public string CkProductState(string dbkey, string customerId, string pid, string unitId, bool isCount, decimal buycount, bool isStockCheck = true)
        {
            ProductData product = new ProductData();
            // pid and unitId are parsed with long.Parse, so a non-numeric value throws out of this
            // method. A pid that loads no product returns the not-exists message.
            product = new BraveRel.BLL.ProductData(dbkey).GetModel(long.Parse(pid));
            if (product == null)
            {
                return "商品不存在";
            }
            // The conversion is chosen by comparing unitId's text with Unit1Id and Unit2Id. Any
            // other unit, including the base unit, keeps 1.
            var conversion = 1m;
            if (long.Parse(unitId) != 0)
            {
                if (unitId == product.Unit1Id.ToString())
                {
                    conversion = product.Conversion1;
                }
            }
            if (long.Parse(unitId) != 0)
            {
                if (unitId == product.Unit2Id.ToString())
                {
                    conversion = product.Conversion2;
                }
            }
            // buycount is in the chosen unit and OrderCount is in base units: buycount 2 with
            // Conversion2 = 24 gives UnitCount 2 and OrderCount 48.
            List<Order_product_mid> order_productList = new List<Order_product_mid>();
            Order_product_mid order_product = new Order_product_mid()
            {
                Id = 0,
                ProductId = product.Id,
                UnitId = Transform.TransInt64(unitId),
                UnitCount = buycount,
                OrderCount = buycount * conversion,
                Conversion = conversion
            };
            order_productList.Add(order_product);
            // flag 2 skips the presale rules, and isStockCheck lets callers turn off the stock
            // check. Only the first returned product's Description is reported.
            List<ProductData> productList = CheckProductBuyWhere(dbkey, new System.Guid(customerId), isStockCheck, order_productList, true, 2);

            if (productList != null && productList.Count > 0)
            {
                ProductData proItem = productList.FirstOrDefault();
                if (!string.IsNullOrEmpty(proItem.Description))
                {
                    return proItem.Description;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 检查订购商品的条件
        /// </summary>
        /// <param name="flag">空操作，1再次订购，2商品状态检测</param>
        public List<ProductData> CheckProductBuyWhere(string dbkey, System.Guid customerId, bool isCheckStock, List<Order_product_mid> order_productList, bool IsSeachNoStartSalesPresell, int flag = 0)
        {
            // Returns the failing products, each with a Description and sometimes a Remark; an
            // empty list means every line passed. Most failures add the product and break out of
            // the loop, so later lines go unchecked. A live product with nothing left adds itself
            // and continues instead. isCheckStock enables the final stock check, and flag 0
            // enables the presale rules.
            List<ProductData> productList = new List<ProductData>();
            CustomerData customerModel = new BraveRel.BLL.CustomerData(dbkey).GetModel(customerId);
            if (order_productList != null && order_productList.Count > 0)
            {
                ProductDataBll productBll = new ProductDataBll(dbkey);
                SystemSettingBll systemsBll = new SystemSettingBll(dbkey);
                BraveRel.BLL.MultiLevelProduct multilevelBll = new BraveRel.BLL.MultiLevelProduct(dbkey);
                BraveRel.BLL.ProductSpecName bll_PSN = new BraveRel.BLL.ProductSpecName(dbkey);
                StockBll stockBll = new StockBll(dbkey);
                LiveBroadcastBll liveBroadcastBll = new LiveBroadcastBll(dbkey);
                BraveRel.BLL.LiveProduct liveProductBll = new BraveRel.BLL.LiveProduct(dbkey);
                MultiLevelProductNoPutawayBll multiNoputaBll = new MultiLevelProductNoPutawayBll(dbkey);
                SalesPresellBll salesPreBll = new SalesPresellBll(dbkey);
                OrderDetailBll orderDetailBll = new OrderDetailBll(dbkey);
                MemberPointRuleBll merberPointRuleBll = new MemberPointRuleBll(dbkey);
                // Two id strings are built. productIdsStr keeps a leading and trailing comma
                // (",15,16,") for GetProductOrderPriceList, while productIds is trimmed to "15,16"
                // for the SQL IN filters.
                string productIdsStr = ",";
                string productIds = "";
                for (int i = 0; i < order_productList.Count; i++)
                {
                    productIdsStr += order_productList[i].ProductId + ",";
                    productIds += order_productList[i].ProductId + ",";
                }

                ProductData product = null;
                ProductData vProduct = null;

                // The order price list is specific to this customer and supplies IsOrder,
                // IsAllowPriceName, MinOrderCount and MaxOrderCount. A line whose product is
                // missing from it is reported as not existing.
                var productOrderPriceList = productBll.GetProductOrderPriceList(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, productIdsStr);
               
                productIds = productIds.Substring(0, productIds.Length - 1);

                // Loads the spec names that allow customisation for the products' affiliations.
                // They are used later to confirm that each stored custom spec still exists.
                List<ProductSpecName> psnList = bll_PSN.GetModelList($"AffiliationId IN (SELECT AffiliationId FROM ProductData WHERE Id IN ({productIds})) AND IsAllowCustom=1");
                var productinfoList = productBll.GetModelList(string.Format("   Id in ({0})", productIds));

                // isSubset is true when the customer's parent is not the manufacturer. It selects
                // the multi-level listing check instead of the product's own IsPutaway flag.
                bool isSubset = customerModel.ManufacturersId != customerModel.ParentId;
                List<ProductData> permissionProdcut = new List<ProductData>();
                List<ProductData> visibleProduct = new List<ProductData>();
                // Visibility filtering applies only when the manufacturer passes non-standard
                // permission code 332.
                var isVisible = new AccountBll().NonStandardCheckPower(
                    customerModel.ManufacturersId, 332);
                var proList = productBll.GetModelList(
                    string.Format(" [IsPutaway]=1  AND [Release]=1 AND dbo.fun_isCanSee('{0}',[Id],'{1}')=1 and Id in ({2})",
                                    customerModel.ManufacturersId, customerModel.Id, productIds));

                //获取客户权限数据
                permissionProdcut = new ProductPermissionBll(dbkey).GetPermissionProduct(customerModel.ParentId, customerId, productinfoList.ToList());
                // A product that appears in permissionProdcut is reported as delisted further
                // down. When visibility filtering is on, a product missing from visibleProduct is
                // reported the same way.
                if (isVisible)
                {
                    //获取客户可见商品权限
                    visibleProduct = new ProductVisibleBll(dbkey).GetVisibleProduct(customerModel.ManufacturersId, customerModel.Id, productinfoList.ToList());
                }

                UnitData uData = null;
                BraveRel.BLL.UnitData uDataBll = new BraveRel.BLL.UnitData(dbkey);
                for (int i = 0; i < order_productList.Count; i++)
                {
                    var unitCount = order_productList[i].UnitCount;
                    var orderCount = order_productList[i].OrderCount;
                    // product is the customer's price entry and drives the rule checks. vProduct
                    // is the raw product row: it supplies units and names and is the object
                    // returned with the Description.
                    product = productOrderPriceList.Where(a => a.Id == long.Parse(order_productList[i].ProductId.ToString())).ToList().FirstOrDefault();
                    vProduct = productinfoList.Where(a => a.Id == long.Parse(order_productList[i].ProductId.ToString())).FirstOrDefault();
                    decimal conversion = order_productList[i].Conversion == 0 ? 1 : order_productList[i].Conversion;
                    if (vProduct != null)
                    {
                        // The Description is cleared first, so a message is reported only if it is
                        // set during this pass.
                        vProduct.Description = string.Empty;
                    }
                    // The unit name in the min/max messages is the base unit's name, because
                    // OrderCount is compared in base units.
                    uData = vProduct != null ? uDataBll.GetModel(vProduct.UnitId) : null;
                    string productName = vProduct != null ? vProduct.Name : string.Empty;
                    string unitName = uData != null ? uData.Name : string.Empty;
                    bool isLiveProduct = false;
                    if (product != null)
                    {
                        // For a live line, the broadcast must exist and be in the Enable or End
                        // state. Otherwise LiveId is reset to 0 on the caller's line object, and
                        // the line is checked as a normal product.
                        if (order_productList[i].LiveId > 0)
                        {
                            BraveRel.Model.LiveBroadcast liveModel = liveBroadcastBll.GetModel(order_productList[i].LiveId);
                            if (liveModel != null)
                            {
                                if (liveModel.State == (int?)LiveState.Enable || liveModel.State == (int?)LiveState.End)
                                {
                                    // Only diversion lives impose a purchase limit. A line from
                                    // another live that passes the state test keeps its LiveId, so
                                    // it skips the presale block but still goes through the
                                    // ordinary rules.
                                    if (liveModel.IsDiversionLive)
                                    {
                                        string strWhere = string.Format("LiveId = '{0}' and ProductId = '{1}'", order_productList[i].LiveId, order_productList[i].ProductId);
                                        BraveRel.Model.LiveProduct liveProductModel = liveProductBll.GetModel(strWhere);
                                        liveBroadcastBll.SetLiveProductUnits(liveProductModel, vProduct);
                                        if (liveProductModel != null)
                                        {
                                            // Once the live product is found, all later rules for
                                            // this line are skipped through the continue below,
                                            // whether or not a MaxCount applies.
                                            isLiveProduct = true;
                                            if (liveProductModel.MaxCount > 0)
                                            {
                                                // The remaining amount in base units is MaxCount ×
                                                // Conversion minus what this customer has already
                                                // ordered. For example, MaxCount 10, Conversion 12
                                                // and 100 already ordered leave 20.
                                                decimal orderCountSum = productBll.GetLiveProductOrderCount(liveProductModel, customerModel.ParentId, customerId);
                                                decimal newCount = liveProductModel.MaxCount * liveProductModel.Conversion - orderCountSum;
                                                if (newCount <= 0)
                                                {
                                                    // With nothing left, the product is reported and the
                                                    // loop moves on to the next line instead of
                                                    // stopping.
                                                    vProduct.Description = "直播商品" + productName + "当前剩余可购量为0，请重新选择";
                                                    productList.Add(vProduct);
                                                    continue;
                                                }
                                                else if (newCount < orderCount)
                                                {
                                                    // The remaining amount is converted back to the
                                                    // line's unit with DecimalRoundToString and 2: 20
                                                    // remaining at a line conversion of 12 gives 1.67.
                                                    // The Remark "productId,1.67" carries that value
                                                    // back as the suggested quantity.
                                                    string resultCount = Transform.DecimalRoundToString(newCount / conversion, 2);
                                                    vProduct.Description = string.Format("直播商品{0}当前剩余可购量为{1}，已修改数量为{2}，请重新提交", productName, resultCount, resultCount);
                                                    vProduct.Remark = string.Format("{0},{1}", order_productList[i].ProductIdStr, resultCount);
                                                    productList.Add(vProduct);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    order_productList[i].LiveId = 0;
                                }
                            }
                            else
                            {
                                order_productList[i].LiveId = 0;
                            }
                        }

                        if (isLiveProduct)
                        {
                            continue;
                        }

                        // The presale rules run only for non-live lines when flag is 0. Flags 1
                        // and 2 go straight to the ordinary rules.
                        if (!isLiveProduct && order_productList[i].LiveId == 0 && flag == 0)
                        {
                            // IsSeachNoStartSalesPresell widens the sale lookup to the {1, 0} and
                            // {1, 3} argument lists; otherwise {1} is passed for both.
                            SalesPresell salesPreModel = IsSeachNoStartSalesPresell? salesPreBll.GetStartSalesPresell(customerModel.ParentId, customerModel.Id, order_productList[i].ProductId, new List<int> { 1, 0 }, 0, new List<int> { 1, 3 }, false) : salesPreBll.GetStartSalesPresell(customerModel.ParentId, customerModel.Id, order_productList[i].ProductId, new List<int> { 1 }, 0, new List<int> { 1 }, false);
                            if (salesPreModel != null)
                            {
                                //预售活动如果未开始且不是秒杀
                                if (salesPreModel.Type == 1 && salesPreModel.State == 0)
                                {
                                    // A presale that has not started rejects the line before any
                                    // quantity is examined.
                                    vProduct.Description = string.Format("商品{0}未开始预售", productName);
                                    productList.Add(vProduct);
                                    break;
                                }

                                int pointThreshold = 0;
                                // The point thresholds follow the same rules as
                                // InsertAddProductCart. The Remark "Refresh" is returned as the
                                // command field by CheckProductMaxOrMinCount.
                                if (salesPreModel.IsAcross)
                                {
                                    if (salesPreModel.PointThreshold > 0)
                                    {
                                        pointThreshold = salesPreModel.PointThreshold;
                                        if (!merberPointRuleBll.IsSufficeFlashSaleThreshold(customerModel, pointThreshold))
                                        {
                                            vProduct.Description = string.Format(" 商品{0}需积分商城累计获得{1}积分以上可参与购买，请重新选择", productName, pointThreshold);
                                            vProduct.Remark = "Refresh";
                                            productList.Add(vProduct);
                                            break;
                                        }
                                    }

                                }
                                else
                                {
                                    if (salesPreModel.Type == 3)
                                    {
                                        if (!merberPointRuleBll.IsShowFlashSale(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, out pointThreshold))
                                        {
                                            vProduct.Description = string.Format(" 商品{0}需积分商城累计获得{1}积分以上可参与购买，请重新选择", productName, pointThreshold);
                                            vProduct.Remark = "Refresh";
                                            productList.Add(vProduct);
                                            break;
                                        }
                                    }

                                }
                                // The sale id is written onto the caller's line object, so callers
                                // that keep order_productList can see which sale applied.
                                order_productList[i].SalesPresellId = salesPreModel.Id;

                                //商品实际可参与的起订量、限订量、剩余售卖数量
                                decimal orderCountSum = orderDetailBll.GetSalespresellProductCount(customerModel.ManufacturersId, customerModel.ParentId, 0, salesPreModel.Id, customerModel.Id) / order_productList[i].Conversion;

                                decimal SaleQtyValue = salesPreModel.SaleQty;

                                // presellCount is the requested amount in the line's unit:
                                // OrderCount 36 at conversion 12 gives 3.
                                decimal presellCount = order_productList[i].OrderCount / order_productList[i].Conversion;

                                // If the request is below the minimum, the branches below pick a
                                // corrected quantity from minCount, SaleQty and maxCount and put
                                // "productId,quantity" in Remark. With minCount 5, maxCount 8 and
                                // SaleQty 100, a request of 2 becomes 5; with SaleQty 3 instead,
                                // it becomes 3.
                                decimal minCount = salesPreModel.MinOrderCount;

                                decimal maxCount = salesPreModel.MaxOrderCount - orderCountSum;

                                // 剩余数量为零
                                if (SaleQtyValue == 0)
                                {
                                    // A SaleQty of 0 means sold out. Remark is set to "Refresh",
                                    // as with the point thresholds.
                                    vProduct.Description = string.Format("商品{0}已售罄，请重新选择", productName);
                                    vProduct.Remark = "Refresh";
                                    productList.Add(vProduct);
                                    break;
                                }
                                // 可售数量为零
                                if (salesPreModel.MaxOrderCount > 0 && maxCount == 0)
                                {
                                    // With a limit set, a remaining allowance of exactly 0 blocks
                                    // the line. No Remark is set, so no corrected quantity is
                                    // offered.
                                    vProduct.Description = string.Format("商品{0}可售数量为0，不能购买", productName);
                                    productList.Add(vProduct);
                                    break;
                                }
                                //起订量有效
                                if (minCount > 0 && presellCount < minCount)
                                {
                                    //限订量有效
                                    if (salesPreModel.MaxOrderCount > 0 && presellCount < maxCount)
                                    {
                                        //起订量小于限订量

                                        if (minCount < maxCount)
                                        {
                                            //起订量小于等于剩余数量
                                            if (minCount <= SaleQtyValue)
                                            {
                                                // The minimum fits both the remaining limit and the
                                                // stock, so the quantity is raised to minCount.
                                                vProduct.Description = string.Format("商品{0}起订量为{1}，已修改数量为{2}，请重新提交", productName, minCount, minCount);
                                                vProduct.Remark = string.Format("{0},{1}", order_productList[i].ProductIdStr, minCount.ToString());
                                                productList.Add(vProduct);
                                                break;
                                            }
                                            else if (minCount > SaleQtyValue && presellCount != SaleQtyValue)
                                            {
                                                // The minimum exceeds the remaining stock, so the
                                                // whole SaleQty is offered instead, unless the
                                                // request already equals it.
                                                vProduct.Description = string.Format("商品{0}购买数量只能为{1}，已修改数量为{2}，请重新提交", productName, SaleQtyValue, SaleQtyValue);
                                                vProduct.Remark = string.Format("{0},{1}", order_productList[i].ProductIdStr, SaleQtyValue.ToString());
                                                productList.Add(vProduct);
                                                break;
                                            }
                                        }

                                        else if (maxCount > SaleQtyValue && presellCount != SaleQtyValue)
                                        {
                                            // When the minimum is not below the remaining limit
                                            // and that limit exceeds the stock, SaleQty is
                                            // offered.
                                            vProduct.Description = string.Format("商品{0}购买数量只能为{1}，已修改数量为{2}，请重新提交", productName, SaleQtyValue, SaleQtyValue);
                                            vProduct.Remark = string.Format("{0},{1}", order_productList[i].ProductIdStr, SaleQtyValue.ToString());
                                            productList.Add(vProduct);
                                            break;
                                        }
                                        else if (maxCount <= SaleQtyValue && presellCount != maxCount)
                                        {
                                            // Otherwise the remaining limit is offered. For
                                            // example, minCount 6, maxCount 4, SaleQty 50 and a
                                            // request of 2 become 4.
                                            vProduct.Description = string.Format("商品{0}购买数量只能为{1}，已修改数量为{2}，请重新提交", productName, maxCount, maxCount);
                                            vProduct.Remark = string.Format("{0},{1}", order_productList[i].ProductIdStr, maxCount.ToString());
                                            productList.Add(vProduct);
                                            break;
                                        }

                                    }
                                    else if (salesPreModel.MaxOrderCount > 0 && presellCount > maxCount)
                                    {

                                        // The request is below the minimum but above the remaining
                                        // limit. It is cut to SaleQty when the limit exceeds the
                                        // stock, and to maxCount otherwise.
                                        if (maxCount > SaleQtyValue)
                                        {
                                            vProduct.Description = string.Format("商品{0}可售数量为{1}，已修改数量为{2}，请重新提交", productName, SaleQtyValue, SaleQtyValue);
                                            vProduct.Remark = string.Format("{0},{1}", order_productList[i].ProductIdStr, SaleQtyValue.ToString());
                                            productList.Add(vProduct);
                                            break;
                                        }
                                        else
                                        {
                                            vProduct.Description = string.Format("商品{0}限购数量为{1}，已修改数量为{2}，请重新提交", productName, maxCount, maxCount);
                                            vProduct.Remark = string.Format("{0},{1}", order_productList[i].ProductIdStr, maxCount.ToString());
                                            productList.Add(vProduct);
                                            break;
                                        }
                                    }
                                    else if (salesPreModel.MaxOrderCount > 0 && presellCount == maxCount)
                                    {
                                        // The request sits exactly at the remaining limit but
                                        // below the minimum. A correction to SaleQty happens only
                                        // when stock is short.
                                        if (presellCount > SaleQtyValue)
                                        {
                                            vProduct.Description = string.Format("商品{0}可售数量为{1}，已修改数量为{2}，请重新提交", productName, SaleQtyValue, SaleQtyValue);
                                            vProduct.Remark = string.Format("{0},{1}", order_productList[i].ProductIdStr, SaleQtyValue.ToString());
                                            productList.Add(vProduct);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        //下单数量小于等于剩余订单总数量
                                        if (presellCount <= SaleQtyValue)
                                        {
                                            //起订量小于剩余订单总数量
                                            if (minCount < SaleQtyValue)
                                            {
                                                // With no limit configured, a request within stock
                                                // is raised to minCount when the minimum is below
                                                // SaleQty. For example, min 5, SaleQty 20 and a
                                                // request of 2 become 5.
                                                vProduct.Description = string.Format("商品{0}起订量为{1}，已修改数量为{2}，请重新提交", productName, minCount, minCount);
                                                vProduct.Remark = string.Format("{0},{1}", order_productList[i].ProductIdStr, minCount.ToString());
                                                productList.Add(vProduct);
                                                break;
                                            }
                                            else if (presellCount != SaleQtyValue)
                                            {
                                                // When the minimum is at or above the remaining
                                                // stock, the request is set to SaleQty instead.
                                                vProduct.Description = string.Format("商品{0}购买数量只能为{1}，已修改数量为{2}，请重新提交", productName, SaleQtyValue, SaleQtyValue);
                                                vProduct.Remark = string.Format("{0},{1}", order_productList[i].ProductIdStr, SaleQtyValue.ToString());
                                                productList.Add(vProduct);
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // A request larger than the remaining stock is cut to
                                            // SaleQty.
                                            vProduct.Description = string.Format("商品{0}可售数量为{1}，已修改数量为{2}，请重新提交", productName, SaleQtyValue, SaleQtyValue);
                                            vProduct.Remark = string.Format("{0},{1}", order_productList[i].ProductIdStr, SaleQtyValue.ToString());
                                            productList.Add(vProduct);
                                            break;
                                        }

                                    }
                                }
                                else if (salesPreModel.MaxOrderCount > 0 && presellCount > maxCount) //下单数量大于限订量
                                {
                                    // The request meets the minimum but exceeds the remaining
                                    // limit. It is cut to SaleQty when stock is below both the
                                    // request and the limit (request 10, maxCount 8, SaleQty 5
                                    // becomes 5), and to maxCount otherwise.
                                    if (SaleQtyValue < presellCount && SaleQtyValue < maxCount)
                                    {
                                        vProduct.Description = string.Format("商品{0}可售数量为{1}，已修改数量为{2}，请重新提交", productName, SaleQtyValue, SaleQtyValue);
                                        vProduct.Remark = string.Format("{0},{1}", order_productList[i].ProductIdStr, SaleQtyValue.ToString());
                                        productList.Add(vProduct);
                                        break;
                                    }
                                    else
                                    {
                                        vProduct.Description = string.Format("商品{0}限购数量为{1}，已修改数量为{2}，请重新提交", productName, maxCount, maxCount);
                                        vProduct.Remark = string.Format("{0},{1}", order_productList[i].ProductIdStr, maxCount.ToString());
                                        productList.Add(vProduct);
                                        break;
                                    }

                                }
                                else if (presellCount > SaleQtyValue)//其他类型
                                {
                                    // No minimum or limit is breached, so only stock matters: a
                                    // request above SaleQty is cut to it.
                                    vProduct.Description = string.Format("商品{0}可售数量为{1}，已修改数量为{2}，请重新提交", productName, SaleQtyValue, SaleQtyValue);
                                    vProduct.Remark = string.Format("{0},{1}", order_productList[i].ProductIdStr, SaleQtyValue.ToString());
                                    productList.Add(vProduct);
                                    break;
                                }
                                // A line covered by a sale that passes skips the ordinary
                                // orderability, unit, min/max, permission, listing and stock
                                // checks.
                                continue;
                            }
                        }

                        product.MaxOrderCount = product.MaxOrderCount;//限订量
                        product.MinOrderCount = product.MinOrderCount;//起订量

                        var orderProduct = order_productList[i];

                        // Custom specs are stored as "specNameId:content" pairs separated by
                        // commas. Each pair must still match a customisable spec name whose
                        // CustomSpecId contains the content. An unknown spec name id falls back to
                        // an empty ProductSpecName.
                        if (!string.IsNullOrEmpty(orderProduct.CustomSpecs)) //判断是否选中规格是否有被删除
                        {
                            var customSpecs = orderProduct.CustomSpecs.Split(',');

                            foreach (var cs in customSpecs)
                            {
                                var specNameId = Transform.TransInt64(cs.Split(':')[0]);
                                var specNameContent = cs.Split(':')[1];

                                var Item = psnList.FirstOrDefault(w => w.Id == specNameId) ?? new ProductSpecName();

                                if (!Item.CustomSpecId.Contains(specNameContent))
                                {
                                    vProduct.Description = "定制商品" + productName + "的规格已被删除，不能订购";
                                    productList.Add(vProduct);
                                    // This break leaves only the spec loop; the remaining checks
                                    // still run for the line.
                                    break;
                                }
                            }
                        }

                        // The customer's price entry decides orderability. Products that are not
                        // orderable and products that are price-negotiable are both rejected.
                        if (!product.IsOrder)
                        {
                            vProduct.Description = "商品" + productName + "不允许订购";
                            productList.Add(vProduct);
                            break;
                        }

                        if (product.IsAllowPriceName)
                        {
                            vProduct.Description = "商品" + productName + "是价格面议商品，不允许订购";
                            productList.Add(vProduct);
                            break;
                        }

                        // Unit check: the line's unit must be non-zero and equal one of the
                        // product's enabled units. The nested ifs reach the message only when all
                        // three comparisons fail. The message names the model number when the
                        // product has one.
                        if (vProduct.IsUnit || vProduct.IsUnit1 || vProduct.IsUnit2)
                        {
                            if (order_productList[i].UnitId == 0 || (order_productList[i].UnitId != vProduct.UnitId || (!vProduct.IsUnit)))
                                if (order_productList[i].UnitId == 0 || (order_productList[i].UnitId != vProduct.Unit1Id || (!vProduct.IsUnit1)))
                                    if (order_productList[i].UnitId == 0 || (order_productList[i].UnitId != vProduct.Unit2Id || (!vProduct.IsUnit2)))
                                    {
                                        if (string.IsNullOrEmpty(vProduct.ModelNum))
                                        {
                                            vProduct.Description = "商品" + productName + "当前单位不允许订购";
                                        }
                                        else {
                                            vProduct.Description = "商品型号：" + vProduct.ModelNum + "的商品当前单位不允许订购";
                                        }
                                        productList.Add(vProduct);
                                        break;
                                    }
                        }

                        // The min/max values from the price entry are compared with OrderCount in
                        // base units, and apply only when positive. For example, MaxOrderCount 50
                        // with OrderCount 60 fails.
                        if (Convert.ToDecimal(orderCount) > Convert.ToDecimal(product.MaxOrderCount) && Convert.ToDecimal(product.MaxOrderCount) > 0)
                        {
                            vProduct.Description = "商品" + productName + "起订量不能大于限订量:" + Math.Round(product.MaxOrderCount, 2) + unitName;
                            productList.Add(vProduct);
                            break;
                        }

                        if (Convert.ToDecimal(orderCount) < Convert.ToDecimal(product.MinOrderCount) && Convert.ToDecimal(product.MinOrderCount) > 0)
                        {
                            vProduct.Description = "商品" + productName + "起订量不能小于起订量:" + Math.Round(product.MinOrderCount, 2) + unitName;
                            productList.Add(vProduct);
                            break;
                        }

                        // Permission and visibility failures share the delisted message.
                        if (permissionProdcut.Exists(t => t.Id == order_productList[i].ProductId))
                        {
                            vProduct.Description = "商品" + productName + "已下架";
                            productList.Add(vProduct);
                            break;
                        }
                        else if (isVisible && !visibleProduct.Exists(t => t.Id == order_productList[i].ProductId))
                        {
                            vProduct.Description = "商品" + productName + "已下架";
                            productList.Add(vProduct);
                            break;
                        }
                        // Listing check: sub-level customers use the parent's multi-level listing,
                        // while top-level customers use the product's IsPutaway flag.
                        if (isSubset)
                        {
                            if (!multiNoputaBll.IsPutaway(customerModel.ParentId, order_productList[i].ProductId))
                            {
                                vProduct.Description = "商品" + productName + "已下架";
                                productList.Add(vProduct);
                                break;
                            }
                        }
                        else if (vProduct != null && !vProduct.IsPutaway)
                        {
                            vProduct.Description = "商品" + productName + "已下架";
                            productList.Add(vProduct);
                            break;
                        }

                        // When the stock check is off, the line passes at this point.
                        if (!isCheckStock)
                        {
                            continue;
                        }
                        ReturnData stock = new ReturnData();
                        // The requested base-unit amount goes into vProduct.StockQty, and stock is
                        // checked for the manufacturer and parent ids. The stock check's message
                        // becomes the Description.
                        vProduct.StockQty = orderCount;
                        List<ProductData> productDatas = new List<ProductData>();
                        productDatas.Add(vProduct);
                        stock = stockBll.CheckSaleQtySurpass(customerModel.ManufacturersId, customerModel.ParentId, productDatas);
                        if (!stock.Result)
                        {
                            vProduct.Description = stock.Message;
                            productList.Add(vProduct);
                            break;
                        }
                    }
                    else
                    {
                        // A product missing from the customer's price list is reported with only
                        // its id and a not-exists message, and the loop stops.
                        vProduct = new ProductData()
                        {
                            Id = order_productList[i].ProductId,
                            Description = "商品不存在"
                        };
                        productList.Add(vProduct);
                        break;
                    }
                }
            }
            return productList;
        }

        /// <summary>
        /// Lighter screen used by BatchAddCartBase. It returns the price entries of products that
        /// may not be added, without messages, and does not stop at the first failure. Products
        /// absent from the price list are not returned. Exceptions are logged and the list
        /// collected so far is returned.
        /// </summary>
        public List<ProductData> CheckProductBuyWhere(string dbkey, System.Guid customerId, List<Order_product_mid> order_productList)
        {

            CustomerDataBll cusBll = new CustomerDataBll(dbkey);
            ProductDataBll proBll = new ProductDataBll(dbkey);
            SalesPresellBll salesPreBll = new SalesPresellBll(dbkey);
            MultiLevelProductNoPutawayBll multiNoputaBll = new MultiLevelProductNoPutawayBll(dbkey);

            List<ProductData> productListRs = new List<ProductData>();
            List<long> productids = new List<long>();
            List<ProductData> productdatainfos = new List<ProductData>();
            IList<ProductData> productOrderPriceList = new List<ProductData>();


            try
            {
                if (order_productList != null && order_productList.Count > 0)
                {
                    // The ids are joined into a plain comma list for the SQL IN filter. The
                    // List<long> overload of GetProductOrderPriceList is used here.
                    productids = order_productList.Select(t => t.ProductId).ToList();
                    CustomerData customerModel = cusBll.GetModel(customerId);
                    productdatainfos = proBll.GetModelList(string.Format("Id IN ({0})", string.Join(",", productids)));
                    productOrderPriceList = proBll.GetProductOrderPriceList(customerModel.ManufacturersId, customerModel.ParentId, customerModel.Id, productids);
                    for (int i = 0; i < order_productList.Count; i++)
                    {
                        var unitCount = order_productList[i].UnitCount;
                        var orderCount = order_productList[i].OrderCount;
                        var conversion = order_productList[i].Conversion == 0 ? 1 : order_productList[i].Conversion;

                        var proItem = productOrderPriceList.FirstOrDefault(t => t.Id == order_productList[i].ProductId);
                        if (proItem != null)
                        {
                            // Listing comes first. Top-level customers need a put-away product
                            // row, and sub-level customers need the parent's multi-level listing.
                            // An unlisted product is added to the result and skipped.
                            if (customerModel.ManufacturersId == customerModel.ParentId)
                            {
                                if (!productdatainfos.Exists(t => t.Id == order_productList[i].ProductId && t.IsPutaway))
                                {
                                    productListRs.Add(proItem);
                                    continue;
                                }

                            }
                            else if (!multiNoputaBll.IsPutaway(customerModel.ParentId, order_productList[i].ProductId))
                            {
                                productListRs.Add(proItem);
                                continue;
                            }

                            // A sale found here replaces the ordinary checks: the product is
                            // rejected only if it is a presale not yet started, or if its SaleQty
                            // is 0 or less. Without a sale, products that are not orderable, that
                            // are price-negotiable, or whose row has CustomType 1 are rejected.
                            var salesPreModel = salesPreBll.GetStartSalesPresell(customerModel.ParentId, customerModel.Id, order_productList[i].ProductId, new List<int> { 1, 0 }, 0,new List<int> { 1,3 }, false);
                            if (salesPreModel != null)
                            {
                                if (salesPreModel.Type == 1 && salesPreModel.State == 0)
                                {
                                    productListRs.Add(proItem);
                                }
                                else if (salesPreModel.SaleQty <= 0)
                                {
                                    productListRs.Add(proItem);
                                }
                            }
                            else if (!proItem.IsOrder)
                            {
                                productListRs.Add(proItem);
                            }
                            else if (proItem.IsAllowPriceName)
                            {
                                productListRs.Add(proItem);
                            }
                            else if (productdatainfos.Exists(t => t.Id == proItem.Id && t.CustomType == 1))
                            {
                                productListRs.Add(proItem);
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return productListRs;
        }

        /// <summary>
        /// Response shape for updateCartUnit and UpdatePrice, serialized straight to JSON. Those
        /// methods fill newPrice from OldSumPrice, discounts from PrivilegePrice, orderDetailList
        /// with the recalculated lines, and set the isSussess flag.
        /// </summary>
        public class promotion
        {
            /// <summary>
            /// 购买数量
            /// </summary>
            public decimal buyCount { get; set; }
            /// <summary>
            /// 购买商品的购物车编号的集合
            /// </summary>
            public List<string> cartid { get; set; }
            /// <summary>
            /// 新价格
            /// </summary>
            public decimal newPrice { get; set; }
            /// <summary>
            /// 优惠
            /// </summary>
            public decimal discounts { get; set; }
            /// <summary>
            /// 是否发生价格变动
            /// </summary>
            public bool isSussess { get; set; }
            /// <summary>
            /// 订单详情（购物车商品详情)
            /// </summary>
            public List<Order_product_mid> orderDetailList { get; set; }
        }

        bool IShoppCart.UpdateData(string dbkey,long cartid, decimal count,string remark)
        {
            // Updates one cart row's quantity and remark. A count of 0 or less leaves the
            // quantities untouched, so only the remark can change. The dbkey is required, and any
            // exception yields false.
            try {
                if (string.IsNullOrEmpty(dbkey))
                {
                    return false;
                }
                BraveRel.BLL.ShoppingCartData shopcarBll = new BraveRel.BLL.ShoppingCartData(dbkey);
                var icemodel = shopcarBll.GetModel(cartid);
                if (count > 0 )
                {
                    var productinfo = new BraveRel.BLL.ProductData(dbkey).GetModel(icemodel.ProductId);
                    var conversion = 1m;
                    // A row without a unit is assigned the product's base unit, which keeps
                    // conversion 1.
                    if (icemodel.UnitId == productinfo.UnitId || icemodel.UnitId == 0)
                    {
                        if (icemodel.UnitId == 0)
                        {
                            icemodel.UnitId = productinfo.UnitId;
                        }
                    }
                    // For Unit1 or Unit2 the product's conversion is used, with 0 treated as 1.
                    // For example, count 4 in a Unit2 with Conversion2 = 6 stores UnitCount 4 and
                    // Count 24.
                    if (icemodel.UnitId == productinfo.Unit1Id && productinfo.Unit1Id > 0)
                    {
                        conversion = productinfo.Conversion1 == 0 ? 1 : productinfo.Conversion1;
                    }
                    if (icemodel.UnitId == productinfo.Unit2Id && productinfo.Unit2Id >= 0)
                    {
                        conversion = productinfo.Conversion2 == 0 ? 1 : productinfo.Conversion2;
                    }
                    icemodel.UnitCount = count;
                    icemodel.Count = count * conversion;
                    icemodel.Conversion = conversion;
                }
                // Blank remarks and the literal text "undefined" are ignored, so an unset value
                // from the client does not overwrite a stored remark.
                if (!string.IsNullOrWhiteSpace(remark) && remark != "undefined") {
                    icemodel.Remark = remark;
                }
                return shopcarBll.Update(icemodel);
            } catch(Exception ex) {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }

        string IShoppCart.CheckAndUpdate(string dbkey, long cartid, decimal count, string remark)
        {
            // Result stays false until UpdateShoppingCartCountAndRemark reports success. A missing
            // cart row returns false immediately.
            ReturnData result = new ReturnData();
            result.Result = false;
            try
            {

                ShoppingCartDataBll shopCartBll = new ShoppingCartDataBll(dbkey);
                SalesPresellBll salesPreBll = new SalesPresellBll(dbkey);
                ShoppingCartData icemodel = shopCartBll.GetModel(cartid);

                if (icemodel == null)
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(result);
                }
                //检验秒杀活动的最大最小订购量
                ReturnData checkResult = salesPreBll.ChechSalesPresellMaxOrMinCount(icemodel.CustomerId, icemodel.ProductId, count);
                // When the sale limits reject the count, the check's ReturnObj becomes the
                // quantity that is saved. The same value and its message are passed back, so the
                // response shows both the correction and the update outcome.
                if (!checkResult.Result)
                {
                    count = (decimal)checkResult.ReturnObj;
                    result.ReturnObj = checkResult.ReturnObj;
                    result.Message = checkResult.Message;
                }
                result.Result = shopCartBll.UpdateShoppingCartCountAndRemark(cartid, count, remark);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 多选购物车合并数据
        /// </summary>
        string IShoppCart.updateCartState(string dbkey, string idstr, System.Guid CustomerId, bool isCalculation, bool isMancOrder, bool IsSeachNoStartSalesPresell)
        {
            // Marks the rows listed in idstr for this customer through updateCartState. Result is
            // true when any row changed.
            ReturnData result = new ReturnData();
            ShoppingCartDataBll bll = new ShoppingCartDataBll(dbkey);

            result.Result = bll.updateCartState(dbkey, idstr, CustomerId) > 0 ? true : false;
            // With isCalculation set, the whole cart is repriced. Message carries PrivilegePrice
            // as text, ReturnObj the line details and ReturnObj2 the full OrderData.
            if (isCalculation && result.Result)
            {
                OrderData orderData = GetCombinData(dbkey, CustomerId.ToString(), isMancOrder, IsSeachNoStartSalesPresell);
                result.Message = orderData.PrivilegePrice.ToString();
                result.ReturnObj = orderData.ProductDetailList;
                result.ReturnObj2 = orderData;
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 购物车 切换单位修改单价
        /// </summary>
        string IShoppCart.updateCartUnit(string dbkey, string unitId, string cartid, string unitJson, bool isMancOrder, bool IsSeachNoStartSalesPresell)
        {

            // The default response reports no change. It is returned as is when cartid is empty or
            // when the row already uses the requested unit.
            promotion p = new promotion();
            p.newPrice = 0;
            p.discounts = 0;
            p.orderDetailList = null;
            p.isSussess = false;
            if (string.IsNullOrEmpty(cartid))
            {
                return JsonConvert.SerializeObject(p);
            }
            List<UnitData> selectlist = new List<UnitData>();
            // unitJson is the client's unit list, and the selected unit's Conversion is taken from
            // it rather than from the product.
            selectlist = JsonConvert.DeserializeObject<List<UnitData>>(unitJson);
            ShoppingCartData model = new BraveRel.BLL.ShoppingCartData(dbkey).GetModel(long.Parse(cartid));
            if (model.UnitId== Transform.TransInt64(unitId))
            {
                return JsonConvert.SerializeObject(p);
            }
            model.UnitId = long.Parse(unitId);
            model.Conversion = selectlist.Where(a => a.Id == long.Parse(unitId)).ToList().FirstOrDefault().Conversion;
            // UnitCount is kept and Count is recomputed from the new conversion: 3 units switched
            // to a unit with conversion 12 give Count 36.
            model.Count = model.Conversion * model.UnitCount;
            model.UnitCount = model.UnitCount;
            new BraveRel.BLL.ShoppingCartData(dbkey).Update(model);
            // After saving, the whole cart is repriced, so the response holds the new totals and
            // line details.
            OrderData od = GetCombinData(dbkey, model.CustomerId.ToString(), isMancOrder, IsSeachNoStartSalesPresell);
            p.newPrice = od.OldSumPrice;
            p.discounts = od.PrivilegePrice;
            p.orderDetailList = od.ProductDetailList;
            p.isSussess = true;
            return JsonConvert.SerializeObject(p);

        }

        /// <summary>
        /// 购物车 更改单价
        /// </summary>
        string IShoppCart.UpdatePrice(string dbkey,string CustomerId, string cartid, bool isMancOrder, bool IsSeachNoStartSalesPresell)
        {
            promotion p = new promotion();
            // A missing customer or cart id returns the default no-change response. Otherwise the
            // cart is repriced through GetCombinData.
            if (string.IsNullOrEmpty(CustomerId)|| string.IsNullOrEmpty(cartid))
            {
                p.newPrice = 0;
                p.discounts = 0;
                p.orderDetailList = null;
                p.isSussess = false;
                return JsonConvert.SerializeObject(p);
            }
            OrderData od = GetCombinData(dbkey, CustomerId, isMancOrder, IsSeachNoStartSalesPresell);
            p.newPrice = od.OldSumPrice;
            p.discounts = od.PrivilegePrice;
            p.orderDetailList = od.ProductDetailList;
            p.isSussess = true;
            return JsonConvert.SerializeObject(p);
        }

        /// <summary>
        /// 查询符合赠品价格的赠品集合
        /// </summary>
        /// <returns>订单详情集合</returns>
        public OrderData GetCombinData(string dbkey, string customerId, bool isMancOrder, bool IsSeachNoStartSalesPresell)
        {
            // Prices the customer's whole cart. Cart rows, newest first, become Order_product_mid
            // lines, and unless isMancOrder is set, live and sale prices and point warnings are
            // reapplied. OrderCalculate runs twice and the result combines both runs.
            // Per-base-unit prices are then scaled to each line's unit. An empty customer id or an
            // empty cart returns a blank OrderData.
            OrderData od = new OrderData();
            if (string.IsNullOrEmpty(customerId))
            {
                return od;
            }


            // Guid.Parse throws on a malformed customer id, and this method does not catch the
            // exception.
            CustomerData cus = new BraveRel.BLL.CustomerData(dbkey).GetModel(System.Guid.Parse(customerId));
            // The ordering clause is appended to the filter string, so GetCartList returns the
            // rows newest first.
            string strWhere = string.Format("customerId='{0}'   order by createTime desc ", new System.Guid(customerId));
            List<ShoppingCartData> shopCarModeList = new ShoppingCartDataBll(dbkey).GetCartList(strWhere); //购物车购物车表
            if (shopCarModeList == null || shopCarModeList.Count == 0)
            {
                return od;
            }
            List<Order_product_mid> order_midList = new List<Order_product_mid>();
            List<GiftData> giftlist = new List<GiftData>();
            SystemSettingBll systemsBll = new SystemSettingBll(dbkey);
            ProductDataBll productBll = new ProductDataBll(dbkey);
            LiveBroadcastBll liveBll = new LiveBroadcastBll(dbkey);
            BraveRel.BLL.LiveProduct liveProductBll = new BraveRel.BLL.LiveProduct(dbkey);
            SalesPresellBll salesPreBll = new SalesPresellBll(dbkey);
            MemberPointRuleBll merberPointRuleBll = new MemberPointRuleBll(dbkey);
            // Pricing runs with a LoginData of Type 2 built from the customer's ids.
            LoginData loginModel = new LoginData()
            {
                ParentId = cus.ParentId,
                ManufacturersId = cus.ManufacturersId,
                Type = 2,
                Id = cus.Id
            };

            if (shopCarModeList != null && shopCarModeList.Count > 0)
            {
                List<long> liveProductIds = new List<long>();
                UnitData unit;
                ProductData vProduct = null;
                int pointThreshold = 0;
               // isFlash and pointThreshold are computed once for the customer and shared across
               // rows. An IsAcross sale with its own threshold overwrites both, so later Type 3
               // rows test the overwritten values.
               bool isFlash = merberPointRuleBll.IsShowFlashSale(cus.ManufacturersId, cus.ParentId, cus.Id, out pointThreshold);
                for (int i = 0; i < shopCarModeList.Count; i++)
                {
                    // Price and OldPrice start from the row's MarkPrice. The loop after
                    // OrderCalculate multiplies them by the unit conversion, so prices are per
                    // base unit during the calculation.
                    var order_mid = new Order_product_mid()
                    {
                        Id = shopCarModeList[i].Id,
                        ProductId = shopCarModeList[i].ProductId,
                        PoromtionRuleName = string.Empty,
                        Release = shopCarModeList[i].Release,
                        UnitName = shopCarModeList[i].UnitName,
                        UnitId = shopCarModeList[i].UnitId,
                        UnitList = shopCarModeList[i].UnitList,
                        IsMinUnit = shopCarModeList[i].IsMinUnit,
                        UnitCount = shopCarModeList[i].UnitCount,
                        Price = shopCarModeList[i].MarkPrice,
                        OldPrice = shopCarModeList[i].MarkPrice,
                        Conversion = shopCarModeList[i].Conversion,
                        OrderCount = shopCarModeList[i].Count,
                        CustomSpecs = shopCarModeList[i].CustomSpecs,
                        IsUpdatePrice = false,
                    };
                    //经销商从订单转成购物车时，重新读取实时价格（PM价格）和秒杀属性
                    if (!isMancOrder)
                    {
                        bool isLiveProduct = false;
                        if (shopCarModeList[i].LiveId > 0)
                        {
                            BraveRel.Model.LiveBroadcast liveModel = liveBll.GetModel(shopCarModeList[i].LiveId);
                            // A live line in the Enable or End state gets the live price only when
                            // the live is a diversion live, and its product id is collected in
                            // liveProductIds. Other states reset LiveId on the in-memory row only;
                            // the change is not saved.
                            if (liveModel != null && (liveModel.State == (int?)LiveState.Enable || liveModel.State == (int?)LiveState.End))
                            {
                                if (liveModel.IsDiversionLive)
                                {
                                    isLiveProduct = true;
                                    liveProductIds.Add(shopCarModeList[i].ProductId);
                                    string liveWhere = string.Format("LiveId = '{0}' and ProductId = '{1}'", shopCarModeList[i].LiveId, shopCarModeList[i].ProductId);
                                    BraveRel.Model.LiveProduct liveProductModel = liveProductBll.GetModel(liveWhere);
                                    vProduct = productBll.GetModel(shopCarModeList[i].ProductId);
                                    productBll.SetMidProductLivePrice(order_mid, vProduct, liveProductModel);
                                }
                            }
                            else
                            {
                                shopCarModeList[i].LiveId = 0;
                            }
                        }
                        if (!isLiveProduct)
                        {
                            SalesPresell salesPreModel = null;
                            if (IsSeachNoStartSalesPresell)
                            {
                               salesPreModel = salesPreBll.GetStartSalesPresell(cus.ParentId, cus.Id, shopCarModeList[i].ProductId, new List<int> { 1, 0 }, 0, new List<int> { 1, 3 }, false);
                            }
                            else {
                                 salesPreModel = salesPreBll.GetStartSalesPresell(cus.ParentId, cus.Id, shopCarModeList[i].ProductId, new List<int> { 1 }, 0, new List<int> { 1 }, false);
                            }
                            // Called for every non-live line, with a null sale when none applies.
                            // liveProductIds is passed as collected so far.
                            productBll.SetMidProductSalesPresellPrice(order_mid, salesPreModel, liveProductIds, false);

                            if (salesPreModel != null)
                            {
                                // Point warnings only annotate the line and do not reject it,
                                // unlike the add path. IsAcross sales use their own threshold, and
                                // Type 3 sales warn when the customer misses a non-zero threshold.
                                if (salesPreModel.IsAcross)
                                {
                                    if (salesPreModel.PointThreshold > 0)
                                    {
                                        pointThreshold = salesPreModel.PointThreshold;
                                         isFlash = merberPointRuleBll.IsSufficeFlashSaleThreshold(cus, pointThreshold);
                                        if (!isFlash)
                                        {
                                            order_mid.SecondKillPointWarning = string.Format("未达到活动门槛(累计获取积分＜{0})", pointThreshold);
                                        }
                                    }

                                }
                                else
                                {
                                    if (salesPreModel.Type == 3 && !isFlash && pointThreshold != 0)
                                    {
                                        order_mid.SecondKillPointWarning = string.Format("未达到活动门槛(累计获取积分＜{0})", pointThreshold);
                                    }

                                }
                            }

                        }
                    }
                    order_midList.Add(order_mid);
                }

                // OrderCalculate runs twice on the same lines, first with the fourth argument true
                // and then false. The first result is returned, but its PrivilegePrice,
                // OldSumPrice and DistributionPrice come from the second. Live pricing mode 3 is
                // used when any live product was collected, and 0 otherwise.
                od = new PromotionDataBll(dbkey).OrderCalculate(loginModel, order_midList, out giftlist, true, false, false, liveProductIds.Count > 0 ? 3 : 0, liveProductIds);
                OrderData od_new = new PromotionDataBll(dbkey).OrderCalculate(loginModel, order_midList, out giftlist, false, false, false, liveProductIds.Count > 0 ? 3 : 0, liveProductIds);
                od.PrivilegePrice = od_new.PrivilegePrice;
                od.OldSumPrice = od_new.OldSumPrice;
                // Distribution amounts are calculated only when the second run has a positive
                // NewSumPrice.
                if (od_new.NewSumPrice > 0)
                {
                    new DistributionOrderProductBll(dbkey).CalcDistributionOrderAdd(od_new.ManufacturersId, od_new, order_midList);//计算分销订单总价金额
                }
                od.DistributionPrice = od_new.DistributionPrice;
                for (int i = 0; i < order_midList.Count; i++)
                {
                    var isMinUnit = order_midList[i].IsMinUnit;
                    //单位转换
                    UnitData unitindex = order_midList[i].UnitList.Where(a => a.Id == order_midList[i].UnitId).FirstOrDefault();
                    // The conversion comes from the line's UnitList entry for its unit, defaulting
                    // to 1. A base-unit price of 2.5 shown for a box of 12 becomes 30.
                    decimal conversion = unitindex != null ? unitindex.Conversion : 1;
                    order_midList[i].OldPrice = order_midList[i].OldPrice * conversion;
                    order_midList[i].Price = order_midList[i].Price * conversion;
                    //显示在页面上的总价 不能用此金额计算

                }
                od.ProductDetailList = order_midList;
            }
            return od;
        }

        public string ResultOrderPromotion(string dbkey, string orderId, string selectJsonData, string updateJsonData)
        {
            // Reprices an existing order for display. The stored non-gift lines are merged with
            // client edits from updateJsonData and recalculated with promotions and any recorded
            // coupon. They are returned as cart-shaped JSON that includes gift rows built from
            // selectJsonData. An exception or missing data returns an empty string.
            try
            {

                ProductDataBll productBll = new ProductDataBll(dbkey);
                ShoppingCartDataBll shopCartBll = new ShoppingCartDataBll(dbkey);
                SalesPresellBll salesPreBll = new SalesPresellBll(dbkey);
                // orderId is parsed with long.Parse, and the order row supplies the customer whose
                // pricing context is rebuilt.
                OrderData od = new BraveRel.BLL.OrderData(dbkey).GetModel(long.Parse(orderId));
                CustomerData cus = new BraveRel.BLL.CustomerData(dbkey).GetModel(od.CustomerId);

                List<Order_product_mid> order_midList= new List<Order_product_mid>();
                order_midList = new BraveRel.BLL.Order_product_mid(dbkey).GetModelList(string.Format(" OrderId='{0}' and IsGift=0 ", (od.Id)));


                // A missing dbkey, customer or line set returns an empty string before any pricing
                // happens.
                if (string.IsNullOrEmpty(dbkey) || cus == null || order_midList == null || order_midList.Count == 0)
                {
                    return string.Empty;
                }
                List<GiftData> giftlist = new List<GiftData>();
                SystemSettingBll systemsBll = new SystemSettingBll(dbkey);

                LoginData loginModel = new LoginData()
                {
                    ParentId = cus.ParentId,
                    ManufacturersId = cus.ManufacturersId,
                    Type = 2,
                    Id = cus.Id
                };
                Order_product_mid updateProductModel = null;
                List<Order_product_mid> updateOrder_midList = new List<Order_product_mid>();
                // Malformed edit JSON is not treated as an error: the list becomes null and every
                // line is handled as unedited.
                try
                {
                    if (!string.IsNullOrEmpty(updateJsonData))//修改过状态和价格
                    {
                        updateOrder_midList = JsonConvert.DeserializeObject<List<Order_product_mid>>(updateJsonData);
                    }
                }
                catch (Exception)
                {
                    updateOrder_midList = null;
                }

                string productIds = string.Empty;
                for (int i = 0; i < order_midList.Count; i++)
                {
                    productIds += order_midList[i].ProductId + ",";
                }

                // Trims the trailing comma for the IN filter. The guard above ensures at least one
                // id is present.
                productIds = productIds.Substring(0, productIds.Length - 1);

                var productinfoList = productBll.GetModelList(string.Format(" Id in ({0})", productIds));//这里直接取了商品整个数据

                if (order_midList != null && order_midList.Count > 0)
                {
                    ProductData product = null;
                    UnitData unit = null;
                    BraveRel.BLL.UnitData unitBll = new BraveRel.BLL.UnitData(dbkey);
                    for (int i = 0; i < order_midList.Count; i++)
                    {
                        // Edits are matched to lines by Id. When a line has several edits, the one
                        // with the highest OrderIndex wins.
                        updateProductModel = updateOrder_midList != null && updateOrder_midList.Count > 0 ? updateOrder_midList.Where(d => d.Id == order_midList[i].Id).OrderByDescending(a => a.OrderIndex).ToList().FirstOrDefault() : null;
                        product = productinfoList.Where(a => a.Id == order_midList[i].ProductId).FirstOrDefault();
                        if (product != null)
                        {
                            if (updateProductModel != null)
                            {
                                // Edited prices arrive per chosen unit and are stored per base
                                // unit: 30 for a box with Conversion 12 becomes 2.50, rounded away
                                // from zero to two places. UpdatePrice keeps the new price only
                                // when it differs from OldPrice, and IsUpdatePrice follows it.
                                if (updateProductModel.IsUpdatePrice)
                                {
                                    if (order_midList[i].Conversion > 1)
                                    {
                                        order_midList[i].Price = Math.Round(updateProductModel.Price / order_midList[i].Conversion, 2, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        order_midList[i].Price = Math.Round(updateProductModel.Price, 2, MidpointRounding.AwayFromZero);
                                    }
                                    order_midList[i].UpdatePrice = order_midList[i].Price == order_midList[i].OldPrice ? 0 : order_midList[i].Price;
                                    if (order_midList[i].UpdatePrice > 0)
                                    {
                                        order_midList[i].IsUpdatePrice = true;
                                    }
                                    else
                                    {
                                        order_midList[i].IsUpdatePrice = false;
                                    }
                                }
                                else
                                {
                                    // When the edit carries no price change, the flag is true only
                                    // if a stored UpdatePrice is positive and Price still differs
                                    // from OldPrice.
                                    order_midList[i].IsUpdatePrice = order_midList[i].UpdatePrice > 0 && order_midList[i].Price != order_midList[i].OldPrice ? true : false;
                                }
                            }
                            else
                            {
                                // A line without any edit keeps its IsUpdatePrice unless a stored
                                // UpdatePrice is positive; in that case the flag is rederived from
                                // the price difference.
                                if (order_midList[i].UpdatePrice > 0)
                                {
                                    order_midList[i].IsUpdatePrice = order_midList[i].Price != order_midList[i].OldPrice ? true : false;
                                }
                            }
                            order_midList[i].Price = order_midList[i].Price;
                            order_midList[i].OldPrice = order_midList[i].OldPrice;
                            // Display fields are refreshed from the current product row rather
                            // than taken from the stored order line.
                            order_midList[i].PoromtionRuleName = string.Empty;
                            order_midList[i].PName = product.Name;
                            order_midList[i].ImgName = product.ImgName;
                            order_midList[i].ProductCode = product.ProductCode;
                            order_midList[i].ModelNum = product.ModelNum;
                            order_midList[i].ProductCustomerId = product.CustomerId;
                            #region 单位列表
                            // Builds the unit choices for the line: the base unit with conversion
                            // 1, then Unit1 and Unit2 when enabled. Both larger units reuse the
                            // line's stored Conversion rather than the product's current factors.
                            // unitName and unitLoadingFee follow whichever unit the line uses.
                            var unitlist = new List<UnitData>();
                            bool isunit = product.IsUnit || product.IsUnit1 || product.IsUnit2;
                            unit = unitBll.GetModel(product.UnitId);
                            string uname = unit != null ? unit.Name : string.Empty; //当前单位默认缓存的为最小单位
                            string unitName = uname;
                            decimal unitLoadingFee = product.LoadingFee;
                            if (isunit)
                            {
                                if (product.UnitId > 0 && product.IsUnit)//默认最小单位
                                {
                                    if (unit != null)
                                    {
                                        unitlist.Add(new UnitData()
                                        {
                                            Id = product.UnitId,
                                            IsMinUnitName = true,
                                            Name = unit.Name,
                                            Conversion = 1,
                                            MinUnitName = uname,
                                            LoadingFee = product.LoadingFee
                                        });
                                    }
                                    //赋值当前单位
                                    if (unit != null && order_midList[i].UnitId == product.UnitId)
                                    {
                                        order_midList[i].IsMinUnit = true;//设置标识 订单付通表细单只用传订购数量
                                        unitName = unit.Name;
                                        unitLoadingFee = product.LoadingFee;
                                    }
                                }
                                if (product.Unit1Id > 0 && product.IsUnit1)
                                {
                                    unit = unitBll.GetModel(product.Unit1Id);
                                    if (unit != null)
                                    {
                                        unitlist.Add(new UnitData()
                                        {
                                            Id = product.Unit1Id,
                                            IsMinUnitName = false,
                                            Name = unit.Name,
                                            Conversion = order_midList[i].Conversion,
                                            MinUnitName = uname,
                                            LoadingFee = product.LoadingFee1
                                        });
                                    }
                                    //赋值当前单位
                                    if (unit != null && order_midList[i].UnitId == product.Unit1Id)
                                    {
                                        unitName = unit.Name;
                                        unitLoadingFee = product.LoadingFee1;
                                    }
                                }
                                if (product.Unit2Id > 0 && product.IsUnit2)
                                {
                                    unit = unitBll.GetModel(product.Unit2Id);
                                    if (unit != null)
                                    {
                                        unitlist.Add(new UnitData()
                                        {
                                            Id = product.Unit2Id,
                                            IsMinUnitName = false,
                                            Name = unit.Name,
                                            Conversion = order_midList[i].Conversion,
                                            MinUnitName = uname,
                                            LoadingFee = product.LoadingFee2
                                        });
                                    }
                                    if (unit != null && order_midList[i].UnitId == product.Unit2Id)
                                    {
                                        unitName = unit.Name;
                                        unitLoadingFee = product.LoadingFee2;
                                    }
                                }
                            }
                            #endregion

                            order_midList[i].UnitLoadingFee = unitLoadingFee;
                            order_midList[i].UnitName = unitName;
                            order_midList[i].UnitList = unitlist;
                            // Every repriced line is marked as selected.
                            order_midList[i].Release = true;

                            // IsAcross is copied from the sale the line was ordered under, when
                            // that sale can still be loaded.
                            if (order_midList[i].SalesPresellId > 0)
                            {
                                SalesPresell salesPreModel = salesPreBll.GetModel(order_midList[i].SalesPresellId);
                                order_midList[i].IsAcross = salesPreModel != null ? salesPreModel.IsAcross : false;
                            }
                        }
                    }

                    // The recalculation uses mode 1 with no live list, and its second and third
                    // boolean arguments are true, unlike the cart preview. The order id is
                    // restored on the returned data.
                    od = new PromotionDataBll(dbkey).OrderCalculate(loginModel, order_midList, out giftlist, false, true, true, 1, null);
                    od.Id = Transform.TransInt64(orderId);

                    var couponRecordBll = new CouponRecordBll(dbkey);
                    // A coupon already recorded for this customer and order is reapplied to the
                    // new totals, but only when the new total is positive.
                    var model = couponRecordBll.GetModel($" CustomerId='{od.CustomerId}' and OrderId={Convert.ToInt64(orderId)}");
                    if (model != null && od.NewSumPrice > 0)
                    {
                        var couponBll = new CouponBll(dbkey);
                        couponBll.SetUpdateOrderCouponInfo(true, model.CouponId, od.ManufacturersId, od, order_midList);
                    }
                    if (od.NewSumPrice > 0)
                    {
                        new DistributionOrderProductBll(dbkey).CalcDistributionOrder(od.ManufacturersId, od, order_midList);//计算分销订单总价金额
                    }
                }

                List<ShoppingCartData> CartList = new List<ShoppingCartData>();
                PromotionDataBll proBll = new PromotionDataBll(dbkey);
                // pidStr keeps a trailing comma, as in "15,16,", and is passed that way to
                // GetProductPromotionList.
                string pidStr = string.Empty;
                for (int i = 0; i < order_midList.Count; i++)
                {
                    pidStr += order_midList[i].ProductId + ",";

                }
                //获取符合活动价格的商品
                IList<ProductData> productlistalls = new ProductDataBll(dbkey).GetProductPromotionList(cus.ParentId, cus.Id, 1, 1, 3, pidStr, false, false);//获取符合专辑促销的商品列表
                ProductData promotionPro = null;

                // promotionList collects one entry per promotion that has an IsOneMore line, plus
                // an order-level entry added later. Its isSelect flags record which promotions
                // have selected gifts.
                List<promotionCheck> promotionList = new List<promotionCheck>();
                string promotionId = string.Empty;
                UnitData unittem = null;
                for (int i = 0; i < order_midList.Count; i++)
                {
                    ShoppingCartData cartModeltem = new ShoppingCartData();
                    //单位转换
                    var isMinUnit = order_midList[i].IsMinUnit;
                    cartModeltem.ProductId = order_midList[i].ProductId;
                    // The line's unit entry decides how the count is shown. The base unit shows
                    // OrderCount and a larger unit shows UnitCount, and the entry's conversion
                    // feeds the base-unit total hint.
                    unittem = order_midList[i].UnitList.Where(a => a.Id == order_midList[i].UnitId).FirstOrDefault();
                    string unitName = unittem != null ? unittem.MinUnitName : string.Empty;
                    isMinUnit = unittem != null ? unittem.IsMinUnitName : false;

                    decimal conversion = 1;
                    if (unittem != null)
                    {
                        conversion = unittem.Conversion == 0 ? 1 : unittem.Conversion;
                    }

                    cartModeltem.UnitName = order_midList[i].UnitName;
                    cartModeltem.UnitList = order_midList[i].UnitList;
                    // Stored per-base-unit prices are scaled back to the chosen unit for display:
                    // 2.5 × Conversion 12 = 30.
                    cartModeltem.MarkPrice = order_midList[i].Price * order_midList[i].Conversion;
                    cartModeltem.OldPrice = order_midList[i].OldPrice * order_midList[i].Conversion;
                    cartModeltem.ProductCode = order_midList[i].ProductCode != null ? order_midList[i].ProductCode : string.Empty;
                    cartModeltem.Count = isMinUnit ? order_midList[i].OrderCount : order_midList[i].UnitCount;
                    cartModeltem.LoadingFee = order_midList[i].UnitLoadingFee;
                    // A larger unit also shows its total in base units. For example, 3 boxes at
                    // conversion 12 produce "(共36" followed by the base unit name and a closing
                    // bracket.
                    cartModeltem.MinUnitConvertValue = !isMinUnit && unittem != null ? "(共" + (conversion * cartModeltem.Count).ToString("0.##") + unittem.MinUnitName + ")" : string.Empty;
                    promotionPro = productlistalls.Where(p => p.Id == order_midList[i].ProductId).FirstOrDefault();
                    cartModeltem.RuleName = "";
                    if (promotionPro != null && promotionPro.Id > 0)
                    {
                        if (promotionPro.PromotionList != null)
                        {
                            // Only the product's first promotion is turned into the rule text.
                            cartModeltem.RuleName = Utility.GetPromotionRule(promotionPro.PromotionList[0].PromotionRule);//促销文言
                        }
                    }
                    else
                    {
                        cartModeltem.RuleName = "";
                    }
                    cartModeltem.CustomerId = od.CustomerId;
                    cartModeltem.ProductCustomerId = order_midList[i].ProductCustomerId;
                    cartModeltem.SaveImgName = order_midList[i].ImgName;
                    cartModeltem.Id = 0;
                    cartModeltem.PName = order_midList[i].PName;
                    cartModeltem.CategoryName = order_midList[i].CategoryName;
                    cartModeltem.Description = "";
                    cartModeltem.SpeName = order_midList[i].SpeName;
                    cartModeltem.Id = order_midList[i].Id;
                    cartModeltem.Release = order_midList[i].Release;
                    cartModeltem.ModleNum = order_midList[i].ModelNum;
                    cartModeltem.CreateTime = order_midList[i].Createtime;
                    cartModeltem.IsOneMore = !order_midList[i].IsGift && order_midList[i].IsOneMore;
                    cartModeltem.PromotionRuleData = order_midList[i].PromotionRuleData;
                    cartModeltem.ProductPromotionflag = order_midList[i].ProductPromotionflag;
                    cartModeltem.IsPromotionedChangePrice = order_midList[i].IsPromotionedChangePrice;
                    cartModeltem.CustomSpecs = order_midList[i].CustomSpecs;
                    // A one-more promotion is registered the first time its id appears.
                    // promotionId skips consecutive repeats, and the list lookup skips ids seen
                    // earlier.
                    if (order_midList[i].IsOneMore && order_midList[i].PromotionRuleData != null && order_midList[i].PromotionRuleData.PromotionId > 0 && promotionId != order_midList[i].PromotionRuleData.PromotionIdStr)
                    {
                        promotionId = order_midList[i].PromotionRuleData.PromotionIdStr;
                        promotionCheck pc_item = null;
                        if (promotionList != null && promotionList.Count > 0)
                        {
                            pc_item = promotionList.Where(a => a.promotionId == order_midList[i].PromotionRuleData.PromotionIdStr).FirstOrDefault();
                        }
                        if (pc_item == null)
                        {
                            promotionList.Add(new promotionCheck()
                            {
                                promotionId = order_midList[i].PromotionRuleData.PromotionIdStr,
                                PName = order_midList[i].PName
                            });
                        }
                    }
                    CartList.Add(cartModeltem);
                }

                List<GiftData> promotionSelectGift = new List<GiftData>();
                // Selected gifts are merged into the calculated gift list. A gift with the same Id
                // has the counts added as decimals and stored back as text, so "2" and "1" become
                // "3"; otherwise the selection is appended.
                if (!string.IsNullOrEmpty(selectJsonData))//处理被选中的赠品
                {
                    promotionSelectGift = Newtonsoft.Json.JsonConvert.DeserializeObject<List<GiftData>>(selectJsonData);
                    for (int i = 0; i < promotionSelectGift.Count; i++)
                    {
                        GiftData giftModel = new GiftData();
                        giftModel = giftlist.Where(a => a.Id == promotionSelectGift[i].Id).FirstOrDefault();
                        if (giftModel != null)
                        {
                            giftModel.Count = (Transform.TransDecimal(giftModel.Count) + Transform.TransDecimal(promotionSelectGift[i].Count)).ToString();
                        }
                        else
                        {
                            giftlist.Add(promotionSelectGift[i]);
                        }
                    }
                }
                ProductData productitem = new ProductData();
                // Each gift becomes a zero-priced cart row flagged IsGift, with the gift label as
                // its Description. A gift id that loads no product gets Guid.Empty as its
                // ProductCustomerId.
                for (int i = 0; i < giftlist.Count; i++)
                {
                    productitem = productBll.GetModel(long.Parse(giftlist[i].Id));
                    ShoppingCartData cartModelgift = new ShoppingCartData();
                    cartModelgift.ProductId = long.Parse(giftlist[i].Id); ;
                    cartModelgift.MarkPrice = 0;
                    cartModelgift.OldPrice = 0;
                    cartModelgift.ProductCode = giftlist[i].ProductCode;
                    cartModelgift.Count = Convert.ToDecimal(giftlist[i].Count);
                    cartModelgift.RuleName = string.Empty;
                    cartModelgift.CustomerId = od.CustomerId;
                    cartModelgift.SaveImgName = giftlist[i].Img;
                    cartModelgift.ProductCustomerId = productitem != null ? productitem.CustomerId : Guid.Empty;
                    cartModelgift.Id = 0;
                    cartModelgift.PName = giftlist[i].Name;
                    cartModelgift.Description = "【赠品】";
                    cartModelgift.IsGift = true;
                    cartModelgift.SpeName = giftlist[i].Spec;
                    cartModelgift.UnitName = giftlist[i].Unit == null || giftlist[i].Unit == "undefined" ? string.Empty : giftlist[i].Unit;
                    cartModelgift.ModleNum = giftlist[i].ModelNum;
                    cartModelgift.MinUnitConvertValue = string.Empty;
                    CartList.Add(cartModelgift);
                }

                // The order is read again here only to supply LoadingFeePrice for the rows below.
                OrderData od_new = new BraveRel.BLL.OrderData(dbkey).GetModel(long.Parse(orderId));
                // The order totals are copied onto every row, so each entry in the flat list
                // carries them.
                for (int i = 0; i < CartList.Count; i++)
                {
                    CartList[i].DistributionPrice = od.DistributionPrice;
                    CartList[i].TotalDiscountPrice = od.PrivilegePrice;
                    CartList[i].CombinedPrice = od.CombinedPrice;
                    CartList[i].ProductPrice = od.ProductPrice;
                    // The promotion order price comes from the first non-gift line with the same
                    // product id. A gift row for a product that is also ordered therefore takes
                    // that line's value.
                    var order_item = order_midList.Where(s => s.ProductId == CartList[i].ProductId && s.IsGift == false).FirstOrDefault();
                    CartList[i].PromotionOrderPrice = order_item != null ? order_item.PromotionOrderPrice : 0;
                    // The order-level promotion is attached only to the last row and registered in
                    // promotionList as the order entry. It is marked selected when a selected gift
                    // names the same promotion id.
                    if (od.PromotionRuleData != null && od.PromotionRuleData.Id > 0 && i == (CartList.Count - 1))
                    {
                        CartList[i].OrderPromotionRuleData = od.PromotionRuleData;
                        promotionList.Add(new promotionCheck()
                        {
                            promotionId = od.PromotionRuleData.PromotionIdStr,
                            PName = "订单"
                        });

                        for (int i_id = 0; i_id < promotionSelectGift.Count; i_id++)
                        {
                            var proItem = CartList[i].OrderPromotionRuleData;

                            if (proItem != null)
                            {
                                if (proItem.PromotionId == Transform.TransInt64(promotionSelectGift[i_id].PromotionId))
                                {
                                    if (promotionList.Where(a => a.promotionId == proItem.PromotionIdStr).FirstOrDefault() != null)
                                    {
                                        promotionList.Where(a => a.promotionId == proItem.PromotionIdStr).FirstOrDefault().isSelect = true;
                                    }
                                    break;
                                }
                            }
                        }
                    }

                    // A row is marked IsSelectGift when any selected gift belongs to the row's own
                    // promotion, and that promotion's entry is flagged as selected.
                    bool isSelectGift = false;
                    if (CartList[i].PromotionRuleData != null)
                    {
                        for (int i_id = 0; i_id < promotionSelectGift.Count; i_id++)
                        {
                            var proItem = CartList[i].PromotionRuleData;
                            if (proItem != null)
                            {
                                if (proItem.PromotionId == Transform.TransInt64(promotionSelectGift[i_id].PromotionId))
                                {
                                    isSelectGift = true;
                                    if (promotionList.Where(a => a.promotionId == proItem.PromotionIdStr).FirstOrDefault() != null)
                                    {
                                        promotionList.Where(a => a.promotionId == proItem.PromotionIdStr).FirstOrDefault().isSelect = true;
                                    }
                                    break;
                                }
                            }
                        }
                    }

                    CartList[i].IsSelectGift = isSelectGift;
                    // PromotionCheck is serialized inside the loop, so each row reflects the
                    // selection flags set up to and including itself.
                    CartList[i].PromotionCheck = Newtonsoft.Json.JsonConvert.SerializeObject(promotionList);
                    CartList[i].CouponPrice = od.CouponPrice;
                    CartList[i].ProductPriceChangePrice = od.ProductPriceChangePrice;
                    CartList[i].TotalLoadingFee = od_new.LoadingFeePrice;
                }


                if (CartList != null)
                {
                    // Dates are formatted with CustomerOrderService's converter, as in the other
                    // list responses here.
                    return Newtonsoft.Json.JsonConvert.SerializeObject(CartList, Formatting.Indented, new CustomerOrderService().GetFormatDate());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }



        string IShoppCart.GetCartList(string dbkey, string customerId, string type, string selectJsonData, string bugNowJsonData, bool isMancOrder, bool IsSeachNoStartSalesPresell)
        {
            try
            {
                // The filtering, pricing and selection logic lives in
                // ShoppingCartDataBll.GetCartList. This wrapper serializes the result and returns
                // an empty string on null or on an exception.
                List<ShoppingCartData> shoppingList = new ShoppingCartDataBll(dbkey).GetCartList(customerId, type, selectJsonData, bugNowJsonData, string.Empty, isMancOrder, IsSeachNoStartSalesPresell); //购物车购物车表
                if (shoppingList != null)
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(shoppingList, Formatting.Indented, new CustomerOrderService().GetFormatDate());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }


        string IShoppCart.GetCartItem(string dbkey, string cartid)
        {
            try
            {
                // Builds the full display model for one cart row: names, spec text, units, price
                // per chosen unit, promotion rule and any running sale. An unknown cart id returns
                // an empty string.
                ShoppingCartDataBll shoppCartbll = new ShoppingCartDataBll(dbkey);
                ProductDataBll prdBll = new ProductDataBll(dbkey);
                BraveRel.BLL.CustomerData cdBll = new BraveRel.BLL.CustomerData(dbkey);
                SalesPresellBll salesPreBll = new SalesPresellBll(dbkey);
                BraveRel.BLL.UnitData unitBll = new BraveRel.BLL.UnitData(dbkey);
                string strWhere = string.Format("CartId = '{0}'", Transform.TransInt64(cartid));
                List<ShoppingCartData> shoppingList = shoppCartbll.GetCartList(strWhere); //购物车购物车表

                ShoppingCartData cartModel = shoppingList.FirstOrDefault();
                if (cartModel != null)
                {
                    CustomerData cusModel = cdBll.GetModel(cartModel.CustomerId);
                    // The single item is returned unselected.
                    cartModel.Release = false;
                    ProductData productItem = prdBll.GetModel(cartModel.ProductId);
                    // The spec lookup takes a comma-wrapped id list such as ",15,". A product
                    // without spec data gets an empty ProductSpecData, and ConnectionProSpec
                    // combines it with the row's custom specs.
                    Model.ProductSpecData speitem = prdBll.GetProductSpecNameValueList($",{cartModel.ProductId},").Where(ps => ps.ProductId == productItem.Id).FirstOrDefault();
                    speitem = speitem == null ? new Model.ProductSpecData() : speitem;
                    var specDic = cartModel.CustomSpecs;
                    prdBll.ConnectionProSpec(speitem, specDic);

                    // The bracket characters around the spec values are stripped for display.
                    cartModel.SpeName = speitem.SpecNameValue.Replace("【", "").Replace("】", "");//规格
                    cartModel.ModleNum = productItem.ModelNum;
                    cartModel.ProductCode = productItem.ProductCode;
                    cartModel.PName = productItem.Name;
                    cartModel.SaveImgName = productItem.ImgName;
                    cartModel.OrderPromotion = null;
                    cartModel.Description = string.Empty;
                    cartModel.ProductCustomerId = productItem.CustomerId;
                    cartModel.ImgNameUrl = prdBll.SetProductImgPath(productItem.ManufacturersId, productItem);
                    //获取产品单位
                    List<long> unitIds = new List<long>();
                    // With IsAllUnits, every enabled unit id is collected and the loaded list is
                    // exposed as UnitList. Otherwise only the base unit is loaded, and UnitList is
                    // left as GetCartList set it.
                    if (productItem.IsAllUnits)
                    {
                        if (productItem.IsUnit)
                        {
                            unitIds.Add(productItem.UnitId);
                        }
                        if (productItem.IsUnit1)
                        {
                            unitIds.Add(productItem.Unit1Id);
                        }
                        if (productItem.IsUnit2)
                        {
                            unitIds.Add(productItem.Unit2Id);
                        }
                    }
                    else
                    {
                        unitIds.Add(productItem.UnitId);
                    }
                    string union = string.Join(",", unitIds);

                    List<UnitData> unitList = unitBll.GetModelList(string.Format(" id in({0})", union));
                    if (productItem.IsAllUnits)
                    {
                        cartModel.UnitList = unitList;
                    }

                    // The row's unit is looked up among the loaded units to get its conversion,
                    // with 0 treated as 1. The first unit's MinUnitName labels the base-unit
                    // total.
                    UnitData unit = unitList != null ? unitList.Where(a => a.Id == cartModel.UnitId).FirstOrDefault() : null;
                    decimal conversion = 1;
                    if (unit != null)
                    {
                        conversion = unit.Conversion == 0 ? 1 : unit.Conversion;
                    }
                    string minUnitName = unitList != null && unitList.Count > 0 ? unitList[0].MinUnitName : string.Empty;
                    cartModel.MinUnitConvertValue = !cartModel.IsMinUnit && unit != null ? "(共" + (conversion * cartModel.Count).ToString("0.##") + minUnitName + ")" : string.Empty;//转为最小单位
                    // OrderPrice from the customer's price list is per base unit, so MarkPrice and
                    // OldPrice are scaled by the conversion: 2.5 at conversion 12 gives 30.
                    ProductData productModel = prdBll.GetProductOrderPriceList(cusModel.ManufacturersId, cusModel.ParentId, cusModel.Id, $",{cartModel.ProductId},").FirstOrDefault();
                    cartModel.MarkPrice = productModel.OrderPrice * conversion;
                    cartModel.OldPrice = productModel.OrderPrice * conversion;
                    ProductData promotionPro = prdBll.GetProductPromotionList(cusModel.ParentId, cusModel.Id, 1, 1, 3, $",{cartModel.ProductId},", false, false).Where(p => p.Id == cartModel.ProductId).FirstOrDefault();
                    if (promotionPro != null && promotionPro.Id > 0)
                    {
                        if (promotionPro.PromotionList != null)
                        {
                            cartModel.RuleName = Utility.GetPromotionRule(promotionPro.PromotionList[0].PromotionRule);
                        }
                    }
                    else
                    {
                        cartModel.RuleName = "";
                    }
                    // A sale changes the row only while the current time lies between StartTime
                    // and EndTime. Its PresellPrice replaces MarkPrice, while OldPrice keeps the
                    // regular price.
                    SalesPresell salesPreModel = salesPreBll.GetStartSalesPresell(cusModel.ParentId, cusModel.Id, cartModel.ProductId, new List<int> { 1 }, 0, new List<int> { 1,3 }, false);
                    if (salesPreModel != null && salesPreModel.StartTime < DateTime.Now && DateTime.Now < salesPreModel.EndTime)
                    {
                        cartModel.IsSalesPresell = true;
                        cartModel.SalesPresellId = salesPreModel.Id;
                        cartModel.MarkPrice = salesPreModel.PresellPrice;//预售价格
                        cartModel.PresellEndTime = salesPreModel.EndTime.AddSeconds(3);//3秒校准
                        cartModel.PresellStartTime = salesPreModel.StartTime.AddSeconds(3);
                        cartModel.PresellType = salesPreModel.Type;
                        cartModel.PresellState = salesPreModel.State;
                        cartModel.IsSoldOut = salesPreModel.isSoldOut;
                        // A sold-out sale disables the row, and the rule label is set for Type 1
                        // and Type 3 sales.
                        if (salesPreModel.isSoldOut)
                        {
                            cartModel.IsUnEnable = true;
                        }
                        if (cartModel.PresellType == 1)
                        {
                            cartModel.RuleName = "预售";
                        }
                        else if (cartModel.PresellType == 3)
                        {
                            cartModel.RuleName = "秒杀";
                        }
                    }


                    return Newtonsoft.Json.JsonConvert.SerializeObject(cartModel, Formatting.Indented, new CustomerOrderService().GetFormatDate());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        string IShoppCart.GetConfirmOrderList(string dbkey, string customerId, string type, string selectJsonData, string bugNowJsonData, string conPonid, bool IsSeachNoStartSalesPresell)
        {
            try
            {
                // Same as GetCartList, but it forwards the coupon id and fixes isMancOrder to
                // false.
                List<ShoppingCartData> shoppingList = new ShoppingCartDataBll(dbkey).GetCartList(customerId, type, selectJsonData, bugNowJsonData, conPonid, false, IsSeachNoStartSalesPresell); //购物车购物车表
                if (shoppingList != null)
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(shoppingList, Formatting.Indented, new CustomerOrderService().GetFormatDate());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取赠品列表
        /// </summary>
        public string GetGiftList(string dbeky, string gifts)
        {
            // Gift details come from PromotionDataBll.GetGiftList2 for the given gift string. A
            // null list yields an empty string.
            List<GiftData> returnModelList = new List<GiftData>();
            returnModelList = new PromotionDataBll(dbeky).GetGiftList2(gifts);
            if (returnModelList != null)
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(returnModelList);
            }
            return string.Empty;
        }

        /// <summary>
        /// 购物车排序后保存临时数据
        /// </summary>
        public string updateSort(string dbkey, string jsonStr, string oldjsonstr, string orderby, string ordertype)
        {
            // Reorders the client's cart rows and saves the new order. Every input except
            // ordertype is required, and an empty one returns an empty string.
            if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(orderby) || string.IsNullOrEmpty(jsonStr) || string.IsNullOrEmpty(oldjsonstr))
            {
                return string.Empty;
            }
            List<ShoppingCartData> dataList = new List<ShoppingCartData>();
            if (!string.IsNullOrEmpty(jsonStr))
            {
                dataList = JsonConvert.DeserializeObject<List<ShoppingCartData>>(jsonStr);
            }
            List<ShoppingCartData> oldDataList = new List<ShoppingCartData>();
            if (!string.IsNullOrEmpty(oldjsonstr))
            {
                oldDataList = JsonConvert.DeserializeObject<List<ShoppingCartData>>(oldjsonstr);
            }
            // oldjsonstr is the full list to sort. For rows that also appear in jsonStr, Release,
            // Count and OldPrice are taken from there, so client edits survive the sort.
            for (int i = 0; i < oldDataList.Count; i++)
            {
                if (dataList != null && dataList.Count > 0)
                {
                    var model = dataList.Where(a => a.Id == oldDataList[i].Id).FirstOrDefault();
                    if (model != null)
                    {
                        oldDataList[i].Release = model.Release;
                        oldDataList[i].Count = model.Count;
                        oldDataList[i].OldPrice = model.OldPrice;
                    }
                }
            }
            if (!string.IsNullOrEmpty(orderby) && oldDataList != null && oldDataList.Count > 0)
            {
                // The sort keys are product code, category, model number or creation time, and any
                // ordertype other than "asc" sorts descending. An unknown orderby leaves the order
                // unchanged, but the rows are still renumbered.
                switch (orderby)
                {

                    case "productcodeorderby":
                        {
                            if (ordertype == "asc")
                            {
                                oldDataList = oldDataList.OrderBy(p => p.ProductCode).ToList();

                            }
                            else
                            {
                                oldDataList = oldDataList.OrderByDescending(p => p.ProductCode).ToList();

                            }
                            break;
                        }
                    case "categoryorderby":
                        {

                            if (ordertype == "asc")
                            {
                                oldDataList = oldDataList.OrderBy(p => p.CategoryName).ToList();

                            }
                            else
                            {
                                oldDataList = oldDataList.OrderByDescending(p => p.CategoryName).ToList();

                            }
                            break;
                        }

                    case "modulnumorderby":
                        {

                            if (ordertype == "asc")
                            {
                                oldDataList = oldDataList.OrderBy(p => p.ModleNum).ToList();

                            }
                            else
                            {
                                oldDataList = oldDataList.OrderByDescending(p => p.ModleNum).ToList();

                            }
                            break;
                        }
                    case "createorderby":
                        {

                            if (ordertype == "asc")
                            {
                                oldDataList = oldDataList.OrderBy(p => p.CreateTime).ToList();

                            }
                            else
                            {
                                oldDataList = oldDataList.OrderByDescending(p => p.CreateTime).ToList();

                            }
                            break;
                        }
                }
                // SortNumber is rewritten as 1 to n in the new order, with one update per row;
                // three rows get 1, 2 and 3.
                int num = 0;
                ShoppingCartDataBll shopBll = new ShoppingCartDataBll(dbkey);
                foreach (ShoppingCartData cart in oldDataList)
                {
                    num++;
                    shopBll.Update(string.Format("[SortNumber]={0}", num), string.Format("[Id]={0}", cart.Id));
                }
            }
            if (oldDataList != null)
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(oldDataList, Newtonsoft.Json.Formatting.Indented, new CustomerOrderService().GetFormatDate());
            }
            return string.Empty;
        }

        ShoppingCartData IShoppCart.GetModels(string dbkey, long cartId)
        {
            // Returns the raw cart row without any price or unit enrichment.
            return new ShoppingCartDataBll(dbkey).GetModel(cartId);
        }

        int IShoppCart.ReturnCartCount(string mid, string CustomerId)
        {
            // The database is resolved from mid. Guid.Parse throws on a malformed mid, and an
            // unknown manufacturer returns a count of 0.
            string dbkey = new AccountBll().GetDbName(System.Guid.Parse(mid));
            if (string.IsNullOrEmpty(dbkey))
            {
                return 0;
            }
            ShoppingCartDataBll bll = new ShoppingCartDataBll(dbkey);
            string strWhere = string.Format("CustomerId='{0}'  ", Transform.TransGuid(CustomerId));
            // Only products the customer may see are counted, through the database function
            // fun_isCanSee.
            strWhere += string.Format(" AND dbo.fun_isCanSee('{0}',[ProductId],'{1}')=1", Transform.TransGuid(mid), Transform.TransGuid(CustomerId));
            // Rows with custom specs are counted only when both non-standard permission 327 and
            // the custom-spec configuration are on.
            bool isSpec = new AccountBll().NonStandardCheckPower(Guid.Parse(mid), 327);
            bool configSpec = ConfigHelper.IsOpenCustomSpec(Guid.Parse(mid));

            if (!isSpec || !configSpec)
            {
                strWhere += " and (CustomSpecs is null or CustomSpecs = '')";
            }

            return bll.ReturnCartCount(strWhere);
        }
        /// <summary>
        /// 再次订购
        /// </summary>
        /// <param name="sysUserId">操作员</param>
        string IShoppCart.ProductReorder(string dbkey, string orderId, string customerId, string sysUserId)
        {
            ReturnData result = new ReturnData();
            result.Message = String.IsNullOrEmpty(sysUserId) ? " 再次订购失败，订单中商品已下架或被屏蔽" : "再次订购失败";
            // Delegates to Order_Reorder with an empty IsReplace, so a spec conflict returns
            // RepeatCustomSpec. IsSeachNoStartSalesPresell is passed as false.
            return JsonConvert.SerializeObject(Order_Reorder(dbkey, orderId, customerId, sysUserId, string.Empty, false));
        }

        string IShoppCart.ProductReorderContainsCustomProduct(string dbkey, string orderId, string customerId, string sysUserId, string IsReplace, bool IsSeachNoStartSalesPresell)
        {
            ReturnData result = new ReturnData();
            result.Message = String.IsNullOrEmpty(sysUserId) ? " 再次订购失败，订单中商品已下架或被屏蔽" : "再次订购失败";
            // Passes the caller's IsReplace through, so a call with IsReplace set resolves a
            // custom-spec conflict instead of returning RepeatCustomSpec.
            return JsonConvert.SerializeObject(Order_Reorder(dbkey, orderId, customerId, sysUserId, IsReplace, IsSeachNoStartSalesPresell));
        }

        /// <summary>
        /// 再次订购
        /// </summary>
        /// <param name="IsReplace">前端判断是否要替换购物车中相同商品id,规格不同的商品</param>
        private ReturnData Order_Reorder(string dbkey, string orderId, string customerId, string sysUserId, string IsReplace,bool IsSeachNoStartSalesPresell)
        {
            // Copies an order's non-gift lines back into the customer's cart. On a custom-spec
            // conflict, _IsReplace decides whether the order's spec replaces the cart row's; it
            // stays true unless IsReplace converts to false.
            bool _IsReplace = true;
            ReturnData result = new ReturnData();
            // A missing order or customer id returns a ReturnData with no message set.
            if (string.IsNullOrEmpty(orderId) || string.IsNullOrEmpty(customerId))
            {
                return result;
            }
            // An operator id requires permission code 102. A customer-side call passes an empty
            // sysUserId and skips the check.
            if (!string.IsNullOrEmpty(sysUserId))
            {
                if (!new Account().isCheckPower(dbkey, sysUserId, 102))
                {
                    result.Message = "没有该操作权限";
                    return result;
                }
            }
            if (string.IsNullOrEmpty(customerId))
            {
                OrderData orderModel = new BraveRel.BLL.OrderData(dbkey).GetModel(Convert.ToInt64(orderId));
                customerId = orderModel.CustomerId.ToString();
            }

            List<Order_product_mid> order_productList = new BraveRel.BLL.Order_product_mid(dbkey).GetModelList(string.Format(" IsGift=0 and orderId='{0}' ", Transform.TransInt64(orderId)));//获得订单附表

            ShoppingCartDataBll bll = new ShoppingCartDataBll(dbkey);
            // The lines are screened before anything is written. A returned Description aborts the
            // reorder once the loop reaches that product.
            List<ProductData> productList = CheckReorder(dbkey, customerId, order_productList, IsSeachNoStartSalesPresell); //再次文定购数据库条件筛选
            List<ShoppingCartData> shopcarModelList = null;
            List<ProductData> productInfolist = null;
            if (order_productList != null && order_productList.Count > 0)
            {
                try
                {
                    //定制商品放在后面
                    order_productList = order_productList.OrderByDescending(x => x.CustomSpecs).ToList();
                    string productIdsStr = string.Empty;
                    for (int i = 0; i < order_productList.Count; i++)
                    {
                        productIdsStr = productIdsStr + order_productList[i].ProductIdStr + ",";
                    }
                    if (!string.IsNullOrEmpty(productIdsStr))
                    {
                        productIdsStr = productIdsStr.Substring(0, productIdsStr.Length - 1);
                        shopcarModelList = bll.GetModelList(string.Format("customerId='{0}' and productId in ({1})", Transform.TransGuid(customerId), productIdsStr)); //获取购物车里的客户需要重新订购商品
                        productInfolist = new ProductDataBll(dbkey).GetModelList(string.Format(" Id in ({0})", productIdsStr));
                    }
                    ShoppingCartData shoppcar = null;
                    ProductData proitem = null;
                    string union = string.Empty;
                    for (int i = 0; i < order_productList.Count; i++)
                    {
                        // The abort happens inside the loop, so rows for lines processed earlier
                        // stay updated or added while the result reports failure.
                        if (productList.Where(p => p.Id == order_productList[i].ProductId).Count() > 0)
                        {
                            ProductData currentPro = productList.Where(p => p.Id == order_productList[i].ProductId).FirstOrDefault();
                            if (currentPro != null)
                            {

                                string desc = currentPro.Description;
                                if (!string.IsNullOrEmpty(desc))
                                {
                                    result.Message = desc;
                                    return result;
                                }
                            }

                        }

                        // Only the first cart row for the product is used. If the line's custom
                        // spec differs from it, IsReplace is needed; an empty IsReplace stops with
                        // the RepeatCustomSpec marker.
                        shoppcar = shopcarModelList != null && shopcarModelList.Count > 0 ? shopcarModelList.Where(a => a.ProductId == order_productList[i].ProductId).FirstOrDefault() : null;
                        if (shoppcar != null)
                        {
                            bool isVaryCustomSpec = false;
                            if (!string.IsNullOrEmpty(order_productList[i].CustomSpecs))
                            {
                                isVaryCustomSpec = bll.IsVaryCustomSpec(order_productList[i].CustomSpecs, shoppcar.CustomSpecs);
                                if (isVaryCustomSpec)
                                {
                                    if (string.IsNullOrEmpty(IsReplace))
                                    {
                                        result.Message = "RepeatCustomSpec";
                                        return result;
                                    }
                                    _IsReplace = Transform.TransBool(IsReplace, true);
                                    if (_IsReplace)
                                    {
                                        shoppcar.CustomSpecs = order_productList[i].CustomSpecs;
                                    }
                                }
                            }

                            shoppcar.Release = true;
                            shoppcar.CreateTime = DateTime.Now;
                            // Quantity merge: with the same unit and no conflict the counts are
                            // added, so 2 + 3 boxes give UnitCount 5 and Count 60 at conversion
                            // 12. On a conflict, the order's count is taken when replacing and the
                            // cart's is kept otherwise. A different unit takes the order's
                            // UnitCount but keeps the row's own unit and conversion.
                            if (shoppcar.UnitId == order_productList[i].UnitId)
                            {
                                if (isVaryCustomSpec)
                                {
                                    if (_IsReplace)
                                    {
                                        shoppcar.UnitCount = order_productList[i].UnitCount;
                                    }
                                    else
                                    {
                                        shoppcar.UnitCount = shoppcar.UnitCount;
                                    }
                                }
                                else
                                {
                                    shoppcar.UnitCount = shoppcar.UnitCount + order_productList[i].UnitCount;
                                }
                            }
                            else
                            {
                                shoppcar.UnitCount = order_productList[i].UnitCount;
                            }
                            shoppcar.Conversion = shoppcar.Conversion;
                            shoppcar.Count = shoppcar.UnitCount * (shoppcar.Conversion > 0 ? shoppcar.Conversion : 1);
                            bll.Update(shoppcar);
                            // union collects the ids of rows to mark as selected. A conflicting
                            // row that was kept is left out.
                            if (isVaryCustomSpec)
                            {
                                if (_IsReplace)
                                {
                                    union += "'" + shoppcar.Id + "',";
                                }
                                else
                                {
                                    union = union ?? "";
                                }
                            }
                            else
                            {
                                union += "'" + shoppcar.Id + "',";
                            }
                        }
                        else
                        {
                            // A product not yet in the cart gets a new row, and the unit is
                            // matched against the product's enabled units. The base unit copies
                            // OrderCount into both UnitCount and Count. A larger unit uses
                            // UnitCount (0 read as 1) times the product's conversion, so 2 × 12 =
                            // 24.
                            proitem = productInfolist != null && productInfolist.Count > 0 ? productInfolist.Where(s => s.Id == order_productList[i].ProductId).FirstOrDefault() : null;
                            ShoppingCartData model = new ShoppingCartData();
                            model.Id = GetRandomId.CreateModelId();
                            model.IsGift = false;
                            model.CustomerId = new System.Guid(customerId);
                            model.ProductId = order_productList[i].ProductId;
                            model.CustomSpecs = order_productList[i].CustomSpecs;
                            model.CreateTime = DateTime.Now;

                            long unitId = 0;
                            decimal unitCount = 1;
                            decimal conversion = 1;
                            decimal count = 1;
                            bool isCanUnit = false;
                            bool compared = (proitem != null && (proitem.IsUnit || proitem.IsUnit1 || proitem.IsUnit2));
                            if (proitem != null && compared)
                            {
                                if (proitem.IsUnit && proitem.UnitId > 0 && order_productList[i].UnitId == proitem.UnitId)
                                {
                                    isCanUnit = true;
                                    unitId = proitem.UnitId;
                                    unitCount = order_productList[i].OrderCount;
                                    count = order_productList[i].OrderCount;
                                }
                                if (proitem.IsUnit1 && proitem.Unit1Id > 0 && order_productList[i].UnitId == proitem.Unit1Id)
                                {
                                    isCanUnit = true;
                                    unitId = proitem.Unit1Id;
                                    conversion = proitem.Conversion1;
                                    unitCount = order_productList[i].UnitCount == 0 ? 1 : order_productList[i].UnitCount;
                                    count = unitCount * conversion;
                                }
                                if (proitem.IsUnit2 && proitem.Unit2Id > 0 && order_productList[i].UnitId == proitem.Unit2Id)
                                {
                                    isCanUnit = true;
                                    unitId = proitem.Unit2Id;
                                    conversion = proitem.Conversion2;
                                    unitCount = order_productList[i].UnitCount == 0 ? 1 : order_productList[i].UnitCount;
                                    count = unitCount * conversion;
                                }

                                if (!isCanUnit)//上述都为false，通过以下判断占其他单位（例如以前下订单的时候被勾选去掉的转换单位可被填充）
                                {
                                    if (proitem.IsUnit && proitem.UnitId > 0 && !isCanUnit)
                                    {
                                        isCanUnit = true;
                                        unitId = proitem.UnitId;
                                        unitCount = order_productList[i].OrderCount;
                                        count = order_productList[i].OrderCount;
                                    }
                                    if (proitem.IsUnit1 && proitem.Unit1Id > 0 && !isCanUnit)
                                    {
                                        isCanUnit = true;
                                        unitId = proitem.Unit1Id;
                                        conversion = proitem.Conversion1;
                                        unitCount = order_productList[i].UnitCount == 0 ? 1 : order_productList[i].UnitCount;
                                        count = unitCount * conversion;
                                    }
                                    if (proitem.IsUnit2 && proitem.Unit2Id > 0 && !isCanUnit)
                                    {
                                        isCanUnit = true;
                                        unitId = proitem.Unit2Id;
                                        conversion = proitem.Conversion2;
                                        unitCount = order_productList[i].UnitCount == 0 ? 1 : order_productList[i].UnitCount;
                                        count = unitCount * conversion;
                                    }
                                }
                            }
                            else
                            {
                                // A product without enabled units is stored in its base unit with
                                // conversion 1.
                                unitId = proitem.UnitId;
                                unitCount = order_productList[i].OrderCount;
                                count = order_productList[i].OrderCount;
                            }

                            model.Count = count;
                            model.UnitCount = unitCount;
                            model.Conversion = conversion;
                            model.UnitId = unitId;
                            model.Release = true;
                            bll.Add(model);
                            union += "'" + model.Id + "',";
                        }
                    }
                    if (!string.IsNullOrEmpty(union))
                    {
                        // union becomes "('id1','id2')", the format updateCartState takes. Result
                        // is true when at least one row was marked.
                        union = "(" + union.Substring(0, union.Length - 1) + ")";

                        int rows = new ShoppingCartDataBll(dbkey).updateCartState(dbkey, union, new System.Guid(customerId));
                        result.Result = rows > 0 ? true : false;

                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }
            return result;
        }


        /// <summary>
        /// 再次订购
        /// </summary>
        /// <param name="IsReplace">前端判断是否要替换购物车中相同商品id,规格不同的商品</param>
        private ReturnData Cart_Reorder(string dbkey, string customerId, string sysUserId, List<Order_product_mid> order_productList, string IsReplace = "")
        {
            // Performs the same merge as Order_Reorder for lines built in memory by
            // BatchInsertCart, but without the permission check or the CheckReorder screening.
            bool _IsReplace = true;
            ReturnData result = new ReturnData();

            ShoppingCartDataBll bll = new ShoppingCartDataBll(dbkey);
            List<ProductData> productList = new List<ProductData>();
            List<ShoppingCartData> shopcarModelList = null;
            List<ProductData> productInfolist = null;
            if (order_productList != null && order_productList.Count > 0)
            {
                try
                {
                    //定制商品放在后面
                    order_productList = order_productList.OrderByDescending(x => x.CustomSpecs).ToList();
                    string productIdsStr = string.Empty;
                    for (int i = 0; i < order_productList.Count; i++)
                    {
                        productIdsStr = productIdsStr + order_productList[i].ProductIdStr + ",";
                    }
                    if (!string.IsNullOrEmpty(productIdsStr))
                    {
                        productIdsStr = productIdsStr.Substring(0, productIdsStr.Length - 1);
                        // Existing cart rows for these products are fetched in one query, so a
                        // product listed twice updates the same row object twice.
                        shopcarModelList = bll.GetModelList(string.Format("customerId='{0}' and productId in ({1})", Transform.TransGuid(customerId), productIdsStr)); //获取购物车里的客户需要重新订购商品
                        productInfolist = new ProductDataBll(dbkey).GetModelList(string.Format(" Id in ({0})", productIdsStr));
                    }
                    ShoppingCartData shoppcar = null;
                    ProductData proitem = null;
                    string union = string.Empty;
                    for (int i = 0; i < order_productList.Count; i++)
                    {
                        if (productList.Where(p => p.Id == order_productList[i].ProductId).Count() > 0)
                        {
                            string desc = productList.Where(p => p.Id == order_productList[i].ProductId).FirstOrDefault().Description;
                            if (!string.IsNullOrEmpty(desc))
                            {
                                result.Message = desc;
                                return result;
                            }
                        }

                        // Conflicting custom specs follow the same rules as in Order_Reorder.
                        // Because BatchInsertCart relies on the default empty IsReplace, a
                        // conflict ends the batch with RepeatCustomSpec.
                        shoppcar = shopcarModelList != null && shopcarModelList.Count > 0 ? shopcarModelList.Where(a => a.ProductId == order_productList[i].ProductId).FirstOrDefault() : null;
                        if (shoppcar != null)
                        {
                            bool isVaryCustomSpec = false;
                            if (!string.IsNullOrEmpty(order_productList[i].CustomSpecs))
                            {
                                isVaryCustomSpec = bll.IsVaryCustomSpec(order_productList[i].CustomSpecs, shoppcar.CustomSpecs);
                                if (isVaryCustomSpec)
                                {
                                    if (string.IsNullOrEmpty(IsReplace))
                                    {
                                        result.Message = "RepeatCustomSpec";
                                        return result;
                                    }
                                    _IsReplace = Transform.TransBool(IsReplace, true);
                                    if (_IsReplace)
                                    {
                                        shoppcar.CustomSpecs = order_productList[i].CustomSpecs;
                                    }
                                }
                            }

                            shoppcar.Release = true;
                            shoppcar.CreateTime = DateTime.Now;
                            // With the same unit the quantities are added. With a different unit
                            // UnitCount is replaced and Count is recomputed with the row's
                            // existing conversion, so 4 units × 6 = 24.
                            if (shoppcar.UnitId == order_productList[i].UnitId)
                            {
                                if (isVaryCustomSpec)
                                {
                                    if (_IsReplace)
                                    {
                                        shoppcar.UnitCount = order_productList[i].UnitCount;
                                    }
                                    else
                                    {
                                        shoppcar.UnitCount = shoppcar.UnitCount;
                                    }
                                }
                                else
                                {
                                    shoppcar.UnitCount = shoppcar.UnitCount + order_productList[i].UnitCount;
                                }
                            }
                            else
                            {
                                shoppcar.UnitCount = order_productList[i].UnitCount;
                            }
                            shoppcar.Conversion = shoppcar.Conversion;
                            shoppcar.Count = shoppcar.UnitCount * (shoppcar.Conversion > 0 ? shoppcar.Conversion : 1);
                            bll.Update(shoppcar);
                            if (isVaryCustomSpec)
                            {
                                if (_IsReplace)
                                {
                                    union += "'" + shoppcar.Id + "',";
                                }
                                else
                                {
                                    union = union ?? "";
                                }
                            }
                            else
                            {
                                union += "'" + shoppcar.Id + "',";
                            }
                        }
                        else
                        {
                            // New rows resolve the unit as in Order_Reorder. The base-unit branch
                            // copies OrderCount into UnitCount as well as Count.
                            proitem = productInfolist != null && productInfolist.Count > 0 ? productInfolist.Where(s => s.Id == order_productList[i].ProductId).FirstOrDefault() : null;
                            ShoppingCartData model = new ShoppingCartData();
                            model.Id = GetRandomId.CreateModelId();
                            model.IsGift = false;
                            model.CustomerId = new System.Guid(customerId);
                            model.ProductId = order_productList[i].ProductId;
                            model.CustomSpecs = order_productList[i].CustomSpecs;
                            model.CreateTime = DateTime.Now;

                            long unitId = 0;
                            decimal unitCount = 1;
                            decimal conversion = 1;
                            decimal count = 1;
                            bool isCanUnit = false;
                            bool compared = (proitem != null && (proitem.IsUnit || proitem.IsUnit1 || proitem.IsUnit2));
                            if (proitem != null && compared)
                            {
                                if (proitem.IsUnit && proitem.UnitId > 0 && order_productList[i].UnitId == proitem.UnitId)
                                {
                                    isCanUnit = true;
                                    unitId = proitem.UnitId;
                                    unitCount = order_productList[i].OrderCount;
                                    count = order_productList[i].OrderCount;
                                }
                                if (proitem.IsUnit1 && proitem.Unit1Id > 0 && order_productList[i].UnitId == proitem.Unit1Id)
                                {
                                    isCanUnit = true;
                                    unitId = proitem.Unit1Id;
                                    conversion = proitem.Conversion1;
                                    unitCount = order_productList[i].UnitCount == 0 ? 1 : order_productList[i].UnitCount;
                                    count = unitCount * conversion;
                                }
                                if (proitem.IsUnit2 && proitem.Unit2Id > 0 && order_productList[i].UnitId == proitem.Unit2Id)
                                {
                                    isCanUnit = true;
                                    unitId = proitem.Unit2Id;
                                    conversion = proitem.Conversion2;
                                    unitCount = order_productList[i].UnitCount == 0 ? 1 : order_productList[i].UnitCount;
                                    count = unitCount * conversion;
                                }

                                if (!isCanUnit)//上述都为false，通过以下判断占其他单位（例如以前下订单的时候被勾选去掉的转换单位可被填充）
                                {
                                    if (proitem.IsUnit && proitem.UnitId > 0 && !isCanUnit)
                                    {
                                        isCanUnit = true;
                                        unitId = proitem.UnitId;
                                        unitCount = order_productList[i].OrderCount;
                                        count = order_productList[i].OrderCount;
                                    }
                                    if (proitem.IsUnit1 && proitem.Unit1Id > 0 && !isCanUnit)
                                    {
                                        isCanUnit = true;
                                        unitId = proitem.Unit1Id;
                                        conversion = proitem.Conversion1;
                                        unitCount = order_productList[i].UnitCount == 0 ? 1 : order_productList[i].UnitCount;
                                        count = unitCount * conversion;
                                    }
                                    if (proitem.IsUnit2 && proitem.Unit2Id > 0 && !isCanUnit)
                                    {
                                        isCanUnit = true;
                                        unitId = proitem.Unit2Id;
                                        conversion = proitem.Conversion2;
                                        unitCount = order_productList[i].UnitCount == 0 ? 1 : order_productList[i].UnitCount;
                                        count = unitCount * conversion;
                                    }
                                }
                            }
                            else
                            {
                                unitId = proitem.UnitId;
                                unitCount = order_productList[i].OrderCount;
                                count = order_productList[i].OrderCount;
                            }

                            model.Count = count;
                            model.UnitCount = unitCount;
                            model.Conversion = conversion;
                            model.UnitId = unitId;
                            model.Release = true;
                            bll.Add(model);
                            union += "'" + model.Id + "',";
                        }
                    }
                    if (!string.IsNullOrEmpty(union))
                    {
                        // Marks all the added or merged rows as selected in one updateCartState
                        // call.
                        union = "(" + union.Substring(0, union.Length - 1) + ")";

                        int rows = new ShoppingCartDataBll(dbkey).updateCartState(dbkey, union, new System.Guid(customerId));
                        result.Result = rows > 0 ? true : false;

                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }
            return result;
        }

        /// <summary> 
        /// 批量添加商品到购物车（礼包）
        /// </summary>
        /// <param name="manufacturersId">厂家id</param>
        /// <param name="customerId">客户id</param>
        /// <param name="itemId">礼包id</param>
        /// <returns>返回true：成功，false：失败</returns>
        public string BatchAddCartLife(string manufacturersId, string customerId, long itemId)
        {
            // Adds the products of the pack identified by itemId to the customer's cart. A zero
            // itemId or an empty customer Guid is rejected before any database is resolved.
            ReturnData result = new ReturnData() { Result = false, Message = "加入购物车失败" };
            //礼包id为空或者客户id为空
            if (itemId == 0 || Transform.TransGuid(customerId) == Guid.Empty)
            {
                result.Message = "itemId或customerId不能为空";
                return JsonConvert.SerializeObject(result);
            }

            // The database key is resolved from the manufacturer id. An unknown manufacturer stops
            // with a message before any cart access.
            string dbKey = new AccountBll().GetDbName(Transform.TransGuid(manufacturersId));
            //数据库key为空
            if (string.IsNullOrEmpty(dbKey))
            {
                result.Message = "厂家不存在";
                return JsonConvert.SerializeObject(result);
            }

            LifeDecorateBll lifeBll = new LifeDecorateBll(dbKey);
            CustomerDataBll cusBll = new CustomerDataBll(dbKey);
            try
            {
                List<Order_product_mid> order_midList = new List<Order_product_mid>();
                //获取当前客户信息
                CustomerData cus = cusBll.GetModel(Transform.TransGuid(customerId));
                //当前客户不存在
                if (cus == null)
                {
                    result.Message = "客户不存在";
                    return JsonConvert.SerializeObject(result);
                }

                //根据礼包id获取礼包信息
                var lifeModel = lifeBll.GetModelInfo(itemId, Transform.TransGuid(manufacturersId), cus.ParentId, cus.Id, true);
                // Each pack product is added as one unit in its configured unit: UnitCount 1 and
                // OrderCount equal to its conversion, so a box of 12 adds 12 base units. The
                // IsSalesPresell flag is carried over.
                foreach (var item in lifeModel.LifeDecorateProductList)
                {
                    Order_product_mid order_product =
                        new Order_product_mid() { ProductId = item.ProductId, UnitId = item.UnitId, Conversion = item.Conversion, UnitCount = 1, OrderCount = item.Conversion * 1,IsSalesPresell=item.IsSalesPresell};
                    order_midList.Add(order_product);

                }

                // The shared batch helper screens and merges the lines, and its ReturnData
                // replaces the default failure.
                result = BatchAddCartBase(dbKey, customerId, order_midList);
            } catch(Exception ex) {
                ExceptionHandler.HandleException(ex);
            }
           
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 批量添加商品到购物车（搭配套餐）
        /// </summary>
        /// <param name="manufacturersId">厂家id</param>
        /// <param name="customerId">客户id</param>
        /// <returns>返回true：成功，false：失败</returns>
        public string BatchAddCartMatch(string manufacturersId, string customerId, long itemId, string proJson)
        {
            // Adds a package's products using the quantities sent in proJson. The customer id must
            // convert to a non-empty Guid, and the manufacturer's database and the customer must
            // exist.
            ReturnData result = new ReturnData() { Result = false, Message = "加入购物车失败" };
            //客户id为空
            if (Transform.TransGuid(customerId) == Guid.Empty)
            {
                result.Message = "customerId不能为空";
                return JsonConvert.SerializeObject(result);
            }

            string dbKey = new AccountBll().GetDbName(Transform.TransGuid(manufacturersId));
            //数据库key为空
            if (string.IsNullOrEmpty(dbKey))
            {
                result.Message = "厂家不存在";
                return JsonConvert.SerializeObject(result);
            }

            CustomerDataBll cusBll = new CustomerDataBll(dbKey);
            RecommandMatchBll recBll = new RecommandMatchBll(dbKey);
            try
            {
                //获取当前客户信息
                CustomerData cus = cusBll.GetModel(Transform.TransGuid(customerId));
                //当前客户不存在
                if (cus == null)
                {
                    result.Message = "客户不存在";
                    return JsonConvert.SerializeObject(result);
                }

                //返回搭配套餐商品json数据转对象
                var produList = JsonConvert.DeserializeObject<List<Order_product_mid>>(proJson);
                //获取当前搭配套餐的商品列表
                var matchProList = recBll.GetRecommandProductList(cus.ManufacturersId, cus.ParentId, cus.Id, itemId, 1, 1000, true);
                // Product, unit and UnitCount come from the client. Conversion and OrderCount are
                // recomputed from the package list when the unit matches, so UnitCount 3 at
                // conversion 6 gives OrderCount 18. Lines not found in the list keep the client's
                // values.
                foreach (var opm in produList)
                {
                    var pro = matchProList.FirstOrDefault(t => t.Id == opm.ProductId);
                    if (pro != null && pro.UnitId == opm.UnitId)
                    {
                        opm.Conversion = pro.Conversion;
                        opm.OrderCount = pro.Conversion * opm.UnitCount;
                    }
                }

                result = BatchAddCartBase(dbKey, customerId, produList);
            } catch(Exception ex) {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// Screens the lines with the lighter CheckProductBuyWhere overload and merges the passing
        /// ones into the cart; failing lines are skipped without a message. When the list is
        /// non-empty, Result is set to true with a success message even if every line was skipped.
        /// </summary>
        private ReturnData BatchAddCartBase(string dbKey, string customerId, List<Order_product_mid> order_productList)
        {
            ReturnData result = new ReturnData() { Result = false, Message = "加入购物车失败" };
            ShoppingCartDataBll bll = new ShoppingCartDataBll(dbKey);
            List<ShoppingCartData> shopcarModelList = new List<ShoppingCartData>();
            List<ProductData> productInfolist = new List<ProductData>();

            //验证是否符合添加的条件
            List<ProductData> productList = CheckProductBuyWhere(dbKey, Transform.TransGuid(customerId), order_productList);

            if (order_productList.Count > 0)
            {
                //拼接订单中的商品id
                string productIdsStr = string.Empty;
                for (int i = 0; i < order_productList.Count; i++)
                {
                    productIdsStr = productIdsStr + order_productList[i].ProductIdStr + ",";
                }
                if (!string.IsNullOrEmpty(productIdsStr))
                {
                    productIdsStr = productIdsStr.Substring(0, productIdsStr.Length - 1);
                    //获取当前客户购物车内商品
                    shopcarModelList = bll.GetModelList(string.Format("customerId='{0}' and productId in ({1})", Transform.TransGuid(customerId), productIdsStr)); //获取购物车里的客户需要重新订购商品
                    productInfolist = new ProductDataBll(dbKey).GetModelList(string.Format(" Id in ({0})", productIdsStr));
                }

                ShoppingCartData shoppcar = null;
                ProductData proitem = null;
                string union = string.Empty;
                for (int i = 0; i < order_productList.Count; i++)
                {
                    //如果订单商品通过验证
                    if (productList.Where(p => p.Id == order_productList[i].ProductId).Count() <= 0)
                    {
                        //判断该订单商品是否在购物车中已存在
                        shoppcar = shopcarModelList != null && shopcarModelList.Count > 0 ? shopcarModelList.Where(a => a.ProductId == order_productList[i].ProductId).FirstOrDefault() : null;

                        // An existing row is merged without comparing custom specs. The same unit
                        // adds the unit counts, another unit replaces them, and Count is rebuilt
                        // from the row's conversion, so 1 + 1 boxes at 12 give Count 24.
                        if (shoppcar != null)//如果商品在购物车中已存在
                        {
                            shoppcar.Release = true;
                            shoppcar.CreateTime = DateTime.Now;
                            if (shoppcar.UnitId == order_productList[i].UnitId)
                            {
                                shoppcar.UnitCount = shoppcar.UnitCount + order_productList[i].UnitCount;
                            }
                            else
                            {
                                shoppcar.UnitCount = order_productList[i].UnitCount;
                            }
                            shoppcar.Conversion = shoppcar.Conversion;
                            shoppcar.Count = shoppcar.UnitCount * (shoppcar.Conversion > 0 ? shoppcar.Conversion : 1);
                            bll.Update(shoppcar);
                            union += "'" + shoppcar.Id + "',";
                        }
                        else //如果商品不在购物车中
                        {
                            //获得单个商品的详细信息
                            proitem = productInfolist != null && productInfolist.Count > 0 ? productInfolist.Where(s => s.Id == order_productList[i].ProductId).FirstOrDefault() : null;

                            //初始化要修改的数据源
                            ShoppingCartData model = new ShoppingCartData();
                            // New rows here start selected with Release true, unlike the new rows
                            // created by InsertAddProductCart.
                            model.Id = GetRandomId.CreateModelId();
                            model.IsGift = false;
                            model.CustomerId = new System.Guid(customerId);
                            model.ProductId = order_productList[i].ProductId;
                            model.CustomSpecs = order_productList[i].CustomSpecs;
                            model.CreateTime = DateTime.Now;

                            //开始判断商品的单位并赋值
                            long unitId = 0;
                            decimal unitCount = 1;
                            decimal conversion = 1;
                            decimal realOrder = 1;
                            bool isCanUnit = false;

                            //如果商品详细信息不能为空，再继续判断
                            bool compared = (proitem != null && (proitem.IsUnit || proitem.IsUnit1 || proitem.IsUnit2));
                            if (proitem != null && compared)
                            {
                                // The line's own unit is matched first, falling back to the first
                                // enabled unit as in the reorder helpers. realOrder is the
                                // base-unit quantity stored in Count.
                                if (proitem.IsUnit && proitem.UnitId > 0 && order_productList[i].UnitId == proitem.UnitId)
                                {
                                    isCanUnit = true;
                                    unitId = proitem.UnitId;
                                    unitCount = order_productList[i].OrderCount;
                                    realOrder = order_productList[i].OrderCount;
                                }
                                if (proitem.IsUnit1 && proitem.Unit1Id > 0 && order_productList[i].UnitId == proitem.Unit1Id)
                                {
                                    isCanUnit = true;
                                    unitId = proitem.Unit1Id;
                                    conversion = proitem.Conversion1;
                                    unitCount = order_productList[i].UnitCount == 0 ? 1 : order_productList[i].UnitCount;
                                    realOrder = unitCount * conversion;
                                }
                                if (proitem.IsUnit2 && proitem.Unit2Id > 0 && order_productList[i].UnitId == proitem.Unit2Id)
                                {
                                    isCanUnit = true;
                                    unitId = proitem.Unit2Id;
                                    conversion = proitem.Conversion2;
                                    unitCount = order_productList[i].UnitCount == 0 ? 1 : order_productList[i].UnitCount;
                                    realOrder = unitCount * conversion;
                                }

                                //上述都为false，通过以下判断占其他单位（例如以前下订单的时候被勾选去掉的转换单位可被填充）
                                if (!isCanUnit)
                                {
                                    if (proitem.IsUnit && proitem.UnitId > 0 && !isCanUnit)
                                    {
                                        isCanUnit = true;
                                        unitId = proitem.UnitId;
                                        unitCount = order_productList[i].OrderCount;
                                        realOrder = order_productList[i].OrderCount;
                                    }
                                    if (proitem.IsUnit1 && proitem.Unit1Id > 0 && !isCanUnit)
                                    {
                                        isCanUnit = true;
                                        unitId = proitem.Unit1Id;
                                        conversion = proitem.Conversion1;
                                        unitCount = order_productList[i].UnitCount == 0 ? 1 : order_productList[i].UnitCount;
                                        realOrder = unitCount * conversion;
                                    }
                                    if (proitem.IsUnit2 && proitem.Unit2Id > 0 && !isCanUnit)
                                    {
                                        isCanUnit = true;
                                        unitId = proitem.Unit2Id;
                                        conversion = proitem.Conversion2;
                                        unitCount = order_productList[i].UnitCount == 0 ? 1 : order_productList[i].UnitCount;
                                        realOrder = unitCount * conversion;
                                    }
                                }
                            }
                            else
                            {
                                // Products without enabled units keep conversion 1 and store
                                // OrderCount as both counts.
                                unitId = proitem.UnitId;
                                unitCount = order_productList[i].OrderCount;
                                realOrder = order_productList[i].OrderCount;
                            }

                            //商品订单自然数
                            model.Count = realOrder;
                            //商品订单单位数量
                            model.UnitCount = unitCount;
                            //单位转换率
                            model.Conversion = conversion;
                            //单位ID
                            model.UnitId = unitId;
                            //商品是否已经选中
                            model.Release = true;
                            bll.Add(model);
                            union += "'" + model.Id + "',";
                        }
                    }
                }

                result.Result = true;
                result.Message = "加入购物车成功";
            }
            return result;
        }
    }
}
