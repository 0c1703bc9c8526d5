/*
 * Reads purchase-return data from SQL Server and turns it into model lists. Rows of the
 * return-detail view come from a plain query or the base class's pager, and DataTableToList maps
 * them. GetExportModelList then fills totals per return number and builds display fields. Stored
 * procedures supply the products available for return, stock-out quantities, stock-out lists and
 * stock-out state, each mapped by its own converter. Most public methods catch exceptions, pass
 * them to ExceptionHandler and return null, zero or the list built so far, so callers must tell an
 * empty result from a failed one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// Data access for purchase-return orders, built on BaseDal, whose ConnectionString, Query,
    /// GetListByPager and BuildQueryCommand it uses for all database work.
    /// </summary>
    public class ReturnPurchaseOrdersDal : BaseDal
    {
        #region 构造函数

        /// <summary>
        /// The parameterless constructor passes null to BaseDal; the other passes the given
        /// database name unchanged.
        /// </summary>
        public ReturnPurchaseOrdersDal() : base(null) {}
        public ReturnPurchaseOrdersDal(string dbname): base(dbname){}

        #endregion

        /// <summary>
        /// Loads the detail rows through GetDataTable and DataTableToList, then fills per-return
        /// totals and display text in place. Returns an empty list when no rows match and null when
        /// any step throws. The export values come from two passes over each return's rows, because
        /// the totals must be complete before they can be copied onto every row.
        /// </summary>
        public virtual List<View_ReturnPurchaseOrdersDetail> GetExportModelList(string strWhere)
        {
            List<View_ReturnPurchaseOrdersDetail> list = new List<View_ReturnPurchaseOrdersDetail>();
            try
            {
                // GetDataTable catches its own exceptions and returns null, so a failed query ends
                // here as an empty list, not as a null.
                DataTable dt = GetDataTable(strWhere);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        list = DataTableToList(dt);
                        // Anonymous types compare by their property values, so Distinct gives one
                        // entry per ReturnNo string. Rows that share a return number form one
                        // group, whatever their order in the list.
                        var returnNoList = list.Select(p => new { p.ReturnNo }).Distinct().ToList();
                        foreach ( var itemId in returnNoList)
                        {
                            // The totals start at zero for each return, so quantities and amounts
                            // never carry over from one return number to the next.
                            decimal sumCount = 0;
                            decimal sumMoney = 0;
                            // Where selects from the full list, so each group holds the same model
                            // objects, and changes made in the loops below show in the returned
                            // list.
                            List<View_ReturnPurchaseOrdersDetail> orderList=list.Where(p => p.ReturnNo == itemId.ReturnNo).ToList();
                            if (orderList != null && orderList.Count > 0)
                            {
                                foreach (View_ReturnPurchaseOrdersDetail p in orderList)
                                {
                                    // OrderMoney and the running sum use the raw Qty and Price.
                                    // Rounding to two decimals waits for the second pass, so
                                    // rounding errors on single lines never add up in SumMoney.
                                    p.OrderMoney = p.Qty * p.Price;
                                    sumCount += p.Qty;
                                    sumMoney += p.Qty * p.Price;
                                    // ProductName keeps the plain name before Name gets the spec
                                    // suffix. Reordering these lines would copy the decorated name
                                    // into ProductName.
                                    p.ProductName = p.Name;
                                    string name = p.Name;
                                    if (!string.IsNullOrWhiteSpace(p.ProductSpecName))
                                    {
                                        // Example: Name "Bolt" with ProductSpecName "M6" becomes
                                        // "Bolt【M6】". A blank or whitespace-only spec leaves Name
                                        // as it is.
                                        p.Name = name + "【" + p.ProductSpecName + "】";
                                    }
                                    // UnitNameM saves the raw unit name before the lines below may
                                    // rewrite OrderUnitName into a conversion label.
                                    p.UnitNameM = p.OrderUnitName;
                                    // Only a conversion factor above 1 gets a label. Example:
                                    // OrderUnitName "box", Qty 2, MultiUnitConversion 12,
                                    // MinUnitName "pc " gives "box(2box=24pc)". Both numbers go
                                    // through GetValue, and the minimum unit name is trimmed
                                    // first.
                                    if (p.MultiUnitConversion > 1)
                                    {
                                        p.OrderUnitName = string.Format("{0}({1}{0}={2}{3})",p.OrderUnitName, 
                                            GetValue(p.Qty),GetValue(p.Qty * p.MultiUnitConversion),p.MinUnitName.Trim());
                                    }
                                }

                                // This pass runs once every row of the return has been added to
                                // the sums. Each row gets the same rounded group totals and its
                                // own rounded amount. Example: rows 2×1.255 and 3×2 give SumCount
                                // 5 and a SumMoney of 8.51 after rounding.
                                foreach (View_ReturnPurchaseOrdersDetail p in orderList)
                                {
                                    p.SumCount = GetValue(sumCount);
                                    p.SumMoney = GetValue(sumMoney);
                                    p.OrderMoney = GetValue(p.OrderMoney);
                                }
                            }
                        }
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                // On failure the caller gets null, not the rows converted so far.
                return null;
            }
        }
        /// <summary>
        /// Rounds a decimal to at most two decimal places and drops trailing zeros by formatting
        /// with "0.##" and parsing the text back. Example: 2.1234 becomes 2.12 and 3.50 becomes
        /// 3.5.
        /// </summary>
        private decimal GetValue(decimal num)
        {
            return decimal.Parse(num.ToString("0.##"));
        }
        /// <summary>
        /// Returns the mapped rows of the view with no export changes. It has no try block of its
        /// own: GetDataTable returns null on failure, which gives an empty list. DataTableToList
        /// returns null when conversion fails, and that null is passed on.
        /// </summary>
        public virtual List<View_ReturnPurchaseOrdersDetail> GetModelList(string strWhere)
        {
            List<View_ReturnPurchaseOrdersDetail> list = new List<View_ReturnPurchaseOrdersDetail>();
            DataTable dt = GetDataTable(strWhere);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    list = DataTableToList(dt);
                }
            }
            return list;
        }


        /// <summary>
        /// Maps each view row to a View_ReturnPurchaseOrdersDetail by column name. Every column is
        /// read by name except the two checked below, so a missing column throws, the whole
        /// conversion is reported to ExceptionHandler, and the method returns null. A null or empty
        /// table gives an empty list.
        /// </summary>
        public virtual List<View_ReturnPurchaseOrdersDetail> DataTableToList(DataTable dt)
        {
            try
            {
                List<View_ReturnPurchaseOrdersDetail> list = new List<View_ReturnPurchaseOrdersDetail>();
                View_ReturnPurchaseOrdersDetail model = null;
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            model = new View_ReturnPurchaseOrdersDetail();
                            // DBNull turns into an empty string under ToString, so this test is
                            // how NULL columns are skipped. The model property then keeps its
                            // default value. The same pattern guards every parsed column below.
                            if (row["Id"].ToString() != "")
                            {
                                model.Id = Convert.ToInt64(row["Id"].ToString());
                            }
                            if (row["OrderState"].ToString() != "")
                            {
                                model.OrderState = Convert.ToInt32(row["OrderState"].ToString());
                            }
                            // Only states 0, 1 and 2 get a status label. Any other value leaves
                            // OrderStateName as the model sets it.
                            if (model.OrderState == 0)
                            ////待出库	
                            {
                                model.OrderStateName = "待出库";
                            }
                            if (model.OrderState == 1)
                            ////部分出库		
                            {
                                model.OrderStateName = "部分出库";
                            }
                            if (model.OrderState == 2)
                            ////全部出库		
                            {
                                model.OrderStateName = "全部出库";
                            }
                            if (row["Release"].ToString() != "")
                            {
                                // Boolean columns are true only for "1" or a case-insensitive
                                // "true", which covers a bit column's "True". Any other non-empty
                                // text sets false, and an empty value leaves the default.
                                if ((row["Release"].ToString() == "1") || (row["Release"].ToString().ToLower() ==
                                                                           "true"))
                                {
                                    model.Release = true;
                                }
                                else
                                {
                                    model.Release = false;
                                }
                            }
                            // Plain text columns are copied as strings, so a NULL in the database
                            // becomes an empty string, never null.
                            model.Remark = row["Remark"].ToString();
                            model.Creater = row["Creater"].ToString();
                            if (row["CreateTime"].ToString() != "")
                            {
                                model.CreateTime = DateTime.Parse(row["CreateTime"].ToString());
                            }
                            model.Modifier = row["Modifier"].ToString();
                            if (row["ModifierDate"].ToString() != "")
                            {
                                model.ModifierDate = DateTime.Parse(row["ModifierDate"].ToString());
                            }
                            if (row["DetailId"].ToString() != "")
                            {
                                model.DetailId = Guid.Parse(row["DetailId"].ToString());
                            }
                            if (row["POId"].ToString() != "")
                            {
                                model.POId = long.Parse(row["POId"].ToString());
                            }
                            if (row["OrderNo"].ToString() != "")
                            {
                                model.OrderNo = int.Parse(row["OrderNo"].ToString());
                            }
                            if (row["ManufacturersId"].ToString() != "")
                            {
                                model.ManufacturersId = Guid.Parse(row["ManufacturersId"].ToString());
                            }
                            if (row["ProductId"].ToString() != "")
                            {
                                model.ProductId = long.Parse(row["ProductId"].ToString());
                            }
                            if (row["RoomId"].ToString() != "")
                            {
                                model.RoomId = Guid.Parse(row["RoomId"].ToString());
                            }
                            if (row["Qty"].ToString() != "")
                            {
                                model.Qty = decimal.Parse(row["Qty"].ToString());
                            }
                            if (row["Price"].ToString() != "")
                            {
                                model.Price = decimal.Parse(row["Price"].ToString());
                            }
                            if (row["OrderMarketPrice"].ToString() != "")
                            {
                                model.OrderMarketPrice = decimal.Parse(row["OrderMarketPrice"].ToString());
                            }
                            if (row["OrderUnitId"].ToString() != "")
                            {
                                model.OrderUnitId = long.Parse(row["OrderUnitId"].ToString());
                            }
                            model.DetailRemark = row["DetailRemark"].ToString();
                            if (row["ApprovedPrice"].ToString() != "")
                            {
                                model.ApprovedPrice = decimal.Parse(row["ApprovedPrice"].ToString());
                            }
                            if (row["MinUnitID"].ToString() != "")
                            {
                                model.MinUnitID = long.Parse(row["MinUnitID"].ToString());
                            }
                            if (row["MultiUnitConversion"].ToString() != "")
                            {
                                model.MultiUnitConversion = decimal.Parse(row["MultiUnitConversion"].ToString());
                            }
                            if (row["MinUnitQty"].ToString() != "")
                            {
                                model.MinUnitQty = decimal.Parse(row["MinUnitQty"].ToString());
                            }
                            if (row["MinUnitPrice"].ToString() != "")
                            {
                                model.MinUnitPrice = decimal.Parse(row["MinUnitPrice"].ToString());
                            }
                            model.MinUnitName = row["MinUnitName"].ToString();
                            model.Name = row["Name"].ToString();
                            model.ModelNum = row["ModelNum"].ToString();
                            if (row["CustomerId"].ToString() != "")
                            {
                                model.CustomerId = Guid.Parse(row["CustomerId"].ToString());
                            }
                            if (row["CategoryId"].ToString() != "")
                            {
                                model.CategoryId = long.Parse(row["CategoryId"].ToString());
                            }
                            model.ProductCode = row["ProductCode"].ToString();
                            model.ProductSpecName = row["ProductSpecName"].ToString();
                            model.ProductCategoryName = row["ProductCategoryName"].ToString();
                            model.ImgName = row["ImgName"].ToString();
                            if (row["MarketPrice"].ToString() != "")
                            {
                                model.MarketPrice = decimal.Parse(row["MarketPrice"].ToString());
                            }
                            if (row["CostPrice"].ToString() != "")
                            {
                                model.CostPrice = decimal.Parse(row["CostPrice"].ToString());
                            }
                            if (row["UnitId"].ToString() != "")
                            {
                                model.UnitId = long.Parse(row["UnitId"].ToString());
                            }
                            if (row["IsUnit"].ToString() != "")
                            {
                                if ((row["IsUnit"].ToString() == "1") || (row["IsUnit"].ToString().ToLower() == "true"))
                                {
                                    model.IsUnit = true;
                                }
                                else
                                {
                                    model.IsUnit = false;
                                }
                            }
                            if (row["IsUnit1"].ToString() != "")
                            {
                                if ((row["IsUnit1"].ToString() == "1") || (row["IsUnit1"].ToString().ToLower() == "true"))
                                {
                                    model.IsUnit1 = true;
                                }
                                else
                                {
                                    model.IsUnit1 = false;
                                }
                            }
                            if (row["SupplierId"].ToString() != "")
                            {
                                model.SupplierId = Guid.Parse(row["SupplierId"].ToString());
                            }
                            if (row["Unit1Id"].ToString() != "")
                            {
                                model.Unit1Id = long.Parse(row["Unit1Id"].ToString());
                            }
                            if (row["IsUnit2"].ToString() != "")
                            {
                                if ((row["IsUnit2"].ToString() == "1") || (row["IsUnit2"].ToString().ToLower() == "true"))
                                {
                                    model.IsUnit2 = true;
                                }
                                else
                                {
                                    model.IsUnit2 = false;
                                }
                            }
                            if (row["Conversion1"].ToString() != "")
                            {
                                model.Conversion1 = decimal.Parse(row["Conversion1"].ToString());
                            }
                            if (row["Unit2Id"].ToString() != "")
                            {
                                model.Unit2Id = long.Parse(row["Unit2Id"].ToString());
                            }
                            if (row["Conversion2"].ToString() != "")
                            {
                                model.Conversion2 = decimal.Parse(row["Conversion2"].ToString());
                            }
                            model.SupplierName = row["SupplierName"].ToString();
                            model.PONo = row["PONo"].ToString();
                            model.OrderUnitName = row["OrderUnitName"].ToString();
                            model.UnitName = row["UnitName"].ToString();
                            model.Unit1Name = row["Unit1Name"].ToString();
                            if (row["ReturnDate"].ToString() != "")
                            {
                                model.ReturnDate = DateTime.Parse(row["ReturnDate"].ToString());
                            }
                            model.Unit2Name = row["Unit2Name"].ToString();
                            model.ReturnNo = row["ReturnNo"].ToString();
                            model.Agent = row["Agent"].ToString();
                            model.RoomName = row["RoomName"].ToString();

                            if (row["IsRelevanceOrder"].ToString() != "")
                            {
                                if (row["IsRelevanceOrder"].ToString() == "1" || row["IsRelevanceOrder"].ToString().ToLower() == "true")
                                {
                                    model.IsRelevanceOrder = true;
                                }
                                else
                                {
                                    model.IsRelevanceOrder = false;
                                }
                            }
                            if (row["ApprovedPriceTotal"].ToString() != "")
                            {
                                model.ApprovedPriceTotal = decimal.Parse(row["ApprovedPriceTotal"].ToString());
                            }
                            if (row["ProductCustomerId"].ToString() != "")
                            {
                                // ProductCustomerId goes through Transform.TransGuid, unlike the
                                // other Guid columns, which use Guid.Parse directly.
                                model.ProductCustomerId = Transform.TransGuid(row["ProductCustomerId"].ToString());
                            }
                            model.SupplierLinkmanName = row["SupplierLinkmanName"].ToString();
                            model.SupplierMobile = row["SupplierMobile"].ToString();
                            model.Buyer = row["Buyer"].ToString();
                            // IsFromSupply and ProductSupplierId are the only columns checked for
                            // existence, so this mapper also accepts tables that lack them.
                            if (dt.Columns.Contains("IsFromSupply"))
                            {
                                model.IsFromSupply = Transform.TransBool(row["IsFromSupply"].ToString());
                            }
                            if (dt.Columns.Contains("ProductSupplierId"))
                            {
                                model.ProductSupplierId = Transform.TransGuid(row["ProductSupplierId"].ToString());
                            }
                            list.Add(model);
                        }

                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

                return null;
            }
        }

        /// <summary>
        /// Builds a select over the whole View_ReturnPurchaseOrdersDetail view and returns the
        /// first table from Query. On any exception, including a null strWhere failing at Trim, it
        /// reports the error and returns null.
        /// </summary>
        public virtual DataTable GetDataTable(string strWhere)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM View_ReturnPurchaseOrdersDetail ");
                // The filter text is appended as given after "where", so it must already be valid
                // SQL for this view. Blank or whitespace-only text means no filter.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                // Sorts newest first by CreateTime, then by ReturnNo and OrderNo, so lines of one
                // return appear in order-number order within the same creation time.
                strSql.Append(" ORDER BY CreateTime DESC,ReturnNo,OrderNo ");
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }


        /// <summary>
        /// Pages the same view through the base class's GetListByPager, selecting all columns, and
        /// maps the page with DataTableToList. Counts comes from the pager. On failure Counts is
        /// set to 0 and the method returns null.
        /// </summary>
        public virtual List<View_ReturnPurchaseOrdersDetail> GetPageModelList(string strWhere, string orderBy, int pageSize,
                                                                             int pageIndex, out int Counts)
        {
            try
            {
                List<View_ReturnPurchaseOrdersDetail> list = new List<View_ReturnPurchaseOrdersDetail>();
                DataTable result = GetListByPager("View_ReturnPurchaseOrdersDetail", "*", strWhere, orderBy, pageSize,
                                                  pageIndex, out Counts);
                if (result != null)
                {
                    if (result.Rows.Count > 0)
                    {
                        list = DataTableToList(result);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 采购退货下拉采购产品
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="CustomerId"></param>
        /// <param name="SupplierId"></param>
        /// <param name="Search"></param>
        /// <param name="sqlOrderBy"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<ReturnPoProductList> GetReturnPoProductModelList(Guid ManufacturersId, Guid CustomerId, Guid SupplierId, string Search, string sqlOrderBy, int pageIndex, int pageSize, out int Counts)
        {
            // Fetches the products available for a purchase return through GetReturnPoProductList
            // and maps the first table. It gives an empty list when the data set is null or has no
            // tables. ProcTotalDataModel returns null for an empty table, so an empty page comes
            // back as null, not as an empty list.
            List<ReturnPoProductList> list = new List<ReturnPoProductList>();
            DataSet dt = this.GetReturnPoProductList(ManufacturersId,CustomerId, SupplierId, Search, sqlOrderBy, pageIndex, pageSize, out Counts);
            if (dt != null && dt.Tables.Count > 0)
            {
                list = ProcTotalDataModel(dt.Tables[0]);
            }
            return list;
        }

        public DataSet GetReturnPoProductList(Guid ManufacturersId,Guid CustomerId, Guid SupplierId, string Search, string sqlOrderBy, int pageIndex, int pageSize, out int Counts)
        {
            try
            {
                Counts = 0;
                // The values below are set by position, so their indexes must match this array's
                // order. Moving an entry here without changing those assignments would send values
                // to the wrong parameters.
                SqlParameter[] parameters = {
                                                
					        new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                            new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
					        new SqlParameter("@SupplierId", SqlDbType.UniqueIdentifier,16),
					        new SqlParameter("@strWhere", SqlDbType.VarChar,600),
					        new SqlParameter("@sqlOrderBy", SqlDbType.VarChar,100),
					        new SqlParameter("@pageIndex", SqlDbType.Int,4),
					        new SqlParameter("@pageSize", SqlDbType.Int,4),
					        new SqlParameter("@Counts", SqlDbType.Int)
                                            };
                parameters[0].Value = ManufacturersId;
                parameters[1].Value = CustomerId;
                parameters[2].Value = SupplierId;  
                // The Search text is sent as @strWhere, declared as a varchar of size 600.
                parameters[3].Value = Search;
                parameters[4].Value = sqlOrderBy;
                parameters[5].Value = pageIndex;
                parameters[6].Value = pageSize;
                // @Counts is the only output parameter, and RunProcedure_PurchaseOrdersTotalData
                // reads it back by this exact name.
                parameters[7].Direction = ParameterDirection.Output;

                return RunProcedure_PurchaseOrdersTotalData("Proc_PurchaseOrdersReturnProduct", parameters, "ProductList", out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        public DataSet RunProcedure_PurchaseOrdersTotalData(string storedProcName, IDataParameter[] parameters, string tableName, out int Counts)
        {
            Counts = 0;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                DataSet dataSet = new DataSet();
                conn.Open();
                SqlDataAdapter sqlDA = new SqlDataAdapter();
                SqlCommand sqlCmd = BuildQueryCommand(conn, storedProcName, parameters);
                sqlDA.SelectCommand = sqlCmd;
                // Fill reads every result set before it returns. Output parameters only get their
                // values after the results are consumed, so @Counts must be read after this call.
                sqlDA.Fill(dataSet, tableName);
                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    // The direct Int32 cast throws if the procedure leaves @Counts NULL. That
                    // exception goes to GetReturnPoProductList's catch, which sets Counts to 0.
                    Counts = (Int32)sqlCmd.Parameters["@Counts"].Value;
                }
                conn.Close();
                return dataSet;
            }
        }

        /// <summary>
        /// Maps the product rows from Proc_PurchaseOrdersReturnProduct to ReturnPoProductList
        /// models. It returns null, not an empty list, for a null or empty table, and also returns
        /// null after reporting any conversion exception.
        /// </summary>
        public virtual List<ReturnPoProductList> ProcTotalDataModel(DataTable dt)
        {
            List<ReturnPoProductList> list = new List<ReturnPoProductList>();
            try
            {
                // Callers such as GetReturnPoProductModelList pass this null on, so the caller
                // must be ready for it.
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                if (dt.Rows.Count > 0)
                {
                    ReturnPoProductList model;
                    foreach (DataRow dr in dt.Rows)
                    {
                        model = new ReturnPoProductList();
                        if (dr["ManufacturersId"].ToString() != "")
                        {
                            model.ManufacturersId = Guid.Parse(dr["ManufacturersId"].ToString());
                        }
                        if (dr["CustomerId"].ToString() != "")
                        {
                            model.CustomerId = Guid.Parse(dr["CustomerId"].ToString());
                        }
                        if (dr["SupplierId"].ToString() != "")
                        {
                            model.SupplierId = Guid.Parse(dr["SupplierId"].ToString());
                        }  
                        if (dr["PODetailId"].ToString() != "")
                        {
                            model.PODetailId = Guid.Parse(dr["PODetailId"].ToString());
                        }
                        if (dr["POId"].ToString() != "")
                        {
                            model.POId = long.Parse(dr["POId"].ToString());
                        }
                        model.PONo = dr["PONo"].ToString();
                        if (dr["ProductId"].ToString() != "")
                        {
                            model.ProductId = long.Parse(dr["ProductId"].ToString());
                        }
                        if (dr["MinUnitID"].ToString() != "")
                        {
                            model.MinUnitID = long.Parse(dr["MinUnitID"].ToString());
                        }
                        model.ProductCode = dr["ProductCode"].ToString();
                        model.ProductName = dr["ProductName"].ToString();
                        model.ModelNum = dr["ModelNum"].ToString();
                        model.ProductSpecName = dr["ProductSpecName"].ToString();
                        model.ImgName = dr["ImgName"].ToString();
                        model.MinUnitName = dr["MinUnitName"].ToString();
                        // AffiliationId is kept as text, with no parsing.
                        model.AffiliationId = dr["AffiliationId"].ToString();

                        if (dr["MinUnitPrice"].ToString() != "")
                        {
                            model.MinUnitPrice = decimal.Parse(dr["MinUnitPrice"].ToString());
                        }
                        if (dr["StockInQty"].ToString() != "")
                        {
                            model.StockInQty = decimal.Parse(dr["StockInQty"].ToString());
                        }
                        if (dr["ReturnQty"].ToString() != "")
                        {
                            model.ReturnQty = decimal.Parse(dr["ReturnQty"].ToString());
                        }
                        if (dr["ReturnOkQty"].ToString() != "")
                        {
                            model.ReturnOkQty = decimal.Parse(dr["ReturnOkQty"].ToString());
                        }
                        
                        if (dr["MarketPrice"].ToString() != "")
                        {
                            model.MarketPrice = decimal.Parse(dr["MarketPrice"].ToString());
                        }
                        if (dr["ProductCustomerId"].ToString() != "")
                        {
                            model.ProductCustomerId = Transform.TransGuid(dr["ProductCustomerId"].ToString());
                        }
                        // As in DataTableToList, IsFromSupply and ProductSupplierId are optional
                        // columns. Every other column read here must exist, or the conversion
                        // fails and null is returned.
                        if (dt.Columns.Contains("IsFromSupply"))
                        {
                            model.IsFromSupply = Transform.TransBool(dr["IsFromSupply"].ToString());
                        }
                        if (dt.Columns.Contains("ProductSupplierId"))
                        {
                            model.ProductSupplierId = Transform.TransGuid(dr["ProductSupplierId"].ToString());
                        }
                        list.Add(model);
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                // This mapper and the ones below pass the exception's text to ExceptionHandler,
                // not the exception object.
                ExceptionHandler.HandleException(ex.ToString());

                return null;
            }
        }
        /// <summary>
        /// 采购退货单退货数量
        /// <param name="FunNum">1=退货数量;</param>
        /// </summary>
        /// <returns></returns>
        public decimal GetReturnPoProductStockOutQty(Guid ManufacturersId, Guid CustomerId, long ReturnId, long ProductId, int FunNum)
        {
            // Asks Proc_ReturnPoProductStockOutQty for one quantity, with FunNum sent as @Flag,
            // and reads the Qty column of the first row. The result is 0 when there are no rows,
            // when Qty is NULL or "0", or when any step throws, so 0 cannot tell a real zero from
            // an error.
            decimal totalQty = 0;
            try
            {
                SqlParameter[] parameters = {
                                             new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                                             new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
                                             new SqlParameter("@ReturnId", SqlDbType.BigInt,8),
					                         new SqlParameter("@ProductId", SqlDbType.BigInt,8),
                                             new SqlParameter("@Flag", SqlDbType.Int,4)
                };
                parameters[0].Value = ManufacturersId;
                parameters[1].Value = CustomerId;
                parameters[2].Value = ReturnId;
                parameters[3].Value = ProductId;
                parameters[4].Value = FunNum;
                
                // The table name "TotalQty" only labels the filled table. The code below reads
                // Tables[0] by position.
                DataSet dt = RunReturnPoProductStockOutQty("Proc_ReturnPoProductStockOutQty", parameters, "TotalQty");
                if (dt != null && dt.Tables.Count > 0 && dt.Tables[0] != null && dt.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = dt.Tables[0].Rows[0];
                    // The check for the text "0" only skips a parse that would give the same
                    // value. Text such as "0.00" still gets parsed and also yields 0.
                    if (!string.IsNullOrEmpty(dr["Qty"].ToString()) && dr["Qty"].ToString() != "0")
                    {
                        totalQty = decimal.Parse(dr["Qty"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex.ToString());
            }
            return totalQty;
        }

        /// <summary>
        /// Runs a stored procedure through the base class's BuildQueryCommand and returns every
        /// result set in a new data set, with the first table named tableName. Unlike
        /// RunProcedure_PurchaseOrdersTotalData it reads no output parameter. It also has no catch,
        /// so each caller wraps it in its own try block.
        /// </summary>
        public DataSet RunReturnPoProductStockOutQty(string storedProcName, IDataParameter[] parameters, string tableName)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                DataSet dataSet = new DataSet();
                conn.Open();
                SqlDataAdapter sqlDA = new SqlDataAdapter();
                SqlCommand sqlCmd = BuildQueryCommand(conn, storedProcName, parameters);
                sqlDA.SelectCommand = sqlCmd;
                sqlDA.Fill(dataSet, tableName);
                conn.Close();
                return dataSet;
            }
        }

        public List<StockOutList> GetReturnPoProductStockOutList(Guid ManufacturersId, Guid CustomerId, long ReturnId)
        {
            // Lists the stock-out records of one purchase return. It differs from the
            // five-argument method of the same name by calling the procedure with fixed arguments
            // and returning StockOutList models.
            List<StockOutList> list = new List<StockOutList>();
            try
            {
                SqlParameter[] parameters = {
                                             new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                                             new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
                                             new SqlParameter("@ReturnId", SqlDbType.BigInt,8),
					                         new SqlParameter("@ProductId", SqlDbType.BigInt,8),
                                             new SqlParameter("@Flag", SqlDbType.Int,4)
                };
                parameters[0].Value = ManufacturersId;
                parameters[1].Value = CustomerId;
                parameters[2].Value = ReturnId;
                // ProductId 0 and @Flag 2 are fixed here. The procedure gets the same five
                // parameters as the quantity lookups, and only these values differ.
                parameters[3].Value = 0;
                parameters[4].Value = 2;

                DataSet dt = RunReturnPoProductStockOutQty("Proc_ReturnPoProductStockOutQty", parameters, "TotalList");
                if (dt != null && dt.Tables.Count > 0 && dt.Tables[0] != null && dt.Tables[0].Rows.Count > 0)
                {
                    list = ToStockOutList(dt.Tables[0]);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex.ToString());
            }
            return list;
        }

        /// <summary>
        /// Maps the procedure's list rows to StockOutList models. The list is created outside the
        /// try block, so after an exception the caller gets the rows converted before the failing
        /// one, not null.
        /// </summary>
        public List<StockOutList> ToStockOutList(DataTable dt)
        {
            List<StockOutList> list = new List<StockOutList>();
            try
            {
                #region 转换实体
                StockOutList model = null;
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            model = new StockOutList();
                            if (row["BillId"].ToString() != "")
                            {
                                model.BillId = Guid.Parse(row["BillId"].ToString());
                            }
                            model.BillNo = row["BillNo"].ToString();
                            if (row["BillDate"].ToString() != "")
                            {
                                model.BillDate = DateTime.Parse(row["BillDate"].ToString());
                            }
                            model.BillStatus = row["BillStatus"].ToString();
                            if (row["BillStatusId"].ToString() != "")
                            {
                                model.BillStatusId = int.Parse(row["BillStatusId"].ToString());
                            }
                            if (row["RowNo"].ToString() != "")
                            {
                                model.RowNo = int.Parse(row["RowNo"].ToString());
                            }
                            if (row["RoomId"].ToString() != "")
                            {
                                model.RoomId = Guid.Parse(row["RoomId"].ToString());
                            }
                            model.RoomName = row["RoomName"].ToString();
                            if (row["OrderId"].ToString() != "")
                            {
                                model.OrderId = long.Parse(row["OrderId"].ToString());
                            }
                            if (row["ProductId"].ToString() != "")
                            {
                                model.ProductId = long.Parse(row["ProductId"].ToString());
                            }
                            if (row["Qty"].ToString() != "")
                            {
                                model.Qty = decimal.Parse(row["Qty"].ToString());
                            }
                            if (row["Price"].ToString() != "")
                            {
                                model.Price = decimal.Parse(row["Price"].ToString());
                            }
                            model.UnitName = row["UnitName"].ToString();
                            // The model's Remark is filled from the DetailRemark column, not a
                            // Remark column.
                            model.Remark = row["DetailRemark"].ToString();
                            model.ImgName = row["ImgName"].ToString();
                            model.ProductCode = row["ProductCode"].ToString();
                            model.ProductName = row["ProductName"].ToString();
                            model.ModelNum = row["ModelNum"].ToString();
                            if (row["POId"].ToString() != "")
                            {
                                model.POId = long.Parse(row["POId"].ToString());
                            }
                            model.PONo = row["PONo"].ToString();
                            model.RetMinUnitName = row["RetMinUnitName"].ToString();
                            // ProductCustomerId is optional here too, unlike in the two other
                            // mappers, which require that column.
                            if (dt.Columns.Contains("ProductCustomerId"))
                            {
                                model.ProductCustomerId = Transform.TransGuid(row["ProductCustomerId"].ToString());
                            }
                            if (dt.Columns.Contains("IsFromSupply"))
                            {
                                model.IsFromSupply = Transform.TransBool(row["IsFromSupply"].ToString());
                            }
                            if (dt.Columns.Contains("ProductSupplierId"))
                            {
                                model.ProductSupplierId = Transform.TransGuid(row["ProductSupplierId"].ToString());
                            }
                            list.Add(model);
                        }
                    }
                }
                #endregion

                return list;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex.ToString());
            }
            // Reached after an exception is reported. It returns the partly built list.
            return list;
        }


        /// <summary>
        /// 采购退货单出库状态（0=未出库;1=部分出库;2=全部出库）
        /// </summary>
        /// <returns></returns>
        public int GetReturnPoToStockOut(Guid ManufacturersId, Guid CustomerId, long ReturnId, long ProductId, int FunNum)
        {
            // Works out the stock-out state of a return from the first row of
            // Proc_ReturnPoProductStockOutQty, with FunNum sent as @Flag. That row must hold
            // ReturnQty and ReturnOutQty. The result is 0 when no row comes back or anything
            // throws.
            int StockOutState = 0;
            try
            {
                SqlParameter[] parameters = {
                                             new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                                             new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
                                             new SqlParameter("@ReturnId", SqlDbType.BigInt,8),
					                         new SqlParameter("@ProductId", SqlDbType.BigInt,8),
                                             new SqlParameter("@Flag", SqlDbType.Int,4)
                };
                parameters[0].Value = ManufacturersId;
                parameters[1].Value = CustomerId;
                parameters[2].Value = ReturnId;
                parameters[3].Value = ProductId;
                parameters[4].Value = FunNum;

                DataSet dt = RunReturnPoProductStockOutQty("Proc_ReturnPoProductStockOutQty", parameters, "TotalQty");
                if (dt != null && dt.Tables.Count > 0 && dt.Tables[0] != null && dt.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = dt.Tables[0].Rows[0];
                    // Example: ReturnQty 10 with ReturnOutQty 0 gives 0, with 4 gives 1, and with
                    // 10 gives 2. An out quantity larger than ReturnQty also falls through to 1. A
                    // NULL ReturnOutQty parses as an empty string and throws, which ends in the
                    // catch with state 0.
                    if (decimal.Parse(dr["ReturnOutQty"].ToString()) == 0)
                    {
                        StockOutState = 0;
                    }
                    else if (decimal.Parse(dr["ReturnQty"].ToString()) == decimal.Parse(dr["ReturnOutQty"].ToString()))
                    {
                        StockOutState = 2;
                    }
                    else
                    {
                        StockOutState = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex.ToString());
            }
            return StockOutState;
        }
        /// <summary>
        /// 采购退货单退货数量
        /// <param name="FunNum">1=退货数量;</param>
        /// </summary>
        /// <returns></returns>
        public List<ReturnPoProductStockOutModel> GetReturnPoProductStockOutList(Guid ManufacturersId, Guid CustomerId, long ReturnId, long ProductId, int FunNum)
        {
            // Returns the per-line quantities that Proc_ReturnPoProductStockOutQty reports for the
            // given return, product and @Flag value, mapped by GetList. It returns an empty list
            // when no table comes back or an exception is reported.
            List<ReturnPoProductStockOutModel> list = new List<ReturnPoProductStockOutModel>();
            try
            {
                SqlParameter[] parameters = {
                                             new SqlParameter("@ManufacturersId", SqlDbType.UniqueIdentifier,16),
                                             new SqlParameter("@CustomerId", SqlDbType.UniqueIdentifier,16),
                                             new SqlParameter("@ReturnId", SqlDbType.BigInt,8),
					                         new SqlParameter("@ProductId", SqlDbType.BigInt,8),
                                             new SqlParameter("@Flag", SqlDbType.Int,4)
                };
                parameters[0].Value = ManufacturersId;
                parameters[1].Value = CustomerId;
                parameters[2].Value = ReturnId;
                parameters[3].Value = ProductId;
                parameters[4].Value = FunNum;

                DataSet dt = RunReturnPoProductStockOutQty("Proc_ReturnPoProductStockOutQty", parameters, "TotalQty");
                if (dt != null && dt.Tables.Count > 0)
                {
                    // GetList handles its own errors and never returns null, so this list is never
                    // null either.
                    list = GetList(dt.Tables[0]);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex.ToString());
            }
            return list;
        }

        /// <summary>
        /// Maps rows to ReturnPoProductStockOutModel. An empty or null table gives an empty list.
        /// After an exception the rows converted so far are kept, because the list lives outside
        /// the try block.
        /// </summary>
        public List<ReturnPoProductStockOutModel> GetList(DataTable dt)
        {
            List<ReturnPoProductStockOutModel> list = new List<ReturnPoProductStockOutModel>();
            try
            {
                if (dt == null || dt.Rows.Count == 0)
                {
                    return list;
                }
                ReturnPoProductStockOutModel model = null;
                foreach (DataRow dr in dt.Rows)
                {
                    model = new ReturnPoProductStockOutModel();
                    // ReturnId and ProductId are parsed with no empty check. A NULL in either
                    // column throws, and the conversion stops at that row.
                    model.ReturnId = long.Parse(dr["ReturnId"].ToString());
                    model.ProductId = long.Parse(dr["ProductId"].ToString());
                    // POOrderId is optional: blank or NULL leaves the model's default value.
                    if (!string.IsNullOrWhiteSpace(dr["POOrderId"].ToString()))
                    {
                        model.POOrderId = long.Parse(dr["POOrderId"].ToString());
                    }
                    // A NULL Qty is written back into the DataRow as 0. This changes the caller's
                    // table as well as the parse below, which then reads "0" and gives 0.
                    if (dr["Qty"] == null || dr["Qty"] == DBNull.Value)
                    {
                        dr["Qty"] = 0;
                    }
                    model.Qty = decimal.Parse(dr["Qty"].ToString());
                    list.Add(model);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex.ToString());
            }
            return list;
        }
    }
}
