/*
 * Maps order-detail query results from OrderDetailDal into view and entity models for the business
 * layer. Each public method asks the data-access object for a DataTable and copies its rows into
 * model objects, or passes the call straight through. GetOrderDetailList also creates product and
 * order business objects for the configured database. It uses them to add spec text and a
 * partial-state marker to each row and to format multi-unit quantities and prices. Both
 * constructors set the database name and the data-access object, and every method relies on them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
namespace BraveRel.BLL
{
    /// <summary>
    /// 订单表
    /// </summary>		
    public class OrderDetailBll
    {
        #region
        /// <summary>
        /// 操作数据集
        /// </summary>
        private string _dbName;

        /// <summary>
        /// 操作产品类对象
        /// </summary>
        private ProductDataBll productBll;

        /// <summary>
        /// 操作数据访问类对象
        /// </summary>
        private OrderDetailDal dal;
        #endregion

        #region
        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderDetailBll()
        {
            // An empty database name selects the default database; the same value is later passed
            // to the product and order business objects.
            this._dbName = "";//默认数据库
            dal = new OrderDetailDal();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbName">操作数据集</param>
        public OrderDetailBll(string dbName)
        {
            // The same database name goes to the data-access object and, later, to the product and
            // order business objects, so all queries run against one database.
            this._dbName = dbName;//订单库
            dal = new OrderDetailDal(dbName);
        }
        #endregion

        #region 订单详细

        /// <summary>
        /// 订单视图
        /// </summary>
        /// <param name="orderIds">订单ID数组</param>
        /// <param name="manufacturersId">厂商ID</param>
        /// <param name="quarazoDataId">分销商ID</param>
        /// <param name="strWhere">查询条件</param>
        /// <returns>订单视图</returns>
        public List<View_OrderDetail> GetOrderDetailList(string orderIds, Guid manufacturersId, Guid quarazoDataId, string strWhere = "", int selectType = 0, bool isAcross = false)
        {
            // The productBll field is replaced on every call, so it always targets the current
            // _dbName. The row loop below uses it for spec lookups.
            productBll = new ProductDataBll(_dbName);
            OrderDataBll orderBll = new OrderDataBll(_dbName);
            List<View_OrderDetail> detailList = new List<View_OrderDetail>();
            DataTable table = new DataTable();

            // strWhere, selectType and isAcross are passed through unchanged; how they filter the
            // rows is decided by the data-access layer.
            table = dal.GetOrderDetailList(orderIds, manufacturersId, quarazoDataId, strWhere, selectType, isAcross);

            if (table != null && table.Rows.Count > 0)
            {
                // Every productId in the table goes into one comma-joined string, so all specs are
                // fetched in one query instead of one per row.
                string productIds = string.Join(",", table.AsEnumerable().Select(t => t.Field<long>("productId")));
                // The ids are wrapped in leading and trailing commas. For ids 5 and 7 the argument
                // becomes ",5,7,".
                IList<Model.ProductSpecData> proSpecModelList = productBll.GetProductSpecNameValueList("," + productIds.Trim(',') + ",");
                foreach (DataRow dr in table.Rows)
                {
                    // Each row is parsed inside its own try block. A row with a missing or
                    // unparsable value is passed to ExceptionHandler and left out of the result,
                    // and the loop moves on to the next row.
                    try
                    {
                        View_OrderDetail model = new View_OrderDetail();
                        model.OrderId = long.Parse(dr["orderId"].ToString());
                        model.ProductId = long.Parse(dr["productId"].ToString());
                        model.CustomerId = Guid.Parse(dr["CustomerId"].ToString());
                        model.isGift = bool.Parse(dr["isGift"].ToString());
                        model.OrderNo = dr["OrderNo"].ToString();
                        // A CreateTime equal to TimeHelper.SqlMinTime is treated as "no time" and
                        // shown as an empty string rather than the sentinel date.
                        model.CreateTime = dr["CreateTime"].Equals(TimeHelper.SqlMinTime) ? string.Empty : dr["CreateTime"].ToString();
                        model.CustomerName = dr["CustomerName"].ToString();
                        // StaffName and StaffCommissionerName are filled only when the query
                        // returned those columns, so the same mapping works for result sets
                        // without them.
                        if (table.Columns["StaffName"] != null)
                        {
                            model.StaffName = dr["StaffName"].ToString();
                        }
                        if (table.Columns["StaffCommissionerName"] != null)
                        {
                            model.StaffCommissionerName = dr["StaffCommissionerName"].ToString();
                        }
                        model.AreaName = dr["areaName"].ToString();
                        model.LinkmanName = dr["linkmanName"].ToString();
                        model.OrderStateStr = Utility.GetState(int.Parse(dr["OrderState"].ToString()));
                        // CheckPart is called once per row with the order id and state. When it
                        // returns true, "（部分）" is appended to the state text.
                        model.OrderStateStr += orderBll.CheckPart(model.OrderId, Transform.TransInt32(dr["OrderState"].ToString())) ? "（部分）" : "";
                        model.OrderPurchaseStateStr = Utility.GetOrderPurchaseState(int.Parse(dr["OrderPurchaseState"].ToString()));
                        model.OrderSumPrice = decimal.Parse(dr["OldSumPrice"].ToString());
                        model.PaymentStateStr = Utility.GetPaymentState(int.Parse(dr["PaymentState"].ToString()));
                        model.ReceiveTime = dr["ReceiveTime"].Equals(TimeHelper.SqlMinTime) ? string.Empty : dr["ReceiveTime"].ToString();
                        model.Consignee = dr["consignee"].ToString();
                        model.Phone = dr["phone"].ToString();
                        // The address is built by joining the names looked up for the province,
                        // city and area codes, followed by the free-text address, with no
                        // separator.
                        model.Address = string.Format("{0}{1}{2}{3}", ConfigHelper.GetRegionName("province", dr["province"].ToString()), ConfigHelper.GetRegionName("city", dr["city"].ToString()), ConfigHelper.GetRegionName("area", dr["area"].ToString()), dr["address"].ToString());
                        if (table.Columns.Contains("ReceiveCustomerName"))
                        {
                            model.ReceiveCustomerName = dr["ReceiveCustomerName"].ToString();//收货门店客户的门店名
                        }
                        
                        model.OrderRemark = dr["OrderRemark"].ToString();
                        //订单详情
                        model.ProductCode = dr["ProductCode"].ToString();
                        string sProductName = dr["ProductName"].ToString();
                        // The gift marker goes on the local name before the spec text is added, so
                        // the spec text follows it in ProductName.
                        if (model.isGift)
                        {
                            sProductName += "（赠品）";
                        }
                        // If no spec was returned for this product, an empty ProductSpecData is
                        // used, so ConnectionProSpec and SpecNameValue still get an object.
                        var proSpecModel = proSpecModelList.FirstOrDefault(t => t.ProductId == model.ProductId) ?? new Model.ProductSpecData();
                        // The row's CustomSpecs value is passed to ConnectionProSpec, which sets
                        // the SpecNameValue read on the next line.
                        productBll.ConnectionProSpec(proSpecModel, dr["CustomSpecs"].ToString());//产品规格
                        model.ProductName = string.Format("{0}{1}", sProductName, proSpecModel.SpecNameValue);
                        model.ModelNum = dr["ModelNum"].ToString();
                        model.ProductCategory = dr["ProductCategory"].ToString();
                        model.ProductBrand = dr["ProductBrand"].ToString();
                        model.ProductLabel = dr["ProductLabel"].ToString();
                        model.UnitPrice = decimal.Parse(dr["UnitPrice"].ToString());
                        model.OrderCount = decimal.Parse(dr["orderCount"].ToString());
                        model.UnitName = dr["UnitName"].ToString();
                        // The subtotal is computed here from the base-unit count and price, before
                        // either is changed below. With orderCount 12 and UnitPrice 2 it is 24.
                        model.SubtotalPrice = model.OrderCount * model.UnitPrice;
                        model.ProductRemark = dr["ProductRemark"].ToString();
                        model.OldSumPrice = decimal.Parse(dr["OldSumPrice"].ToString());
                        model.PrivilegePrice = decimal.Parse(dr["PrivilegePrice"].ToString());
                        model.NewSumPrice = decimal.Parse(dr["NewSumPrice"].ToString());
                        model.OrderIndex = int.Parse(dr["OrderIndex"].ToString());
                        // An empty CostPrice or MarketPrice becomes 0 so that decimal.Parse does
                        // not throw and drop the row.
                        model.CostPrice = decimal.Parse(dr["CostPrice"].ToString().IsNullOrEmpty() ? "0" : dr["CostPrice"].ToString());
                        model.MarketPrice = decimal.Parse(dr["MarketPrice"].ToString().IsNullOrEmpty() ? "0" : dr["MarketPrice"].ToString());
                        model.CouponPrice = decimal.Parse(dr["CouponPrice"].ToString());
                        string orderSource = dr["OrderSource"].ToString();
                        // An empty OrderSource gives an empty label; otherwise the numeric code is
                        // turned into text by Utility.GetOrderSource.
                        model.OrderSource = string.IsNullOrEmpty(orderSource) ? string.Empty : Utility.GetOrderSource(int.Parse(orderSource));
                        model.SpecialDiscountPrice = decimal.Parse(dr["SpecialPrice"].ToString());
                        model.SpecialCause = dr["SpecialCause"].ToString();
                        string unitName = dr["M_UnitName"].ToString();

                        // A non-empty M_UnitName marks a product ordered in a larger unit, for
                        // which the display unit and count are swapped to that unit.
                        if (!string.IsNullOrEmpty(unitName))
                        {
                            model.Conversion = Round(dr["Conversion"].ToString());
                            if (Transform.TransDecimal(dr["Conversion"].ToString()) > 1)
                            {
                                // With a conversion above 1 the label carries the ratio. For
                                // example, unit "box", conversion 6 and base unit "bottle" give
                                // "box(" + Conversion + "bottle)", where Conversion is the rounded
                                // text.
                                model.M_UnitName = string.Format("{0}({1}{2})", unitName, model.Conversion, model.UnitName);
                            }
                            else
                            {
                                model.M_UnitName = unitName;
                            }
                            model.UnitCount = decimal.Parse(dr["UnitCount"].ToString());
                            // UnitName is overwritten only after the label above has used the base
                            // unit name.
                            model.UnitName = model.M_UnitName;
                            // Gift lines keep their base-unit count. Other lines show UnitCount,
                            // so 12 bottles at conversion 6 display as 2.
                            if (!model.isGift)
                            {
                                model.OrderCount = model.UnitCount;//有多单位的非赠品产品
                            }
                        }
                        //大包装价格导入
                        decimal conversion = Transform.TransDecimal(dr["Conversion"].ToString());
                        if (conversion > 1)
                        {
                            model.UnitPrice = model.UnitPrice.TransDecimal() * conversion;
                            model.MarketPrice = model.MarketPrice.TransDecimal() * conversion;
                            model.CostPrice = model.CostPrice.TransDecimal() * conversion;
                        }
                        // AgencyName and OrderLevel are optional columns and are read only when
                        // the query returned them.
                        if (table.Columns.Contains("AgencyName"))
                        {
                            model.AgencyName = dr["AgencyName"].ToString();
                        }
                        if (table.Columns.Contains("OrderLevel"))
                        {
                            model.OrderLevel = dr["OrderLevel"].ToString().TransInt32();
                        }
                        detailList.Add(model);
                    }
                    catch (Exception ee)
                    {
                        // The failing row is reported and skipped, so the returned list can have
                        // fewer items than the table has rows.
                        ExceptionHandler.HandleException(ee);
                    }
                }
            }

            // The list is empty when the query returned null or no rows.
            return detailList;
        }

        /// <summary>
        /// 订单详细列表
        /// </summary>
        /// <param name="wheresql">查询条件</param>
        /// <returns>订单详细列表</returns>
        public IList<BraveRel.Model.Order_product_mid> GetOrderDetailList(string wheresql)
        {
            // Maps raw order-product rows. Each column is read only if it exists, and the Trans*
            // helpers supply defaults (0 for ids) for values they cannot convert.
            IList<BraveRel.Model.Order_product_mid> list = new List<BraveRel.Model.Order_product_mid>();
            try
            {
                BraveRel.Model.Order_product_mid model;
                DataTable table = dal.GetList(wheresql);
                if (table != null && table.Rows.Count > 0)
                {
                    foreach (DataRow dr in table.Rows)
                    {
                        model = new BraveRel.Model.Order_product_mid();

                        // Checking every column lets callers pass a query that selects only some
                        // fields; fields that were not selected keep their model defaults.
                        if (table.Columns["id"] != null)
                        {
                            model.Id = dr["id"].ToString().TransInt64(0);
                        }

                        if (table.Columns["orderId"] != null)
                        {
                            model.OrderId = dr["orderId"].ToString().TransInt64(0);
                        }

                        if (table.Columns["productId"] != null)
                        {
                            model.ProductId = dr["productId"].ToString().TransInt64(0);
                        }

                        if (table.Columns["price"] != null)
                        {
                            model.Price = dr["price"].ToString().TransDecimal();
                        }

                        if (table.Columns["orderCount"] != null)
                        {
                            model.OrderCount = dr["orderCount"].ToString().TransDecimal();
                        }

                        if (table.Columns["remark"] != null)
                        {
                            model.Remark = dr["remark"].ToString();
                        }

                        if (table.Columns["isGift"] != null)
                        {
                            model.IsGift = dr["isGift"].ToString().TransBool();
                        }

                        if (table.Columns["release"] != null)
                        {
                            model.Release = dr["release"].ToString().TransBool();
                        }

                        if (table.Columns["OrderIndex"] != null)
                        {
                            model.OrderIndex = dr["OrderIndex"].ToString().TransInt32();
                        }

                        if (table.Columns["OldPrice"] != null)
                        {
                            model.OldPrice = dr["OldPrice"].ToString().TransDecimal();
                        }

                        if (table.Columns["UnitId"] != null)
                        {
                            model.UnitId = dr["UnitId"].ToString().TransInt64(0);
                        }

                        if (table.Columns["UnitCount"] != null)
                        {
                            model.UnitCount = dr["UnitCount"].ToString().TransDecimal();
                        }
                        if (table.Columns["Conversion"] != null)
                        {
                            model.Conversion = dr["Conversion"].ToString().TransDecimal();
                        }
                        if (table.Columns["SalesPresellId"] != null)
                        {
                            model.SalesPresellId = dr["SalesPresellId"].ToString().TransInt64(0);
                        }
                        if (table.Columns["ActivityTpye"] != null)
                        {
                            model.ActivityTpye = dr["ActivityTpye"].ToString().TransInt32(0);
                        }
                        // If any exception is thrown, the empty catch ends the loop and the rows
                        // mapped so far are returned without a report.
                        list.Add(model);
                    }
                }
            }
            catch
            {
            }
            return list;
        }

        /// <summary>
        /// 根据订单ID，获取订单产品列表
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IList<Model.ProductData> GetOrderDetailProductList(long orderId)
        {
            // Returns an empty list, never null, when the table is null or empty. Otherwise
            // DataTableToList maps the columns onto ProductData.
            IList<Model.ProductData> proList = new List<Model.ProductData>();
            DataTable table = dal.GetOrderDetailProductList(orderId);
            if (table != null && table.Rows.Count > 0)
            {
                proList = table.DataTableToList<Model.ProductData>();
            }
            return proList;
        }

        /// <summary>
        /// 根据订单ID，获取订单产品规格
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IList<Model.ProductSpecData> GetOrderDetailProSpecList(long orderId)
        {
            // Same pattern as the product list: an empty list when there are no rows, otherwise a
            // DataTableToList mapping to ProductSpecData.
            IList<Model.ProductSpecData> proSpecList = new List<Model.ProductSpecData>();
            DataTable table = dal.GetOrderDetailProSpecList(orderId);
            if (table != null && table.Rows.Count > 0)
            {
                proSpecList = table.DataTableToList<Model.ProductSpecData>();
            }
            return proSpecList;
        }

        /// <summary>
        /// 获取订单产品
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <param name="productId">产品ID</param>
        /// <returns>订单产品实体</returns>
        public BraveRel.Model.Order_product_mid GetOrderProcductByView(Guid manufacturersId, Guid affidataId, long orderId, long productId)
        {
            BraveRel.Model.Order_product_mid model = new BraveRel.Model.Order_product_mid();
            // The order id is passed as a string, and the remaining data-access filters get empty
            // strings and 0.
            DataTable dt = dal.GetOrderProcductByView(manufacturersId, affidataId, orderId.ToString(), productId, "", "", 0);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first matching row is used. When nothing matches, the caller gets a new
                // model with default values instead of null.
                model = dt.Rows[0].DataRowToModel<BraveRel.Model.Order_product_mid>();
            }
            return model;
        }

        /// <summary>
        /// 获取特价数量
        /// </summary>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="affidataId">分销商ID</param>
        /// <param name="orderId">门店订单ID</param>
        /// <param name="salespresellId">预售活动ID</param>
        /// <param name="customerId">客户ID</param>
        /// <returns>特价数量</returns>
        public decimal GetSalespresellProductCount(Guid manufacturersId, Guid affidataId, long orderId, long salespresellId, Guid customerId)
        {
            // Forwards the call and passes null for the data-access method's last argument.
            return dal.GetSalespresellProductCount(manufacturersId, affidataId, orderId, salespresellId, customerId, null);
        }


        #endregion

        /// <summary>
        /// 保留小数
        /// </summary>
        /// <param name="val">值</param>
        /// <returns>保留小数后的值</returns>
        private string Round(object val)
        {
            // Rounds the value's text to two decimal places with TransDecimalRound, then formats
            // the result with FormatDecimalDigit. The result is text, which the callers put into
            // string fields.
            return Transform.TransDecimalRound(val.ToString(), 2).ToString().FormatDecimalDigit();
        }
    }
}
