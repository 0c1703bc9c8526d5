/*
 * Converts product query results for the multi-level dealer, agency, manufacturer and distributor
 * lists into ProductData objects. It also checks product codes for duplicates and passes push,
 * export and id-list requests to productDal. Most list methods fetch a DataTable from productDal
 * and give it to one shared row mapper, and their flag decides whether the State column is read.
 * The price and spec lookups use the generic DataTableHelper mapper instead. The code checks build
 * SQL filter text with single quotes doubled and ask productDal whether a matching released row
 * exists. ConnectionProSpec formats the name/value pairs of the spec rows that
 * GetProductSpecNameValueList returns into one display string.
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
    public partial class ProductDataBll : ProductData
    {
        /// <summary>
        /// Maps each row of a product DataTable to a new ProductData, keeping row order, and
        /// returns an empty list for a null or empty table. Some columns are read without a
        /// presence check (Id, ManufacturersId, AffiliationId, ProductCode, Name, CategoryName,
        /// BrandName, LabelName, UnitName, SpecCount, SpecsName and others). Any query feeding this
        /// must select them, or the DataRow indexer throws ArgumentException. The other columns are
        /// read only when the table has them, so lists built from different views can share this
        /// mapper.
        /// </summary>
        private List<BraveRel.Model.ProductData> DataTableToListForMultiLevel(DataTable dt, bool isAgency = false)
        {
            List<BraveRel.Model.ProductData> list = new List<BraveRel.Model.ProductData>();
            // A null table, missing rows or zero rows all skip the loop, so callers always get a
            // list object back.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                int rowsCount = dt.Rows.Count;
                BraveRel.Model.ProductData model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Each row gets its own model, so a field whose column is absent or empty
                    // keeps whatever value ProductData gives it on construction.
                    model = new BraveRel.Model.ProductData();
                    // A SQL NULL comes through as DBNull, whose ToString() is an empty string. The
                    // empty check therefore leaves the property untouched instead of letting
                    // long.Parse throw FormatException.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = new Guid(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Only the column's presence is checked here, not its content, so when the
                    // column exists every row must hold text that new Guid can parse.
                    if (dt.Columns.Contains("ProductCustomerId"))
                    {
                        model.ProductCustomerId = new Guid(dt.Rows[n]["ProductCustomerId"].ToString());
                    }
                    if (dt.Columns.Contains("ProductCustomerName"))
                    {
                        model.ProductCustomerName = dt.Rows[n]["ProductCustomerName"].ToString();
                    }
                    // Plain string fields are copied without a check, so a NULL becomes an empty
                    // string rather than null.
                    model.AffiliationId = dt.Rows[n]["AffiliationId"].ToString();
                    model.ProductCode = dt.Rows[n]["ProductCode"].ToString();
                    model.Barcode = dt.Rows[n]["Barcode"].ToString();
                    if (dt.Rows[n]["MarketPrice"].ToString() != "")
                    {
                        // decimal.Parse uses the current culture, so the decimal separator in the
                        // text must match the thread culture.
                        model.MarketPrice = decimal.Parse(dt.Rows[n]["MarketPrice"].ToString());
                    }
                    if (dt.Rows[n]["CostPrice"].ToString() != "")
                    {
                        model.CostPrice = decimal.Parse(dt.Rows[n]["CostPrice"].ToString());
                    }
                    // Flag columns accept "1", or "true" in any letter case, as true, and any
                    // other non-empty text as false. A bit column read into a DataTable gives a
                    // bool whose ToString() is "True", which is why the text is lowercased first.
                    if (dt.Rows[n]["IsPutaway"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsPutaway"].ToString() == "1") || (dt.Rows[n]["IsPutaway"].ToString().ToLower() == "true"))
                        {
                            model.IsPutaway = true;
                        }
                        else
                        {
                            model.IsPutaway = false;
                        }
                    }
                    model.Name = dt.Rows[n]["Name"].ToString();
                    model.ModelNum = dt.Rows[n]["ModelNum"].ToString();
                    if (dt.Rows[n]["CategoryId"].ToString() != "")
                    {
                        model.CategoryId = long.Parse(dt.Rows[n]["CategoryId"].ToString());
                    }
                    if (dt.Columns.Contains("MultipleCategoryId"))
                    {
                        model.MultipleCategoryId = dt.Rows[n]["MultipleCategoryId"].ToString();
                    }
                    if (dt.Rows[n]["UnitId"].ToString() != "")
                    {
                        model.UnitId = long.Parse(dt.Rows[n]["UnitId"].ToString());
                    }
                    if (dt.Rows[n]["BrandId"].ToString() != "")
                    {
                        model.BrandId = long.Parse(dt.Rows[n]["BrandId"].ToString());
                    }
                    if (dt.Rows[n]["LabelId"].ToString() != "")
                    {
                        model.LabelId = long.Parse(dt.Rows[n]["LabelId"].ToString());
                    }
                    model.Keyword = dt.Rows[n]["Keyword"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    model.Description = dt.Rows[n]["Description"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse is also culture-dependent, and an empty value leaves
                        // CreateTime unset.
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            model.Release = true;
                        }
                        else
                        {
                            model.Release = false;
                        }
                    }
                    if (dt.Rows[n]["IsHomeShow"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsHomeShow"].ToString() == "1") || (dt.Rows[n]["IsHomeShow"].ToString().ToLower() == "true"))
                        {
                            model.IsHomeShow = true;
                        }
                        else
                        {
                            model.IsHomeShow = false;
                        }
                    }
                    if (dt.Rows[n]["HomeOrderIndex"].ToString() != "")
                    {
                        model.HomeOrderIndex = int.Parse(dt.Rows[n]["HomeOrderIndex"].ToString());
                    }
                    model.ImgName = dt.Rows[n]["ImgName"].ToString();
                    if (dt.Rows[n]["InventoryCount"].ToString() != "")
                    {
                        model.InventoryCount = decimal.Parse(dt.Rows[n]["InventoryCount"].ToString());
                    }
                    // Testing Columns[name] against null is the same presence test as
                    // Columns.Contains(name), which later blocks use. Both let a view omit the
                    // column.
                    if (dt.Columns["InventoryContent"] != null)
                    {
                        model.InventoryContent = dt.Rows[n]["InventoryContent"].ToString();
                    }
                    if (dt.Rows[n]["StockQty"].ToString() != "")
                    {
                        model.StockQty = decimal.Parse(dt.Rows[n]["StockQty"].ToString());
                    }
                    if (dt.Columns["StockContent"] != null)
                    {
                        model.StockContent = dt.Rows[n]["StockContent"].ToString();
                    }

                    model.CategoryName = dt.Rows[n]["CategoryName"].ToString();
                    model.BrandName = dt.Rows[n]["BrandName"].ToString();
                    // The LabelName column fills ProductLabel, so the column name and the property
                    // name differ here.
                    model.ProductLabel = dt.Rows[n]["LabelName"].ToString();
                    model.UnitName = dt.Rows[n]["UnitName"].ToString();
                    if (dt.Rows[n]["SpecCount"].ToString() != "")
                    {
                        model.SpecCount = decimal.Parse(dt.Rows[n]["SpecCount"].ToString());
                    }
                    // Unlike Name or Keyword, SpecsName is assigned only when non-empty, so a NULL
                    // leaves the property untouched instead of setting an empty string.
                    if (dt.Rows[n]["SpecsName"].ToString() != "")
                    {
                        model.SpecsName = dt.Rows[n]["SpecsName"].ToString();
                    }

                    if (dt.Columns["PromotionName"] != null)
                    {
                        model.PromotionName = dt.Rows[n]["PromotionName"].ToString();
                    }

                    // State is read only for agency-style callers. Because && short-circuits,
                    // tables mapped with isAgency false need no State column, but tables mapped
                    // with isAgency true must have one.
                    if (isAgency && dt.Rows[n]["State"].ToString() != "")
                    {
                        model.State = int.Parse(dt.Rows[n]["State"].ToString());
                    }
                    if (dt.Columns["OrderPrice"] != null)
                    {
                        // The ordering-price group goes through Transform.TransDecimal with 0M as
                        // the second argument instead of decimal.Parse, so these fields take no
                        // empty-string guard of their own.
                        model.OrderPrice = Transform.TransDecimal(dt.Rows[n]["OrderPrice"].ToString(), 0M);
                    }
                    if (dt.Columns["OldOrderPrice"] != null)
                    {
                        model.OldOrderPrice = Transform.TransDecimal(dt.Rows[n]["OldOrderPrice"].ToString(), 0M);
                    }
                    if (dt.Columns["NewOrderPrice"] != null)
                    {
                        model.NewOrderPrice = Transform.TransDecimal(dt.Rows[n]["NewOrderPrice"].ToString(), 0M);
                    }
                    if (dt.Columns["MinOrderCount"] != null)
                    {
                        model.MinOrderCount = Transform.TransDecimal(dt.Rows[n]["MinOrderCount"].ToString(), 0M);
                    }
                    if (dt.Columns["MaxOrderCount"] != null)
                    {
                        model.MaxOrderCount = Transform.TransDecimal(dt.Rows[n]["MaxOrderCount"].ToString(), 0M);
                    }
                    if (dt.Columns["IsOrder"] != null)
                    {
                        model.IsOrder = Transform.TransBool(dt.Rows[n]["IsOrder"].ToString());
                    }
                    if (dt.Columns["IsAllowPriceName"] != null)
                    {
                        model.IsAllowPriceName = Transform.TransBool(dt.Rows[n]["IsAllowPriceName"].ToString());
                    }
                    //单位
                    if (dt.Columns["IsUnit"] != null)
                    {
                        // The base unit is described by IsUnit and LoadingFee. Two extra unit
                        // slots follow, Unit1 and Unit2, each with its own flag, id, name,
                        // Conversion value and loading fee.
                        model.IsUnit = Transform.TransBool(dt.Rows[n]["IsUnit"].ToString());
                    }
                    if (dt.Columns["LoadingFee"] != null)
                    {
                        model.LoadingFee = Transform.TransDecimal(dt.Rows[n]["LoadingFee"].ToString(), 0M);
                    }
                    // Each unit field is tested on its own, so a view may carry any subset of the
                    // unit columns and the rest stay at their defaults.
                    if (dt.Columns["IsUnit1"] != null)
                    {
                        model.IsUnit1 = Transform.TransBool(dt.Rows[n]["IsUnit1"].ToString());
                    }
                    if (dt.Columns["Unit1Id"] != null)
                    {
                        model.Unit1Id = Transform.TransInt64(dt.Rows[n]["Unit1Id"].ToString(), 0);
                    }
                    if (dt.Columns["Unit1Name"] != null)
                    {
                        model.Unit1Name = dt.Rows[n]["Unit1Name"].ToString();
                    }

                    if (dt.Columns["Conversion1"] != null)
                    {
                        model.Conversion1 = Transform.TransDecimal(dt.Rows[n]["Conversion1"].ToString(), 0M);
                    }
                    if (dt.Columns["LoadingFee1"] != null)
                    {
                        model.LoadingFee1 = Transform.TransDecimal(dt.Rows[n]["LoadingFee1"].ToString(), 0M);
                    }
                    if (dt.Columns["IsUnit2"] != null)
                    {
                        model.IsUnit2 = Transform.TransBool(dt.Rows[n]["IsUnit2"].ToString());
                    }
                    if (dt.Columns["Unit2Id"] != null)
                    {
                        model.Unit2Id = Transform.TransInt64(dt.Rows[n]["Unit2Id"].ToString(), 0);
                    }
                    if (dt.Columns["Unit2Name"] != null)
                    {
                        model.Unit2Name = dt.Rows[n]["Unit2Name"].ToString();
                    }

                    if (dt.Columns["Conversion2"] != null)
                    {
                        model.Conversion2 = Transform.TransDecimal(dt.Rows[n]["Conversion2"].ToString(), 0M);
                    }
                    if (dt.Columns["LoadingFee2"] != null)
                    {
                        model.LoadingFee2 = Transform.TransDecimal(dt.Rows[n]["LoadingFee2"].ToString(), 0M);
                    }
                    //佣金
                    if (dt.Columns.Contains("CommissionType"))
                    {
                        // Commission columns need both presence and a non-empty value before
                        // int.Parse or decimal.Parse runs. A present but NULL value leaves the
                        // property untouched.
                        if (dt.Rows[n]["CommissionType"].ToString() != "")
                        {
                            model.CommissionType = int.Parse(dt.Rows[n]["CommissionType"].ToString());
                        }
                    }
                    if (dt.Columns.Contains("ProductCommissionType"))
                    {
                        if (dt.Rows[n]["ProductCommissionType"].ToString() != "")
                        {
                            model.ProductCommissionType = int.Parse(dt.Rows[n]["ProductCommissionType"].ToString());
                        }
                    }
                    if (dt.Columns.Contains("ProductCommissionType2"))
                    {
                        if (dt.Rows[n]["ProductCommissionType2"].ToString() != "")
                        {
                            model.ProductCommissionType2 = int.Parse(dt.Rows[n]["ProductCommissionType2"].ToString());
                        }
                    }
                    if (dt.Columns.Contains("ProductIncome"))
                    {
                        if (dt.Rows[n]["ProductIncome"].ToString() != "")
                        {
                            model.ProductIncome = decimal.Parse(dt.Rows[n]["ProductIncome"].ToString());
                        }
                    }
                    if (dt.Columns.Contains("ProductIncome2"))
                    {
                        if (dt.Rows[n]["ProductIncome2"].ToString() != "")
                        {
                            model.ProductIncome2 = decimal.Parse(dt.Rows[n]["ProductIncome2"].ToString());
                        }
                    }
                    if (dt.Columns.Contains("ProductThrift"))
                    {
                        if (dt.Rows[n]["ProductThrift"].ToString() != "")
                        {
                            model.ProductThrift = decimal.Parse(dt.Rows[n]["ProductThrift"].ToString());
                        }
                    }
                    if (dt.Columns.Contains("ProductThrift2"))
                    {
                        if (dt.Rows[n]["ProductThrift2"].ToString() != "")
                        {
                            model.ProductThrift2 = decimal.Parse(dt.Rows[n]["ProductThrift2"].ToString());
                        }
                    }
                    if (dt.Columns.Contains("ProductSalesCount"))
                    {
                        if (dt.Rows[n]["ProductSalesCount"].ToString() != "")
                        {
                            model.ProductSalesCount = decimal.Parse(dt.Rows[n]["ProductSalesCount"].ToString());
                        }
                    }
                    // These flag columns have no empty check, so a NULL or empty value sets false
                    // rather than leaving the property untouched. For example, a NULL
                    // IsSurpassSale becomes false, while "TRUE" becomes true.
                    if (dt.Columns.Contains("IsSurpassSale"))
                    {
                        if ((dt.Rows[n]["IsSurpassSale"].ToString() == "1") || (dt.Rows[n]["IsSurpassSale"].ToString().ToLower() == "true"))
                        {
                            model.IsSurpassSale = true;
                        }
                        else
                        {
                            model.IsSurpassSale = false;
                        }
                    }
                    if (dt.Columns.Contains("IsAutoSoldout"))
                    {
                        if ((dt.Rows[n]["IsAutoSoldout"].ToString() == "1") || (dt.Rows[n]["IsAutoSoldout"].ToString().ToLower() == "true"))
                        {
                            model.IsAutoSoldout = true;
                        }
                        else
                        {
                            model.IsAutoSoldout = false;
                        }

                    }
                    if (dt.Columns.Contains("IsMatch"))
                    {
                        if ((dt.Rows[n]["IsMatch"].ToString() == "1") || (dt.Rows[n]["IsMatch"].ToString().ToLower() == "true"))
                        {
                            model.IsMatch = true;
                        }
                        else
                        {
                            model.IsMatch = false;
                        }
                    }

                    // Audit fields go through Transform helpers, with 0 as the second argument for
                    // AuditState.
                    if (dt.Columns.Contains("AuditState"))
                    {
                        model.AuditState = Transform.TransInt32(dt.Rows[n]["AuditState"].ToString(), 0);
                    }
                    if (dt.Columns.Contains("Auditor"))
                    {
                        model.Auditor = dt.Rows[n]["Auditor"].ToString();
                    }
                    if (dt.Columns.Contains("AuditTime"))
                    {
                        // SqlDateTime.MinValue.Value, the lowest value SQL Server's datetime type
                        // holds, is passed as the second argument instead of DateTime.MinValue,
                        // which that SQL type cannot store.
                        model.AuditTime = Transform.TransDateTime(dt.Rows[n]["AuditTime"].ToString(), System.Data.SqlTypes.SqlDateTime.MinValue.Value);
                    }
                    if (dt.Columns.Contains("AuditRemark"))
                    {
                        model.AuditRemark = dt.Rows[n]["AuditRemark"].ToString();
                    }
                    if (dt.Columns["PresellId"] != null)
                    {
                        // The presell conversions pass no second argument, so whatever default the
                        // Transform overload applies is used for empty text.
                        model.PresellId = Transform.TransInt64(dt.Rows[n]["PresellId"].ToString());
                    }
                    if (dt.Columns["IsSalesPresell"] != null)
                    {
                        if ((dt.Rows[n]["IsSalesPresell"].ToString() == "1") || (dt.Rows[n]["IsSalesPresell"].ToString().ToLower() == "true"))
                        {
                            model.IsSalesPresell = true;
                        }
                        else
                        {
                            model.IsSalesPresell = false;
                        }
                    }
                    if (dt.Columns["IsAcross"] != null)
                    {
                        if ((dt.Rows[n]["IsAcross"].ToString() == "1") || (dt.Rows[n]["IsAcross"].ToString().ToLower() == "true"))
                        {
                            model.IsAcross = true;
                        }
                        else
                        {
                            model.IsAcross = false;
                        }
                    }

                    // PresellStartTime uses Columns.Contains while its neighbours test
                    // Columns[name] against null. Both are presence checks with the same effect.
                    if (dt.Columns.Contains("PresellStartTime"))
                    {
                        model.PresellStartTime = Transform.TransDateTime(dt.Rows[n]["PresellStartTime"].ToString());
                    }
                    if (dt.Columns["PresellEndTime"] != null)
                    {
                        model.PresellEndTime = Transform.TransDateTime(dt.Rows[n]["PresellEndTime"].ToString());
                    }
                    if (dt.Columns["PresellPrice"] != null)
                    {
                        model.PresellPrice = Transform.TransDecimal(dt.Rows[n]["PresellPrice"].ToString());
                    }
                    if (dt.Columns["PresellUnitName"] != null)
                    {
                        model.PresellUnitName = dt.Rows[n]["PresellUnitName"].ToString();
                    }
                    if (dt.Columns["PresellUnitId"] != null)
                    {
                        model.PresellUnitId = Transform.TransInt64(dt.Rows[n]["PresellUnitId"].ToString());
                    }
                    if (dt.Columns["PresellVirtualQty"] != null)
                    {
                        model.PresellVirtualQty = Transform.TransDecimal(dt.Rows[n]["PresellVirtualQty"].ToString());
                    }
                    if (dt.Columns["TotalNumber"] != null)
                    {
                        model.TotalNumber = Transform.TransDecimal(dt.Rows[n]["TotalNumber"].ToString());
                    }
                    if (dt.Columns["PresellState"] != null)
                    {
                        model.PresellState = Transform.TransInt32(dt.Rows[n]["PresellState"].ToString());
                    }

                    if (dt.Columns.Contains("PresellType"))
                    {
                        model.PresellType = Transform.TransInt32(dt.Rows[n]["PresellType"].ToString());
                    }
                    if (dt.Columns.Contains("PresellTitle"))
                    {
                        model.PresellTitle = dt.Rows[n]["PresellTitle"].ToString();
                    }
                    if (dt.Columns.Contains("SupplierName"))
                    {
                        model.SupplierName = dt.Rows[n]["SupplierName"].ToString();
                    }
                    if (dt.Columns.Contains("SupplierStockQty"))
                    {
                        // The supplier stock and order-sum fields pass 0.00M as the second
                        // argument, and IsSupplierOwn passes false.
                        model.SupplierStockQty = Transform.TransDecimal(dt.Rows[n]["SupplierStockQty"].ToString(), 0.00M);
                    }
                    if (dt.Columns.Contains("IsSupplierOwn"))
                    {
                        model.IsSupplierOwn = Transform.TransBool(dt.Rows[n]["IsSupplierOwn"].ToString(), false);
                    }
                    if (dt.Columns.Contains("ProductOrderCountSum"))
                    {
                        model.ProductOrderCountSum = Transform.TransDecimal(dt.Rows[n]["ProductOrderCountSum"].ToString(), 0.00M);
                    }

                    if (dt.Columns.Contains("CustomType"))
                    {
                        model.CustomType = Transform.TransInt32(dt.Rows[n]["CustomType"].ToString(), 0);
                    }
                    if (dt.Columns.Contains("SPUCustomType"))
                    {
                        model.SPUCustomType = Transform.TransInt32(dt.Rows[n]["SPUCustomType"].ToString(), 0);
                    }

                    //供应商
                    if (dt.Columns.Contains("SupplierId"))
                    {
                        // The supplier fields below also go through Transform helpers, TransGuid
                        // for the id and TransBool with false for the flags.
                        model.SupplierId = Transform.TransGuid(dt.Rows[n]["SupplierId"].ToString());
                    }
                    if (dt.Columns.Contains("IsFromSupply"))
                    {
                        model.IsFromSupply = Transform.TransBool(dt.Rows[n]["IsFromSupply"].ToString(), false);
                    }
                    if (dt.Columns.Contains("IsToDropship"))
                    {
                        model.IsToDropship = Transform.TransBool(dt.Rows[n]["IsToDropship"].ToString(), false);
                    }
                    if (dt.Columns.Contains("IsSupplyPutawayDown"))
                    {
                        model.IsSupplyPutawayDown = Transform.TransBool(dt.Rows[n]["IsSupplyPutawayDown"].ToString(), false);
                    }
                    if (dt.Columns.Contains("CommissionPercent"))
                    {
                        model.CommissionPercent = Transform.TransDecimal(dt.Rows[n]["CommissionPercent"].ToString());
                    }
                    if (dt.Columns.Contains("DeliverSaleQty"))
                    {
                        model.DeliverSaleQty = Transform.TransDecimal(dt.Rows[n]["DeliverSaleQty"].ToString());
                    }
                    if (dt.Columns.Contains("DeliverStockQty"))
                    {
                        model.DeliverStockQty = Transform.TransDecimal(dt.Rows[n]["DeliverStockQty"].ToString());
                    }
                    if (dt.Columns.Contains("DeliverVirtualSaleQty"))
                    {
                        model.DeliverVirtualSaleQty = Transform.TransDecimal(dt.Rows[n]["DeliverVirtualSaleQty"].ToString());
                    }
                    // The model is added only after every field for the row has been set, so a
                    // parse exception on any row aborts the whole call and no partial list is
                    // returned.
                    list.Add(model);
                }
            }
            return list;
        }

        /// <summary>
        /// wheres and orderBy are passed to the data layer as raw SQL fragments, so the caller is
        /// responsible for their content.
        /// </summary>
        public List<long> GetProductIdList(string wheres, string orderBy)
        {
            return productDal.GetProductIdList(wheres, orderBy);
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a '...' SQL literal; for example
        /// O'Brien becomes O''Brien. A null input returns null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 检查商家编码是否重复
        /// </summary>
        /// <param name="productCodeList">商家编码列表</param>
        /// <returns>False：有重复的商家编码  True：没有重复</returns>
        public bool CheckProductCode(List<string> productCodeList, Guid manuId)
        {
            var productCodeData = productCodeList;
            var productCodeData1 = productCodeList;
            // The first phase compares every ordered pair (i, j) with i not equal to j, using
            // case-sensitive ordinal equality. Any repeat in the list returns false before the
            // database is queried. Example: ["A1","B2","A1"] matches at i=0, j=2 and returns
            // false. productCodeData1 refers to the same list as productCodeList, so the inner
            // loop walks the same items.
            for (int i = 0; i < productCodeList.Count(); i++)
            {
                for (int j = 0; j < productCodeData1.Count(); j++)
                {
                    if ((i != j) && (productCodeList[i] == productCodeData1[j]))
                    {
                        return false;
                    }
                }
            }

            // The second phase runs one Exists query per code, limited to this manufacturer and to
            // rows with Release=1, so unreleased rows and other manufacturers' codes never count
            // as a clash. The first hit returns false, and an empty list returns true without any
            // query.
            for (int k = 0; k < productCodeList.Count(); k++)
            {
                if (productDal.Exists(string.Format("[ProductCode]='{0}' AND [ManufacturersId]='{1}' AND [Release]=1", EscapeSqlLiteral(productCodeList[k]), manuId)))
                {
                    return false;
                }
            }


            return true;
        }

        /// <summary>
        /// Single-code check, used when one product is saved. It returns false if another released
        /// product of the same manufacturer already uses productCode.
        /// </summary>
        public bool CheckProductCode(Guid manuId, long productId, string productCode)
        {
            // manuId goes into the filter as its standard Guid text, which holds only hex digits
            // and hyphens, so only productCode needs quote doubling.
            var where = string.Format("[ProductCode]='{0}' AND [ManufacturersId]='{1}' AND [Release]=1", EscapeSqlLiteral(productCode),
                manuId);
            // A positive productId means an existing product is being checked, and its own row is
            // excluded. Example: product 42 already holds code "X", so checking 42 with "X"
            // returns true. Checking with productId 0, as for a new product, counts row 42 and
            // returns false.
            if (productId > 0)
            {
                where += string.Format(" and [Id]<>{0}", productId);
            }
            if (productDal.Exists(where))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 商品推送
        /// </summary>
        /// <param name="productIdList">推送商品Id集合</param>
        /// <param name="agencyIdList">推送代理商集合</param>
        /// <param name="manufacturersId">厂家id</param>
        /// <param name="quarazoDataId">推送数据Id</param>
        /// <param name="userAccount">用户账号</param>
        /// <param name="isPutaway">推送的商品是否上架</param>
        /// <param name="isBathPushAll">批量推送全部级别的代理商</param>
        /// <param name="isBathPushAllAgency">批量推送全部已经授权的代理商</param>
        /// <returns>Tuple<bool, int> item1：推送成功返回true 否则false item2：失败条数</returns>
        public Tuple<bool, int> ProductPush(List<long> productIdList, List<Guid> agencyIdList, Guid manufacturersId, Guid quarazoDataId, string userAccount, bool isAgency, bool isPutaway = false, bool isBathPushAll = false, bool isBathPushAllAgency = false, bool isAllNextLevelCus=false)
        {
            // Every argument, including isAgency and isAllNextLevelCus, goes to the data layer
            // unchanged. The success flag and failure count in the tuple come from
            // productDal.ProductPush.
            return productDal.ProductPush(productIdList, agencyIdList, manufacturersId, quarazoDataId, userAccount, isAgency, isPutaway, isBathPushAll, isBathPushAllAgency,isAllNextLevelCus);
        }

        /// <summary>
        /// 一键推送商品信息数据
        /// </summary>
        /// <param name="manufacturersId">厂家id</param>
        /// <param name="quarazoDataId">推送数据Id</param>
        /// <param name="pushId">推送人id</param>
        /// <returns>Tuple<bool, int,int> item1：推送成功返回true 否则false item2:推送商品数  item3：推送失败数量</returns>
        public Tuple<bool, int, int> ProductAllPush(Guid manufacturersId, Guid quarazoDataId, long pushId)
        {
            // Pass-through; the tuple's success flag, pushed count and failed count all come from
            // productDal.ProductAllPush.
            return productDal.ProductAllPush(manufacturersId, quarazoDataId, pushId);
        }

        /// <summary>
        /// Returns only the AffiliationId text of each row, in row order. Counts is filled by the
        /// data layer call, independent of whether any rows come back.
        /// </summary>
        public List<string> GetQuarazoIdList(string wheres, int pageSize, int pageIndex, out int Counts)
        {
            List<string> list = new List<string>();
            DataTable dt = productDal.GetQuarazoIdList(wheres, pageSize, pageIndex, out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                int rowsCount = dt.Rows.Count;

                for (int n = 0; n < rowsCount; n++)
                {
                    list.Add(dt.Rows[n]["AffiliationId"].ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// 多级经销商获取列表
        /// </summary>
        public List<BraveRel.Model.ProductData> GetCustimerQuarazoIdList(Guid customerId, string searchContent, bool isCategorySearch, string multproCategoryIds, string proCategoryIds, string proAndCategoryIds, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts, bool isOrderWhere = false)
        {
            // The data layer overload takes isOrderWhere before the out parameter, so the argument
            // order differs from this method's signature.
            DataTable dt = productDal.GetCustimerQuarazoIdList(customerId, searchContent, isCategorySearch, multproCategoryIds, proCategoryIds, proAndCategoryIds, wheres, orderBy, pageSize, pageIndex, isOrderWhere, out Counts);
            // Mapped with isAgency false, so State is not read and the view need not supply it.
            return DataTableToListForMultiLevel(dt, false);
        }


        /// <summary>
        /// 代理商通过客服管理员获取列表
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        public List<BraveRel.Model.ProductData> GetQuarazoIdListForAgency(string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = productDal.GetQuarazoIdListFromViewForAgency(wheres, orderBy, pageSize, pageIndex, out Counts);
            // Mapped with isAgency true, so the view must include a State column.
            return DataTableToListForMultiLevel(dt, true);
        }

        /// <summary>
        /// Returns the data layer's DataTable as is, without mapping, so the caller reads its
        /// columns directly.
        /// </summary>
        public DataTable GetProductOutputDataTable(Guid manufacturersId, string brandids, string labelids, string categoryIds, string isPutaway, string supplierId, bool isLoadingFee, string orderBy)
        {
            return productDal.GetProductOutputDataTable(manufacturersId, brandids, labelids, categoryIds, isPutaway, supplierId, isLoadingFee, orderBy);
        }
        /// <summary>
        /// 代理商获取列表
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        public List<BraveRel.Model.ProductData> GetQuarazoIdListForAgency(Guid customerId, string searchContent, bool isCategorySearch, string multproCategoryIds, string proCategoryIds, string proAndCategoryIds, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts, bool isOrderWhere = false)
        {
            // Same search parameters as GetCustimerQuarazoIdList, but against the agency view and
            // mapped with State read.
            DataTable dt = productDal.GetQuarazoIdListFromViewForAgency(customerId, searchContent, isCategorySearch, multproCategoryIds, proCategoryIds, proAndCategoryIds, wheres, orderBy, pageSize, pageIndex, isOrderWhere, out Counts);
            return DataTableToListForMultiLevel(dt, true);
        }
        /// <summary>
        /// 厂家通过客服管理员获取列表
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        public List<BraveRel.Model.ProductData> GetQuarazoIdListFromViewManufactor(Guid manufacturersId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = productDal.GetQuarazoIdListFromViewManufactor(manufacturersId, wheres, orderBy, pageSize, pageIndex, out Counts);
            // The manufacturer, distributor and plain-list variants all map with isAgency true, so
            // each of those views must supply State.
            return DataTableToListForMultiLevel(dt, true);
        }
        public List<BraveRel.Model.ProductData> GetListFromViewManufactor(Guid manufacturersId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = productDal.GetListFromViewManufactor(manufacturersId, wheres, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToListForMultiLevel(dt, true);
        }
        /// <summary>
        /// 分销商通过客服管理员获取列表
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        public List<BraveRel.Model.ProductData> GetQuarazoIdListFromViewDistributor(Guid customerId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = productDal.GetQuarazoIdListFromViewDistributor(customerId, wheres, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToListForMultiLevel(dt, true);
        }

        /// <summary>
        /// 分销商通过客服管理员获取列表
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        public List<BraveRel.Model.ProductData> GetListFromViewDistributor(Guid customerId, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable dt = productDal.GetListFromViewDistributor(customerId, wheres, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToListForMultiLevel(dt, true);
        }


        /// <summary>
        /// 多级经销商
        /// 获取商品的各种价格
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="customerId"></param>
        /// <param name="productIds"></param>
        public IList<BraveRel.Model.ProductData> GetProductOrderPriceList(Guid manufacturersId, Guid affidataId, Guid customerId, string productIds)
        {
            // Splits the comma-separated ids and keeps only those TransInt64 turns into a positive
            // number. Example: "12,0,-3,7" yields [12, 7], and an empty entry between commas is
            // kept only if it converts to a positive value.
            List<long> productIdList = new List<long>();
            foreach (string item in productIds.Split(','))
            {
                if (Transform.TransInt64(item) > 0)
                {
                    productIdList.Add(Transform.TransInt64(item));
                }
            }

            // Delegates to the list overload, so both entry points share one query and mapping
            // path.
            return GetProductOrderPriceList(manufacturersId, affidataId, customerId, productIdList);
        }


        /// <summary>
        /// 多级经销商
        /// 获取商品的各种价格
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="affidataId"></param>
        /// <param name="customerId"></param>
        /// <param name="productIdList">商品Id集合</param>
        public IList<BraveRel.Model.ProductData> GetProductOrderPriceList(Guid manufacturersId, Guid affidataId, Guid customerId, List<long> productIdList)
        {
            // Starts with an empty list so an empty or null result still returns a usable list.
            IList<BraveRel.Model.ProductData> list = new List<BraveRel.Model.ProductData>();

            // The final argument is passed as null, and the data layer returns market, cost and
            // order price rows for the given manufacturer, affiliation data and customer.
            DataTable dt = productDal.GetProductMarketCostOrderPrice(manufacturersId, affidataId, customerId, productIdList, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                // The generic mapper fills properties by column name rather than through
                // DataTableToListForMultiLevel, so the price query's columns decide which fields
                // are set.
                list = DataTableHelper.DataTableToList<BraveRel.Model.ProductData>(dt);
                foreach (var item in list)
                {
                    // The price rows identify a product by ProductId, so it is copied into Id for
                    // callers that look products up by Id, as they do for the other lists.
                    item.Id = item.ProductId;
                }
            }

            return list;
        }
        /// <summary>
        /// 多级经销商购物车
        /// 获取商品的规格以及规格的值
        /// </summary>
        /// <param name="productIds"></param>
        public IList<BraveRel.Model.ProductSpecData> GetProductSpecNameValueList(string productIds)
        {
            // Unlike the price lookup, productIds is passed to the data layer as the raw
            // comma-separated text, with no parsing or filtering here.
            IList<BraveRel.Model.ProductSpecData> list = new List<BraveRel.Model.ProductSpecData>();

            DataTable dt = productDal.GetProductSpecNameValueList(productIds);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Rows are mapped by column name into ProductSpecData, and an empty result leaves
                // the empty list.
                list = DataTableHelper.DataTableToList<BraveRel.Model.ProductSpecData>(dt);               
            }
            return list;
        }
        /// <summary>
        /// 组合商品的规格以及规格的值
        /// </summary>
        /// <param name="prospec"></param>
        public void ConnectionProSpec(BraveRel.Model.ProductSpecData prospec)
        {
          
            // A null spec is ignored rather than raising an exception.
            if (prospec == null)
            {
                return;
            }
            string[] SpecNames = null;
            string[] SpecValues = null;            
            // Both SpecName and SpecValue must be non-empty, or nothing is changed, not even the
            // wrapping below.
            if (!string.IsNullOrEmpty(prospec.SpecName) && !string.IsNullOrEmpty(prospec.SpecValue))
            {
                SpecNames = prospec.SpecName.Split(',');
                SpecValues = prospec.SpecValue.Split(',');
                // Names and values are paired by position, so formatting happens only when both
                // comma lists have the same count.
                if (SpecNames.Length == SpecValues.Length)
                {
                    for (int i = 0; i < SpecNames.Count(); i++)
                    {
                        // Entries with an empty name are skipped along with their value.
                        if (!string.IsNullOrEmpty(SpecNames[i]))
                        {
                            // Uses a full-width colon between name and value and a full-width
                            // comma between pairs. The text is appended to whatever SpecNameValue
                            // already holds, so each object should pass through here once.
                            prospec.SpecNameValue += string.Format("{0}：{1}", SpecNames[i], SpecValues[i]);
                            if (SpecNames.Count() - 1 > i)
                            {
                                prospec.SpecNameValue += "，";
                            }
                        }
                    }
                }
                else
                {
                    // A count mismatch is reported through ExceptionHandler.HandleException with
                    // the product id text, and no pairs are appended.
                    ExceptionHandler.HandleException("商品规格格式化(ProductDataBll.ConnectionProSpec)出错【" + prospec.ProductIdStr + "】");
                }

                // The result is wrapped in 【】 brackets. Example: SpecName "Color,Size" and
                // SpecValue "Red,L" give "【Color：Red，Size：L】".
                if (!string.IsNullOrEmpty(prospec.SpecNameValue))
                {
                    prospec.SpecNameValue = "【" + prospec.SpecNameValue + "】";
                }                
            }
        }
    }
}
