/*
 * Provides the business layer for supply-chain products. It passes plain reads and deletes to
 * SupplyProductDal, and it turns the DataTables that come back into ProductData lists through two
 * mappers: a strict one for base rows and a column-tolerant one for list and price views.
 * ProductFiltration works out per-customer order prices from the customer's price level,
 * product-level prices and category discounts, and ApplyProduct uses those prices while copying
 * products, units, specs and attachments from the source manufacturer's database into an applying
 * manufacturer's database. SetProductSpecData builds spec selection data in steps:
 * GetAffiliationProductList1 loads the product family, GetProductSpecDataList loads the spec rows
 * for it, GetSpecNameList lists the spec names, and a final pass marks which values can still be
 * chosen given the current selection. The helper BLL fields are not shared between calls:
 * ProductFiltration and GetShopProductList replace them each time they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;
using Newtonsoft.Json;
using BraveRel.Redis;
namespace BraveRel.BLL
{
    //业务逻辑类SupplyProductBll 的摘要说明
    public class SupplyProductBll
    {
        /// <summary>
        /// Database name handed to the level, level-price and category-discount BLLs that
        /// ProductFiltration creates, so price rules are read from the supply database and not from
        /// a manufacturer's own database.
        /// </summary>
        private string supplyDBName = "SupplyDB";//供应链数据库名
        /// <summary>
        /// Data-access object behind the basic CRUD methods, both list queries, the shop counts,
        /// the drop-ship upload and removal, ApplyProduct's write and BathAdd.
        /// </summary>
        BraveRel.DAL.SupplyProductDal _dal = new BraveRel.DAL.SupplyProductDal();
        /// <summary>
        /// These helper BLLs start unassigned; ProductFiltration creates the first four again on
        /// every call, and GetShopProductList creates shopProductBll again on every call, so no
        /// value carries over from one call to the next.
        /// </summary>
        DropShipCustomer dsCustomerBll;
        LevelDataBll levelDataBll;
        Product_level_midBll plmBll;
        ShopProduct shopProductBll;
        ProductCategoryDiscountBll productCategoryDiscountBll;
        /// <summary>
        /// Nothing is set up here; _dal is created by its field initializer and the other helpers
        /// are created inside the methods that need them.
        /// </summary>
        public SupplyProductBll()
        { }
        #region  BasicMethod
        ///<summary>
        /// 得到一个对象实体
        ///</summary>
        public virtual Model.ProductData GetModel(long Id)
        {
            // Returns whatever the DAL returns for this Id; no mapping or price logic is applied
            // on this path.
            return _dal.GetModel(Id);
        }

        /// <summary>
        /// 根据商品ID删除记录
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public virtual bool Delete(long Id)
        {
            return _dal.Delete(Id);
        }

        /// <summary>
        /// 使用事务操作
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool Delete(long Id, SqlTransaction tran)
        {
            // The caller owns tran and decides whether to commit or roll back, so this delete only
            // takes effect once the caller commits.
            return _dal.Delete(Id, tran);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="ids">商品ID集合 字符串 例如：(1,2,3)</param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids)
        {
            // ids is handed to the DAL unchanged, in the comma-separated form shown in the
            // summary, such as "1,2,3".
            return _dal.DeleteList(ids);
        }

        /// <summary>
        /// 使用事务操作
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public virtual bool DeleteList(string ids, SqlTransaction tran)
        {
            return _dal.DeleteList(ids, tran);
        }

        /// <summary>
        /// 根据条件删除数据库中数据
        /// </summary>
        /// <param name="where">条件语句stirng类型</param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where)
        {
            // where is passed to the DAL as condition text, and the DAL's int result is returned
            // unchanged.
            return _dal.DeleteByWhere(where);
        }

        /// <summary>
        /// 使用事务操作
        /// 根据条件删除数据库中数据
        /// </summary>
        /// <param name="where">条件语句stirng类型</param>
        /// <returns></returns>
        public virtual int DeleteByWhere(string where, SqlTransaction tran)
        {
            return _dal.DeleteByWhere(where, tran);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual List<Model.ProductData> GetModelList()
        {
            // An empty condition string asks the DAL for the unfiltered list, which is then mapped
            // row by row.
            DataTable dt = _dal.GetList("");
            return DataTableToList(dt);
        }

        /// <summary>
        /// 根据条件返回商品数据列表
        /// </summary>
        /// <param name="strWhere">sql语句查询条件</param>
        /// <returns></returns>
        public virtual List<Model.ProductData> GetModelList(string strWhere)
        {
            DataTable dt = _dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        /// <param name="top">显示前面几条数据</param>
        /// <param name="fileNames">选项栏位</param>
        /// <param name="strWhere">条件语句</param>
        /// <param name="orderBy">排序语句</param>
        /// <returns></returns>
        public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            // Returns the raw DataTable, so the caller gets only the columns named in fileNames
            // and must not pass it to DataTableToList unless every column that mapper reads is
            // included.
            return _dal.GetList(top, fileNames, strWhere, orderBy);
        }
        /// <summary>
        /// DataTable转换成实体列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<Model.ProductData> DataTableToList(DataTable dt)
        {
            // Every column named below must exist in dt, because the DataRow indexer throws for an
            // unknown column name; see DataTableToListForMultiLevel for the version that tolerates
            // missing columns.
            List<Model.ProductData> models = new List<Model.ProductData>();
            int rowsCount = dt.Rows.Count;
            // An empty table skips the loop and returns an empty list, never null.
            if (rowsCount > 0)
            {
                Model.ProductData productModel;
                for (int n = 0; n < rowsCount; n++)
                {
                    productModel = new Model.ProductData();

                    //把字符串表示形式long解析成对应的64位有符号long
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        productModel.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        // Guid.Parse throws FormatException for text that is not a GUID; an empty
                        // value is skipped by the guard and leaves the default GUID.
                        productModel.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    // Text columns are copied without a guard, so a NULL becomes "" rather than
                    // null on the model.
                    productModel.AffiliationId = dt.Rows[n]["AffiliationId"].ToString();
                    productModel.ProductCode = dt.Rows[n]["ProductCode"].ToString();
                    productModel.Barcode = dt.Rows[n]["Barcode"].ToString();
                    if (dt.Rows[n]["MarketPrice"].ToString() != "")
                    {
                        // decimal.Parse uses the current culture, which matches the culture
                        // DataRow.ToString used to format the value, so the value converts back
                        // unchanged.
                        productModel.MarketPrice = decimal.Parse(dt.Rows[n]["MarketPrice"].ToString());
                    }
                    if (dt.Rows[n]["CostPrice"].ToString() != "")
                    {
                        productModel.CostPrice = decimal.Parse(dt.Rows[n]["CostPrice"].ToString());
                    }
                    if (dt.Rows[n]["IsPutaway"].ToString() != "")
                    {
                        // The flag rule used for every bit column here: "1" or any casing of
                        // "true" gives true, and any other non-empty text gives false. For
                        // example, "True" gives true and "0" gives false. An empty value skips the
                        // whole block and keeps the model default.
                        if ((dt.Rows[n]["IsPutaway"].ToString() == "1") || (dt.Rows[n]["IsPutaway"].ToString().ToLower() == "true"))
                        {
                            productModel.IsPutaway = true;
                        }
                        else
                        {
                            productModel.IsPutaway = false;
                        }
                    }
                    productModel.Name = dt.Rows[n]["Name"].ToString();
                    productModel.ModelNum = dt.Rows[n]["ModelNum"].ToString();
                    if (dt.Rows[n]["CategoryId"].ToString() != "")
                    {
                        productModel.CategoryId = long.Parse(dt.Rows[n]["CategoryId"].ToString());
                    }
                    if (dt.Rows[n]["UnitId"].ToString() != "")
                    {
                        productModel.UnitId = long.Parse(dt.Rows[n]["UnitId"].ToString());
                    }
                    if (dt.Rows[n]["BrandId"].ToString() != "")
                    {
                        productModel.BrandId = long.Parse(dt.Rows[n]["BrandId"].ToString());
                    }
                    if (dt.Rows[n]["LabelId"].ToString() != "")
                    {
                        productModel.LabelId = long.Parse(dt.Rows[n]["LabelId"].ToString());
                    }
                    productModel.Keyword = dt.Rows[n]["Keyword"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        productModel.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    productModel.Description = dt.Rows[n]["Description"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        // DateTime.Parse reads the value in the current culture, the same culture
                        // ToString used to produce it.
                        productModel.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            productModel.Release = true;
                        }
                        else
                        {
                            productModel.Release = false;
                        }
                    }
                    if (dt.Rows[n]["IsHomeShow"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsHomeShow"].ToString() == "1") || (dt.Rows[n]["IsHomeShow"].ToString().ToLower() == "true"))
                        {
                            productModel.IsHomeShow = true;
                        }
                        else
                        {
                            productModel.IsHomeShow = false;
                        }
                    }
                    if (dt.Rows[n]["HomeOrderIndex"].ToString() != "")
                    {
                        productModel.HomeOrderIndex = int.Parse(dt.Rows[n]["HomeOrderIndex"].ToString());
                    }
                    productModel.ImgName = dt.Rows[n]["ImgName"].ToString();
                    productModel.ImgHash = dt.Rows[n]["ImgHash"].ToString();
                    if (dt.Rows[n]["IsUnit"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsUnit"].ToString() == "1") || (dt.Rows[n]["IsUnit"].ToString().ToLower() == "true"))
                        {
                            productModel.IsUnit = true;
                        }
                        else
                        {
                            productModel.IsUnit = false;
                        }
                    }
                    if (dt.Rows[n]["IsUnit1"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsUnit1"].ToString() == "1") || (dt.Rows[n]["IsUnit1"].ToString().ToLower() == "true"))
                        {
                            productModel.IsUnit1 = true;
                        }
                        else
                        {
                            productModel.IsUnit1 = false;
                        }
                    }
                    if (dt.Rows[n]["Unit1Id"].ToString() != "")
                    {
                        productModel.Unit1Id = long.Parse(dt.Rows[n]["Unit1Id"].ToString());
                    }
                    if (dt.Rows[n]["Conversion1"].ToString() != "")
                    {
                        productModel.Conversion1 = decimal.Parse(dt.Rows[n]["Conversion1"].ToString());
                    }
                    if (dt.Rows[n]["IsUnit2"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsUnit2"].ToString() == "1") || (dt.Rows[n]["IsUnit2"].ToString().ToLower() == "true"))
                        {
                            productModel.IsUnit2 = true;
                        }
                        else
                        {
                            productModel.IsUnit2 = false;
                        }
                    }
                    if (dt.Rows[n]["Unit2Id"].ToString() != "")
                    {
                        productModel.Unit2Id = long.Parse(dt.Rows[n]["Unit2Id"].ToString());
                    }
                    if (dt.Rows[n]["Conversion2"].ToString() != "")
                    {
                        productModel.Conversion2 = decimal.Parse(dt.Rows[n]["Conversion2"].ToString());
                    }
                    if (dt.Rows[n]["PackingId"].ToString() != "")
                    {
                        productModel.PackingId = long.Parse(dt.Rows[n]["PackingId"].ToString());
                    }
                    if (dt.Rows[n]["Weight"].ToString() != "")
                    {
                        productModel.Weight = decimal.Parse(dt.Rows[n]["Weight"].ToString());
                    }
                    if (dt.Rows[n]["IsSurpassSale"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsSurpassSale"].ToString() == "1") || (dt.Rows[n]["IsSurpassSale"].ToString().ToLower() == "true"))
                        {
                            productModel.IsSurpassSale = true;
                        }
                        else
                        {
                            productModel.IsSurpassSale = false;
                        }
                    }
                    if (dt.Rows[n]["IsAutoSoldout"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsAutoSoldout"].ToString() == "1") || (dt.Rows[n]["IsAutoSoldout"].ToString().ToLower() == "true"))
                        {
                            productModel.IsAutoSoldout = true;
                        }
                        else
                        {
                            productModel.IsAutoSoldout = false;
                        }
                    }
                    if (dt.Rows[n]["IsMatch"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsMatch"].ToString() == "1") || (dt.Rows[n]["IsMatch"].ToString().ToLower() == "true"))
                        {
                            productModel.IsMatch = true;
                        }
                        else
                        {
                            productModel.IsMatch = false;
                        }
                    }
                    if (dt.Rows[n]["IsSalesPresell"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsSalesPresell"].ToString() == "1") || (dt.Rows[n]["IsSalesPresell"].ToString().ToLower() == "true"))
                        {
                            productModel.IsSalesPresell = true;
                        }
                        else
                        {
                            productModel.IsSalesPresell = false;
                        }
                    }
                    //属性模板ID
                    if (dt.Rows[n]["AttributionTemplateId"].ToString() != "")
                    {
                        // Copied only when present; an empty value keeps the model's default
                        // template id.
                        productModel.AttributionTemplateId = long.Parse(dt.Rows[n]["AttributionTemplateId"].ToString());
                    }
                    productModel.Keyword2 = dt.Rows[n]["Keyword2"].ToString();
                    if (dt.Rows[n]["CustomerId"].ToString() != "")
                    {
                        // The same GUID is also written to ProductCustomerId, so code that reads
                        // either property sees the same owner for base rows.
                        productModel.CustomerId = Guid.Parse(dt.Rows[n]["CustomerId"].ToString());
                        productModel.ProductCustomerId = productModel.CustomerId;
                    }

                    

                    // Kept as the raw comma-separated category id text; ProductFiltration later
                    // matches category discounts against it.
                    productModel.MultipleCategoryId = dt.Rows[n]["MultipleCategoryId"].ToString();
                    if (dt.Rows[n]["AuditState"].ToString() != "")
                    {
                        productModel.AuditState = int.Parse(dt.Rows[n]["AuditState"].ToString());
                    }
                    productModel.Auditor = dt.Rows[n]["Auditor"].ToString();
                    if (dt.Rows[n]["AuditTime"].ToString() != "")
                    {
                        productModel.AuditTime = DateTime.Parse(dt.Rows[n]["AuditTime"].ToString());
                    }
                    productModel.AuditRemark = dt.Rows[n]["AuditRemark"].ToString();
                    if (dt.Rows[n]["SupplierId"].ToString() != "")
                    {
                        productModel.SupplierId = Guid.Parse(dt.Rows[n]["SupplierId"].ToString());
                    }
                    if (dt.Rows[n]["CustomType"].ToString() != "")
                    {
                        productModel.CustomType = int.Parse(dt.Rows[n]["CustomType"].ToString());
                    }

                    if (dt.Rows[n]["IsPointProduct"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsPointProduct"].ToString() == "1") || (dt.Rows[n]["IsPointProduct"].ToString().ToLower() == "true"))
                        {
                            productModel.IsPointProduct = true;
                        }
                        else
                        {
                            productModel.IsPointProduct = false;
                        }
                    }
                    // PointLabelId is kept as text and copied without a guard, unlike the numeric
                    // point columns that follow.
                    productModel.PointLabelId = dt.Rows[n]["PointLabelId"].ToString();
                    if (dt.Rows[n]["PointValue"].ToString() != "")
                    {
                        productModel.PointValue = int.Parse(dt.Rows[n]["PointValue"].ToString());
                    }
                    if (dt.Rows[n]["PointStockQty"].ToString() != "")
                    {
                        productModel.PointStockQty = int.Parse(dt.Rows[n]["PointStockQty"].ToString());
                    }
                    if (dt.Rows[n]["IsPointAgency"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsPointAgency"].ToString() == "1") || (dt.Rows[n]["IsPointAgency"].ToString().ToLower() == "true"))
                        {
                            productModel.IsPointAgency = true;
                        }
                        else
                        {
                            productModel.IsPointAgency = false;
                        }
                    }
                    if (dt.Rows[n]["IsPointNormal"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsPointNormal"].ToString() == "1") || (dt.Rows[n]["IsPointNormal"].ToString().ToLower() == "true"))
                        {
                            productModel.IsPointNormal = true;
                        }
                        else
                        {
                            productModel.IsPointNormal = false;
                        }
                    }
                    if (dt.Rows[n]["IsPointRegister"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsPointRegister"].ToString() == "1") || (dt.Rows[n]["IsPointRegister"].ToString().ToLower() == "true"))
                        {
                            productModel.IsPointRegister = true;
                        }
                        else
                        {
                            productModel.IsPointRegister = false;
                        }
                    }
                    if (dt.Rows[n]["IsPointDistribution"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsPointDistribution"].ToString() == "1") || (dt.Rows[n]["IsPointDistribution"].ToString().ToLower() == "true"))
                        {
                            productModel.IsPointDistribution = true;
                        }
                        else
                        {
                            productModel.IsPointDistribution = false;
                        }
                    }
                    if (dt.Rows[n]["PointCustomerId"].ToString() != "")
                    {
                        // Parsed only when present; an empty value leaves the default GUID on the
                        // model.
                        productModel.PointCustomerId = Guid.Parse(dt.Rows[n]["PointCustomerId"].ToString());

                    }
                    if(dt.Rows[n]["LoadingFee"].ToString()!="")
                    {
                        // The three loading fee columns are parsed only when present, so a NULL
                        // keeps the model's default fee.
                        productModel.LoadingFee = decimal.Parse(dt.Rows[n]["LoadingFee"].ToString());
                    }
                    if(dt.Rows[n]["LoadingFee1"].ToString()!="")
                    {
                        productModel.LoadingFee1 = decimal.Parse(dt.Rows[n]["LoadingFee1"].ToString());
                    }
                    if(dt.Rows[n]["LoadingFee2"].ToString()!="")
                    {
                        productModel.LoadingFee2 = decimal.Parse(dt.Rows[n]["LoadingFee2"].ToString());
                    }
                    // Each row produces exactly one model, so the result keeps the table's row
                    // order and row count.
                    models.Add(productModel);
                }
            }

            return models;
        }

        #endregion  BasicMethod

        #region ExtensionMethod
        /// <summary>
        /// 获取供应链商品列表信息
        /// </summary>
        /// <param name="ManufacturersId">供应链所属厂家ID</param>
        /// <param name="QuarazoDataId">代理商Id</param>
        /// <param name="CustomerId">经销商Id</param>
        /// <param name="IsShowSKU">是否为多规格商品</param>
        /// <param name="ProWhereJson">自定义,条件</param>
        /// <param name="PorOrderByJson">自定义,排序</param>
        /// <param name="PageIndex">页索引</param>
        /// <param name="PageSize">每页条数</param>
        /// <param name="Counts">总条数</param>
        /// <returns></returns>
        public List<Model.ProductData> GetProductInfoList(Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId,bool IsShowSKU, string ProWhereJson, string PorOrderByJson, int PageIndex, int PageSize, out int Counts)
        {
            // Starts empty, so callers always get a list, even when the DAL returns null or no
            // rows.
            List<Model.ProductData> proList = new List<Model.ProductData>();
            // The guest level of the manufacturer is looked up first and passed to the DAL, which
            // uses it when it builds the list; 0 is passed when the manufacturer has no database
            // name or no level setting.
            long levelId = GetGuestLevelId(ManufacturersId);
            // Counts is set by the DAL for the whole filtered set, not just this page, so paging
            // controls can use it while the list holds at most PageSize items.
            DataTable dt = _dal.GetProductInfoList(ManufacturersId, QuarazoDataId, CustomerId, IsShowSKU, levelId,ProWhereJson, PorOrderByJson, PageIndex, PageSize, out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                // The multi-level mapper is used here because these result sets carry view columns
                // such as OrderPrice, stock and names that DataTableToList does not read.
                proList = DataTableToListForMultiLevel(dt);
            }
            return proList;
        }
        /// <summary>
        /// 获取报名平台的商品
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="CustomerId"></param>
        /// <param name="IsShowSKU"></param>
        /// <param name="ProWhereJson"></param>
        /// <param name="PorOrderByJson"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<Model.ProductData> GetSCProductInfoList(Guid ManufacturersId,  Guid CustomerId, bool IsShowSKU, string ProWhereJson, string PorOrderByJson, int PageIndex, int PageSize, out int Counts)
        {
            List<Model.ProductData> proList = new List<Model.ProductData>();
            // Same flow as GetProductInfoList, but no guest level is looked up or passed, and
            // Counts comes straight from the DAL.
            DataTable dt = _dal.GetSCProductInfoList(ManufacturersId, CustomerId, IsShowSKU, ProWhereJson, PorOrderByJson, PageIndex, PageSize, out Counts);
            if (dt != null && dt.Rows.Count > 0)
            {
                proList = DataTableToListForMultiLevel(dt);
            }
            return proList;
        }





        /// <summary>
        /// 获取店铺商品
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        public List<Model.ProductData> GetShopProductList(Guid manufacturersId, Guid customerId)
        {
            // The shop's product list is the set of ShopProduct rows for this manufacturer; a null
            // result is replaced by an empty list so the Count check below cannot fail.
            shopProductBll = new ShopProduct();
            List<Model.ProductData> proList = new List<Model.ProductData>();
            List<BraveRel.Model.ShopProduct> spModelList = shopProductBll.GetModelList(string.Format("ManufacturersId='{0}'", manufacturersId)) ?? new List<BraveRel.Model.ShopProduct>();
            if (spModelList.Count > 0)
            {
                int count=0;
                List<ProcParamJSON> ParJSONList = new List<ProcParamJSON>();
                // All shop product ids go into one InProductId parameter as a comma list, so a
                // single list call fetches every product.
                ParJSONList.Add(new ProcParamJSON { FieldName = "InProductId", Value1 = string.Join(",", spModelList.Select(t=>t.ProductId)) });
                // The manufacturer is passed as both ManufacturersId and QuarazoDataId, with page
                // 1 and a page size equal to the number of shop rows, so one page holds all of
                // them; the total count is not used.
                proList = GetProductInfoList(manufacturersId, manufacturersId, customerId, true, SQLHelper.ProcParamJsonToStr(ParJSONList), "", 1, spModelList.Count, out count);

                // The display order comes from ShopProduct.OrderIndex, not from the list query.
                // For example, with OrderIndex values 30→A, 10→B and 20→C, proOrder is [B, C, A].
                // A product whose Id is missing from proOrder gets index -1 from Array.IndexOf and
                // sorts first.
                long[] proOrder = spModelList.OrderBy(t => t.OrderIndex).Select(t => t.ProductId).ToArray();
                proList = proList.OrderBy(t => Array.IndexOf(proOrder, t.Id)).ToList();
            }
            return proList;
        }

        /// <summary>
        /// 获取店铺商品
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        public List<Model.ProductData> GetShopProductList(Guid manufacturersId, Guid customerId, int pageIndex, int pageSize, out int count)
        {
            shopProductBll = new ShopProduct();
            List<Model.ProductData> proList = new List<Model.ProductData>();
            // The ShopProduct rows themselves are paged here, ordered by OrderIndex; count reports
            // the total number of shop rows for the manufacturer, not the number of products
            // returned.
            List<BraveRel.Model.ShopProduct> spModelList = shopProductBll.GetModelList(string.Format("ManufacturersId='{0}'", manufacturersId),"OrderIndex",pageSize,pageIndex,out count) ?? new List<BraveRel.Model.ShopProduct>();
            if (spModelList.Count > 0)
            {
                int list_count=0;
                List<ProcParamJSON> ParJSONList = new List<ProcParamJSON>();
                ParJSONList.Add(new ProcParamJSON { FieldName = "InProductId", Value1 = string.Join(",", spModelList.Select(t => t.ProductId)) });
                // Only the current page's ids go into InProductId, so page 1 with pageSize items
                // is enough; list_count is not used.
                proList = GetProductInfoList(manufacturersId, manufacturersId, customerId, true, SQLHelper.ProcParamJsonToStr(ParJSONList), "", 1, pageSize, out list_count);

                long[] proOrder = spModelList.OrderBy(t => t.OrderIndex).Select(t => t.ProductId).ToArray();
                // The products are reordered the same way as in the first overload, using the
                // OrderIndex of this page's shop rows.
                proList = proList.OrderBy(t => Array.IndexOf(proOrder, t.Id)).ToList(); 
            }
            return proList;
        }

        /// <summary>
        /// 获取店铺商品
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        public List<Model.ProductData> GetShopProductList(Guid manufacturersId, Guid customerId, int count)
        {
            shopProductBll = new ShopProduct();
            List<Model.ProductData> proList = new List<Model.ProductData>();
            // Takes the first count ShopProduct rows ordered by OrderIndex, with all columns.
            List<BraveRel.Model.ShopProduct> spModelList = shopProductBll.GetModelList(count, "*", string.Format("ManufacturersId='{0}'", manufacturersId), "OrderIndex") ?? new List<BraveRel.Model.ShopProduct>();
            if (spModelList.Count > 0)
            {
                // The products are loaded with the plain GetModelList mapper and no second
                // reordering step, so they come back in the order GetModelList produces.
                proList = this.GetModelList("Id IN (" + string.Join(",", spModelList.Select(t => t.ProductId)) + ")");
            }
            return proList;
        }

        /// <summary>
        /// 获取店铺商品总数
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public int GetShopProductCount(long shopId)
        {
            // Counts released, put-away products whose ManufacturersId matches the manufacturer of
            // the shop with this Id; an unknown shop Id matches nothing.
            string strWhere = string.Format(" Release=1 AND IsPutaway=1 AND EXISTS(SELECT 1 FROM ShopInfo WHERE Id={0} AND "
                + " ManufacturersId=ProductData.ManufacturersId)", shopId);
            return _dal.GetProductCount(strWhere);
        }

        /// <summary>
        /// 获取店铺商品总数
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public int GetShopProductCount(long shopId, bool isShowSKU)
        {
            string strWhere = string.Format(" Release=1 AND IsPutaway=1 AND EXISTS(SELECT 1 FROM ShopInfo WHERE Id={0} AND "
                + " ManufacturersId=ProductData.ManufacturersId)", shopId);
            // Same condition as the overload above; isShowSKU is passed through so the DAL decides
            // how SKU variants are counted.
            return _dal.GetProductCount(strWhere, isShowSKU);
        }


        /// <summary>
        /// 上传商品到铺货中心
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        public bool UploadProductToDropShip(string ids, Guid manufacturersId)
        {
            // The Redis copy is refreshed only after the DAL reports success; a failed upload
            // leaves the cache untouched.
            bool isSuccess = _dal.UploadProductToDropShip(ids, manufacturersId);
            if (isSuccess && !string.IsNullOrEmpty(ids))
            {
                // The ids are reduced to numeric entries by FilterIdStr, and the uploaded products
                // are read back so the cache receives their stored state.
                List<Model.ProductData> proList = GetModelList(@"Id IN ("+FilterIdStr(ids)+")");
                if (proList != null && proList.Count > 0)
                {
                    RedisBll.SetSupplyProduct(proList);
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// 从铺货中心移除商品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DelteFromDropShip(long id)
        {
            // Only the DAL is called here; no Redis call is made, unlike UploadProductToDropShip.
            return _dal.DelteFromDropShip(id);
        }

        /// <summary>
        /// 从铺货中心移除商品
        /// </summary>
        /// <param name="idStr"></param>
        /// <returns></returns>
        public bool DelteFromDropShip(string idStr)
        {
            return _dal.DelteFromDropShip(idStr);
        }


        /// <summary>
        /// 供应链商品价格过滤（在供应链商品查出后，对量大同商品统一计算价格）
        /// </summary>
        /// <param name="item">供应链商品</param>
        public void ProductFiltration(Guid manufacturersId, Guid affidataId, Guid customerId, Model.ProductData item)
        {
            // New helper instances are assigned on each call; the last three read from
            // supplyDBName.
            dsCustomerBll = new DropShipCustomer();
            levelDataBll = new LevelDataBll(supplyDBName);
            plmBll = new Product_level_midBll(supplyDBName);
            productCategoryDiscountBll = new ProductCategoryDiscountBll(supplyDBName);
            try
            {
                long levelId = 0;
                // Looks up the customer's drop-ship record for this manufacturer, which may assign
                // a price level.
                BraveRel.Model.DropShipCustomer dsModel = dsCustomerBll.GetModel(string.Format(" ManufacturersId='{0}' AND OriginalAccountId='{1}'", manufacturersId, customerId));

                // No record, or a record with LevelId 0, falls back to the manufacturer's guest
                // level from the system settings.
                if (dsModel == null || dsModel.LevelId == 0)
                {
                    levelId = GetGuestLevelId(manufacturersId);
                }
                else
                {
                    levelId = dsModel.LevelId;
                }
                // With no level at all, the market price is the order price and the method returns
                // early.
                if (levelId == 0)
                {
                    item.OrderPrice = item.MarketPrice;
                    return;
                }
                else
                {
                    // Missing level or product-level rows are replaced by fresh objects, so the
                    // checks below read their default values instead of hitting null.
                    Model.LevelData levelModel = levelDataBll.GetModel(levelId) ?? new Model.LevelData();
                    Model.Product_level_mid plModel = plmBll.GetModel(string.Format("ManufacturersId='{0}' AND LevelId={1} AND ProductId={2}", manufacturersId, levelId, item.Id)) ?? new Model.Product_level_mid();
                    // Trim(',') removes leading and trailing commas so the IN list has no empty
                    // first or last entry. For example, ",3,17," becomes "3,17".
                    List<Model.ProductCategoryDiscount> pcdModelList = productCategoryDiscountBll.GetModelList(string.Format("LevelId={0} AND CategoryId IN ({1})", levelId, item.MultipleCategoryId.Trim(',')));
                    //商品级折扣
                    if (plModel.OrderPrice > decimal.Zero)
                    {
                        // Rule of precedence: a positive product-level OrderPrice for this level
                        // wins outright, and no discount is applied to it.
                        item.OrderPrice = plModel.OrderPrice;
                    }
                    else
                    {
                        //价格体系级/类别级折扣---取商品下获得的最低折扣
                        if (pcdModelList.Count > 0)
                        {
                            // Otherwise the lowest matching category ratio is used as a
                            // percentage. For example, MarketPrice 120 with ratios 90 and 85 gives
                            // 120 × 85 / 100 = 102, which is then passed to Transform.Round with 2
                            // places.
                            item.OrderPrice = Transform.Round(item.MarketPrice * pcdModelList.Min(t => t.DiscountRatio) / 100, 2);
                        }
                        else
                        {
                            // With no category discount, the level's own DiscountRatio is used the
                            // same way. For example, 120 × 95 / 100 = 114.
                            item.OrderPrice = Transform.Round(item.MarketPrice * levelModel.DiscountRatio / 100, 2);
                        }
                    }
                }
                // A price that comes out as zero, for example from a zero ratio, falls back to the
                // market price, so the order price is never left at zero while MarketPrice is set.
                if (item.OrderPrice == decimal.Zero)
                {
                    item.OrderPrice = item.MarketPrice;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller cannot tell a failure apart;
                // item keeps whatever OrderPrice it had when the error happened.
                ExceptionHandler.HandleException(ex);
            }
        }



        /// <summary>
        /// 供应链商品价格过滤（在供应链商品查出后，对量大同商品统一计算价格）
        /// </summary>
        /// <param name="proList">供应链商品</param>
        public void ProductFiltration(Guid manufacturersId, Guid affidataId, Guid customerId, List<Model.ProductData> proList)
        {
            // Batch version of the method above: the level is resolved once for the customer, and
            // then each product is priced with the same precedence.
            dsCustomerBll = new DropShipCustomer();
            levelDataBll = new LevelDataBll(supplyDBName);
            plmBll = new Product_level_midBll(supplyDBName);
            productCategoryDiscountBll = new ProductCategoryDiscountBll(supplyDBName);
            try
            {
                long levelId = 0;
                BraveRel.Model.DropShipCustomer dsModel = dsCustomerBll.GetModel(string.Format(" ManufacturersId='{0}' AND OriginalAccountId='{1}'", manufacturersId, customerId));

                if (dsModel == null || dsModel.LevelId == 0)
                {
                    levelId = GetGuestLevelId(manufacturersId);
                }
                else
                {
                    levelId = dsModel.LevelId;
                }
                // When no level is found, the pricing loop is skipped and only the zero-price
                // fallback below runs, which copies MarketPrice into any zero OrderPrice.
                if (levelId > 0)
                {
                    Model.LevelData levelModel = levelDataBll.GetModel(levelId) ?? new Model.LevelData();
                    // Product-level prices for all listed products are loaded in one query instead
                    // of one query per product.
                    List<Model.Product_level_mid> plModelList = plmBll.GetModelList(string.Format("ManufacturersId='{0}' AND LevelId={1} AND ProductId IN ({2})", manufacturersId, levelId, string.Join(",", proList.Select(t => t.Id)))) ?? new List<Model.Product_level_mid>();
                    // Every product's category list is joined into one IN list, so a single query
                    // returns all candidate category discounts for this level.
                    List<Model.ProductCategoryDiscount> pcdModelList = productCategoryDiscountBll.GetModelList(string.Format("LevelId={0} AND CategoryId IN ({1})", levelId, string.Join(",", proList.Select(t => t.MultipleCategoryId))));
                    foreach (var pro in proList)
                    {
                        // A product with no level-price row gets an empty object, so its
                        // OrderPrice check fails and the discount path is taken.
                        Model.Product_level_mid plModel = plModelList.FirstOrDefault(t => t.ProductId == pro.Id) ?? new Model.Product_level_mid();
                        // A category discount applies to a product when its CategoryIdStr is one of
                        // the ids in the product's MultipleCategoryId list. The lowest such ratio is used.
                        List<decimal> discountList = pcdModelList.Where(t => ("," + pro.MultipleCategoryId + ",").Contains("," + t.CategoryIdStr + ",")).Select(t => t.DiscountRatio).ToList();
                        //商品级折扣
                        if (plModel.OrderPrice > decimal.Zero)
                        {
                            // A positive product-level price wins outright, as in the single-item
                            // method.
                            pro.OrderPrice = plModel.OrderPrice;
                        }
                        else
                        {
                            //价格体系级/类别级折扣---取商品下获得的最低折扣
                            if (discountList.Count > 0)
                            {
                                // Only the ratios of this product's own categories count. For
                                // example, with MarketPrice 200 and matching ratios 80 and 75, the
                                // price is 200 × 75 / 100 = 150 before rounding.
                                pro.OrderPrice = Transform.Round(pro.MarketPrice * discountList.Min() / 100, 2);
                            }
                            else
                            {
                                pro.OrderPrice = Transform.Round(pro.MarketPrice * levelModel.DiscountRatio / 100, 2);
                            }
                        }
                    }
                }
                // Runs whether or not a level was found, so every product with a zero order price
                // ends up at its market price.
                foreach (var item in proList)
                {
                    if (item.OrderPrice == decimal.Zero)
                    {
                        item.OrderPrice = item.MarketPrice;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Logged and swallowed; products priced before the error keep their new prices,
                // and the rest keep their earlier values.
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 经销商分销账号申请
        /// </summary>
        /// <param name="proIds">商品Id字符</param>
        /// <param name="proBase">参考信息</param>
        /// <param name="proManuId">售卖厂家Id</param>
        /// <param name="applyManuId">申请厂家Id</param>
        /// <returns></returns>
        public ReturnData ApplyProduct(string proIds, Model.ProductData proBase, Guid proManuId, Guid applyManuId, bool isShowSKU)
        {
            // Message starts as the generic failure text, so an early return that does not set it
            // still reports failure.
            ReturnData result = new ReturnData { Message = "失败"};
            if (string.IsNullOrEmpty(proIds))
            {
                result.Result = false;
                result.Message = "无商品";
                return result;
            }
            try
            {
                // Two databases are involved: products, units, specs and attachments are read from
                // proManuId's database, and the copies are written to applyManuId's database.
                string proDbName = new AccountBll().GetDbName(proManuId);     //供应链来源商品数据库名
                string businessDbName = new AccountBll().GetDbName(applyManuId);    //申请厂家数据库名
                if (string.IsNullOrEmpty(businessDbName))
                {
                    result.Message = "厂家Id无效";
                    return result;
                }
                if (string.IsNullOrEmpty(proDbName))
                {
                    result.Message = "参数无效";
                    return result;
                }
                // All of these readers are bound to the source database, not to the supply
                // database behind _dal.
                ProductDataBll proDataBll = new ProductDataBll(proDbName);    //供应链来源商品经销商获取
                Product_level_midBll plmBll = new Product_level_midBll(proDbName);   //供应链来源商品价格体系
                UnitDataBll unitDataBll = new UnitDataBll(proDbName);

                ProductSpecName pSpecNameBll = new ProductSpecName(proDbName);
                ProductSpecValue pSpecValueBll = new ProductSpecValue(proDbName);
                ProductSpecData pSpecDataBll = new ProductSpecData(proDbName);

                AttachmentDataBll attachmentBll = new AttachmentDataBll(proDbName);

                List<Model.ProductData> proList = new List<Model.ProductData>();
                List<Model.UnitData> unitList = new List<Model.UnitData>();
                List<BraveRel.Model.ProductSpecName> pSpecNameList = new List<BraveRel.Model.ProductSpecName>();
                List<BraveRel.Model.ProductSpecValue> pSpecValueList = new List<BraveRel.Model.ProductSpecValue>();
                List<BraveRel.Model.ProductSpecData> pSpecDataList = new List<BraveRel.Model.ProductSpecData>();
                List<Model.AttachmentData> attachmentdataList = new List<Model.AttachmentData>();
                List<Model.Product_Category_mid> proCateMidList = new List<Model.Product_Category_mid>();
                List<BraveRel.Model.ProductDistribution> dpLogList = new List<BraveRel.Model.ProductDistribution>();
                // Non-numeric entries are dropped from proIds by FilterIdStr before the IN query;
                // if none of the ids is found, the method stops with "查无商品".
                proList = proDataBll.GetModelList("Id IN (" + FilterIdStr(proIds)+")");//供应链来源商品
                if (proList.Count == 0)
                {
                    result.Result = false;
                    result.Message =  "查无商品";
                    return result;
                }
                if (!isShowSKU)
                {
                    // Without SKU mode the request grows to whole families: every product in the
                    // same AffiliationIds that has IsToDropship=1 replaces the original list.
                    proList = proDataBll.GetModelList(" IsToDropship=1 AND AffiliationId IN ('"+string.Join("','", proList.Select(t=>t.AffiliationId))+"')");
                }
                // Products this applicant already has ProductDistribution rows for are removed, so
                // applying twice copies nothing new and returns "已铺货".
                List<BraveRel.Model.ProductDistribution> existProList = new ProductDistribution().GetModelList(string.Format("CustomerId='{0}' AND ProductId IN ({1})",applyManuId,string.Join(",",proList.Select(t=>t.Id))));
                proList.RemoveAll(t => existProList.Exists(ep => ep.ProductId == t.Id));
                if (proList.Count == 0)
                {
                    result.Result = false;
                    result.Message =  "已铺货";
                    return result;
                }
                // Only the first remaining product's ManufacturersId is compared with proManuId.
                if (proList[0].ManufacturersId != proManuId)
                {
                    result.Result = false;
                    result.Message =  "店铺无此商品";
                    return result;
                }
                // The applicant's remaining distribution allowance is read from its own database,
                // and the request is refused when it asks for more products than the allowance;
                // the message shows the remaining number.
                int dropShipCanResiduary = new ProductDataBll(businessDbName).CanDistributeSKUQty(applyManuId);
                if (proList.Count > dropShipCanResiduary)
                {
                    result.Result = false;
                    result.Message = string.Format("当前可铺货剩余量：{0}", dropShipCanResiduary);
                    return result;
                }	              

                //计算申请厂家成本价
                decimal marketPriceSetValue = new decimal();
                new SystemSettingBll(businessDbName).GetSupplyMarketprice(applyManuId, out marketPriceSetValue);
                // Must run before the loop below, because pricing reads each product's Id and
                // source MultipleCategoryId, which the loop then overwrites. Prices are worked out
                // for applyManuId as the customer of proManuId.
                ProductFiltration(proManuId, proManuId,applyManuId, proList);//拿下量大同款折扣后商品价格，在根据商品市场价计算成本价
                
                foreach (var item in proList)
                {
                    // From here on each product carries the applicant as owner, and the
                    // applicant's brand, label, categories and put-away flag come from proBase;
                    // the product Id is kept.
                    item.ManufacturersId = applyManuId;
                    item.CustomerId = applyManuId;
                    item.BrandId = proBase.BrandId;
                    item.LabelId = proBase.LabelId;
                    item.MultipleCategoryId = proBase.MultipleCategoryId;
                    item.IsPutaway = proBase.IsPutaway;
                    
                    // The applicant's cost is the discounted order price, and its market price
                    // keeps proBase's markup. For example, OrderPrice 80, proBase.OrderPrice 150
                    // and OldOrderPrice 100 give cost 80 and market 80 × 150 / 100 = 120.
                    // Math.Round rounds midpoints to even, so 10.125 becomes 10.12. An
                    // OldOrderPrice of 0 throws DivideByZeroException, which the outer catch turns
                    // into "异常".
                    item.CostPrice = Math.Round(item.OrderPrice, 2);
                    item.MarketPrice = Math.Round(item.CostPrice * proBase.OrderPrice / proBase.OldOrderPrice, 2);
                    
                    // Marks the copy as coming from the supply chain with SupplierId set to the
                    // source manufacturer, so the copy is not offered for drop-shipping again.
                    item.OrderIndex = 500;
                    item.IsToDropship = false;
                    item.IsFromSupply = true;
                    item.SupplierId = proManuId;
                    item.CreateTime = DateTime.Now;
                    if (!string.IsNullOrEmpty(proBase.MultipleCategoryId))
                    {
                        foreach (var catItem in proBase.MultipleCategoryId.Split(','))
                        {
                            // Each entry of proBase's category list becomes a category link row
                            // for this product, and only ids that convert to a positive number are
                            // kept; for example, "12,,7" links categories 12 and 7.
                            long categoryId = Transform.TransInt64(catItem);
                            if (categoryId > 0)
                            {
                                proCateMidList.Add(new Model.Product_Category_mid { ProductId = item.Id, CategoryId = categoryId });
                            }
                        }
                    }                      

                }

                // The base unit and both extra unit ids of every product are gathered and made
                // distinct, so each unit is read once.
                List<long> unitIds = proList.Select(t => t.UnitId).ToList();
                unitIds.AddRange(proList.Select(t => t.Unit1Id));
                unitIds.AddRange(proList.Select(t => t.Unit2Id));
                unitIds = unitIds.Distinct().ToList();
                // Units are read from the source database and flagged IsFromSupply before they are
                // copied.
                unitList = unitDataBll.GetModelList("Id IN (" + string.Join(",", unitIds) + ")");
                unitList.ForEach(t =>
                    {
                        t.IsFromSupply = true;
                    }
                    );


                // Spec names and values are shared by a family, so they are fetched by
                // AffiliationId, while spec data rows are fetched per product Id.
                List<string> affiliationIds = proList.Select(t => t.AffiliationId).Distinct().ToList();
                string affiliationIdStr = "'" + string.Join("','", affiliationIds) + "'";
                pSpecNameList = pSpecNameBll.GetModelList("AffiliationId IN (" + affiliationIdStr + ")");
                pSpecValueList = pSpecValueBll.GetModelList("AffiliationId IN (" + affiliationIdStr + ")");
                pSpecDataList = pSpecDataBll.GetModelList("ProductId IN (" + string.Join(",",proList.Select(t=>t.Id)) + ")");
                // Only the source manufacturer's attachments of the three product categories
                // listed are copied: product images, the HTML description link and special images.
                attachmentdataList = attachmentBll.GetModelList(string.Format(" ManufacturersId='{0}' AND ItemId IN ({1}) AND Category IN (\r\n                    {2},{3},{4})",
                  proManuId, string.Join(",", proList.Select(t => t.Id)), (int)AttachmentCategoryEnum.ProductImage, (int)AttachmentCategoryEnum.ProductHtmlTextUri, (int)AttachmentCategoryEnum.SpecialImage));

                attachmentdataList.ForEach(t =>
                {
                    // The copied attachments are given the applicant as owner; their ItemId still
                    // points to the same product Id.
                    t.ManufacturersId = applyManuId;
                }
                );

                foreach (var item in proList)
                {
                    // One distribution log row is built for each copied product, linking source
                    // manufacturer, applicant and product; these rows later make the duplicate
                    // check above skip the product.
                    dpLogList.Add(new BraveRel.Model.ProductDistribution
                    {
                        Id = GetRandomId.CreateModelId(),
                        ManufacturersId = proManuId,
                        CustomerId = applyManuId,
                        ProductId = item.Id,
                        Release = true
                    });
                }
                // With no units found the copy is aborted before any write and the problem is
                // logged, because copied products would otherwise point to units that do not exist
                // in the applicant's database.
                if (unitList.Count == 0)
                {
                    result.Message = "数据异常1，请联系品牌商";
                    ExceptionHandler.HandleException(proDbName + "商品（" + proIds + "）单位异常");
                    return result;
                }
                // All collected rows go to the applicant's database in one DAL call; Result
                // reflects that call.
                result.Result = _dal.ApplyProduct(businessDbName, proList, unitList, pSpecNameList, pSpecValueList, pSpecDataList, attachmentdataList, proCateMidList);
                if (result.Result)
                {                      
                    //加入在线搜索提示缓存
                    RedisBll.SetSearchProductTips(businessDbName, applyManuId, proList.Select(t => t.Name).ToList());
                    // The log rows and the search-tip cache are written only after the copy
                    // succeeds, so a failed copy leaves no distribution record behind.
                    _dal.ApplyProductLog(dpLogList);
                    result.Message =  "成功";
                }               
            }
            catch (Exception ex)
            {
                // Any exception in this method ends here with the message "异常", and it is logged.
                ExceptionHandler.HandleException(ex);
                result.Message =  "异常";
            }
            return result;
        }

        /// <summary>
        /// 查询可选规格
        /// </summary>
        /// <param name="ManufacturersId"></param>
        /// <param name="QuarazoDataId"></param>
        /// <param name="CustomerId"></param>
        /// <param name="productModel"></param>
        /// <param name="SpecData">指定已规格查询</param>
        /// <returns></returns>
        public void SetProductSpecData(Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId,
            Model.ProductData productModel, string SpecData, bool isAjax = false, List<Model.ProductData> affiliationproList = null)
        {
            // Fills productModel's spec lists for the detail view. Its Id selects the product,
            // SpecData holds the current selection as comma-separated "nameId-valueId" pairs, and
            // isAjax marks a request where an empty selection must stay empty.
            long productId = productModel.Id;

            // A non-empty CustomerId marks a customer view; it hides custom spec rows and checks
            // that a selectable combination maps to a product in the family list.
            bool isClient = (CustomerId != Guid.Empty);

            string dbName = new AccountBll().GetDbName(ManufacturersId);
            ProductDataBll productDataBll = new ProductDataBll(dbName);//数据库实体
            ProductSpecName product_SpecNameBll = new ProductSpecName(dbName);
            ProductSpecValue product_SpecValueBll = new ProductSpecValue(dbName);
           

            // Loaded from the manufacturer's own database only to learn the AffiliationId; an
            // unknown product yields an empty model and an empty family id.
            Model.ProductData model = productDataBll.GetModel(productId) ?? new Model.ProductData();
            List<string> list = new List<string>();//临时存储商品规格选中

            List<Spec> SpecValueList = new List<Spec>();//已选规格
            List<object> SpecNameList = new List<object>();//营销规格数据

            if (affiliationproList == null)//系列商品集合
            {
                // When the caller gives no family list, the family's put-away products are loaded
                // from the supply database, and they limit which spec rows count below.
                affiliationproList = GetAffiliationProductList1(ManufacturersId, QuarazoDataId, CustomerId, model.AffiliationId);
            }
            //规格
            IList<BraveRel.Model.ProductSpecData> specDataList = GetProductSpecDataList(ManufacturersId, model.AffiliationId, affiliationproList, isClient);


            #region 规格数据处理
            // All spec names and values for the family are loaded once, so the loops below can
            // look them up in memory.
            IList<BraveRel.Model.ProductSpecName> specNameList = DataTableHelper.DataTableToList<BraveRel.Model.ProductSpecName>(product_SpecNameBll.GetList("AffiliationId='" + model.AffiliationId
                 + "'"));

            IList<BraveRel.Model.ProductSpecValue> specValueList = DataTableHelper.DataTableToList<BraveRel.Model.ProductSpecValue>(product_SpecValueBll.GetList("AffiliationId='" + model.AffiliationId
                 + "'"));
            BraveRel.Model.ProductSpecValue specValue = null;
            //无传说默认选规格显示详情
            if (!isAjax && string.IsNullOrEmpty(SpecData))
            {
                // On a first, non-ajax view the product's own specs become the selection. For
                // example, rows (11,101) and (12,205) give SpecData "11-101,12-205".
                List<BraveRel.Model.ProductSpecData> specAddress = specDataList.Where(x => x.ProductId == productId).ToList();
                SpecData = string.Join(",", specAddress.Select(x => string.Format("{0}-{1}",
                        x.SpecNameId, x.SpecValueId)).ToList());
            }

            //规格项
            List<Spec> specList = GetSpecNameList(specDataList, specNameList);

            // The spec names come from GetSpecNameList, one per name in NameOrderIndex order;
            // blank pieces of SpecData are dropped when it is split.
            if (!string.IsNullOrEmpty(SpecData))
            {
                list = SpecData.Split(',').Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
            }
            
            // SpecValueList gets exactly one entry per spec name, in name order, so index i of
            // SpecValueList belongs to name i of specList.
            foreach (Spec specName in specList)
            {
                #region 规格值
                bool specCatIsActive = false;//选中状态
                string valueid = string.Empty;
                foreach (string sd in list)
                {
                    // Every selection entry must contain '-', because nvid[1] is read whenever the
                    // name part matches.
                    string[] nvid = sd.Split('-');
                    if (nvid[0] == specName.id)
                    {
                        specCatIsActive = true;
                        // If SpecData names the same spec twice, the later value wins here.
                        valueid = nvid[1];
                    }
                }
                Spec ssp = new Spec();
                if (specCatIsActive)//被选中的存储
                {
                    // The selected value counts only when a family spec row actually has that name
                    // and value pair.
                    var spec = specDataList.Where(x => x.SpecNameIdStr == specName.id && x.SpecValueIdStr == valueid).FirstOrDefault();
                    if (spec != null)
                    {
                        specValue = specValueList.Where(sv => sv.Id == spec.SpecValueId).FirstOrDefault();
                        specValue = specValue ?? new BraveRel.Model.ProductSpecValue();
                        ssp.id = spec.SpecValueIdStr;
                        ssp.value = specValue.Value;
                        ssp.specnameId = spec.SpecNameIdStr;
                        ssp.iscustom = specValue.IsCustom;
                        ssp.isrelease = true;
                    }
                }
                // An unselected or unmatched name still gets an empty Spec, so the positions stay
                // aligned with specList.
                SpecValueList.Add(ssp);
                #endregion
            }
            #endregion

            #region 规格属性处理
            //营销规格规格项、规格值
            List<KeyValuePair<long, List<Spec>>> GroupSpecNameList = specDataList
                .GroupBy(x => x.SpecNameId)
                .ToDictionary(x => x.Key, x =>
                {
                    // Values are grouped per spec name id and sorted by ValueOrderIndex; each
                    // value appears once no matter how many products share it, and every value
                    // starts as selectable.
                    List<Spec> listSpec = new List<Spec>();
                    x.OrderBy(s => s.ValueOrderIndex).ToList().ForEach(spec =>
                    {
                        if (!listSpec.Exists(s => s.id == spec.SpecValueIdStr))
                        {
                            // specValue is the variable declared before the loops and is reused by
                            // this lambda; its value is needed only while one Spec is being
                            // filled.
                            specValue = specValueList.Where(sv => sv.Id == spec.SpecValueId).FirstOrDefault();
                            specValue = specValue ?? new BraveRel.Model.ProductSpecValue();
                            Spec valueItem = new Spec();
                            valueItem.id = spec.SpecValueIdStr;
                            valueItem.id_long = spec.SpecValueId;
                            valueItem.value = specValue.Value;
                            valueItem.specnameId = spec.SpecNameIdStr;
                            valueItem.specnameId_long = spec.SpecNameId;
                            valueItem.iscustom = specValue.IsCustom;
                            valueItem.isrelease = true;
                            listSpec.Add(valueItem);
                        }
                    });
                    return listSpec;
                })
                .ToList();

            //筛选有库存的规格
            if (!string.IsNullOrEmpty(SpecData))
            {
                // This step runs only when a selection exists; it then decides for each value
                // whether it can still be combined with what is selected under the other spec
                // names.
                Dictionary<long, List<BraveRel.Model.ProductSpecData>> specDataDic = specDataList
                    .GroupBy(x => x.SpecNameId)
                    .ToDictionary(x => x.Key, x => x.ToList());

                //选中的规格属性过滤
                Dictionary<long, List<BraveRel.Model.ProductSpecData>> newGroupSpecNameList = new Dictionary<long, List<BraveRel.Model.ProductSpecData>>();
                // For each selected pair, the spec rows of that name with the selected value are
                // kept, which gives the products that carry the selection. A name may appear only
                // once in SpecData, since a second Add with the same key throws ArgumentException
                // here.
                foreach (string nv in list)
                {
                    string[] arrNVId = nv.Split('-');
                    List<BraveRel.Model.ProductSpecData> listSpecVal = null;
                    if (specDataDic.TryGetValue(Transform.TransInt64(arrNVId[0]), out listSpecVal))
                    {
                        var lnv_data = listSpecVal.Where(x => arrNVId[1] == x.SpecValueIdStr).ToList();
                        // A selected name that is missing from the family's spec rows is skipped,
                        // so it does not restrict anything.
                        newGroupSpecNameList.Add(Transform.TransInt64(arrNVId[0]), lnv_data);
                    }
                }

                List<KeyValuePair<long, List<BraveRel.Model.ProductSpecData>>> agList = specDataDic.ToList();

                //排除
                foreach (var dic in GroupSpecNameList)
                {
                    // id is the spec name being evaluated; the selection for this same name is
                    // left out of ngList, so a value never rules out its own siblings.
                    long id = dic.Key;
                    List<Spec> listspec = dic.Value;//规格值列表

                    //（排除）营销规格是否选中
                    //newGroupSpecNameList  选中集合
                    List<KeyValuePair<long, List<BraveRel.Model.ProductSpecData>>> ngList = newGroupSpecNameList.ToList().Where(x => x.Key != id).ToList();

                    foreach (Spec specVal in listspec)
                    {
                        // With nothing selected under other names, every value of this name stays
                        // selectable.
                        bool isrelease = true;//默认可选

                        if (ngList != null && ngList.Count > 0)
                        {

                            // The rows of the name being evaluated. The key always exists, because
                            // both groupings come from the same specDataList, so fgList[0] is safe
                            // to read.
                            var fgList = agList.Where(x => x.Key == id).ToList();

                            isrelease = false;
                            #region  取交集
                            // matchCount counts how many other selections share a product with
                            // specVal; dicStr counts, per product, how many of those selections it
                            // satisfies together with specVal.
                            int matchCount = 0;
                            Dictionary<string, int> dicStr = new Dictionary<string, int>();
                            //产品Id 出现次数
                            foreach (var ng in ngList)
                            {
                                bool isMatch = false;
                                foreach (var nd in ng.Value)
                                {
                                    foreach (var fg in fgList[0].Value)
                                    {
                                        // A hit needs a product that has both the other selected
                                        // value and specVal under this name.
                                        if (specVal.id_long == fg.SpecValueId && nd.ProductId == fg.ProductId)
                                        {
                                            isMatch = true;
                                            string proId = nd.ProductIdStr;
                                            if (dicStr.ContainsKey(proId))
                                            {
                                                dicStr[proId] = dicStr[proId] + 1;
                                            }
                                            else
                                            {
                                                dicStr.Add(proId, 1);
                                            }
                                        }
                                    }
                                }
                                if (isMatch)
                                {
                                    matchCount++;
                                }
                            }
                            #endregion

                            // Example: selection 11-101 (color) and 12-201 (size), with products
                            // P1 (101,201), P2 (101,202) and P3 (102,202). For size 202, ngList
                            // holds color 101, and P2 matches, so matchCount 1 equals 1. Size 203,
                            // with no product that has color 101, gets 0 and is disabled.
                            if (matchCount == ngList.Count)
                            {
                                // Customers need one single product that satisfies every other
                                // selection and is in the family list; other viewers only need
                                // each selection to be matched by some product, possibly a
                                // different one for each.
                                if (isClient)
                                {
                                    string matchedProductId = "";
                                    foreach (var str in dicStr.ToList())
                                    {
                                        if (str.Value == matchCount)
                                        {
                                            matchedProductId = str.Key;
                                            // A product counted matchCount times has every other
                                            // selected value plus specVal; it must also appear in
                                            // affiliationproList to enable the value.
                                            isrelease = affiliationproList.Where(x => x.IdStr == matchedProductId).FirstOrDefault() != null;
                                            if (isrelease)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    isrelease = true;
                                }
                            }
                        }
                        // The flag is written onto the Spec objects held in GroupSpecNameList, so
                        // the lists collected below already carry it.
                        specVal.isrelease = isrelease;
                    }
                }
            }

            foreach (Spec SpecName in specList)
            {
                // The value lists are reordered to follow specList, so position i in
                // ProductSpecdateList belongs to spec name i.
                var speclist = GroupSpecNameList.Where(x => x.Key.ToString() == SpecName.id).FirstOrDefault();
                SpecNameList.Add(speclist.Value);
            }
            #endregion


            // The method's only output is productModel: its family id, the value lists per name,
            // the selected value per name, and the spec names.
            productModel.AffiliationId = model.AffiliationId;
            productModel.ProductSpecdateList = SpecNameList;
            productModel.ProductSpecValueList = SpecValueList.Select(x=>(object)x).ToList();
            productModel.SpecNameList = specList.Select(x=>(object)x).ToList();
        }

        /// <summary>
        /// 获取系列品
        /// </summary>
        /// <param name="ManufacturersId">厂家Id</param>
        /// <param name="QuarazoDataId">供应链所属厂家Id</param>
        /// <param name="AffiliationId">系列Id</param>
        /// <returns></returns>
        public List<Model.ProductData> GetAffiliationProductList(Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId, string AffiliationId)
        {
            // Returns the released products of one family as the given viewer may see them, with
            // separate paths for customers and for manufacturer staff, and for own products and
            // for another manufacturer's products.
            AccountBll accountBll = new AccountBll();
            ProductPermissionBll ppBll;
            ProductVisibleBll pvBll;
            string dbName = accountBll.GetDbName(ManufacturersId);
            ProductDataBll productDataBll = new ProductDataBll(dbName);
            bool isClient = (CustomerId != Guid.Empty);
            // IsOwn means the manufacturer is reading its own products; otherwise QuarazoDataId's
            // products are read from that manufacturer's side.
            bool IsOwn = (ManufacturersId == QuarazoDataId);

            List<Model.ProductData> proList = new List<Model.ProductData>();
            StringBuilder strSql = new StringBuilder();
            bool isOpenVisible = false;//判断是否开启进销存
            if (isClient)
            {              
                    #region 经销商读取厂家数据
                    // A client reading another manufacturer gets QuarazoDataId's released, put-away
                    // family from the agency view.
                    if (!IsOwn)
                    {
                        #region BI数据库
                        // Restricts the result to put-away, released products of QuarazoDataId in
                        // this family.
                        strSql.Append(" [IsPutaway]=1 ");
                        strSql.Append(" AND [Release]=1");
                        // The family id has its single quotes doubled by EscapeSqlValue before it
                        // is placed inside the quoted SQL text.
                        strSql.AppendFormat(" and [ManufacturersId]='{0}' and AffiliationId='{1}'", QuarazoDataId, EscapeSqlValue(AffiliationId));
                        if (isOpenVisible)
                        {
                            strSql.AppendFormat(" AND (((VisibleItemId IS NOT NULL OR VisibleCategoryProId IS NOT NULL) AND [ProductCustomerId]='{0}') OR [ProductCustomerId]<>'{0}')"
                                , ManufacturersId);
                        }
                        int n;
                        // Page 1 with a page size of 50000 loads the whole family in one call;
                        // rows are then made distinct by Id, keeping the first, because the view
                        // can return a product more than once.
                        proList = productDataBll.GetListFromViewForAgency(QuarazoDataId, CustomerId, true, "", false, "", "", "", Guid.Empty
                            , strSql.ToString(), "", 50000, 1, out n,false).GroupBy(p=>p.Id).Select(g=>g.First()).ToList();
                        #endregion
                    }
                    else
                    {
                        #region 供应链数据库
                        // For own products the conditions are packed as JSON parameters: put-away,
                        // permission check, put-away or presell, only product ids, and the family
                        // id.
                        string ProductSql = BraveRel.Comm.SQLHelper.ProcParamJsonToStr(new List<ProcParamJSON>()
                        {
                            new ProcParamJSON { FieldName = "IsPutaway", Value1 = "1" },
                            new ProcParamJSON { FieldName = "IsPermission", Value1 = "1" },
                            new ProcParamJSON { FieldName = "IsVisible", Value1 = isOpenVisible ? "1" : "0" },//进销存状态，如果为0则是展示全部非销存商品,为1则是展示进销存商品并且在进销存列表内的商品
                            new ProcParamJSON { FieldName = "IsPutawayOrPresell", Value1 = "1" },
                            new ProcParamJSON { FieldName = "IsOrderWhere", Value1 = "0" },
                            new ProcParamJSON { FieldName = "IsOnlyProductId", Value1 = "1" },
                            new ProcParamJSON { FieldName = "AffiliationId", Value1 = AffiliationId }
                        });
                        // Page arguments of 0 are passed and the rows are made distinct by Id, as
                        // on the other customer path.
                        proList = productDataBll.GetProductOrderPriceSKUSimple(ManufacturersId, QuarazoDataId, CustomerId, ProductSql, "", 0, 0).GroupBy(p=>p.Id).Select(g=>g.First()).ToList();
                        #endregion
                    }
                    #endregion
            }
            else
            {
                #region 厂家数据库              

                // Staff see every released product of the family, whether or not it is put away.
                proList = productDataBll.GetModelList(string.Format("AffiliationId='{0}' AND [Release]=1", EscapeSqlValue(AffiliationId)));
                if (!IsOwn)
                {
                    //权限ID
                    ppBll = new ProductPermissionBll(dbName);
                    // The products that GetPermissionProduct returns are then removed from the
                    // list.
                    List<Model.ProductData> permissionProductList = ppBll.GetPermissionProduct(ManufacturersId, QuarazoDataId, proList.ToList());
                    proList = proList.Where(p => !permissionProductList.Exists(t => t.Id == p.Id)).ToList();//权限内的商品过滤
                    if (isOpenVisible)
                    {
                        //进销存ID
                        pvBll = new ProductVisibleBll(dbName);
                        List<Model.ProductData> visProList = pvBll.GetVisibleProduct(ManufacturersId, QuarazoDataId, proList.ToList());
                        proList = proList.Where(t => visProList.Exists(p => t.Id == p.Id)).ToList();//进销存商品过滤
                    }

                }
                #endregion
            }    
            // The list can be empty but is never null, because each path ends with a LINQ ToList
            // or starts from an empty list.
            return proList;
        }

        /// <summary>
        /// 获取系列品
        /// </summary>
        /// <param name="ManufacturersId">厂家Id</param>
        /// <param name="QuarazoDataId">供应链所属厂家Id</param>
        /// <param name="AffiliationId">系列Id</param>
        /// <returns></returns>
        public List<Model.ProductData> GetAffiliationProductList1(Guid ManufacturersId, Guid QuarazoDataId, Guid CustomerId, string AffiliationId)
        {
            // Only AffiliationId is used: the family's put-away products are read from the supply
            // database behind _dal, whatever the manufacturer and customer arguments are.
            return GetModelList(" AffiliationId='" + EscapeSqlValue(AffiliationId) + "' AND IsPutaway=1");
        }

        /// <summary>
        /// 获取规格
        /// </summary>
        /// <param name="ManufacturersId">厂家Id</param>
        /// <param name="AffiliationId">商品系列</param>
        /// <param name="affiliationproList">系列商品</param>
        /// <returns></returns>
        public IList<BraveRel.Model.ProductSpecData> GetProductSpecDataList(Guid ManufacturersId, string AffiliationId, List<Model.ProductData> affiliationproList, bool isClient)
        {
            AccountBll accountBll = new AccountBll();
            string dbName = accountBll.GetDbName(ManufacturersId);
            // Only released spec rows of the family are read; the family id has its quotes doubled
            // before it goes into the SQL text.
            string strWhere = "[AffiliationId]='" + EscapeSqlValue(AffiliationId) + "' AND [Release]=1";
            bool isOpenDistribution = false;
            bool isOpenCustomSpec = Comm.ConfigHelper.IsOpenCustomSpec(ManufacturersId);
            if (isClient)
            {
                #region 获取可选规格
                if (!isOpenDistribution || !isOpenCustomSpec)
                {
                    // Customer views add IsCustom=0, which leaves out custom spec rows.
                    strWhere += " AND IsCustom=0 ";
                }
                #endregion
            }
            ProductSpecDataBll productSpecDataBll = new ProductSpecDataBll(dbName);
            // Only the id and order columns are read, ordered by name order and then value order,
            // which GetSpecNameList and the value grouping rely on.
            IList<BraveRel.Model.ProductSpecData> list = productSpecDataBll.GetListFromView(" ProductId,specNameId,NameOrderIndex,specValueId,ValueOrderIndex ", strWhere,"NameOrderIndex,ValueOrderIndex ASC");
            if (list != null && list.Count > 0)
            {
                // The left join followed by product != null works as an inner join: a spec row is
                // kept only when its ProductId is in affiliationproList, and a duplicate Id in
                // that list repeats the row.
                list = (from sp in list
                        join product in affiliationproList on sp.ProductId equals product.Id into emptyproduct
                        from product in emptyproduct.DefaultIfEmpty()
                        where product != null
                        select sp).ToList();
            }
            return list;
        }
        /// <summary>
        /// 规格项
        /// </summary>
        /// <param name="specList"></param>
        /// <returns></returns>
        public List<Spec> GetSpecNameList(IList<BraveRel.Model.ProductSpecData> specList, IList<BraveRel.Model.ProductSpecName> specNameList)
        {
            // Builds the list of spec names in first-seen order; a null name list is treated as
            // empty.
            List<Spec> SpecNameList = new List<Spec>();
            specNameList = specNameList ?? new List<BraveRel.Model.ProductSpecName>();
            Spec specItem = null;
            BraveRel.Model.ProductSpecName specName = null;
            // OrderBy is stable, so names with equal NameOrderIndex keep the order of the incoming
            // rows.
            specList.OrderBy(x=>x.NameOrderIndex).ToList().ForEach(spec =>
            {
                if (!SpecNameList.Exists(s => s.id == spec.SpecNameIdStr))
                {
                    specItem = new Spec();
                    specName = specNameList.Where(sn => sn.Id == spec.SpecNameId).FirstOrDefault();
                    // A name with no matching ProductSpecName row still gets an entry, filled from
                    // an empty ProductSpecName, so no spec name is left out.
                    specName = specName ?? new BraveRel.Model.ProductSpecName();
                    specItem.id = spec.SpecNameIdStr;
                    specItem.value = specName.Name;
                    specItem.isallowcustom = specName.IsAllowCustom;
                    SpecNameList.Add(specItem);
                }
            }
            );
           
            return SpecNameList;
        }

        /// <summary>
        /// 根据规格值查询商品ID
        /// </summary>
        /// <param name="specList">商品规格集合</param>
        /// <param name="isAgency"></param>
        /// <param name="whereBase">基础条件</param>
        /// <returns></returns>
        public string GetProductIdBySpec(List<BraveRel.Model.ProductSpecData> specList,bool isAgency,string whereBase)
        {
            // Returns the id of a product that has the given spec pairs, or an empty string when
            // the list is null, no row is found or an error occurs.
            string productId = string.Empty;//返回商品Id
            try
            {
                if (specList == null) { return productId; }
                System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
                // whereBase is placed first, so every spec condition below is joined to it with
                // AND.
                strWhere.Append(whereBase);//厂家Id条件
                if (specList.Count > 0)
                {
                    strWhere.Append(" AND (");
                }
                // The pairs are joined with OR inside one set of brackets. For example, (11,101)
                // and (12,201) add " AND (( specNameId='11' AND specValueId='101')  OR (
                // specNameId='12' AND specValueId='201')  )". An empty list leaves whereBase
                // alone.
                for (int j = 0; j < specList.Count; j++)
                {
                    strWhere.Append(string.Format("( specNameId='{0}' AND specValueId='{1}') ",
                            specList[j].SpecNameId, specList[j].SpecValueId));
                    if (j < specList.Count - 1)
                    {
                        strWhere.Append(" OR ");
                    }
                }
                if (specList.Count > 0)
                {
                    strWhere.Append(" )");
                }
                // The number of pairs is passed together with the OR condition.
                DataTable dt = _dal.GetSpecProductId(strWhere.ToString(), specList.Count,isAgency);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first row's ProductId is returned, even if several rows come back.
                    productId = dt.Rows[0]["ProductId"].ToString();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return productId;
        }

        /// <summary>
        /// Parses a selection string such as "11-101,12-201" into spec data items that carry only
        /// SpecNameId and SpecValueId. Empty segments are skipped, and SpeData must not be null,
        /// since Split is called on it directly.
        /// </summary>
        public List<BraveRel.Model.ProductSpecData> GetSepcList(string SpeData)
        {
            List<BraveRel.Model.ProductSpecData> specList = new List<BraveRel.Model.ProductSpecData>();
            string[] arrSpecData = SpeData.Split(',');
            for (int j = 0; j < arrSpecData.Length; j++)
            {
                if (arrSpecData[j] != "")
                {
                    // A segment without '-', such as "11", still produces an item; its SpecValueId
                    // is not set by this method.
                    string[] specModels = arrSpecData[j].Split('-');
                    if (specModels != null && specModels.Length > 0)
                    {
                        BraveRel.Model.ProductSpecData mp_model = new BraveRel.Model.ProductSpecData();
                        if (!string.IsNullOrEmpty(specModels[0].ToString()))
                        {
                            mp_model.SpecNameId = Transform.TransInt64(specModels[0].ToString());
                        }
                        if (specModels.Length > 1 && !string.IsNullOrEmpty(specModels[1].ToString()))
                        {
                            mp_model.SpecValueId = Transform.TransInt64(specModels[1].ToString());
                        }
                        specList.Add(mp_model);
                    }
                }
            }
            return specList;
        }

        /// <summary>
        /// 获取厂家游客等级
        /// </summary>
        /// <returns></returns>
        public long GetGuestLevelId(Guid manufacturersId)
        {
            // Returns 0 when the manufacturer has no database name, and the price methods read
            // that as having no guest level.
            long levelId = 0;
            string dbName = new AccountBll().GetDbName(manufacturersId);
            if (!string.IsNullOrEmpty(dbName))
            {
                SystemSettingBll systemSettingBll = new SystemSettingBll(dbName);
                // The guest level id is the manufacturer's "ProductLevelPrice" setting, converted
                // with Transform.TransInt64.
                levelId = Transform.TransInt64(systemSettingBll.GetModelByCode("ProductLevelPrice", manufacturersId));
            }
            return levelId;
        }

        /// <summary>
        /// 只保留Id字符串中的数字Id
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static string FilterIdStr(string ids)
        {
            // A null or empty input returns an empty string.
            if (string.IsNullOrEmpty(ids))
            {
                return string.Empty;
            }
            // Each entry is trimmed and kept only if long.TryParse accepts it. For example, " 5,
            // x,7,,-3" gives "5,7,-3"; an input without any numeric entry gives an empty string.
            return string.Join(",", ids.Split(',').Select(t => t.Trim()).Where(t =>
            {
                long value;
                return long.TryParse(t, out value);
            }));
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes so the value stays inside its quoted SQL literal. For example,
            // "O'Neil" becomes "O''Neil". Null and empty values are returned as they are.
            return string.IsNullOrEmpty(value) ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// DataTable转换成实体列表(含折扣信息)
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<Model.ProductData> DataTableToListForMultiLevel(DataTable dt)
        {
            // Maps list and view results. A core set of columns must be present, while the price,
            // stock, unit, commission, audit, presell and shop columns are read only when the
            // table has them.
            List<Model.ProductData> proList = new List<Model.ProductData>();
            // A null table or one without rows returns an empty list instead of throwing.
            if (dt == null || dt.Rows == null || dt.Rows.Count == 0)
            {
                return proList;
            }
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.ProductData productModel;
                for (int n = 0; n < rowsCount; n++)
                {
                    productModel = new Model.ProductData();

                    //把字符串表示形式long解析成对应的64位有符号long
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                        productModel.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if (dt.Rows[n]["ManufacturersId"].ToString() != "")
                    {
                        productModel.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }

                    // When the column is present, every row must hold a GUID in it, because
                    // Guid.Parse throws on the empty text a NULL produces.
                    if (dt.Columns.Contains("ProductCustomerId"))
                    {
                        productModel.ProductCustomerId = Guid.Parse(dt.Rows[n]["ProductCustomerId"].ToString());
                    }
                    // A missing or empty owner falls back to ManufacturersId, so ProductCustomerId
                    // is set whenever ManufacturersId is.
                    if (productModel.ProductCustomerId == Guid.Empty)
                    {
                        productModel.ProductCustomerId = productModel.ManufacturersId;
                    }
                    if (dt.Columns.Contains("ProductCustomerName"))
                    {
                        productModel.ProductCustomerName = dt.Rows[n]["ProductCustomerName"].ToString();
                    }

                    productModel.AffiliationId = dt.Rows[n]["AffiliationId"].ToString();
                    productModel.ProductCode = dt.Rows[n]["ProductCode"].ToString();
                    productModel.Barcode = dt.Rows[n]["Barcode"].ToString();
                    if (dt.Rows[n]["MarketPrice"].ToString() != "")
                    {
                        productModel.MarketPrice = decimal.Parse(dt.Rows[n]["MarketPrice"].ToString());
                    }
                    if (dt.Rows[n]["CostPrice"].ToString() != "")
                    {
                        productModel.CostPrice = decimal.Parse(dt.Rows[n]["CostPrice"].ToString());
                    }
                    if (dt.Rows[n]["IsPutaway"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsPutaway"].ToString() == "1") || (dt.Rows[n]["IsPutaway"].ToString().ToLower() == "true"))
                        {
                            productModel.IsPutaway = true;
                        }
                        else
                        {
                            productModel.IsPutaway = false;
                        }
                    }
                    productModel.Name = dt.Rows[n]["Name"].ToString();
                    productModel.ModelNum = dt.Rows[n]["ModelNum"].ToString();
                    if (dt.Rows[n]["CategoryId"].ToString() != "")
                    {
                        productModel.CategoryId = long.Parse(dt.Rows[n]["CategoryId"].ToString());
                    }
                    // Read only if present; ProductFiltration depends on this list, and without
                    // the column it keeps the model default.
                    if (dt.Columns.Contains("MultipleCategoryId"))
                    {
                        productModel.MultipleCategoryId = dt.Rows[n]["MultipleCategoryId"].ToString();
                    }
                    if (dt.Rows[n]["UnitId"].ToString() != "")
                    {
                        productModel.UnitId = long.Parse(dt.Rows[n]["UnitId"].ToString());
                    }
                    if (dt.Rows[n]["BrandId"].ToString() != "")
                    {
                        productModel.BrandId = long.Parse(dt.Rows[n]["BrandId"].ToString());
                    }
                    if (dt.Rows[n]["LabelId"].ToString() != "")
                    {
                        productModel.LabelId = long.Parse(dt.Rows[n]["LabelId"].ToString());
                    }

                    productModel.Keyword = dt.Rows[n]["Keyword"].ToString();
                    if (dt.Rows[n]["OrderIndex"].ToString() != "")
                    {
                        productModel.OrderIndex = int.Parse(dt.Rows[n]["OrderIndex"].ToString());
                    }
                    productModel.Description = dt.Rows[n]["Description"].ToString();
                    if (dt.Rows[n]["CreateTime"].ToString() != "")
                    {
                        productModel.CreateTime = DateTime.Parse(dt.Rows[n]["CreateTime"].ToString());
                    }
                    if (dt.Rows[n]["Release"].ToString() != "")
                    {
                        if ((dt.Rows[n]["Release"].ToString() == "1") || (dt.Rows[n]["Release"].ToString().ToLower() == "true"))
                        {
                            productModel.Release = true;
                        }
                        else
                        {
                            productModel.Release = false;
                        }
                    }
                    if (dt.Rows[n]["IsHomeShow"].ToString() != "")
                    {
                        if ((dt.Rows[n]["IsHomeShow"].ToString() == "1") || (dt.Rows[n]["IsHomeShow"].ToString().ToLower() == "true"))
                        {
                            productModel.IsHomeShow = true;
                        }
                        else
                        {
                            productModel.IsHomeShow = false;
                        }
                    }
                    if (dt.Rows[n]["HomeOrderIndex"].ToString() != "")
                    {
                        productModel.HomeOrderIndex = int.Parse(dt.Rows[n]["HomeOrderIndex"].ToString());
                    }
                    productModel.ImgName = dt.Rows[n]["ImgName"].ToString();

                    // InventoryCount, StockQty, the name columns and the spec columns are read
                    // without a presence check, so every result set sent here must include them.
                    if (dt.Rows[n]["InventoryCount"].ToString() != "")
                    {
                        productModel.InventoryCount = decimal.Parse(dt.Rows[n]["InventoryCount"].ToString());
                    }
                    if (dt.Columns["InventoryContent"] != null)
                    {
                        productModel.InventoryContent = dt.Rows[n]["InventoryContent"].ToString();
                    }
                    if (dt.Rows[n]["StockQty"].ToString() != "")
                    {
                        productModel.StockQty = decimal.Parse(dt.Rows[n]["StockQty"].ToString());
                    }
                    if (dt.Columns["StockContent"] != null)
                    {
                        productModel.StockContent = dt.Rows[n]["StockContent"].ToString();
                    }

                    productModel.CategoryName = dt.Rows[n]["CategoryName"].ToString();
                    productModel.BrandName = dt.Rows[n]["BrandName"].ToString();
                    productModel.ProductLabel = dt.Rows[n]["LabelName"].ToString();
                    productModel.UnitName = dt.Rows[n]["UnitName"].ToString();

                    if (dt.Rows[n]["SpecCount"].ToString() != "")
                    {
                        productModel.SpecCount = decimal.Parse(dt.Rows[n]["SpecCount"].ToString());
                    }
                    if (dt.Rows[n]["SpecsName"].ToString() != "")
                    {
                        productModel.SpecsName = dt.Rows[n]["SpecsName"].ToString();
                    }



                    if (dt.Columns["PromotionName"] != null)
                    {
                        productModel.PromotionName = dt.Rows[n]["PromotionName"].ToString();
                    }
                    if (dt.Columns["OrderPrice"] != null)
                    {
                        // Optional numeric columns go through the Transform conversion helpers
                        // instead of Parse, so they have no empty-string guard.
                        productModel.OrderPrice = Transform.TransDecimal(dt.Rows[n]["OrderPrice"].ToString(), 0);
                    }
                    if (dt.Columns["OldOrderPrice"] != null)
                    {
                        productModel.OldOrderPrice = Transform.TransDecimal(dt.Rows[n]["OldOrderPrice"].ToString(), 0);
                    }
                    if (dt.Columns["NewOrderPrice"] != null)
                    {
                        productModel.NewOrderPrice = Transform.TransDecimal(dt.Rows[n]["NewOrderPrice"].ToString(), 0);

                    }

                    if (dt.Columns["MinOrderCount"] != null)
                    {
                        productModel.MinOrderCount = Transform.TransDecimal(dt.Rows[n]["MinOrderCount"].ToString(), 0);
                    }
                    if (dt.Columns["MaxOrderCount"] != null)
                    {
                        productModel.MaxOrderCount = Transform.TransDecimal(dt.Rows[n]["MaxOrderCount"].ToString(), 0);
                    }

                    if (dt.Columns["IsOrder"] != null)
                    {
                        productModel.IsOrder = Transform.TransBool(dt.Rows[n]["IsOrder"].ToString());
                    }
                    if (dt.Columns["IsAllowPriceName"] != null)
                    {
                        productModel.IsAllowPriceName = Transform.TransBool(dt.Rows[n]["IsAllowPriceName"].ToString());
                    }
                    if (dt.Columns["IsUnit"] != null)
                    {
                        productModel.IsUnit = Transform.TransBool(dt.Rows[n]["IsUnit"].ToString());
                    }
                    if (dt.Columns["LoadingFee"] != null)
                    {
                        productModel.LoadingFee = Transform.TransDecimal(dt.Rows[n]["LoadingFee"].ToString(), 0);
                    }
                    if (dt.Columns["IsUnit1"] != null)
                    {
                        productModel.IsUnit1 = Transform.TransBool(dt.Rows[n]["IsUnit1"].ToString());
                    }
                    if (dt.Columns["Unit1Id"] != null)
                    {
                        productModel.Unit1Id = Transform.TransInt64(dt.Rows[n]["Unit1Id"].ToString(), 0);
                    }
                    if (dt.Columns["Unit1Name"] != null)
                    {
                        productModel.Unit1Name = dt.Rows[n]["Unit1Name"].ToString();
                    }
                    if (dt.Columns["Conversion1"] != null)
                    {
                        productModel.Conversion1 = Transform.TransDecimal(dt.Rows[n]["Conversion1"].ToString(), 0);
                    }
                    if (dt.Columns["LoadingFee1"] != null)
                    {
                        productModel.LoadingFee1 = Transform.TransDecimal(dt.Rows[n]["LoadingFee1"].ToString(), 0);
                    }
                    if (dt.Columns["IsUnit2"] != null)
                    {
                        productModel.IsUnit2 = Transform.TransBool(dt.Rows[n]["IsUnit2"].ToString());
                    }
                    if (dt.Columns["Unit2Id"] != null)
                    {
                        productModel.Unit2Id = Transform.TransInt64(dt.Rows[n]["Unit2Id"].ToString(), 0);
                    }
                    if (dt.Columns["Unit2Name"] != null)
                    {
                        productModel.Unit2Name = dt.Rows[n]["Unit2Name"].ToString();
                    }
                    if (dt.Columns["Conversion2"] != null)
                    {
                        productModel.Conversion2 = Transform.TransDecimal(dt.Rows[n]["Conversion2"].ToString(), 0);
                    }
                    if (dt.Columns["LoadingFee2"] != null)
                    {
                        productModel.LoadingFee2 = Transform.TransDecimal(dt.Rows[n]["LoadingFee2"].ToString(), 0);
                    }
                    // Commission and income columns need both the column and a non-empty value;
                    // otherwise the model default stays.
                    if (dt.Columns.Contains("CommissionType"))
                    {
                        if (dt.Rows[n]["CommissionType"].ToString() != "")
                        {
                            productModel.CommissionType = int.Parse(dt.Rows[n]["CommissionType"].ToString());
                        }

                    }
                    if (dt.Columns.Contains("ProductCommissionType"))
                    {
                        if (dt.Rows[n]["ProductCommissionType"].ToString() != "")
                        {
                            productModel.ProductCommissionType = int.Parse(dt.Rows[n]["ProductCommissionType"].ToString());
                        }

                    }
                    if (dt.Columns.Contains("ProductCommissionType2"))
                    {
                        if (dt.Rows[n]["ProductCommissionType2"].ToString() != "")
                        {
                            productModel.ProductCommissionType2 = int.Parse(dt.Rows[n]["ProductCommissionType2"].ToString());
                        }

                    }
                    if (dt.Columns.Contains("ProductIncome"))
                    {
                        if (dt.Rows[n]["ProductIncome"].ToString() != "")
                        {
                            productModel.ProductIncome = decimal.Parse(dt.Rows[n]["ProductIncome"].ToString());
                        }

                    }
                    if (dt.Columns.Contains("ProductIncome2"))
                    {
                        if (dt.Rows[n]["ProductIncome2"].ToString() != "")
                        {
                            productModel.ProductIncome2 = decimal.Parse(dt.Rows[n]["ProductIncome2"].ToString());
                        }

                    }
                    if (dt.Columns.Contains("ProductThrift"))
                    {
                        if (dt.Rows[n]["ProductThrift"].ToString() != "")
                        {
                            productModel.ProductThrift = decimal.Parse(dt.Rows[n]["ProductThrift"].ToString());
                        }

                    }
                    if (dt.Columns.Contains("ProductThrift2"))
                    {
                        if (dt.Rows[n]["ProductThrift2"].ToString() != "")
                        {
                            productModel.ProductThrift2 = decimal.Parse(dt.Rows[n]["ProductThrift2"].ToString());
                        }

                    }
                    if (dt.Columns.Contains("ProductSalesCount"))
                    {
                        if (dt.Rows[n]["ProductSalesCount"].ToString() != "")
                        {
                            productModel.ProductSalesCount = decimal.Parse(dt.Rows[n]["ProductSalesCount"].ToString());
                        }

                    }
                    // Unlike DataTableToList, these optional flags have no empty check, so a NULL
                    // gives false instead of keeping the model default.
                    if (dt.Columns.Contains("IsSurpassSale"))
                    {
                        if ((dt.Rows[n]["IsSurpassSale"].ToString() == "1") || (dt.Rows[n]["IsSurpassSale"].ToString().ToLower() == "true"))
                        {
                            productModel.IsSurpassSale = true;
                        }
                        else
                        {
                            productModel.IsSurpassSale = false;
                        }
                    }
                    if (dt.Columns.Contains("IsAutoSoldout"))
                    {
                        if ((dt.Rows[n]["IsAutoSoldout"].ToString() == "1") || (dt.Rows[n]["IsAutoSoldout"].ToString().ToLower() == "true"))
                        {
                            productModel.IsAutoSoldout = true;
                        }
                        else
                        {
                            productModel.IsAutoSoldout = false;
                        }
                    }
                    if (dt.Columns.Contains("IsMatch"))
                    {
                        if ((dt.Rows[n]["IsMatch"].ToString() == "1") || (dt.Rows[n]["IsMatch"].ToString().ToLower() == "true"))
                        {
                            productModel.IsMatch = true;
                        }
                        else
                        {
                            productModel.IsMatch = false;
                        }
                    }
                    if (dt.Columns.Contains("AuditState"))
                    {
                        productModel.AuditState = Transform.TransInt32(dt.Rows[n]["AuditState"].ToString(), 0);
                    }
                    if (dt.Columns.Contains("Auditor"))
                    {
                        productModel.Auditor = dt.Rows[n]["Auditor"].ToString();
                    }
                    if (dt.Columns.Contains("AuditTime"))
                    {
                        // AuditTime is converted with SqlDateTime.MinValue passed as the second
                        // argument.
                        productModel.AuditTime = Transform.TransDateTime(dt.Rows[n]["AuditTime"].ToString(), System.Data.SqlTypes.SqlDateTime.MinValue.Value);
                    }
                    if (dt.Columns.Contains("AuditRemark"))
                    {
                        productModel.AuditRemark = dt.Rows[n]["AuditRemark"].ToString();
                    }
                    if (dt.Columns["PresellId"] != null)
                    {
                        productModel.PresellId = Transform.TransInt64(dt.Rows[n]["PresellId"].ToString());
                    }
                    if (dt.Columns["IsSalesPresell"] != null)
                    {
                        if ((dt.Rows[n]["IsSalesPresell"].ToString() == "1") || (dt.Rows[n]["IsSalesPresell"].ToString().ToLower() == "true"))
                        {
                            productModel.IsSalesPresell = true;
                        }
                        else
                        {
                            productModel.IsSalesPresell = false;
                        }
                    }
                    if (dt.Columns["IsAcross"] != null)
                    {
                        if ((dt.Rows[n]["IsAcross"].ToString() == "1") || (dt.Rows[n]["IsAcross"].ToString().ToLower() == "true"))
                        {
                            productModel.IsAcross = true;
                        }
                        else
                        {
                            productModel.IsAcross = false;
                        }
                    }

                    // The presell columns below are read only when the result set includes them.
                    if (dt.Columns.Contains("PresellStartTime"))
                    {
                        productModel.PresellStartTime = Transform.TransDateTime(dt.Rows[n]["PresellStartTime"].ToString());
                    }
                    if (dt.Columns["PresellEndTime"] != null)
                    {
                        productModel.PresellEndTime = Transform.TransDateTime(dt.Rows[n]["PresellEndTime"].ToString());
                    }
                    if (dt.Columns["PresellPrice"] != null)
                    {
                        productModel.PresellPrice = Transform.TransDecimal(dt.Rows[n]["PresellPrice"].ToString());
                    }
                    if (dt.Columns["PresellUnitName"] != null)
                    {
                        productModel.PresellUnitName = dt.Rows[n]["PresellUnitName"].ToString();
                    }
                    if (dt.Columns["PresellUnitId"] != null)
                    {
                        productModel.PresellUnitId = Transform.TransInt64(dt.Rows[n]["PresellUnitId"].ToString());
                    }
                    if (dt.Columns["PresellVirtualQty"] != null)
                    {
                        productModel.PresellVirtualQty = Transform.TransDecimal(dt.Rows[n]["PresellVirtualQty"].ToString());
                    }
                    if (dt.Columns["TotalNumber"] != null)
                    {
                        productModel.TotalNumber = Transform.TransDecimal(dt.Rows[n]["TotalNumber"].ToString());
                    }
                    if (dt.Columns["PresellState"] != null)
                    {
                        productModel.PresellState = Transform.TransInt32(dt.Rows[n]["PresellState"].ToString());
                    }
                    if (dt.Columns.Contains("PresellType"))
                    {
                        productModel.PresellType = Transform.TransInt32(dt.Rows[n]["PresellType"].ToString());
                    }
                    if (dt.Columns.Contains("PresellTitle"))
                    {
                        productModel.PresellTitle = dt.Rows[n]["PresellTitle"].ToString();
                    }
                    if (dt.Columns.Contains("SupplierName"))
                    {
                        productModel.SupplierName = (dt.Rows[n]["SupplierName"].ToString());
                    }
                    if (dt.Columns.Contains("SupplierStockQty"))
                    {
                        productModel.SupplierStockQty = Transform.TransDecimal(dt.Rows[n]["SupplierStockQty"].ToString(), 0);
                    }
                    if (dt.Columns.Contains("IsSupplierOwn"))
                    {
                        productModel.IsSupplierOwn = Transform.TransBool(dt.Rows[n]["IsSupplierOwn"].ToString(), false);
                    }
                    if (dt.Columns.Contains("ProductOrderCountSum"))
                    {
                        productModel.ProductOrderCountSum = Transform.TransDecimal(dt.Rows[n]["ProductOrderCountSum"].ToString(), 0);
                    }

                    if (dt.Columns.Contains("CustomType"))
                    {
                        productModel.CustomType = Transform.TransInt32(dt.Rows[n]["CustomType"].ToString(), 0);
                    }
                    if (dt.Columns.Contains("SPUCustomType"))
                    {
                        productModel.SPUCustomType = Transform.TransInt32(dt.Rows[n]["SPUCustomType"].ToString(), 0);                       
                    }
                    if (dt.Columns.Contains("IsDistribution"))
                    {
                        productModel.IsDistribution = Transform.TransInt32(dt.Rows[n]["IsDistribution"].ToString(), 0);
                    }
                    if (dt.Columns.Contains("IsSpot"))
                    {
                        productModel.IsSpot = Transform.TransBool(dt.Rows[n]["IsSpot"].ToString());
                    }
                    if (dt.Columns.Contains("ProDisState"))
                    {
                        productModel.ProDisState = Transform.TransInt32(dt.Rows[n]["ProDisState"].ToString());
                    }
                    if (dt.Columns.Contains("ShopId"))
                    {
                        productModel.ShopId = Transform.TransInt64(dt.Rows[n]["ShopId"].ToString());
                    }
                    if (dt.Columns.Contains("ShopName"))
                    {
                        productModel.ShopName = dt.Rows[n]["ShopName"].ToString();
                    }
                    if (dt.Columns.Contains("IsCollaborate"))
                    {
                        productModel.IsCollaborate = Transform.TransBool(dt.Rows[n]["IsCollaborate"].ToString());
                    }
                    if (dt.Columns.Contains("IsShowPrice"))
                    {
                        productModel.IsShowPrice = Transform.TransBool(dt.Rows[n]["IsShowPrice"].ToString());
                    }
                    // Each row produces one model, in the table's row order.
                    proList.Add(productModel);
                }
            }

            return proList;
        }
        #endregion  ExtensionMethod

        #region SCtrlPlug
        /// <summary>
        /// Passes the level-price rows to the DAL as a single batch.
        /// </summary>
        public bool BathAdd(List<Model.Product_level_mid> list)
        {
            return _dal.BathAdd(list);
        }

        #endregion SCtrlPlug
    }
}
