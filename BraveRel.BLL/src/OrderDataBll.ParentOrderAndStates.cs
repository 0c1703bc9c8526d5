/*
 * Builds the detail lines, product data, unit options and delivery address needed to merge one or
 * more existing orders into a new parent order; the source orders arrive as a comma-separated id
 * string. The file also has small helpers that map status codes to display names, list the
 * customers of a set of orders, build an encrypted payment QR code and count orders.
 * CreateParentOrder loads every detail row of the source orders and folds rows of the same product
 * into one row per product. Each total is then rounded up to a whole number of a unit the product
 * offers. It then drops products the customer may not buy or whose custom specs are no longer
 * allowed, and prices and enriches the rest into its out lists. The helper objects it uses live in
 * instance fields and are recreated with the current database name at the start of each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BraveRel.BLL
{
    public partial class OrderDataBll : OrderData
    {

        /// <summary>
        /// 创建主账户或者批发商账户 合并订单
        /// </summary>
        /// <param name="orderItem"></param>
        /// <param name="orderIds"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="customerId"></param>
        /// <param name="orderDetailList">向主单中放入从单的明细列表</param>
        /// <param name="productList"></param>
        /// <param name="productspecList"></param>
        /// <param name="productunitList"></param>
        /// <param name="existNotBuyProduct"></param>
        public void CreateParentOrder(BraveRel.Model.OrderData orderItem, string orderIds, Guid manufacturersId, Guid affidataId, Guid customerId
            , out List<BraveRel.Model.Order_product_mid> orderDetailList, out List<BraveRel.Model.ProductData> productList
            , out List<BraveRel.Model.ProductSpecData> productspecList, out List<BraveRel.Model.ProductData> productunitList
            , out bool existNotBuyProduct, out string receiveAddress, out long receiveAddressId)
        {
            // Each helper is recreated against this instance's database name on every call, so all
            // lookups below run on the same database as the order being built.
            this.opmidBll = new Order_product_mid(this._dbName);
            this.productBll = new ProductDataBll(this._dbName);
            this.unitBll = new UnitData(this._dbName);
            this.promobll = new PromotionDataBll(this._dbName);

            this.stockBll = new StockBll(this._dbName);
            this.reAddressBll = new ReceiveAddressDataBll(this._dbName);
            this.orderproductdetailBll = new OrderProductDetailBll(this._dbName);

            var psnbll = new ProductSpecName(this._dbName);
            var accbll = new AccountBll();

            this.customerBll = new CustomerDataBll(_dbName);
            // True only when the manufacturer and affiliation ids are equal and
            // NonStandardCheckPower passes for this manufacturer. It later decides whether a
            // single source order's warehouse id is carried over, and whether customer and address
            // are taken from the source orders.
            bool isFromOrderWid = (manufacturersId == affidataId) && accbll.NonStandardCheckPower(manufacturersId, 10129);

            // All out parameters get empty values first, so callers receive empty lists, false and
            // an empty address text when the detail query returns an empty list.
            orderDetailList = new List<BraveRel.Model.Order_product_mid>();
            productList = new List<BraveRel.Model.ProductData>();
            productspecList = new List<BraveRel.Model.ProductSpecData>();
            existNotBuyProduct = false;
            productunitList = new List<BraveRel.Model.ProductData>();

            receiveAddress = "";
            receiveAddressId = 0;
            bool isSingleOrder = false;
            // A single order is a non-empty id string without a comma. Only then are the source
            // order's attachment count (category 5, keyed by the parsed order id) and its remark
            // copied onto the new order. Later, its line remarks and possibly its warehouse id are
            // kept as well.
            if (!string.IsNullOrEmpty(orderIds) && !orderIds.Contains(","))
            {
                isSingleOrder = true;
                var ordeModel = this.GetModel(Comm.Transform.TransInt64(orderIds));
                if (ordeModel != null)
                {
                    orderItem.FileCount = (new AttachmentDataBll(_dbName)).GetCount(string.Format("[Category]={0} AND [ItemId]={1}", 5, Comm.Transform.TransInt64(orderIds)));
                    orderItem.Remark = ordeModel.Remark;
                }
            }

            if (!string.IsNullOrEmpty(orderIds))
            {
                // Stores the comma-separated customer ids of the source orders as built by
                // GetCustomerIdStr.
                orderItem.OriginalCustomerIds = GetCustomerIdStr(orderIds);
            }
            #region 获取产品信息
            // Single quotes are doubled so the id string stays one SQL literal. The Split function
            // turns it into a row set joined to the detail table, so the result holds every detail
            // row of every listed order. A null id string becomes an empty literal.
            string joinString = (orderIds ?? string.Empty).Replace("'", "''");
            var sqlString = $"select *  FROM Order_product_mid join [dbo].[Split]('{joinString}', ',') torder on Order_product_mid.OrderId = torder.items";
            var orderProductMidList = this.orderproductdetailBll.GetModelListBySQL(sqlString);
            // Both dictionaries are keyed by product id. The first holds one aggregated detail row
            // per product and the second the product record used to aggregate it. Only products
            // found by productBll.GetModel enter either one.
            Dictionary<long, BraveRel.Model.Order_product_mid> calculateOrderProductList = new Dictionary<long, BraveRel.Model.Order_product_mid>();
            Dictionary<long, BraveRel.Model.ProductData> calculateDataProductList = new Dictionary<long, BraveRel.Model.ProductData>();

            BraveRel.Model.Order_product_mid midModel = null;
            BraveRel.Model.Order_product_mid midModelTemp = null;
            BraveRel.Model.ProductData prodModel = null;
            if (orderProductMidList != null && orderProductMidList.Count > 0)
            {
                bool sameUnit = true;
                long unitId = 0;
                decimal conversion = 1;

                // First pass: all rows of a product are folded into the first row seen for it.
                // That row object itself is stored and mutated, so the same object inside
                // orderProductMidList changes too.
                foreach (var opmItem in orderProductMidList)
                {
                    #region 转换计量单位-----转换指定单位
                    //获取单价、单价名称
                    prodModel = productBll.GetModel(opmItem.ProductId);

                    if (prodModel != null && prodModel.Id > 0)
                    {
                        if (!calculateOrderProductList.ContainsKey(opmItem.ProductId))
                        {
                            calculateDataProductList[opmItem.ProductId] = prodModel;
                            if (opmItem.UnitId > 0)
                            {
                                // If the row's unit is neither the enabled Unit1 nor the enabled
                                // Unit2, the row is rewritten in the base unit. For example,
                                // UnitCount 3 with Conversion 6 becomes OrderCount 18, UnitCount
                                // 18, Conversion 1. Conversions of 1 or less count as 1, so a
                                // base-unit row keeps its count.
                                if (!(prodModel.IsUnit1 && prodModel.Unit1Id == opmItem.UnitId))
                                {
                                    if (!(prodModel.IsUnit2 && prodModel.Unit2Id == opmItem.UnitId))
                                    {
                                        opmItem.OrderCount = opmItem.UnitCount * (opmItem.Conversion <= 1 ? 1 : opmItem.Conversion);
                                        opmItem.UnitCount = opmItem.OrderCount;
                                        opmItem.Conversion = 1;
                                        opmItem.UnitId = prodModel.UnitId;
                                    }
                                }
                            }
                            // A row with no unit is treated as a base-unit row whose unit count
                            // equals its ordered quantity.
                            if (opmItem.UnitId <= 0)
                            {
                                opmItem.UnitId = prodModel.UnitId;
                                opmItem.UnitCount = opmItem.OrderCount;
                                opmItem.Conversion = 1;
                            }
                            calculateOrderProductList.Add(opmItem.ProductId, opmItem);
                        }
                        else
                        {
                            // A later row for a product already seen is merged into the stored
                            // row; both conversions are compared after treating values of 1 or
                            // less as 1.
                            midModelTemp = calculateOrderProductList[opmItem.ProductId];
                            if (((midModelTemp.Conversion <= 1 ? 1 : midModelTemp.Conversion) == (opmItem.Conversion <= 1 ? 1 : opmItem.Conversion)))//如果单位换算相同 直接加订购数 跟 当前单位数
                            {
                                midModelTemp.OrderCount += opmItem.OrderCount;
                                midModelTemp.UnitCount += opmItem.UnitCount;

                            }
                            else
                            {
                                // Different conversions: both rows are converted to base units and
                                // summed. An existing 2 at conversion 12 plus a new 5 at
                                // conversion 1 gives OrderCount 24 + 5 = 29, UnitCount 29,
                                // Conversion 1 and the base unit.
                                midModelTemp.OrderCount = midModelTemp.UnitCount * (midModelTemp.Conversion <= 1 ? 1 : midModelTemp.Conversion);
                                midModelTemp.OrderCount += opmItem.UnitCount * (opmItem.Conversion <= 1 ? 1 : opmItem.Conversion);
                                midModelTemp.UnitCount = midModelTemp.OrderCount;
                                midModelTemp.Conversion = 1;
                                midModelTemp.UnitId = prodModel.UnitId;
                            }
                            // Covers the no-unit case again after merging, so the aggregated row
                            // always ends with a unit id from the product when one was missing.
                            if (midModelTemp.UnitId <= 0)
                            {
                                midModelTemp.UnitId = prodModel.UnitId;
                                midModelTemp.UnitCount = midModelTemp.OrderCount;
                                midModelTemp.Conversion = 1;
                            }

                            calculateOrderProductList[opmItem.ProductId] = midModelTemp;
                        }
                    }
                    #endregion
                }
                #region 换算成指定单位
                // Second pass: each aggregated row is moved to a unit the product offers. With
                // IsAllUnits, any enabled base, Unit1 or Unit2 unit is accepted, and otherwise the
                // first enabled one in that order is chosen. Without IsAllUnits, only the base
                // unit is accepted.
                foreach (var mItem in calculateOrderProductList)
                {
                    midModel = mItem.Value;
                    prodModel = calculateDataProductList[midModel.ProductId];
                    sameUnit = false;
                    if (prodModel.IsAllUnits)
                    {
                        if ((prodModel.IsUnit && prodModel.UnitId == midModel.UnitId) || (prodModel.IsUnit1 && prodModel.Unit1Id == midModel.UnitId) || (prodModel.IsUnit2 && prodModel.Unit2Id == midModel.UnitId))
                        {
                            sameUnit = true;
                        }
                        if (!sameUnit)
                        {
                            if (prodModel.IsUnit)
                            {
                                unitId = prodModel.UnitId;
                                conversion = 1;
                            }
                            else if (prodModel.IsUnit1)
                            {
                                unitId = prodModel.Unit1Id;
                                conversion = prodModel.Conversion1;
                            }
                            else if (prodModel.IsUnit2)
                            {
                                unitId = prodModel.Unit2Id;
                                conversion = prodModel.Conversion2;
                            }
                        }
                    }
                    else
                    {
                        if (prodModel.UnitId == midModel.UnitId)
                        {
                            sameUnit = true;
                        }
                        if (!sameUnit)
                        {
                            unitId = prodModel.UnitId;
                            conversion = 1;
                        }
                    }
                    if (!sameUnit)
                    {
                        // Rounds the quantity up to whole target units. OrderCount 29 with
                        // conversion 12 gives 29/12 truncated to 2, plus 1 because 29 % 12 = 5 >
                        // 0. The result is UnitCount 3 and OrderCount 36.
                        midModel.UnitCount = (int)(midModel.OrderCount / conversion) + ((midModel.OrderCount % conversion) > 0 ? 1 : 0);
                        midModel.OrderCount = midModel.UnitCount * conversion;
                        midModel.Conversion = conversion;
                        midModel.UnitId = unitId;
                    }
                }
                #endregion
                #endregion

            }
            // Groups the raw detail rows by product again: groupDic supplies the product ids and
            // their rows, and productDictionary the summed OrderCount. That sum is used only for
            // products absent from the aggregate dictionary, and those rows were never modified by
            // the first pass.
            Dictionary<long, List<BraveRel.Model.Order_product_mid>> groupDic = orderProductMidList.GroupBy(x => x.ProductId).ToDictionary(x => x.Key, y => y.ToList());
            Dictionary<long, decimal> productDictionary = groupDic.ToDictionary(x => x.Key, y => y.Value.Sum(z => z.OrderCount));
            List<long> productIdList = groupDic.Keys.ToList();

            // Builds the id list with leading and trailing commas, for example ",12,34,", which is
            // the form passed to CheckProductList.
            string productIds = ",";
            productIdList.ForEach(productId =>
            {
                productIds = productIds + productId.ToString() + ",";
            });

            // Every product CheckProductList returns for this customer, affiliation and
            // manufacturer is treated below as not purchasable.
            List<long> notBuyProductIdList = CheckProductList(productIds, customerId, affidataId, manufacturersId).Select(p => p.Id).ToList();
            // Loads the customisable spec names of the affiliations that own the ordered products;
            // with no products the query is skipped and the list is empty.
            List<BraveRel.Model.ProductSpecName> specNameList = productIdList.Count > 0
                ? psnbll.GetModelList($"AffiliationId IN (SELECT AffiliationId FROM ProductData WHERE Id IN ({string.Join(",", productIdList)})) AND IsAllowCustom=1")
                : new List<BraveRel.Model.ProductSpecName>();
            for (int index = 0; index < orderProductMidList.Count; index++)
            {
                BraveRel.Model.Order_product_mid orderProductMid = orderProductMidList[index];
                // CustomSpecs is read as comma-separated specNameId:value pairs. Each value must
                // still appear in that spec name's CustomSpecId, or the product is marked not
                // purchasable. A product can be added more than once, which only matters to the
                // Contains check below.
                if (!string.IsNullOrEmpty(orderProductMid.CustomSpecs))
                {
                    foreach (string value in orderProductMid.CustomSpecs.Split(','))
                    {
                        long specNameId = Comm.Transform.TransInt64(value.Split(':')[0]);
                        string specNameValue = value.Split(':')[1];
                        BraveRel.Model.ProductSpecName res = specNameList.FirstOrDefault(t => t.Id == specNameId) ?? new BraveRel.Model.ProductSpecName();
                        if (!res.CustomSpecId.Contains(specNameValue))
                        {
                            notBuyProductIdList.Add(orderProductMid.ProductId);
                        }
                    }
                }
            }
            //遍历可购买的商品，获取list_int当前订单商品
            foreach (long productId in productIdList)
            {
                List<BraveRel.Model.Order_product_mid> midList = new List<BraveRel.Model.Order_product_mid>();
                if (groupDic.TryGetValue(productId, out midList))
                {
                    // A not-purchasable product is left out of the parent order entirely and only
                    // sets existNotBuyProduct for the caller.
                    if (notBuyProductIdList.Contains(productId))
                    {
                        existNotBuyProduct = true;
                    }
                    else
                    {
                        var item = midList[0];

                        //-- 价格    价格显示 为书写的单价 * 订单上商品追加数
                        decimal orderCountSum = decimal.Zero;
                        // orderCountSum is used only when the product has no aggregated row; the
                        // key is always present because both dictionaries come from groupDic.
                        productDictionary.TryGetValue(productId, out orderCountSum);

                        //已计算好的明细列表
                        midModel = calculateOrderProductList.ContainsKey(productId) ? calculateOrderProductList[productId] : null;

                        // Each new line gets a fresh id, the new order's id and the aggregated
                        // counts, conversion, specs and loading fee. The line remark is kept only
                        // for a single source order, and the warehouse id only when isFromOrderWid
                        // also holds. Every line is created as non-gift and released.
                        BraveRel.Model.Order_product_mid orderItemMid = new BraveRel.Model.Order_product_mid
                        {
                            Id = Comm.GetRandomId.CreateModelId(),
                            OrderId = orderItem.Id,
                            ProductId = productId,
                            OrderCount = midModel == null ? orderCountSum : midModel.OrderCount,
                            Conversion = midModel == null ? 1 : midModel.Conversion,
                            UnitCount = midModel == null ? orderCountSum : midModel.UnitCount,
                            CustomSpecs = midModel == null ? "" : midModel.CustomSpecs,
                            Remark = (isSingleOrder && midModel != null) ? midModel.Remark : string.Empty,
                            IsGift = false,
                            Release = true,
                            UnitLoadingFee = midModel == null ? 0 : midModel.UnitLoadingFee,
                            WId = (isFromOrderWid && isSingleOrder && midModel != null) ? midModel.WId : 0,
                        };
                        // Without an aggregated row, or when that row has no unit, UnitId keeps
                        // the default of a new Order_product_mid.
                        if (midModel != null && midModel.UnitId > 0)
                        {
                            orderItemMid.UnitId = midModel.UnitId;
                        }
                        orderDetailList.Add(orderItemMid);

                    }
                }
            }

            // Rebuilds the id list from the lines that passed the purchase checks. If none remain,
            // "-10" replaces the empty string so the IN clause below always has a value.
            string productIdsnew = ",";
            orderDetailList.ForEach(data => { productIdsnew = productIdsnew + data.ProductId.ToString() + ","; });
            string strproductIdsnew = Comm.Utility.ReplacesSplitString(productIdsnew, ',', ",");
            strproductIdsnew = strproductIdsnew == "" ? "-10" : strproductIdsnew;
            var productList1 = this.productBll.GetListFromView(string.Format(" Id in({0})", strproductIdsnew));
            var productOrderPriceList = this.productBll.GetProductOrderPriceList(manufacturersId, affidataId, customerId, productIdsnew);
            var productspecList1 = productBll.GetProductSpecNameValueList(productIdsnew); //产品规格
            // All units are loaded once, sorted by OrderIndex, and looked up per line.
            var unitList = unitBll.GetModelList().OrderBy(a => a.OrderIndex).ToList();
            BraveRel.Model.ProductData prod = null;
            BraveRel.Model.ProductData orderPrice = null;
            BraveRel.Model.ProductSpecData specdata = null;
            BraveRel.Model.UnitData unitdata = null;
            bool isagainUnit = false;
            int orderindex = 0;
            // Third pass over the new lines. Price, specs, promotion, unit options and stock are
            // filled in for each product found both in the product view and in the order price
            // list.
            for (var i = 0; i < orderDetailList.Count(); i++)
            {
                var opm = orderDetailList[i];
                prod = productList1.Where(p => p.Id == opm.ProductId).FirstOrDefault();
                if (prod != null && prod.Id > 0)
                {
                    //订单订购价格
                    orderPrice = productOrderPriceList.Where(p => p.Id == opm.ProductId).FirstOrDefault();
                    if (orderPrice != null)
                    {
                        // SetProductOrderPriceCount runs first. The price is then rounded to 2
                        // decimals with midpoints away from zero (12.345 becomes 12.35) and
                        // written to both the product and the line.
                        this.productBll.SetProductOrderPriceCount(affidataId, orderPrice, prod);//是否控制低于指导价
                        orderPrice.OrderPrice = Math.Round(orderPrice.OrderPrice, 2, MidpointRounding.AwayFromZero);
                        prod.NewOrderPrice = orderPrice.OrderPrice;//订单订购价格
                        opm.Price = orderPrice.OrderPrice;//订单订购价格
                     
                        specdata = productspecList1.Where(ps => ps.ProductId == opm.ProductId).FirstOrDefault();
                        // Missing spec data becomes an empty ProductSpecData, so ConnectionProSpec
                        // and the spec out list receive an object.
                        specdata = specdata == null ? new BraveRel.Model.ProductSpecData() : specdata;
                        productBll.ConnectionProSpec(specdata, orderDetailList[i].CustomSpecs);
                        promobll.SetProductPromotion(customerId, prod, affidataId);

                        //是否重复单位转换
                        unitdata = unitList.Where(u => u.Id == opm.UnitId).FirstOrDefault();
                        // An unknown unit id yields an empty UnitData, so the line's UnitName
                        // takes that object's default name.
                        unitdata = unitdata == null ? new BraveRel.Model.UnitData() : unitdata;
                        opm.UnitName = unitdata.Name;
                        // isagainUnit stays true unless the line's unit and conversion exactly
                        // match an enabled base, Unit1 or Unit2 setting. orderindex is 1, 2 or 3
                        // for the base, Unit1 or Unit2 unit id and stays 4 for any other unit. A
                        // matching unit id also replaces the line's loading fee with that unit's
                        // fee.
                        isagainUnit = true;
                        orderindex = 4;
                        if (opm.UnitId == prod.UnitId && prod.IsUnit && opm.Conversion == 1)
                        {
                            isagainUnit = false;
                        }
                        if (opm.UnitId == prod.UnitId)
                        {
                            orderindex = 1;
                            orderDetailList[i].UnitLoadingFee = prod.LoadingFee;
                        }
                        if (opm.UnitId == prod.Unit1Id && prod.IsUnit1 && opm.Conversion == prod.Conversion1)
                        {
                            isagainUnit = false;
                        }
                        if (opm.UnitId == prod.Unit1Id)
                        {
                            orderindex = 2;
                            orderDetailList[i].UnitLoadingFee = prod.LoadingFee1;
                        }
                        if (opm.UnitId == prod.Unit2Id && prod.IsUnit2 && opm.Conversion == prod.Conversion2)
                        {
                            isagainUnit = false;
                        }
                        if (opm.UnitId == prod.Unit2Id)
                        {
                            orderindex = 3;
                            orderDetailList[i].UnitLoadingFee = prod.LoadingFee2;
                        }
                        // A line in a unit or conversion the product does not currently offer gets
                        // its own extra unit option. That option is marked with IsUnit and carries
                        // the line's conversion in Conversion1 and its loading fee.
                        if (opm.UnitId != 0 && isagainUnit)
                        {
                            productunitList.Add(new BraveRel.Model.ProductData
                            {
                                Id = prod.Id,
                                IsUnit = true,
                                UnitId = opm.UnitId,
                                UnitName = unitdata.Name,
                                Conversion1 = opm.Conversion,
                                OrderIndex = orderindex,
                                LoadingFee = opm.UnitLoadingFee,
                            });
                        }
                        // With IsAllUnits, one option is added per enabled unit with a non-zero
                        // id. IsUnit marks the option whose unit and conversion both match the
                        // line.
                        if (prod.IsAllUnits)
                        {
                            if (prod.IsUnit && prod.UnitId != 0)
                            {
                                productunitList.Add(new BraveRel.Model.ProductData
                                {
                                    Id = prod.Id,
                                    IsUnit = (opm.UnitId == prod.UnitId && opm.Conversion == 1),
                                    UnitId = prod.UnitId,
                                    UnitName = prod.UnitName,
                                    Conversion1 = 1,
                                    OrderIndex = 1,
                                    LoadingFee = prod.LoadingFee,
                                });
                            }
                            if (prod.IsUnit1 && prod.Unit1Id != 0)
                            {
                                productunitList.Add(new BraveRel.Model.ProductData
                                {
                                    Id = prod.Id,
                                    IsUnit = (opm.UnitId == prod.Unit1Id && opm.Conversion == prod.Conversion1),
                                    UnitId = prod.Unit1Id,
                                    UnitName = prod.Unit1Name,
                                    Conversion1 = prod.Conversion1,
                                    OrderIndex = 2,
                                    LoadingFee = prod.LoadingFee1,
                                });
                            }
                            if (prod.IsUnit2 && prod.Unit2Id != 0)
                            {
                                productunitList.Add(new BraveRel.Model.ProductData
                                {
                                    Id = prod.Id,
                                    IsUnit = (opm.UnitId == prod.Unit2Id && opm.Conversion == prod.Conversion2),
                                    UnitId = prod.Unit2Id,
                                    UnitName = prod.Unit2Name,
                                    Conversion1 = prod.Conversion2,
                                    OrderIndex = 3,
                                    LoadingFee = prod.LoadingFee2,
                                });
                            }
                        }
                        //订单单位 和商品数组保存的单位冲突
                        if (productunitList.Where(pu => pu.Id == prod.Id && pu.IsUnit).Count() == 0)
                        {
                            // If no option of this product is marked as selected, the first option
                            // listed for it is marked instead, so every product with options has a
                            // selected one.
                            if (productunitList.Where(pu => pu.Id == prod.Id).Count() > 0)
                            {
                                productunitList.Where(pu => pu.Id == prod.Id).ToList()[0].IsUnit = true;
                            }
                        }

                        //-----查询 库存
                        prod.InventoryCount = stockBll.GetInventoryCount(manufacturersId, customerId, prod.Id, Guid.Empty);
                        // Inventory count and stock quantity are read per product for this
                        // manufacturer and customer, with Guid.Empty as the last argument.
                        prod.StockQty = stockBll.GetStockQty(manufacturersId, customerId, prod.Id, Guid.Empty);

                        // A product and its spec data are appended only for lines that have both a
                        // product and a price. A missing product appends an empty pair instead,
                        // while a missing price appends nothing.
                        productList.Add(prod);
                        productspecList.Add(specdata);
                    }
                }
                else
                {
                    productList.Add(new BraveRel.Model.ProductData());
                    productspecList.Add(new BraveRel.Model.ProductSpecData());
                }
            }

            // The default address is the customer's released address flagged IsDefault, otherwise
            // the first one returned. With no released addresses, an empty ReceiveAddressData is
            // formatted instead, so the text is built from its default values.
            var reAddressList = reAddressBll.GetModelList(string.Format("[CustomerId]='{0}' AND   [Release]=1", customerId));
            BraveRel.Model.ReceiveAddressData reAddressModel = new BraveRel.Model.ReceiveAddressData();
            if (reAddressList != null && reAddressList.Count > 0)
            {
                reAddressModel = reAddressList.Where(x => x.IsDefault).FirstOrDefault();
                if (reAddressModel == null)
                {
                    reAddressModel = reAddressList[0];
                }
            }
            if (reAddressModel != null)
            {
                // The text combines customer name, consignee and phone with the province, city and
                // area names resolved by ConfigHelper.GetRegionName, followed by the street
                // address.
                receiveAddress = string.Format("客户名称：{0}，收货人：{1}，联系电话：{2}，收货地址：{3}{4}{5}{6}"
                    , reAddressModel.Name, reAddressModel.Consignee, reAddressModel.Phone
                    , Comm.ConfigHelper.GetRegionName("province", reAddressModel.Province.ToString())
                    , Comm.ConfigHelper.GetRegionName("city", reAddressModel.City.ToString())
                    , Comm.ConfigHelper.GetRegionName("area", reAddressModel.Area.ToString()), reAddressModel.Address);
                receiveAddressId = reAddressModel.Id;
            }

            // The flag is copied onto the order. When it holds, the customer and delivery address
            // come from the source orders instead, overriding the default address chosen above.
            orderItem.CreateParentOrderPowerGartaLix = isFromOrderWid;
            if (orderItem.CreateParentOrderPowerGartaLix && !string.IsNullOrEmpty(orderIds))
            {

                Guid customerId2 = Guid.Empty;
                long reAddressId2 = 0;

                if (orderIds.Contains(","))
                {
                    // With several source orders, each id is parsed to Int64 before it goes into
                    // the SQL. The customer and address of the most recently created order are
                    // used.
                    string safeOrderIds = string.Join(",", orderIds.Split(',').Select(x => Comm.Transform.TransInt64(x)));
                    var ordeModels = this.GetModelList(0, "CustomerId, ReceiveAddressId", $"Id in ({safeOrderIds})", "CreateTime desc");
                    if (ordeModels != null && ordeModels.Count > 0)
                    {
                        customerId2 = ordeModels[0].CustomerId;
                        reAddressId2 = ordeModels[0].ReceiveAddressId;
                    }
                }
                else
                {
                    // A single source order supplies its own customer and address.
                    var ordeModel = this.GetModel(Comm.Transform.TransInt64(orderIds));
                    if (ordeModel != null)
                    {
                        customerId2 = ordeModel.CustomerId;
                        reAddressId2 = ordeModel.ReceiveAddressId;
                    }
                }
                // If no source order is found, these stay Guid.Empty and 0. receiveAddressId is
                // overwritten in every case, but receiveAddress is replaced only when the address
                // record exists.
                orderItem.OrderCustomerId = customerId2;
                orderItem.OrderReceiveAddressId = reAddressId2;
                orderItem.HLKCustomerInfo = (new OpenBLL.GartaLixBll(_dbName)).GetELVENEXCustomerInfo(customerId2, reAddressId2);

                receiveAddressId = reAddressId2;
                reAddressModel = reAddressBll.GetModel(reAddressId2);
                if (reAddressModel != null)
                {
                    receiveAddress = string.Format("客户名称：{0}，收货人：{1}，联系电话：{2}，收货地址：{3}{4}{5}{6}"
                          , reAddressModel.Name, reAddressModel.Consignee, reAddressModel.Phone
                          , Comm.ConfigHelper.GetRegionName("province", reAddressModel.Province.ToString())
                          , Comm.ConfigHelper.GetRegionName("city", reAddressModel.City.ToString())
                          , Comm.ConfigHelper.GetRegionName("area", reAddressModel.Area.ToString()), reAddressModel.Address);
                }
            }
        }

        /// <summary>
        /// 创建订单二维码
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        /// <param name="orderId"></param>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public bool CreateOrderPayQRCode(Guid mid, Guid affidataId, string orderId, string fullPath, int Amount = 0)
        {
            // Joins mid, affidataId, orderId and Amount with '|', encrypts the result with
            // DesStrEncrypt and URL-escapes it as the para query value. A short URL is created
            // from that query and encoded into a QR code image at fullPath. The result is the
            // value CreateQRCode returns.
            this.shortUrlBll = new ShortUrlBll(this._dbName);
            string para = $"{mid}|{affidataId}|{orderId}|{Amount}";
            para = Comm.MD5encryption.DesStrEncrypt(para);
            para = Uri.EscapeDataString(para);
            string api = $"?para={para}";
            int version = 500;
            return Comm.QRCodeHandler.CreateQRCode(this.shortUrlBll.CreateQRShortUrl(api, version, mid.ToString()), "Byte", 2, 0, "Q", fullPath);
        }

        //-----------------订单状态相关
        public string GetState(int state)
        {
            // Maps order status codes 1 to 7 to their display names; any other code returns an
            // empty string.
            string stateName = string.Empty;
            switch (state)
            {
                case 1:
                    stateName = "待订单审核";
                    break;
                case 2:
                    stateName = "待财务审核";
                    break;
                case 3:
                    stateName = "待出库";
                    break;
                case 4:
                    stateName = "待发货";
                    break;
                case 5:
                    stateName = "待收货";
                    break;
                case 6:
                    stateName = "已完成";
                    break;
                case 7:
                    stateName = "已作废";
                    break;
                default:
                    break;
            }
            return stateName;
        }

        /// <summary>
        /// Returns the non-empty CustomerId values of the rows the data layer returns for these
        /// order ids, comma-joined in row order, or an empty string when there are none. Values
        /// that convert to Guid.Empty are skipped, and this method removes no duplicates itself.
        /// </summary>
        public string GetCustomerIdStr(string orderIds)
        {
            List<Guid> customerIdList = new List<Guid>();
            System.Data.DataTable dt = orderDal.GetCustomerIdDT(orderIds);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    Guid customerId = Comm.Transform.TransGuid(row["CustomerId"].ToString());
                    if (customerId != Guid.Empty)
                    {
                        customerIdList.Add(customerId);
                    }
                }
            }
            if (customerIdList.Count > 0)
            {
                return string.Join(",", customerIdList);
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps payment status codes 1 to 3 to their display names; any other code returns an empty
        /// string.
        /// </summary>
        public string GetPaymentState(int state)
        {
            string stateName = string.Empty;
            switch (state)
            {
                case 1:
                    stateName = "待付款";
                    break;
                case 2:
                    stateName = "部分付款";
                    break;
                case 3:
                    stateName = "已付款";
                    break;
                default:
                    break;
            }
            return stateName;
        }

        /// <summary>
        /// Passes the where clause unchanged to the data layer's order count.
        /// </summary>
        public int GetOrderCount(string strWhere)
        {
            return orderDal.GetOrderCount(strWhere);
        }
    }
}
