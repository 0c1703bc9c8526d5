/*
 * Reads rows of the View_PoToStockInList view, ordered by BillNo and then RowNo, and maps each row
 * by hand into a View_PoToStockInList model. GetViewModelList chains the two steps: GetViewList
 * builds and runs the query, then ViewDataTableToList converts the table. The mapper reads each
 * cell as a string and parses it into the property's type. All three methods are virtual, so a
 * subclass can replace the query or the mapping separately.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BraveRel.Comm;
using System.Collections.Generic;
using BraveRel.Model;
namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:PoToStockInList
    /// </summary>
    public class PoToStockInListDal : StockInDetail
    {
        public PoToStockInListDal()
        { }
        public PoToStockInListDal(string dbname)
            : base(dbname)
        { }
        #region  ExtensionMethod

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<View_PoToStockInList> GetViewModelList(string strWhere)
        {
            // Passes GetViewList's result straight to the mapper; the list has one model per view
            // row, in the same order.
            DataTable DT = GetViewList(strWhere);
            return ViewDataTableToList(DT);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetViewList(string strWhere)
        {

            // Returns null after a failure handled by ExceptionHandler; a blank or whitespace-only
            // filter reads the whole view.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select * ");
                strSql.Append(" FROM View_PoToStockInList ");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }

                // The fixed ordering groups rows by bill and keeps detail rows in line order, and
                // a caller-supplied filter cannot change it.
                strSql.Append(" ORDER BY BillNo,RowNo  ");

                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception es)
            {
                ExceptionHandler.HandleException(es);

                return null;
            }
        }
        /// <summary>
        /// 数据表转泛解析类集合
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<View_PoToStockInList> ViewDataTableToList(DataTable dt)
        {
            // A table with no rows gives an empty list.
            List<View_PoToStockInList> modelList = new List<View_PoToStockInList>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                View_PoToStockInList model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new View_PoToStockInList();
                    // A NULL cell converts to an empty string, so each optional field is parsed
                    // only when its text is non-empty; otherwise the property keeps its default. A
                    // non-empty value that does not parse, e.g. "abc" in BillId, throws out of the
                    // method.
                    if (dt.Rows[n]["BillId"].ToString() != "")
                    {
                        model.BillId = Guid.Parse(dt.Rows[n]["BillId"].ToString());
                    }
                    if (dt.Rows[n]["OrderId"].ToString() != "")
                    {
                        model.OrderId = long.Parse(dt.Rows[n]["OrderId"].ToString());
                    }
                    // Text fields are copied as strings, so NULL becomes an empty string rather
                    // than null.
                    model.StockInRemark = dt.Rows[n]["StockInRemark"].ToString();
                    model.CreateMan = dt.Rows[n]["CreateMan"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // The date is turned into text and parsed back, both times with the
                        // current culture.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        // A flag counts as true for "1" or for "true" in any casing, e.g. "True"
                        // from a bit column. Any other non-empty text, such as "0" or "False",
                        // gives false.
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["RowNo"].ToString() != "")
                    {
                        model.RowNo = int.Parse(dt.Rows[n]["RowNo"].ToString());
                    }
                    if (dt.Rows[n]["StockInDetailRoomId"].ToString() != "")
                    {
                        model.StockInDetailRoomId = Guid.Parse(dt.Rows[n]["StockInDetailRoomId"].ToString());
                    }
                    if (dt.Rows[n]["StockInDetailProductId"].ToString() != "")
                    {
                        model.StockInDetailProductId = long.Parse(dt.Rows[n]["StockInDetailProductId"].ToString());
                    }
                    if (dt.Rows[n]["SpectId"].ToString() != "")
                    {
                        model.SpectId = long.Parse(dt.Rows[n]["SpectId"].ToString());
                    }
                    if (dt.Rows[n]["StockInQty"].ToString() != "")
                    {
                        // Decimal fields take the same route through text under the current
                        // culture.
                        model.StockInQty = decimal.Parse(dt.Rows[n]["StockInQty"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["StockInPrice"].ToString() != "")
                    {
                        model.StockInPrice = decimal.Parse(dt.Rows[n]["StockInPrice"].ToString());
                    }
                    model.StockInDetailRemark = dt.Rows[n]["StockInDetailRemark"].ToString();
                    if (dt.Rows[n]["UnitId"].ToString() != "")
                    {
                        model.UnitId = long.Parse(dt.Rows[n]["UnitId"].ToString());
                    }
                    // IsUnit, IsUnit1 and IsUnit2 follow the same flag rule as Release, and each
                    // is left unset when its cell is NULL.
                    if (dt.Rows[n]["IsUnit"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsUnit"].ToString() == "1") || (dt.Rows[n]["IsUnit"].ToString().ToLower() == "true"))
                        {
                            model.IsUnit = true;
                        }
                        else
                        {
                            model.IsUnit = false;
                        }
                    }
                    if (dt.Rows[n]["IsUnit1"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsUnit1"].ToString() == "1") || (dt.Rows[n]["IsUnit1"].ToString().ToLower() == "true"))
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
                        model.Unit1Id = long.Parse(dt.Rows[n]["Unit1Id"].ToString());
                    }
                    if (dt.Rows[n]["Conversion1"].ToString() != "")
                    {
                        model.Conversion1 = decimal.Parse(dt.Rows[n]["Conversion1"].ToString());
                    }
                    if (dt.Rows[n]["IsUnit2"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsUnit2"].ToString() == "1") || (dt.Rows[n]["IsUnit2"].ToString().ToLower() == "true"))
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
                        model.Unit2Id = long.Parse(dt.Rows[n]["Unit2Id"].ToString());
                    }
                    if (dt.Rows[n]["Conversion2"].ToString() != "")
                    {
                        model.Conversion2 = decimal.Parse(dt.Rows[n]["Conversion2"].ToString());
                    }
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // These text fields are read without checks. Every column read without a
                    // Contains test must exist in the table, or the row indexer throws.
                    model.UnitName = dt.Rows[n]["UnitName"].ToString();
                    model.Unit1Name = dt.Rows[n]["Unit1Name"].ToString();
                    model.Unit2Name = dt.Rows[n]["Unit2Name"].ToString();
                    model.RoomName = dt.Rows[n]["RoomName"].ToString();
                    model.ProductCode = dt.Rows[n]["ProductCode"].ToString();
                    model.ProductName = dt.Rows[n]["ProductName"].ToString();
                    model.ImgName = dt.Rows[n]["ImgName"].ToString();
                    if (dt.Rows[n]["CategoryId"].ToString() != "")
                    {
                        model.CategoryId = long.Parse(dt.Rows[n]["CategoryId"].ToString());
                    }
                    model.ModelNum = dt.Rows[n]["ModelNum"].ToString();
                    if (dt.Rows[n]["CostPrice"].ToString() != "")
                    {
                        model.CostPrice = decimal.Parse(dt.Rows[n]["CostPrice"].ToString());
                    }
                    model.BillNo = dt.Rows[n]["BillNo"].ToString();
                    if (dt.Rows[n]["MarketPrice"].ToString() != "")
                    {
                        model.MarketPrice = decimal.Parse(dt.Rows[n]["MarketPrice"].ToString());
                    }
                    if (dt.Rows[n]["BillDate"].ToString() != "")
                    {
                        // BillDate follows the same text route as CreateTime.
                        model.BillDate = DateTime.Parse(dt.Rows[n]["BillDate"].ToString());
                    }
                    if (dt.Rows[n]["BillTypeId"].ToString() != "")
                    {
                        model.BillTypeId = int.Parse(dt.Rows[n]["BillTypeId"].ToString());
                    }
                    if (dt.Rows[n]["BillStatusId"].ToString() != "")
                    {
                        model.BillStatusId = int.Parse(dt.Rows[n]["BillStatusId"].ToString());
                    }
                    if (dt.Rows[n]["StockInRoomId"].ToString() != "")
                    {
                        model.StockInRoomId = Guid.Parse(dt.Rows[n]["StockInRoomId"].ToString());
                    }
                    if (dt.Rows[n]["SupplierId"].ToString() != "")
                    {
                        model.SupplierId = Guid.Parse(dt.Rows[n]["SupplierId"].ToString());
                    }

                    // These three columns are read only when the table has them, so the mapper
                    // also works without them. Their values go through Transform.TransGuid and
                    // Transform.TransBool rather than the inline parsing above.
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

                    // Each row adds exactly one model, even when every optional field was empty.
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        #endregion
    }
}
