/*
 * Provides create, read, update and delete operations for supplier product records. Each call goes
 * to a data-access object of the same name, built once in a constructor and kept for the life of
 * this object. Transaction-aware overloads pass their SqlTransaction through, and Save uses Exists
 * on the model's Id to choose between Update and Add. Queries that return models, except GetModel
 * by Id, build them in DataTableToList. That method returns an empty list for a null or empty
 * table, and otherwise fills one model per row, parsing typed columns only when their text is
 * non-empty.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using System.Data;
namespace BraveRel.BLL
{
    public partial class SupplierProduct
    {
        /// <summary>
        /// Data-access object set once by a constructor; the upsert, existence, delete and query
        /// methods all go through it.
        /// </summary>
        private readonly BraveRel.DAL.SupplierProduct dal;
        public SupplierProduct()
        {
            // Built without a name, so the data-access object itself decides which database it
            // connects to.
            dal = new BraveRel.DAL.SupplierProduct();
        }
#region  BasicMethod
        public SupplierProduct(string dbName)
        {
            // dbName is passed unchanged to the data-access constructor and is not kept or checked
            // here.
            dal = new BraveRel.DAL.SupplierProduct(dbName);
        }
        /// <summary>
        ///  是否存在该记录
        /// </summary>
        public virtual bool Exists(long Id, System.Data.SqlClient.SqlTransaction tran = null)
        {
            // With the default null tran, Exists runs outside any transaction that is open
            // elsewhere.
            return dal.Exists(Id, tran);
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(string where)
        {
            // The condition string goes to the data-access layer exactly as the caller built it.
            return dal.Exists(where);
        }
        /// <summary>
        ///  增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierProduct model)
        {
            // Both steps inside Save receive a null transaction here.
            return Save(model, null);
        }
        /// <summary>
        ///  增加一条数据
        /// </summary>
        public virtual bool Save(BraveRel.Model.SupplierProduct model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Upsert by Id: an existing Id leads to Update, and any other Id leads to Add, both
            // with the same tran as the check. Example: Id 7 already stored gives Update(model,
            // tran), while a fresh Id gives Add(model, tran).
            if (this.Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            return Add(model, tran);
        }
        /// <summary>
        ///  增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierProduct model)
        {
            return dal.Add(model);
        }
        /// <summary>
        ///  增加一条数据
        /// </summary>
        public virtual bool Add(BraveRel.Model.SupplierProduct model, System.Data.SqlClient.SqlTransaction tran)
        {
            // Returns the data-access layer's bool result unchanged; no fields are checked before
            // the insert.
            return dal.Add(model, tran);
        }
        /// <summary>
        ///  更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierProduct model)
        {
            return dal.Update(model);
        }
        /// <summary>
        ///  更新一条数据
        /// </summary>
        public virtual bool Update(BraveRel.Model.SupplierProduct model, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(model, tran);
        }

        /// <summary>
        ///  按条件更新表数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where)
        {
            // setAttSql and where are passed on unchanged, so the caller is responsible for their
            // content.
            return dal.Update(setAttSql, where);
        }
        /// <summary>
        ///  按条件更新表数据
        /// </summary>
        public virtual bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Update(setAttSql, where, tran);
        }
        /// <summary>
        ///  删除一条数据
        /// </summary>
        public virtual bool Delete(long Id)
        {
            return dal.Delete(Id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(long Id, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.Delete(Id, tran);
        }
        /// <summary>
        ///  批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids)
        {
            // ids is passed on as a single string, in whatever format the data-access layer
            // expects.
            return dal.DeleteList(ids);
        }
        /// <summary>
        ///  批量删除数据
        /// </summary>
        public virtual bool DeleteList(string ids, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteList(ids, tran);
        }
        /// <summary>
        ///  批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where)
        {
            // Returns the data-access layer's int result, whereas DeleteList returns a bool.
            return dal.DeleteByWhere(where);
        }
        /// <summary>
        ///  批量删除数据
        /// </summary>
        public virtual int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return dal.DeleteByWhere(where, tran);
        }
        /// <summary>
        ///  获取`SupplierProduct`一条数据的实体
        /// </summary>
        public virtual BraveRel.Model.SupplierProduct GetModel(long Id)
        {
            return dal.GetModel(Id);
        }
        /// <summary>
        /// 获取`SupplierProduct`一条数据的实体
        /// </summary>
        public virtual BraveRel.Model.SupplierProduct GetModel(string strWhere)
        {
            // The first row of an unordered query is returned, so with several matches the one
            // chosen depends on the data-access query.
            List<BraveRel.Model.SupplierProduct> modelList = GetModelList(strWhere);
            if (modelList.Count > 0)
            {
                return modelList[0];
            }
            else
            {
                // null means no matching row.
                return null;
            }
        }

        /// <summary>
        ///  获取字段名列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        ///  获取字段名列表
        /// </summary>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // top, fileNames, strWhere and orderBy go to the data-access layer unchanged.
            return dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        ///  获得`SupplierProduct`数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierProduct> GetModelList()
        {
            // Passes an empty condition, the same one GetAllList uses, and converts the result to
            // models.
            DataTable dt = dal.GetList("");
            return DataTableToList(dt);
        }
        /// <summary>
        ///  获得`SupplierProduct`数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierProduct> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        ///  获得`SupplierProduct`数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierProduct> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(dt);
        }
        /// <summary>
        ///  获得`SupplierProduct`数据列表
        /// </summary>
        public virtual List<BraveRel.Model.SupplierProduct> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned by the data-access call before conversion, so it is set even when
            // the page is empty.
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);

            return DataTableToList(dt);
        }
        /// <summary>
        /// 数据列表转实体
        /// </summary>
        public virtual List<BraveRel.Model.SupplierProduct> DataTableToList(DataTable dt)
        {
            List<BraveRel.Model.SupplierProduct> modelList = new List<BraveRel.Model.SupplierProduct>();
            // A null table gives an empty list, so callers can iterate the result without a null
            // check.
            if (dt == null)
            {
                return modelList;
            }
            // Rows.Count is read once; a table with zero rows skips the loop and returns the empty
            // list.
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BraveRel.Model.SupplierProduct model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BraveRel.Model.SupplierProduct();
                    // Typed columns follow one pattern: the text from ToString() is parsed only
                    // when non-empty. DBNull gives an empty string, so the property keeps its
                    // default. Text that does not parse throws and ends the whole conversion.
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        model.Id = Int64.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    // Guid.Parse throws a FormatException on text that is not a GUID.
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Text columns are assigned without an empty check, so DBNull becomes an empty
                    // string rather than null.
                    model.AffiliationId = dt.Rows[n]["AffiliationId"].ToString();
                    model.ProductCode = dt.Rows[n]["ProductCode"].ToString();
                    model.Barcode = dt.Rows[n]["Barcode"].ToString();
                    // decimal.Parse uses the current culture, so the separator in the text must
                    // match it.
                    if (dt.Rows[n]["MarketPrice"].ToString() != "")
                    {
                        model.MarketPrice = decimal.Parse(dt.Rows[n]["MarketPrice"].ToString());
                    }
                    if (dt.Rows[n]["CostPrice"].ToString() != "")
                    {
                        model.CostPrice = decimal.Parse(dt.Rows[n]["CostPrice"].ToString());
                    }
                    // Flag columns are true for "1" or "true" in any casing. Example: "TRUE"
                    // lowercases to "true" and gives true, while "0" gives false. Empty text
                    // leaves the default.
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
                    // The Id-style columns use Int64.Parse, so each value must fit in a long and
                    // contain no fraction.
                    if (dt.Rows[n]["CategoryId"].ToString() != "")
                    {
                        model.CategoryId = Int64.Parse(dt.Rows[n]["CategoryId"].ToString());
                    }
                    if (dt.Rows[n]["UnitId"].ToString() != "")
                    {
                        model.UnitId = Int64.Parse(dt.Rows[n]["UnitId"].ToString());
                    }
                    if (dt.Rows[n]["BrandId"].ToString() != "")
                    {
                        model.BrandId = Int64.Parse(dt.Rows[n]["BrandId"].ToString());
                    }
                    if (dt.Rows[n]["LabelId"].ToString() != "")
                    {
                        model.LabelId = Int64.Parse(dt.Rows[n]["LabelId"].ToString());
                    }
                    model.Keyword = dt.Rows[n]["Keyword"].ToString();
                    // OrderIndex uses int.Parse, so its text must be a whole number within int
                    // range.
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        model.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    model.Description = dt.Rows[n]["Description"].ToString();
                    // DateTime.Parse reads the text using the current culture, so the date format
                    // the DataTable produces must match that culture.
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        model.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    // Release follows the same "1" or "true" rule as the other flags.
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
                    model.ImgName = dt.Rows[n]["ImgName"].ToString();
                    model.ImgHash = dt.Rows[n]["ImgHash"].ToString();
                    // IsUnit, IsUnit1 and IsUnit2 are each parsed separately by the same flag
                    // rule.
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
                    // Unit1Id and Conversion1, and below them Unit2Id and Conversion2, are each
                    // parsed separately; an empty value in one does not affect the others.
                    if (dt.Rows[n]["Unit1Id"].ToString() != "")
                    {
                        model.Unit1Id = Int64.Parse(dt.Rows[n]["Unit1Id"].ToString());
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
                        model.Unit2Id = Int64.Parse(dt.Rows[n]["Unit2Id"].ToString());
                    }
                    if (dt.Rows[n]["Conversion2"].ToString() != "")
                    {
                        model.Conversion2 = decimal.Parse(dt.Rows[n]["Conversion2"].ToString());
                    }
                    // PackingId and Weight follow the empty-check-then-parse pattern, as long and
                    // decimal.
                    if (dt.Rows[n]["PackingId"].ToString() != "")
                    {
                        model.PackingId = Int64.Parse(dt.Rows[n]["PackingId"].ToString());
                    }
                    if (dt.Rows[n]["Weight"].ToString() != "")
                    {
                        model.Weight = decimal.Parse(dt.Rows[n]["Weight"].ToString());
                    }
                    // IsMatch uses the same "1" or "true" flag rule.
                    if (dt.Rows[n]["IsMatch"].ToString() != "")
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
                    if (dt.Rows[n]["AttributionTemplateId"].ToString() != "")
                    {
                        model.AttributionTemplateId = Int64.Parse(dt.Rows[n]["AttributionTemplateId"].ToString());
                    }
                    // Keyword2 is copied as text, so DBNull becomes an empty string.
                    model.Keyword2 = dt.Rows[n]["Keyword2"].ToString();
                    // CustomerId is parsed as a GUID only when non-empty, as ManufacturersId is.
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        model.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                    }
                    // MultipleCategoryId is kept as raw text and not parsed here.
                    model.MultipleCategoryId = dt.Rows[n]["MultipleCategoryId"].ToString();
                    // NotifyState and NotifyType are parsed with int.Parse, so their text must be
                    // a whole number within int range.
                    if (dt.Rows[n]["NotifyState"].ToString() != "")
                    {
                        model.NotifyState = int.Parse(dt.Rows[n]["NotifyState"].ToString());
                    }
                    model.Notifier = dt.Rows[n]["Notifier"].ToString();
                    // NotifyTime is parsed with DateTime.Parse, under the same culture rule as
                    // CreateTime.
                    if (dt.Rows[n]["NotifyTime"].ToString() != "")
                    {
                        model.NotifyTime = DateTime.Parse(dt.Rows[n]["NotifyTime"].ToString());
                    }
                    if (dt.Rows[n]["NotifyType"].ToString() != "")
                    {
                        model.NotifyType = int.Parse(dt.Rows[n]["NotifyType"].ToString());
                    }
                    // AuditState uses int.Parse, and Auditor below is copied as text.
                    if (dt.Rows[n]["AuditState"].ToString() != "")
                    {
                        model.AuditState = int.Parse(dt.Rows[n]["AuditState"].ToString());
                    }
                    model.Auditor = dt.Rows[n]["Auditor"].ToString();
                    if (dt.Rows[n]["AuditTime"].ToString() != "")
                    {
                        // AuditTime is parsed only when non-empty, so a DBNull time leaves the
                        // default DateTime value.
                        model.AuditTime = DateTime.Parse(dt.Rows[n]["AuditTime"].ToString());
                    }
                    // The quantity columns StockQty and the Deliver ones are each parsed with
                    // decimal.Parse when non-empty.
                    if (dt.Rows[n]["StockQty"].ToString() != "")
                    {
                        model.StockQty = decimal.Parse(dt.Rows[n]["StockQty"].ToString());
                    }
                    // IsOwn uses the same "1" or "true" flag rule.
                    if (dt.Rows[n]["IsOwn"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsOwn"].ToString() == "1") || (dt.Rows[n]["IsOwn"].ToString().ToLower() == "true"))
                        {
                            model.IsOwn = true;
                        }
                        else
                        {
                            model.IsOwn = false;
                        }
                    }
                    // AuditRemark and ShopCategoryId are copied as text without parsing.
                    model.AuditRemark = dt.Rows[n]["AuditRemark"].ToString();
                    model.ShopCategoryId = dt.Rows[n]["ShopCategoryId"].ToString();
                    // CommissionPercent is stored exactly as parsed from the text, with no scaling
                    // here.
                    if (dt.Rows[n]["CommissionPercent"].ToString() != "")
                    {
                        model.CommissionPercent = decimal.Parse(dt.Rows[n]["CommissionPercent"].ToString());
                    }
                    if (dt.Rows[n]["DeliverSaleQty"].ToString() != "")
                    {
                        model.DeliverSaleQty = decimal.Parse(dt.Rows[n]["DeliverSaleQty"].ToString());
                    }
                    if (dt.Rows[n]["DeliverStockQty"].ToString() != "")
                    {
                        model.DeliverStockQty = decimal.Parse(dt.Rows[n]["DeliverStockQty"].ToString());
                    }
                    if (dt.Rows[n]["DeliverVirtualSaleQty"].ToString() != "")
                    {
                        model.DeliverVirtualSaleQty = decimal.Parse(dt.Rows[n]["DeliverVirtualSaleQty"].ToString());
                    }

                    // The model is added only after every column has been read, so an exception on
                    // any column keeps that row out of the list.
                    modelList.Add(model);
                }
            }
            // Rows keep the table's order, so the list follows the order of the query result.
            return modelList;
        }
        /// <summary>
        ///  获得`SupplierProduct`所有数据
        /// </summary>
        public virtual DataTable GetAllList()
        {
            // Runs the same empty-condition query as GetModelList() but returns the raw DataTable.
            return GetList("");
        }

        /// <summary>
        ///  获得`SupplierProduct`分页数据
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        ///  获得`SupplierProduct`分页数据
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // fldName is passed on unchanged along with the condition, ordering and paging values.
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
        ///  获得`SupplierProduct`分页数据
        /// </summary>
        public virtual PageData<BraveRel.Model.SupplierProduct> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<BraveRel.Model.SupplierProduct> Data = new PageData<BraveRel.Model.SupplierProduct>();
            // The initial 0 is always overwritten, because the data-access call must assign its
            // out parameter.
            int Counts = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // A null page table yields an empty list here, so the loop below adds nothing.
            List<BraveRel.Model.SupplierProduct> list = DataTableToList(dt);
            foreach (BraveRel.Model.SupplierProduct model in list)
            {
                // Models are added one at a time to Data.Items, which the PageData constructor
                // must already have created.
                Data.Items.Add(model);
            }
            // RecordCount is the count the data-access layer reports, separate from Items, which
            // holds only this page's rows.
            Data.RecordCount = Counts;
            return Data;
        }
#endregion  BasicMethod
    }
}
