/*
 * Turns rows of the output view returned by OutputDataDal into View_Output objects.
 * GetModelListByView fetches a filtered DataTable from the data layer and passes it to
 * DataTableToList, which maps each row column by column. GetSupplierListByView runs a different
 * data-layer query and converts it with a generic DataTable-to-list helper instead. Both hand the
 * filter text to the data layer unchanged, so the caller is responsible for its contents.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// OutputData业务逻辑
    /// </summary>
    public class OutputDataBll : OutputData
    {
        /// <summary>
        /// Data-access object that every query in this class goes through; each constructor builds
        /// it alongside the base class.
        /// </summary>
        private OutputDataDal dal;

        public OutputDataBll() : base() { dal = new OutputDataDal(); }

        /// <summary>
        /// The same dbName goes to the base OutputData and to the data layer, so the inherited
        /// members and the view queries read the same database.
        /// </summary>
        public OutputDataBll(string dbName) : base(dbName)
        {
            dal = new OutputDataDal(dbName);
        }

        #region 扩展方法

        /// <summary>
        /// 关联视图：查询制造商库存
        /// </summary>
        public virtual List<View_Output> GetModelListByView(string strWhere)
        {
            // The table comes straight from the data layer and is mapped by DataTableToList below,
            // so the view must supply every column that method reads without a presence check.
            DataTable dt = dal.GetListByView(strWhere);
            return DataTableToList(dt);

        }

        /// <summary>
        /// 关联视图：类DataTable转list
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<View_Output> DataTableToList(DataTable dt)
        {
            List<View_Output> modelList = new List<View_Output>();
            // With zero rows the loop is skipped and an empty list is returned, never null.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                View_Output model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new View_Output();
                    // Id, ManufacturersId, ProductId, OrderCount, OutputCount and OrderIndex are
                    // read without checking that the column exists. A DBNull cell turns into ""
                    // through ToString and leaves the property at its default. A non-empty value
                    // that does not parse makes Parse throw, and the whole call fails.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if (dt.Rows[n]["ProductId"].ToString() != "")
                    {
                        model.ProductId = long.Parse(dt.Rows[n]["ProductId"].ToString());
                    }
                    if (dt.Rows[n]["OrderCount"].ToString() != "")
                    {
                        model.OrderCount = decimal.Parse(dt.Rows[n]["OrderCount"].ToString());
                    }
                    if (dt.Rows[n]["OutputCount"].ToString() != "")
                    {
                        model.OutputCount = decimal.Parse(dt.Rows[n]["OutputCount"].ToString());
                    }
                    // Optional columns are read only when the table has them; otherwise the
                    // property keeps its default. They go through the Transform helpers rather
                    // than Parse.
                    if (dt.Columns["InventoryCount"] != null)
                    {
                        model.ProductInventory = Transform.TransDecimal(dt.Rows[n]["InventoryCount"].ToString(), 0);
                    }
                    if (dt.Rows[n]["IsGift"].ToString() != "")
                    {
                        // A flag counts as true for "1" or "true" in any casing. Any other
                        // non-empty value, for example "0" or "False", sets false, and an empty
                        // cell leaves the default.
                        if ((dt.Rows[n]["IsGift"].ToString() == "1") || (dt.Rows[n]["IsGift"].ToString().ToLower() == "true"))
                        {
                            model.IsGift = true;
                        }
                        else
                        {
                            model.IsGift = false;
                        }
                    }
                    if (dt.Rows[n]["isAllOutput"].ToString() != "")
                    {
                        if ((dt.Rows[n]["isAllOutput"].ToString() == "1") || (dt.Rows[n]["isAllOutput"].ToString().ToLower() == "true"))
                        {
                            model.IsAllOutput = true;
                        }
                        else
                        {
                            model.IsAllOutput = false;
                        }
                    }

                    // Price is read only when the table has a price column, so views without one
                    // still map.
                    if (dt.Columns["price"] != null)
                    {
                        model.Price = Transform.TransDecimal(dt.Rows[n]["price"].ToString(), 0);
                    }
                    // These text fields and PackingVolume are read unconditionally, so their
                    // columns must exist. A DBNull cell becomes an empty string here, not null.
                    model.ProductCode = dt.Rows[n]["ProductCode"].ToString();
                    model.ProductName = dt.Rows[n]["Name"].ToString();
                    model.ProductModelNum = dt.Rows[n]["ModelNum"].ToString();
                    model.ProductUnit = dt.Rows[n]["UnitName"].ToString();
                    model.ProductPackingVolume = Transform.TransDecimal(dt.Rows[n]["PackingVolume"].ToString(), 0);
                    model.ProductImg = dt.Rows[n]["SaveName"].ToString();

                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }

                    if (dt.Columns["OrderUnitId"] != null)
                    {
                        model.OrderUnitId = Transform.TransInt64(dt.Rows[n]["OrderUnitId"].ToString(), 0);
                    }
                    if (dt.Columns["OrderUnitCount"] != null)
                    {
                        model.OrderUnitCount = Transform.TransDecimal(dt.Rows[n]["OrderUnitCount"].ToString(), 0);
                    }
                    if (dt.Columns["OrderConversion"] != null)
                    {
                        model.OrderConversion = Transform.TransDecimal(dt.Rows[n]["OrderConversion"].ToString(), 0);
                    }
                    // Columns.Contains and the null check on Columns[...] above both test whether
                    // the column is present; either form works.
                    if (dt.Columns.Contains("CustomType"))
                    {
                        model.CustomType = Transform.TransInt32(dt.Rows[n]["CustomType"].ToString());
                    }
                    if (dt.Columns.Contains("CustomSpecs"))
                    {
                        model.CustomSpecs = dt.Rows[n]["CustomSpecs"].ToString();
                    }
                    if (dt.Columns.Contains("PurchaseType"))
                    {
                        model.PurchaseType = Transform.TransInt32(dt.Rows[n]["PurchaseType"].ToString());
                    }
                    if (dt.Columns.Contains("SupplierName"))
                    {
                        model.SupplierName = dt.Rows[n]["SupplierName"].ToString();
                    }

                    // Every row yields a model, even one whose key cells were empty.
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// Returns an empty list, not null, when the data layer gives null or no rows. Otherwise it
        /// uses the generic DataTableToList&lt;View_Output&gt; extension, not the hand-written
        /// mapper above, so that helper's rules apply instead of the column checks there.
        /// </summary>
        public List<View_Output> GetSupplierListByView(string strWhere)
        {
            List<View_Output> data = new List<View_Output>();
            DataTable dt = dal.GetSupplierListByView(strWhere);
            if (dt != null && dt.Rows.Count > 0)
            {
                data = dt.DataTableToList<View_Output>().ToList();
            }
            return data;
        }
        #endregion
    }
}
