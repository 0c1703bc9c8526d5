/*
 * Reads order-product rows through OrderProductDetailDal and turns them into display models and
 * price strings. One listing maps stock and unit fields for an order, and another builds a sorted,
 * numbered product list. That list has spec text, counts converted to larger units and prices
 * scaled by the unit conversion. The constructors choose the database for the data-access object.
 * GetOrderProductDetailList(Guid, …) also creates a product business object for that database on
 * each call. Numeric display values are rounded by the private Round helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;


namespace BraveRel.BLL
{
    /// <summary>
    /// 订单产品表
    /// </summary>
    public class OrderProductDetailBll
    {
        #region 私有变量

        /// <summary>
        /// 数据库路径 
        /// </summary>
        private string _dbName;

        /// <summary>
        /// Replaced on every call to the view-based GetOrderProductDetailList using _dbName, and
        /// used there for spec lookups.
        /// </summary>
        private ProductDataBll productBll;

        /// <summary>
        /// 访问数据类 OrderProductDetailDAL
        /// </summary>
        private OrderProductDetailDal dal;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderProductDetailBll()
        {
            // An empty name selects the default database; it is kept for the product business
            // object created later.
            this._dbName = ""; //默认数据库
            dal = new OrderProductDetailDal();
        }


        /// <summary>
        /// 构造函数 带数据库参数 的构造函数
        /// </summary>
        /// <param name="dbName">数据库名</param>
        public OrderProductDetailBll(string dbName)
        {
            this._dbName = dbName; //数据库
            dal = new OrderProductDetailDal(dbName);
        }

        #endregion

        /// <summary>
        /// 得到 订单产品表 
        /// </summary>
        public List<View_Order_product_mid> GetOrderProductDetailList(string roomId, string customerId, string orderId,bool isShowStock)
        {
            // The query runs outside the try block, so only mapping errors are caught and reported
            // below.
            DataTable table = dal.GetOrderProductDetailList(roomId, customerId, orderId, isShowStock);
            try
            {
                if (table != null && table.Rows.Count > 0)
                {
                    List<View_Order_product_mid> objList = new List<View_Order_product_mid>();
                    foreach (DataRow dr in table.Rows)
                    {
                        objList.Add(new View_Order_product_mid()
                        {
                            Name = dr["Name"].ToString(),
                            Barcode = dr["Barcode"].ToString(),
                            ProductCode=dr["ProductCode"].ToString(),
                            ModelNum = dr["ModelNum"].ToString(),
                            ImgName = dr["ImgName"].ToString(),
                            Conversion1 = dr["Conversion1"].ToString().TransDecimal(),
                            Conversion2 = dr["Conversion2"].ToString().TransDecimal(),
                            Unit1Id = dr["Unit1Id"].ToString().TransInt64(),
                            Unit1Name = dr["Unit1Name"].ToString(),
                            Unit2Id = dr["Unit2Id"].ToString().TransInt64(),
                            Unit2Name = dr["Unit2Name"].ToString(),
                            UnitId = dr["UnitId"].ToString().TransInt64(),
                            UnitName = dr["UnitName"].ToString(),
                            BrandName = dr["BrandName"].ToString(),
                            PackMinVolme = dr["PackMinVolme"].ToString().TransDecimal(),
                            StockQty = dr["StockQty"].ToString().TransDecimal(),
                            OrderId = dr["OrderId"].ToString().TransInt64(),
                            ProductId = dr["ProductId"].ToString().TransInt64(),
                            OrderUnitId = dr["OrderUnitId"].ToString().TransInt64(),
                            OrderConversion = dr["OrderConversion"].ToString().TransDecimal(),
                            Description = dr["Description"].ToString(),
                            FactQty = dr["FactQty"].ToString().TransDecimal(),
                            OrderCount = dr["OrderCount"].ToString().TransDecimal(),
                            IsGift = dr["IsGift"].ToString().TransBool(),
                            OrderUnitName = dr["OrderUnitName"].ToString(),
                            ProductCustomerId = dr["CustomerId"].ToString().TransGuid(),
                            ManufacturersId = dr["ManufacturersId"].ToString().TransGuid(),
                            SupplierId = dr["SupplierId"].ToString().TransGuid(),
                            IsFromSupply = dr["IsFromSupply"].ToString().TransBool(),
                        });
                    }
                    // A list is returned only when at least one row exists.
                    return objList;
                }
            }
            catch (Exception ee)
            {
                ExceptionHandler.HandleException(ee);
            }
            // Returns null, not an empty list, when there are no rows or when mapping threw, so
            // callers must check for null.
            return null;
        }

        /// <summary>
        /// 根据订单Ids，产品Id,获取原始单价。
        /// </summary>
        /// <param name="OrderIds">订单Id序列（1,2,3形式）</param>
        /// <param name="ProductId">产品Id</param>
        /// <returns></returns>
        public string GetOriginalProductPrice(string OrderIds, long ProductId)
        {
            // An empty id list returns "-" without querying.
            if (string.IsNullOrEmpty(OrderIds))
            {
                return "-";
            }
            string returnStr = string.Empty;
            DataTable dt = dal.GetOriginalProductPrice(OrderIds, ProductId);
            // If the data-access call returned no table, the result is "-". A table with no rows
            // gives an empty string instead.
            if (dt != null && dt.Rows != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string price = dr["OrderPrice"].ToString();
                    string UnitName = dr["UnitName"].ToString();
                    // The price is formatted and given its unit only when a unit name exists. For
                    // rows (3.5, "box") and (2, ""), the result is the formatted 3.5 + "/box|2".
                    string ret = UnitName.IsNullOrEmpty() ? price : price.FormatDecimalDigit() + "/" + UnitName;
                    returnStr += returnStr.IsNullOrEmpty() ? ret : "|" + ret;
                }
            }
            else
            {
                returnStr = "-";
            }
            return returnStr;
        }

        /// <summary>
        /// 通过视图查询订单产品详情
        /// </summary>
        /// <param name="manufacturersId">厂商ID</param>
        /// <param name="quarazoDataId">分销商ID</param>
        /// <param name="orderId">订单ID</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="orderBy">排序条件</param>
        /// <returns>订单产品详情</returns>
        public List<View_OrderProductDetail> GetOrderProductDetailList(Guid manufacturersId, Guid quarazoDataId, long orderId, string strWhere, string orderBy)
        {
            // Created fresh with the current database name so the spec lookups below hit the same
            // database as the order query.
            productBll = new ProductDataBll(_dbName);
            List<View_OrderProductDetail> proList = new List<View_OrderProductDetail>();
            DataTable table = dal.GetOrderProductDetailList(manufacturersId, quarazoDataId, orderId, strWhere, orderBy);
            // Only null is checked here, so an empty table still builds the id string. It becomes
            // ",," and is sent to the spec lookup.
            if (table != null)
            {
                string productIds = string.Join(",", table.AsEnumerable().Select(t => t.Field<long>("productId")));
                IList<Model.ProductSpecData> proSpecModelList = productBll.GetProductSpecNameValueList("," + productIds.Trim(',') + ",");
                if (table != null && table.Rows.Count > 0)
                {
                    foreach (DataRow dr in table.Rows)
                    {
                        View_OrderProductDetail model = new View_OrderProductDetail();
                        model.OrderId = long.Parse(dr["OrderId"].ToString());
                        model.ProductId = long.Parse(dr["ProductId"].ToString());
                        // UnitPrice starts equal to BasicUnitPrice and may be scaled further down,
                        // while BasicUnitPrice keeps the base-unit value.
                        model.UnitPrice = Round(dr["UnitPrice"]);//非赠品产品的订单价格
                        model.BasicUnitPrice = Round(dr["UnitPrice"]);
                        model.BasicUnitCount = Round(dr["OrderCount"]);//非赠品产品的订单数量
                        // The sum is computed from the already rounded base price and count
                        // strings, before any conversion scaling.
                        model.SumPrice = Round(decimal.Parse(model.BasicUnitPrice) * decimal.Parse(model.BasicUnitCount));
                        model.ProductRemark = dr["ProductRemark"].ToString();
                        bool isGift = bool.Parse(dr["IsGift"].ToString());//回填赠品标识
                        model.IsGift = isGift ? "赠品" : string.Empty;
                        model.ProductCode = dr["ProductCode"].ToString();
                        model.ProductCustomerId = dr["ProductCustomerId"].ToString().TransGuid();
                        model.ImgName = dr["ImgName"].ToString();
                        model.ProductOnlyName = dr["ProductName"].ToString();
                        string sProductName = dr["ProductName"].ToString();
                        if (isGift)
                        {
                            sProductName += "（赠品）";
                        }

                        // Falls back to an empty spec model when no spec row matches, so
                        // ProductName and ProductSpec still get a value.
                        var proSpecModel = proSpecModelList.FirstOrDefault(t => t.ProductId == model.ProductId) ?? new Model.ProductSpecData();
                        productBll.ConnectionProSpec(proSpecModel, dr["CustomSpecs"].ToString());//产品规格
                        model.ProductName = string.Format("{0}{1}", sProductName, proSpecModel.SpecNameValue);
                        model.ProductSpec = proSpecModel.SpecNameValue;
                        model.ModelNum = dr["ModelNum"].ToString();
                        model.BasicUnitName = dr["UnitName"].ToString();
                        model.OldPrice = Round(dr["OldPrice"]);
                        model.MarketPrice = Round(dr["MarketPrice"].ToString().IsNullOrEmpty() ? "0" : dr["MarketPrice"]);
                        model.CostPrice = Round(dr["CostPrice"].ToString().IsNullOrEmpty() ? "0" : dr["CostPrice"]);
                        model.Barcode = dr["Barcode"].ToString();
                        model.ProductCategory = dr["ProductCategory"].ToString();    //产品分类
                        model.ProductBrand = dr["ProductBrand"].ToString();          //产品品牌
                        model.ProductLabel = dr["ProductLabel"].ToString();          //产品标签
                        model.ProductLabel = dr["ProductLabel"].ToString();          //产品标签
                        model.Conversion1 = dr["Conversion1"].ToString();
                        model.UnitNameM = dr["M_UnitName"].ToString();
                        try
                        {
                            // OrderCountM is the number of large units needed, rounded up. With
                            // OrderCount 13 and Conversion1 6, 13/6 ≈ 2.17 becomes 3.
                            decimal count = Transform.TransDecimal(dr["OrderCount"].ToString());
                            decimal conversion1 = Transform.TransDecimal(dr["Conversion1"].ToString());
                            // A zero Conversion1 skips the division and avoids
                            // DivideByZeroException; the base count is just rounded up instead.
                            if (conversion1 != 0)
                            {
                                model.OrderCountM = Round(Math.Ceiling(count / conversion1));
                            }
                            else
                            {
                                model.OrderCountM = Round(Math.Ceiling(Transform.TransDecimal(dr["OrderCount"].ToString())));
                            }
                        }
                        catch (Exception ee)
                        {
                            ExceptionHandler.HandleException(ee);
                        }
                        string unitName = dr["M_UnitName"].ToString();
                        // For products with a larger unit, the label includes the ratio when
                        // Conversion is above 1. The displayed count then comes from M_UnitCount
                        // instead of the base count.
                        if (!string.IsNullOrEmpty(unitName))
                        {
                            model.Conversion = Round(dr["Conversion"].ToString());
                            if (Transform.TransDecimal(dr["Conversion"].ToString()) > 1)
                            {
                                model.M_UnitName = string.Format("{0}({1}{2})", unitName, model.Conversion, model.BasicUnitName);
                            }
                            else
                            {
                                model.M_UnitName = unitName;
                            }
                            model.UnitName = model.M_UnitName;
                            model.OrderCount = Round(dr["M_UnitCount"].ToString());//有多单位的非赠品产品
                            // When Conversion is above 1, OrderCountM is recomputed from
                            // M_UnitCount and replaces the value set in the try block above.
                            if (Transform.TransDecimal(dr["Conversion"].ToString()) > 1)
                            {
                                model.OrderCountM = Round(Math.Ceiling(Transform.TransDecimal(dr["M_UnitCount"].ToString())));
                            }
                        }
                        else
                        {
                            // Without a larger unit, the display unit and count are the base ones.
                            model.UnitName = model.BasicUnitName;
                            model.OrderCount = model.BasicUnitCount;
                        }
                        
                        //大包装价格导入
                        decimal conversion = Transform.TransDecimal(dr["Conversion"].ToString());
                        // Runs whenever Conversion is above 1. It scales the four prices from
                        // base-unit to large-unit values: a 2.00 unit price with conversion 6
                        // becomes 12.00, while SumPrice stays unchanged.
                        if (conversion > 1)
                        {
                            model.UnitPrice = Round(Transform.TransDecimal(model.UnitPrice) * conversion);
                            model.OldPrice = Round(Transform.TransDecimal(model.OldPrice) * conversion);
                            model.MarketPrice = Round(Transform.TransDecimal(model.MarketPrice) * conversion);
                            model.CostPrice = Round(Transform.TransDecimal(model.CostPrice) * conversion);
                        }
                        // Supplier fields are optional columns and are read only when present.
                        if (table.Columns.Contains("SupplierName"))
                        {
                            model.SupplierName = dr["SupplierName"].ToString();
                        }
                        if (table.Columns.Contains("IsFromSupply"))
                        {
                            model.IsFromSupply = dr["IsFromSupply"].ToString().TransBool();
                        }
                        if (table.Columns.Contains("SupplierId"))
                        {
                            model.SupplierId = dr["SupplierId"].ToString().TransGuid();
                        }
                        proList.Add(model);
                    }
                    // The list is sorted by OrderIndex first, then numbered, so Index is a 1-based
                    // position in that order.
                    proList = proList.OrderBy(o => o.OrderIndex).ToList();
                    for (int i = 0; i < proList.Count; i++)
                    {
                        proList[i].Index = 1 + i;
                    }
                }
            }
            return proList;
        }

        /// <summary>
        /// 保留小数
        /// </summary>
        /// <param name="val">值</param>
        /// <returns>保留小数后的值</returns>
        private string Round(object val)
        {
            return Transform.TransDecimalRound(val.ToString(), 2).ToString().FormatDecimalDigit();
        }

        /// <summary>
        /// (多条件查询)
        /// </summary>
        /// <param name="strWhere">查询条件字符串</param>
        /// <returns></returns>
        public IList<BraveRel.Model.Order_product_mid> GetModelList(string strWhere)
        {
            // Returns an empty list instead of null when nothing matches.
            DataTable dt = dal.GetModelList(strWhere);
            if (null != dt && dt.Rows.Count > 0)
            {
                return dt.DataTableToList<BraveRel.Model.Order_product_mid>();
            }
            return new List<BraveRel.Model.Order_product_mid>();
        }

        /// <summary>
        /// （多条件查询）
        /// </summary>
        /// <param name="strSql">查询条件字符串</param>
        /// <returns></returns>
        public IList<BraveRel.Model.Order_product_mid> GetModelListBySQL(string strSql)
        {
            // strSql is passed as a whole query to dal.Query, and only the first table of the
            // result is mapped.
            return dal.Query(strSql).Tables[0].DataTableToList<BraveRel.Model.Order_product_mid>();
        }

    }
}
