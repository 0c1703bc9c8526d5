/*
 * Reads order and order-line report data for one manufacturer or shop id and turns the rows into
 * OrderData and OrderProductData arrays. The public report methods pass a date range and
 * caller-built SQL filter fragments to two private helpers. Those helpers send everything as
 * string parameters to the stored procedures Proc_Report_Order and Proc_Report_Product and return
 * the first result table. The public methods then map each row column by column. GetNOFinshOrder
 * runs the inline query in strSqlTable instead, and a failed procedure call is reported to
 * ExceptionHandler and comes back as an empty array.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using BraveRel.Model.Report;
using BraveRel.Comm;

namespace BraveRel.DAL.Report
{
    using OrderData = BraveRel.Model.Report.OrderData;
    /// <summary>
    /// Report-only data access; the Query and RunProcedureOutDataSet helpers it calls are not
    /// defined in this class and are reached through BaseDal.
    /// </summary>
    public class OrderDataDAL:BaseDal
    {
        /// <summary>
        /// Hands null to BaseDal in place of the database name that ReturnBill's second constructor
        /// passes; this class offers no other constructor.
        /// </summary>
        public OrderDataDAL()
            : base(null)
        {
        }

        /// <summary>
        /// 支持模糊查询，%如果为客户查询则去strWhere里找为客户
        /// </summary>
        public OrderData[] GetOrderByDate(Guid ManufacturersId, DateTime beginTime, DateTime endTime, string strWhere = "", string strCustomerWhere = " AND 1=0 ")
        {
            // The procedure receives dates formatted as yyyy-MM-dd with no time part, so the end
            // is moved to midnight of the next day. An endTime of day D at 15:30 becomes D+1 00:00
            // and is sent as D+1, so orders placed during day D fall inside the range. GetOrder
            // skips this step.
            var dt = GetOrderTable(ManufacturersId, beginTime, endTime.AddDays(1).Date, strWhere, strCustomerWhere);

            // Select() with no filter returns every row. SaleMoneys is the only column checked for
            // DBNull, where it becomes 0. CreateTime and CustTotalCount are cast directly and
            // throw on a null value. String columns turn a null into an empty string through
            // DBNull.ToString.
            return dt.Select().Select(s => new OrderData
            {
                OrderNo = s["OrderNo"].ToString(),
                CreateTime = (DateTime)s["CreateTime"],
                SaleMoneys = s["SaleMoneys"] == DBNull.Value ? 0 : (decimal)s["SaleMoneys"],
                CustomerId = s["CustomerId"].ToString(),
                CustomerName = s["CustomerName"].ToString(),
                AreaId = s["AreaId"].ToString(),
                AreaName = s["AreaName"].ToString(),
                StaffName = s["StaffName"].ToString(),
                OrderSource = s["OrderSource"].ToString(),
                OrderState = s["OrderState"].ToString(),
                OrderType = s["OrderType"].ToString(),
                LevelId = s["LevelId"].ToString(),
                LevelName = s["LevelName"].ToString(),
                StaffId = s["StaffId"].ToString(),
                DepartmentName = s["DepartmentName"].ToString(),
                StaffCommissionerId = s["StaffCommissionerId"].ToString(),
                StaffCommissionerName = s["StaffCommissionerName"].ToString(),
                RootAreaId = s["RootAreaId"].ToString(),
                RootAreaName = s["RootAreaName"].ToString(),
                CustTotalCount = (int)s["CustTotalCount"]
            }).ToArray();
        }

        /// <summary>
        /// 获得截至到所有商品
        /// </summary>
        public OrderProductData[] GetOrdeProductrByDate(Guid ManufacturersId, DateTime beginTime, DateTime endTime, string strWhere = "")
        {
            // Same one-day extension of the end date as GetOrderByDate; strWhere reaches
            // Proc_Report_Product unchanged.
            var dt = GetProductTable(ManufacturersId, beginTime, endTime.AddDays(1).Date, strWhere);

            // One product line per row. Unlike GetProduct, this mapping also reads CategoryName
            // and SpecNames, so the procedure result must contain them. Every numeric column is
            // cast straight to decimal with no null handling; the order's Id column lands in
            // OrderId and ImgName lands in ProductImg.
            return dt.Select().Select(s => new OrderProductData
            {
                OrderId = s["Id"].ToString(),
                OrderNo = s["OrderNo"].ToString(),
                CreateTime = (DateTime)s["CreateTime"],
                CustomerId = s["CustomerId"].ToString(),
                CustomerName = s["CustomerName"].ToString(),
                AreaName = s["AreaName"].ToString(),
                LevelName = s["LevelName"].ToString(),
                ProductId = s["ProductId"].ToString(),
                ProductCode = s["ProductCode"].ToString(),
                ProductName = s["ProductName"].ToString(),
                ModelNum = s["ModelNum"].ToString(),
                LabelName = s["LabelName"].ToString(),
                BrandName = s["BrandName"].ToString(),
                CategoryName = s["CategoryName"].ToString(),
                Price = (decimal)s["Price"],
                Quantity = (decimal)s["Quantity"],
                SaleMoneys = (decimal)s["SaleMoneys"],
                GrossProfit = (decimal)s["GrossProfit"],
                UnitName = s["UnitName"].ToString(),
                LabelId = s["LabelId"].ToString(),
                MultipleCategoryId = s["MultipleCategoryId"].ToString(),
                ProductImg = s["ImgName"].ToString(),
                SpecNames = s["SpecNames"].ToString()
            }).ToArray();
        }



        private string strSqlTable = @"
        SELECT  OrderData.OrderNo,OrderData.CreateTime,NewSumPrice AS SaleMoneys,CustomerId,CustomerName,
        Area.AreaName,StaffData.Name AS StaffName,
        ISNULL(A.Description,'无') AS OrderSource,
		ISNULL(B.Description,'无') AS OrderState,
        CASE WHEN IsSalesPresell=1 THEN '预售订单' WHEN IsSpecial=1 THEN '特批价订单' ELSE '普通订单'END AS OrderType
FROM    dbo.OrderData
        LEFT JOIN dbo.CustomerData ON CustomerData.Id=OrderData.CustomerId
        LEFT JOIN dbo.LevelData ON LevelData.Id=CustomerData.LevelId
        LEFT JOIN dbo.Area ON Area.Id=CustomerData.Area
        LEFT JOIN dbo.EnumData AS A ON A.Value=OrderData.OrderSource AND A.Type='OrderSource'
        LEFT JOIN dbo.EnumData AS B ON B.Value=OrderData.OrderState AND B.Type='OrderState'
        LEFT JOIN dbo.StaffData ON StaffData.Id=OrderData.SalesId WHERE OrderData.Release=1 AND OrderData.OrderState<>7 AND OrderData.OrderState<>6 AND OrderData.ManufacturersId=@Mid ";

        public OrderData[] GetNOFinshOrder(Guid ManufacturersId)
        {
            var dt = Query(strSqlTable, ManufacturersId);

            return dt.Select().Select(s => new OrderData
            {
                OrderNo = s["OrderNo"].ToString(),
                CreateTime = (DateTime)s["CreateTime"],
                SaleMoneys = s["SaleMoneys"] == DBNull.Value ? 0 : (decimal)s["SaleMoneys"],
                CustomerId = s["CustomerId"].ToString(),
                CustomerName = s["CustomerName"].ToString(),
                AreaName = s["AreaName"].ToString(),
                StaffName = s["StaffName"].ToString(),
                OrderSource = s["OrderSource"].ToString(),
                OrderState = s["OrderState"].ToString(),
                OrderType = s["OrderType"].ToString()
            }).ToArray();
        }




        /// <summary>
        /// 支持模糊查询，%如果为客户查询则去strWhere里找为客户
        /// </summary>
        public OrderData[] GetOrder(Guid QuarazoDataId, DateTime beginTime, DateTime endTime, string strWhere = "", string strCustomerWhere = " AND 1=0 ")
        {
            // endTime is passed as given, so only its date part is sent and the range ends at the
            // end date itself, one day earlier than GetOrderByDate would send for the same input.
            var dt = GetOrderTable(QuarazoDataId, beginTime, endTime, strWhere, strCustomerWhere);

            // Mapping matches GetOrderByDate, including the 0 for a null SaleMoneys and the hard
            // casts on CreateTime and CustTotalCount.
            return dt.Select().Select(s => new OrderData
            {
                OrderNo = s["OrderNo"].ToString(),
                CreateTime = (DateTime)s["CreateTime"],
                SaleMoneys = s["SaleMoneys"] == DBNull.Value ? 0 : (decimal)s["SaleMoneys"],
                CustomerId = s["CustomerId"].ToString(),
                CustomerName = s["CustomerName"].ToString(),
                AreaId = s["AreaId"].ToString(),
                AreaName = s["AreaName"].ToString(),
                StaffName = s["StaffName"].ToString(),
                OrderSource = s["OrderSource"].ToString(),
                OrderState = s["OrderState"].ToString(),
                OrderType = s["OrderType"].ToString(),
                LevelId = s["LevelId"].ToString(),
                LevelName = s["LevelName"].ToString(),
                StaffId = s["StaffId"].ToString(),
                DepartmentName = s["DepartmentName"].ToString(),
                StaffCommissionerId = s["StaffCommissionerId"].ToString(),
                StaffCommissionerName = s["StaffCommissionerName"].ToString(),
                RootAreaId = s["RootAreaId"].ToString(),
                RootAreaName = s["RootAreaName"].ToString(),
                CustTotalCount = (int)s["CustTotalCount"]
            }).ToArray();
        }

        /// <summary>
        /// 获得截至到所有商品
        /// </summary>
        public OrderProductData[] GetProduct(Guid QuarazoDataId, DateTime beginTime, DateTime endTime, long LevelId = 0, long BrandId = 0, long LabelId = 0, string strWhere = "")
        {
            // Each id filter is added only when it is positive, and is appended after any caller
            // text. With LevelId 3, BrandId 0 and LabelId 7, an empty strWhere becomes " AND
            // LevelId = 3 AND LabelId = 7". Because every fragment starts with AND, strWhere has
            // to be a series of AND-joined conditions too.
            strWhere += (LevelId > 0 ? " AND LevelId = " + LevelId : "") + (BrandId > 0 ? " AND BrandId = " + BrandId : "") + (LabelId > 0 ? " AND LabelId = " + LabelId : "");
            // The end date is not extended here, unlike GetOrdeProductrByDate.
            var dt = GetProductTable(QuarazoDataId, beginTime, endTime, strWhere);

            // CategoryName and SpecNames are not read, so they stay at their defaults in this
            // result.
            return dt.Select().Select(s => new OrderProductData
            {
                OrderId = s["Id"].ToString(),
                OrderNo = s["OrderNo"].ToString(),
                CreateTime = (DateTime)s["CreateTime"],
                CustomerId = s["CustomerId"].ToString(),
                CustomerName = s["CustomerName"].ToString(),
                AreaName = s["AreaName"].ToString(),
                LevelName = s["LevelName"].ToString(),
                ProductId = s["ProductId"].ToString(),
                ProductCode = s["ProductCode"].ToString(),
                ProductName = s["ProductName"].ToString(),
                ModelNum = s["ModelNum"].ToString(),
                LabelName = s["LabelName"].ToString(),
                BrandName = s["BrandName"].ToString(),
                Price = (decimal)s["Price"],
                Quantity = (decimal)s["Quantity"],
                SaleMoneys = (decimal)s["SaleMoneys"],
                GrossProfit = (decimal)s["GrossProfit"],
                UnitName = s["UnitName"].ToString(),
                LabelId = s["LabelId"].ToString(),
                MultipleCategoryId = s["MultipleCategoryId"].ToString(),
                ProductImg = s["ImgName"].ToString()
            }).ToArray();
        }

        /// <summary>
        /// 获得店铺订单数据
        /// </summary>
        private DataTable GetOrderTable(Guid QuarazoDataId, DateTime beginTime, DateTime endTime, string strWhere, string strCustomerWhere)
        {
            // Any failure, including a result with no table, is reported and replaced by an empty
            // DataTable. Select() on that table yields no rows, so the public methods return an
            // empty array instead of throwing.
            try
            {
                // All five values go over as VarChar, so the procedure gets the id as text and the
                // dates as strings. The names and order must match what Proc_Report_Order
                // declares.
                SqlParameter[] parameters = {
                    new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                    new SqlParameter("@BeginDate",SqlDbType.VarChar,50),
                    new SqlParameter("@EndDate",SqlDbType.VarChar,50),
                    new SqlParameter("@strWhere",SqlDbType.VarChar,100000),
                    new SqlParameter("@strCustomerWhere",SqlDbType.VarChar,100000)
                    };

                parameters[0].Value = QuarazoDataId.ToString();
                // Formatting keeps only the date, so any time of day on beginTime or endTime is
                // dropped before the call.
                parameters[1].Value = beginTime.ToString("yyyy-MM-dd");
                parameters[2].Value = endTime.ToString("yyyy-MM-dd");
                parameters[3].Value = strWhere;
                parameters[4].Value = strCustomerWhere;

                // Only the first table of the returned DataSet is read; any further result sets
                // are ignored.
                DataSet ds = RunProcedureOutDataSet("Proc_Report_Order", parameters);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return new DataTable();
            }
        }

        /// <summary>
        /// 获得店铺产品销售数据
        /// </summary>
        private DataTable GetProductTable(Guid QuarazoDataId, DateTime beginTime, DateTime endTime, string strWhere)
        {
            // Same failure handling as GetOrderTable: report the exception and return an empty
            // table.
            try
            {
                // Same layout as GetOrderTable without the customer filter; four string values go
                // to Proc_Report_Product.
                SqlParameter[] parameters = {
                    new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                    new SqlParameter("@BeginDate",SqlDbType.VarChar,50),
                    new SqlParameter("@EndDate",SqlDbType.VarChar,50),
                    new SqlParameter("@strWhere",SqlDbType.VarChar,100000)
                    };

                parameters[0].Value = QuarazoDataId.ToString();
                parameters[1].Value = beginTime.ToString("yyyy-MM-dd");
                parameters[2].Value = endTime.ToString("yyyy-MM-dd");
                parameters[3].Value = strWhere;

                DataSet ds = RunProcedureOutDataSet("Proc_Report_Product", parameters);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return new DataTable();
            }
        }
    }
}
