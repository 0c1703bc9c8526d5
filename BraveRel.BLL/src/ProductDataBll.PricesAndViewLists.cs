/*
 * Resolves product order prices from per-level, guest-level and customer-specific price rows,
 * overlays live-broadcast and presale or seckill prices onto product and order-line models, and
 * runs paged product list queries whose DataTables are mapped into ProductData lists. The lookup
 * methods rebuild the shared business-layer fields against _dbName on each call and return an
 * empty model when their guard conditions fail. The price setters write into the models passed in
 * rather than returning new ones, so when several run on the same model the last one decides the
 * stored price. The storefront search collects filter and sort entries as ProcParamJSON lists,
 * serializes them through SQLHelper, and picks the supplier-platform or multi-level query by
 * comparing the customer's ParentId with its ManufacturersId. The share list copies selected
 * fields into fresh items and then fills their share prices in one batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.DAL;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using BraveRel.Comm;
using BraveRel.WeixinSDK.Helpers;
using Newtonsoft.Json;
using BraveRel.Redis;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using LitJson;

namespace BraveRel.BLL
{
    /// <summary>
    /// 产品表数据 业务层逻辑
    /// </summary>
    public partial class ProductDataBll : ProductData
    {
        #region 产品产品级别信息

        /// <summary>
        /// 产品产品级别信息
        /// </summary>
        /// <returns></returns>
        public Model.Product_level_mid GetProduct_LeveData(Guid mid, Guid cid, long levelId, long pid)
        {
            // The shared product_LeveBll field is replaced on every call with an instance bound to
            // the current _dbName, so an instance created by an earlier call is not reused here.
            product_LeveBll = new Product_level_midBll(_dbName);
            // Starting from a new empty model means a levelId of 0 returns an object with default
            // values rather than running any query.
            Model.Product_level_mid pitem = new Model.Product_level_mid();
            if (levelId != 0)
            {
                // The filter needs a released row for this product and level owned by either the
                // manufacturer or the second id. For example, pid 12 and levelId 3 produce
                // "productId='12' and levelId='3' and release=1 and (ManufacturersId=... or
                // ManufacturersId=...)".
                pitem = product_LeveBll.GetModel(string.Format("productId='{0}' and levelId='{1}' and release=1 and (ManufacturersId='{2}' or ManufacturersId='{3}')", pid, levelId, mid, cid));
            }
            return pitem;
        }
        #endregion
        #region 游客级别信息，V1.3.9游客去掉级别处理
        /// <summary>
        /// 游客级别信息
        /// </summary>
        /// <returns></returns>
        public Model.Product_level_mid GetGuestProduct_LeveData(Guid mid, Guid cid, long pid)
        {
            // Both lookup objects are recreated against _dbName before use, as in
            // GetProduct_LeveData.
            product_LeveBll = new Product_level_midBll(_dbName);
            levelDataDal = new LevelData(_dbName);

            // Finds the level whose LevelCode is the literal "guest" under either owner id; its Id
            // then stands in for the levelId that GetProduct_LeveData receives from its caller.
            Model.LevelData item = levelDataDal.GetModel(string.Format("(ManufacturersId='{0}' or  ManufacturersId='{1}')  and LevelCode='{2}'", mid, cid, "guest"));
            Model.Product_level_mid pitem = new Model.Product_level_mid();
            // The product row is fetched only when a guest level exists. The filter is the same as
            // in GetProduct_LeveData, with the found level's Id used as levelId.
            if (item != null)
                pitem = product_LeveBll.GetModel(string.Format("productId='{0}' and levelId='{1}' and release=1 and (ManufacturersId='{2}' or ManufacturersId='{3}')", pid, item.Id, mid, cid));
            // When no guest level is configured, the caller gets the empty model created above.
            return pitem;
        }
        #endregion
        #region 客户指定级别信息

        /// <summary>
        /// 客户指定级别信息
        /// </summary>
        /// <returns></returns>
        public Model.Product_customer_mid GetProduct_SpecificCustomer(string customerId, string pid, string ManufacturersId)
        {
            // Recreates the shared Product_customerBll field against _dbName on every call.
            Product_customerBll = new Product_customer_midBll(_dbName);
            Model.Product_customer_mid pitem = new Model.Product_customer_mid();
            // Both the customer id and the product id must be non-empty. Otherwise the empty model
            // is returned without a query.
            if (!string.IsNullOrEmpty(customerId) && !string.IsNullOrEmpty(pid))
            {
                // pid goes through long.Parse, so a non-numeric value throws a FormatException.
                // Single quotes in customerId and ManufacturersId are doubled so the values stay
                // inside their SQL string literals. A null ManufacturersId is turned into an empty
                // string first.
                pitem = Product_customerBll.GetModel(string.Format("[ProductId]={0} AND [CustomerId]='{1}' AND [ManufacturersId]='{2}' AND [Release]=1", long.Parse(pid), customerId.Replace("'", "''"), (ManufacturersId ?? string.Empty).Replace("'", "''")));
            }
            return pitem;
        }
        #endregion
        #region 商品信息筛选

        /// <summary>
        /// 商品信息筛选
        /// </summary>
        /// <returns></returns>
        public void ProductFiltration(Guid manuId, Guid affidataId, Guid customerId, Model.ProductData item)
        {
            // Nothing is changed unless both an item and a non-empty customer id are given. In
            // that case even OldOrderPrice keeps whatever value it already had.
            if (item != null && customerId != Guid.Empty)
            {
                // MarketPrice is the fallback price, kept when no price row is found below.
                item.OldOrderPrice = item.MarketPrice;
                // Fetches the price and order-limit row for this manufacturer, affiliation,
                // customer and product id.
                MultiLevelProductMarketCostOrderPrice productPriceModel = GetProductMarketCostOrderPrice(manuId, affidataId, customerId, item.Id);
                // When no row is found, only OldOrderPrice has changed (to MarketPrice). The order
                // limits and flags keep their previous values.
                if (productPriceModel != null)
                {
                    item.OldOrderPrice = productPriceModel.OrderPrice;
                    item.MinOrderCount = productPriceModel.MinOrderCount;
                    item.MaxOrderCount = productPriceModel.MaxOrderCount;
                    item.IsOrder = productPriceModel.IsOrder;
                    item.IsAllowPriceName = productPriceModel.IsAllowPriceName;
                }
            }
        }

        /// <summary>
        /// 设置商品直播价
        /// </summary>
        /// <param name="item"></param>
        /// <param name="liveProductModel"></param>
        public void SetProductLivePrice(Model.ProductData item, Model.LiveProduct liveProductModel)
        {
            //店铺开启直播价才获取价格，防止订单表又商品id和直播商品id相同的数据
            if (liveProductModel != null && liveProductModel.LivePrice > 0)
            {
                // A fresh LiveBroadcastBll is created here. It is used only when the shop has a
                // positive live price for this product.
                liveBroadcastBll = new LiveBroadcastBll(_dbName);
                // The unit settings are passed to SetLiveProductUnits before the price fields
                // below are overwritten.
                liveBroadcastBll.SetLiveProductUnits(liveProductModel, item);

                // The live price is divided by Conversion to get a price per base unit, and a
                // Conversion of 0 leaves LivePrice unchanged. For example, LivePrice 60 with
                // Conversion 12 gives 5, and with Conversion 0 it gives 60.
                item.OldOrderPrice = liveProductModel.Conversion == 0 ? liveProductModel.LivePrice : liveProductModel.LivePrice / liveProductModel.Conversion;
                item.LiveUnitId = liveProductModel.UnitId;
                // The minimum is cleared to 0, and the maximum comes from the live product's
                // MaxCount instead of any level or customer limit set earlier.
                item.MinOrderCount = 0;
                item.MaxOrderCount = liveProductModel.MaxCount;
                // Sets the price label shown with the product to the literal "直播价".
                item.PriceLableName = "直播价";
            }
        }

        /// <summary>
        /// Applies a live-broadcast price to an order line. IsUpdatePrice is set whenever a live
        /// product is passed, but Price and UpdatePrice change only when LivePrice is positive.
        /// </summary>
        public void SetMidProductLivePrice(Model.Order_product_mid Order_mid_model, Model.ProductData pitem, Model.LiveProduct liveProductModel)
        {
            //店铺开启直播价才获取价格，防止订单表又商品id和直播商品id相同的数据
            if (liveProductModel != null)
            {
                // Set even when LivePrice is 0. In that case the line is flagged as price-updated
                // while its Price keeps its old value.
                Order_mid_model.IsUpdatePrice = true;
                if (liveProductModel.LivePrice > 0)   
                {                    
                    liveBroadcastBll = new LiveBroadcastBll(_dbName);
                    liveBroadcastBll.SetLiveProductUnits(liveProductModel, pitem);

                    // IsAllUnit chooses between a per-base-unit price and the raw live price. For
                    // example, LivePrice 60 with Conversion 12 stores 5 when IsAllUnit is true and
                    // 60 when it is false. A Conversion of 0 leaves 60 in both cases.
                    if (liveProductModel.IsAllUnit)
                    {
                        decimal price = liveProductModel.Conversion == 0 ? liveProductModel.LivePrice : liveProductModel.LivePrice / liveProductModel.Conversion;
                        Order_mid_model.Price = price;
                        Order_mid_model.UpdatePrice = price;
                    }
                    else
                    {
                        Order_mid_model.Price = liveProductModel.LivePrice;
                        Order_mid_model.UpdatePrice = liveProductModel.LivePrice;
                    }
                }
            }
        }

        /// <summary>
        /// 商品直播价已抢光检查
        /// </summary>
        /// <param name="liveProduct"></param>
        public bool CheckLiveProductCountOver(Model.LiveProduct liveProduct, Guid affidataId)
        {
            // A null live product is never reported as sold out.
            bool result = false;

            if (liveProduct != null)
            {
                // Guid.Empty is passed as the customer id, while GetLiveProductOrderCount is
                // called with a caller-supplied customer id in its public form.
                decimal orderCount = GetLiveProductOrderCount(liveProduct, affidataId, Guid.Empty) ;
                // Capacity is counted in base units. For example, LiveCount 10 with Conversion 12
                // allows 120 units.
                decimal liveProductTotalCount = liveProduct.LiveCount * liveProduct.Conversion;

                // A total of 0 or less, which happens when LiveCount or Conversion is 0, is never
                // treated as sold out, whatever the ordered count is.
                if (liveProductTotalCount > 0 && orderCount >= liveProductTotalCount)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 直播商品能抢的总数量
        /// </summary>
        /// <returns></returns>
        public decimal GetLiveProductOrderCount(Model.LiveProduct liveProductModel, Guid affidataId, Guid customerId)
        {
            // Passes the call straight to the data layer with the same three arguments.
            return productDal.GetLiveProductOrderCount(liveProductModel, affidataId, customerId);
        }



        /// <summary>
        /// 设置商品预售价
        /// </summary>
        /// <param name="Order_mid_model"></param>
        /// <param name="salesPressllItem"></param>
        public void SetMidProductSalesPresellPrice(Model.Order_product_mid Order_mid_model, Model.SalesPresell salesPressllItem, List<long> diversionProIdList, bool  isOrder = false)
        {
            // A null activity leaves the order line unchanged and adds nothing to
            // diversionProIdList.
            if (salesPressllItem != null)
            {
                // For a presale, isOrder decides the rule. When true, only an activity in the
                // ActivityStart state flags the line. When false, any presale flags it, whatever
                // its state.
                if (salesPressllItem.Type == (int)ConstData.SalesType.PreSell)
                {
                    if (isOrder)
                    {
                        if (salesPressllItem.State == (int)ConstData.PresellState.ActivityStart)
                        {
                            Order_mid_model.IsSalesPresell = true;
                        }
                    }
                    else
                    {
                        Order_mid_model.IsSalesPresell = true;
                    }
                }
                else if (salesPressllItem.Type == (int)ConstData.SalesType.SeckillSell)
                {
                    // A seckill flags the line only once it has started. Otherwise it sets
                    // IsNoStartSecondKill, and no seckill price is applied.
                    if (salesPressllItem.State == (int)ConstData.PresellState.ActivityStart)
                    {
                        Order_mid_model.IsSalesPresell = true;
                    }
                    else
                    {
                        Order_mid_model.IsNoStartSecondKill = true;
                    }
                }

                // This reads the model's own flag, so a line already marked IsSalesPresell before
                // this call also goes through the pricing steps, even for an activity type matched
                // by neither branch above.
                if (Order_mid_model.IsSalesPresell)
                {
                    // The product is reloaded so the activity's unit can be compared with the
                    // product's three unit ids.
                    Model.ProductData _product = GetModel(Order_mid_model.ProductId);
                    if (_product != null)
                    {
                        // When the activity's unit is none of UnitId, Unit1Id or Unit2Id,
                        // Conversion is forced to 1 on the activity object passed in, and the
                        // line's loading fee is zeroed. The caller's SalesPresell therefore keeps
                        // Conversion 1 after this call.
                        if (_product.UnitId != salesPressllItem.UnitId && _product.Unit1Id != salesPressllItem.UnitId && _product.Unit2Id != salesPressllItem.UnitId)
                        {
                            salesPressllItem.Conversion = 1;
                            Order_mid_model.UnitLoadingFee = 0;
                        }
                    }
                    // The product id is appended to the caller's list on every pass, so the same
                    // id appears twice if two lines for one product are processed.
                    diversionProIdList.Add(Order_mid_model.ProductId);

                    Order_mid_model.SalesPresellId = salesPressllItem.Id;
                    // Marks the line as price-updated so the presale price below counts as an
                    // explicit override.
                    Order_mid_model.IsUpdatePrice = true;

                    // The presale price is turned into a per-base-unit price. For example,
                    // PresellPrice 100 with Conversion 4 gives 25, and with Conversion forced to 1
                    // above it stays 100.
                    Order_mid_model.Price = salesPressllItem.PresellPrice / salesPressllItem.Conversion;
                    // Both the end and the start times are stored three seconds later than the
                    // activity's own times.
                    Order_mid_model.PresellEndTime = salesPressllItem.EndTime.AddSeconds(3);
                    Order_mid_model.PresellStartTime = salesPressllItem.StartTime.AddSeconds(3);
                    Order_mid_model.PresellType = salesPressllItem.Type; 
                    Order_mid_model.PresellState = salesPressllItem.State;
                    Order_mid_model.IsSoldOut = salesPressllItem.isSoldOut;
                        Order_mid_model.IsAcross = salesPressllItem.IsAcross;

                    // A sold-out activity, or one whose audit did not pass, takes the line out of
                    // release and marks it disabled. Its price and unit fields are still filled in
                    // below.
                    if (Order_mid_model.IsSoldOut || Order_mid_model.PresellState == (int)ConstData.PresellState.AuditNoPass)
                    {
                        Order_mid_model.Release = false;
                        Order_mid_model.IsUnEnable = true;
                    }

                    // The line switches to the activity's unit, so the unit id, conversion and
                    // name all describe that unit from here on.
                    Order_mid_model.UnitId = salesPressllItem.UnitId;
                    Order_mid_model.Conversion = salesPressllItem.Conversion;
                    // The base-unit quantity is recomputed from the unit count. For example,
                    // UnitCount 3 with Conversion 4 gives an OrderCount of 12.
                    Order_mid_model.OrderCount = Order_mid_model.UnitCount * salesPressllItem.Conversion;

                    UnitDataBll unitDataBll = new UnitDataBll(_dbName);
                    Model.UnitData unit = unitDataBll.GetModel (Order_mid_model.UnitId);
                    // An unknown unit id leaves UnitName empty rather than null.
                    Order_mid_model.UnitName = unit != null ? unit.Name : string.Empty;

                }
      
            }
        }


        /// <summary>
        /// 商品信息筛选
        /// </summary>
        /// <returns></returns>
        public void SetProductOrderPriceCount(Guid affidataId, Model.ProductData orderPriceCountPro ,Model.ProductData setdataPro)
        {
            // MarketPrice is always written first. setdataPro must not be null, because it is used
            // before any check.
            setdataPro.OldOrderPrice = setdataPro.MarketPrice;
            // The override applies only with a non-empty affiliation id and a source product with
            // a positive Id. Otherwise setdataPro keeps MarketPrice and its existing limits.
            if (affidataId != Guid.Empty && orderPriceCountPro != null && orderPriceCountPro.Id > 0)
            {
                setdataPro.OldOrderPrice = orderPriceCountPro.OrderPrice;
                setdataPro.MinOrderCount = orderPriceCountPro.MinOrderCount;
                setdataPro.MaxOrderCount = orderPriceCountPro.MaxOrderCount;
                setdataPro.IsOrder = orderPriceCountPro.IsOrder;
                setdataPro.IsAllowPriceName = orderPriceCountPro.IsAllowPriceName;
            }
        }
        #endregion

        #region 引用规格信息
        /// <summary>
        /// 引用规格信息
        /// </summary>
        /// <returns></returns>
        public List<Model.ProductData> GetProductListApplySpec(
            string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {

            // The data layer fills Counts with the total row count for paging, and the DataTable
            // holds only the requested page.
            DataTable dt = productDal.GetProductListApplySpec(wheres, orderBy, pageSize, pageIndex, out Counts);

            // Rows are mapped with the multi-level mapper and its flag set to false. Only the
            // agency list methods below pass true.
            return DataTableToListForMultiLevel(dt, false);
        }
        #endregion

        #region 查询扩展列表
        /// <summary>
        /// 查询扩展列表前台(分销平台)
        /// </summary>
        /// <param name="quarazoDataId">组织机构id</param>
        /// <param name="customerId">客户id</param>
        /// <param name="isOrderWhere">是否有订购权限</param>
        /// <param name="wheres">条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">页容量</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="Counts">总数</param>
        /// <returns></returns>
        public List<Model.ProductData> GetListFromView_Distribution(Guid quarazoDataId, Guid customerId, bool isOrderWhere,
            Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // All filter, paging and room arguments go straight to the data layer, which also sets
            // Counts.
            DataTable dt = productDal.GetListFromView_Distribution(quarazoDataId, customerId, isOrderWhere, roomId,
                wheres, orderBy, pageSize, pageIndex, out Counts);

            // Mapped with the multi-level flag false, as in the other platform lists.
            return DataTableToListForMultiLevel(dt, false);
        }
        /// <summary>
        /// 查询扩展列表前台(分销平台),SKU级别
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="isOrderWhere"></param>
        /// <param name="roomId"></param>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<Model.ProductData> GetListFromView_Distribution_SKU(Guid quarazoDataId, Guid customerId, bool isOrderWhere,
            Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The SKU-level form of the distribution query, with the same arguments as
            // GetListFromView_Distribution.
            DataTable dt = productDal.GetListFromView_Distribution_SKU(quarazoDataId, customerId, isOrderWhere, roomId,
                wheres, orderBy, pageSize, pageIndex, out Counts);

            // Mapped with the multi-level flag false.
            return DataTableToListForMultiLevel(dt, false);
        }

        /// <summary>
        /// 查询扩展列表前台(分销总管控台)
        /// </summary>
        /// <param name="quarazoDataId">组织机构id</param>
        /// <param name="customerId">客户id</param>
        /// <param name="isOrderWhere">是否有订购权限</param>
        /// <param name="wheres">条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">页容量</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="Counts">总数</param>
        /// <returns></returns>
        public List<Model.ProductData> GetListFromViewForAgency_Distribution(Guid quarazoDataId, Guid customerId, 
            bool isOrderWhere, Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        { 
            // The agency form of the distribution query, with the same argument list as the
            // platform form.
            DataTable dt = productDal.GetListFromViewForAgency_Distribution(quarazoDataId, customerId, isOrderWhere, roomId,
                wheres, orderBy, pageSize, pageIndex, out Counts);

            // One of the two agency methods that call the multi-level mapper with true.
            return DataTableToListForMultiLevel(dt, true);
        }

        /// <summary>
        /// 查询扩展列表前台(分销总管控台)，SKU多级
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="isOrderWhere"></param>
        /// <param name="roomId"></param>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<Model.ProductData> GetListFromViewForAgency_Distribution_SKU(Guid quarazoDataId, Guid customerId,
            bool isOrderWhere, Guid roomId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // The SKU-level agency query, with the same arguments as the agency form above.
            DataTable dt = productDal.GetListFromViewForAgency_Distribution_SKU(quarazoDataId, customerId, isOrderWhere, roomId,
                wheres, orderBy, pageSize, pageIndex, out Counts);

            // Mapped with the multi-level flag true, like the other agency list.
            return DataTableToListForMultiLevel(dt, true);
        }

       /// <summary>
        /// 查询扩展列表前台(分销平台)
        /// </summary>
        /// <param name="wheres">条件</param>
        /// <param name="orderBy">排序条件</param>        
        /// <param name="pageSize">页容量</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="Counts">总数</param>
        /// <returns></returns>
        public List<Model.ProductData> GetListFromView(string wheres, string orderBy, int pageSize,
            int pageIndex, out int Counts)
        {
            // A paged query driven only by the caller's where clause and sort order.
            DataTable dt = productDal.GetListFromView(wheres, orderBy, pageSize, pageIndex, out Counts);

            // Mapped with the multi-level flag false.
            return DataTableToListForMultiLevel(dt, false);
        }

        /// <summary>
        /// 商品权限
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<Model.ProductData> GetViewProductInfoListPermission(Guid customerId, string wheres, string orderBy,
            int pageSize, int pageIndex, out int Counts)
        {
            // Paged query restricted by the customer id, with Counts filled by the data layer.
            DataTable dt = productDal.GetViewProductInfoListPermission(customerId, wheres, orderBy, pageSize, pageIndex, out Counts);

            return DataTableToListForMultiLevel(dt, false);
        }
        /// <summary>
        /// 商品权限+视图
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<Model.ProductData> GetProductListPermission(Guid customerId, string wheres, string orderBy,
            int pageSize, int pageIndex, out int Counts)
        {
            // Permission query whose DataTable is passed below to the plain mapper.
            DataTable dt = productDal.GetProductListPermission(customerId, wheres, orderBy, 
                pageSize, pageIndex, out Counts);

            // Unlike the other list methods here, this one uses DataTableToList instead of the
            // multi-level mapper.
            return DataTableToList(dt);
        }



        /// <summary>
        /// 查询扩展列表总控后台查询视图
        /// </summary>
        /// <param name="where">查询条件，单个条件参数为Where的参数为 1=1</param>
        /// <returns></returns>
        public List<Model.ProductData> GetListFromView(string where)
        {
            // An unpaged query that returns every row matching the where clause.
            DataTable dt = productDal.GetListFromView(where);
            // Mapped with the multi-level flag false.
            return DataTableToListForMultiLevel(dt, false);
        }
     

        /// <summary>
        /// 查询扩展列表重载方法，排除非分销控平台的产品
        /// </summary>
        /// <param name="wheres">查询条件，格式：and 1=1</param>
        /// <param name="orderBy">排序条件</param>
        /// <param name="pageSize">每页显示的条数</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="affidataAllowPriceName">分销起订量自定义名称开关</param>
        /// <returns></returns>
        public List<Model.ProductData> GetListFromView(Guid quarazoDataId, Guid customerId,
            string searchContent, bool isCategorySearch, string multproCategoryIds,
               string proCategoryIds, string proAndCategoryIds, bool isOrderWhere, Guid roomId,
            string wheres, string orderBy, int pageSize, int pageIndex, out int Counts, bool affidataAllowPriceName = false)
        {
            // Search text, category lists and room filters are passed to the data layer unchanged,
            // and Counts comes back from it.
            DataTable dt = productDal.GetListFromView(quarazoDataId, customerId, searchContent, isCategorySearch, multproCategoryIds, proCategoryIds, proAndCategoryIds, isOrderWhere, roomId,
                wheres, orderBy, pageSize, pageIndex, out Counts);

            // The list is built first, so the optional price-name step below works on the already
            // mapped items.
            List<Model.ProductData> list = DataTableToListForMultiLevel(dt, false);

            // Only when the caller turns this on does each item get its custom price name for the
            // organization.
            if (affidataAllowPriceName)
            {
                // Recreates the shared productLevelMidBll field against _dbName just before use.
                productLevelMidBll = new Product_level_midBll(_dbName);

                productLevelMidBll.SetAllowPriceName(quarazoDataId, list);
            }
            return list;
        }

        /// <summary>
        /// 查询扩展列表前台 新的
        /// </summary>
        /// <param name="CustomerId">当前登录人客户编码</param>
        /// <param name="content">查询关键字</param>
        /// <param name="imgHash">图像搜索key集合</param>
        /// <param name="orderby">排序条件</param>
        /// <param name="pagesize">页容量</param>
        /// <param name="pageindex">当前页</param>
        /// <param name="CategoryId">产品分类</param>
        /// <param name="LabelId">产品标签</param>
        /// <param name="BrandId">产品品牌</param>
        /// <param name="productIdStr">产品多个ID</param> 
        /// <param name="RecoudCount">总数</param>
        /// <param name="isStock">是否有库存，-1：所有；0：没库存；1：有库存</param>
        /// <param name="isPack">是否拼接包含规格</param>
        /// <param name="listFlag">browser：浏览页显示的商品；TabDisplay：cps展示页商品显示的商品</param>
        /// <param name="isMatch">isMatch:是否精确匹配</param>
        /// <param name="shopAffidataId">店铺组织机构ID:门店端搜索商品或商品分类时使用</param>
        /// <returns></returns>
        public List<Model.ProductData> GetProductPageClientBaseListSKUSPU(string customerId, string content, string imgHash, string orderby, int pagesize, int pageindex, string CategoryId,
            string LabelId, string BrandId, string productIdStr, int isStock, string isPack, string listFlag, int isMatch, 
            string shopAffidataId,

           out int RecoudCount)
        {
            // If an exception is raised before the list query runs, the catch block logs it and
            // the caller gets a null list with a count of 0.
            RecoudCount = 0;
            List<Model.ProductData> modelList = null;
            try
            { 
                ProductCategoryDataBll productCategorybll = new ProductCategoryDataBll(_dbName);
                CustomerDataBll CDbll = new CustomerDataBll(_dbName);
                // Guid.Parse throws on a null or malformed customerId. That exception is caught
                // below, and the method returns null.
                Model.CustomerData _Customer = CDbll.GetModel(Guid.Parse(customerId));
                // Filter entries go in ProcParams and sort entries in OrderByParams. Both lists
                // are serialized by SQLHelper.ProcParamJsonToStr only when the query is built.
                List<ProcParamJSON> ProcParams = new List<ProcParamJSON>();
                List<ProcParamJSON> OrderByParams = new List<ProcParamJSON>();
                //根据客户ID查询该平台是否开启分销控配置找不到配置就返回大平台的设置
                bool DisplayBuyerStore = new AccountBll().NonStandardCheckPower(_Customer.ManufacturersId, (int)ConstData.NonManu.DisplayBuyerStore);
                //根据客户ID查询该平台是否开启分销控配置找不到配置就返回大平台的设置
                bool StockDisplay = new AccountBll().NonStandardCheckPower(_Customer.ManufacturersId, (int)ConstData.NonManu.StockDisplay);

                #region 查询条件拼接json
               
                // These three filters are sent on every search: put away, released, and permitted,
                // each with the value "1".
                ProcParams.Add(new ProcParamJSON() { FieldName = "IsPutaway", Value1 = "1" });
                ProcParams.Add(new ProcParamJSON() { FieldName = "Release", Value1 = "1" });
                ProcParams.Add(new ProcParamJSON() { FieldName = "IsPermission", Value1 = "1" });
              

                //查询条件
                if (!string.IsNullOrEmpty(content))
                {
                    //商品编码可能包含下换线和通配符
                    if (content.Contains("[") || content.Contains("_") || content.Contains("%"))
                    {
                         // Text that contains '[', '_' or '%' (characters with special meaning in
                         // SQL LIKE patterns) is rewritten by Utility.likeselectContent before it
                         // is sent.
                         content = Utility.likeselectContent(content);
                    }
                    ProcParams.Add(new ProcParamJSON() { FieldName = "SearchContent", Value1 = content });
                }
                if (!string.IsNullOrEmpty(productIdStr))
                {
                    // Caller-supplied ids are sent as given. An image search further down can add
                    // a second InProductId entry to the same list.
                    ProcParams.Add(new ProcParamJSON() { FieldName = "InProductId", Value1 = productIdStr });
                }

                // isStock 1 asks for orderable stock and 2 for non-orderable stock. Any other
                // value, such as -1, adds no stock filter. DisplayBuyerStore decides which stock
                // field the filter uses.
                if (isStock==1)
                {
                    //可订购数量为0的，丢弃
                    //and (isnull(StockQty,0)-isnull(DeliverStockQty,0)-isnull(RsvStockQty,0) > 0 OR  isnull(StockQty,0)-isnull(SafetyStockQty,0)>0 )
                    if(DisplayBuyerStore)
                    {
                        // With the buyer-store display on, the in-stock test runs on the
                        // delivery-stock quantity.
                        ProcParams.Add(new ProcParamJSON() { FieldName = "IsDeliverStockQty", Value1 = "1" });
                    }
                    else
                    {
                        // Without the buyer-store display, the in-stock test runs on the plain
                        // stock quantity.
                        ProcParams.Add(new ProcParamJSON() { FieldName = "IsStockQty", Value1 = "1" }); //lock
                    }
                }
                else if (isStock == 2)
                {
                    //不可订购的（显示可订购为0的数据）
                    //   and (isnull(StockQty,0)>0 AND  isnull(StockQty,0)-isnull(DeliverStockQty,0)-isnull(RsvStockQty,0) <= 0 OR (isnull(StockQty,0)-isnull(SafetyStockQty,0))<=0)
                    if (DisplayBuyerStore)
                    {
                        // The out-of-stock filter on the delivery-stock quantity.
                        ProcParams.Add(new ProcParamJSON() { FieldName = "IsDeliverStockQty", Value1 = "0" });
                    }
                    else
                    {
                        // The out-of-stock filter on the plain stock quantity.
                        ProcParams.Add(new ProcParamJSON() { FieldName = "IsStockQty", Value1 = "0" }); //lock
                    }                    
                }


                if (!string.IsNullOrEmpty(LabelId))//标签查询
                {
                    // The label id list is trimmed but otherwise sent as given.
                    LabelId = LabelId.Trim();
                    ProcParams.Add(new ProcParamJSON() { FieldName = "InLabelId", Value1 = LabelId });
                }

                if (!string.IsNullOrEmpty(BrandId))//品牌查询
                {
                    // The brand id list is trimmed but otherwise sent as given.
                    BrandId = BrandId.Trim();
                    ProcParams.Add(new ProcParamJSON() { FieldName = "InBrandId", Value1 = BrandId });
                }
                // Only 0 and 1 are forwarded as IsMatch. Any other isMatch value leaves the match
                // mode out of the filters entirely.
                if (isMatch == 0)
                {
                    ProcParams.Add(new ProcParamJSON() { FieldName = "IsMatch", Value1 = "0" });
                }else if (isMatch == 1)
                {                    
                    ProcParams.Add(new ProcParamJSON() { FieldName = "IsMatch", Value1 = "1" });
                }

                //附加条件筛选
                if (!string.IsNullOrEmpty(shopAffidataId))
                {
                    // Restricts results to the given shop organization when one is supplied.
                    ProcParams.Add(new ProcParamJSON() { FieldName = "ShopAffidataId", Value1 = shopAffidataId });
                }

                if (DisplayBuyerStore)
                {
                    // The order-count filter is tied to DisplayBuyerStore, as the order-count sort
                    // options below are.
                    ProcParams.Add(new ProcParamJSON() { FieldName = "IsOrderCount", Value1 = "1" });//0无，1有
                }
             

                
                 //自建产品和组合品
                ProcParams.Add(new ProcParamJSON { FieldName = "CustomType", Value1 = "0" });

                // A second permission check for the manufacturer decides whether the IsVisible
                // filter is added.
                if (new AccountBll().NonStandardCheckPower(_Customer.ManufacturersId, (int)ConstData.NonManu.DisplayBySaler))
                {
                    ProcParams.Add(new ProcParamJSON() { FieldName = "IsVisible", Value1 = "1" });//0无，1有
                }

                //类型
                string CategoryStr = "";
                // AndCategoryStr stays empty unless CategoryId holds several comma-separated ids.
                string AndCategoryStr = "";
                if (!string.IsNullOrEmpty(CategoryId))
                {
                    CategoryId = CategoryId.Trim();
                    // Checked again after trimming, because a CategoryId made only of spaces
                    // becomes empty here.
                    if (!string.IsNullOrEmpty(CategoryId))
                    {
                        // Any non-blank CategoryId marks the query as a category search, whether
                        // it holds one id or several.
                        ProcParams.Add(new ProcParamJSON() { FieldName = "IsCategorySearch", Value1 = "1" });
                        // With a comma, the id list is expanded by productCategorybll into an
                        // AndProCategoryIds filter. Without one, it is treated as a single id.
                        if (CategoryId.Contains(','))
                        {
                            //多个类型查询
                            AndCategoryStr = productCategorybll.GetCategoryWhereAndProCategoryIds(_Customer, CategoryId);
                            ProcParams.Add(new ProcParamJSON() { FieldName = "AndProCategoryIds", Value1 = AndCategoryStr });
                        }
                        else
                        {
                            // If stripping special characters leaves nothing, ProCategoryIds is
                            // still added below, with an empty value.
                            CategoryId = Utility.RemoveSpecialCharacter(CategoryId);
                            if (!string.IsNullOrWhiteSpace(CategoryId))
                            {
                                CategoryStr = CategoryId;
                            }
                            //单个类型查询
                            ProcParams.Add(new ProcParamJSON() { FieldName = "ProCategoryIds", Value1 = CategoryStr });
                        }

                    }
                }

                //有订购条件限制的记录（前台）
                ProcParams.Add(new ProcParamJSON() { FieldName = "IsOrderWhere", Value1 = "1" });

                // With no sort given, results are ordered by OrderIndex and then CreateTime, both
                // descending.
                if (string.IsNullOrEmpty(orderby))
                {
                    //排序规则
                    OrderByParams.Add(new ProcParamJSON() { FieldName = "OrderIndex", Value1 = "desc" });
                    OrderByParams.Add(new ProcParamJSON() { FieldName = "CreateTime", Value1 = "desc" });
                }
                else if (orderby.Replace(" ", "").ToLower().Contains("orderpriceasc"))
                {
                    // Matching removes spaces and lowercases the text before a Contains test, so
                    // "OrderPrice Asc" becomes "orderpriceasc" and selects this branch. The
                    // branches are tried in order, and the first match wins.
                    OrderByParams.Add(new ProcParamJSON() { FieldName = "OrderPrice", Value1 = "asc" });             
                }
                else if (orderby.Replace(" ", "").ToLower().Contains("orderpricedesc"))
                {
                    // Price sort, highest first.
                    OrderByParams.Add(new ProcParamJSON() { FieldName = "OrderPrice", Value1 = "desc" });

                }
                else if (orderby.Replace(" ", "").ToLower().Contains("stockqtyasc"))
                {
                    // Stock-quantity sort, lowest first.
                    OrderByParams.Add(new ProcParamJSON() { FieldName = "StockQty", Value1 = "asc" });                

                }
                else if (orderby.Replace(" ", "").ToLower().Contains("stockqtydesc"))
                {

                    // Stock-quantity sort, highest first.
                    OrderByParams.Add(new ProcParamJSON() { FieldName = "StockQty", Value1 = "desc" });
                }
                else if (DisplayBuyerStore && orderby.Replace(" ", "").ToLower().Contains("ordercountasc"))
                {
                    // Order-count sorting is honoured only when DisplayBuyerStore is on. Otherwise
                    // "ordercountasc" falls through to the default order.
                    OrderByParams.Add(new ProcParamJSON() { FieldName = "OrderCount", Value1 = "asc" });             
                }
                else if (DisplayBuyerStore && orderby.Replace(" ", "").ToLower().Contains("ordercountdesc"))
                {
                    // Order-count sort, highest first, under the same condition.
                    OrderByParams.Add(new ProcParamJSON() { FieldName = "OrderCount", Value1 = "desc" });
                }
                else
                {
                    // Any text matching none of the recognised options gets the same default order
                    // as an empty sort.
                    OrderByParams.Add(new ProcParamJSON() { FieldName = "OrderIndex", Value1 = "desc" });
                    OrderByParams.Add(new ProcParamJSON() { FieldName = "CreateTime", Value1 = "desc" });
                }

                // packing is true for any isPack other than "true" in any letter case. isPack must
                // not be null, because ToLower is called on it.
                bool packing = (isPack.ToLower() != "true");


                #region

                // 查找 图文搜索商品集合 黏贴 代码
                /* 拿到商品集合转成ID字符串 */
                if (!string.IsNullOrEmpty(imgHash))
                {
                    // A failure while reading the image-search JSON adds the IsEmpty filter and
                    // logs the error, and the search still runs.
                    try
                    {
                        imgHash = imgHash.Trim();
                        // imgHash is read as a JSON array of SearchProductInfo. An empty array
                        // adds no filter, so the search runs as if no image search was given.
                        List<SearchProductInfo> objItem = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SearchProductInfo>>(imgHash);
                        if (objItem != null && objItem.Count > 0)
                        {
                            // 确保查找的都是当前平台下的商品(父平台或者管理平台)
                            var simpleDatas = objItem.Where(p => p.AffId == _Customer.ParentId.ToString() || p.AffId == _Customer.ManufacturersId.ToString()).Select(p => p.Id).ToArray();
                            // The ids kept by the filter above are joined with commas. That filter
                            // keeps only entries whose AffId equals the customer's parent or
                            // manufacturer id.
                            string productIds = string.Join(",", simpleDatas);
                            productIdStr = productIds.Length > 0 ? productIds : "";


                            if (!string.IsNullOrEmpty(productIdStr))
                            {
                                // Image matches narrow the results to those product ids.
                                ProcParams.Add(new ProcParamJSON() { FieldName = "InProductId", Value1 = productIdStr });

                                // The ImgId entry is inserted ahead of the other sort entries and
                                // carries the id list in Value3 rather than Value1.
                                OrderByParams.Insert(0, new ProcParamJSON() { FieldName = "ImgId", Value3 = productIdStr });
                            }
                            else
                            {
                                // When no image match belongs to this platform, the IsEmpty filter
                                // is added instead of an id list.
                                ProcParams.Add(new ProcParamJSON() { FieldName = "IsEmpty", Value1 = "1" });
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        ProcParams.Add(new ProcParamJSON() { FieldName = "IsEmpty", Value1 = "1" });
                        ExceptionHandler.HandleException(ex);
                    }
                }

                #endregion

                #endregion
                // A customer whose ParentId equals its ManufacturersId uses the supplier-platform
                // query and the IsSupplierPlatform filter. Every other customer uses the
                // multi-level query.
                if (_Customer.ParentId == _Customer.ManufacturersId)
                {
                         ProcParams.Add(new ProcParamJSON() { FieldName = "IsSupplierPlatform", Value1 = "1" });
                        //供应商平台
                        modelList = GetProductInfoList_SKUSPU(_Customer.ManufacturersId, _Customer.ParentId, _Customer.Id, false, packing,
                               SQLHelper.ProcParamJsonToStr(ProcParams),
                               SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(OrderByParams)),
                               pageindex, pagesize, out RecoudCount);
                }
                else
                {
                  
                        // Same arguments as the supplier-platform call, but without the
                        // IsSupplierPlatform filter.
                        modelList = GetProductInfoMultiList_SKUSPU(_Customer.ManufacturersId, _Customer.ParentId, _Customer.Id, false, packing,
                                SQLHelper.ProcParamJsonToStr(ProcParams),
                                SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(OrderByParams)),
                                pageindex, pagesize, out RecoudCount);
                }

                #region
                //前台是否展示配置--是否展示执行庫存或自有庫存
                //DisplayBuyerStore StockDisplay
                // StockQty syncStockQty deliversyncStockQty SupplierStockQty DeliverstockQty
                if (DisplayBuyerStore)
                {
                    // With the buyer-store display on, every item's StockQty is replaced by its
                    // delivery-stock quantity.
                    if (modelList != null)
                    {
                        modelList.ForEach(t => { t.StockQty = t.DeliverStockQty; });
                    }
                }
                else if (StockDisplay && _Customer.ManufacturersId == _Customer.ParentId)
                {
                    //供应商-库存规则（配置在供应商下）
                    SystemSettingBll SSBll = new SystemSettingBll(_dbName);
                    // The stock display setting is read under the customer's ParentId. On this
                    // branch that equals ManufacturersId.
                    Model.SystemSetting setting = SSBll.GetSettingModel("StockDisplay", _Customer.ParentId);
                    if (setting != null)
                    {
                        // Value2 "2" shows the supplier's stock and "3" shows own stock plus
                        // supplier stock, so own 5 and supplier 7 give 12. Any other value keeps
                        // StockQty as loaded.
                        if (setting.Value2 == "2")//同供应商
                        {
                            modelList.ForEach(t => { t.StockQty = t.SupplierStockQty; });
                        }
                        else if (setting.Value2 == "3")//可用库存+供应商可用库存
                        {
                            modelList.ForEach(t => { t.StockQty = t.StockQty + t.SupplierStockQty; });
                        }
                    }
                }
                #endregion
            }
            catch (Exception EX)
            {
                // The exception is logged and not rethrown. The caller receives whatever list had
                // been built, which is null if the failure came before the query.
                ExceptionHandler.HandleException(EX);
            }
            return modelList;
        }

        #region  分享商品列表
        /// <summary>
        ///  微店查询扩展列表[供应商] 
        /// </summary>
        /// <param name="ManufacturersId">当前登录人客户编码</param>
        /// <param name="content">查询关键字</param>
        /// <param name="orderby">排序条件</param>
        /// <param name="pagesize">页容量</param>
        /// <param name="pageindex">当前页</param>
        /// <param name="CategoryId">产品分类</param>
        /// <param name="LabelId">产品标签</param>
        /// <param name="BrandId">产品品牌</param>
        /// <param name="isPutaway">isPutaway：true表示选择上架；false表示选择“所有”；null表示查询所有上架和下架的；</param>
        /// <param name="isCustomerProduct">是否代客下单，1表示是；0或其它表示否；</param>
        /// <param name="startDate">上架的起始时间</param>
        /// <param name="endDate">上架的结束时间</param>
        /// <param name="createTimeOrder">是否根据上架时间排序，1表示是；0或其它表示否；</param>
        /// <param name="isPack">是否合并打包，true表示合并；null或其它表示不合并；</param>
        /// <returns></returns>
        public List<Model.ProductData> GetProductPageSupplierList_Share(string ManufacturersId, string content, string orderby, int pagesize, int pageindex, string CategoryId,
            string LabelId, string BrandId, int isPutaway, int isCustomerProduct, string startDate, string endDate, int createTimeOrder, string isPack, string productIdStr)
        {
            List<Model.ProductData> modelList = null;
            SalesPresellBll salesPressllMidbll = new SalesPresellBll(_dbName);
            // A null, empty or literal "undefined" id returns null without any query.
            if (string.IsNullOrEmpty(ManufacturersId) || ManufacturersId == "undefined")
            {
                //直接返回空值
                return modelList;
            }

            // The customer may not be found. Later steps then fall back to the id parsed from
            // ManufacturersId.
            Model.CustomerData _Customer = new CustomerData(_dbName).GetModel(Transform.TransGuid(ManufacturersId)); //客户信息
           int RecoudCount = 0;
            // A non-empty isPack other than "true" replaces the caller's orderby with
            // "AffiliationId". A null or empty isPack keeps it.
            if (!string.IsNullOrEmpty(isPack))
            {
                if (isPack.ToLower() != "true")
                {
                    orderby = "AffiliationId";
                }
            }

                // The base supplier query gets the same filters and fills RecoudCount, which every
                // item built below copies.
                List<Model.ProductData> MList = GetProductPageSupplierBaseListSKUSPU(ManufacturersId, content, orderby, pagesize, pageindex,
                    CategoryId, LabelId, BrandId, isPutaway, isCustomerProduct, startDate, endDate, createTimeOrder, isPack,
                    productIdStr, out RecoudCount);
                // An empty or null base list returns null, not an empty list.
                if (MList != null && MList.Count > 0)
                {
                    modelList = new List<Model.ProductData>();
                    // Specifications are fetched in one call for all listed ids, and
                    // GetSpecByService returns a dictionary keyed by IdStr.
                    string productIdWhere = string.Join(",", MList.Select(x => x.IdStr).ToList());
                    Dictionary<string, string> specDict = null;
                    specDict = GetSpecByService(productIdWhere);

                    for (int i = 0; i < MList.Count; i++)
                    {
                        // Each result is a new ProductData that copies only the fields set below,
                        // not the whole row.
                        Model.ProductData productMdItem = new Model.ProductData();
                        // An empty ProductCustomerId falls back to ManufacturersId. CustomerId
                        // below follows the same rule.
                        productMdItem.ProductCustomerId = MList[i].ProductCustomerId == Guid.Empty ? MList[i].ManufacturersId : MList[i].ProductCustomerId;
                        productMdItem.ManufacturersId = MList[i].ManufacturersId;
                        productMdItem.CustomerId = MList[i].ProductCustomerId == Guid.Empty ? MList[i].ManufacturersId : MList[i].ProductCustomerId;
                        // Every item carries the total row count, so the caller can page from any
                        // single item.
                        productMdItem.RecordCount = RecoudCount;
                        productMdItem.Id = MList[i].Id;
                        // The id and prices are copied into ShareProductData because the batch
                        // share-price call below works only on those objects.
                        productMdItem.ShareProductData.ProductId = MList[i].Id;
                        productMdItem.ShareProductData.MarketPrice = MList[i].MarketPrice;
                        productMdItem.ShareProductData.CostPrice = MList[i].CostPrice;
                        productMdItem.ProductCode = MList[i].ProductCode;
                        productMdItem.AffiliationId = MList[i].AffiliationId;
                        productMdItem.Barcode = MList[i].Barcode;
                        productMdItem.BrandName = MList[i].BrandName;
                        productMdItem.CategoryName = MList[i].CategoryName;
                        productMdItem.MarketPrice = MList[i].MarketPrice;
                        productMdItem.CostPrice = MList[i].CostPrice;
                        productMdItem.IsPutaway = MList[i].IsPutaway;
                        productMdItem.Name = MList[i].Name;
                        productMdItem.UnitName = MList[i].UnitName;
                        productMdItem.ModelNum = MList[i].ModelNum;
                        // SaveName and ImgName both receive the row's ImgName.
                        productMdItem.SaveName = MList[i].ImgName;
                        productMdItem.ImgName = MList[i].ImgName;
                        // The image path uses the customer's ManufacturersId, or the parsed
                        // parameter when the customer was not found.
                        productMdItem.ImgNameUrl = SetProductImgPath((_Customer == null ? Transform.TransGuid(ManufacturersId) : _Customer.ManufacturersId), MList[i]);
                        productMdItem.IsHomeShow = MList[i].IsHomeShow;
                        // SpecCount is passed through its string form into Transform.TransDecimal.
                        productMdItem.SpecCount = Transform.TransDecimal(MList[i].SpecCount.ToString());
                        productMdItem.StockQty = MList[i].StockQty;//默认销售库存=可购数量
                        // Products without an entry in the dictionary get an empty SpeValue.
                        productMdItem.SpeValue = specDict != null && specDict.Count > 0 && specDict.ContainsKey(MList[i].IdStr) ? specDict[MList[i].IdStr].ToString() : string.Empty;
                        modelList.Add(productMdItem);
                    }

                    // Share prices are set for all items in one batch. The first argument is the
                    // customer's ManufacturersId when the customer exists, and the parsed id
                    // otherwise.
                    if (_Customer != null)
                    {
                        SetProductSharePrice(_Customer.ManufacturersId, Transform.TransGuid(ManufacturersId), modelList.Select(x => x.ShareProductData).ToList());
                    }
                    else
                    {
                        SetProductSharePrice(Transform.TransGuid(ManufacturersId), Transform.TransGuid(ManufacturersId), modelList.Select(x => x.ShareProductData).ToList());
                    }

                    // Returns the rebuilt list after its share prices have been set.
                    return modelList;
                }
                else
                {
                    // Reached only when the base query found nothing, so the value returned is
                    // null.
                    return modelList;
                }
        }
        #endregion

        #endregion 
    }
}
