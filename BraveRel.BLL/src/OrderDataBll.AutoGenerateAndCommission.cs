/*
 * Builds the chain of linked orders that a delivery-mode customer order spawns: one order for each
 * ancestor customer it climbs through, and possibly a supplier purchase order, all tied together
 * by OrderConnectData rows under one root customer order id. AutoGenerateOrder drives the flow. It
 * reloads the order's lines if needed, calls GenerateOrderCus to recurse up the parent chain and
 * price each copy, and calls GenerateOrderSup to merge lines into a supplier order at product
 * cost. It then saves the results and records the connections. These helpers share the class's
 * business-object fields, which AutoGenerateOrder assigns first, so GenerateOrderCus relies on
 * customerBll already being set. SplitOrderBase clones an order down to selected products and
 * recomputes its totals without saving, and the remaining methods wrap DAL queries for commission
 * reports and print counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 订单相关业务
    /// </summary>
    public partial class OrderDataBll : OrderData
    {
        /// <summary>
        /// Returns a ReturnData whose Message is set only by the two early exits. Its Result is
        /// overwritten by each save in turn: first each generated order, then the supplier order.
        /// Any exception is passed to ExceptionHandler, and the rd built so far is returned.
        /// </summary>
        public ReturnData AutoGenerateOrder(Model.OrderData item,bool isAutoCheck)
        {
            ReturnData rd = new ReturnData();
            // These shared fields must be assigned before GenerateOrderCus runs, because it reads
            // customerBll without creating one.
            customerBll = new CustomerDataBll(_dbName);
            productBll = new ProductDataBll(_dbName);
            opmidBll = new Order_product_mid(_dbName);
            outputBll = new OutputData(_dbName);
            SupplierOrderBll supOrderBll = new SupplierOrderBll(_dbName);
            OrderConnectData orderConnectBll = new OrderConnectData(_dbName);

            try
            {
                var customerItem = customerBll.GetModel(item.CustomerId);
                if (customerItem == null)
                {
                    rd.Message = "客户已被删除";
                    return rd;
                }
                if (!item.IsDeliverOrder)
                {
                    rd.Message = "不是配送版订单";
                    return rd;
                }

                bool isAutoCheckParent = false;
                // A customer whose ManufacturersId differs from its ParentId sits below another
                // customer rather than directly under the manufacturer. In that case the parent's
                // IsOrderNoAudit flag decides whether generated orders are auto-checked, and a
                // missing parent falls back to a fresh CustomerData.
                if (customerItem.ManufacturersId != customerItem.ParentId)
                {
                    isAutoCheckParent = (customerBll.GetModel(customerItem.ParentId) ?? new Model.CustomerData()).IsOrderNoAudit;
                }

                // By default this order is the chain root and its connection row takes OrderIndex
                // 1.
                long customerOrderId = item.Id;
                int orderIndex = 1;
                var supOrderModel = new Model.SupplierOrder();
                var generateOrders = new List<Model.OrderData>();
                var connList = new List<Model.OrderConnectData>();

                // Lines and outputs are fetched in OrderIndex order only when the caller did not
                // supply them, because GenerateOrderCus and GenerateOrderSup copy them.
                if (item.ProductDetailList == null)
                    item.ProductDetailList = opmidBll.GetModelList(string.Format("OrderId={0} Order By OrderIndex", item.Id));
                if (item.OutputList == null)
                    item.OutputList = outputBll.GetModelList(string.Format("OrderId={0} Order By OrderIndex", item.Id));

                if (!isAutoCheck)
                {
                    // The order may already belong to a chain, matched as either its root or a
                    // member. The new rows then reuse that root id and start after its index; for
                    // example, an existing row with OrderIndex 2 makes this row 3.
                    var orderConnect = orderConnectBll.GetModel(string.Format("CustomerOrderId={0} OR ConnectOrderId={1}", item.Id, item.Id));
                    if (orderConnect != null)
                    {
                        customerOrderId = orderConnect.CustomerOrderId;
                        orderIndex += orderConnect.OrderIndex;
                    }
                }
                // The connection row for this order itself is typed NonManufacturer when the
                // customer hangs directly under the manufacturer, and Manufacturer otherwise.
                connList.Add(new Model.OrderConnectData()
                {
                    Id = GetRandomId.CreateModelId(),
                    CustomerOrderId = customerOrderId,
                    ConnectOrderId = item.Id,
                    QuarazoDataId = item.ManufacturersId,
                    QuarazoType = customerItem.ManufacturersId == customerItem.ParentId ? (int)QuarazoType.NonManufacturer : (int)QuarazoType.Manufacturer,
                    OrderIndex = orderIndex,
                    Release = true
                });

                if (customerItem.ManufacturersId != customerItem.ParentId)//供应商或下级
                {
                    // GenerateOrderCus returns orders from the nearest parent upward, so
                    // generateOrders[0] belongs to the immediate parent.
                    generateOrders = GenerateOrderCus(item, customerItem);

                    foreach (var o in generateOrders)
                    {
                        // Each new connection takes the current highest OrderIndex plus one, so
                        // rows are numbered in the order they are added.
                        connList.Add(new Model.OrderConnectData()
                        {
                            Id = GetRandomId.CreateModelId(),
                            CustomerOrderId = customerOrderId,
                            ConnectOrderId = o.Id,
                            QuarazoDataId = o.ManufacturersId,
                            QuarazoType = customerItem.ManufacturersId == o.ManufacturersId ? (int)QuarazoType.NonManufacturer : (int)QuarazoType.Manufacturer,
                            OrderIndex = connList.Max(t => t.OrderIndex) + 1,
                            Release = true
                        });
                        // A failed save does not stop the loop, and that order is still linked. A
                        // successful save is auto-checked only when the parent skips auditing.
                        rd = UpdateOrderAll(o, o.ProductDetailList, o.OutputList);
                        if (rd.Result)
                        {
                            if (isAutoCheckParent)
                            {
                                orderDal.OrderCheckDeliver(customerItem.ManufacturersId, o, "自动审核");
                            }
                        }
                    }
                    if (generateOrders.Count > 0)
                    {
                        // Points the source order at the order generated for its immediate parent.
                        Update(string.Format("DeliverSeniorOrderId={0}", generateOrders[0].Id), string.Format("Id={0}", item.Id));
                    }
                }
                // A supplier order is considered only when the customer is directly under the
                // manufacturer, or when the parent's orders are auto-checked.
                if (isAutoCheckParent || customerItem.ManufacturersId == customerItem.ParentId)//供应商或下下级
                {
                    // Picks one product that appears in this order's lines. Its SupplierId alone
                    // decides whether a supplier order is built, and a missing product yields
                    // Guid.Empty, which skips the step.
                    var productItem = productBll.GetModel(string.Format("exists(select * from order_product_mid where orderId={0} and productId=ProductData.Id)", item.Id)) ?? new Model.ProductData();
                    // For a deeper customer, the supplier order is built only when the chain
                    // produced an order owned by the customer's own manufacturer. That generated
                    // order, not the source order, becomes the basis.
                    if (productItem.SupplierId != Guid.Empty && (customerItem.ManufacturersId == customerItem.ParentId || generateOrders.Exists(t => t.ManufacturersId == customerItem.ManufacturersId)))
                    {
                        if (customerItem.ManufacturersId != customerItem.ParentId)
                        {
                            supOrderModel = GenerateOrderSup(generateOrders.FirstOrDefault(t => t.ManufacturersId == customerItem.ManufacturersId), customerItem.ManufacturersId, productItem.SupplierId);
                        }
                        else
                        {
                            supOrderModel = GenerateOrderSup(item, customerItem.ManufacturersId, productItem.SupplierId);
                        }
                        connList.Add(new Model.OrderConnectData()
                        {
                            Id = GetRandomId.CreateModelId(),
                            CustomerOrderId = customerOrderId,
                            ConnectOrderId = supOrderModel.Id,
                            QuarazoDataId = supOrderModel.SupplierId,
                            QuarazoType = (int)QuarazoType.Supplier,
                            OrderIndex = connList.Max(t => t.OrderIndex) + 1,
                            Release = true
                        });

                        // Only the supplier order is sent to SavePurchaseShipment, and its result
                        // replaces whatever rd.Result held from the generated orders.
                        rd.Result = supOrderBll.SavePurchaseShipment(new List<Model.SupplierOrder>() { supOrderModel });
                        if (rd.Result)
                        {
                            // Marks the order the supplier order was built from, whose id is held
                            // in OrderId as a string, with the supplier order id as its senior
                            // order. It then sends the NewPurchaseShipment template message
                            // through WXTemplateBll.
                            Update(string.Format("DeliverSeniorOrderId={0}", supOrderModel.Id), "Id=" + supOrderModel.OrderId);

                            WXTemplateBll wxBll = new WXTemplateBll(_dbName);
                            wxBll.OrderSendTemplateMsg_Supplier(customerItem.ManufacturersId, customerItem.ParentId, supOrderModel, WXTemplateMsgType.NewPurchaseShipment);
                        }
                    }
                }
                foreach (var conn in connList)
                {
                    // A connection is inserted only when no row already has the same
                    // ConnectOrderId, so running this again for a linked order does not duplicate
                    // its row.
                    if (!orderConnectBll.Exists(string.Format("ConnectOrderId={0}", conn.ConnectOrderId)))
                    {
                        orderConnectBll.Add(conn);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return rd;
        }
        /// <summary>
        /// Creates the order that customerItem's parent places for the same goods, then recurses
        /// while that parent is not directly under the manufacturer. The original item is passed at
        /// every level. Each generated order therefore copies item's lines, is numbered as
        /// item.OrderNo plus "-" plus the parent's CustomerNo, and records item.Id as
        /// DeliverJuniorOrderId.
        /// </summary>
        private List<Model.OrderData> GenerateOrderCus(Model.OrderData item, Model.CustomerData customerItem)
        {
            productBll = new ProductDataBll(_dbName);
            reAddressBll = new ReceiveAddressDataBll(_dbName);

            List<Model.OrderData> generateOrders = new List<Model.OrderData>();
            var parCus = customerBll.GetModel(customerItem.ParentId);

            // Uses the parent's receive address, with the default one preferred. When the parent
            // has none, ReceiveAddressId comes from an empty ReceiveAddressData.
            Model.ReceiveAddressData address = reAddressBll.GetModel(string.Format("CustomerId='{0}' order by isDefault desc ", parCus.Id)) ?? new Model.ReceiveAddressData();


            // Gift lines are left out of the product and price lookups.
            List<long> productIdList = item.ProductDetailList.Where(t => !t.IsGift).Select(t => t.ProductId).ToList();
            List<Model.ProductData> productList = productBll.GetModelList("Id IN (" + string.Join(",", productIdList) + ")");

            // When the parent is directly under the manufacturer, the chain ends with no order
            // unless the first product returned belongs to that manufacturer.
            if (parCus.ManufacturersId == parCus.ParentId)
            {
                if (productList[0].ProductCustomerId != parCus.ManufacturersId)
                {
                    return generateOrders;
                }
            }
            // Prices are looked up for the parent buying from its own parent, under the original
            // customer's manufacturer.
            IList<MultiLevelProductMarketCostOrderPrice> prices = productBll.GetProductMarketCostOrderPrice(customerItem.ManufacturersId, parCus.ParentId, parCus.Id, productIdList);
            List<Model.Order_product_mid> detailOrder = new List<Model.Order_product_mid>();
            List<Model.OutputData> outputOrder = new List<Model.OutputData>();
            Model.OrderData orderCus = new Model.OrderData()
            {
                Id = GetRandomId.CreateModelId(),
                OrderNo = item.OrderNo + "-" + parCus.CustomerNo,
                ManufacturersId = parCus.ParentId,
                CustomerId = parCus.Id,
                IsDeliverOrder = true,
                DeliverAffidataId = item.DeliverAffidataId,
                DeliverQuarazoType = item.DeliverQuarazoType,
                DeliverLogisticState = (int)DeliverState.WaitSend,
                DeliverJuniorOrderId = item.Id,
                OrderSource = item.OrderSource,
                ReceiveTime = item.ReceiveTime,
                Remark = item.Remark,
                Communication = item.Communication,
                OrderState = (int)OrderState.Ungenerated,
                PaymentState = (int)OrderPayState.Ungenerated,
                ReceiveAddressId = address.Id,
                SalesId = Guid.Empty,
                SalesName = "",
                Creater = "系统自动生成",
                CreateTime = DateTime.Now,
                Release = true,
            };


            // Commission percentages are copied onto the lines only when at least one product has
            // a supplier.
            bool hasSup = productList.Exists(t => t.SupplierId != Guid.Empty);

            foreach (var opm in item.ProductDetailList)
            {
                // Each line is copied, given a new id, moved onto the new order, and has LiveId
                // reset to 0.
                Model.Order_product_mid opmid = Utility.ObjectToObject<Model.Order_product_mid>(opm);
                opmid.Id = GetRandomId.CreateModelId();
                opmid.OrderId = orderCus.Id;
                opmid.LiveId = 0;

                if (hasSup)
                {
                    var pro = productList.FirstOrDefault(t => t.Id == opm.ProductId) ?? new Model.ProductData();
                    opmid.ProCommissionPercent = pro.CommissionPercent;
                }

                // A non-gift line takes the looked-up order price as both Price and OldPrice,
                // along with the cost price. A gift line keeps the prices copied from the source.
                if (!opm.IsGift)
                {
                    var price = prices.FirstOrDefault(t => t.ProductId == opm.ProductId);
                    opmid.Price = price.OrderPrice;
                    opmid.OldPrice = price.OrderPrice;
                    opmid.OrderCostPrice = price.CostPrice;
                }
                detailOrder.Add(opmid);
            }

            foreach (var op in item.OutputList)
            {
                Model.OutputData supop = Utility.ObjectToObject<Model.OutputData>(op);
                supop.Id = GetRandomId.CreateModelId();
                supop.OrderId = orderCus.Id;

                outputOrder.Add(supop);
            }

            // Both totals are the rounded sum of Price times OrderCount; for example, lines of
            // 12.5 x 3 and 4 x 2 give 45.50.
            orderCus.OldSumPrice = Math.Round(detailOrder.Sum(t => t.Price * t.OrderCount), 2);
            orderCus.NewSumPrice = Math.Round(detailOrder.Sum(t => t.Price * t.OrderCount), 2);
            orderCus.ProductDetailList = detailOrder;
            orderCus.OutputList = outputOrder;

            generateOrders.Add(orderCus);

            // The climb continues only while the parent itself has a parent below the
            // manufacturer, and deeper orders are appended after this one.
            if (parCus.ManufacturersId != parCus.ParentId)
            {
                generateOrders.AddRange(GenerateOrderCus(item, parCus));
            }
            return generateOrders;
        }
        /// <summary>
        /// Builds the purchase order that manufacturersId places with supplierId for the goods in
        /// item, pricing each product at its CostPrice. The order is returned unsaved.
        /// </summary>
        private Model.SupplierOrder GenerateOrderSup(Model.OrderData item, Guid manufacturersId, Guid supplierId)
        {
            productBll = new ProductDataBll(_dbName);
            BillNoFormulateBll billNoBll = new BillNoFormulateBll(_dbName);

            var productIdList = item.ProductDetailList.Where(t => !t.IsGift).Select(t => t.ProductId).ToList();
            List<Model.ProductData> productList = productBll.GetModelList("Id IN (" + string.Join(",", productIdList) + ")");


            List<Model.SupplierOrderDetail> detailSup = new List<Model.SupplierOrderDetail>();
            // The supplier order points back to item through OrderId, which holds item's id as a
            // string, and reuses item's order number and receive address.
            Model.SupplierOrder pm = new Model.SupplierOrder()
            {
                Id = GetRandomId.CreateModelId(),
                ManufacturersId = manufacturersId,
                SupplierId = supplierId,
                ReceiveAddressId = item.ReceiveAddressId,
                OrderId = item.IdStr,
                SupplierOrderNo = item.OrderNo,
                PurchaseType = 2,
                FeedbackState = (int)FeedbackState.WaitMakeOut,
                EstimatedTime = DateTime.Now,
                PaymentState = (int)OrderPayState.Ungenerated,
                RoomId = Guid.Empty,
                Remark = "",
                Release = true,
                Creater = "",
                CreateTime = DateTime.Now,
                IsSupplyOrder = false,
                PurchaseShipmentId = 0,
                IsDeliverOrder = true,
                DeliverLogisticState = (int)DeliverState.WaitSend
            };
            // Lines are walked in OrderIndex order and merged by ProductId. A product listed twice
            // becomes one detail with summed counts, and the first line's unit, conversion and
            // remark are kept.
            foreach (var ord in item.ProductDetailList.OrderBy(t => t.OrderIndex))
            {
                var supdetail = detailSup.FirstOrDefault(t => t.ProductId == ord.ProductId);
                if (supdetail == null)
                {
                    // Gift products were filtered out of the id list, so a product that appears
                    // only as a gift gets a fresh ProductData's cost price and commission.
                    var proitem = productList.FirstOrDefault(t => t.Id == ord.ProductId) ?? new Model.ProductData();
                    // A gift line counts UnitCount in order units and has Conversion 1.
                    supdetail = new Model.SupplierOrderDetail()
                    {
                        Id = GetRandomId.CreateModelId(),
                        SupplierOrderId = pm.Id,
                        Price = proitem.CostPrice,
                        OrderId = ord.OrderId,
                        ProductId = ord.ProductId,
                        OrderIndex = ord.OrderIndex,
                        OrderCount = ord.OrderCount,
                        UnitId = ord.UnitId,
                        UnitCount = ord.IsGift ? ord.OrderCount : ord.UnitCount,
                        Conversion = ord.IsGift ? 1 : ord.Conversion,
                        State = 1,
                        Remark = ord.Remark,
                        Release = true,
                        ProCommissionPercent = proitem.CommissionPercent
                    };

                    detailSup.Add(supdetail);
                }
                else
                {
                    // When merging, a gift line adds its OrderCount to UnitCount, while any other
                    // line adds its UnitCount.
                    supdetail.OrderCount += ord.OrderCount;
                    supdetail.UnitCount += ord.IsGift ? ord.OrderCount : ord.UnitCount;
                }
            }
            // The totals are not rounded; for example, lines of 2 and 3 merged at a cost of 8 give
            // 40.
            pm.NewSumPrice = detailSup.Sum(t => t.OrderCount * t.Price);
            pm.OriginalSumPrice = detailSup.Sum(t => t.OrderCount * t.Price);
            pm.DetailList = detailSup;
            return pm;
        }
        /// <summary>
        /// Clones item into a new, unsaved order that keeps only the non-gift lines and outputs
        /// whose product is in proIdList. The clone is tagged as a delivery order for affidataId
        /// with DeliverQuarazoType set to type. It is returned in ReturnObj with Result true.
        /// </summary>
        private ReturnData SplitOrderBase(Model.OrderData item, List<Model.Order_product_mid> midList, List<Model.OutputData> outputList, List<long> proIdList, Guid affidataId, int type)
        {
            ReturnData rt = new ReturnData();
            List<Model.Order_product_mid> effectiveDetail = midList.Where(t => !t.IsGift && proIdList.Contains(t.ProductId)).ToList();
            List<Model.OutputData> effectiveOutput = outputList.Where(t => !t.IsGift && proIdList.Contains(t.ProductId)).ToList();
            Model.OrderData newOrder = Utility.ObjectToObject<Model.OrderData>(item);

            newOrder.Id = GetRandomId.CreateModelId();
            // The clone gets a blank OrderNo and links back to the source through ParentOrderId.
            newOrder.OrderNo = "";
            newOrder.ParentOrderId = item.Id;
            newOrder.ManufacturersId = item.ManufacturersId;
            newOrder.IsDeliverOrder = true;
            newOrder.DeliverAffidataId = affidataId;
            newOrder.DeliverQuarazoType = type;
            newOrder.DeliverLogisticState = (int)DeliverState.WaitSend;

            newOrder.SalesId = Guid.Empty;
            // The OldSumPrice, promotion sum and coupon sum below are taken from the kept lines
            // only.
            newOrder.IsSalesPresell = effectiveDetail.Exists(t => t.SalesPresellId > 0);

            newOrder.OldSumPrice = effectiveDetail.Sum(t => t.OldPrice * t.OrderCount);
            newOrder.PromotionOrderPrice = effectiveDetail.Sum(t => t.PromotionOrderPrice);
            newOrder.CouponPrice = effectiveDetail.Sum(t => t.CouponPrice);
            // When the kept lines carry no coupon money, the coupon flag and id are cleared.
            if (newOrder.CouponPrice == 0)
            {
                newOrder.IsCoupon = false;
                newOrder.CouponId = 0;
            }
            //订单优惠金额
            decimal privilegePrice = 0;
            // For a presell, promotion-repriced or manually updated line, the privilege is the
            // price cut, (OldPrice - Price) x OrderCount. Any other line contributes its
            // CombinedPrice instead, and PromotionOrderPrice is always added. For example,
            // OldPrice 12, Price 10, count 3 and promotion 1 give 7.
            foreach (var opm in effectiveDetail)
            {
                if (opm.SalesPresellId > 0)
                {
                    privilegePrice += ((opm.OldPrice - opm.Price) * opm.OrderCount);
                }
                else if (opm.IsPromotionedChangePrice)
                {
                    privilegePrice += ((opm.OldPrice - opm.Price) * opm.OrderCount);
                }
                else if (opm.UpdatePrice > 0)
                {
                    privilegePrice += ((opm.OldPrice - opm.Price) * opm.OrderCount);
                }
                else
                {
                    privilegePrice += opm.CombinedPrice;
                }
                privilegePrice += opm.PromotionOrderPrice;
            }
            newOrder.PrivilegePrice = privilegePrice;

            decimal totalPrice = 0;
            // CombinedPrice is subtracted only for lines not repriced by a promotion. For example,
            // Price 10, count 3, combined 2, promotion 1 and coupon 0.5 give 26.5.
            foreach (var opm in effectiveDetail)
            {
                if (opm.IsPromotionedChangePrice)
                {
                    totalPrice += (opm.Price * opm.OrderCount - opm.PromotionOrderPrice - opm.CouponPrice - 0);
                }
                else
                {
                    totalPrice += (opm.Price * opm.OrderCount - opm.CombinedPrice - opm.PromotionOrderPrice - opm.CouponPrice - 0);
                }
            }
            // DistributionPrice and LoadingFeePrice are the source order's values, copied by
            // ObjectToObject, so every split order carries them in full.
            totalPrice = totalPrice - newOrder.DistributionPrice + newOrder.LoadingFeePrice;

            newOrder.NewSumPrice = Transform.Round(totalPrice, 2);

            List<Model.Order_product_mid> detail = new List<Model.Order_product_mid>();
            List<Model.OutputData> outputOrder = new List<Model.OutputData>();

            // Lines and outputs are copied with new ids and reassigned to the clone, leaving the
            // source rows untouched.
            foreach (var opm in effectiveDetail)
            {
                Model.Order_product_mid newDetail = Utility.ObjectToObject<Model.Order_product_mid>(opm);
                newDetail.Id = GetRandomId.CreateModelId();
                newDetail.OrderId = newOrder.Id;
                detail.Add(newDetail);
            }

            foreach (var op in effectiveOutput)
            {
                Model.OutputData newOutput = Utility.ObjectToObject<Model.OutputData>(op);
                newOutput.Id = GetRandomId.CreateModelId();
                newOutput.OrderId = newOrder.Id;

                outputOrder.Add(newOutput);
            }

            newOrder.ProductDetailList = detail;
            newOrder.OutputList = outputOrder;
            rt.Result = true;
            rt.ReturnObj = newOrder;

            return rt;
        }

        #region 提成

        public List<Model.OrderData> GetDeliverCommissinList(string strWhere, string orderBy)
        {
            List<Model.OrderData> list = new List<Model.OrderData>();
            // strWhere and orderBy are passed to the DAL as given. A null or empty table yields an
            // empty list rather than null.
            DataTable dt = orderDal.GetDeliverCommissinList(strWhere, orderBy);
            if (dt != null && dt.Rows.Count > 0)
            {
                list = DataTableHelper.DataTableToList<Model.OrderData>(dt).ToList();
            }
            return list;
        }
        /// <summary>
        /// 分页
        /// </summary>
        public List<Model.OrderData> GetDeliverCommissinList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            List<Model.OrderData> list = new List<Model.OrderData>();
            // Counts is set by the DAL even when no rows come back.
            DataTable dt = orderDal.GetDeliverCommissinList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                list = DataTableHelper.DataTableToList<Model.OrderData>(dt).ToList();
            }
            return list;
        }
        public List<Model.OrderData> GetDeliverCommissinSum(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            List<Model.OrderData> list = new List<Model.OrderData>();
            // Summary rows are mapped onto OrderData the same way, and an empty list is returned
            // when the DAL finds none.
            DataTable dt = orderDal.GetDeliverCommissinSum(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                list = DataTableHelper.DataTableToList<Model.OrderData>(dt).ToList();
            }
            return list;
        }
        /// <summary>
        /// 销售提成统计
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public Model.OrderData GetDeliverCommissinSum(string strWhere)
        {
            // Returns the DAL's single summary row object directly.
            return orderDal.GetDeliverCommissinSum(strWhere);
        }
        #endregion

        #region 打印
        public bool UpdataPrintCount(string ids, bool isSupplier)
        {
            // Passes the id list string and the supplier flag through and returns the DAL's
            // result.
            return orderDal.UpdataPrintCount(ids, isSupplier);
        }
        #endregion

    }
}
