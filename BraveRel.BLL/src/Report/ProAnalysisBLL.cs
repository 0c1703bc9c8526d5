/*
 * Builds product, stock and order report objects for a manufacturer, each public method filling
 * one report model with totals, top-N shares, a ListData of anonymous rows and the Columns that
 * describe them. Filter arguments become SQL condition fragments appended to a where string that
 * is handed to the order or stock DAL; most filters are skipped when empty or "0". Order rows are
 * grouped by a key through the GroupOrder overloads, each group is summarised by NewItem and
 * numbered by descending quantity, TotalData fills the shared totals, and GetColumnInfo derives
 * column titles from the selector's member names through the static keys table. Paging happens in
 * memory after the totals are computed, so totals cover rows outside the requested page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using BraveRel.Comm;
using BraveRel.DAL.Report;
using BraveRel.Model;
using BraveRel.Model.Report;

namespace BraveRel.BLL.Report
{
    /// <summary>
    /// Stateless holder of static report builders; the only shared state is the read-only keys
    /// table consulted by GetColumnInfo, and every call creates its own DAL and BLL objects.
    /// </summary>
    public class ProAnalysisBLL
    {
        /// <summary>
        /// Maps member names of a selector's anonymous type to column titles; GetColumnInfo emits a
        /// column only for members found here, so adding a field to a selector without an entry
        /// here leaves it out of Columns while still returning it in ListData.
        /// </summary>
        private static Dictionary<string, string> keys = new Dictionary<string, string>() { { "RowNum", "序号" }, { "CustCount", "下单客户" }, { "OrderCount", "订单量" }, { "OrderCountPercent", "订单量占比" }, { "SaleMoneys", "商品金额" }, { "SaleMoneysPercent", "金额占比" }, { "CustomerName", "客户名称" }, { "AreaName", "客户区域" }, { "LevelName", "客户级别" }, { "ModelNum", "商品型号" }, { "ProductCode", "商品编码" }, { "ProductName", "商品名称" }, { "LabelName", "商品标签" }, { "BrandName", "商品品牌" }, { "CategoryName", "商品分类" }, { "Quantity", "商品销量" }, { "QuantityPercent", "销量占比" }, { "PenQuantity", "笔单量" }, { "CustQuantity", "客单量" }, { "UnitName", "单位" } };

        /// <summary>
        /// Per-product sales analysis: builds the filter, loads the order-product rows in the date
        /// range, groups them by ProductId through the paging GroupOrder overload, then adds
        /// pen-quantity extremes and the cumulative top 10, 20 and 50 shares of money and quantity.
        /// </summary>
        public static ProSaleAnalysisData ProSaleAnalysisData(Guid ManufacturersId, DateTime begin, DateTime end, string levelId, string areaId, string category, string brandId, string labelId, string customerid, int pagesize, int pagenum)
        {
            ProSaleAnalysisData data = new ProSaleAnalysisData();
            OrderDataDAL dal = new OrderDataDAL();
            AttributionAreaDataBll attarea = new AttributionAreaDataBll();
            ProductCategoryDataBll categoty = new ProductCategoryDataBll();
            #region 条件过滤

            string strWhere = "";
            // The area filter covers the chosen area and every area GetChild returns for it; with
            // areaId "5" and children 7 and 9 the fragment is " AND AttributionAreaId in (5,7,9)
            // ". Convert.ToInt64 throws a FormatException when areaId is not numeric.
            if (!string.IsNullOrEmpty(areaId) && areaId != "0")
            {
                string areaIds = areaId;
                List<Model.AttributionAreaData> attData = attarea.GetChild(Convert.ToInt64(areaId), ManufacturersId);
                foreach (Model.AttributionAreaData item in attData)
                {
                    areaIds += "," + item.Id;
                }
                strWhere += string.Format(" AND AttributionAreaId in ({0}) ", areaIds);
            }
            // String ids are quoted in the fragment and passed through EscapeSql first, so a quote
            // inside the value is doubled rather than ending the literal.
            if (!string.IsNullOrEmpty(levelId) && levelId != "0")
            {
                strWhere += string.Format(" AND LevelId = '{0}' ", EscapeSql(levelId));
            }
            if (!string.IsNullOrEmpty(brandId) && brandId != "0")
            {
                strWhere += string.Format(" AND BrandId= '{0}' ", EscapeSql(brandId));
            }
            if (!string.IsNullOrEmpty(labelId) && labelId != "0")
            {
                strWhere += string.Format(" AND LabelId= '{0}' ", EscapeSql(labelId));
            }
            // Unlike the other filters, the customer filter has no "0" sentinel and is skipped
            // only when blank or whitespace.
            if (!string.IsNullOrWhiteSpace(customerid))
            {
                strWhere += string.Format(" AND CustomerData.Id='{0}' ", EscapeSql(customerid));
            }
            // The category fragment is appended exactly as passed, so it must already be a
            // complete condition starting with AND, or empty; a null value appends nothing because
            // string concatenation treats null as empty.
            strWhere += category;

            #endregion

            // Every later figure in this method is derived from these rows; grouping and totals
            // run in memory on them.
            OrderProductData[] orderlist = dal.GetOrdeProductrByDate(ManufacturersId, begin, end, strWhere);
            // The same selector serves twice: compiled, it projects each group into a ListData
            // row, and read as an expression tree, it supplies the member names that GetColumnInfo
            // turns into Columns.
            Expression<Func<OrderProductGroup, object>> body = s => new
            {
                RowNum = s.RowNum,
                ProductCode = s.ProductCode,
                ProductName = s.ProductName,
                UnitName = s.UnitName,
                ModelNum = s.ModelNum,
                CategoryName = s.CategoryName,
                Quantity = s.Quantity,
                QuantityPercent = s.QuantityPercent,
                SaleMoneys = s.SaleMoneys,
                SaleMoneysPercent = s.SaleMoneysPercent,
                CustCount = s.CustCount,
                OrderCount = s.OrderCount,
                PenQuantity = s.PenQuantity,
                CustQuantity = s.CustQuantity
            };
            // Fills data.Columns, the totals, PageCount and ListData, and returns the groups
            // sorted by descending quantity; when pagesize > 0 and pagenum <= 0 the returned list
            // is already cut to the first page, otherwise it holds every group.
            var listdata = GroupOrder(data, orderlist, t => t.ProductId, body, Convert.ToInt32(pagesize), Convert.ToInt32(pagenum), null);
            // The guard keeps Min, Max and the share divisions off an empty set; with no groups
            // the extreme and top-N fields keep their defaults.
            if (listdata.Count > 0)
            {
                // These extremes come from single order-product rows, not from the per-product
                // groups, so they give the smallest and largest quantity on one order line.
                data.MinPenQuantity = orderlist.Min(m => m.Quantity);
                data.MaxPenQuantity = orderlist.Max(m => m.Quantity);
                // The groups are ordered by quantity, so SaleMoneysTop10 is the money of the ten
                // best-selling products by quantity, not of the ten highest-earning ones; with
                // fewer than ten groups Take returns them all and the share reaches 100.
                var selectList = listdata.Take(10);
                data.SaleMoneysTop10 = selectList.Sum(s => s.SaleMoneys);
                // Share as a percentage rounded to two places: 300 of a 1200 total gives 300 * 100
                // / 1200 = 25.00.
                data.SaleMoneysPercentTop10 = Math.Round(data.SaleMoneysTop10 * 100 / data.TotalSaleMoneys, 2);
                data.QuantityTop10 = selectList.Sum(s => s.Quantity);
                data.QuantityPercentTop10 = Math.Round(data.QuantityTop10 * 100 / data.TotalQuantity, 2);
                // Take(20) includes the first ten again, so the top 20 and top 50 figures are
                // cumulative, not the next band.
                selectList = listdata.Take(20);
                data.SaleMoneysTop20 = selectList.Sum(s => s.SaleMoneys);
                data.SaleMoneysPercentTop20 = Math.Round(data.SaleMoneysTop20 * 100 / data.TotalSaleMoneys, 2);
                data.QuantityTop20 = selectList.Sum(s => s.Quantity);
                data.QuantityPercentTop20 = Math.Round(data.QuantityTop20 * 100 / data.TotalQuantity, 2);

                selectList = listdata.Take(50);
                data.SaleMoneysTop50 = selectList.Sum(s => s.SaleMoneys);
                data.SaleMoneysPercentTop50 = Math.Round(data.SaleMoneysTop50 * 100 / data.TotalSaleMoneys, 2);
                data.QuantityTop50 = selectList.Sum(s => s.Quantity);
                data.QuantityPercentTop50 = Math.Round(data.QuantityTop50 * 100 / data.TotalQuantity, 2);
            }
            return data;
        }
        /// <summary>
        /// 库存分析
        /// </summary>
        /// <param name="search">搜索</param>
        /// <param name="category">商品类别</param>
        /// <param name="pagesize">显示条数</param>
        /// <param name="pagenum">页码</param>
        public static ProStressAnalysisData ProStressAnalysisData(Guid ManufacturersId, string search, string brandId, string labelId, string category, int pagesize = 0, int pagenum = 0)
        {
            // Stock analysis: filters products by search text, brand, label and category, loads
            // stock rows through GetStockAndOrder, computes totals, averages, maxima and top-N
            // shares of usable stock over all rows, then pages and projects the rows.
            ProStressAnalysisData data = new ProStressAnalysisData();
            StockDAL dal = new StockDAL();
            ProductCategoryDataBll catebll = new ProductCategoryDataBll();
            #region 条件过滤

            string strWhere = "";
            // The search text is matched with LIKE against name, code, model number and keyword;
            // EscapeSql only doubles quotes, so % and _ typed by the user still act as wildcards.
            if (!string.IsNullOrEmpty(search))
            {
                strWhere += string.Format(" AND (ProductData.Name like '%{0}%' OR ProductCode like '%{0}%' OR ModelNum like '%{0}%' OR Keyword like '%{0}%')", EscapeSql(search));
            }
            if (!string.IsNullOrEmpty(brandId) && brandId != "0")
            {
                strWhere += string.Format(" AND BrandId= '{0}' ", EscapeSql(brandId));
            }
            if (!string.IsNullOrEmpty(labelId) && labelId != "0")
            {
                strWhere += string.Format(" AND LabelId= '{0}' ", EscapeSql(labelId));
            }
            strWhere += category;
            #endregion
            var stocklist = dal.GetStockAndOrder(ManufacturersId, strWhere);
            // Sums, averages and maxima are computed only when rows exist, which keeps Max and the
            // per-row averages off an empty array; otherwise they stay at their defaults.
            if (stocklist.Length > 0)
            {
                data.TotalStockQty = stocklist.Sum(s => s.StockQty);
                data.TotalStockMoneys = Math.Round(stocklist.Sum(s => s.StockMoneys), 2);
                // Averages are per stock row: a total of 500 over 4 rows gives 125.00.
                data.AvgStockQty = Math.Round(data.TotalStockQty / stocklist.Length, 2);
                data.AvgStockMoneys = Math.Round(data.TotalStockMoneys / stocklist.Length, 2);
                data.MaxStockQty = stocklist.Max(m => m.StockQty);
                data.MaxStockMoneys = Math.Round(stocklist.Max(s => s.StockMoneys), 2);
                data.TotalUsableQty = stocklist.Sum(s => s.UsableQty);
                data.TotalUsableMoneys = Math.Round(stocklist.Sum(s => s.UsableMoneys), 2);
                data.MaxUsableQty = stocklist.Max(m => m.UsableQty);
                data.MaxUsableMoneys = Math.Round(stocklist.Max(s => s.UsableMoneys), 2);

                data.TotalFactQty = stocklist.Sum(s => s.FactQty);
                data.TotalFactMoneys = Math.Round(stocklist.Sum(s => s.FactMoneys), 2);
                data.MaxFactQty = stocklist.Max(s => s.FactQty);
                data.MaxFactMoneys = Math.Round(stocklist.Max(s => s.FactMoneys), 2);
                data.TotalPurchaseInTransitQty = stocklist.Sum(s => s.PurchaseIntransitQty);
                data.TotalPurchaseInTransitMoneys = Math.Round(stocklist.Sum(s => s.PurchaseIntransitMoneys), 2);
                // Each share of the single largest row against its total is skipped when the total
                // is zero, leaving the percentage at its default instead of dividing by zero.
                if (data.TotalUsableQty > 0)
                {
                    data.MaxUsableQtyPercent = Math.Round(data.MaxUsableQty * 100 / data.TotalUsableQty, 2);
                }
                if (data.TotalFactQty > 0)
                {
                    data.MaxFactQtyPercent = Math.Round(data.MaxFactQty * 100 / data.TotalFactQty, 2);
                }
                if (data.TotalUsableMoneys > 0)
                {
                    data.MaxUsableMoneysPercent = Math.Round(data.MaxUsableMoneys * 100 / data.TotalUsableMoneys, 2);
                }
                if (data.TotalFactMoneys > 0)
                {
                    data.MaxFactMoneysPercent = Math.Round(data.MaxFactMoneys * 100 / data.TotalFactMoneys, 2);
                }
                // Rows are ranked by usable quantity and cut to 100; the top 20, 50 and 100 sums
                // are nested prefixes of that ranking, so each includes the smaller ones.
                var sarr = stocklist.OrderByDescending(s => s.UsableQty).Take(100);
                var models = sarr.Take(20);
                data.UsableMoneysTop20 = Math.Round(models.Sum(s => s.UsableMoneys), 2);
                data.UsableQtyTop20 = models.Sum(s => s.UsableQty);
                models = sarr.Take(50);
                data.UsableMoneysTop50 = Math.Round(models.Sum(s => s.UsableMoneys), 2);
                data.UsableQtyTop50 = models.Sum(s => s.UsableQty);
                models = sarr.Take(100);
                data.UsableMoneysTop100 = Math.Round(models.Sum(s => s.UsableMoneys), 2);
                data.UsableQtyTop100 = models.Sum(s => s.UsableQty);

            }
            // These shares sit outside the row guard; with no rows the totals are zero and both
            // blocks are skipped.
            if (data.TotalUsableQty != 0)
            {
                data.UsableQtyPercentTop20 = Math.Round(data.UsableQtyTop20 * 100 / data.TotalUsableQty, 2);
                data.UsableQtyPercentTop50 = Math.Round(data.UsableQtyTop50 * 100 / data.TotalUsableQty, 2);
                data.UsableQtyPercentTop100 = Math.Round(data.UsableQtyTop100 * 100 / data.TotalUsableQty, 2);
            }
            if (data.TotalUsableMoneys != 0)
            {
                data.UsableMoneysPercentTop20 = Math.Round(data.UsableMoneysTop20 * 100 / data.TotalUsableMoneys, 2);
                data.UsableMoneysPercentTop50 = Math.Round(data.UsableMoneysTop50 * 100 / data.TotalUsableMoneys, 2);
                data.UsableMoneysPercentTop100 = Math.Round(data.UsableMoneysTop100 * 100 / data.TotalUsableMoneys, 2);
            }
            // Paging runs after every total, so the summary always describes the full result. A
            // pagenum of zero or less is treated as page 1, and pagesize 0 returns all rows with
            // PageCount left at its default.
            if (pagesize > 0)
            {
                if (pagenum <= 0)
                {
                    pagenum = 1;
                }
                // Page count rounds up: 45 rows with pagesize 20 give ceil(2.25) = 3.
                data.PageCount = (int)Math.Ceiling(stocklist.Length * 1M / pagesize);
                // Take then Skip selects one page: for page 2 of size 20, Take(40).Skip(20) yields
                // rows 21 to 40; a page past the end yields an empty array.
                stocklist = stocklist.Take(pagenum * pagesize).Skip((pagenum - 1) * pagesize).ToArray();
            }
            // StockMoneysPercent compares each row with the unpaged total, so the percentages on
            // one page need not add up to 100.
            data.ListData = stocklist.Select(s => new
            {
                RowNum = s.RowNum,
                ProductId = s.ProductId,
                ProductCode = s.ProductCode,
                ProductName = s.ProductName,
                ModelNum = s.ModelNum,
                CategoryName = s.CategoryName,
                UnitName = s.UnitName,
                OrderQty = s.OrderQty,
                SaleMoneys = s.SaleMoneys,
                CostPrice = s.CostPrice,
                UsableQty = s.UsableQty,
                UsableMoneys = s.UsableMoneys,
                FactQty = s.FactQty,
                FactMoneys = s.FactMoneys,
                InTransitQty = s.InTransitQty,
                InTransitMoneys = s.InTransitMoneys,
                PurchaseIntransitQty = s.PurchaseIntransitQty,
                PurchaseIntransitMoneys = s.PurchaseIntransitMoneys,
                StockQty = s.StockQty,
                StockMoneys = s.StockMoneys,
                SpecNames = s.SpecNames,
                ProductImg = s.ProductImg,
                StockMoneysPercent = data.TotalStockMoneys == 0 ? 0M : Math.Round(s.StockMoneys * 100 / data.TotalStockMoneys, 2)
            }).ToArray();
            // Fixed column list; each field must match a member name of the projection above, and
            // formatter strings are passed through unchanged with the column.
            data.Columns = new ColumnInfo[]{
                new ColumnInfo(){field="RowNum",title="序号"},
                new ColumnInfo(){field="ProductName",title="商品名称",width=300,formatter="formatProduct"},
                new ColumnInfo(){field="ModelNum",title="型号"},
                new ColumnInfo(){field="CategoryName",title="商品类别"},
                new ColumnInfo(){field="UnitName",title="单位"},
                new ColumnInfo(){field="OrderQty",title="商品销量"},
                new ColumnInfo(){field="SaleMoneys",title="商品金额"},
                new ColumnInfo(){field="CostPrice",title="单位成本价"},
                new ColumnInfo(){field="UsableQty",title="可售库存"},
                new ColumnInfo(){field="UsableMoneys",title="可售库存成本"},

                new ColumnInfo(){field="FactQty",title="实际库存"},
                new ColumnInfo(){field="FactMoneys",title="实际库存成本"},

                new ColumnInfo(){field="InTransitQty",title="调拨在途量"},
                new ColumnInfo(){field="InTransitMoneys",title="调拨在途量成本"},

                new ColumnInfo(){field="PurchaseIntransitQty",title="采购在途量"},
                new ColumnInfo(){field="PurchaseIntransitMoneys",title="采购在途量成本"},

                new ColumnInfo(){field="StockQty",title="总库存"},
                new ColumnInfo(){field="StockMoneys",title="总成本"},
                new ColumnInfo(){field="StockMoneysPercent",title="总成本占比",formatter="formatPercent"}
            };
            return data;
        }

        /// <summary>
        /// Best-seller analysis: groups current-period order rows for affidataId by product, keeps
        /// the first topcount by quantity, joins stock and the previous period's sales per product,
        /// then adds totals, growth maxima and top-N shares before paging.
        /// </summary>
        public static ProBoomAnalysisData ProBoomAnalysisData(Guid manufacturersId, Guid affidataId, DateTime begin, DateTime end, int topcount, int pagesize, int pagenum)
        {
            ProBoomAnalysisData data = new ProBoomAnalysisData();
            // The previous period ends the day before begin and runs back ts.Days more days: when
            // end is 9 days after begin, the earlier window also spans 10 calendar days, matching
            // Days = ts.Days + 1 in the rows. ts.Days drops any partial day.
            TimeSpan ts = end - begin;
            var LastBeing = begin.AddDays(-1).Date;
            var LastEnd = LastBeing.AddDays(-ts.Days);
            // Both periods use the unfiltered GroupOrder overload, so groups arrive sorted by
            // descending quantity with RowNum set from that order.
            var curListdata = GroupOrder(affidataId, begin, end, t => t.ProductId);
            var lastlistdata = GroupOrder(affidataId, LastEnd, LastBeing, t => t.ProductId);
            // Only the first topcount products are kept; a topcount of zero or less yields an
            // empty list and so an empty report.
            curListdata = curListdata.Take(topcount).ToList();
            StockDAL stockDAL = new StockDAL();
            // Stock is requested only for the retained products, so UsableStockQty further down
            // covers just those.
            var stocklist = stockDAL.GetStock(manufacturersId, affidataId, curListdata.Select(s => s.ProductId));
            data.Columns = new List<ColumnInfo>(){
                new ColumnInfo(){field="RowNum",title="序号"},
                new ColumnInfo(){field="ProductName",title="商品名称",formatter="formatProduct",width=300},
                new ColumnInfo(){field="ModelNum",title="型号"},
                new ColumnInfo(){field="CategoryName",title="商品类别"},
                new ColumnInfo(){field="UnitName",title="单位"},
                new ColumnInfo(){field="StockQuantity",title="当前可售库存"},
                new ColumnInfo(){field="StockMoneys",title="库存成本",formatter="formatMoney"},
                new ColumnInfo(){field="Days",title="畅销周期(天数)"},
                new ColumnInfo(){field="Quantity",title="本期销量"},
                new ColumnInfo(){field="SaleMoneys",title="本期商品金额",formatter="formatMoney"},
                new ColumnInfo(){field="LastQuantity",title="上期销量"},
                new ColumnInfo(){field="LastSaleMoneys",title="上期商品金额",formatter="formatMoney"},
                new ColumnInfo(){field="QuantityGrowRate",title="环比上期销量",formatter="formatPercent"},
                new ColumnInfo(){field="SaleMoneysGrowRate",title="环比上期商品金额",formatter="formatPercent"}
            };
            // For each kept product the previous-period group is found by a linear search, and all
            // matching stock rows are combined: quantities and costs are summed and UnitName is
            // the greatest value among them.
            data.ListData = curListdata.Select<OrderProductGroup, object>(s =>
            {
                var lastitem = lastlistdata.FirstOrDefault(f => f.ProductId == s.ProductId);
                var r = stocklist.Where(w => w.ProductId == s.ProductId);
                // Growth rates are percentages against the previous period and fall back to 0 when
                // that product had no previous sales or a zero base; 40 units before and 50 now
                // give (50 - 40) * 100 / 40 = 25.00.
                return new
                {
                    RowNum = s.RowNum,
                    ProductId = s.ProductId,
                    ProductCode = s.ProductCode,
                    ProductName = s.ProductName,
                    ProductImg = s.ProductImg,
                    SpecNames = s.SpecNames,
                    ModelNum = s.ModelNum,
                    CategoryName = s.CategoryName,
                    UnitName = r.Max(m => m.UnitName),
                    StockQuantity = r.Sum(m => m.StockQty),
                    StockMoneys = r.Sum(m => m.StockMoneys),
                    Days = ts.Days + 1,
                    Quantity = s.Quantity,
                    SaleMoneys = s.SaleMoneys,
                    LastQuantity = lastitem == null ? 0M : lastitem.Quantity,
                    QuantityGrowRate = lastitem == null || lastitem.Quantity == 0M ? 0M : Math.Round((s.Quantity - lastitem.Quantity) * 100 / lastitem.Quantity, 2),
                    LastSaleMoneys = lastitem == null ? 0M : lastitem.SaleMoneys,
                    SaleMoneysGrowRate = lastitem == null || lastitem.SaleMoneys == 0 ? 0M : Math.Round((s.SaleMoneys - lastitem.SaleMoneys) * 100 / lastitem.SaleMoneys, 2)
                };
            }).ToList();
            // Totals and shares cover only the topcount products, not all products sold in the
            // period.
            if (curListdata.Count > 0)
            {
                data.TotalQuantity = curListdata.Sum(s => s.Quantity);
                data.TotalSaleMoneys = curListdata.Sum(s => s.SaleMoneys);
                data.MaxQuantityQty = curListdata.Max(m => m.Quantity);
                data.MaxSaleMoneys = curListdata.Max(m => m.SaleMoneys);
                // ListData was built by ToList on object rows, so the cast to List<dynamic>
                // succeeds and Max reads the growth rates by dynamic member access.
                if ((data.ListData as List<dynamic>).Count > 0)
                {
                    data.MaxQuantityGrowRate = (data.ListData as List<dynamic>).Max(m => m.QuantityGrowRate);
                    data.MaxSaleMoneysGrowRate = (data.ListData as List<dynamic>).Max(m => m.SaleMoneysGrowRate);
                }
                // The average is taken over the number of kept products: 600 units across 12
                // products gives 50.00.
                data.AvgQuantity = Math.Round(data.TotalQuantity / curListdata.Count, 2);
                data.UsableStockQty = stocklist.Sum(s => s.StockQty);
                // curListdata is still sorted by quantity, so the top 10, 20 and 50 are the
                // highest-selling products and the sums are cumulative.
                var top10 = curListdata.Take(10);
                data.SaleMoneysTop10 = top10.Sum(s => s.SaleMoneys);
                data.SaleMoneysPercentTop10 = Math.Round(data.SaleMoneysTop10 * 100 / data.TotalSaleMoneys, 2);
                data.QuantityTop10 = top10.Sum(s => s.Quantity);
                data.QuantityPercentTop10 = Math.Round(data.QuantityTop10 * 100 / data.TotalQuantity, 2);
                var top20 = curListdata.Take(20);
                data.SaleMoneysTop20 = top20.Sum(s => s.SaleMoneys);
                data.SaleMoneysPercentTop20 = Math.Round(data.SaleMoneysTop20 * 100 / data.TotalSaleMoneys, 2);
                data.QuantityTop20 = top20.Sum(s => s.Quantity);
                data.QuantityPercentTop20 = Math.Round(data.QuantityTop20 * 100 / data.TotalQuantity, 2);

                var top50 = curListdata.Take(50);
                data.SaleMoneysTop50 = top50.Sum(s => s.SaleMoneys);
                data.SaleMoneysPercentTop50 = Math.Round(data.SaleMoneysTop50 * 100 / data.TotalSaleMoneys, 2);
                data.QuantityTop50 = top50.Sum(s => s.Quantity);
                data.QuantityPercentTop50 = Math.Round(data.QuantityTop50 * 100 / data.TotalQuantity, 2);
            }
            // Paging runs after all the figures above, so they describe every kept product, not
            // just the page; pagenum <= 0 becomes page 1.
            if (pagesize > 0)
            {
                if (pagenum <= 0)
                {
                    pagenum = 1;
                }
                data.PageCount = (int)Math.Ceiling((data.ListData as List<dynamic>).Count * 1M / pagesize);
                data.ListData = (data.ListData as List<dynamic>).Take(pagenum * pagesize).Skip((pagenum - 1) * pagesize).ToList();
            }
            return data;
        }

        /// <summary>
        /// 滞销分析
        /// </summary>
        /// <param name="begin">滞销开始日期</param>
        /// <param name="end">滞销结束日期</param>
        /// <param name="orderqty">滞销区间销量</param>
        /// <param name="pagesize">显示条数</param>
        /// <param name="pagenum">页码</param>
        public static ProUnsalableAnalysisData ProUnsalableAnalysisData(Guid ManufacturersId, DateTime begin, DateTime end, int orderqty, int pagesize = 0, int pagenum = 0)
        {
            // Unsalable-stock analysis: the DAL returns stock rows filtered by orderqty and the
            // date range; this method adds totals, extremes and top-N stock shares, pages the rows
            // and projects them sorted by stock quantity.
            ProUnsalableAnalysisData data = new ProUnsalableAnalysisData();
            StockDAL dal = new StockDAL();
            StockData[] stocklist = dal.GetStockAndOrder(ManufacturersId, orderqty, begin, end);
            // With no rows every summary field keeps its default, and the guard keeps Min and Max
            // off an empty array.
            if (stocklist.Length > 0)
            {
                data.TotalSaleMoneys = stocklist.Sum(s => s.SaleMoneys);
                data.TotalOrderQty = stocklist.Sum(s => s.OrderQty);
                data.TotalStockQty = stocklist.Sum(s => s.StockQty);
                data.AvgStockQty = Math.Round(data.TotalStockQty / stocklist.Count(), 2);
                data.TotalStockMoneys = Math.Round(stocklist.Sum(s => s.StockMoneys), 2);

                data.MaxStockQty = stocklist.Max(m => m.StockQty);
                // Every share below is guarded by a zero check on its total, so a zero total gives
                // 0 instead of a division error.
                data.MaxStockQtyPercent = data.TotalStockQty == 0 ? 0M : Math.Round(data.MaxStockQty * 100 / data.TotalStockQty, 2);
                data.MaxStockMoneys = stocklist.Max(s => s.StockMoneys);
                data.MaxStockMoneysPercent = data.TotalStockMoneys == 0 ? 0M : Math.Round(data.MaxStockMoneys * 100 / data.TotalStockMoneys, 2);

                data.MinStockQty = stocklist.Min(m => m.StockQty);
                data.MinStockQtyPercent = data.TotalStockQty == 0 ? 0M : Math.Round(data.MinStockQty * 100 / data.TotalStockQty, 2);
                data.MinStockMoneys = stocklist.Min(s => s.StockMoneys);
                data.MinStockMoneysPercent = data.TotalStockMoneys == 0 ? 0M : Math.Round(data.MinStockMoneys * 100 / data.TotalStockMoneys, 2);

                // The top 10, 20 and 50 are taken in the order the DAL returned the rows; no sort
                // is applied here before Take.
                var top10 = stocklist.Take(10);
                data.StockMoneysTop10 = top10.Sum(s => s.StockMoneys);
                data.StockMoneysPercentTop10 = data.TotalStockMoneys == 0 ? 0M : Math.Round(data.StockMoneysTop10 * 100 / data.TotalStockMoneys, 2);

                data.StockQtyTop10 = top10.Sum(s => s.StockQty);
                data.StockQtyPercentTop10 = data.TotalStockQty == 0 ? 0M : Math.Round(data.StockQtyTop10 * 100 / data.TotalStockQty, 2);

                var top20 = stocklist.Take(20);
                data.StockMoneysTop20 = top20.Sum(s => s.StockMoneys);
                data.StockMoneysPercentTop20 = data.TotalStockMoneys == 0 ? 0M : Math.Round(data.StockMoneysTop20 * 100 / data.TotalStockMoneys, 2);

                data.StockQtyTop20 = top20.Sum(s => s.StockQty);
                data.StockQtyPercentTop20 = data.TotalStockQty == 0 ? 0M : Math.Round(data.StockQtyTop20 * 100 / data.TotalStockQty, 2);

                var top50 = stocklist.Take(50);
                data.StockMoneysTop50 = top50.Sum(s => s.StockMoneys);
                data.StockMoneysPercentTop50 = data.TotalStockMoneys == 0 ? 0M : Math.Round(data.StockMoneysTop50 * 100 / data.TotalStockMoneys, 2);

                data.StockQtyTop50 = top50.Sum(s => s.StockQty);
                data.StockQtyPercentTop50 = data.TotalStockQty == 0 ? 0M : Math.Round(data.StockQtyTop50 * 100 / data.TotalStockQty, 2);
            }
            // Paging slices the DAL order first; the StockQty sort at the end of the projection
            // reorders rows within the selected page only.
            if (pagesize > 0)
            {
                if (pagenum <= 0)
                {
                    pagenum = 1;
                }
                data.PageCount = (int)Math.Ceiling(stocklist.Length * 1M / pagesize);
                stocklist = stocklist.Take(pagenum * pagesize).Skip((pagenum - 1) * pagesize).ToArray();
            }

            // CostMoneys is recomputed here as CostPrice times StockQty, apart from the
            // StockMoneys value on the row; Days counts both ends of the range, so a range whose
            // end is 29 days after begin gives 30.
            data.ListData = stocklist.Select<StockData, dynamic>(s => new
            {
                ProductId = s.ProductId,
                RowNum = s.RowNum,
                ProductCode = s.ProductCode,
                ProductName = s.ProductName,
                ModelNum = s.ModelNum,
                CategoryName = s.CategoryName,
                UnitName = s.UnitName,
                StockQty = s.StockQty,
                CostMoneys = s.CostPrice * s.StockQty,
                StockQtyPercent = data.TotalStockQty == 0 ? 0M : Math.Round(s.StockQty * 100 / data.TotalStockQty, 2),
                StockMoneys = s.StockMoneys,
                StockMoneysPercent = data.TotalStockMoneys == 0 ? 0M : Math.Round(s.StockMoneys * 100 / data.TotalStockMoneys, 2),
                OrderQty = s.OrderQty,
                Days = (end - begin).Days + 1,
                ProductState = s.ProductState,
                StockDate = s.LastStockDate,
                ProductImg = s.ProductImg,
                SpecNames = s.SpecNames
            }).OrderByDescending(o => o.StockQty).ToList();
            // Members of the projection without a column here, such as ProductId or CostMoneys,
            // are still sent in each row.
            data.Columns = new List<ColumnInfo>(){
                new ColumnInfo(){field="RowNum",title="序号"},
                new ColumnInfo(){field="ProductName",title="商品名称",formatter="formatProduct",width=300},
                new ColumnInfo(){field="ModelNum",title="型号"},
                new ColumnInfo(){field="CategoryName",title="商品类别"},
                new ColumnInfo(){field="UnitName",title="单位"},
                new ColumnInfo(){field="StockQty",title="当前可售库存"},
                new ColumnInfo(){field="StockQtyPercent",title="当前可售库存占比",formatter="formatPercent"},
                new ColumnInfo(){field="StockMoneys",title="库存成本总价",formatter="formatMoney"},
                new ColumnInfo(){field="StockMoneysPercent",title="库存成本占比",formatter="formatPercent"},
                new ColumnInfo(){field="OrderQty",title="滞销期销量"},
                new ColumnInfo(){field="Days",title="滞销周期（天）"},
                new ColumnInfo(){field="ProductState",title="商品状态"},
                new ColumnInfo(){field="StockDate",title="最近入库时间"}
            };
            return data;
        }
        /// <summary>
        /// 按商品标签统计
        /// </summary>
        public static ProLabelAnalysisData ProLabelAnalysisData(Guid ManufacturersId, DateTime begin, DateTime end, string levelId, string areaId, string category, string brandId, string labelId, int pagesize, int pagenum)
        {
            // Per-label sales analysis: same area, level, brand, label and category filters as the
            // product analysis, without the customer filter, grouped by LabelId.
            OrderDataDAL dal = new OrderDataDAL();
            ProLabelAnalysisData data = new ProLabelAnalysisData();
            AttributionAreaDataBll attarea = new AttributionAreaDataBll();
            ProductCategoryDataBll categoty = new ProductCategoryDataBll();
            #region 条件过滤

            string strWhere = "";
            if (!string.IsNullOrEmpty(areaId) && areaId != "0")
            {
                string areaIds = areaId;
                List<Model.AttributionAreaData> attData = attarea.GetChild(Convert.ToInt64(areaId), ManufacturersId);
                foreach (Model.AttributionAreaData item in attData)
                {
                    areaIds += "," + item.Id;
                }
                strWhere += string.Format(" AND AttributionAreaId in ({0}) ", areaIds);
            }
            if (!string.IsNullOrEmpty(levelId) && levelId != "0")
            {
                strWhere += string.Format(" AND LevelId = '{0}' ", EscapeSql(levelId));
            }
            if (!string.IsNullOrEmpty(brandId) && brandId != "0")
            {
                strWhere += string.Format(" AND BrandId= '{0}' ", EscapeSql(brandId));
            }
            if (!string.IsNullOrEmpty(labelId) && labelId != "0")
            {
                strWhere += string.Format(" AND LabelId= '{0}' ", EscapeSql(labelId));
            }
            strWhere += category;

            #endregion
            OrderProductData[] orderlist = dal.GetOrdeProductrByDate(ManufacturersId, begin, end, strWhere);
            Expression<Func<OrderProductGroup, object>> body = s => new
            {
                RowNum = s.RowNum,
                LabelName = s.LabelName,
                Quantity = s.Quantity,
                QuantityPercent = s.QuantityPercent,
                SaleMoneys = s.SaleMoneys,
                SaleMoneysPercent = s.SaleMoneysPercent,
                CustCount = s.CustCount
            };
            // The returned group list is not needed here; GroupOrder writes Columns, totals,
            // PageCount and ListData into data directly.
            GroupOrder(data, orderlist, t => t.LabelId, body, pagesize, pagenum, null);
            return data;
        }
        /// <summary>
        /// 按类别统计搜索
        /// </summary>
        public static ProCategoryAnalysisData ProCategoryAnalysisData(Guid ManufacturersId, DateTime begin, DateTime end, string levelId, string areaId, string category, string brandId, string labelId, int pagesize, int pagenum)
        {
            // Per-category sales analysis: same filters as the label analysis, but the released
            // categories of the manufacturer are loaded so GroupOrder can split each row across
            // its categories before grouping.
            ProCategoryAnalysisData data = new ProCategoryAnalysisData();
            OrderDataDAL dal = new OrderDataDAL();
            AttributionAreaDataBll attarea = new AttributionAreaDataBll();
            ProductCategoryDataBll categoty = new ProductCategoryDataBll();
            #region 条件过滤

            string strWhere = "";
            if (!string.IsNullOrEmpty(areaId) && areaId != "0")
            {
                string areaIds = areaId;
                List<Model.AttributionAreaData> attData = attarea.GetChild(Convert.ToInt64(areaId), ManufacturersId);
                foreach (Model.AttributionAreaData item in attData)
                {
                    areaIds += "," + item.Id;
                }
                strWhere += string.Format(" AND AttributionAreaId in ({0}) ", areaIds);
            }
            if (!string.IsNullOrEmpty(levelId) && levelId != "0")
            {
                strWhere += string.Format(" AND LevelId = '{0}' ", EscapeSql(levelId));
            }
            if (!string.IsNullOrEmpty(brandId) && brandId != "0")
            {
                strWhere += string.Format(" AND BrandId= '{0}' ", EscapeSql(brandId));
            }
            if (!string.IsNullOrEmpty(labelId) && labelId != "0")
            {
                strWhere += string.Format(" AND LabelId= '{0}' ", EscapeSql(labelId));
            }
            strWhere += category;

            #endregion
            OrderProductData[] orderlist = dal.GetOrdeProductrByDate(ManufacturersId, begin, end, strWhere);
            // Formatting the Guid inserts its standard hyphenated text into the quoted condition.
            List<Model.ProductCategoryData> categoryList = categoty.GetModelList(string.Format("ManufacturersId='{0}' AND Release=1", ManufacturersId));
            Expression<Func<OrderProductGroup, object>> body = s => new
            {
                RowNum = s.RowNum,
                CategoryName = s.CategoryName,
                Quantity = s.Quantity,
                QuantityPercent = s.QuantityPercent,
                SaleMoneys = s.SaleMoneys,
                SaleMoneysPercent = s.SaleMoneysPercent,
                CustCount = s.CustCount,
                OrderCount = s.OrderCount,
                UnitName = s.UnitName
            };
            // Passing categoryList switches GroupOrder to expanding each row by
            // MultipleCategoryId, so the grouping key CategoryId is the one set during that
            // expansion.
            GroupOrder(data, orderlist, t => t.CategoryId, body, pagesize, pagenum, categoryList);
            return data;
        }
        /// <summary>
        /// 分组列表
        /// </summary>
        private static List<OrderProductGroup> GroupOrder<TKey>(Guid ManufacturersId, DateTime begin, DateTime end, Func<OrderProductData, TKey> groupkey)
        {
            // Loads every order row for the id and range with no extra condition, groups by the
            // key and orders groups by summed quantity descending; RowNum is the 1-based position
            // in that order. Unlike the next overload, it leaves the percentage fields unset.
            OrderProductGroup group = null;
            OrderDataDAL dal = new OrderDataDAL();
            List<OrderProductGroup> listdata = new List<OrderProductGroup>();
            var list = dal.GetOrdeProductrByDate(ManufacturersId, begin, end, "").GroupBy(groupkey).OrderByDescending(o => o.Sum(s => s.Quantity));
            foreach (var item in list)
            {
                group = NewItem(item.Key.ToString(), listdata.Count + 1, item.ToList());
                listdata.Add(group);
            }
            return listdata;
        }
        /// <summary>
        /// 分组数据
        /// </summary>
        private static List<OrderProductGroup> GroupOrder<TKey>(OrderProductData[] orderlist, Func<OrderProductData, TKey> groupkey, List<Model.ProductCategoryData> categoryList = null)
        {
            // Totals are taken before any category expansion, so percentages compare against the
            // original rows: a row of 10 units with MultipleCategoryId "3,8" becomes two rows of
            // 10, and with no other rows both category groups show 100.00.
            OrderProductGroup group = null;
            List<OrderProductGroup> listdata = new List<OrderProductGroup>();
            var totalSales = orderlist.Sum(t => t.SaleMoneys);
            var totalquantity = orderlist.Sum(t => t.Quantity);
            if (categoryList != null)
            {
                List<OrderProductData> newlist = new List<OrderProductData>();
                foreach (var item in orderlist)
                {
                    // Each row yields one item per comma-separated category id; "0" gets the fixed
                    // label meaning none, and an id absent from categoryList gets the label
                    // meaning it does not exist.
                    string[] cates = item.MultipleCategoryId.Split(',');
                    for (int i = 0; i < cates.Length; i++)
                    {
                        string cate = cates[i];
                        // The match compares text exactly, so an id written with surrounding
                        // spaces in MultipleCategoryId finds no category.
                        var category = categoryList.FirstOrDefault(t => t.Id.ToString() == cate);
                        var newitem = (OrderProductData)DeepCopy.ReflectCopy(item);
                        newitem.CategoryId = cate;
                        newitem.CategoryName = cate == "0" ? "无" : category == null ? "不存在" : category.Name;
                        newlist.Add(newitem);
                    }
                }
                orderlist = newlist.ToArray();
            }
            // OrderByDescending is stable, so groups with equal quantity keep the order in which
            // their keys first appeared.
            var list = orderlist.GroupBy(groupkey).OrderByDescending(o => o.Sum(s => s.Quantity));
            foreach (var item in list)
            {
                group = NewItem(item.Key.ToString(), listdata.Count + 1, item.ToList());
                if (totalSales > 0)
                {
                    // Percentages are stored as text with two decimals in the current culture's
                    // format: 300 * 100 / 1200 gives "25.00". Zero totals leave them unset.
                    group.SaleMoneysPercent = string.Format("{0:0.00}", group.SaleMoneys * 100 / totalSales);
                }
                if (totalquantity > 0)
                {
                    group.QuantityPercent = string.Format("{0:0.00}", group.Quantity * 100 / totalquantity);
                }
                listdata.Add(group);
            }
            return listdata;
        }

        /// <summary>
        /// Shared driver for the grouped reports: sets Columns from the selector, groups through
        /// the overload above, fills totals from the original rows, then pages and projects
        /// ListData. With pagecount &gt; 0 and pagenum &lt;= 0 the first page is returned, and the
        /// returned list itself is cut to that page.
        /// </summary>
        private static List<OrderProductGroup> GroupOrder<TKey>(ProAnalysisBaseData data, OrderProductData[] orderlist, Func<OrderProductData, TKey> groupkey, Expression<Func<OrderProductGroup, object>> selector, int pagecount, int pagenum, List<Model.ProductCategoryData> categoryList = null)
        {
            data.Columns = GetColumnInfo(selector);
            List<OrderProductGroup> listdata = GroupOrder(orderlist, groupkey, categoryList);
            TotalData(data, orderlist, listdata);
            if (pagecount > 0)
            {
                // Page count rounds up: 45 groups with 20 per page give 3 pages.
                data.PageCount = (int)Math.Ceiling(listdata.Count() * 1D / pagecount);
                if (pagenum <= 0)
                {
                    listdata = listdata.Take(pagecount).ToList();
                    data.ListData = listdata.Select(selector.Compile()).ToList();
                }
                else
                {
                    // For page 3 of size 20, Take(60).Skip(40) gives groups 41 to 60; the returned
                    // listdata stays unpaged in this branch.
                    data.ListData = listdata.Take(pagecount * pagenum).Skip(pagecount * (pagenum - 1)).Select(selector.Compile()).ToList();
                }
            }
            else
            {
                data.ListData = listdata.Select(selector.Compile()).ToList();
            }
            data.Columns = GetColumnInfo(selector);
            return listdata;
        }
        /// <summary>
        /// 获取列信息
        /// </summary>
        private static List<ColumnInfo> GetColumnInfo(Expression<Func<OrderProductGroup, object>> seletor)
        {
            // Walks the members of the anonymous type built in the selector body, in declaration
            // order; a body that is not a new-object expression yields an empty column list.
            List<ColumnInfo> cols = new List<ColumnInfo>();
            if ((seletor.Body as NewExpression) is NewExpression)
            {
                foreach (var item in (seletor.Body as NewExpression).Members)
                {
                    string formatter = "";
                    // Formatter checks are case-insensitive substring tests in a fixed order, and
                    // the first match wins: SaleMoneysPercent contains both "percent" and "money"
                    // and gets formatPercent because percent is tested first.
                    if (item.Name.ToLower().Contains("percent"))
                    {
                        formatter = "formatPercent";
                    }
                    else if (item.Name.ToLower().Contains("orderrate"))
                    {
                        formatter = "formatPercent";
                    }
                    else if (item.Name.ToLower().Contains("money"))
                    {
                        formatter = "formatMoney";
                    }
                    else if (item.Name.ToLower().Contains("price"))
                    {
                        formatter = "formatMoney";
                    }
                    // Members without a title in keys are skipped, so Columns can be shorter than
                    // the projected rows.
                    if (keys.Keys.Contains(item.Name))
                    {
                        cols.Add(new ColumnInfo()
                        {
                            field = item.Name,
                            title = keys[item.Name],
                            formatter = formatter
                        });
                    }
                }
            }
            return cols;
        }
        /// <summary>
        /// 汇总数据
        /// </summary>
        private static void TotalData(ProAnalysisBaseData data, OrderProductData[] orderlist, List<OrderProductGroup> listdata)
        {
            // Customer and order counts are distinct values over the raw rows, so one order with
            // several product lines counts once.
            data.CustCount = orderlist.Select(s => s.CustomerId).Distinct().Count();
            data.OrderCount = orderlist.Select(s => s.OrderNo).Distinct().Count();
            data.TotalSaleMoneys = orderlist.Sum(s => s.SaleMoneys);
            data.TotalQuantity = orderlist.Sum(s => s.Quantity);
            // Every figure below needs at least one row; with none, only the counts and the two
            // totals above are set.
            if (orderlist.Length > 0)
            {
                // Per-order and per-customer quantities: 120 units over 8 orders gives 15.00, over
                // 5 customers 24.00.
                data.PenQuantity = Math.Round(data.TotalQuantity / data.OrderCount, 2);
                data.CustQuantity = Math.Round(data.TotalQuantity / data.CustCount, 2);
                data.MaxSaleMoneys = listdata.Max(m => m.SaleMoneys);
                // The key reported is the first group in listdata holding that value, so among
                // ties the group ranked higher by quantity is named; First always finds one
                // because the value came from the same list.
                data.MaxSaleMoneysKey = listdata.First(f => f.SaleMoneys == data.MaxSaleMoneys).GroupKey;
                if (data.TotalSaleMoneys > 0)
                {
                    data.MaxSaleMoneysPercent = Math.Round(data.MaxSaleMoneys * 100.0M / data.TotalSaleMoneys, 2);
                }
                data.MinSaleMoneys = listdata.Min(m => m.SaleMoneys);
                data.MinSaleMoneysKey = listdata.First(f => f.SaleMoneys == data.MinSaleMoneys).GroupKey;
                if (data.TotalSaleMoneys > 0)
                {
                    data.MinSaleMoneysPercent = Math.Round(data.MinSaleMoneys * 100.0M / data.TotalSaleMoneys, 2);
                }
                data.MaxQuantityQty = listdata.Max(m => m.Quantity);
                data.MaxQuantityKey = listdata.First(f => f.Quantity == data.MaxQuantityQty).GroupKey;
                if (data.TotalQuantity > 0)
                {
                    data.MaxQuantityPercent = Math.Round(data.MaxQuantityQty * 100.0M / data.TotalQuantity, 2);
                }
                data.MinQuantity = listdata.Min(m => m.Quantity);
                data.MinQuantityKey = listdata.First(f => f.Quantity == data.MinQuantity).GroupKey;
                if (data.TotalQuantity > 0)
                {
                    data.MinQuantityPercent = Math.Round(data.MinQuantity * 100.0M / data.TotalQuantity, 2);
                }
                // Averages are per group: 900 units over 6 groups gives 150.00.
                data.AvgQuantity = Math.Round(data.TotalQuantity / listdata.Count, 2);
                data.AvgSaleMoneys = Math.Round(data.TotalSaleMoneys / listdata.Count, 2);
            }

        }

        /// <param name="type">day:日，week:周，month:月，quarter:季度</param>
        public static OrderAnalysisData OrderAnalysisData(Guid ManufacturersId, DateTime begin, DateTime end, string type, int pagesize, int pagenum)
        {
            // Order time series: loads all rows in the range once, then builds one group per day,
            // week, month or quarter from begin to end, keeping empty buckets, and pages the
            // result; type may be given in English or as the Chinese unit, and any other value
            // gives daily buckets.
            OrderDataDAL dal = new OrderDataDAL();
            OrderAnalysisData data = new OrderAnalysisData();

            var orderTotalList = dal.GetOrdeProductrByDate(ManufacturersId, begin, end, "");
            List<OrderProductGroup> listdata = new List<OrderProductGroup>();
            // Both ends are cut to midnight so day stepping and the end comparison work on whole
            // dates.
            begin = begin.Date;
            end = end.Date;
            DateTime dtime = begin;
            string key = "";
            switch (type)
            {
                case "week":
                case "周":
                    // The second condition allows one more step when dtime has passed end but
                    // DateHelper.ToWeek gives both the same key, so the bucket holding end is not
                    // lost when the 7-day step jumps over it.
                    while (end >= dtime || DateHelper.ToWeek(end) == DateHelper.ToWeek(dtime))
                    {
                        key = DateHelper.ToWeek(dtime);
                        OrderProductGroup group = NewItem(key, listdata.Count + 1, orderTotalList.Where(w => DateHelper.ToWeek(w.CreateTime) == key).ToList());
                        listdata.Add(group);
                        dtime = dtime.AddDays(7);
                    }
                    break;
                case "month":
                case "月":
                    while (end >= dtime || end.ToString("yyyy-MM") == dtime.ToString("yyyy-MM"))
                    {
                        key = dtime.ToString("yyyy-MM");
                        // The Where runs immediately through ToList, so the captured dtime is read
                        // while it still points at this bucket's month, before AddMonths moves it
                        // on.
                        OrderProductGroup group = NewItem(key, listdata.Count + 1, orderTotalList.Where(w => w.CreateTime.ToString("yyyy-MM") == dtime.ToString("yyyy-MM")).ToList());
                        listdata.Add(group);
                        // AddMonths clamps to the last day of shorter months, so a begin on the
                        // 31st drifts to the 30th or 28th later on; the yyyy-MM key is unaffected.
                        dtime = dtime.AddMonths(1);
                    }
                    break;
                case "quarter":
                case "季":
                    while (end >= dtime || DateHelper.ToQuarter(end) == DateHelper.ToQuarter(dtime))
                    {
                        key = DateHelper.ToQuarter(dtime);
                        OrderProductGroup group = NewItem(key, listdata.Count + 1, orderTotalList.Where(w => DateHelper.ToQuarter(w.CreateTime) == key).ToList());
                        listdata.Add(group);
                        dtime = dtime.AddMonths(3);
                    }
                    break;
                default:
                    // Daily buckets include both ends: a range of 31 dates gives 31 groups
                    // numbered 1 to 31.
                    while (end >= dtime)
                    {
                        key = dtime.ToString("yyyy-MM-dd");
                        OrderProductGroup group = NewItem(key, listdata.Count + 1, orderTotalList.Where(w => w.CreateTime.Date == dtime.Date).ToList());
                        listdata.Add(group);
                        dtime = dtime.AddDays(1);
                    }
                    break;
            }

            // PerQty and CustQty return 0 for buckets with no orders or customers instead of
            // dividing by zero.
            Expression<Func<OrderProductGroup, object>> body = s => new
            {
                RowNum = s.RowNum,
                Date = s.GroupKey,
                Quantity = s.Quantity,
                SaleMoneys = s.SaleMoneys,
                PerQty = s.OrderCount == 0 ? 0 : Math.Round(s.Quantity / s.OrderCount, 2),
                CustQty = s.CustCount == 0 ? 0 : Math.Round(s.Quantity / s.CustCount, 2),
                GrossProfit = s.GrossProfit,
                GrossRate = s.GrossRate,
                VisitorCount = 100,
                ScanCount = 1000,
                OrderRate = 10,
            };
            // Paging is over buckets, not orders: 31 daily buckets with pagesize 10 give 4 pages,
            // the last holding one bucket.
            if (pagesize > 0)
            {
                if (pagenum <= 0)
                {
                    pagenum = 1;
                }
                data.PageCount = (int)Math.Ceiling(listdata.Count * 1M / pagesize);
                listdata = listdata.Take(pagenum * pagesize).Skip((pagenum - 1) * pagesize).ToList();
            }
            data.ListData = listdata.Select(body.Compile()).ToList();

            return data;
        }

        /// <summary>
        /// 订单统计数据
        /// </summary>
        public static OrderProStatisticsData OrderStatisticsData(Guid ManufacturersId, DateTime dtbegin, DateTime dtend)
        {
            // Overall order figures for the range: totals, distinct customers and orders,
            // per-customer and per-order quantities, and gross profit with its rate; without any
            // order the profit fields stay at their defaults.
            OrderDataDAL dal = new OrderDataDAL();
            OrderProStatisticsData data = new OrderProStatisticsData();
            var orderTotalList = dal.GetOrdeProductrByDate(ManufacturersId, dtbegin, dtend, "");
            data.TotalSaleMoneys = orderTotalList.Sum(s => s.SaleMoneys);
            data.TotalQty = orderTotalList.Sum(s => s.Quantity);

            data.CustCount = orderTotalList.Select(s => s.CustomerId).Distinct().Count();
            // Orders are counted by distinct OrderId here, while the other methods in this class
            // count distinct OrderNo.
            data.OrderCount = orderTotalList.Select(s => s.OrderId).Distinct().Count();
            if (data.CustCount > 0) { data.CustQty = Math.Round(data.TotalQty / data.CustCount, 2); }
            if (data.OrderCount > 0) { data.PerQty = Math.Round(data.TotalQty / data.OrderCount, 2); }
            if (data.OrderCount > 0)
            {
                data.GrossProfit = Math.Round(orderTotalList.Sum(s => s.GrossProfit), 2);
                // The rate is profit over cost, rounded as a ratio rather than a percentage: sales
                // 1200 and profit 200 give 200 / 1000 = 0.2.
                data.GrossRate = Math.Round(data.GrossProfit / (data.TotalSaleMoneys - data.GrossProfit), 2);
            }
            return data;
        }
        /// <summary>
        /// 当日统计 _GrowRate后缀表示环比上一天
        /// </summary>
        /// <param name="ManufacturersId">制造商ID</param>
        /// <param name="type">day:日，week:周，month:月，quarter:季度</param>
        public static OrderProStatisticsGrowRateData OrderStatisticsGrowRateData(Guid ManufacturersId, string type)
        {
            // Compares the last completed period with the one before it and with an earlier
            // reference period, storing growth as text percentages; type selects day, week, month
            // or quarter, and anything else behaves like day.
            OrderDataDAL dal = new OrderDataDAL();
            OrderProStatisticsGrowRateData data = new OrderProStatisticsGrowRateData();
            List<OrderProductData> dayList = null;
            List<OrderProductData> lastdayList = null;
            List<OrderProductData> lastweekList = null;
            // Both bounds start at today's local date; each query ends the day before endtime,
            // which leaves the current, unfinished period out.
            DateTime endtime = DateTime.Now.Date;
            DateTime begintime = DateTime.Now.Date;
            switch (type)
            {
                case "day":
                case "日":
                    // Daily mode loads the eight days before today: yesterday is the current day,
                    // the day before it the previous day, and eight days ago the same weekday one
                    // week earlier.
                    begintime = endtime.AddDays(-8).Date;
                    var stdata = dal.GetOrdeProductrByDate(ManufacturersId, begintime, endtime.AddDays(-1), "");
                    dayList = stdata.Where(w => w.CreateTime.Date == endtime.AddDays(-1).Date).ToList();
                    lastdayList = stdata.Where(w => w.CreateTime.Date == endtime.AddDays(-2).Date).ToList();
                    lastweekList = stdata.Where(w => w.CreateTime.Date == endtime.AddDays(-8).Date).ToList();
                    break;
                case "week":
                case "周":
                    // Moves endtime back to this week's Monday, treating Sunday as the last day of
                    // the week: a Wednesday moves back 2 days, a Sunday 6.
                    endtime = endtime.AddDays(endtime.DayOfWeek == 0 ? -6 : 1 - (int)endtime.DayOfWeek);
                    begintime = endtime.AddDays(-7).AddYears(-1);
                    var wkdata = dal.GetOrdeProductrByDate(ManufacturersId, begintime, endtime.AddDays(-1), "");
                    dayList = wkdata.Where(w => w.CreateTime.Date >= endtime.AddDays(-7).Date).ToList();
                    lastdayList = wkdata.Where(w => w.CreateTime.Date >= endtime.AddDays(-14).Date && w.CreateTime.Date < endtime.AddDays(-7).Date).ToList();
                    // The reference week is the one starting a year before last week's Monday, the
                    // earliest week in the loaded range.
                    lastweekList = wkdata.Where(w => w.CreateTime.Date < begintime.AddDays(7).Date).ToList();
                    break;
                case "month":
                case "月":
                    // Monthly mode loads 13 whole months: the previous month is current, the month
                    // before it previous, and the same month a year earlier is the reference.
                    endtime = new DateTime(endtime.Year, endtime.Month, 1);
                    begintime = endtime.AddMonths(-13);
                    var mdata = dal.GetOrdeProductrByDate(ManufacturersId, begintime, endtime.AddDays(-1), "");
                    dayList = mdata.Where(w => w.CreateTime.ToString("yyyyMM") == endtime.AddMonths(-1).ToString("yyyyMM")).ToList();
                    lastdayList = mdata.Where(w => w.CreateTime.ToString("yyyyMM") == endtime.AddMonths(-2).ToString("yyyyMM")).ToList();
                    lastweekList = mdata.Where(w => w.CreateTime.ToString("yyyyMM") == endtime.AddMonths(-13).ToString("yyyyMM")).ToList();
                    break;
                case "quarter":
                case "季":
                    // First day of the current quarter: month 8 gives (8 - 1) / 3 * 3 + 1 = 7.
                    endtime = new DateTime(endtime.Year, (endtime.Month - 1) / 3 * 3 + 1, 1);
                    begintime = endtime.AddMonths(-15).Date;
                    var qudata = dal.GetOrdeProductrByDate(ManufacturersId, begintime, endtime.AddDays(-1), "");
                    dayList = qudata.Where(w => w.CreateTime.Date >= endtime.AddMonths(-3).Date).ToList();
                    lastdayList = qudata.Where(w => w.CreateTime.Date >= endtime.AddMonths(-6).Date && w.CreateTime.Date < endtime.AddMonths(-3)).ToList();
                    // Loading starts 15 months back, so rows before endtime minus 12 months form
                    // the quarter a year before the last completed one.
                    lastweekList = qudata.Where(w => w.CreateTime.Date < endtime.AddMonths(-12).Date).ToList();
                    break;
                default:
                    begintime = endtime.AddDays(-8).Date;
                    var ddata = dal.GetOrdeProductrByDate(ManufacturersId, begintime, endtime.AddDays(-1), "");
                    dayList = ddata.Where(w => w.CreateTime.Date == endtime.AddDays(-1).Date).ToList();
                    lastdayList = ddata.Where(w => w.CreateTime.Date == endtime.AddDays(-2).Date).ToList();
                    lastweekList = ddata.Where(w => w.CreateTime.Date == endtime.AddDays(-8).Date).ToList();
                    break;
            }
            data.DayTotalMoneys = dayList.Sum(s => s.SaleMoneys);
            data.DayTotalQty = dayList.Sum(s => s.Quantity);
            int dayCustCount = dayList.Select(s => s.CustomerId).Distinct().Count();
            int dayOrderCount = dayList.Select(s => s.OrderNo).Distinct().Count();
            // Per-customer and per-order quantities stay at their defaults when the current period
            // has no customers or orders.
            if (dayCustCount > 0) { data.DayCustQty = Math.Round(data.DayTotalQty / dayCustCount, 2); }
            if (dayOrderCount > 0) { data.DayPerQty = Math.Round(data.DayTotalQty / dayOrderCount, 2); }
            if (dayOrderCount > 0)
            {
                data.DayGrossProfit = dayList.Sum(s => s.GrossProfit);
                // Gross rate is profit over cost as a ratio, the same formula as in
                // OrderStatisticsData.
                data.DayGrossRate = Math.Round(data.DayGrossProfit / (data.DayTotalMoneys - data.DayGrossProfit), 2);
            }

            // Growth against the previous period is computed only when that period has rows;
            // otherwise every _GrowRate field keeps its default.
            if (lastdayList.Count > 0)
            {
                int todayCustCount = lastdayList.Select(s => s.CustomerId).Distinct().Count();
                int todayOrderCount = lastdayList.Select(s => s.OrderNo).Distinct().Count();
                var todaySummoney = lastdayList.Sum(s => s.SaleMoneys);
                var todayqty = lastdayList.Sum(s => s.Quantity);
                var todayParQty = Math.Round(todayqty / todayOrderCount, 2);
                var todayCustQty = Math.Round(todayqty / todayCustCount, 2);
                var todayGrossProfit = lastdayList.Sum(s => s.GrossProfit);
                // The previous gross rate uses the same profit-over-cost ratio and falls back to 0
                // when sales equal profit.
                var todayGrossRate = todaySummoney - todayGrossProfit == 0 ? 0 : todayGrossProfit / (todaySummoney - todayGrossProfit);
                if (todaySummoney != 0)
                {
                    // Growth is (current - previous) * 100 / previous rounded to two places,
                    // stored as text: 1100 against 1000 gives 10.
                    data.DayTotalMoneys_GrowRate = Math.Round((data.DayTotalMoneys - todaySummoney) * 100 / todaySummoney, 2).ToString();
                }
                data.DayPerQty_GrowRate = Math.Round((data.DayPerQty - todayParQty) * 100 / todayParQty, 2).ToString();
                data.DayCustQty_GrowRate = Math.Round((data.DayCustQty - todayCustQty) * 100 / todayCustQty, 2).ToString();
                data.DayTotalQty_GrowRate = Math.Round((data.DayTotalQty - todayqty) * 100 / todayqty, 2).ToString();
                if (todayGrossProfit != 0)
                {
                    data.DayGrossProfit_GrowRate = Math.Round((data.DayGrossProfit - todayGrossProfit) * 100 / todayGrossProfit, 2).ToString();
                }
                if (todayGrossRate != 0)
                {
                    data.DayGrossRate_GrowRate = Math.Round((data.DayGrossRate - todayGrossRate) * 100 / todayGrossRate, 2).ToString();
                }
            }
            // The _WeekGrowRate fields compare with the reference period chosen above: the same
            // weekday a week earlier in daily mode, the matching period a year earlier for week,
            // month and quarter.
            if (lastweekList.Count > 0)
            {
                var todaySummoney = lastweekList.Sum(s => s.SaleMoneys);
                var todayqty = lastweekList.Sum(s => s.Quantity);
                int lastweekCustCount = lastweekList.Select(s => s.CustomerId).Distinct().Count();
                int lastweekOrderCount = lastweekList.Select(s => s.OrderNo).Distinct().Count();
                var todayParQty = Math.Round(todayqty / lastweekOrderCount, 2);
                var todayCustQty = Math.Round(todayqty / lastweekCustCount, 2);
                var todayGrossProfit = lastweekList.Sum(s => s.GrossProfit);
                var todayGrossRate = todaySummoney - todayGrossProfit == 0 ? 0 : todayGrossProfit / (todaySummoney - todayGrossProfit);
                if (todaySummoney != 0)
                {
                    data.DayTotalMoneys_WeekGrowRate = Math.Round((data.DayTotalMoneys - todaySummoney) * 100 / todaySummoney, 2).ToString();
                }
                data.DayPerQty_WeekGrowRate = Math.Round((data.DayPerQty - todayParQty) * 100 / todayParQty, 2).ToString();
                data.DayCustQty_WeekGrowRate = Math.Round((data.DayCustQty - todayCustQty) * 100 / todayCustQty, 2).ToString();
                data.DayTotalQty_WeekGrowRate = Math.Round((data.DayTotalQty - todayqty) * 100 / todayqty, 2).ToString();
                if (todayGrossProfit != 0)
                {
                    data.DayGrossProfit_WeekGrowRate = Math.Round((data.DayGrossProfit - todayGrossProfit) * 100 / todayGrossProfit, 2).ToString();
                }
                if (todayGrossRate != 0)
                {
                    data.DayGrossRate_WeekGrowRate = Math.Round((data.DayGrossRate - todayGrossRate) * 100 / todayGrossRate, 2).ToString();
                }
            }
            return data;
        }
        /// <summary>
        /// 创建新订单分组项
        /// </summary>
        private static OrderProductGroup NewItem(string groupkey, int rownum, List<OrderProductData> list)
        {
            // Product and customer fields take the greatest value in the group under the default
            // comparer; in a product group they all share one value, but in label, category or
            // date groups they come from whichever row sorts highest.
            OrderProductGroup item = new OrderProductGroup()
            {
                RowNum = rownum,
                GroupKey = groupkey,
                CustomerId = list.Max(m => m.CustomerId),
                CustomerName = list.Max(m => m.CustomerName),
                AreaName = list.Max(m => m.AreaName),
                LevelName = list.Max(m => m.LevelName),
                CustCount = list.Select(s => s.CustomerId).Distinct().Count(),
                OrderCount = list.Select(s => s.OrderNo).Distinct().Count(),
                BrandName = list.Max(m => m.BrandName),
                CategoryName = list.Max(m => m.CategoryName),
                LabelName = list.Max(m => m.LabelName),
                ModelNum = list.Max(m => m.ModelNum),
                ProductCode = list.Max(m => m.ProductCode),
                ProductId = list.Max(m => m.ProductId),
                ProductName = list.Max(m => m.ProductName),
                Quantity = list.Sum(s => s.Quantity),
                SaleMoneys = Math.Round(list.Sum(s => s.SaleMoneys), 2),
                GrossProfit = Math.Round(list.Sum(m => m.GrossProfit), 2),
                UnitName = list.Max(m => m.UnitName),
                ProductImg = list.Max(m => m.ProductImg),
                SpecNames = list.Max(m => m.SpecNames)
            };
            // The per-order and per-customer averages need at least one row, since the distinct
            // counts are zero otherwise: 30 units over 3 orders gives 10.00.
            if (list.Count > 0)
            {
                item.PenQuantity = Math.Round(item.Quantity / item.OrderCount, 2);
                item.CustQuantity = Math.Round(item.Quantity / item.CustCount, 2);
            }
            if (item.GrossProfit != item.SaleMoneys)
            {
                // Unlike the ratio in the statistics methods, this rate is a percentage of cost:
                // sales 1200 with profit 200 gives 200 * 100 / 1000 = 20.00; it is skipped when
                // profit equals sales.
                item.GrossRate = Math.Round(item.GrossProfit * 100 / (item.SaleMoneys - item.GrossProfit), 2);
            }
            return item;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal: a'b becomes
        /// a''b; null is returned as null, which string.Format writes as nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

    }
}
