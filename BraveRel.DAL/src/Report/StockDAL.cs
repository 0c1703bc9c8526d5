/*
 * Stock report queries that run the stored procedures Proc_ReportGetStock and Proc_Report_Stock
 * and map their first result table into StockData arrays. GetStock and the two GetStockAndOrder
 * overloads build the procedure arguments, call GetStockDT or GetStockTable, and then sort the
 * rows in memory. RowNum is assigned after sorting. DBNull numeric cells become 0. Failures are
 * passed to ExceptionHandler. GetStockDT then returns null, while GetStockTable returns an empty
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using BraveRel.Comm;
using DT = System.Data;

namespace BraveRel.DAL.Report
{
	/// <summary>
	/// 库存
	/// </summary>
	public class StockDAL : BaseDal
	{
		/// <summary>
		/// 得到库存
		/// </summary>
		/// <param name="manufacturersId"></param>
		/// <param name="affidataId"></param>
		/// <param name="productids"></param>
		/// <returns></returns>
		public Model.Report.StockData[] GetStock(Guid manufacturersId, Guid affidataId, IEnumerable<string> productids)
		{
			var wheres = "";
			// Product ids are joined with commas, so {"a","b"} becomes "a,b". An empty sequence
			// leaves "", which is passed on as @ProductIds.
			if (productids.Count() > 0)
				wheres = string.Join(",", productids);

			// No extra filter or ordering is sent. Sorting happens in memory below.
			var _dt = GetStockDT(manufacturersId, affidataId, wheres, "", "");
			// GetStockDT returns null only after it has handled an exception.
			if (_dt != null)
			{
				// Rows are ordered by UsableQty descending, with DBNull ranked as 0. RowNum is the
				// 1-based position after that sort. StockQty here is filled from the UsableQty
				// column.
				return _dt.Select().OrderByDescending(o => o["UsableQty"] == DBNull.Value ? 0 : (decimal)o["UsableQty"]).Select((s, i) => new Model.Report.StockData
				{
					RowNum = i + 1,
					ProductId = s["Id"].ToString(),
					StockQty = s["UsableQty"] == DBNull.Value ? 0 : (decimal)s["UsableQty"],
					StockMoneys = s["StockMoneys"] == DBNull.Value ? 0 : (decimal)s["StockMoneys"],
					CostPrice = s["CostPrice"] == DBNull.Value ? 0 : (decimal)s["CostPrice"],
					UnitName = s["UnitName"].ToString(),
				}).ToArray();
			}
			// On failure the caller gets an empty array, not null.
			return new Model.Report.StockData[] { };
		}

		/// <summary>
		/// The Guids and strings are all sent as varchar parameters, and the Guids are converted
		/// with ToString. Only the first table of the returned DataSet is used.
		/// </summary>
		public DT.DataTable GetStockDT(System.Guid manufacturersId, Guid affidataId, string productids, string wheres, string orderby)
		{
			try
			{
				SqlParameter[] parms = {
					new SqlParameter("@ManufacturersId" , SqlDbType.VarChar,100),
					new SqlParameter("@QuarazoDataId"      , SqlDbType.VarChar,100),
					new SqlParameter("@ProductIds"      , SqlDbType.VarChar,1000000),
					new SqlParameter("@Wheres"          , SqlDbType.VarChar,1000000),
                    new SqlParameter("@OrderBys", SqlDbType.VarChar,500)
				};

				parms[0].Value = manufacturersId.ToString();
				parms[1].Value = affidataId.ToString();
				parms[2].Value = productids;
				parms[3].Value = wheres;
				parms[4].Value = orderby;

				return this.RunProcedureOutDataSet(
				 "Proc_ReportGetStock", parms).Tables[0];
			}
			catch (Exception ex)
			{
				// The exception is reported and swallowed. Callers must check for null.
				ExceptionHandler.HandleException(ex);
				return null;
			}
		}






		/// <summary>
		/// 根据日期和库存数量查询订货表
		/// </summary>
		/// <param name="qty">订货数量</param>
		/// <param name="beginTime">开始时间</param>
		/// <param name="endTime">结束时间</param>
		/// <returns></returns>
		public Model.Report.StockData[] GetStockAndOrder(Guid ManufacturersId, int qty, DateTime beginTime, DateTime endTime)
		{
			// The filter starts with a space, as GetStockTable requires. It keeps rows whose
			// OrderQty is at most qty, with a null OrderQty counted as 0. For example, qty 5
			// appends " AND Isnull(C.OrderQty,0)<=5".
			var strWhere = " AND Isnull(C.OrderQty,0)<=" + qty;
			// endTime is moved forward one day before GetStockTable formats it as yyyy-MM-dd, so
			// the procedure receives the day after endTime.
			var _dt = GetStockTable(ManufacturersId, beginTime, endTime.AddDays(1), strWhere);
            // GetStockTable returns an empty table rather than null on failure, so this Select
            // needs no null check and yields an empty array. Rows are sorted by UsableQty
            // descending. A null LastStockDate is shown as "--".
            return _dt.Select().OrderByDescending(o => o["UsableQty"] == DBNull.Value ? 0 : (decimal)o["UsableQty"]).Select((s, i) => new Model.Report.StockData
            {
                RowNum = i + 1,
                ProductId = s["Id"].ToString(),
                ProductCode = s["ProductCode"].ToString(),
                ProductName = s["ProductName"].ToString(),
                ModelNum = s["ModelNum"].ToString(),
                CategoryName = s["CategoryName"].ToString(),
                StockQty = s["StockQty"] == DBNull.Value ? 0 : (decimal)s["StockQty"],
                UsableQty = s["UsableQty"] == DBNull.Value ? 0 : (decimal)s["UsableQty"],
                StockMoneys = s["StockMoneys"] == DBNull.Value ? 0 : (decimal)s["StockMoneys"],
                UsableMoneys = s["UsableMoneys"] == DBNull.Value ? 0 : (decimal)s["UsableMoneys"],
                CostPrice = s["CostPrice"] == DBNull.Value ? 0 : (decimal)s["CostPrice"],
                UnitName = s["UnitName"].ToString(),
                OrderQty = s["OrderQty"] == DBNull.Value ? 0 : (decimal)s["OrderQty"],
                SaleMoneys = s["SaleMoneys"] == DBNull.Value ? 0 : (decimal)s["SaleMoneys"],
                ProductState = s["ProductState"].ToString(),
                LastStockDate = s["LastStockDate"] == DBNull.Value ? "--" : ((DateTime)s["LastStockDate"]).ToString("yyyy-MM-dd"),
                SpecNames = s["SpecNames"].ToString(),
                ProductImg = s["ImgName"].ToString()
            }).ToArray();
		}

		/// <summary>
		/// 库存报表
		/// </summary>
		/// <param name="ManufacturersId"></param>
		/// <param name="strWhere"></param>
		/// <returns></returns>
		public Model.Report.StockData[] GetStockAndOrder(Guid ManufacturersId, string strWhere)
		{
			// Passing DateTime.MinValue for both dates makes GetStockTable send empty date
			// strings, so only strWhere narrows the rows.
			var _dt = GetStockTable(ManufacturersId, DateTime.MinValue, DateTime.MinValue, strWhere);
            // Unlike the other overload, rows are ranked by StockMoneys descending. This overload
            // also maps the fact, in-transit and purchase in-transit quantities and amounts.
            return _dt.Select().OrderByDescending(o => o["StockMoneys"] == DBNull.Value ? 0 : (decimal)o["StockMoneys"]).Select((s, i) => new Model.Report.StockData
            {
                RowNum = i + 1,
                ProductId = s["Id"].ToString(),
                ProductCode = s["ProductCode"].ToString(),
                ProductName = s["ProductName"].ToString(),
                ModelNum = s["ModelNum"].ToString(),
                CategoryName = s["CategoryName"].ToString(),
                StockQty = s["StockQty"] == DBNull.Value ? 0 : (decimal)s["StockQty"],
                UsableQty = s["UsableQty"] == DBNull.Value ? 0 : (decimal)s["UsableQty"],
                FactQty = s["FactQty"] == DBNull.Value ? 0 : (decimal)s["FactQty"],
                InTransitQty = s["InTransitQty"] == DBNull.Value ? 0 : (decimal)s["InTransitQty"],
                PurchaseIntransitQty = s["PurchaseIntransitQty"] == DBNull.Value ? 0 : (decimal)s["PurchaseIntransitQty"],
                StockMoneys = s["StockMoneys"] == DBNull.Value ? 0 : (decimal)s["StockMoneys"],
                UsableMoneys = s["UsableMoneys"] == DBNull.Value ? 0 : (decimal)s["UsableMoneys"],
                FactMoneys = s["FactMoneys"] == DBNull.Value ? 0 : (decimal)s["FactMoneys"],
                InTransitMoneys = s["InTransitMoneys"] == DBNull.Value ? 0 : (decimal)s["InTransitMoneys"],
                PurchaseIntransitMoneys = s["PurchaseIntransitMoneys"] == DBNull.Value ? 0 : (decimal)s["PurchaseIntransitMoneys"],
                CostPrice = s["CostPrice"] == DBNull.Value ? 0 : (decimal)s["CostPrice"],
                UnitName = s["UnitName"].ToString(),
                OrderQty = s["OrderQty"] == DBNull.Value ? 0 : (decimal)s["OrderQty"],
                SaleMoneys = s["SaleMoneys"] == DBNull.Value ? 0 : (decimal)s["SaleMoneys"],
                ProductState = s["ProductState"].ToString(),
                MultipleCategoryId = s["MultipleCategoryId"].ToString(),
                SpecNames = s["SpecNames"].ToString(),
                ProductImg = s["ImgName"].ToString()
            }).ToArray();
		}

		/// <summary>
		/// 运营报表 库存，销量，成本
		/// </summary>
		/// <param name="ManufacturersId"></param>
		/// <param name="beginTime"></param>
		/// <param name="endTime"></param>
		/// <param name="strWhere">除cf.ManufacturersId、时间外的where,必须有首尾空格</param>
		/// <returns></returns>
		public DataTable GetStockTable(Guid ManufacturersId, DateTime beginTime, DateTime endTime, string strWhere)
		{
			try
			{
				SqlParameter[] parms = {
					new SqlParameter("@QuarazoDataId"      , SqlDbType.VarChar,100),
					new SqlParameter("@BeginDate"       , SqlDbType.VarChar,50),
					new SqlParameter("@EndDate"         , SqlDbType.VarChar,50),
					new SqlParameter("@strWhere"        , SqlDbType.VarChar,100000)
				};

				parms[0].Value = ManufacturersId.ToString();
				// DateTime.MinValue serves as "no date" and becomes an empty string. Any other
				// value is sent as its date part only, so the time of day is dropped.
				parms[1].Value = beginTime == DateTime.MinValue ? "" : beginTime.ToString("yyyy-MM-dd");
				parms[2].Value = endTime == DateTime.MinValue ? "" : endTime.ToString("yyyy-MM-dd");
				// strWhere is passed through unchanged as @strWhere.
				parms[3].Value = strWhere;

				return this.RunProcedureOutDataSet(
				 "Proc_Report_Stock", parms).Tables[0];
			}
			catch (Exception ex)
			{
				ExceptionHandler.HandleException(ex);
				// Returning an empty table lets the GetStockAndOrder overloads call Select without
				// a null check.
				return new DataTable();
			}
		}
	}
}
