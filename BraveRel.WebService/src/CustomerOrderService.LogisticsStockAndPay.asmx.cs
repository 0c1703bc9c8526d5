/*
 * Serves customer-order data for a web service: shipped logistics records with their product
 * lines, stock-room lists, stock on hand for one product, order lines still awaiting output,
 * payment pre-checks and order payment. Every call opens its own BLL objects for the database key
 * it is given, or resolves that key from an account id, and the methods share no state. Lookups
 * are done in batches: product ids are joined into comma lists for single queries, and the results
 * are matched back to rows in memory with LINQ. Results go back as JSON strings, an empty string
 * when there is nothing to return, or plain messages.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using BraveRel.Model;
using System.Linq;
using BraveRel.Comm;
using System.Security.Cryptography;

namespace BraveRel.WebService
{   
    public partial class CustomerOrderService : ICustomerOrder
    {
        /// <summary>
        /// 获取客户订单后的物流数据
        /// </summary>
        /// <param name="dbkey">当前数据库Key</param>
        /// <param name="orderId">订单id</param>
        /// <returns>获取到的物流数据</returns>
        string ICustomerOrder.GetLogisticsDataList(string dbkey, string orderId)
        {            
            // An empty order id skips every query, and the method returns an empty string.
            if (!string.IsNullOrEmpty(orderId))
            {                
                // Only released logistics records of this order are loaded, and ordermodel is read
                // without a null check once records exist.
                var LogsitiModel = new BLL.LogisticsData(dbkey).GetModelList(string.Format(" release=1 and orderId={0}  ", Transform.TransInt64(orderId)));
                var ordermodel = new BLL.OrderData(dbkey).GetModel(Transform.TransInt64(orderId));
                if (LogsitiModel != null && LogsitiModel.Count > 0)
                {
                    // mid is resolved from the database key and is used only in the voucher image
                    // path when there is no supplier order.
                    var mid = new BLL.AccountBll().GetMIdByDbname(dbkey);
                    BLL.ProductDataBll bll = new BLL.ProductDataBll(dbkey);
                    BLL.Order_product_mid order_productbll = new BLL.Order_product_mid(dbkey);
                    BLL.StockRoom stockRoombll = new BLL.StockRoom(dbkey);
                    BLL.Product_logistics_mid product_logistics_midbll = new BLL.Product_logistics_mid(dbkey);
                    BLL.LogisticsCompanyData logisticscompanyDatabll = new BLL.LogisticsCompanyData(dbkey);
                    BLL.UnitData unitdatabll = new BLL.UnitData(dbkey);
                    BLL.SupplierOrderBll supplierorderbll = new BLL.SupplierOrderBll(dbkey);
                    BLL.ProductPackingData productpackingdatabll = new BLL.ProductPackingData(dbkey);
                    SystemService SystemService = new SystemService();
                    // The setting is compared with the exact text "False", so any other value,
                    // including other casing, turns product packing on.
                    var Isallowproductpack = !SystemService.GetAllowProductPack(dbkey, ordermodel.ManufacturersId.ToString()).Equals("False");

                    // These released order output rows supply product names, codes, images, units
                    // and conversion factors for the lines built below.
                    var orderProductList = new BLL.OutputDataBll(dbkey).GetModelListByView(string.Format(" [OrderId]={0} AND [Release]=1 ", ordermodel.Id));
                    var unit = unitdatabll.GetModelList().OrderBy(r => r.OrderIndex).ToList();
                    UnitData uadt = null;
                    foreach (var orderdetailmodel in orderProductList)
                    {
                        // A unit id with no matching unit gets a blank UnitData, so the unit name
                        // takes that object's default instead of the loop failing.
                        uadt = unit.Where(w => w.Id == orderdetailmodel.OrderUnitId).FirstOrDefault();
                        uadt = uadt == null ? new UnitData() : uadt;
                        orderdetailmodel.OrderUnitName = uadt.Name;
                    }

                    // Product-logistics rows for all records are fetched in one query by joining
                    // every record's IdStr with commas and then dropping the trailing comma.
                    List<Model.Product_logistics_mid> product_logistics_midlist = null;
                    string logisticsIds = string.Empty;
                    if (LogsitiModel != null && LogsitiModel.Count > 0)
                    {
                        for (int i = 0; i < LogsitiModel.Count; i++)
                        {
                            logisticsIds += LogsitiModel[i].IdStr + ",";
                        }
                        // The list is never empty here because the outer check guarantees at least
                        // one record, so removing the last character only strips the comma.
                        logisticsIds = logisticsIds.Substring(0, logisticsIds.Length - 1);
                        product_logistics_midlist = product_logistics_midbll.GetModelList(string.Format(" [Release]=1 and logisticsId in ({0})", logisticsIds));
                    }

                    ProductData product = null;
                    View_Output orderdetailproductModel = null;
                    for (int i = 0; i < LogsitiModel.Count; i++)
                    {
                        // A missing logistics company yields an empty name rather than null.
                        var logisticscompanyData = logisticscompanyDatabll.GetModel(LogsitiModel[i].LogisticsCompany);
                        if (logisticscompanyData != null)
                        {
                            LogsitiModel[i].LogisticsCompanyName = logisticscompanyData.Name;
                        }
                        else
                        {
                            LogsitiModel[i].LogisticsCompanyName = "";
                        }
                        LogsitiModel[i].LogisticsState = Utility.LogisticsDeliverGoodsState(LogsitiModel[i].State);
                        // A shipment time in year 1753 is replaced with DateTime.MinValue, so it
                        // serializes as the minimum date and not as a 1753 date.
                        if (LogsitiModel[i].ShipmentsTime.Year == 1753)
                        {
                            LogsitiModel[i].ShipmentsTime = DateTime.MinValue;
                        }

                        // Product lines for this record are collected fresh here and attached to
                        // the record at the end of the loop, even when the list stays empty.
                        var product_logistics_midlistdata = new List<Model.Product_logistics_mid>();
                        // Rows from the batch query are split back per record by LogisticsId and
                        // kept in OrderIndex order, which fixes the order of the lines in the
                        // output.
                        var detailModel = product_logistics_midlist.Where(r => r.LogisticsId == LogsitiModel[i].Id).OrderBy(w => w.OrderIndex);
                       var product_logistics_list = detailModel.ToList();

                        if (LogsitiModel[i].SupplierOrderId > 0)
                        {
                            // The supplier order is loaded only for a positive id, and the voucher
                            // path below depends on whether it was found.
                            LogsitiModel[i].SupplierOrder = supplierorderbll.GetModel(LogsitiModel[i].SupplierOrderId);
                        }

                        if (!String.IsNullOrEmpty(LogsitiModel[i].ShipmentVoucherImg))
                        {
                            // With a supplier order the path is built from its manufacturer and
                            // supplier ids; otherwise it uses mid and the order's manufacturer id,
                            // and in both cases it ends with the logistics id and the image file
                            // name.
                            LogsitiModel[i].ShipmentVoucherImgUrl = LogsitiModel[i].SupplierOrder != null ? String.Format("/Upload/{0}/{1}/ShipmentVoucherImg/{2}/{3}", LogsitiModel[i].SupplierOrder.ManufacturersId, LogsitiModel[i].SupplierOrder.SupplierId, LogsitiModel[i].Id, LogsitiModel[i].ShipmentVoucherImg) : String.Format("/Upload/{0}/{1}/ShipmentVoucherImg/{2}/{3}", mid, ordermodel.ManufacturersId, LogsitiModel[i].Id, LogsitiModel[i].ShipmentVoucherImg);
                        }

                        if (product_logistics_list != null && product_logistics_list.Count > 0)
                        {
                            string productids = string.Empty;
                            for (int j = 0; j < product_logistics_list.Count; j++)
                            {
                                productids += product_logistics_list[j].ProductId + ",";

                                // A row with an empty stock room takes the logistics record's
                                // room, so that the room lookup in the next loop can still name
                                // it.
                                if (Transform.TransGuid(product_logistics_list[j].StockRoomId.ToString()) == Guid.Empty)//防止出现空guid
                                {
                                    product_logistics_list[j].StockRoomId = LogsitiModel[i].StockRoomId;
                                }
                            }
                            // Product ids are joined the same way as the logistics ids; the spec
                            // query then receives them wrapped in leading and trailing commas.
                            productids = productids.Substring(0, productids.Length - 1);
                            var product_list = bll.GetModelList(string.Format(" Id in ({0})", productids));
                            var productspecificaionvaluedata = bll.GetProductSpecNameValueList("," + productids + ",");

                            // storeroomname is declared outside the row loop, so a row whose room
                            // is empty or not found keeps the name set by an earlier row.
                            string storeroomname = string.Empty;
                            StockRoom stockroom = null;
                            for (int j = 0; j < product_logistics_list.Count; j++)
                            {
                                if (Transform.TransGuid(product_logistics_list[j].StockRoomId.ToString()) != Guid.Empty)//防止出现空guid
                                {
                                    stockroom = stockRoombll.GetModel(product_logistics_list[j].StockRoomId);
                                    if (stockroom != null)
                                    {
                                        storeroomname = stockroom.RoomName;
                                    }
                                }

                                // The product comes from the batch query and the order detail
                                // comes from the view rows; both are matched on ProductId alone.
                                product = product_list.Where(p => p.Id == product_logistics_list[j].ProductId).FirstOrDefault();
                                orderdetailproductModel = orderProductList.Where(r => r.ProductId == product_logistics_list[j].ProductId).FirstOrDefault();
                                // A row whose product is missing from the batch result is left out
                                // of the output entirely.
                                if (product != null)
                                {
                                    var product_logistics_mid = new Model.Product_logistics_mid();
                                    product_logistics_mid.Id = product_logistics_list[j].Id;
                                    product_logistics_mid.OutputCount = product_logistics_list[j].OutputCount;

                                    var productsepcificaionvalue = productspecificaionvaluedata.Where(r => r.ProductId == product_logistics_list[j].ProductId).FirstOrDefault();
                                    if (productsepcificaionvalue != null)
                                        bll.ConnectionProSpec(productsepcificaionvalue, product_logistics_list[j].CustomSpecs);

                                    product_logistics_mid.SpeValue = productsepcificaionvalue != null ? productsepcificaionvalue.SpecNameValue.Replace("【", "").Replace("】", "") : string.Empty;
                                    product_logistics_mid.PDescription = product_logistics_mid.SpeValue;
                                    product_logistics_mid.PName = orderdetailproductModel.ProductName;
                                    product_logistics_mid.Pidstr = orderdetailproductModel.ProductId.ToString();
                                    product_logistics_mid.PImgName = orderdetailproductModel.ProductImg;
                                    product_logistics_mid.ImgNameUrl = bll.SetProductImgPath(product.ManufacturersId, product);
                                    product_logistics_mid.ProductId = orderdetailproductModel.ProductId;
                                    product_logistics_mid.ModelNum = orderdetailproductModel.ProductModelNum;
                                    product_logistics_mid.PProductCode = orderdetailproductModel.ProductCode;
                                    product_logistics_mid.IsGift = product_logistics_list[j].IsGift;
                                    // A product with an empty CustomerId is attributed to its
                                    // manufacturer.
                                    product_logistics_mid.ProductCustomerId = product.CustomerId == Guid.Empty ? product.ManufacturersId : product.CustomerId;
                                    product_logistics_mid.UnitName = orderdetailproductModel.OrderUnitName == null ? string.Empty : orderdetailproductModel.OrderUnitName;
                                    product_logistics_mid.LogisticsStr = string.Empty;

                                    // When the order unit differs from the product unit, UnitName
                                    // switches to the product unit and LogisticsStr sums the
                                    // quantity up in order units plus a remainder.
                                    if (orderdetailproductModel.OrderUnitName != orderdetailproductModel.ProductUnit)
                                    {
                                        product_logistics_mid.UnitName = orderdetailproductModel.ProductUnit;
                                        var qty = product_logistics_list[j].OutputCount;
                                        decimal restQty = 0;
                                        decimal showQty = 0;
                                        string showUnitName = orderdetailproductModel.OrderUnitName;
                                        //除以转换系数                                
                                        if (orderdetailproductModel != null && orderdetailproductModel.OrderUnitId > 0)
                                        {
                                            // Example with a conversion of 12: 25 shipped gives
                                            // restQty 1 and showQty 2.083…, which is cut to 2
                                            // below, so the text reads (共2 order unit + 1 product
                                            // unit); 24 gives (共2 order unit) and 5 gives (共5
                                            // product unit).
                                            restQty = qty % orderdetailproductModel.OrderConversion;
                                            showUnitName = orderdetailproductModel.OrderUnitName;
                                            showQty = qty / orderdetailproductModel.OrderConversion;
                                        }
                                        string str = showQty.ToString();
                                        // Whole order units come from cutting the decimal's text
                                        // at the point, which drops the fraction rather than
                                        // rounding it.
                                        if (str.IndexOf(".") != -1)
                                        {
                                            showQty = Transform.TransDecimal(str.Split('.')[0].ToString());
                                        }
                                        if (restQty > 0)
                                        {

                                            if (showQty == 0)
                                            {
                                                // With no whole order unit, only the remainder is
                                                // shown, rounded to two places and in the product
                                                // unit.
                                                product_logistics_mid.LogisticsStr = "(共" + Math.Round(restQty, 2).ToString("0.##") + orderdetailproductModel.ProductUnit + ")";
                                            }
                                            else
                                            {
                                                // The remainder here is rounded to a whole number,
                                                // unlike the two-place rounding used in the branch
                                                // above.
                                                product_logistics_mid.LogisticsStr = "(共" + showQty + showUnitName + "+" + Math.Round(restQty, 0).ToString() + orderdetailproductModel.ProductUnit + ")";
                                            }
                                        }
                                        else
                                        {
                                            if (showQty > 0 && !String.IsNullOrEmpty(showUnitName))
                                            {
                                                product_logistics_mid.LogisticsStr = "(共" + showQty + showUnitName + ")";
                                            }
                                        }
                                    }
                                    // The stored volume is divided by 1,000,000; for example,
                                    // 2,500,000 becomes 2.5.
                                    product_logistics_mid.ProductVolume = product_logistics_list[j].ProductVolume / 1000000;
                                    product_logistics_mid.StockName = storeroomname;
                                    product_logistics_midlistdata.Add(product_logistics_mid);
                                }
                            }
                        }

                        LogsitiModel[i].IsAllowPack = Isallowproductpack;
                        LogsitiModel[i].Product_logistics_midList = product_logistics_midlistdata;
                    }
                    if (LogsitiModel != null && LogsitiModel.Count > 0)
                    {
                        // Dates are serialized with the settings returned by GetFormatDate, and
                        // the JSON is indented.
                        return Newtonsoft.Json.JsonConvert.SerializeObject(LogsitiModel, Newtonsoft.Json.Formatting.Indented, GetFormatDate());
                    }
                }
            }          
            return string.Empty;
        }

        /// <summary>
        /// 获取新增,修改供应商订单取用库方
        /// </summary>
        /// <param name="mid">采购商id</param>
        /// <param name="cid">供应商id</param>
        /// <returns>获取到的仓库数据</returns>
        public string GetStockRoomList(string mid, string cid)
        {
            // The database key is resolved from the account id; mid and cid must be valid Guid
            // text, or Guid.Parse throws.
            var dbkey = new BLL.AccountBll().GetDbName(Guid.Parse(mid));
            var customermodel = new BLL.CustomerData(dbkey).GetModel(Guid.Parse(cid));
            // The rooms belong to the supplier's ParentId, at most 10000 rows are read, and
            // default rooms come first, followed by rooms in RoomNo order.
            var stockRoomModel = new BLL.StockRoom(dbkey).GetModelList(10000, "*", string.Format("customerid='{0}'", customermodel.ParentId), "isdefault desc,RoomNo");
            for (int i = 0; i < stockRoomModel.Count; i++)
            {
                if (stockRoomModel[i].IsDefault)
                {
                    // Only the displayed name of default rooms gets the suffix; the JSON carries
                    // the changed name.
                    stockRoomModel[i].RoomName = stockRoomModel[i].RoomName + "(默认)";
                }
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(stockRoomModel);
        }
        /// <summary>
        /// 获取修改库存仓库数据
        /// </summary>
        /// <param name="dbkey">数据库唯一标记</param>
        /// <param name="cid">供应商id</param>
        /// <param name="productId">产品id</param>
        /// <param name="stockRoomId">仓库id</param>
        /// <returns>获取到的库存数据</returns>
        decimal ICustomerOrder.GetUpdateStockData(string dbkey, string cid, string productId, string stockRoomId)
        {
            try
            {
                // Any missing argument or unknown customer yields 0 stock, and so does any
                // exception, which is logged by the catch below.
                if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(cid) || string.IsNullOrEmpty(productId) || string.IsNullOrEmpty(stockRoomId))
                {
                    return 0;
                }
                var customermodel = new BLL.CustomerData(dbkey).GetModel(Guid.Parse(cid));
                if (customermodel == null)
                {
                    return 0;
                }
                // Inventory is listed per room for the supplier's manufacturer, its parent and
                // this product, and the requested room is then picked out in memory.
                var stockmodel = new BLL.StockBll(dbkey).GetListInventoryCount(customermodel.ManufacturersId, customermodel.ParentId, Transform.TransInt64(productId));
                // An empty room Guid returns 0 instead of matching a room, and only the first row
                // for the room supplies FactQty.
                var stockitem = stockmodel != null ? (Guid.Parse(stockRoomId) != Guid.Empty ? (stockmodel.Where(a => a.RoomId == Guid.Parse(stockRoomId)).FirstOrDefault()) : null) : null;
                return stockitem != null ? stockitem.FactQty : 0;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return 0;
        }
        /// <summary>
        /// 出库订单信息
        /// </summary>
        /// <param name="dbkey">数据库唯一标记</param>
        /// <param name="orderId">订单id</param>
        /// <param name="stockRoomId">仓库id</param>
        /// <param name="stockState">状态</param>
        /// <returns>序列化后的数据信息</returns>
        string ICustomerOrder.GetOutputDataList(string dbkey, string orderId, string stockRoomId, int stockState)
        {
            if (!string.IsNullOrEmpty(orderId))
            {
                // long.Parse throws on a non-numeric order id, while an unknown order returns an
                // empty string.
                var ordermodel = new BLL.OrderData(dbkey).GetModel(long.Parse(orderId));
                if (ordermodel == null)
                {
                    return string.Empty;
                }
                var C = new BLL.CustomerData(dbkey).GetModel(ordermodel.ManufacturersId);
                // Only released lines with orderCount still different from outputCount and
                // IsAllOutput at 0 are kept, in OrderIndex order.
                var modeList = new BLL.OutputData(dbkey).GetModelList(string.Format(" release=1 and orderId={0} and orderCount!=outputCount and IsAllOutput=0 ", ordermodel.Id)).OrderBy(a => a.OrderIndex).ToList();

                // A blank room id, after trimming, makes the detail query run without a room, so
                // stock is not tied to one room.
                bool isHaveStockRoomId = string.IsNullOrEmpty(stockRoomId.Trim()) ? false : true;
                var outprodlist = new BLL.OrderProductDetailBll(dbkey).GetOrderProductDetailList(stockRoomId, ordermodel.ManufacturersId.ToString(), orderId, isHaveStockRoomId);
                List<Model.OutputData> OutputData = null;
                BLL.ProductDataBll bll = null;
                SystemService SystemService = null;
                if (modeList != null && modeList.Count > 0)
                {
                    OutputData = new List<OutputData>();
                    bll = new BLL.ProductDataBll(dbkey);
                    var unitdatabll = new BLL.UnitData(dbkey);
                    var productpackingdatabll = new BLL.ProductPackingData(dbkey);
                    SystemService = new SystemService();
                    string productids = string.Empty;
                    for (int i = 0; i < modeList.Count; i++)
                    {
                        productids += modeList[i].ProductId + ",";
                    }
                    productids = productids.Substring(0, productids.Length - 1);
                    var productspecificaionvaluedata = bll.GetProductSpecNameValueList("," + productids + ",");

                    View_Order_product_mid order_productmodel = null;
                    // The packing setting is read once for the whole order and copied onto every
                    // line.
                    bool Isallowproductpack = !SystemService.GetAllowProductPack(dbkey, ordermodel.ManufacturersId.ToString()).Equals("False");
                    for (int i = 0; i < modeList.Count; i++)
                    {
                        var productmodel = new OutputData();

                        productmodel.Id = modeList[i].Id;
                        productmodel.CustomSpecs = modeList[i].CustomSpecs;
                        productmodel.OrderCount = modeList[i].OrderCount;
                        productmodel.OutputCount = modeList[i].OutputCount;
                        productmodel.IsGift = modeList[i].IsGift;
                        productmodel.IsAllowPack = Isallowproductpack;
                        // Release is true only for order states 3 and above, leaving out state 7,
                        // the state checkOrderRepeat refuses to pay against.
                        productmodel.Release = ordermodel.OrderState >= 3 && ordermodel.OrderState != 7;

                        var productsepcificaionvalue = productspecificaionvaluedata.Where(ps => ps.ProductId == modeList[i].ProductId).FirstOrDefault();
                        if (productsepcificaionvalue != null)
                            bll.ConnectionProSpec(productsepcificaionvalue, modeList[i].CustomSpecs);
                        var ClientSpecificationsValue = productsepcificaionvalue != null ? productsepcificaionvalue.SpecNameValue.Replace("【", "").Replace("】", "") : string.Empty;
                        productmodel.SpecValue = ClientSpecificationsValue;
                        // Detail rows are matched on both product id and gift flag, so a paid line
                        // and a gift line of the same product get their own stock and units.
                        order_productmodel = outprodlist != null && outprodlist.Count > 0 ? outprodlist.Where(s => s.ProductId == modeList[i].ProductId && s.IsGift == modeList[i].IsGift).FirstOrDefault() : null;
                        // Lines with no matching detail row are not added to the result.
                        if (order_productmodel != null)
                        {
                            productmodel.PDescription = order_productmodel.Description;
                            productmodel.PName = order_productmodel.Name;
                            productmodel.ModelNum = order_productmodel.ModelNum;
                            productmodel.PImgName = order_productmodel.ImgName;
                            productmodel.ImgNameUrl = bll.SetProductImgPath(order_productmodel.IsFromSupply, order_productmodel.ManufacturersId, order_productmodel.ProductCustomerId, order_productmodel.SupplierId, order_productmodel.ProductId, order_productmodel.ImgName);
                            productmodel.ProductId = order_productmodel.ProductId;
                            productmodel.PProductCode = order_productmodel.ProductCode;
                            productmodel.IsGift = modeList[i].IsGift;
                            productmodel.UnitName = order_productmodel != null ? order_productmodel.UnitName : string.Empty;
                            productmodel.MinVolme = order_productmodel.PackMinVolme;
                            productmodel.ProductCustomerId = order_productmodel.ProductCustomerId;
                            // The default text is the order count to at most two decimals followed
                            // by the order unit name, and the next two checks set the same text.
                            productmodel.OrderQtyStr = Math.Round(productmodel.OrderCount, 2).ToString("0.##") + order_productmodel.OrderUnitName;
                            if (order_productmodel.OrderUnitId == 0)
                            {
                                productmodel.OrderQtyStr = Math.Round(productmodel.OrderCount, 2).ToString("0.##") + order_productmodel.OrderUnitName;
                            }
                            if (order_productmodel != null && order_productmodel.OrderConversion == 1 && order_productmodel.OrderUnitId > 0)
                            {
                                productmodel.OrderQtyStr = Math.Round(productmodel.OrderCount, 2).ToString("0.##") + order_productmodel.OrderUnitName;
                            }
                            if (order_productmodel != null && order_productmodel.OrderUnitId > 0 && order_productmodel.OrderConversion > 1)
                            {
                                // With a conversion above 1, the count is shown in order units,
                                // with the base total in brackets; for example, 30 with a
                                // conversion of 12 gives 2.5 order units (共30 units).
                                productmodel.OrderQtyStr = Math.Round(productmodel.OrderCount / (order_productmodel.OrderConversion), 2) + order_productmodel.OrderUnitName + "(共" + Math.Round(productmodel.OrderCount, 2).ToString("0.##") + order_productmodel.UnitName + ")";
                            }

                            productmodel.InventoryCount = order_productmodel.FactQty;
                            // stockState 0 keeps every unfinished line, 1 keeps those with stock
                            // above zero and 2 keeps those with stock at or below zero; any other
                            // value adds nothing, and the result is then an empty string.
                            if (stockState == 0)
                            {
                                if (productmodel.OrderCount != productmodel.OutputCount)
                                {
                                    OutputData.Add(productmodel);
                                }
                            }
                            if (stockState == 1)
                            {
                                if (productmodel.InventoryCount > 0 && productmodel.OrderCount != productmodel.OutputCount)
                                {
                                    OutputData.Add(productmodel);
                                }
                            }

                            if (stockState == 2)
                            {
                                if (productmodel.InventoryCount <= 0 && productmodel.OrderCount != productmodel.OutputCount)
                                {
                                    OutputData.Add(productmodel);
                                }
                            }
                        }
                    }
                }
                // An empty string is returned instead of an empty JSON array when no line
                // qualifies.
                if (OutputData != null && OutputData.Count > 0)
                {
                    return Newtonsoft.Json.JsonConvert.SerializeObject(OutputData);
                }
            }
            return string.Empty;
        }

        string ICustomerOrder.checkOrderRepeat(string dbkey, string manufacturersId, string customerId, string orderId, string payId, string money)
        {
            // An empty message means every check passed; each failed check returns its own text at
            // once, and an exception returns the exception message after logging it.
            string message = string.Empty;
            try
            {
                //验证付款记录是否已存在
                if (!string.IsNullOrEmpty(payId.Trim()))
                {
                    // With a payment id, a payment that already exists is rejected first, before
                    // the order itself is looked at.
                    var isExitsPay = new BLL.ProceedsData(dbkey).Exists(Int64.Parse(payId));
                    if (isExitsPay)
                    {
                        return "该付款记录已经存在，不能重复提交";
                    }

                    if (!string.IsNullOrEmpty(orderId))
                    {
                        var ordermodel = new BLL.OrderData(dbkey).GetModel(Int64.Parse(orderId));
                        if (ordermodel != null)
                        {
                            // An order in state 7 cannot be paid.
                            if (ordermodel.OrderState == 7)
                            {
                                return "订单已取消,不能进行支付";
                            }
                            decimal currentPayAmount = 0;
                            if (!string.IsNullOrEmpty(money))
                            {
                                currentPayAmount = Transform.TransDecimal(money);
                            }
                            // The amount already paid for the order is added to this payment and
                            // compared with NewSumPrice, both rounded to two places; with 80 paid,
                            // 30 new and a total of 100, 110 exceeds 100 and is rejected.
                            var orderSureMoney = GetOrderPaidMoney(dbkey, ordermodel.Id, true, false);
                            //验证订单付款总额大于订单总额
                            if (Transform.TransDecimalRound((orderSureMoney + currentPayAmount).ToString(), 2) > Transform.TransDecimalRound(ordermodel.NewSumPrice.ToString(), 2))
                            {
                                return "订单累计付款金额不能大于订单总额";
                            }
                        }
                    }
                }
                //验证订单是否重复提交
                if (!string.IsNullOrEmpty(orderId.Trim()) && string.IsNullOrEmpty(payId.Trim()))
                {
                    var isExitsOrder = new BLL.OrderData(dbkey).Exists(Int64.Parse(orderId));
                    if (isExitsOrder)
                    {
                        return "该订单已经存在，不能重复提交";
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return ex.Message;
            }
            return message;
        }

        /// <summary>
        /// The payment is done by OrderConfimPay; this wrapper only picks how its result is
        /// returned.
        /// </summary>
        string ICustomerOrder.OrderPay(string dbkey, string customerId, string paymentType, string orderId, string ProcceId, string money, string manufacturersId, string remark, string logTime, string payId, bool isSupplier, string sysUserId, int userType)
        {
            var returnModel = new ReturnData();

            returnModel = OrderConfimPay(dbkey, customerId, paymentType, orderId, ProcceId, money, manufacturersId, remark, logTime, payId, sysUserId, userType, isSupplier);

            // Supplier callers get the whole ReturnData as JSON, and the others get only its
            // Message text.
            if (isSupplier)
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(returnModel);
            }
            else
            {
                return returnModel.Message.ToString();
            }
        }
    }
}
