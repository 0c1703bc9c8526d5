/*
 * Reads chart and report data for orders, supplier orders, customers, products, returns, sales
 * profit and promotions from SQL Server, and returns it as model lists, DataTables or DataSets.
 * One group of methods pastes a caller-built WHERE fragment into inline SELECT text and runs it
 * through the inherited Query or GetSingle helpers. Those methods then map the rows to models,
 * either field by field or through DataTableHelper.DataTableToList. A second group fills
 * SqlParameter arrays, calls named stored procedures, and reads paging counts, totals or error
 * text back from output parameters or from a second result set. The sales-profit methods share
 * RunProcedure_SalesProfitTotal, which opens its own connection, and GetSaleProfitList, which
 * turns the first result table into ProductSaleProfitChart rows. ChartDal declares no fields, so
 * its methods do not depend on being called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
namespace BraveRel.DAL
{
    /// <summary>
    /// Builds on BaseDal, using its Query, GetSingle, RunProcedureOutDataSet, BuildQueryCommand and
    /// ConnectionString members; every public method here runs one SELECT or one stored procedure
    /// per call.
    /// </summary>
    public class ChartDal : BaseDal
    {
        /// <summary>
        /// The parameterless constructor passes null as the database key to BaseDal; the other
        /// forwards the caller's key unchanged.
        /// </summary>
        public ChartDal() : base(null) { }
        public ChartDal(string dbkey) : base(dbkey) { }

        /// <summary>
        /// Returns one OrderData per View_Order row matching the caller's condition, newest
        /// CreateTime first. wheres is pasted into the WHERE clause as is, so it must be a complete
        /// SQL condition; an empty string leaves a bare WHERE and produces invalid SQL.
        /// </summary>
        public List<Model.OrderData> GetOrderChart(string wheres)
        {
            // The list is created up front, so the method returns an empty list rather than null
            // when nothing matches.
            List<Model.OrderData> list = new List<Model.OrderData>();
            // Because the text is built with string.Format, any literal brace added to this
            // statement would need doubling; {0} is the only placeholder. Columns are spelled in
            // lower case here but read below as NewSumPrice, CreateTime and so on, which works
            // because DataRow lookup by column name ignores case when no two columns differ only
            // in case.
            string strSql = string.Format("SELECT [newSumPrice],[createTime],[customerId],[orderState],[paymentState],[DistributionCommissionGrantId],StaffId FROM [View_Order] WHERE {0} ORDER BY [CreateTime] DESC", wheres);
            // Only the first result table is used, and this method has no try/catch, so any
            // exception thrown by Query or by the parsing below reaches the caller.
            DataTable dt = Query(strSql).Tables[0];
            int tempCount = dt.Rows.Count;
            Model.OrderData model;
            // With zero rows the loop never runs and the empty list from the top is returned.
            if (tempCount > 0)
            {
                for (int i = 0; i < tempCount; i++)
                {
                    model = new Model.OrderData();
                    #region 读取?据?
                    // A NULL column comes back as DBNull, whose ToString is the empty string, so
                    // each of these checks leaves the model property at its default for NULLs. A
                    // non-empty value that does not parse throws FormatException and ends the
                    // whole call.
                    if (dt.Rows[i]["NewSumPrice"].ToString() != "")
                    {
                        model.NewSumPrice = decimal.Parse(dt.Rows[i]["NewSumPrice"].ToString());
                    }
                    if (dt.Rows[i]["CreateTime"].ToString() != "")
                    {
                        // The stored DateTime is turned into text and parsed back with the current
                        // culture both ways, so it round-trips within one thread. The default text
                        // form has no fractions of a second, so 10:15:30.750 comes back as
                        // 10:15:30.
                        model.CreateTime = DateTime.Parse(dt.Rows[i]["CreateTime"].ToString());
                    }
                    if (dt.Rows[i]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[i]["CustomerId"].ToString());
                    }
                    if (dt.Rows[i]["OrderState"].ToString() != "")
                    {
                        model.OrderState = int.Parse(dt.Rows[i]["OrderState"].ToString());
                    }
                    if (dt.Rows[i]["PaymentState"].ToString() != "")
                    {
                        model.PaymentState = int.Parse(dt.Rows[i]["PaymentState"].ToString());
                    }
                    if (dt.Rows[i]["DistributionCommissionGrantId"].ToString() != "")
                    {
                        // This field goes through Transform.TransInt64, while the other numeric
                        // fields in this loop use the framework Parse methods, which throw on bad
                        // text.
                        model.DistributionCommissionGrantId = Transform.TransInt64(dt.Rows[i]["DistributionCommissionGrantId"].ToString());
                    }
                    if (dt.Rows[i]["StaffId"].ToString() != "")
                    {
                        // StaffId is read from the view alongside the order fields, so callers can
                        // group the returned orders by staff member.
                        model.StaffId = Guid.Parse(dt.Rows[i]["StaffId"].ToString());
                    }
                    #endregion
                    // Rows are appended in the query's CreateTime DESC order, so list index 0 is
                    // the newest order.
                    list.Add(model);
                }
            }
            return list;
        }

        /// <summary>
        /// Reads supplier orders matching wheres in ascending CreateTime order, oldest first, which
        /// is the reverse of GetOrderChart. Any exception is passed to
        /// ExceptionHandler.HandleException and the list is still returned, empty whenever the
        /// failure happened before the mapping line, so callers cannot tell a failure from a period
        /// with no orders.
        /// </summary>
        public List<Model.SupplierOrder> GetSupplierOrderChart(string wheres)
        {
            List<Model.SupplierOrder> list = new List<Model.SupplierOrder>();
            try
            {
                // Only NewSumPrice, FeedbackState, CreateTime and SupplierId are selected, so
                // every other SupplierOrder property stays at its default after mapping.
                string strSql = string.Format(@"SELECT NewSumPrice,FeedbackState,CreateTime,SupplierId FROM SupplierOrder WHERE {0} ORDER BY [CreateTime]", wheres);
                DataTable dt = Query(strSql).Tables[0];
                // Mapping is skipped for zero rows, keeping the empty list created above.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // DataTableHelper.DataTableToList builds the SupplierOrder objects from the
                    // selected columns, and ToList materialises its result as a
                    // List<SupplierOrder>.
                    list = DataTableHelper.DataTableToList<Model.SupplierOrder>(dt).ToList();
                }
            }
            catch (Exception err)
            {
                // The exception is logged and swallowed; execution falls through to return
                // whatever list was assigned.
                ExceptionHandler.HandleException(err);
            }
            return list;
        }

        /// <summary>
        /// Totals UnitPrice times Qty over return bill detail rows whose ReturnBill has
        /// IsRelevanceOrder = 1. The rows are linked through OutputData to View_Order orders that
        /// pass orderwheres and whose SalesId equals orderstaffid. For example, details of 3 ×
        /// 4.125 and 1 × 10.00 sum to 22.375, which the rounding below turns into 22.38.
        /// </summary>
        public decimal GetOrderReturnPriceChart(Guid orderstaffid, string orderwheres)
        {
            // orderwheres sits inside the derived table od, so the column names it uses refer to
            // View_Order alone. The Guid is formatted into a quoted string literal in its
            // hyphenated form. The leading where 1 = 1 only lets each later condition start with
            // and.
            string strSql = string.Format(" select sum(rbd.UnitPrice * rbd.Qty) from returnbilldetail rbd  inner join  ReturnBill rb on rbd.ReturnBillId = rb.Id  inner join OutputData opd on rbd.RelevanceOutPutId = opd.Id  inner join(select Id,SalesId from View_Order where {0}) od on opd.OrderId = od.Id  where 1 = 1  and rb.IsRelevanceOrder = 1  and od.SalesId = '{1}'", orderwheres, orderstaffid);
            // MidpointRounding.AwayFromZero sends exact halves away from zero: 0.125 becomes 0.13,
            // where the default banker's rounding would give 0.12, and -0.125 becomes -0.13. The
            // raw scalar from GetSingle goes through Transform.TransDecimal before rounding.
            return Math.Round(Transform.TransDecimal(GetSingle(strSql)), 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 3.3.9	查看进销存统计的每日新单
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public List<OrderChartReturnData> GetDayOrderChart(string where)
        {
            // CONVERT style 23 renders CreateTime as yyyy-mm-dd, so grouping by that text gives
            // one row per calendar day. For each day, OrderCount counts rows, Moneys sums
            // NewSumPrice and OrderCustomer counts distinct non-NULL CustomerId values. The left
            // join to CustomerData makes cusdata.StaffId available to the caller's condition.
            string strSql = @"SELECT CONVERT(varchar(100),OrderData.CreateTime,23) AS DateTime,
                        COUNT(*) AS OrderCount,sum(NewSumPrice) AS Moneys,
                        COUNT(DISTINCT CustomerId) AS OrderCustomer
                        FROM    dbo.OrderData
                        left join (select Id,StaffId from CustomerData) cusdata  on OrderData.CustomerId = cusdata.Id
                        WHERE {0}
                        GROUP BY CONVERT(varchar(100),OrderData.CreateTime,23)";
            // string.Format replaces only {0}, since the statement holds no other braces. There is
            // no ORDER BY, so days arrive in whatever order the server produces and callers must
            // sort them themselves if order matters.
            strSql = string.Format(strSql, where);
            // Select() with no filter returns every row of the first table, and each row becomes
            // one OrderChartReturnData, materialised with ToList.
            var modelList = (from DataRow s in Query(strSql).Tables[0].Select()
                             select new OrderChartReturnData
                             {
                                 // The day stays text in DateTime. For example, three orders on
                                 // one day worth 100, 50 and 25 from two customers give OrderCount
                                 // 3, OrderCustomer 2 and OrderPrice 175.
                                 DateTime = s["DateTime"].ToString(),
                                 OrderCount = Convert.ToInt32(s["OrderCount"]),
                                 OrderCustomer = Convert.ToInt32(s["OrderCustomer"]),
                                 OrderPrice = Convert.ToDecimal(s["Moneys"])
                             }).ToList();

            return modelList;
        }


        /// <summary>
        /// Returns only Id and CustomerName for customers matching wheres, newest created first;
        /// every other CustomerData property keeps its default.
        /// </summary>
        public List<Model.CustomerData> GetCustomerForChart(string wheres)
        {
            List<Model.CustomerData> list = new List<Model.CustomerData>();
            string strSql = string.Format("SELECT [id],[CustomerName] FROM [customerData] WHERE {0} ORDER BY [createTime] DESC", wheres);
            DataSet ds = Query(strSql);
            DataTable dt = ds.Tables[0];
            // The row count is read from the same first table held in dt; the loop below walks
            // exactly that many rows.
            int tempCount = ds.Tables[0].Rows.Count;
            Model.CustomerData model;
            if (tempCount > 0)
            {
                for (int i = 0; i < tempCount; i++)
                {
                    model = new Model.CustomerData();

                    #region 读取?据?
                    // A NULL Id leaves the Id property at its default instead of calling
                    // Guid.Parse on an empty string, which would throw.
                    if (dt.Rows[i]["Id"].ToString() != "")
                    {
                        model.Id = Guid.Parse(dt.Rows[i]["Id"].ToString());
                    }
                    // The name is copied without a check, so a NULL name becomes the empty string,
                    // because DBNull.ToString returns "".
                    model.CustomerName = dt.Rows[i]["CustomerName"].ToString();
                    #endregion

                    // Customers are appended in createTime DESC order as the query returned them.
                    list.Add(model);
                }
            }
            return list;
        }

        /// <summary>
        /// Reads order-line product rows from View_OrderProductMid_Order, newest first, and maps
        /// them by hand into Order_product_mid, renaming ProductImage to ImgName and ProductName to
        /// PName. Errors are not caught here.
        /// </summary>
        public List<Model.Order_product_mid> GetProductChart(string wheres)
        {
            List<Model.Order_product_mid> list = new List<Model.Order_product_mid>();
            string strSql = string.Format("SELECT [ProductId],[Price],[OrderCount],[ProductName],[ProductCode],[ModelNum],[ProductImage],[ProductCustomerId],[MultipleCategoryId] FROM [View_OrderProductMid_Order] WHERE {0} ORDER BY [createTime] DESC", wheres);
            DataSet ds = Query(strSql);
            DataTable dt = ds.Tables[0];
            int tempCount = ds.Tables[0].Rows.Count;
            Model.Order_product_mid model;
            if (tempCount > 0)
            {
                for (int i = 0; i < tempCount; i++)
                {
                    model = new Model.Order_product_mid();
                    #region 读取?据?
                    // ProductId is parsed as long and ProductCustomerId as Guid; a NULL skips the
                    // parse and leaves the default, while malformed text throws.
                    if (dt.Rows[i]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[i]["ProductId"].ToString());
                    }
                    if (dt.Rows[i]["ProductCustomerId"].ToString() != "")
                    {
                        model.ProductCustomerId = Guid.Parse(dt.Rows[i]["ProductCustomerId"].ToString());
                    }
                    if (dt.Rows[i]["Price"].ToString() != "")
                    {
                        model.Price = decimal.Parse(dt.Rows[i]["Price"].ToString());
                    }
                    if (dt.Rows[i]["OrderCount"].ToString() != "")
                    {
                        // OrderCount is parsed as decimal, so fractional quantities such as 2.5
                        // are kept exactly.
                        model.OrderCount = decimal.Parse(dt.Rows[i]["OrderCount"].ToString());
                    }
                    // The text columns are copied unconditionally, so NULLs arrive as empty
                    // strings. GetSaleProfitList, by contrast, leaves such properties untouched
                    // when the value is empty.
                    model.ImgName = dt.Rows[i]["ProductImage"].ToString();
                    model.PName = dt.Rows[i]["ProductName"].ToString();
                    model.ProductCode = dt.Rows[i]["ProductCode"].ToString();
                    model.ModelNum = dt.Rows[i]["ModelNum"].ToString();
                    // MultipleCategoryId stays a string, whatever list or code format the view
                    // stores in it.
                    model.MultipleCategoryId = dt.Rows[i]["MultipleCategoryId"].ToString();
                    #endregion

                    // One model is added per row, so duplicate product lines in the view become
                    // duplicate entries here.
                    list.Add(model);
                }
            }
            return list;
        }

        /// <summary>
        /// Works like GetProductChart but for supplier orders. Detail rows are joined to their
        /// SupplierOrder and SupplierProduct and returned newest order first. Failures are reported
        /// through ExceptionHandler and an empty list is returned.
        /// </summary>
        public List<Model.Order_product_mid> GetSupplierProductChart(string wheres)
        {
            List<Model.Order_product_mid> list = new List<Model.Order_product_mid>();
            try
            {
                // The aliases PName, ImgName and ProductCustomerId match the Order_product_mid
                // property names that GetProductChart fills by hand. Both joins are LEFT, so a
                // detail whose order or product row is missing still appears, with NULL in those
                // columns. A column named in wheres that exists in more than one joined table
                // needs a table prefix, or SQL Server rejects the statement as ambiguous.
                string strSql = string.Format(@"SELECT ProductId,Price,OrderCount,
                                            SupplierProduct.Name PName, ProductCode, ModelNum, SupplierProduct.ImgName, SupplierProduct.CustomerId ProductCustomerId
                                            FROM SupplierOrderDetail
                                            LEFT JOIN SupplierOrder ON SupplierOrder.Id = SupplierOrderId
                                            LEFT JOIN SupplierProduct ON SupplierProduct.Id = ProductId WHERE {0} ORDER BY SupplierOrder.CreateTime DESC", wheres);
                DataTable dt = Query(strSql).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The mapping helper fills Order_product_mid from the aliased columns; it runs
                    // only when at least one row came back.
                    list = DataTableHelper.DataTableToList<Model.Order_product_mid>(dt).ToList();
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
            }
            return list;
        }

        /// <summary>
        /// 代??易统?中??明?表
        /// </summary>
        /// <param name="whereForOrder">?件</param>
        /// <param name="whereForCustomer">?件</param>
        /// <param name="pageIndex">?前?</param>
        /// <param name="pageSize">?大?</param>
        /// <param name="count"></param>
        /// <param name="orderCountSum"></param>
        /// <param name="orderCustomerSum"></param>
        /// <param name="orderPriceSum"></param>
        /// <returns></returns>
        public DataTable GetAgencyChartData(string whereForOrder, string whereForCustomer, int pageIndex, int pageSize, out int count,
            out int orderCountSum, out int orderCustomerSum, out decimal orderPriceSum)
        {
            // The out values start at zero, so they keep that value when the totals table has no
            // row.
            count = 0;
            orderCountSum = 0;
            orderCustomerSum = 0;
            orderPriceSum = 0;

            // The parameters are matched to Proc_AgencyChart by name. The two condition strings
            // are declared VarChar(8000), and SqlClient cuts longer input values to the declared
            // size.
            SqlParameter[] parms = {
                 new SqlParameter("@whereForOrder",SqlDbType.VarChar,8000),
                 new SqlParameter("@whereForCustomer",SqlDbType.VarChar,8000),
                 new SqlParameter("@pageSize",SqlDbType.Int),
                 new SqlParameter("@pageIndex",SqlDbType.Int),
                                    };
            // Calling ToString on a string returns that string, so the only effect here is that a
            // null argument throws NullReferenceException before any database call.
            parms[0].Value = whereForOrder.ToString();
            parms[1].Value = whereForCustomer.ToString();
            parms[2].Value = pageSize;
            parms[3].Value = pageIndex;
            // The procedure is expected to return the page of detail rows as its first result set
            // and a single totals row as its second.
            DataSet ds = RunProcedureOutDataSet("Proc_AgencyChart", parms);
            DataTable dt = new DataTable();
            // Indexing Tables[0] and Tables[1] requires at least two result sets; with fewer, the
            // indexer throws IndexOutOfRangeException.
            if (ds.Tables[0] != null)
            {
                dt = ds.Tables[0];
            }

            // Totals are read from the first row only; an empty second table leaves all four outs
            // at zero.
            if (ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
            {
                // Each total goes through Transform after ToString. For example, a totals row of
                // Count 45 and OrderPriceSum 8800.50 sets count to 45 and orderPriceSum to
                // 8800.50.
                count = Transform.TransInt32(ds.Tables[1].Rows[0]["Count"].ToString());
                orderCountSum = Transform.TransInt32(ds.Tables[1].Rows[0]["OrderCountSum"].ToString());
                orderCustomerSum = Transform.TransInt32(ds.Tables[1].Rows[0]["OrderCustomerSum"].ToString());
                orderPriceSum = Transform.TransDecimal(ds.Tables[1].Rows[0]["OrderPriceSum"].ToString());
            }

            // The page table is returned as is, with no mapping to models.
            return dt;
        }

        /// <summary>
        /// Runs Proc_SalesProfitTotal for one page of per-product sales and profit rows and returns
        /// them as ProductSaleProfitChart objects. The paging count and totals arrive through the
        /// out parameters that RunProcedure_SalesProfitTotal fills.
        /// </summary>
        public List<ProductSaleProfitChart> GetSaleProfitChart(string whereSql, string Orderby, string Ordertype, Guid staffId, Guid quarazoDataId,
            Guid customerId,
            int pageIndex, int pageSize,string sfAgency, out int Counts, out int orderProductSum, out decimal orderPriceSum,
            out decimal orderCostMoney, out decimal orderTotalProfit)
        {
            // Only three outs are preset here. orderCostMoney and orderTotalProfit are definitely
            // assigned because they are passed as out arguments below, and the helper overwrites
            // all five anyway.
            Counts = 0;
            orderProductSum = 0;
            orderPriceSum = 0;
            // whereSql is only VarChar(500), far shorter than the 8000 used by GetAgencyChartData.
            // The last five parameters are outputs that the helper reads back by these exact
            // names, so the names must not change.
            SqlParameter[] parms = {
                 new SqlParameter("@whereSql",SqlDbType.VarChar,500),
                 new SqlParameter("@Orderby",SqlDbType.VarChar,100),
                 new SqlParameter("@Ordertype",SqlDbType.VarChar,100),
                 new SqlParameter("@staffId",SqlDbType.UniqueIdentifier),
                 new SqlParameter("@quarazoDataId",SqlDbType.UniqueIdentifier),
                 new SqlParameter("@customerId",SqlDbType.UniqueIdentifier),
                 new SqlParameter("@pageIndex",SqlDbType.Int),
                 new SqlParameter("@pageSize",SqlDbType.Int),
                 new SqlParameter("@sfAgency",SqlDbType.VarChar,100),
                
                 new SqlParameter("@Counts",SqlDbType.Int),
                 new SqlParameter("@orderProductSum",SqlDbType.Int),
                 new SqlParameter("@orderPriceSum",SqlDbType.Decimal,9),
                 new SqlParameter("@orderCostMoney",SqlDbType.Decimal,9),
                 new SqlParameter("@orderTotalProfit",SqlDbType.Decimal,9),
            };
            // Indexes 0 to 8 carry inputs and 9 to 13 are outputs, so adding a parameter means
            // shifting these indexes to match the array.
            parms[0].Value = whereSql;
            parms[1].Value = Orderby;
            parms[2].Value = Ordertype;
            parms[3].Value = staffId;
            parms[4].Value = quarazoDataId;
            parms[5].Value = customerId;
            parms[6].Value = pageIndex;
            parms[7].Value = pageSize;
            parms[8].Value = sfAgency;
            parms[9].Direction = ParameterDirection.Output;
            parms[10].Direction = ParameterDirection.Output;
            parms[11].Direction = ParameterDirection.Output;
            parms[12].Direction = ParameterDirection.Output;
            parms[13].Direction = ParameterDirection.Output;
            // The first result table is filled under the name SaleTotalData; the helper may also
            // replace the output totals with values from a second table.
            DataSet ds = RunProcedure_SalesProfitTotal("Proc_SalesProfitTotal", parms, "SaleTotalData", out Counts, out orderProductSum,
                out orderPriceSum, out orderCostMoney, out orderTotalProfit);
            List<ProductSaleProfitChart> saleList = new List<ProductSaleProfitChart>();
            // Tables[0] is read only after Tables.Count > 0 is confirmed, and an empty first table
            // leaves the empty list.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                // GetSaleProfitList needs every product and profit column it reads to be present
                // in the procedure's first result set.
                saleList = GetSaleProfitList(ds.Tables[0]);
            }
            return saleList;
        }

        /// <summary>
        /// 多?商品???析
        /// </summary>
        /// <param name="whereSql"></param>
        /// <param name="Orderby"></param>
        /// <param name="Ordertype"></param>
        /// <param name="staffId"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="Counts"></param>
        /// <param name="orderProductSum"></param>
        /// <param name="orderPriceSum"></param>
        /// <param name="orderCostMoney"></param>
        /// <param name="orderTotalProfit"></param>
        /// <returns></returns>
        public List<ProductSaleProfitChart> GetMultiLevelProductSaleProfitChart(string whereSql, string Orderby, string Ordertype, Guid staffId, Guid quarazoDataId,
            Guid customerId,
            int pageIndex, int pageSize, out int Counts, out int orderProductSum, out decimal orderPriceSum,
            out decimal orderCostMoney, out decimal orderTotalProfit)
        {
            // Follows the same flow as GetSaleProfitChart but calls
            // Proc_SalesProfitMultiLevelProductTotal and sends no @sfAgency, so the outputs sit at
            // indexes 8 to 12 instead of 9 to 13.
            Counts = 0;
            orderProductSum = 0;
            orderPriceSum = 0;
            // The output names must match the ones RunProcedure_SalesProfitTotal looks up, exactly
            // as in GetSaleProfitChart.
            SqlParameter[] parms = {
                 new SqlParameter("@whereSql",SqlDbType.VarChar,500),
                 new SqlParameter("@Orderby",SqlDbType.VarChar,100),
                 new SqlParameter("@Ordertype",SqlDbType.VarChar,100),
                 new SqlParameter("@staffId",SqlDbType.UniqueIdentifier),
                 new SqlParameter("@quarazoDataId",SqlDbType.UniqueIdentifier),
                 new SqlParameter("@customerId",SqlDbType.UniqueIdentifier),
                 new SqlParameter("@pageIndex",SqlDbType.Int),
                 new SqlParameter("@pageSize",SqlDbType.Int),
                 new SqlParameter("@Counts",SqlDbType.Int),
                 new SqlParameter("@orderProductSum",SqlDbType.Int),
                 new SqlParameter("@orderPriceSum",SqlDbType.Decimal,9),
                 new SqlParameter("@orderCostMoney",SqlDbType.Decimal,9),
                 new SqlParameter("@orderTotalProfit",SqlDbType.Decimal,9),
            };
            parms[0].Value = whereSql;
            parms[1].Value = Orderby;
            parms[2].Value = Ordertype;
            parms[3].Value = staffId;
            parms[4].Value = quarazoDataId;
            parms[5].Value = customerId;
            parms[6].Value = pageIndex;
            parms[7].Value = pageSize;
            // These five Direction settings mark @Counts through @orderTotalProfit as outputs; an
            // output left as input would not receive the procedure's value.
            parms[8].Direction = ParameterDirection.Output;
            parms[9].Direction = ParameterDirection.Output;
            parms[10].Direction = ParameterDirection.Output;
            parms[11].Direction = ParameterDirection.Output;
            parms[12].Direction = ParameterDirection.Output;
            // This uses the same helper and table name as GetSaleProfitChart, so the second-table
            // override of the totals applies here too.
            DataSet ds = RunProcedure_SalesProfitTotal("Proc_SalesProfitMultiLevelProductTotal", parms, "SaleTotalData", out Counts, out orderProductSum,
                out orderPriceSum, out orderCostMoney, out orderTotalProfit);
            List<ProductSaleProfitChart> saleList = new List<ProductSaleProfitChart>();
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                saleList = GetSaleProfitList(ds.Tables[0]);
            }
            return saleList;
        }

        public DataSet RunProcedure_SalesProfitTotal(string storedProcName, IDataParameter[] parameters, string tableName,
            out int Counts, out int orderProductSum, out decimal orderPriceSum,
            out decimal orderCostMoney, out decimal orderTotalProfit)
        {
            Counts = 0;
            orderProductSum = 0;
            orderPriceSum = 0;
            orderCostMoney = 0;
            orderTotalProfit = 0;
            // The using block disposes the connection even if Fill or a cast throws; nothing is
            // caught here, so such exceptions reach the caller.
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                DataSet dataSet = new DataSet();

                connection.Open();
                SqlDataAdapter sqlDA = new SqlDataAdapter();
                // Output values are later read from command.Parameters by name, so the caller's
                // array must contain all five output names; a missing name makes the lookup throw.
                SqlCommand command = BuildQueryCommand(connection, storedProcName, parameters);
                sqlDA.SelectCommand = command;
                // Fill names the first table tableName and later ones tableName1, tableName2 and
                // so on. Output parameter values become readable only after the data reader
                // closes, which Fill does before returning.
                sqlDA.Fill(dataSet, tableName);
                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    // The direct casts require the procedure to set every output. A NULL output
                    // arrives as DBNull and the cast throws InvalidCastException.
                    Counts = (int)command.Parameters["@Counts"].Value;
                    orderProductSum = (int)command.Parameters["@orderProductSum"].Value;
                    orderPriceSum = (decimal)command.Parameters["@orderPriceSum"].Value;
                    orderCostMoney = (decimal)command.Parameters["@orderCostMoney"].Value;
                    orderTotalProfit = (decimal)command.Parameters["@orderTotalProfit"].Value;
                    // Tables[1] must exist whenever this point is reached, because with a single
                    // result set the indexer throws. For example, if the output gives
                    // orderPriceSum 0 but the second table's row has SaleMoney 1520.40, the caller
                    // receives 1520.40.
                    if (dataSet.Tables[1] != null && dataSet.Tables[1].Rows.Count > 0)
                    {
                        // Convert.ToInt32 on text such as "12.0" throws FormatException, so
                        // orderProductSum in the second table must come back as an integer type.
                        orderProductSum = Convert.ToInt32(dataSet.Tables[1].Rows[0]["orderProductSum"].ToString());
                        orderPriceSum = Convert.ToDecimal(dataSet.Tables[1].Rows[0]["SaleMoney"].ToString());
                        orderCostMoney = Convert.ToDecimal(dataSet.Tables[1].Rows[0]["PoMoney"].ToString());
                        orderTotalProfit = Convert.ToDecimal(dataSet.Tables[1].Rows[0]["orderTotalProfit"].ToString());
                    }
                }
                connection.Close();
                // The DataSet is returned from inside the using block, so the connection is
                // disposed as the method exits.
                return dataSet;
            }
        }

        /// <summary>
        /// Turns each row of a profit table into a ProductSaleProfitChart. Every column read below
        /// must exist in dt, because the DataRow indexer throws ArgumentException for an unknown
        /// column name. A null or empty table gives an empty list.
        /// </summary>
        public List<ProductSaleProfitChart> GetSaleProfitList(DataTable dt)
        {
            List<ProductSaleProfitChart> saleList = new List<ProductSaleProfitChart>();
                ProductSaleProfitChart model = null;
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    model = new ProductSaleProfitChart();
                    // Empty checks skip NULLs and leave defaults, so text properties stay null
                    // here rather than becoming empty strings.
                    if (dr["ProductId"].ToString() != "")
                    {
                        model.ProductId = Int64.Parse(dr["ProductId"].ToString());
                    }
                    if (dr["ProductName"].ToString() != "")
                    {
                        model.ProductName = dr["ProductName"].ToString();
                    }
                    if (dr["ProductCode"].ToString() != "")
                    {
                        model.ProductCode = dr["ProductCode"].ToString();
                    }
                    if (dr["ModelNum"].ToString() != "")
                    {
                        model.ModelNum = dr["ModelNum"].ToString();
                    }
                    if (dr["ProductSpec"].ToString() != "")
                    {
                        model.ProductSpec = dr["ProductSpec"].ToString();
                    }
                    if (dr["SaleCount"].ToString() != "")
                    {
                        // SaleCount is parsed as decimal like the money fields, so fractional
                        // quantities are kept.
                        model.SaleCount = decimal.Parse(dr["SaleCount"].ToString());
                    }
                    if (dr["SaleMoney"].ToString() != "")
                    {
                        model.SaleMoney = decimal.Parse(dr["SaleMoney"].ToString());
                    }
                    if (dr["PoMoney"].ToString() != "")
                    {
                        model.PoMoney = decimal.Parse(dr["PoMoney"].ToString());
                    }
                    // Profit and rate are copied exactly as the procedure computed them. For
                    // example, SaleMoney 200 with PoMoney 150 arrives with whatever SaleProfit and
                    // SaleProfitRate the row holds; nothing is recomputed here.
                    if (dr["SaleProfit"].ToString() != "")
                    {
                        model.SaleProfit = decimal.Parse(dr["SaleProfit"].ToString());
                    }
                    if (dr["SaleProfitRate"].ToString() != "")
                    {
                        model.SaleProfitRate = decimal.Parse(dr["SaleProfitRate"].ToString());
                    }
                    saleList.Add(model);
                }
            }
            return saleList;
        }

        /// <summary>
        /// 获取客户行为分析信息
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="iDataCount">总条数 ，传入Int类型默认值</param>
        /// <param name="strErrorInfo">错误信息，传入String类型默认值</param>
        public DataSet GetCustomerBehaviorAnalysis(CustomerBehaviorDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // The outs are preset so that a caught exception still leaves iDataCount at 0 and
            // strErrorInfo empty when null is returned.
            iDataCount = 0;
            strErrorInfo = string.Empty;

            try
            {
                // The parameters go to Proc_Customer_BehaviorAnalysis by name. @DataCount and
                // @ErrorInfo are the outputs at indexes 1 and 2 and are read back by those indexes
                // after the call. @AreaIds is Text, so it has no declared length limit.
                SqlParameter[] parms ={
                                      new SqlParameter("@Operate",SqlDbType.VarChar,50),
                                      new SqlParameter("@DataCount",SqlDbType.Int),
                                      new SqlParameter("@ErrorInfo",SqlDbType.NVarChar,100),
                                      new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                                      new SqlParameter("@StartTime",SqlDbType.DateTime),
                                      new SqlParameter("@EndTime",SqlDbType.DateTime),
                                      new SqlParameter("@AreaIds",SqlDbType.Text),
                                      new SqlParameter("@CustomerLevelId",SqlDbType.BigInt),
                                      new SqlParameter("@QuarazoStaffIds",SqlDbType.VarChar,8000),
                                      new SqlParameter("@StaffCommissionerIds",SqlDbType.VarChar,8000),
                                      new SqlParameter("@VisitActive",SqlDbType.Int),
                                      new SqlParameter("@OrderActive",SqlDbType.Int),
                                      new SqlParameter("@PageIndex",SqlDbType.Int),
                                      new SqlParameter("@PageCount",SqlDbType.Int),
                                      new SqlParameter("@SortField",SqlDbType.VarChar,50),
                                      new SqlParameter("@OrderBy",SqlDbType.VarChar,10),
                                      new SqlParameter("@Query",SqlDbType.NVarChar,200),
                                      new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier),
                };
                parms[0].Value = dto.Operate;
                parms[1].Direction = ParameterDirection.Output;
                parms[2].Direction = ParameterDirection.Output;
                parms[3].Value = dto.QuarazoDataId;                                //业务员工IDs
                parms[4].Value = dto.StartTime;                                 //开始时间
                parms[5].Value = dto.EndTime;                                   //结束时间
                parms[6].Value = dto.AreaIds;                                   //区域ID集合
                parms[7].Value = dto.CustomerLevelId;                           //客户等级
                // A null or empty staff id list is replaced with the text of Guid.Empty, so the
                // procedure always receives a value for this parameter.
                parms[8].Value = !string.IsNullOrEmpty(dto.QuarazoStaffIds) ? dto.QuarazoStaffIds : Guid.Empty.ToString();
                parms[9].Value = !string.IsNullOrEmpty(dto.StaffCommissionerIds) ? dto.StaffCommissionerIds : Guid.Empty.ToString();
                parms[10].Value = dto.VisitActive;                              //过滤拜访时间
                parms[11].Value = dto.OrderActive;                              //过滤下单??
                parms[12].Value = dto.PageIndex;                                //?前?
                parms[13].Value = dto.PageCount;                                //?大?
                parms[14].Value = dto.SortField;                                //排序字段
                parms[15].Value = dto.OrderBy;                                  //排序方式
                parms[16].Value = dto.Query;                                    //查?字段
                parms[17].Value = dto.ManufacturersId;                          //客???

                // The DataSet holds whatever result sets the procedure returns; this method does
                // not inspect them.
                DataSet ds = RunProcedureOutDataSet("Proc_Customer_BehaviorAnalysis", parms);

                // The outputs are read from the same SqlParameter objects after the call. A DBNull
                // @DataCount becomes an empty string before it reaches Transform.TransInt32, with
                // 0 as the second argument.
                iDataCount = Transform.TransInt32(parms[1].Value.ToString(), 0);
                strErrorInfo = Convert.ToString(parms[2].Value);
                // Non-empty error text from the procedure is logged through ExceptionHandler, but
                // the DataSet is still returned, so callers must check strErrorInfo as well as the
                // return value.
                if (!string.IsNullOrEmpty(strErrorInfo))
                {
                    ExceptionHandler.HandleException("获取客户行为分析信息(GetCustomerBehaviorAnalysis)：" + strErrorInfo);
                }

                return ds;
            }
            catch (Exception err)
            {
                // Any exception, including one while setting up parameters from dto, is logged and
                // turned into a null return.
                ExceptionHandler.HandleException(err);
                return null;
            }
        }

        /// <summary>
        /// 获取活跃客户分析信息
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="iDataCount">总条数 ，传入Int类型默认值</param>
        /// <param name="strErrorInfo">错误信息，传入String类型默认值</param>
        public DataSet GetCustomerActiveAnalysis(CustomerActiveDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Uses the same eighteen-parameter layout, Guid.Empty substitution and output handling
            // as GetCustomerBehaviorAnalysis, sent to Proc_Customer_ActiveAnalysis; only the
            // procedure name and log text differ.
            iDataCount = 0;
            strErrorInfo = string.Empty;

            try
            {
                SqlParameter[] parms ={
                                      new SqlParameter("@Operate",SqlDbType.VarChar,50),
                                      new SqlParameter("@DataCount",SqlDbType.Int),
                                      new SqlParameter("@ErrorInfo",SqlDbType.NVarChar,100),
                                      new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                                      new SqlParameter("@StartTime",SqlDbType.DateTime),
                                      new SqlParameter("@EndTime",SqlDbType.DateTime),
                                      new SqlParameter("@AreaIds",SqlDbType.Text),
                                      new SqlParameter("@CustomerLevelId",SqlDbType.BigInt),
                                      new SqlParameter("@QuarazoStaffIds",SqlDbType.VarChar,8000),
                                      new SqlParameter("@StaffCommissionerIds",SqlDbType.VarChar,8000),
                                      new SqlParameter("@VisitActive",SqlDbType.Int),
                                      new SqlParameter("@OrderActive",SqlDbType.Int),
                                      new SqlParameter("@PageIndex",SqlDbType.Int),
                                      new SqlParameter("@PageCount",SqlDbType.Int),
                                      new SqlParameter("@SortField",SqlDbType.VarChar,50),
                                      new SqlParameter("@OrderBy",SqlDbType.VarChar,10),
                                      new SqlParameter("@Query",SqlDbType.NVarChar,200),
                                      new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier),
                };
                parms[0].Value = dto.Operate;
                parms[1].Direction = ParameterDirection.Output;
                parms[2].Direction = ParameterDirection.Output;
                parms[3].Value = dto.QuarazoDataId;                                //业务员工IDs
                parms[4].Value = dto.StartTime;                                 //开始时间
                parms[5].Value = dto.EndTime;                                   //结束时间
                parms[6].Value = dto.AreaIds;                                   //区域ID集合
                parms[7].Value = dto.CustomerLevelId;                           //客户等级
                parms[8].Value = !string.IsNullOrEmpty(dto.QuarazoStaffIds) ? dto.QuarazoStaffIds : Guid.Empty.ToString();
                parms[9].Value = !string.IsNullOrEmpty(dto.StaffCommissionerIds) ? dto.StaffCommissionerIds : Guid.Empty.ToString();
                parms[10].Value = dto.VisitActive;                              //过滤拜访时间
                parms[11].Value = dto.OrderActive;                              //过滤下单??
                parms[12].Value = dto.PageIndex;                                //?前?
                parms[13].Value = dto.PageCount;                                //?大?
                parms[14].Value = dto.SortField;                                //排序字段
                parms[15].Value = dto.OrderBy;                                  //排序方式
                parms[16].Value = dto.Query;                                    //查?字段
                parms[17].Value = dto.ManufacturersId;                          //客???

                // The output indexes 1 and 2 read below match @DataCount and @ErrorInfo in the
                // array above.
                DataSet ds = RunProcedureOutDataSet("Proc_Customer_ActiveAnalysis", parms);

                iDataCount = Transform.TransInt32(parms[1].Value.ToString(), 0);
                strErrorInfo = Convert.ToString(parms[2].Value);
                if (!string.IsNullOrEmpty(strErrorInfo))
                {
                    ExceptionHandler.HandleException("获取活跃客户分析信息(GetCustomerActiveAnalysis)：" + strErrorInfo);
                }

                return ds;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return null;
            }
        }

        /// <summary>
        /// 获取沉寂客户分析信息
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="iDataCount">总条数 ，传入Int类型默认值</param>
        /// <param name="strErrorInfo">错误信息，传入String类型默认值</param>
        public DataSet GetCustomerStillAnalysis(CustomerStillDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Same flow and parameters as the behaviour and active analyses, sent to
            // Proc_Customer_StillAnalysis; a null dto throws inside the try and yields a null
            // return.
            iDataCount = 0;
            strErrorInfo = string.Empty;

            try
            {
                SqlParameter[] parms ={
                                      new SqlParameter("@Operate",SqlDbType.VarChar,50),
                                      new SqlParameter("@DataCount",SqlDbType.Int),
                                      new SqlParameter("@ErrorInfo",SqlDbType.NVarChar,100),
                                      new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                                      new SqlParameter("@StartTime",SqlDbType.DateTime),
                                      new SqlParameter("@EndTime",SqlDbType.DateTime),
                                      new SqlParameter("@AreaIds",SqlDbType.Text),
                                      new SqlParameter("@CustomerLevelId",SqlDbType.BigInt),
                                      new SqlParameter("@QuarazoStaffIds",SqlDbType.VarChar,8000),
                                      new SqlParameter("@StaffCommissionerIds",SqlDbType.VarChar,8000),
                                      new SqlParameter("@VisitActive",SqlDbType.Int),
                                      new SqlParameter("@OrderActive",SqlDbType.Int),
                                      new SqlParameter("@PageIndex",SqlDbType.Int),
                                      new SqlParameter("@PageCount",SqlDbType.Int),
                                      new SqlParameter("@SortField",SqlDbType.VarChar,50),
                                      new SqlParameter("@OrderBy",SqlDbType.VarChar,10),
                                      new SqlParameter("@Query",SqlDbType.NVarChar,200),
                                      new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier),
                };
                parms[0].Value = dto.Operate;
                parms[1].Direction = ParameterDirection.Output;
                parms[2].Direction = ParameterDirection.Output;
                parms[3].Value = dto.QuarazoDataId;                                //业务员工IDs
                parms[4].Value = dto.StartTime;                                 //开始时间
                parms[5].Value = dto.EndTime;                                   //结束时间
                parms[6].Value = dto.AreaIds;                                   //区域ID集合
                parms[7].Value = dto.CustomerLevelId;                           //客户等级
                parms[8].Value = !string.IsNullOrEmpty(dto.QuarazoStaffIds) ? dto.QuarazoStaffIds : Guid.Empty.ToString();
                parms[9].Value = !string.IsNullOrEmpty(dto.StaffCommissionerIds) ? dto.StaffCommissionerIds : Guid.Empty.ToString();
                parms[10].Value = dto.VisitActive;                              //过滤拜访时间
                parms[11].Value = dto.OrderActive;                              //过滤下单??
                parms[12].Value = dto.PageIndex;                                //?前?
                parms[13].Value = dto.PageCount;                                //?大?
                parms[14].Value = dto.SortField;                                //排序字段
                parms[15].Value = dto.OrderBy;                                  //排序方式
                parms[16].Value = dto.Query;                                    //查?字段
                parms[17].Value = dto.ManufacturersId;                          //客???

                // The results come back untyped; callers read the tables and columns that
                // Proc_Customer_StillAnalysis defines.
                DataSet ds = RunProcedureOutDataSet("Proc_Customer_StillAnalysis", parms);

                iDataCount = Transform.TransInt32(parms[1].Value.ToString(), 0);
                strErrorInfo = Convert.ToString(parms[2].Value);
                if (!string.IsNullOrEmpty(strErrorInfo))
                {
                    ExceptionHandler.HandleException("获取沉寂客户分析信息(GetCustomerStillAnalysis)：" + strErrorInfo);
                }

                return ds;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return null;
            }
        }

        /// <summary>
        /// 获取客户增长分析信息
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="iDataCount">总条数 ，传入Int类型默认值</param>
        /// <param name="strErrorInfo">错误信息，传入String类型默认值</param>
        public DataSet GetCustomerGrowAnalysis(CustomerGrowDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Uses a shorter parameter set than the other customer analyses: there are no staff id
            // lists, no visit or order activity filters and no @Query, but there is a single
            // @CustomerId.
            iDataCount = 0;
            strErrorInfo = string.Empty;

            try
            {
                SqlParameter[] parms ={
                                      new SqlParameter("@Operate",SqlDbType.VarChar,50),
                                      new SqlParameter("@DataCount",SqlDbType.Int),
                                      new SqlParameter("@ErrorInfo",SqlDbType.NVarChar,100),
                                      new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                                      new SqlParameter("@StartTime",SqlDbType.DateTime),
                                      new SqlParameter("@EndTime",SqlDbType.DateTime),
                                      new SqlParameter("@AreaIds",SqlDbType.Text),
                                      new SqlParameter("@CustomerLevelId",SqlDbType.BigInt),
                                      new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier),
                                      new SqlParameter("@PageIndex",SqlDbType.Int),
                                      new SqlParameter("@PageCount",SqlDbType.Int),
                                      new SqlParameter("@SortField",SqlDbType.VarChar,50),
                                      new SqlParameter("@OrderBy",SqlDbType.VarChar,10),
                                      new SqlParameter("@ManufacturersId",SqlDbType.UniqueIdentifier),
                };
                parms[0].Value = dto.Operate;
                parms[1].Direction = ParameterDirection.Output;
                parms[2].Direction = ParameterDirection.Output;
                parms[3].Value = dto.QuarazoDataId;                                //业务员工IDs
                parms[4].Value = dto.StartTime;                                 //开始时间
                parms[5].Value = dto.EndTime;                                   //结束时间
                parms[6].Value = dto.AreaIds;                                   //区域ID集合
                parms[7].Value = dto.CustomerLevelId;                           //客户等级
                // CustomerId is passed through as is, with none of the Guid.Empty substitution
                // that the staff id strings get in the other customer analyses.
                parms[8].Value = dto.CustomerId;                                //客户IDs
                parms[9].Value = dto.PageIndex;                                 //?前?
                parms[10].Value = dto.PageCount;                                //?大?
                parms[11].Value = dto.SortField;                                //排序字段
                parms[12].Value = dto.OrderBy;                                  //排序方式
                parms[13].Value = dto.ManufacturersId;                          //客???

                DataSet ds = RunProcedureOutDataSet("Proc_Customer_GrowAnalysis", parms);

                // The outputs are still at indexes 1 and 2 here, because the shortened list only
                // drops parameters after them.
                iDataCount = Transform.TransInt32(parms[1].Value.ToString(), 0);
                strErrorInfo = Convert.ToString(parms[2].Value);
                if (!string.IsNullOrEmpty(strErrorInfo))
                {
                    ExceptionHandler.HandleException("获取客户增长分析信息(GetCustomerGrowAnalysis)：" + strErrorInfo);
                }

                return ds;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return null;
            }
        }

        /// <summary>
        /// 获取营销数据概况信息
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="iDataCount">总条数 ，传入Int类型默认值</param>
        /// <param name="strErrorInfo">错误信息，传入String类型默认值</param>
        public DataSet GetPromotionDataOverview(PromotionOverviewDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Takes ten parameters: operation, the two outputs, operator id, time range,
            // @FilterType, @GroupType and paging. There are no area, level or sort inputs.
            iDataCount = 0;
            strErrorInfo = string.Empty;

            try
            {
                SqlParameter[] parms ={
                                      new SqlParameter("@Operate",SqlDbType.VarChar,50),
                                      new SqlParameter("@DataCount",SqlDbType.Int),
                                      new SqlParameter("@ErrorInfo",SqlDbType.NVarChar,100),
                                      new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                                      new SqlParameter("@StartTime",SqlDbType.DateTime),
                                      new SqlParameter("@EndTime",SqlDbType.DateTime),
                                      new SqlParameter("@FilterType",SqlDbType.Int),
                                      new SqlParameter("@GroupType",SqlDbType.Int),
                                      new SqlParameter("@PageIndex",SqlDbType.Int),
                                      new SqlParameter("@PageCount",SqlDbType.Int),
                 };
                parms[0].Value = dto.Operate;
                parms[1].Direction = ParameterDirection.Output;
                parms[2].Direction = ParameterDirection.Output;
                parms[3].Value = dto.QuarazoDataId;        //业务员工IDs
                parms[4].Value = dto.StartTime;         //开始时间
                parms[5].Value = dto.EndTime;           //结束时间
                parms[6].Value = dto.FilterType;        //状?
                parms[7].Value = dto.GroupType;         //分?方式
                parms[8].Value = dto.PageIndex;         //?前?
                parms[9].Value = dto.PageCount;         //?大?

                DataSet ds = RunProcedureOutDataSet("Proc_Promotion_DataOverview", parms);

                // When the procedure sets no @DataCount, the out value follows
                // Transform.TransInt32's handling of the empty string.
                iDataCount = Transform.TransInt32(parms[1].Value.ToString(), 0);
                strErrorInfo = Convert.ToString(parms[2].Value);
                if (!string.IsNullOrEmpty(strErrorInfo))
                {
                    ExceptionHandler.HandleException("获取营销数据概况信息(GetPromotionDataOverview)：" + strErrorInfo);
                }

                return ds;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return null;
            }
        }

        /// <summary>
        /// 计算获取订单优惠分析信息信息
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="iDataCount">总条数 ，传入Int类型默认值</param>
        /// <param name="strErrorInfo">错误信息，传入String类型默认值</param>
        public DataSet GetPromotionOrderAnalysis(PromotionOrderDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Shares its sixteen-parameter layout with GetPromotionCustomerAnalysis. Only
            // @QuarazoStaffIds gets the Guid.Empty substitution; order state, payment state and
            // customer id are passed straight through.
            iDataCount = 0;
            strErrorInfo = string.Empty;

            try
            {
                SqlParameter[] parms ={
                                      new SqlParameter("@Operate",SqlDbType.VarChar,50),
                                      new SqlParameter("@DataCount",SqlDbType.Int),
                                      new SqlParameter("@ErrorInfo",SqlDbType.NVarChar,100),
                                      new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                                      new SqlParameter("@StartTime",SqlDbType.DateTime),
                                      new SqlParameter("@EndTime",SqlDbType.DateTime),
                                      new SqlParameter("@AreaIds",SqlDbType.Text),
                                      new SqlParameter("@CustomerLevelId",SqlDbType.BigInt),
                                      new SqlParameter("@QuarazoStaffIds",SqlDbType.VarChar,8000),

                                      new SqlParameter("@OrderState",SqlDbType.Int),
                                      new SqlParameter("@PaymentState",SqlDbType.Int),
                                      new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier),
                                      new SqlParameter("@PageIndex",SqlDbType.Int),
                                      new SqlParameter("@PageCount",SqlDbType.Int),
                                      new SqlParameter("@SortField",SqlDbType.VarChar,50),
                                      new SqlParameter("@OrderBy",SqlDbType.VarChar,10),
                 };
                parms[0].Value = dto.Operate;
                parms[1].Direction = ParameterDirection.Output;
                parms[2].Direction = ParameterDirection.Output;
                parms[3].Value = dto.QuarazoDataId;                                        //当前操作者BsysQuarazoData.Id
                parms[4].Value = dto.StartTime;                                         //开始时间
                parms[5].Value = dto.EndTime;                                           //结束时间
                parms[6].Value = dto.AreaIds;                                           //区域Ids
                parms[7].Value = dto.CustomerLevelId;                                   //客户等级Id
                parms[8].Value = !string.IsNullOrEmpty(dto.QuarazoStaffIds) ? dto.QuarazoStaffIds : Guid.Empty.ToString(); //当前操作者的服务的员工AffiStaffIds

                parms[9].Value = dto.OrderState;
                parms[10].Value = dto.PaymentState;
                parms[11].Value = dto.CustomerId;
                parms[12].Value = dto.PageIndex;                                        //?前?
                parms[13].Value = dto.PageCount;                                        //?大?
                parms[14].Value = dto.SortField;                                        //排序字段
                parms[15].Value = dto.OrderBy;                                          //排序方式

                // Outputs are read from indexes 1 and 2 after this call, as in the customer
                // analyses.
                DataSet ds = RunProcedureOutDataSet("Proc_Promotion_OrderAnalysis", parms);

                iDataCount = Transform.TransInt32(parms[1].Value.ToString(), 0);
                strErrorInfo = Convert.ToString(parms[2].Value);
                if (!string.IsNullOrEmpty(strErrorInfo))
                {
                    ExceptionHandler.HandleException("获取订单优惠分析信息(GetPromotionOrderAnalysis)：" + strErrorInfo);
                }

                return ds;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return null;
            }
        }

        /// <summary>
        /// 获取客户优惠分析信息
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="iDataCount">总条数 ，传入Int类型默认值</param>
        /// <param name="strErrorInfo">错误信息，传入String类型默认值</param>
        public DataSet GetPromotionCustomerAnalysis(PromotionCustomerDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Identical to GetPromotionOrderAnalysis except that the procedure is
            // Proc_Promotion_CustomerAnalysis and the log text differs.
            iDataCount = 0;
            strErrorInfo = string.Empty;

            try
            {
                SqlParameter[] parms ={
                                      new SqlParameter("@Operate",SqlDbType.VarChar,50),
                                      new SqlParameter("@DataCount",SqlDbType.Int),
                                      new SqlParameter("@ErrorInfo",SqlDbType.NVarChar,100),
                                      new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                                      new SqlParameter("@StartTime",SqlDbType.DateTime),
                                      new SqlParameter("@EndTime",SqlDbType.DateTime),
                                      new SqlParameter("@AreaIds",SqlDbType.Text),
                                      new SqlParameter("@CustomerLevelId",SqlDbType.BigInt),
                                      new SqlParameter("@QuarazoStaffIds",SqlDbType.VarChar,8000),

                                      new SqlParameter("@OrderState",SqlDbType.Int),
                                      new SqlParameter("@PaymentState",SqlDbType.Int),
                                      new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier),
                                      new SqlParameter("@PageIndex",SqlDbType.Int),
                                      new SqlParameter("@PageCount",SqlDbType.Int),
                                      new SqlParameter("@SortField",SqlDbType.VarChar,50),
                                      new SqlParameter("@OrderBy",SqlDbType.VarChar,10),
                 };
                parms[0].Value = dto.Operate;
                parms[1].Direction = ParameterDirection.Output;
                parms[2].Direction = ParameterDirection.Output;
                parms[3].Value = dto.QuarazoDataId;                                        //当前操作者BsysQuarazoData.Id
                parms[4].Value = dto.StartTime;                                         //开始时间
                parms[5].Value = dto.EndTime;                                           //结束时间
                parms[6].Value = dto.AreaIds;                                           //区域Ids
                parms[7].Value = dto.CustomerLevelId;                                   //客户等级Id
                parms[8].Value = !string.IsNullOrEmpty(dto.QuarazoStaffIds) ? dto.QuarazoStaffIds : Guid.Empty.ToString(); //当前操作者的服务的员工AffiStaffIds

                parms[9].Value = dto.OrderState;
                parms[10].Value = dto.PaymentState;
                parms[11].Value = dto.CustomerId;
                parms[12].Value = dto.PageIndex;                                        //?前?
                parms[13].Value = dto.PageCount;                                        //?大?
                parms[14].Value = dto.SortField;                                        //排序字段
                parms[15].Value = dto.OrderBy;                                          //排序方式

                DataSet ds = RunProcedureOutDataSet("Proc_Promotion_CustomerAnalysis", parms);

                iDataCount = Transform.TransInt32(parms[1].Value.ToString(), 0);
                strErrorInfo = Convert.ToString(parms[2].Value);
                if (!string.IsNullOrEmpty(strErrorInfo))
                {
                    ExceptionHandler.HandleException("获取客户优惠分析信息(GetPromotionCustomerAnalysis)：" + strErrorInfo);
                }

                return ds;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return null;
            }
        }

        /// <summary>
        /// 获取商品优惠分析信息
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="iDataCount">总条数 ，传入Int类型默认值</param>
        /// <param name="strErrorInfo">错误信息，传入String类型默认值</param>
        public DataSet GetPromotionProductAnalysis(PromotionProductDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Adds category, brand and label filters to the time, area and level inputs.
            // @CategoryWhere is NVarChar(4000), so longer text is cut to that size.
            iDataCount = 0;
            strErrorInfo = string.Empty;

            try
            {
                SqlParameter[] parms ={
                                      new SqlParameter("@Operate",SqlDbType.VarChar,50),
                                      new SqlParameter("@DataCount",SqlDbType.Int),
                                      new SqlParameter("@ErrorInfo",SqlDbType.NVarChar,100),
                                      new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                                      new SqlParameter("@StartTime",SqlDbType.DateTime),
                                      new SqlParameter("@EndTime",SqlDbType.DateTime),
                                      new SqlParameter("@AreaIds",SqlDbType.Text),
                                      new SqlParameter("@CustomerLevelId",SqlDbType.BigInt),
                                      new SqlParameter("@CategoryWhere",SqlDbType.NVarChar,4000),
                                      new SqlParameter("@BrandId",SqlDbType.BigInt),
                                      new SqlParameter("@LabelId",SqlDbType.BigInt),
                                      new SqlParameter("@CustomerId",SqlDbType.UniqueIdentifier),
                                      new SqlParameter("@PageIndex",SqlDbType.Int),
                                      new SqlParameter("@PageCount",SqlDbType.Int),
                                      new SqlParameter("@SortField",SqlDbType.VarChar,50),
                                      new SqlParameter("@OrderBy",SqlDbType.VarChar,10),
                 };
                parms[0].Value = dto.Operate;
                parms[1].Direction = ParameterDirection.Output;
                parms[2].Direction = ParameterDirection.Output;
                parms[3].Value = dto.QuarazoDataId;                                        //当前操作者BsysQuarazoData.Id
                parms[4].Value = dto.StartTime;                                         //开始时间
                parms[5].Value = dto.EndTime;                                           //结束时间
                parms[6].Value = dto.AreaIds;                                           //区域Ids
                parms[7].Value = dto.CustomerLevelId;                                   //客户等级Id
                parms[8].Value = dto.CategoryWhere;                                     //商品分类查??件
                parms[9].Value = dto.BrandId;                                           //商品??Id
                parms[10].Value = dto.LabelId;                                          //商品??Id
                parms[11].Value = dto.CustomerId;                                       //客户Id
                parms[12].Value = dto.PageIndex;                                        //?前?
                parms[13].Value = dto.PageCount;                                        //?大?
                parms[14].Value = dto.SortField;                                        //排序字段
                parms[15].Value = dto.OrderBy;                                          //排序方式
                // The outputs stay at indexes 1 and 2; the sixteen inputs and outputs line up with
                // the array above.
                DataSet ds = RunProcedureOutDataSet("Proc_Promotion_ProductAnalysis", parms);

                iDataCount = Transform.TransInt32(parms[1].Value.ToString(), 0);
                strErrorInfo = Convert.ToString(parms[2].Value);
                if (!string.IsNullOrEmpty(strErrorInfo))
                {
                    ExceptionHandler.HandleException("获取商品优惠分析信息(GetPromotionProductAnalysis)：" + strErrorInfo);
                }

                return ds;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return null;
            }
        }

        /// <summary>
        /// 获取营销活动分析信息
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="iDataCount">总条数 ，传入Int类型默认值</param>
        /// <param name="strErrorInfo">错误信息，传入String类型默认值</param>
        public DataSet GetPromotionActivityAnalysis(PromotionActivityDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Here @DataCount and @ErrorInfo sit at indexes 11 and 12, not 1 and 2, and the
            // read-back below uses those indexes. Any reordering of the array must update both the
            // Direction lines and the read-back.
            iDataCount = 0;
            strErrorInfo = string.Empty;

            try
            {
                SqlParameter[] parms ={
                                      new SqlParameter("@Operate",SqlDbType.VarChar,50),
                                      new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                                      new SqlParameter("@Query",SqlDbType.NVarChar,50),                 //查?字段
                                      new SqlParameter("@StartTime",SqlDbType.DateTime),
                                      new SqlParameter("@EndTime",SqlDbType.DateTime),
                                      new SqlParameter("@PromotionType",SqlDbType.Int),                 //优惠?型
                                      new SqlParameter("@AreaIds",SqlDbType.Text),
                                      new SqlParameter("@PageIndex",SqlDbType.Int),
                                      new SqlParameter("@PageCount",SqlDbType.Int),
                                      new SqlParameter("@SortField",SqlDbType.VarChar,50),
                                      new SqlParameter("@OrderBy",SqlDbType.VarChar,10),
                                      new SqlParameter("@DataCount",SqlDbType.Int),
                                      new SqlParameter("@ErrorInfo",SqlDbType.NVarChar,100),
                                      new SqlParameter("@CustomerLevelId",SqlDbType.BigInt),
                                      new SqlParameter("@Category",SqlDbType.Int)
                 };
                // Inputs and outputs are interleaved in this array, so each index assigned here
                // must be checked against its position above.
                parms[0].Value = dto.Operate;
                parms[1].Value = dto.QuarazoDataId;            //当前操作者BsysQuarazoData.Id
                parms[2].Value = dto.Query;                 //查?字段
                parms[3].Value = dto.StartTime;             //开始时间
                parms[4].Value = dto.EndTime;               //结束时间
                parms[5].Value = dto.PromotionType;         //优惠?型
                parms[6].Value = dto.AreaIds;               //区域Ids
                parms[7].Value = dto.PageIndex;             //?前?
                parms[8].Value = dto.PageCount;             //?大?
                parms[9].Value = dto.SortField;             //排序字段
                parms[10].Value = dto.OrderBy;              //排序方式
                parms[11].Direction = ParameterDirection.Output;
                parms[12].Direction = ParameterDirection.Output;
                parms[13].Value = dto.CustomerLevelId;      //客户等级Id
                parms[14].Value = dto.Category;             //产品分类
                DataSet ds = RunProcedureOutDataSet("Proc_Promotion_ActivityAnalysis", parms);

                // Index 11 is @DataCount and index 12 is @ErrorInfo, matching the Direction
                // settings above.
                iDataCount = Transform.TransInt32(parms[11].Value.ToString(), 0);
                strErrorInfo = Convert.ToString(parms[12].Value);
                if (!string.IsNullOrEmpty(strErrorInfo))
                {
                    ExceptionHandler.HandleException("获取营销活动分析信息(GetPromotionActivityAnalysis)：" + strErrorInfo);
                }

                return ds;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return null;
            }
        }

        /// <summary>
        /// 获取营销类型分析信息
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="iDataCount">总条数 ，传入Int类型默认值</param>
        /// <param name="strErrorInfo">错误信息，传入String类型默认值</param>
        public DataSet GetPromotionTypeAnalysis(PromotionTypeDTO dto, out int iDataCount, out string strErrorInfo)
        {
            // Like GetPromotionActivityAnalysis without @Query, so every later index shifts down
            // by one and the outputs are at 10 and 11.
            iDataCount = 0;
            strErrorInfo = string.Empty;

            try
            {
                SqlParameter[] parms ={
                                      new SqlParameter("@Operate",SqlDbType.VarChar,50),
                                      new SqlParameter("@QuarazoDataId",SqlDbType.UniqueIdentifier),
                                      new SqlParameter("@StartTime",SqlDbType.DateTime),
                                      new SqlParameter("@EndTime",SqlDbType.DateTime),
                                      new SqlParameter("@PromotionType",SqlDbType.Int),                 //优惠?型
                                      new SqlParameter("@AreaIds",SqlDbType.Text),
                                      new SqlParameter("@PageIndex",SqlDbType.Int),
                                      new SqlParameter("@PageCount",SqlDbType.Int),
                                      new SqlParameter("@SortField",SqlDbType.VarChar,50),
                                      new SqlParameter("@OrderBy",SqlDbType.VarChar,10),
                                      new SqlParameter("@DataCount",SqlDbType.Int),
                                      new SqlParameter("@ErrorInfo",SqlDbType.NVarChar,100),
                                      new SqlParameter("@CustomerLevelId",SqlDbType.BigInt),
                                      new SqlParameter("@Category",SqlDbType.Int)
                 };
                parms[0].Value = dto.Operate;
                parms[1].Value = dto.QuarazoDataId;        //当前操作者BsysQuarazoData.Id
                parms[2].Value = dto.StartTime;         //开始时间
                parms[3].Value = dto.EndTime;           //结束时间
                parms[4].Value = dto.PromotionType;     //活动种类
                parms[5].Value = dto.AreaIds;           //区域Ids
                parms[6].Value = dto.PageIndex;         //?前?
                parms[7].Value = dto.PageCount;         //?大?
                parms[8].Value = dto.SortField;         //排序字段
                parms[9].Value = dto.OrderBy;           //排序方式
                parms[10].Direction = ParameterDirection.Output;
                parms[11].Direction = ParameterDirection.Output;
                parms[12].Value = dto.CustomerLevelId;      //客户等级Id
                parms[13].Value = dto.Category;             //产品分类
                DataSet ds = RunProcedureOutDataSet("Proc_Promotion_TypeAnalysis", parms);

                // Reading index 10 and 11 here depends on @Query being absent; adding it back
                // would require shifting these reads.
                iDataCount = Transform.TransInt32(parms[10].Value.ToString(), 0);
                strErrorInfo = Convert.ToString(parms[11].Value);
                if (!string.IsNullOrEmpty(strErrorInfo))
                {
                    ExceptionHandler.HandleException("获取营销类型分析信息(GetPromotionTypeAnalysis)：" + strErrorInfo);
                }

                return ds;
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
                return null;
            }
        }

        /// <summary>
        /// 6.8.18	查看X当月新品
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public List<Model.Order_product_mid> GetProductChart_LM(string wheres)
        {
            // Runs the same query as GetSupplierProductChart except that the name, image and owner
            // columns come from ProductData instead of SupplierProduct, still joined on
            // SupplierOrderDetail.ProductId. Errors are logged and give an empty list.
            List<Model.Order_product_mid> list = new List<Model.Order_product_mid>();
            try
            {
                // Both joins are LEFT, so a detail whose product has no ProductData row appears
                // with NULL name, image and customer columns.
                string strSql = string.Format(@"SELECT ProductId,Price,OrderCount,
                                            ProductData.Name PName, ProductCode, ModelNum, ProductData.ImgName, ProductData.CustomerId ProductCustomerId
                                            FROM SupplierOrderDetail
                                            LEFT JOIN SupplierOrder ON SupplierOrder.Id = SupplierOrderId
                                            LEFT JOIN ProductData ON ProductData.Id = ProductId WHERE {0} ORDER BY SupplierOrder.CreateTime DESC", wheres);
                DataTable dt = Query(strSql).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    list = DataTableHelper.DataTableToList<Model.Order_product_mid>(dt).ToList();
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
            }
            return list;
        }

        /// <summary>
        /// 6.8.19	查看X每日采购**
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public List<Model.SupplierOrder> GetOrderChart_LM(string wheres)
        {
            // Runs exactly the same SELECT as GetSupplierOrderChart, oldest first, and handles
            // errors the same way, returning an empty list after logging.
            List<Model.SupplierOrder> list = new List<Model.SupplierOrder>();
            try
            {
                // Ordering is ascending by CreateTime, so callers plotting a daily series get the
                // rows in time order without sorting.
                string strSql = string.Format(@"SELECT NewSumPrice,FeedbackState,CreateTime,SupplierId FROM SupplierOrder WHERE {0} ORDER BY [CreateTime]", wheres);
                DataTable dt = Query(strSql).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    list = DataTableHelper.DataTableToList<Model.SupplierOrder>(dt).ToList();
                }
            }
            catch (Exception err)
            {
                ExceptionHandler.HandleException(err);
            }
            return list;
        }
    }
}
