/*
 * Reads purchase-order detail rows from the View_PurchaseOrdersDetail view and turns them into
 * View_PurchaseOrdersDetail models, prepares those models for export, and performs one
 * transactional audit step. GetViewModelList, GetListPage and PurchaseOrdersDataExport each pass a
 * DataTable through ViewDataTableToList, which runs a further ProductSpecData query per row
 * through GetProductSpecName. GetPoProductStockInTotal runs a stored procedure and maps its
 * ProductId/Qty rows. StockInAndPurOrderAudit sets a stock-in to status 2 and then recomputes the
 * purchase order's OrderState inside one SqlTransaction. The methods with try blocks report
 * failures through ExceptionHandler and return null, an empty string or a partly processed list
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    public class PurchaseOrdersDetailDal : PurchaseOrdersDetail
    {
        /// <summary>
        /// Database key given to the base constructor; StockInAndPurOrderAudit passes it to the
        /// StockInDal and PurchaseOrders instances it creates, so all its updates target the same
        /// database. It is empty with the parameterless constructor.
        /// </summary>
        private string _dbName;
        /// <summary>
        /// Both helper fields are assigned anew on each StockInAndPurOrderAudit call and are used
        /// only there.
        /// </summary>
        private StockInDal stockinDal;
        private PurchaseOrders purchaseorderDal;

        public PurchaseOrdersDetailDal()
        {
            _dbName = "";
        }

        public PurchaseOrdersDetailDal(string dbname) : base(dbname)
        {
            _dbName = dbname;
        }

        #region  成员方法

        #region  ExtensionMethod

        /// <summary>
        /// 获得列表视图数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public virtual List<Model.View_PurchaseOrdersDetail> GetViewModelList(string strWhere)
        {
            // strWhere is inserted verbatim after WHERE, so it must be a complete SQL condition,
            // or blank for all rows; rows arrive newest CreateTime first.
            DataTable dt = GetViewList(strWhere);
            return ViewDataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.View_PurchaseOrdersDetail> GetListPage(string strWhere, string orderBy, int pageSize, int pageIndex,
            out int Counts)
        {
            try
            {
                // Every column of View_PurchaseOrdersDetail is paged; Counts receives the total
                // number of matching rows from GetListByPager.
                DataTable dt = GetListByPager("View_PurchaseOrdersDetail", "*", strWhere, orderBy, pageSize,
                    pageIndex, out Counts);
                return ViewDataTableToList(dt);
            }
            catch (Exception ex)
            {
                // Counts has to be assigned on this path too because it is an out parameter;
                // callers get 0 and a null list.
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetViewList(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM View_PurchaseOrdersDetail ");
                // A blank filter omits the WHERE clause; a null strWhere throws here and ends in
                // the catch, which returns null.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Newest CreateTime comes first, with ties broken by PONo and then OrderNo.
                strSql.Append(" ORDER BY CreateTime DESC,PONo,OrderNo ");
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 将DataTable转换成List
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<Model.View_PurchaseOrdersDetail> ViewDataTableToList(DataTable dt)
        {
            List<Model.View_PurchaseOrdersDetail> modelList = new List<Model.View_PurchaseOrdersDetail>();
            // A table with no rows gives an empty list. Each cell is read through ToString(), so
            // DBNull becomes an empty string, and the empty checks below leave the property at its
            // default instead of parsing.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.View_PurchaseOrdersDetail model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new Model.View_PurchaseOrdersDetail();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = new Guid(dt.Rows[n]["Id"].ToString());
                    }
                    model.ModelNum = dt.Rows[n]["ModelNum"].ToString();
                    model.ImgName = dt.Rows[n]["ImgName"].ToString();
                    // Boolean columns are true only for "1" or "true" in any letter case; any
                    // other non-empty text gives false.
                    if (dt.Rows[n]["IsUnit"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsUnit"].ToString() == "1") ||
                            (dt.Rows[n]["IsUnit"].ToString().ToLower() == "true"))
                        {
                            model.IsUnit = true;
                        }
                        else
                        {
                            model.IsUnit = false;
                        }
                    }
                    if (dt.Rows[n]["UnitId"].ToString() != "")
                    {
                        // Numeric, Guid and date parsing uses the current culture and throws on
                        // malformed text; this method has no catch of its own.
                        model.UnitId = Int64.Parse(dt.Rows[n]["UnitId"].ToString());
                    }
                    model.UnitName = dt.Rows[n]["UnitName"].ToString();
                    if (dt.Rows[n]["IsUnit1"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsUnit1"].ToString() == "1") ||
                            (dt.Rows[n]["IsUnit1"].ToString().ToLower() == "true"))
                        {
                            model.IsUnit1 = true;
                        }
                        else
                        {
                            model.IsUnit1 = false;
                        }
                    }
                    if (dt.Rows[n]["Unit1Id"].ToString() != "")
                    {
                        model.Unit1Id = Int64.Parse(dt.Rows[n]["Unit1Id"].ToString());
                    }
                    model.Unit1Name = dt.Rows[n]["Unit1Name"].ToString();
                    if (dt.Rows[n]["IsUnit2"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsUnit2"].ToString() == "1") ||
                            (dt.Rows[n]["IsUnit2"].ToString().ToLower() == "true"))
                        {
                            model.IsUnit2 = true;
                        }
                        else
                        {
                            model.IsUnit2 = false;
                        }
                    }
                    if (dt.Rows[n]["Unit2Id"].ToString() != "")
                    {
                        model.Unit2Id = Int64.Parse(dt.Rows[n]["Unit2Id"].ToString());
                    }
                    if (dt.Rows[n]["POId"].ToString() != "")
                    {
                        model.POId = Int64.Parse(dt.Rows[n]["POId"].ToString());
                    }
                    model.Unit2Name = dt.Rows[n]["Unit2Name"].ToString();
                    if (dt.Rows[n]["Conversion1"].ToString() != "")
                    {
                        model.Conversion1 = decimal.Parse(dt.Rows[n]["Conversion1"].ToString());
                    }
                    if (dt.Rows[n]["Conversion2"].ToString() != "")
                    {
                        model.Conversion2 = decimal.Parse(dt.Rows[n]["Conversion2"].ToString());
                    }
                    if (dt.Rows[n]["CategoryId"].ToString() != "")
                    {
                        model.CategoryId = Int64.Parse(dt.Rows[n]["CategoryId"].ToString());
                    }
                    model.CategoryName = dt.Rows[n]["CategoryName"].ToString();
                    if (dt.Rows[n]["MarketPrice"].ToString() != "")
                    {
                        model.MarketPrice = decimal.Parse(dt.Rows[n]["MarketPrice"].ToString());
                    }
                    if (dt.Rows[n]["CostPrice"].ToString() != "")
                    {
                        model.CostPrice = decimal.Parse(dt.Rows[n]["CostPrice"].ToString());
                    }
                    if (dt.Rows[n]["OrderNo"].ToString() != "")
                    {
                        model.OrderNo = Int64.Parse(dt.Rows[n]["OrderNo"].ToString());
                    }
                    if (dt.Rows[n]["OrderUnitId"].ToString() != "")
                    {
                        model.OrderUnitId = Int64.Parse(dt.Rows[n]["OrderUnitId"].ToString());
                    }
                    model.OrderUnitName = dt.Rows[n]["OrderUnitName"].ToString();
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = Int64.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = new Guid(dt.Rows[n]["CustomerId"].ToString());
                    }
                    if (dt.Rows[n]["SupplierId"].ToString() != "")
                    {
                        model.SupplierId = new Guid(dt.Rows[n]["SupplierId"].ToString());
                    }
                    model.PONo = dt.Rows[n]["PONo"].ToString();
                    if (dt.Rows[n]["PODate"].ToString() != "")
                    {
                        model.PODate = DateTime.Parse(dt.Rows[n]["PODate"].ToString());
                    }
                    model.Buyer = dt.Rows[n]["Buyer"].ToString();
                    model.Creater = dt.Rows[n]["Creater"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        if ((dt.Rows[n]["Release"].ToString() == "1") ||
                            (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    model.OrderState = dt.Rows[n]["OrderState"].ToString();
                    if (dt.Rows[n]["Qty"].ToString() != "")
                    {
                        model.Qty = decimal.Parse(dt.Rows[n]["Qty"].ToString());
                    }
                    if (dt.Rows[n]["OrderStateValue"].ToString() != "")
                    {
                        model.OrderStateValue = int.Parse(dt.Rows[n]["OrderStateValue"].ToString());
                    }
                    model.Modifier = dt.Rows[n]["Modifier"].ToString();
                    if (dt.Rows[n]["ModifierDate"].ToString() != "")
                    {
                        model.ModifierDate = DateTime.Parse(dt.Rows[n]["ModifierDate"].ToString());
                    }
                    model.OrderRemark = dt.Rows[n]["OrderRemark"].ToString();
                    model.SupplierName = dt.Rows[n]["SupplierName"].ToString();
                    if (dt.Rows[n]["DeliveryDate"].ToString() != "")
                    {
                        model.DeliveryDate = DateTime.Parse(dt.Rows[n]["DeliveryDate"].ToString());
                    }
                    if (dt.Rows[n]["PoMarketPrice"].ToString() != "")
                    {
                        model.PoMarketPrice = decimal.Parse(dt.Rows[n]["PoMarketPrice"].ToString());
                    }
                    if (dt.Rows[n]["PoCostPrice"].ToString() != "")
                    {
                        model.PoCostPrice = decimal.Parse(dt.Rows[n]["PoCostPrice"].ToString());
                    }
                    if (dt.Rows[n]["MinUnitPrice"].ToString() != "")
                    {
                        model.MinUnitPrice = decimal.Parse(dt.Rows[n]["MinUnitPrice"].ToString());
                    }
                    if (dt.Rows[n]["Price"].ToString() != "")
                    {
                        model.Price = decimal.Parse(dt.Rows[n]["Price"].ToString());
                    }
                    if (dt.Rows[n]["OrderMoney"].ToString() != "")
                    {
                        model.OrderMoney = decimal.Parse(dt.Rows[n]["OrderMoney"].ToString());
                    }
                    model.Remark = dt.Rows[n]["Remark"].ToString();
                    model.ProductCode = dt.Rows[n]["ProductCode"].ToString();
                    model.Name = dt.Rows[n]["Name"].ToString();
                    // A separate ProductSpecData query runs for every row, so mapping n rows costs
                    // n extra database round trips.
                    model.ProductSpecName = GetProductSpecName(model.ProductId);

                    //采购多单位转换
                    if (dt.Rows[n]["MultiUnitConversion"].ToString() != "")
                    {
                        model.MultiUnitConversion = decimal.Parse(dt.Rows[n]["MultiUnitConversion"].ToString());
                    }
                    model.MinUnitName = dt.Rows[n]["MinUnitName"].ToString().Trim();
                    if (dt.Rows[n]["MinUnitID"].ToString() != "")
                    {
                        model.MinUnitID = Int64.Parse(dt.Rows[n]["MinUnitID"].ToString());
                    }
                    if (dt.Rows[n]["MinUnitQty"].ToString() != "")
                    {
                        model.MinUnitQty = decimal.Parse(dt.Rows[n]["MinUnitQty"].ToString());
                    }


                    // These three columns are read only when present, so tables without them still
                    // map; every other column named here must exist, or the row indexer throws.
                    if (dt.Columns.Contains("ProductCustomerId"))
                    {
                        model.ProductCustomerId = Transform.TransGuid(dt.Rows[n]["ProductCustomerId"].ToString());
                    }

                    if (dt.Columns.Contains("IsFromSupply"))
                    {
                        model.IsFromSupply = Transform.TransBool(dt.Rows[n]["IsFromSupply"].ToString());
                    }
                    if (dt.Columns.Contains("ProductSupplierId"))
                    {
                        model.ProductSupplierId = Transform.TransGuid(dt.Rows[n]["ProductSupplierId"].ToString());
                    }
                    model.SupplierLinkmanName = dt.Rows[n]["SupplierLinkmanName"].ToString();
                    model.SupplierMobile = dt.Rows[n]["SupplierMobile"].ToString();
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        public string GetProductSpecName(Int64 ProductId)
        {
            try
            {
                string str = "";

                string wherestr = string.Format(" ProductId='{0}' ", ProductId);

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM ProductSpecData ");
                if (wherestr.Trim() != "")
                {
                    strSql.Append(" where " + wherestr);
                }
                DataTable dt = Query(strSql.ToString()).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each spec row appends Name：Value plus a full-width comma, e.g. rows
                        // (Color, Red) and (Size, L) build "Color：Red，Size：L，".
                        str = str + dr["Name"].ToString() + "：" + dr["Value"].ToString() + "，";
                    }
                }
                if (str.Length > 0)
                {
                    // The trailing comma is cut and the text wrapped, giving " 【Color：Red，Size：L】"
                    // with a leading space so it can be appended directly to a product name; with
                    // no spec rows the result stays empty.
                    str = " 【" + str.Substring(0, str.Length - 1) + "】";
                }

                return str;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // A failure yields an empty string, so the calling row mapping continues.
                return "";
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.PoProductStockInTotal> GetPoProductStockInTotal(Int64 PoId, int state)
        {
            // If the procedure call fails, dt is null; PrcDataTableToList catches the resulting
            // error and returns an empty list.
            DataTable dt = GetPrcTotalList(PoId, state);
            return PrcDataTableToList(dt);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetPrcTotalList(Int64 PoId, int state)
        {
            try
            {
                // PoId is sent as a quoted literal and state as a bare number, e.g. PoId 15 and
                // state 2 give EXEC Proc_PoProductStockInTotal '15',2; only the first result set
                // is returned.
                string strSql = string.Format(" EXEC Proc_PoProductStockInTotal '{0}',{1}", PoId, state);
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 将DataTable转换成List
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<Model.PoProductStockInTotal> PrcDataTableToList(DataTable dt)
        {
            List<Model.PoProductStockInTotal> modelList = new List<Model.PoProductStockInTotal>();
            try
            {
                // A null table or a parse failure is caught below, and the list is returned with
                // the rows mapped before the failure, or empty.
                int rowsCount = dt.Rows.Count;
                if (rowsCount > 0)
                {
                    Model.PoProductStockInTotal model;
                    for (int n = 0; n < rowsCount; n++)
                    {
                        model = new Model.PoProductStockInTotal();
                        // Only ProductId and Qty are read from the procedure result; empty values
                        // keep the model defaults.
                        if (dt.Rows[n]["ProductId"].ToString() != "")
                        {
                            model.ProductId = Int64.Parse(dt.Rows[n]["ProductId"].ToString());
                        }
                        if (dt.Rows[n]["Qty"].ToString() != "")
                        {
                            model.Qty = decimal.Parse(dt.Rows[n]["Qty"].ToString());
                        }
                        modelList.Add(model);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex.ToString());
            }
            return modelList;
        }

        /// <summary>
        /// Builds export rows. Every line of a PONo group receives order-wide totals, names receive
        /// their spec suffix, and multi-unit lines receive a readable unit breakdown. An exception
        /// during this processing is reported, and the list is returned as far as it was processed.
        /// </summary>
        public virtual List<Model.View_PurchaseOrdersDetail> PurchaseOrdersDataExport(string strWhere)
        {
            DataTable dt = GetViewList(strWhere);
            List<Model.View_PurchaseOrdersDetail> modelList = ViewDataTableToList(dt);
            try
            {
                if (modelList != null && modelList.Count > 0)
                {
                    // Grouping by PONo limits the totals to one purchase order; the Where below
                    // selects that group's lines again from modelList.
                    var Ary = modelList.GroupBy(p => p.PONo).ToArray();
                    for (int i = 0; i < Ary.Length; i++)
                    {
                        string key = Ary[i].Key.ToString();
                        List<Model.View_PurchaseOrdersDetail> DetailList =
                       modelList.Where(p => p.PONo == Ary[i].Key.ToString()).ToList();
                        decimal sumCount = 0;
                        decimal sumPrice = 0;

                        foreach (Model.View_PurchaseOrdersDetail vpod in DetailList)
                        {
                            // Quantities and amounts are rounded to two places before summing,
                            // e.g. lines of 1.236 and 2.004 add as 1.24 + 2.00 = 3.24.
                            sumCount += Math.Round(vpod.Qty, 2);
                            sumPrice += Math.Round(vpod.OrderMoney, 2);
                            string baseName = vpod.Name;
                            // ProductOnlyName keeps the bare name and UnitNameM keeps the original
                            // unit name, because Name and OrderUnitName are overwritten for
                            // display.
                            vpod.ProductOnlyName = baseName;

                            if (!string.IsNullOrWhiteSpace(vpod.ProductSpecName))
                            {
                                vpod.Name = baseName + vpod.ProductSpecName;
                            }
                            vpod.UnitNameM = vpod.OrderUnitName;
                            // When the conversion is above 1, the unit also shows the quantity in
                            // minimum units, e.g. OrderUnitName Box, Qty 2, MultiUnitConversion 12
                            // and MinUnitName pc give "Box(2Box=24pc)".
                            if (vpod.MultiUnitConversion > 1)
                            {
                                vpod.OrderUnitName = String.Format("{0}({1}{0}={2}{3})", vpod.OrderUnitName, GetValue(vpod.Qty), GetValue(vpod.Qty * vpod.MultiUnitConversion), vpod.MinUnitName.Trim());
                            }
                        }
                        // A second pass is needed because the totals are complete only after every
                        // line of the order has been summed.
                        foreach (Model.View_PurchaseOrdersDetail vpod in DetailList)
                        {
                            vpod.SumCount = GetValue(sumCount);
                            vpod.SumPrice = GetValue(sumPrice);
                            vpod.SumPriceToChinese = RMBUtil.Convert(vpod.SumPrice);
                            // OrderMoney is reformatted only after the first pass has summed it,
                            // so the total is built from the two-place rounded values.
                            vpod.OrderMoney = GetValue(vpod.OrderMoney);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex.ToString());
            }

            return modelList;
        }

        private decimal GetValue(decimal num)
        {
            // The value makes a round trip through the "0.##" format, which keeps at most two
            // decimals and drops trailing zeros, e.g. 12.346 becomes 12.35 and 3.10 becomes 3.1.
            // ToString and Parse both use the current culture, so the decimal separator matches.
            return decimal.Parse(num.ToString("0.##"));
        }

        /// <summary>
        /// Audits a stock-in and updates its purchase order in one transaction, so either both
        /// updates are kept or neither is. The method returns true only after the commit; a false
        /// from either Update, or any exception, rolls back and returns false.
        /// </summary>
        public bool StockInAndPurOrderAudit(Int64 purchaseordersId, Guid stockinId)
        {
            bool bFlag = false;
            stockinDal = new StockInDal(_dbName);
            purchaseorderDal = new PurchaseOrders(_dbName);
            using (SqlConnection Conn = new SqlConnection(ConnectionString))
            {
                Conn.Open();
                using (SqlTransaction trans = Conn.BeginTransaction())
                {
                    try
                    {
                        // This update has to run first: the OrderState expression below counts
                        // only stock-ins with BillStatusId 2, and within the same transaction it
                        // already sees this stock-in as audited.
                        if (!stockinDal.Update(string.Format("BillStatusId={0}", 2), string.Format("Id='{0}'", stockinId), trans))
                        {
                            trans.Rollback();
                            return false;
                        }

                        // OrderState becomes 1 when any product on the order has a MinUnitQty that
                        // differs from the summed Qty of its audited stock-in details, and 2
                        // otherwise. A product with no audited stock-in counts as 0 through
                        // ISNULL, and stocked products not on the order drop out of the left join.
                        // Example: ordered 10 and audited 6 gives 1; once every product matches
                        // exactly, the result is 2.
                        string OrderState = string.Format("(CASE WHEN  exists(  select * from  (       select POId, ProductId, MinUnitQty from View_PurchaseOrdersDetail       where 1 = 1       and POId = {0}   ) purordpro   left join   (       SELECT B.ProductId, SUM(B.Qty) Qty       FROM dbo.StockIn A       LEFT JOIN dbo.StockInDetail B ON A.iD = B.BillId       WHERE A.OrderId = {0}       AND BillStatusId = 2       Group by B.ProductId   )stockpro   on purordpro.ProductId = stockpro.ProductId  where purordpro.MinUnitQty <> ISNULL(stockpro.Qty, 0)  ) THEN {1} ELSE {2} END)", purchaseordersId, 1, 2);
                        if (!purchaseorderDal.Update(string.Format("OrderState={0}", OrderState), string.Format("Id={0}", purchaseordersId), trans))
                        {
                            trans.Rollback();
                            return false;
                        }
                        trans.Commit();
                        bFlag = true;
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        trans.Rollback();
                        bFlag = false;
                    }
                }
                Conn.Close();
            }
            return bFlag;
        }

        #endregion  ExtensionMethod

        #endregion  成员方法
    }
}
