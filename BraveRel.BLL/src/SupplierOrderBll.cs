/*
 * Business layer for supplier purchase orders. It pulls DataSets and DataTables from
 * SupplierOrderDal and other helper classes and turns them into model lists and display views, in
 * which table 0 holds orders, table 1 order lines and table 2 products. It also creates supplier
 * orders to cover shortfalls on confirmed customer orders. It recomputes a supplier order's
 * feedback state from outputs and logistics, and builds receiver and attachment data for supplier
 * orders. Every helper object is built with the stored database name. The detail and order-data
 * fields are recreated inside the methods that use them rather than kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Model.Enum;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// Members called without qualification here (GetModel, GetModelList, Exists, Update) come from
    /// the SupplierOrder base class, so they query the supplier order table through the base's own
    /// data access rather than through supOrderDal.
    /// </summary>
    public class SupplierOrderBll : SupplierOrder
    {
        /// <summary>
        /// Database name given to every helper object this class creates; the parameterless
        /// constructor leaves it empty.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Data-access object that every query and save in this class goes through, except the
        /// inherited base members.
        /// </summary>
        private SupplierOrderDal supOrderDal;
        /// <summary>
        /// Only assigned in CheckUpdateOrderState, so any other use before that call would find it
        /// null.
        /// </summary>
        private OrderDataDal orderDal;

        /// <summary>
        /// Reassigned with a fresh instance at the start of each method that uses it, so no state
        /// carries over between calls.
        /// </summary>
        private SupplierOrderDetail supOrderDetailBll;

        /// <summary>
        /// Builds the data-access object without a database name and does not pass one to the base
        /// constructor.
        /// </summary>
        public SupplierOrderBll()
        {
            _dbName = "";
            supOrderDal = new SupplierOrderDal();
        }
        /// <summary>
        /// Passes the same database name to the base class, to the data-access object and to the
        /// field later handed to helper objects.
        /// </summary>
        public SupplierOrderBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            supOrderDal = new SupplierOrderDal(dbName);
        }

        #region 采购
        /// <summary>
        /// Maps the three tables of the DAL result into orders, order-product links and products,
        /// in that order; any table that is absent gives an empty list, and a null DataSet gives
        /// three empty lists while Counts still comes from the DAL.
        /// </summary>
        public Tuple<List<Model.OrderData>, List<BraveRel.Model.Order_product_mid>, List<Model.ProductData>> GetSupplierPurchaseList(Guid AffidataId, Guid SupplierId, int FeedbackState, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataSet ds = supOrderDal.GetSupplierPurchaseList(AffidataId, SupplierId, FeedbackState, strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<Model.OrderData> orderList = new List<Model.OrderData>();
            List<BraveRel.Model.Order_product_mid> midList = new List<BraveRel.Model.Order_product_mid>();
            List<Model.ProductData> proList = new List<Model.ProductData>();
            if (ds != null)
            {
                orderList = DataTableHelper.DataTableToList<Model.OrderData>(ds.Tables[0]).ToList();
                // Checking the table count before each index keeps a DataSet with fewer tables
                // from throwing.
                if (ds.Tables.Count > 1)
                {
                    midList = DataTableHelper.DataTableToList<BraveRel.Model.Order_product_mid>(ds.Tables[1]).ToList();
                }
                if (ds.Tables.Count > 2)
                {
                    proList = DataTableHelper.DataTableToList<Model.ProductData>(ds.Tables[2]).ToList();
                }
            }
            return Tuple.Create(orderList, midList, proList);
        }
        #endregion

        #region 供应商采购单货
        /// <summary>
        /// Hands the list straight to the DAL; GenerateSupplierOrder uses this to save new orders
        /// and cancelled ones in one call.
        /// </summary>
        public bool SavePurchaseShipment(List<BraveRel.Model.SupplierOrder> list)
        {
            return supOrderDal.SavePurchaseShipment(list);
        }
        #endregion

        #region 供应商采购单
        /// <summary>
        /// Same three-table mapping as the purchase list, except that order lines are merged per
        /// supplier order and product before they are returned.
        /// </summary>
        public Tuple<List<BraveRel.Model.SupplierOrder>, List<BraveRel.Model.SupplierOrderDetail>, List<Model.ProductData>> GetSupplierOrderList(Guid AffidataId, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataSet ds = supOrderDal.GetSupplierOrderList(AffidataId, strWhere, orderBy, pageSize, pageIndex, out Counts);
            List<BraveRel.Model.SupplierOrder> orderList = new List<BraveRel.Model.SupplierOrder>();
            List<BraveRel.Model.SupplierOrderDetail> detailList = new List<BraveRel.Model.SupplierOrderDetail>();
            List<Model.ProductData> proList = new List<Model.ProductData>();
            if (ds != null)
            {
                orderList = DataTableHelper.DataTableToList<BraveRel.Model.SupplierOrder>(ds.Tables[0]).ToList();
                if (ds.Tables.Count > 1)
                {
                    detailList = DataTableHelper.DataTableToList<BraveRel.Model.SupplierOrderDetail>(ds.Tables[1]).ToList();
                    // Merges lines that share SupplierOrderId and ProductId. Counts are summed,
                    // remarks joined with commas and the other fields taken from the first line.
                    // NewOrderCount sums only lines in the NewOrder state. For example, lines with
                    // OrderCount 3 and 2 and remarks "a" and "b" become one line with OrderCount 5
                    // and Remark "a,b". State itself is not copied to the merged line.
                    detailList = (detailList.GroupBy(t => new { t.SupplierOrderId, t.ProductId }))
                           .Select(t => new BraveRel.Model.SupplierOrderDetail
                           {
                               SupplierOrderId = t.Key.SupplierOrderId,
                               ProductId = t.Key.ProductId,
                               Price = t.FirstOrDefault().Price,
                               OrderCount = t.Sum(p => p.OrderCount),
                               UnitId = t.FirstOrDefault().UnitId,
                               UnitCount = t.FirstOrDefault().UnitCount,
                               Conversion = t.FirstOrDefault().Conversion,
                               Remark = string.Join(",", t.Select(p => p.Remark)),
                               IsDelProduct = t.FirstOrDefault().IsDelProduct,
                               NewOrderCount = t.Where(k => k.State == (int)SupplierProductOrderState.NewOrder).Sum(p => p.NewOrderCount),
                               OrderCostPrice = t.FirstOrDefault().OrderCostPrice,
                               ProCommissionPercent = t.FirstOrDefault().ProCommissionPercent
                           }).ToList();
                }
                if (ds.Tables.Count > 2)
                {
                    proList = (DataTableHelper.DataTableToList<Model.ProductData>(ds.Tables[2])).ToList();
                }
            }
            return Tuple.Create(orderList, detailList, proList);
        }

        /// <summary>
        /// Returns an empty list, never null, when the DAL returns null or no rows.
        /// </summary>
        public List<BraveRel.Model.SupplierOrder> GetSupplierOrderList(string strWhere, string orderBy)
        {
            List<BraveRel.Model.SupplierOrder> list = new List<BraveRel.Model.SupplierOrder>();
            DataTable dt = supOrderDal.GetSupplierOrderList(strWhere, orderBy);
            if (dt != null && dt.Rows.Count > 0)
            {
                list = DataTableHelper.DataTableToList<BraveRel.Model.SupplierOrder>(dt).ToList();
            }
            return list;
        }

        /// <summary>
        /// Paged variant; Counts comes from the DAL, and an empty or null table still yields an
        /// empty list.
        /// </summary>
        public List<BraveRel.Model.SupplierOrder> GetSupplierOrderList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            Counts = 0;
            List<BraveRel.Model.SupplierOrder> list = new List<BraveRel.Model.SupplierOrder>();
            DataTable dt = supOrderDal.GetSupplierOrderList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                list = DataTableHelper.DataTableToList<BraveRel.Model.SupplierOrder>(dt).ToList();
            }
            return list;
        }

        /// <summary>
        /// Maps payment-summary rows onto the supplier order model, with the same empty-list
        /// behaviour as the other list readers.
        /// </summary>
        public List<BraveRel.Model.SupplierOrder> GetSupplierOrderPaymentSum(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            Counts = 0;
            List<BraveRel.Model.SupplierOrder> list = new List<BraveRel.Model.SupplierOrder>();
            DataTable dt = supOrderDal.GetSupplierOrderPaymentSum(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                list = DataTableHelper.DataTableToList<BraveRel.Model.SupplierOrder>(dt).ToList();
            }
            return list;
        }

        /// <summary>
        /// Returns whatever money summary model the DAL builds for the filter.
        /// </summary>
        public BraveRel.Model.SupplierOrder GetSupplierOrderMoney(string strWhere)
        {
            return supOrderDal.GetSupplierOrderMoney(strWhere);
        }
        #endregion

        #region 订单查询
        /// <summary>
        /// Builds one display row per DAL row, adding each product's spec text and readable state,
        /// payment and address strings. An exception is logged and ends the loop, and the rows
        /// built before it are still returned.
        /// </summary>
        public List<View_OrderDetail> GetSupplierOrderDetailList(string strWhere, string orderBy)
        {
            // Product helper used both to fetch spec values in one batch and to link each spec
            // model.
            ProductDataBll proBll = new ProductDataBll(_dbName);
            List<View_OrderDetail> list = new List<View_OrderDetail>();
            try
            {
                DataTable dt = supOrderDal.GetSupplierOrderDetailList(strWhere, orderBy);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Collects every productId into one comma list, for example 5 and 7 give
                    // "5,7", so the specs can be fetched in one query rather than per row.
                    string proidList = string.Join(",", dt.AsEnumerable().Select(t => t.Field<long>("productId"))).Trim(',');
                    // PadRight(1, ',') on a one-character string leaves it unchanged, so the
                    // argument is the id list wrapped in commas, for example ",5,7,".
                    IList<Model.ProductSpecData> specList = proBll.GetProductSpecNameValueList(",".PadRight(1, ',') + proidList + ",".PadRight(1, ','));
                    foreach (DataRow item in dt.Rows)
                    {
                        View_OrderDetail orderDetailModel = new View_OrderDetail();
                        long rowProductId = Transform.TransInt64(item["productId"].ToString());
                        // Falls back to an empty spec model when a product has no spec, so the
                        // later SpecNameValue read does not hit null.
                        Model.ProductSpecData specModel = specList.FirstOrDefault(t => t.ProductId == rowProductId) ?? new Model.ProductSpecData();
                        proBll.ConnectionProSpec(specModel);
                        orderDetailModel.OrderId = Transform.TransInt64(item["orderId"].ToString());
                        orderDetailModel.ProductId = Transform.TransInt64(item["productId"].ToString());
                        // OrderNos is stored as a comma list, and trimming removes only its
                        // leading and trailing commas.
                        orderDetailModel.OrderNo = item["OrderNos"].ToString().Trim(',');
                        orderDetailModel.CreateTime = Transform.TimeToString(Transform.TransDateTime(item["CreateTime"].ToString()), TimeTransCategory.ChineseFullTime);
                        orderDetailModel.LinkmanName = item["linkmanName"].ToString();
                        // Casts the raw FeedbackState column to the enum and shows its
                        // description; the same value also fills FeedbackStateStr further down.
                        orderDetailModel.OrderStateStr = EnumData.GetEnumDescription((SupplierProductFeedbackState)item["FeedbackState"]);
                        orderDetailModel.PaymentStateStr = Utility.GetPaymentState(Transform.TransInt32(item["PaymentState"].ToString()));
                        orderDetailModel.Consignee = item["ReceiveConsignee"].ToString();
                        orderDetailModel.Phone = item["ReceivePhone"].ToString();
                        // Province, city and area codes are turned into names through ConfigHelper
                        // and concatenated with the street address, with no separator.
                        orderDetailModel.Address = string.Format("{0}{1}{2}{3}", ConfigHelper.GetRegionName("province", item["ReceiveProvince"].ToString()), ConfigHelper.GetRegionName("city", item["ReceiveCity"].ToString()), ConfigHelper.GetRegionName("area", item["ReceiveArea"].ToString()), item["ReceiveAddress"].ToString());
                        orderDetailModel.ProductCode = item["ProductCode"].ToString();
                        string proname = item["ProductName"].ToString();
                        if (orderDetailModel.isGift)
                        {
                            proname += "（赠品）";
                        }
                        // The spec text is appended straight after the product name.
                        orderDetailModel.ProductName = string.Format("{0}{1}", proname, specModel.SpecNameValue);
                        orderDetailModel.ModelNum = item["ModelNum"].ToString();
                        orderDetailModel.ProductCategory = item["ProductCategory"].ToString();
                        orderDetailModel.ProductBrand = item["ProductBrand"].ToString();
                        orderDetailModel.ProductLabel = item["ProductLabel"].ToString();
                        orderDetailModel.CostPrice = Transform.TransDecimal(item["CostPrice"].ToString());
                        orderDetailModel.MarketPrice = Transform.TransDecimal(item["MarketPrice"].ToString());
                        orderDetailModel.UnitPrice = Transform.TransDecimal(item["UnitPrice"].ToString());
                        orderDetailModel.OrderCount = Transform.TransDecimal(item["orderCount"].ToString());
                        orderDetailModel.UnitName = item["UnitName"].ToString();
                        // The subtotal is computed here rather than read from a column, for
                        // example 3 × 12.50 = 37.50.
                        orderDetailModel.SubtotalPrice = orderDetailModel.OrderCount * orderDetailModel.UnitPrice;
                        orderDetailModel.NewSumPrice = Transform.TransDecimal(item["NewSumPrice"].ToString());
                        orderDetailModel.OrderIndex = Transform.TransInt32(item["OrderIndex"].ToString());
                        orderDetailModel.SupplierName = item["SupplierName"].ToString();
                        orderDetailModel.SupplierOrderNo = item["SupplierOrderNo"].ToString();
                        orderDetailModel.FeedbackStateStr = EnumData.GetEnumDescription((SupplierProductFeedbackState)item["FeedbackState"]);
                        orderDetailModel.PurchaseTypeStr = EnumData.GetEnumDescription((SupplierProductPurchaseState)item["PurchaseType"]);
                        orderDetailModel.EstimatedTime = Transform.TimeToString(Transform.TransDateTime(item["EstimatedTime"].ToString()), TimeTransCategory.ChineseDate);

                        list.Add(orderDetailModel);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers cannot tell a failure from a short
                // result.
                ExceptionHandler.HandleException(ex);
            }
            return list;
        }
        #endregion

        /// <summary>
        /// Returns the part name the DAL looks up for this order and state.
        /// </summary>
        public string GetPartName(long orderId, int orderState)
        {
            return supOrderDal.GetPartName(orderId, orderState);
        }

        /// <summary>
        /// Totals the quantity this supplier has already received or is receiving for a product. It
        /// counts detail lines whose supplier order belongs to the supplier and is in PurchasePart,
        /// Finish or FinishTotalStock. A null list gives 0.
        /// </summary>
        public decimal GetOrderCount(long productId, Guid supplierId)
        {
            decimal count = 0;
            List<BraveRel.Model.SupplierOrderDetail> list = new SupplierOrderDetail(_dbName).GetModelList(string.Format("ProductId={0} AND SupplierOrderId IN (SELECT Id FROM SupplierOrder Where SupplierId='{1}' AND FeedbackState IN ({2},{3},{4}))", productId, supplierId, (int)SupplierProductFeedbackState.PurchasePart, (int)SupplierProductFeedbackState.Finish, (int)SupplierProductFeedbackState.FinishTotalStock));
            if (list != null)
            {
                count = list.Sum(t => t.OrderCount);
            }
            return count;
        }

        /// <summary>
        /// Deletion is done entirely by the DAL for the given ids.
        /// </summary>
        public bool DeleteOrder(List<long> idList)
        {
            return supOrderDal.DeleteOrder(idList);
        }

        /// <summary>
        /// Cancels through the DAL using only the order id; CancelOrder2 first gathers the related
        /// stock bills.
        /// </summary>
        public bool CancelOrder(long orderId)
        {
            return supOrderDal.CancelOrder(orderId);
        }

        /// <summary>
        /// Finds the stock-in bills and supplier stock-out bills tied to any supplier order of this
        /// customer order, along with their detail lines. It then passes all four lists to the DAL
        /// cancel. Lists stay empty when nothing is found.
        /// </summary>
        public bool CancelOrder2(long orderId)
        {
            // One filter serves both bill kinds, matching bills whose OrderId is a supplier order
            // created for this customer order.
            string where = String.Format("OrderId IN (SELECT Id FROM SupplierOrder WHERE OrderId='{0}')", orderId);
            List<Model.StockIn> stockInList = new StockInBll(_dbName).GetModelList(where);
            List<Model.StockInDetail> stockInDetailList = new List<Model.StockInDetail>();
            if (stockInList != null && stockInList.Count > 0)
            {
                string ids = "";
                foreach (Model.StockIn stockIn in stockInList)
                {
                    // Ids are quoted and comma-joined, for example "'11','12'," before the final
                    // Trim(',') removes the trailing comma.
                    ids += string.Format("'{0}',", stockIn.Id);
                }
                // A null detail result is replaced with an empty list so the DAL always gets a
                // list.
                stockInDetailList = new StockInDetailBll(_dbName).GetModelList("BillId IN (" + ids.Trim(',') + ")") ?? new List<Model.StockInDetail>();
            }
            List<BraveRel.Model.SupplierStockOut> stockOutList = new SupplierStockOutBll(_dbName).GetModelList(where);
            List<BraveRel.Model.SupplierStockOutDetail> stockOutDetailList = new List<BraveRel.Model.SupplierStockOutDetail>();
            if (stockOutList != null && stockOutList.Count > 0)
            {
                string ids = "";
                foreach (BraveRel.Model.SupplierStockOut billMode in stockOutList)
                {
                    ids += string.Format("'{0}',", billMode.Id);
                }
                stockOutDetailList = new SupplierStockOutDetail(_dbName).GetModelList("BillId IN (" + ids.Trim(',') + ")") ?? new List<BraveRel.Model.SupplierStockOutDetail>();
            }
            // Whether the cancel succeeds, and what happens to the gathered bills, is decided by
            // the DAL.
            return supOrderDal.CancelOrder2(orderId, stockInList, stockInDetailList, stockOutList, stockOutDetailList);
        }

        public bool IsSupplierOrder(long orderId)
        {
            // Refreshes the detail helper field before checking for any detail line of this
            // customer order.
            supOrderDetailBll = new SupplierOrderDetail(_dbName);
            return supOrderDetailBll.Exists(string.Format("OrderId=" + orderId));
        }

        public bool IsSupplierOrderCustomer(long orderId)
        {
            // Matches supplier orders whose OrderId text contains the id and that carry a receive
            // address.
            return Exists(string.Format("OrderId like '%{0}%' AND ReceiveAddressId>0", orderId));
        }

        /// <summary>
        /// Adds supplier orders for whatever the confirmed customer order still lacks, and cancels
        /// supplier orders none of whose products remain in the order. It returns true when there
        /// is nothing to do and false when an exception occurs.
        /// </summary>
        public bool GenerateSupplierOrder(Model.OrderData orderItem, List<BraveRel.Model.Order_product_mid> midList)
        {
            supOrderDetailBll = new SupplierOrderDetail(_dbName);
            BillNoFormulateBll billNoBll = new BillNoFormulateBll(_dbName);
            ProductDataBll proBll = new ProductDataBll(_dbName);
            List<BraveRel.Model.SupplierOrder> result = new List<BraveRel.Model.SupplierOrder>();
            try
            {
                //只有已确认的客户订单，数量不一致时，才会生成供应商订单
                if (orderItem.OrderState <= (int)OrderState.Check)
                {
                    return true;
                }
                // Supplier orders store the customer order id as text, so they are found with
                // LIKE, while detail lines are found by exact OrderId.
                List<BraveRel.Model.SupplierOrder> supOrderList = GetModelList(string.Format("OrderId like '%{0}%'", orderItem.Id));
                List<BraveRel.Model.SupplierOrderDetail> supOrderDetailList = supOrderDetailBll.GetModelList(string.Format("OrderId={0}", orderItem.Id));
                // With no existing detail lines nothing is generated or cancelled, and the method
                // returns true.
                if (supOrderDetailList.Count > 0)
                {
                    // Only products already present in this order's supplier detail lines are
                    // considered for top-up; products with an empty supplier id are excluded by
                    // the next query.
                    List<long> proIdList = (supOrderDetailList.Select(t => t.ProductId).Distinct()).ToList();
                    List<Model.ProductData> proList = proBll.GetModelList(string.Format("Id In ({0}) AND SupplierId<>'{1}'", string.Join(",", proIdList), Guid.Empty));
                    // One new supplier order is prepared per supplier, and it is saved only if at
                    // least one of that supplier's products is short.
                    IEnumerable<IGrouping<Guid, Model.ProductData>> groupProList = proList.GroupBy(t => t.SupplierId);
                    
                    foreach (var proGroup in groupProList)
                    {
                        decimal netsum = 0;
                        List<BraveRel.Model.SupplierOrderDetail> detailList = new List<BraveRel.Model.SupplierOrderDetail>();
                        // New order starts unnumbered, in NoFeedback, with the minimum SQL time as
                        // its estimate and "ordercheck" as creator.
                        BraveRel.Model.SupplierOrder supOrderItem = new BraveRel.Model.SupplierOrder()
                        {
                            Id = GetRandomId.CreateModelId(),
                            ManufacturersId = orderItem.ManufacturersId,
                            SupplierId = proGroup.Key,
                            ReceiveAddressId = 0,
                            OrderId = orderItem.IdStr,
                            SupplierOrderNo = "",
                            PurchaseType = 0,
                            FeedbackState = (int)SupplierProductFeedbackState.NoFeedback,
                            EstimatedTime=TimeHelper.SqlMinTime,
                            Remark = "",
                            Release = true,
                            Creater = "ordercheck",
                            CreateTime = DateTime.Now
                        };
                        foreach (var proItem in proGroup)
                        {
                            // Shortfall is the customer quantity minus the quantity already on
                            // supplier details. For example, 10 ordered and 6 already requested
                            // gives a line of 4 at the product's cost price.
                            decimal orderCount = midList.Where(t => t.ProductId == proItem.Id).Sum(t => t.OrderCount);
                            decimal supOrderCount = supOrderDetailList.Where(t => t.ProductId == proItem.Id).Sum(t => t.OrderCount);
                            if (orderCount > supOrderCount)
                            {
                                BraveRel.Model.SupplierOrderDetail detailItem = new BraveRel.Model.SupplierOrderDetail()
                                {
                                    Id = GetRandomId.CreateModelId(),
                                    SupplierOrderId = supOrderItem.Id,
                                    OrderId = orderItem.Id,
                                    ProductId = proItem.Id,
                                    Price = proItem.CostPrice,
                                    OrderIndex = 1,
                                    OrderCount = orderCount - supOrderCount,
                                    UnitId = midList.FirstOrDefault(t => t.ProductId == proItem.Id).UnitId,
                                    UnitCount = midList.FirstOrDefault(t => t.ProductId == proItem.Id).UnitCount,
                                    Conversion = midList.FirstOrDefault(t => t.ProductId == proItem.Id).Conversion,
                                    State = (int)SupplierProductOrderState.NewOrder,
                                    Remark = "",
                                    Release = true
                                };
                                // Running total for the order, for example 4 × 2.50 adds 10.00 to
                                // NewSumPrice.
                                netsum += detailItem.OrderCount * detailItem.Price;
                                detailList.Add(detailItem);
                            }
                        }
                        if (detailList.Count > 0)
                        {
                            // The bill number is generated only for orders that get lines, so
                            // empty supplier groups use up no number.
                            supOrderItem.SupplierOrderNo = billNoBll.GetNoFunc(proGroup.Key, BillType.Supplier_Purchase);
                            supOrderItem.NewSumPrice = netsum;
                            supOrderItem.DetailList = detailList;
                            result.Add(supOrderItem);
                        }
                    }

                    foreach (BraveRel.Model.SupplierOrder supOrder in supOrderList)
                    {
                        // An existing supplier order is cancelled when none of its products appear
                        // in the customer order any more, unless it is already cancelled.
                        // IsToCancel marks it for the save call.
                        if (supOrderDetailList.Where(t => t.SupplierOrderId == supOrder.Id).Select(p => p.ProductId).Intersect(midList.Select(p => p.ProductId)).Count()==0 && supOrder.FeedbackState != (int)SupplierProductFeedbackState.CancelOrder)
                        {
                            supOrder.FeedbackState = (int)SupplierProductFeedbackState.CancelOrder;
                            supOrder.IsToCancel = true;
                            result.Add(supOrder);
                        }
                    }

                    if (result.Count > 0)
                    {
                        // New and cancelled orders are saved together in one call, and its result
                        // becomes the return value.
                        return SavePurchaseShipment(result);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Any exception stops generation; because the save is the last step, nothing is
                // saved unless the exception comes from the save itself.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds header views for supplier orders and, through resultList, their product lines.
        /// Lines are merged per order and product, and numbered from 1 after sorting by OrderIndex.
        /// Product lines are built only when the DataSet has at least three tables.
        /// </summary>
        public List<View_OrderBasicInfo> GetOrderBasicInfoListByIds(Guid AffidataId,string orderIds,out List<View_OrderProductDetail> resultList)
        {
            resultList = new List<View_OrderProductDetail>();
            OrderDataBll orderBll = new OrderDataBll(_dbName);
            ReceiveAddressDataBll raBll = new ReceiveAddressDataBll(_dbName);
            OrderConnectDataBll ocBll = new OrderConnectDataBll(_dbName);
            int Counts = 0;
            string strWhere = "Release=1";
            if (!string.IsNullOrEmpty(orderIds))
            {
                // Splits the id text, strips spaces and quotes and keeps only tokens that parse as
                // long, so "12, '34',x" becomes "12,34".
                string safeIds = string.Join(",", orderIds.Split(',').Select(t => t.Trim(' ', '\'')).Where(t => { long id; return long.TryParse(t, out id); }));
                strWhere += string.Format(" AND Id IN ({0})", safeIds);
            }
            List<View_OrderBasicInfo> list = new List<View_OrderBasicInfo>();
            // Reads up to 10000 orders in a single page, so callers get all matching orders at
            // once.
            DataSet ds = supOrderDal.GetSupplierOrderList(AffidataId, strWhere, "", 10000, 1, out Counts);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow item in ds.Tables[0].Rows)
                {
                    View_OrderBasicInfo model = new View_OrderBasicInfo();
                    model.OrderId = Transform.TransInt64(item["Id"].ToString());
                    model.OrderNo = item["SupplierOrderNo"].ToString();
                    // A CreateTime equal to the SQL minimum time is shown as empty.
                    model.CreateTime = item["CreateTime"].Equals(TimeHelper.SqlMinTime) ? string.Empty : item["CreateTime"].ToString();
                    // Rounded to two places and formatted, then spelled out in Chinese currency
                    // words from that same rounded value.
                    model.NewSumPrice = (Transform.TransDecimalRound(item["NewSumPrice"].ToString(), 2)).ToString().FormatDecimalDigit();
                    model.NewSumPriceToChinese = RMBUtil.Convert(Transform.TransDecimal(model.NewSumPrice));
                    // Supplier orders have no separate original price here, so the old price
                    // mirrors the new one.
                    model.OldSumPrice = model.NewSumPrice;
                    model.OldSumPriceToChinese = model.NewSumPriceToChinese;
                    model.OrderRemark = item["Remark"].ToString();
                    model.Creater = item["Creater"].ToString();
                    model.PrductTotalQty = item["ProductCount"].ToString();
                    model.SpecialDiscountPrice = "0";
                    //订单状态
                    if (Transform.TransInt32(item["FeedbackState"]) == 3)
                    {
                        model.OrderStateStr = "已完成";
                    }
                    else
                    {
                        model.OrderStateStr = EnumData.GetEnumDescription((SupplierProductFeedbackState)Transform.TransInt32(item["FeedbackState"]));
                    }
                    //收款状态
                    if (Transform.TransInt32(item["PaymentState"]) == (int)PaymentState.Confirming)
                    {
                        model.PaymentStateStr = "待收款";
                    }
                    else if (Transform.TransInt32(item["PaymentState"]) == (int)PaymentState.PartPayment)
                    {
                        model.PaymentStateStr = "部分收款";
                    }
                    else if (Transform.TransInt32(item["PaymentState"]) == (int)PaymentState.SurePayment)
                    {
                        model.PaymentStateStr = "已收款";
                    }
                    else
                    {
                        model.PaymentStateStr = "";
                    }
                    // An estimated time equal to the SQL minimum time shows as "-", otherwise as a
                    // Chinese date.
                    model.EstimatedTime = item["EstimatedTime"].Equals(TimeHelper.SqlMinTime) ? "-" : Transform.TimeToString(Transform.TransDateTime(item["EstimatedTime"].ToString()), TimeTransCategory.ChineseDate);
                    model.PurchaseTypeStr = EnumData.GetEnumDescription((SupplierProductPurchaseState)item["PurchaseType"]);
                    model.SupplierName = item["SupplierName"].ToString();
                    model.SupplierLinkmanName = item["SupplierLinkmanName"].ToString();
                    model.SupplierLinkmanPhone = item["SupplierLinkmanPhone"].ToString();
                    model.OrderNOs = item["OrderNOs"].ToString().Trim(',');
                    model.ReceiveCustomerName = item["CustomerName"].ToString();
                    model.Consignee = item["ReceiveConsignee"].ToString();
                    model.ReceivePhone = item["ReceivePhone"].ToString();
                    model.ReceiveProvince = ConfigHelper.GetRegionName("province", item["ReceiveProvince"].ToString());
                    model.ReceiveCity = ConfigHelper.GetRegionName("city", item["ReceiveCity"].ToString());
                    model.ReceiveArea = ConfigHelper.GetRegionName("area", item["ReceiveArea"].ToString());
                    model.ReceiveAddress = item["ReceiveAddress"].ToString();
                    model.ReceiveCompleteAddress = Utility.GetCompleteAddress(item["ReceiveProvince"].ToString(), item["ReceiveCity"].ToString(), item["ReceiveArea"].ToString(), item["ReceiveAddress"].ToString());

                    // Sub-receiver fields come from the receive address of the first connected
                    // customer order; without a link, order or address they stay unset.
                    List<Model.OrderConnectData> conList = ocBll.GetConnectOrderList(model.OrderId);
                    if (conList != null && conList.Count > 0)
                    {
                        long orderId = conList[0].CustomerOrderId;
                        Model.OrderData orderItem = orderBll.GetModel(orderId);
                        if (orderItem != null)
                        {
                            Model.ReceiveAddressData raItem = raBll.GetModel(orderItem.ReceiveAddressId);
                            if (raItem != null)
                            {
                                model.SubConsignee = raItem.Consignee;
                                model.SubReceivePhone = raItem.Phone;
                                model.SubReceiveAddress = Utility.GetCompleteAddress(raItem.Province.ToString(), raItem.City.ToString(),raItem.Area.ToString(), raItem.Address);
                            }
                        }
                    }
                    list.Add(model);
                }
            }
            if (ds != null && ds.Tables.Count > 2)
            {
                // Each row of table 1 is a line of some supplier order, and its price, count and
                // sum are kept as formatted strings.
                foreach (DataRow ds_pro in ds.Tables[1].Rows)
                {
                    View_OrderProductDetail productModel = new View_OrderProductDetail();
                    productModel.OrderId = Transform.TransInt64(ds_pro["SupplierOrderId"].ToString());
                    productModel.ProductId = Transform.TransInt64(ds_pro["ProductId"].ToString());
                    productModel.UnitPrice = Round(ds_pro["Price"]);
                    productModel.OrderCount = Round(ds_pro["OrderCount"]);
                    // Sum comes from the already rounded price and count, for example 2.50 × 4.00
                    // = 10.00.
                    productModel.SumPrice = Round(decimal.Parse(productModel.UnitPrice) * decimal.Parse(productModel.OrderCount));
                    productModel.ProductRemark = ds_pro["Remark"].ToString();

                    View_OrderProductDetail pModel = resultList.FirstOrDefault(t => t.ProductId == productModel.ProductId && t.OrderId == productModel.OrderId);
                    // A repeated order and product adds its count to the earlier line, and the sum
                    // is recomputed from the first line's unit price. For example, counts 4 and 6
                    // at 2.50 give 10 and 25.00, and the remarks are joined with commas.
                    if (pModel != null)
                    {
                        pModel.OrderCount = (Transform.TransDecimal(pModel.OrderCount) + Transform.TransDecimal(productModel.OrderCount)).ToString();
                        pModel.SumPrice = Round(Transform.TransDecimal(pModel.UnitPrice) * Transform.TransDecimal(pModel.OrderCount));
                        pModel.ProductRemark = pModel.ProductRemark + "," + productModel.ProductRemark;
                    }
                    //业务单商品
                    else
                    {
                        // Product descriptions come from table 2 by ID; a line with no matching
                        // product is still added with its descriptive fields left unset.
                        DataRow[] row = ds.Tables[2].Select(string.Format("ID={0}", productModel.ProductId));
                        if (row.Length > 0)
                        {
                            DataRow item = row[0];
                            productModel.ProductCode = item["ProductCode"].ToString();
                            productModel.ProductOnlyName = item["Name"].ToString();
                            productModel.ProductSpec = item["SpecsName"].ToString();
                            // The spec is appended in 【】 brackets only when it is not empty.
                            productModel.ProductName = string.Format("{0}{1}", item["Name"], string.IsNullOrEmpty(productModel.ProductSpec) ? "" : "【" + productModel.ProductSpec + "】");
                            productModel.ModelNum = item["ModelNum"].ToString();
                            productModel.UnitName = item["UnitName"].ToString();
                            productModel.Barcode = item["Barcode"].ToString();
                            productModel.ProductCategory = item["CategoryName"].ToString();
                            productModel.ProductBrand = item["BrandName"].ToString();
                            productModel.ProductLabel = item["LabelName"].ToString();
                            productModel.SupplierName = list.Where(t => t.OrderId == productModel.OrderId).FirstOrDefault().SupplierName;
                        }
                        resultList.Add(productModel);
                    }
                }
                // Index is assigned after the sort, so numbering follows OrderIndex order and
                // starts at 1.
                resultList = resultList.OrderBy(o => o.OrderIndex).ToList();
                for (int i = 0; i < resultList.Count; i++)
                {
                    resultList[i].Index = 1 + i;
                }
            }
            return list;
        }
        /// <summary>
        /// Rounds any value to two decimal places through its string form, then formats it.
        /// </summary>
        private string Round(object val)
        {
            return Transform.TransDecimalRound(val.ToString(), 2).ToString().FormatDecimalDigit();
        }
        /// <summary>
        /// 检查并更新订单状态
        /// </summary>
        /// <param name="orderId">订单Id</param>
        /// <returns></returns>
        public bool CheckUpdateOrderState(long orderId)
        {
            // Stays false if an exception occurs before the Update call; otherwise it holds the
            // Update result.
            bool result = false;
            orderDal = new OrderDataDal(_dbName);
            supOrderDetailBll = new SupplierOrderDetail(_dbName);
            OutputDataBll outputBll = new OutputDataBll(_dbName);
            LogisticsDataBll logBll = new LogisticsDataBll(_dbName);
            Product_logistics_mid logMidBll = new Product_logistics_mid(_dbName);
            try
            {
                bool state = true;
                BraveRel.Model.SupplierOrder supOrderItem = GetModel(orderId);
                if (supOrderItem == null)
                {
                    // A missing supplier order counts as success and nothing is updated.
                    return true;
                }
                List<BraveRel.Model.SupplierOrderDetail> detailList = supOrderDetailBll.GetModelList(string.Format("SupplierOrderId={0}", orderId));
                // Output records are loaded for every customer order referenced by the supplier
                // order's detail lines.
                List<Model.OutputData> outputList = outputBll.GetModelList("OrderId IN (" + string.Join(",", detailList.Select(t => t.OrderId)) + ")");
                List<Model.LogisticsData> logList = logBll.GetModelList(string.Format("SupplierOrderId={0}", orderId));
                // Stock purchases are complete when no output record for a detail's order and
                // product is still marked as not fully output.
                if (supOrderItem.PurchaseType == (int)SupplierProductPurchaseState.Stock)
                {
                    foreach (BraveRel.Model.SupplierOrderDetail item in detailList)
                    {
                        if (outputList.Exists(t=> t.OrderId == item.OrderId && t.ProductId == item.ProductId && t.IsAllOutput==false))
                        {
                            state = false;
                            break;
                        }
                    }
                }
                else
                {
                    // Other purchase types need logistics records, and with none the order can
                    // only be partial.
                    if (logList.Count == 0)
                    {
                        state = false;
                    }
                    else
                    {
                        List<BraveRel.Model.Product_logistics_mid> logMidList = logMidBll.GetModelList("LogisticsId IN (" + string.Join(",", logList.Select(t => t.Id)) + ")");
                        foreach (BraveRel.Model.SupplierOrderDetail item in detailList)
                        {
                            // Shipped quantity per product is summed over all logistics of this
                            // supplier order and must reach the ordered count. For example, 6 + 4
                            // shipped against 10 ordered is complete, while 6 alone is partial.
                            if (logMidList.Where(t => t.ProductId == item.ProductId).Sum(t => t.OutputCount) < item.OrderCount)
                            {
                                state = false;
                                break;
                            }
                        }
                    }
                }
                if (state)
                {
                    // A complete order becomes Finish if any logistics record is in Receive state,
                    // otherwise FinishTotalStock; an incomplete one becomes PurchasePart.
                    if (logList.Count(t => t.State == (int)LogisticsState.Receive) > 0)
                        result = Update(string.Format("[FeedbackState]={0}", (int)SupplierProductFeedbackState.Finish), string.Format("[Id]={0}", orderId));
                    else
                        result = Update(string.Format("[FeedbackState]={0}", (int)SupplierProductFeedbackState.FinishTotalStock), string.Format("[Id]={0}", orderId));
                }
                else
                {
                    result = Update(string.Format("[FeedbackState]={0}", (int)SupplierProductFeedbackState.PurchasePart), string.Format("[Id]={0}", orderId));
                }

                // For stock purchases, each distinct customer order behind the details is then
                // re-checked, which runs after this order's own state has been written.
                if (supOrderItem.PurchaseType == (int)SupplierProductPurchaseState.Stock)
                {
                    foreach (var details in detailList.GroupBy(t => t.OrderId))
                    {
                        orderDal.CheckUpdateOrderState(details.Key, null);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// Produces one connect record per supplier order, with receiver data chosen by purchase
        /// type; exceptions are logged and the records built so far are returned.
        /// </summary>
        public List<Model.SupplierOrderConnectInfo> GetOrderConnectInfoList(Guid manufacturersId, List<BraveRel.Model.SupplierOrder> list, List<Model.OrderData> orderList)
        {
            CustomerDataBll customerBll = new CustomerDataBll(_dbName);
            CompanyDataBll companyBll = new CompanyDataBll(_dbName);
            ReceiveAddressDataBll raBll = new ReceiveAddressDataBll(_dbName);
            List<Model.SupplierOrderConnectInfo> result = new List<Model.SupplierOrderConnectInfo>();
            try
            {
                // The manufacturer's company record supplies the receiver for normal purchases; an
                // empty model is used when none is found.
                Model.CompanyData comItem = companyBll.GetModel(string.Format("[ManufacturersId]='{0}'", manufacturersId)) ?? new Model.CompanyData();
                List<Model.ReceiveAddressData> raList = raBll.GetModelList("Id IN (" + string.Join(",", list.Select(t => t.ReceiveAddressId)) + ")");
                List<Model.CustomerData> cusList = customerBll.GetModelList("Id IN ('" + string.Join("','", orderList.Select(t => t.CustomerId)) + "')");
                foreach (BraveRel.Model.SupplierOrder item in list)
                {
                    Model.SupplierOrderConnectInfo conItem = new Model.SupplierOrderConnectInfo();
                    conItem.Id = GetRandomId.CreateModelId();
                    conItem.SupplierOrderId = item.Id;
                    // Customer orders are matched by whether their IdStr occurs in the supplier
                    // order's OrderId text, and all matching order numbers are comma-joined.
                    conItem.ManuOrderNo = string.Join(",", orderList.Where(t => item.OrderId.Contains(t.IdStr)).Select(t => t.OrderNo));
                    conItem.Release = true;
                    // Normal purchases ship to the manufacturer's own company, and stock purchases
                    // to the supplier order's receive address and the customer of its first
                    // matching order. Other purchase types leave receiver fields unset.
                    if (item.PurchaseType == (int)SupplierProductPurchaseState.Normal)
                    {
                        conItem.CustomerName = comItem.Name;
                        conItem.ReceiveConsignee = comItem.Linkman;
                        conItem.ReceivePhone = comItem.Linkphone;
                        conItem.ReceiveTelephone = comItem.CompanyPhone;
                        conItem.ReceiveAddress = Utility.GetCompleteAddress(comItem.Province.ToString(), comItem.City.ToString(), comItem.Area.ToString(), comItem.Address);
                    }
                    else if (item.PurchaseType == (int)SupplierProductPurchaseState.Stock)
                    {
                        // Empty models stand in for a missing address, order or customer, so the
                        // field reads below do not hit null.
                        Model.ReceiveAddressData raItem = raList.FirstOrDefault(t => t.Id == item.ReceiveAddressId) ?? new Model.ReceiveAddressData();
                        Model.OrderData orderItem = orderList.FirstOrDefault(t => item.OrderId.Contains(t.IdStr)) ?? new Model.OrderData();
                        Model.CustomerData cusItem = cusList.FirstOrDefault(t => t.Id == orderItem.CustomerId) ?? new Model.CustomerData();
                        conItem.CustomerName = cusItem.CustomerName;
                        conItem.ReceiveConsignee = raItem.Consignee;
                        conItem.ReceivePhone = raItem.Phone;
                        conItem.ReceiveTelephone = raItem.Telephone;
                        conItem.ReceiveAddress = Utility.GetCompleteAddress(raItem.Province.ToString(), raItem.City.ToString(), raItem.Area.ToString(), raItem.Address);
                    }
                    result.Add(conItem);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// Builds the owner id list for attachments, starting from the supplier order's OrderId and
        /// adding the purchase shipment id when it is positive. For example, "1001" and shipment 55
        /// give "1001,55".
        /// </summary>
        public IList<Model.AttachmentData> GetSupplierOrderAttachment(BraveRel.Model.SupplierOrder supOrder)
        {
            string idStr = supOrder.OrderId;
            if (supOrder.PurchaseShipmentId > 0)
            {
                idStr += "," + supOrder.PurchaseShipmentId;
            }
            return DataTableHelper.DataTableToList<Model.AttachmentData>(supOrderDal.GetSupplierOrderAttachment(idStr));
        }
    }
}
