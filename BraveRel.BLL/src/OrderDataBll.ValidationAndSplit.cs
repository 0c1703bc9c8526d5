/*
 * Checks whether order lines may be placed, builds unit and price conversion data for each line,
 * runs automatic order review, and splits an order into one order per shop. CheckProductSalable
 * runs up to five checks through the permission, product and stock BLLs and collects each failure
 * as an OrderProductError tagged with a numeric type. CheckProductPrice adds type 7 when a
 * submitted price no longer matches. The OrderProductPriceInfo and OrderProductUnitInfo overloads
 * that take ids load product and price rows, then hand them to list-based overloads that map each
 * line's unit to a conversion factor. SplitOrder groups products by ShopAffidataId, builds a
 * sub-order per group through SplitOrderBase, compares totals, then saves the source order and the
 * sub-orders and updates delivery stock. The helper BLL members are reassigned inside each method
 * that uses them, so a call does not depend on state left by an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.DAL;
using BraveRel.Comm;
using System.Web;

namespace BraveRel.BLL
{
    /// <summary>
    /// 系统BLL
    /// </summary>
    public partial class OrderDataBll : OrderData
    {
        #region 订单验证相关

        /// <summary>
        /// 订单验证是否可以订购
        /// </summary>
        /// <param name="errorType">-1：全部；1:权限；2:上架；3:订购；4:可被订数量；5:库存;6:缺货价</param>
        public List<OrderProductError> CheckProductSalable(Guid manufacturersId, Guid affidataId, Guid customerId, long orderId, List<Model.Order_product_mid> orderproductList, int errorType = -1)
        {
            List<OrderProductError> errorInfolist = new List<OrderProductError>();
            // A null or empty order returns an empty error list, and no helper is created and no
            // lookup runs.
            if (orderproductList == null || orderproductList.Count <= 0)
            {
                return errorInfolist;
            }
            permissionBll = new ProductPermissionBll(_dbName);
            productBll = new ProductDataBll(_dbName);
            stockBll = new StockBll(_dbName);
            // Each order line becomes a ProductData probe that carries the ordered count as both
            // Count and StockQty. A product that appears on two lines therefore appears twice in
            // the list that every check receives.
            IList<Model.ProductData> proList = new List<Model.ProductData>();
            foreach (var item in orderproductList)
            {
                proList.Add(new Model.ProductData()
                {
                    Id = item.ProductId,
                    Count = item.OrderCount,
                    StockQty = item.OrderCount
                });
            }
            // The id list starts with 0, so each id can be appended with a leading comma and the
            // string is never empty. For lines with products 12 and 15 it reads "0,12,15".
            string productIds = "0";
            proList.ToList().ForEach(p => { productIds += "," + p.Id.ToString(); });

            // errorType -1 runs every block. Any other value runs only the matching block, so a
            // value outside 1 to 5 returns an empty list.
            if (errorType == -1 || errorType == 1)
            {
                // Each entry the permission check returns becomes one type 1 error.
                IList<Model.ProductData> permissionList = permissionBll.CheckProductPermission(customerId, proList);
                if (permissionList != null && permissionList.Count > 0)
                {
                    foreach (var item in permissionList)
                    {
                        errorInfolist.Add(new OrderProductError { ProductId = item.Id, ErrorType = 1 });
                    }
                }
            }
            if (errorType == -1 || errorType == 2)
            {
                // Each product the putaway check returns becomes a type 2 error.
                IList<Model.ProductData> putAwayList = productBll.CheckProductIsPutaway(manufacturersId,affidataId, proList);
                if (putAwayList != null && putAwayList.Count > 0)
                {
                    foreach (var item in putAwayList)
                    {
                        errorInfolist.Add(new OrderProductError { ProductId = item.Id, ErrorType = 2 });
                    }
                }
            }
            if (errorType == -1 || errorType == 3)
            {
                // Type 3 comes from two sources: products returned by CheckProductIsOrder, and
                // lines with no order price row for this customer. One product can therefore
                // receive two type 3 errors.
                IList<Model.ProductData> orderList = productBll.CheckProductIsOrder(manufacturersId,affidataId, customerId, proList);
                if (orderList != null && orderList.Count > 0)
                {
                    foreach (var item in orderList)
                    {
                        errorInfolist.Add(new OrderProductError { ProductId = item.Id, ErrorType = 3 });
                    }
                }
                IList<Model.ProductData> orderPriceList = productBll.GetProductOrderPriceList(manufacturersId,affidataId, customerId, productIds);
                foreach (var orderpro in orderproductList)
                {
                    // A null price list flags every line. A line passes when any price row carries
                    // its product id, whatever that row's price.
                    if (orderPriceList == null || orderPriceList.Where(pp => pp.Id == orderpro.ProductId).Count() <= 0)
                    {
                        errorInfolist.Add(new OrderProductError { ProductId = orderpro.ProductId, ErrorType = 3 });
                    }
                }
            }
            if (errorType == -1 || errorType == 4)
            {
                // Each product returned here becomes a type 4 error. Its limits are converted from
                // base units into the ordering unit of the line.
                IList<Model.ProductData> countList = productBll.CheckProductOrderCount(manufacturersId,affidataId, customerId, proList);
                if (countList != null && countList.Count > 0)
                {
                    Model.Order_product_mid orderPro = null;
                    decimal minOrderCount = 0;
                    decimal maxOrderCount = 0;
                    foreach (var product in countList)
                    {
                        // The limits are reset for each product. A product with no matching line,
                        // or whose line has a non-positive Conversion, reports 0 for both limits.
                        minOrderCount = 0;
                        maxOrderCount = 0;
                        // Only the first line for the product supplies the conversion.
                        orderPro = orderproductList.Where(op => op.ProductId == product.Id).FirstOrDefault();
                        if (orderPro != null && orderPro.Conversion > 0)
                        {
                            if (product.MinOrderCount > 0)
                            {
                                // The minimum is rounded up. MinOrderCount 10 with Conversion 4
                                // gives 2, plus 1 for the remainder of 2, so 3 units, because 2
                                // units would cover only 8.
                                minOrderCount = (int)(product.MinOrderCount / orderPro.Conversion) + (product.MinOrderCount % orderPro.Conversion > 0 ? 1 : 0);
                            }
                            if (product.MaxOrderCount > 0)
                            {
                                // The maximum is truncated. MaxOrderCount 10 with Conversion 4
                                // gives 2, because 3 units (12) would go past it.
                                maxOrderCount = (int)(product.MaxOrderCount / orderPro.Conversion);
                            }
                        }
                        errorInfolist.Add(new OrderProductError { ProductId = product.Id, ErrorType = 4, MinOrderCount = minOrderCount, MaxOrderCount = maxOrderCount });
                    }
                }
            }
            if (errorType == -1 || errorType == 5)
            {
                //订单中存在出库量，新验证库存的时候需要增加订单中存在的产品及数量，如果订单中提交的数量大于实时库存数则提示库存不足（新需求）
                IList<Model.ProductData> surpassProList = CheckSurpassProduct(orderId, proList);

                // The stock check receives the list returned by CheckSurpassProduct rather than
                // the raw probes. Each product it returns becomes a type 5 error.
                IList<Model.ProductData> surpassList = stockBll.CheckStockQtySurpass(manufacturersId,affidataId, 1, surpassProList);
                if (surpassList != null && surpassList.Count > 0)
                {
                    Model.Order_product_mid orderPro = null;
                    foreach (var product in surpassList)
                    {
                        orderPro = orderproductList.Where(op => op.ProductId == product.Id).FirstOrDefault();
                        // The reported StockQty is the base-unit stock in whole ordering units,
                        // truncated: stock 10 at Conversion 4 gives 2. It is 0 when there is no
                        // line, no positive conversion or no positive stock.
                        errorInfolist.Add(new OrderProductError { ProductId = product.Id, ErrorType = 5, StockQty = (orderPro != null && orderPro.Conversion > 0 && product.StockQty > 0) ? (int)(product.StockQty / orderPro.Conversion) : 0 });
                    }
                }
            }
            // Errors are appended in check order, so they are grouped by check and not by product.
            return errorInfolist;
        }

        /// <summary>
        /// 订单验证是否缺货
        /// </summary>
        public List<OrderProductError> CheckProductPrice(Guid manufacturersId,Guid affidataId, Guid customerId, List<Model.Order_product_mid> orderproductList)
        {
            List<OrderProductError> errorInfolist = new List<OrderProductError>();
            if (orderproductList == null || orderproductList.Count <= 0)
            {
                return errorInfolist;
            }
            productBll = new ProductDataBll(_dbName);
            string productIds = "0";
            // Ids come from ProductIdStr here and start with 0, as in CheckProductSalable.
            orderproductList.ToList().ForEach(p => { productIds += "," + p.ProductIdStr; });
            IList<Model.ProductData> orderPriceList = productBll.GetProductOrderPriceList(manufacturersId, affidataId, customerId, productIds);
            foreach (var orderpro in orderproductList)
            {
                // A line passes only when one price row has its product, is orderable, has
                // IsAllowPriceName false and has an OrderPrice exactly equal to the line's Price.
                // Any other line gets type 7. A null or empty price list flags every line.
                if (orderPriceList == null || orderPriceList.Count <= 0 || orderPriceList.Where(p => p.Id == orderpro.ProductId && p.IsOrder && !p.IsAllowPriceName && p.OrderPrice == orderpro.Price).Count() <= 0)
                {
                    errorInfolist.Add(new OrderProductError { ProductId = orderpro.ProductId, ErrorType = 7 });
                }
            }
            return errorInfolist;
        }

        /// <summary>
        /// 订单详情中产品为信息
        /// </summary>
        public List<OrderProductInfo> OrderProductPriceInfo(IList<Model.Order_product_mid> orderproductList, IList<Model.ProductData> proInfolist, IList<OrderProductInfo> proPriceList)
        {
            List<OrderProductInfo> orderProductInfolist = new List<OrderProductInfo>();
            // If any one of the three lists is null or empty, the result is empty, even when the
            // other two hold data.
            if (orderproductList == null || orderproductList.Count <= 0 || proInfolist == null || proInfolist.Count <= 0 || proPriceList == null || proPriceList.Count <= 0)
            {
                return orderProductInfolist;
            }
            OrderProductInfo orderProInfo = null;
            Model.ProductData productInfo = null;
            OrderProductInfo productPriceInfo = null;
            foreach (Model.Order_product_mid orderproductmid in orderproductList)
            {
                productInfo = proInfolist.Where(pp => pp.Id == orderproductmid.ProductId).FirstOrDefault();
                // A line with no positive UnitId is given the product's base unit. The assignment
                // writes into the caller's line object, so the change stays after the call.
                if (productInfo != null && orderproductmid.UnitId <= 0)
                {
                    orderproductmid.UnitId = productInfo.UnitId;
                }
                productPriceInfo = proPriceList.Where(pp => pp.ProductId == orderproductmid.ProductId).FirstOrDefault();
                // A line is skipped when its product or price row is missing or has a non-positive
                // id. The result can therefore be shorter than the input.
                if (productInfo != null && productInfo.Id > 0 && productPriceInfo != null && productPriceInfo.ProductId > 0)
                {
                    // UnitPrice and Conversion start at 0. They stay 0 when the line's unit
                    // matches none of the product's three units.
                    orderProInfo = new OrderProductInfo { ProductId = orderproductmid.ProductId, OldPrice = productPriceInfo.OldPrice, UnitPrice = 0, BaseUnitId = productInfo.UnitId, UnitId = orderproductmid.UnitId, OrderCount = orderproductmid.OrderCount, Conversion = 0, ReceiveAddressCustomerId = orderproductmid.ReceiveAddressCustomerId };
                    //订单中大中小转换
                    if (productInfo.UnitId == orderproductmid.UnitId)
                    {
                        // The base unit uses the stored price unchanged, with conversion 1.
                        orderProInfo.UnitPrice = productPriceInfo.OldPrice;
                        orderProInfo.Conversion = 1;
                    }
                    else if (productInfo.Unit1Id == orderproductmid.UnitId)
                    {
                        // A larger unit is priced as the base price times its conversion. OldPrice
                        // 2.5 with Conversion1 12 gives UnitPrice 30.
                        orderProInfo.UnitPrice = productPriceInfo.OldPrice * productInfo.Conversion1;
                        orderProInfo.Conversion = productInfo.Conversion1;
                    }
                    else if (productInfo.Unit2Id == orderproductmid.UnitId)
                    {
                        // The second alternative unit follows the same rule, using Conversion2.
                        orderProInfo.UnitPrice = productPriceInfo.OldPrice * productInfo.Conversion2;
                        orderProInfo.Conversion = productInfo.Conversion2;
                    }

                    orderProductInfolist.Add(orderProInfo);
                }
            }
            return orderProductInfolist;
        }

        /// <summary>
        /// 订单详情中产品为信息
        /// </summary>
        public List<OrderProductInfo> OrderProductPriceInfo(Guid manufacturersId, Guid affidataId,Guid customerId, IList<Model.Order_product_mid> orderproductList)
        {
            if (orderproductList == null || orderproductList.Count <= 0)
            {
                return new List<OrderProductInfo>();
            }
            productBll = new ProductDataBll(_dbName);
            string productIds = "";
            // Ids are joined with a trailing comma, and -1 is appended for the IN clause. Lines
            // for 12 and 15 give " Id in(12,15,-1)", while the price lookup receives "12,15," with
            // the trailing comma.
            orderproductList.ToList().ForEach(pid => { productIds += pid.ProductId.ToString() + ","; });

            IList<Model.ProductData> proInfolist = productBll.GetModelList(string.Format(" Id in({0})", productIds + "-1"));
            // If no prices come back, this list stays empty and the delegated overload returns an
            // empty result.
            IList<OrderProductInfo> proPriceList = new List<OrderProductInfo>();
            IList<Model.ProductData> priceList = productBll.GetProductOrderPriceList(manufacturersId,affidataId, customerId, productIds);
            if (priceList != null && priceList.Count > 0)
            {
                // Each price row's OrderPrice becomes the OldPrice that the other overload treats
                // as the base-unit price.
                proPriceList = priceList.Select(pp => new OrderProductInfo { ProductId = pp.Id, OldPrice = pp.OrderPrice }).ToList();
            }
            return OrderProductPriceInfo(orderproductList, proInfolist, proPriceList);
        }

        /// <summary>
        /// 订单详情中产品为TS信息
        /// </summary>
        public List<OrderProductInfo> OrderProductUnitInfo(IList<Model.Order_product_mid> orderproductList, IList<Model.ProductData> proInfolist)
        {
            List<OrderProductInfo> orderProductInfolist = new List<OrderProductInfo>();
            if (orderproductList == null || orderproductList.Count <= 0 || proInfolist == null || proInfolist.Count <= 0)
            {
                return orderProductInfolist;
            }
            OrderProductInfo orderProInfo = null;
            Model.ProductData productInfo = null;
            foreach (Model.Order_product_mid orderproductmid in orderproductList)
            {
                productInfo = proInfolist.Where(pp => pp.Id == orderproductmid.ProductId).FirstOrDefault();
                if (productInfo != null && productInfo.Id > 0)
                {
                    // Unlike the price overload, this one does not fill in a missing UnitId and
                    // leaves UnitPrice at 0. Conversion stays 0 when the unit matches none of the
                    // product's units.
                    orderProInfo = new OrderProductInfo { ProductId = orderproductmid.ProductId, UnitPrice = 0, BaseUnitId = productInfo.UnitId, UnitId = orderproductmid.UnitId, OrderCount = orderproductmid.OrderCount, Conversion = 0 };
                    //订单中大中小转换
                    if (productInfo.UnitId == orderproductmid.UnitId)
                    {
                        // The base unit converts 1 to 1. The branches below take the factor stored
                        // for the matching larger unit.
                        orderProInfo.Conversion = 1;
                    }
                    else if (productInfo.Unit1Id == orderproductmid.UnitId)
                    {
                        orderProInfo.Conversion = productInfo.Conversion1;
                    }
                    else if (productInfo.Unit2Id == orderproductmid.UnitId)
                    {
                        orderProInfo.Conversion = productInfo.Conversion2;
                    }
                    // Every line whose product was found is added, whether or not a unit matched.
                    orderProductInfolist.Add(orderProInfo);
                }
            }
            return orderProductInfolist;
        }

        /// <summary>
        /// 订单详情中产品为TS信息
        /// </summary>
        public List<OrderProductInfo> OrderProductUnitInfo(IList<Model.Order_product_mid> orderproductList)
        {
            if (orderproductList == null || orderproductList.Count <= 0)
            {
                return new List<OrderProductInfo>();
            }
            productBll = new ProductDataBll(_dbName);
            string productIds = "";
            orderproductList.ToList().ForEach(pid => { productIds += pid.ProductId.ToString() + ","; });

            // Products are loaded with the same trailing comma and -1 id list as the price
            // overload.
            IList<Model.ProductData> proInfolist = productBll.GetModelList(string.Format(" Id in({0})", productIds + "-1"));
            return OrderProductUnitInfo(orderproductList, proInfolist);
        }

        /// <summary>
        /// 判断对象是否拿货
        /// </summary>
        public bool IsPreparedGoods(long orderId)
        {
            // The answer comes entirely from the data layer for this order id.
            return orderDal.IsPreparedGoods(orderId);
        }

        /// <summary>
        /// 订单是否免审
        /// </summary>
        public bool IsAutoOrderCheck(Model.OrderData orderItem)
        {
            bool isCheck = false;
            customerBll = new CustomerDataBll(_dbName);
            try
            {
                // A customer that is not found is replaced by a newly constructed CustomerData,
                // and its IsOrderNoAudit is returned. An exception is logged and the method
                // returns false.
                isCheck = (customerBll.GetModel(orderItem.CustomerId) ?? new Model.CustomerData()).IsOrderNoAudit;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return isCheck;
        }

        /// <summary>
        /// 自动审核订单
        /// </summary>
        public ReturnData AutoOrderCheck(Guid manufacturersId, Model.OrderData orderItem)
        {
            // Result starts false with the failure message. The messages set below are what
            // callers receive.
            ReturnData returnItem = new ReturnData { Message = "失败" };
            customerBll = new CustomerDataBll(_dbName);
            try
            {
                // When NonStandardCheckPower passes for code 16, the delivery-order path runs and
                // returns. Otherwise only the plain data-layer review at the end runs.
                if (new AccountBll().NonStandardCheckPower(manufacturersId, 16))
                {
                    List<Model.OrderData> orderList = new List<Model.OrderData>();
                    //审核交货单
                    if (!orderItem.IsDeliverOrder)
                    {
                        // A non-delivery order is replaced by its child delivery orders, those
                        // with IsDeliverOrder=1 and this order's Id as ParentOrderId. If none
                        // exist, the method returns with Result false.
                        orderList = GetModelList(string.Format("IsDeliverOrder=1 AND ParentOrderId={0}", orderItem.Id));
                        if (orderList == null || orderList.Count == 0)
                        {
                            returnItem.Message = "不是配送版订单";
                            return returnItem;
                        }
                    }
                    else
                    {
                        orderList.Add(orderItem);
                    }
                    // Each delivery order is reviewed on its own. One success sets Result true
                    // even if others fail, and only orders that passed go on to AutoGenerateOrder,
                    // called with true here and with false in OrderCheckDeliver.
                    foreach (Model.OrderData order in orderList)
                    {
                        if (orderDal.OrderCheckDeliver(manufacturersId, order, "自动审核"))
                        {
                            returnItem.Result = true;
                            returnItem.Message = "成功";
                            AutoGenerateOrder(order, true);
                        }
                    }
                    return returnItem;
                }

                returnItem.Result = orderDal.AutoOrderCheck(manufacturersId, orderItem);
            }
            catch (Exception ex)
            {
                // On an exception, Result keeps any value already set and only the message
                // changes.
                returnItem.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return returnItem;
        }

        /// <summary>
        /// 审核配送
        /// </summary>
        public bool OrderCheckDeliver(Guid manufacturersId, Model.OrderData orderItem, string userAccount)
        {
            bool isResult = false;
            // Because of short-circuit evaluation, the data-layer review runs only for delivery
            // orders. AutoGenerateOrder follows only when that review succeeds.
            if (orderItem.IsDeliverOrder && orderDal.OrderCheckDeliver(manufacturersId, orderItem, userAccount))
            {
                AutoGenerateOrder(orderItem, false);
                isResult = true;
            }
            return isResult;
        }

        /// <summary>
        /// 订单无需审核低于最低金额提交审核
        /// </summary>
        public ReturnData PayAutoOrderCheck(Guid manufacturersId, Model.OrderData orderItem)
        {
            ReturnData returnItem = new ReturnData { Message = "失败" };
            customerBll = new CustomerDataBll(_dbName);
            try
            {
                // An OrderState above 2 is reported as success without any data-layer call.
                // Because this check comes first, the payment state is not examined for such
                // orders.
                if (orderItem.OrderState > 2)
                {
                    returnItem.Result = true;
                    returnItem.Message = "订单已是待出库状态";
                    return returnItem;
                }
                // Only PaymentState 3 goes on to review. Any other value is logged and returns
                // Result false.
                if (orderItem.PaymentState != 3)
                {
                    ExceptionHandler.HandleException("订单未全部付款");
                    returnItem.Message = "订单未全部付款";
                    return returnItem;
                }

                // Both checks passed, so the plain data-layer review decides the result.
                returnItem.Result = orderDal.AutoOrderCheck(manufacturersId, orderItem);
            }
            catch (Exception ex)
            {
                returnItem.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return returnItem;
        }
        #endregion

        /// <summary>
        /// Splits item into one sub-order per ShopAffidataId group of its products. First each line
        /// is stamped with its cost price and commission. Then SplitOrderBase builds each group's
        /// order, the totals are compared, the source order is saved under a new number, and the
        /// sub-orders are saved, logged and applied to delivery stock.
        /// </summary>
        public ReturnData SplitOrder(Model.OrderData item, List<Model.Order_product_mid> midList, List<Model.OutputData> outputList, bool isCustomer, List<Model.Order_product_mid> salespreseproList = null)
        {
            ReturnData returnData = new BraveRel.Model.ReturnData() { Result = false, Message = "失败" };
            productBll = new ProductDataBll(_dbName);
            try
            {
                //检查订单中产品不是一个供应商的产品则拆分订单
                List<Model.ProductData> proList = productBll.GetModelList("Id IN (" + string.Join<long>(",", midList.Select(t => t.ProductId)) + ")");

                // Cost prices are looked up with the first loaded product's ManufacturersId,
                // together with the order's manufacturer and customer and every loaded product id.
                var marketCostOrderPriceList = productBll.GetProductMarketCostOrderPrice(proList[0].ManufacturersId, item.ManufacturersId, item.CustomerId, proList.Select(t => t.Id).ToList());

                foreach (var mid in midList)
                {
                    // A line with no price row or no loaded product falls back to a newly
                    // constructed object's CostPrice or CommissionPercent.
                    var marketCostOrderPrice = marketCostOrderPriceList.FirstOrDefault(t => t.ProductId == mid.ProductId) ?? new MultiLevelProductMarketCostOrderPrice();
                    mid.OrderCostPrice = marketCostOrderPrice.CostPrice;

                    Model.ProductData pt = proList.FirstOrDefault(t => t.Id == mid.ProductId) ?? new Model.ProductData();
                    mid.ProCommissionPercent = pt.CommissionPercent;
                }


                int suppType = 0;
                List<long> midIds = new List<long>();
                List<Model.OrderData> orderDataList = new List<Model.OrderData>();

                // The products are grouped by shop. Each group's supplier type is taken from its
                // first product alone.
                foreach (var groupSup in proList.GroupBy(t => t.ShopAffidataId))
                {
                    Model.ProductData pt = groupSup.FirstOrDefault();
                    // suppType is 2 when the product has a SupplierId. Otherwise it is 0 when the
                    // product's CustomerId equals its ManufacturersId, and 1 when it does not.
                    if (pt.SupplierId != Guid.Empty)
                    {
                        suppType = 2;
                    }
                    else
                    {
                        suppType = (pt.CustomerId == pt.ManufacturersId) ? 0 : 1;
                    }

                    // Only non-gift lines whose product belongs to this group are listed, while
                    // the full midList is still passed to SplitOrderBase.
                    midIds = midList.Where(t => t.IsGift == false && groupSup.Count(pro => pro.Id == t.ProductId) > 0).Select(t => t.ProductId).ToList();

                    // The first group that fails returns its ReturnData at once, before the source
                    // order is updated.
                    returnData = SplitOrderBase(item, midList, outputList, midIds, groupSup.Key, suppType);
                    if (returnData.Result)
                    {
                        orderDataList.Add(returnData.ReturnObj as Model.OrderData);
                    }
                    else
                    {
                        return returnData;
                    }
                }
                //待拆分订单下订单的总价与拆分后订单总价不一致暂不能拆分订单
                if (item.NewSumPrice != orderDataList.Sum(t => t.NewSumPrice))
                {
                    returnData.Result = false;
                    returnData.Message = "订单总价有误";
                    return returnData;
                }

                //待拆分订单的确认状态改为0暂定--释放库存，作废订单，拆分原订单
                item.Release = false;

               // The source order is given a fresh order number, the first entry returned by the
               // bill-number generator.
               item.OrderNo =  new BillNoFormulateDal(_dbName).GetNoFunc(System.Guid.Empty ,null, BillType.Order, 1)[0];

                // The source order is saved first. If that save fails, no sub-order is updated and
                // stock is left unchanged.
                returnData = UpdateOrderAll(item, midList, outputList, isCustomer);
                if (returnData.Result)
                {
                    BillOperationLogBll billOperationLogBll = new BillOperationLogBll(_dbName);
                    //拆分订单日志
                    List<Model.Order_product_mid> orderPros = new List<Model.Order_product_mid>();
                    // The log text depends on OrderSource, and sources not listed keep the default
                    // text.
                    var logStr = "创建订单";
                    if (item.OrderSource == (int)OrderSource.APP)
                    {
                        logStr = "APP订货端创建订单";
                    }
                    else if (item.OrderSource == (int)OrderSource.APP100)
                    {
                        logStr = "APP供货端创建订单";
                    }
                    else if (item.OrderSource == (int)OrderSource.Weixin)
                    {
                        logStr = "公众号创建订单";
                    }
                    else if (item.OrderSource == (int)OrderSource.MiniProgram)
                    {
                        logStr = "小程序创建订单";
                    }
                    else if (item.OrderSource == (int)OrderSource.Seller)
                    {
                        logStr = "终端机创建订单";
                    }
                    foreach (Model.OrderData orderItem in orderDataList)
                    {
                        //幂等性处理，拆分的订单已经保存，这更新以下连带订单编码
                        returnData = UpdateOrderAll(orderItem, orderItem.ProductDetailList, orderItem.OutputList, isCustomer, null);
                        // A failing sub-order returns immediately. Earlier sub-orders stay
                        // updated, and the stock update below does not run.
                        if (!returnData.Result)
                        {
                            return returnData;
                        }
                        // The log entry is tagged "SplitOrder:" plus the sub-order's number and
                        // uses the text chosen above.
                        billOperationLogBll.AddBillOperationLog(orderItem.ManufacturersId, orderItem.CustomerId, orderItem.Id, BillType.Order, BillOpType.Add, "SplitOrder:" + orderItem.OrderNo, orderItem.Creater, "", logStr);
                        // The supplier is stamped on each line before the stock update below,
                        // which reads the combined lines. It is set only when the order is
                        // delivered by a supplier (DeliverQuarazoType 2).
                        orderItem.ProductDetailList.ForEach(t => { t.ProductSupplierId = orderItem.DeliverQuarazoType == 2 ? orderItem.DeliverAffidataId : Guid.Empty; });
                        // The lines of every sub-order are collected so that stock is updated in a
                        // single call after all sub-orders are saved.
                        orderPros.AddRange(orderItem.ProductDetailList);
                    }
                    new ProductDataDal(_dbName).UpdateDeliverStockQty(orderPros);
                }
                else
                {
                    return returnData;
                }
                // Success is reported only after the source order, every sub-order and the stock
                // update have all gone through.
                returnData.Result = true;
                returnData.Message = "成功";
                return returnData;
            }
            catch (Exception ex)
            {
                // The exception is logged, and returnData is returned as it stood when the
                // exception was thrown.
                ExceptionHandler.HandleException(ex);
            }
            return returnData;
        }
    }
}
