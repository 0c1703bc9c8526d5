/*
 * Builds product list queries for SKU and SPU views and turns the rows that productDal returns
 * into product models or export rows. The main search method collects optional filters and sort
 * keys into two ProcParamJSON lists and serializes them with SQLHelper. Whether a customer record
 * is found for the given id decides which of two paged list methods receives them. Most other
 * methods pass their arguments straight to productDal and convert the resulting DataTable with
 * DataTableToListForMultiLevel. They share the inherited productDal and _dbName, and one of them
 * also replaces the productLevelMidBll field on each call that asks for allowed price names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    public partial class ProductDataBll : ProductData
    {
        /// <summary>
        /// Each non-empty argument becomes one named filter entry, and orderby plus createTimeOrder
        /// become sort entries. If anything throws, including a null isPack or a date string that
        /// Convert.ToDateTime cannot parse, the exception goes to ExceptionHandler and the method
        /// returns null instead of a list.
        /// </summary>
        public List<Model.ProductData> GetProductPageSupplierBaseListSKUSPU(string ManufacturersId, 
                                                                  string content, 
                                                                  string orderby, 
                                                                  int pagesize, 
                                                                  int pageindex, 
                                                                  string CategoryId, 
                                                                  String LabelId, 
                                                                  String BrandId, 
                                                                  int isPutaway, 
                                                                  int isCustomerProduct, 
                                                                  string startDate, 
                                                                  string endDate, 
                                                                  int createTimeOrder, 
                                                                  string isPack, 
                                                                  string productIdStr, 
                                                                  out int RecoudCount)
        {
            // Assigned first so the out value is 0 whenever an exception occurs before either list
            // method runs.
            RecoudCount = 0;
            // Stays null on any caught exception, so callers must handle a null result as well as
            // an empty list.
            List<Model.ProductData> pl = null;
            try
            {
                CustomerDataBll customerDataBll = new CustomerDataBll(_dbName);
                List<ProcParamJSON> paramListProduct = new List<ProcParamJSON>();
                List<ProcParamJSON> paramListProductOrderName = new List<ProcParamJSON>();
                //判断是打包组件还是非打包组件
                bool IsOperateSPU = isPack.ToLower() != "true";

                // A null result selects the fallback path in the branches below: no
                // customer-specific filters, IsPermission and IsVisible forced to 0, and the
                // single-list query.
                Model.CustomerData myCustomerData = customerDataBll.GetModel(Transform.TransGuid(ManufacturersId));

                // The two branches pass a different id to the same P_16 check: the found
                // customer's ManufacturersId, or the id parsed from the input string.
                if (myCustomerData != null)
                {
                    //检查是否排除了分享产品给上级代理
                    new AccountBll().NonStandardCheckPower(myCustomerData.ManufacturersId, (long)StaticParameters.NonStandardPower.P_16);
                }
                else
                {
                    //检查是否排除了分享产品给上级代理
                    new AccountBll().NonStandardCheckPower(Transform.TransGuid(ManufacturersId), (long)StaticParameters.NonStandardPower.P_16);
                }

                // Added unconditionally, so every query from this method carries Release = 1
                // whatever other filters apply.
                paramListProduct.Add(new ProcParamJSON { FieldName = "Release", Value1 = "1" });

                if (!string.IsNullOrEmpty(content))
                {
                    // '[', '_' and '%' have special meaning in a SQL LIKE pattern. Only content
                    // containing one of them goes through Utility.likeselectContent before it
                    // becomes SearchContent.
                    if (content.Contains('[') || content.Contains('_') || content.Contains('%'))
                    {
                        content = Utility.likeselectContent(content);
                    }

                    paramListProduct.Add(new ProcParamJSON { FieldName = "SearchContent", Value1 = content });
                }
                if (!string.IsNullOrEmpty(productIdStr))
                {
                    // The id string goes to the InProductId filter unchanged, with no trimming or
                    // format check.
                    paramListProduct.Add(new ProcParamJSON { FieldName = "InProductId", Value1 = productIdStr });
                }
                
                // When both dates are given, BeginTime is the start value as given. EndTime is
                // moved to the last second of the end day: an end date with no time part becomes
                // 23:59:59 of that day. An end value of 10:00 becomes 09:59:59 of the following
                // day.
                if (!string.IsNullOrEmpty(endDate) && !string.IsNullOrEmpty(startDate))
                {
                    paramListProduct.Add(new ProcParamJSON { FieldName = "BeginTime", Value1 = Convert.ToDateTime(startDate).ToString("yyyy-MM-dd HH:mm:ss") });
                    paramListProduct.Add(new ProcParamJSON { FieldName = "EndTime", Value1 = Convert.ToDateTime(endDate).AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss") });
                }
                else if (!string.IsNullOrEmpty(startDate))
                {
                    // With only a start date the range stays open at the end.
                    paramListProduct.Add(new ProcParamJSON { FieldName = "BeginTime", Value1 = Convert.ToDateTime(startDate).ToString("yyyy-MM-dd HH:mm:ss") });
                }
                else if (!string.IsNullOrEmpty(endDate))
                {
                    // With only an end date the range stays open at the start, using the same
                    // one-day-minus-one-second extension.
                    paramListProduct.Add(new ProcParamJSON { FieldName = "EndTime", Value1 = Convert.ToDateTime(endDate).AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss") });
                }

                // Only 0 and 1 add an IsPutaway filter. Any other value, such as -1, returns
                // listed and unlisted products alike.
                if (isPutaway == 0 || isPutaway == 1)
                {
                    paramListProduct.Add(new ProcParamJSON { FieldName = "IsPutaway", Value1 = isPutaway.ToString() });
                }

                if (myCustomerData != null)
                {
                    // 0 filters on the customer's own Id and 1 on its ManufacturersId. Any other
                    // value, or a missing customer record, adds no ProductCustomerId filter.
                    if (isCustomerProduct == 0) //查自己的产品
                    {
                        paramListProduct.Add(new ProcParamJSON { FieldName = "ProductCustomerId", Value1 = myCustomerData.Id.ToString() });
                    }
                    else if (isCustomerProduct == 1) //查供应产品(自己的产品也要查出来)
                    {
                        paramListProduct.Add(new ProcParamJSON { FieldName = "ProductCustomerId", Value1 = myCustomerData.ManufacturersId.ToString() });
                    }
                }


                //供应链可见
                // 此处代表要检测是否是供应链可见，有权限则传1，无权限不传
                if (myCustomerData != null && new AccountBll().NonStandardCheckPower(myCustomerData.ManufacturersId, (long)StaticParameters.PrivilegeSetModule.P_S_C_ProSupplyChainVisible))
                {
                    // Added only when the customer exists and the power check returns true;
                    // otherwise no IsVisible entry is sent here. The fallback path adds IsVisible
                    // = 0 explicitly further down.
                    paramListProduct.Add(new ProcParamJSON { FieldName = "IsVisible", Value1 = "1" });
                }

                if (!string.IsNullOrEmpty(LabelId))
                {
                    // Trim runs only after the null check. A whitespace-only value therefore
                    // becomes an empty string but is still added as a filter; the same holds for
                    // BrandId and CategoryId.
                    LabelId = LabelId.Trim();
                    paramListProduct.Add(new ProcParamJSON { FieldName = "LabelId", Value1 = LabelId.ToString() });
                }

                if (!string.IsNullOrEmpty(BrandId))
                {
                    BrandId = BrandId.Trim();
                    paramListProduct.Add(new ProcParamJSON { FieldName = "BrandId", Value1 = BrandId.ToString() });
                }

                if (!string.IsNullOrEmpty(CategoryId))
                {
                    CategoryId = CategoryId.Trim();
                    paramListProduct.Add(new ProcParamJSON { FieldName = "ProCategoryIds", Value1 = CategoryId });
                }

                // The AffiliationId sort applies only in SPU mode, that is when isPack is not
                // "true" in any letter case. Example: orderby "AffiliationId" with createTimeOrder
                // neither Asc nor Desc gives AffiliationId asc, OrderIndex desc, CreateTime desc.
                // With Asc it gives AffiliationId asc, CreateTime asc, OrderIndex desc.
                if (IsOperateSPU && orderby == "AffiliationId")
                {
                    paramListProductOrderName.Add(new ProcParamJSON { FieldName = "AffiliationId", Value1 = "asc" });

                    // The inner check keeps OrderIndex and CreateTime from being added twice when
                    // the create-time block below also adds them.
                    if (createTimeOrder != (int)Constant.OrderIndexType.Asc && createTimeOrder != (int)Constant.OrderIndexType.Desc)
                    {
                        paramListProductOrderName.Add(new ProcParamJSON { FieldName = "OrderIndex", Value1 = "desc" });
                        paramListProductOrderName.Add(new ProcParamJSON { FieldName = "CreateTime", Value1 = "desc" });
                    }
                }

                // These entries are appended after any AffiliationId entry, so AffiliationId stays
                // the primary key. If orderby is anything else and createTimeOrder is neither Asc
                // nor Desc, the sort list stays empty.
                if (createTimeOrder == (int)Constant.OrderIndexType.Asc)
                {
                    paramListProductOrderName.Add(new ProcParamJSON { FieldName = "CreateTime", Value1 = "asc" });
                    paramListProductOrderName.Add(new ProcParamJSON { FieldName = "OrderIndex", Value1 = "desc" });
                }
                else if (createTimeOrder == (int)Constant.OrderIndexType.Desc)
                {
                    paramListProductOrderName.Add(new ProcParamJSON { FieldName = "CreateTime", Value1 = "desc" });
                    paramListProductOrderName.Add(new ProcParamJSON { FieldName = "OrderIndex", Value1 = "desc" });
                }

                // The found-customer path queries the multi-level list with the customer's
                // ManufacturersId and Id. The fallback passes the parsed input id as both ids.
                // Both paths pass Guid.Empty as CustomerId and true as IsSupply, and both run the
                // sort list through ProcParamJsonOrderIndex before serializing it.
                if (myCustomerData != null)
                {
                    paramListProduct.Add(new ProcParamJSON { FieldName = "IsPermission", Value1 = "1" });
                    pl = GetProductInfoMultiList_SKUSPU(myCustomerData.ManufacturersId, myCustomerData.Id, Guid.Empty, true, IsOperateSPU,
                        SQLHelper.ProcParamJsonToStr(paramListProduct),
                        SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(paramListProductOrderName)), pageindex,
                        pagesize, out RecoudCount);
                }
                else
                {
                    // IsVisible = 0 is sent explicitly here, whereas the found-customer path sends
                    // either 1 or no IsVisible entry at all.
                    paramListProduct.Add(new ProcParamJSON { FieldName = "IsPermission", Value1 = "0" });
                    paramListProduct.Add(new ProcParamJSON { FieldName = "IsVisible", Value1 = "0" });
                    pl = GetProductInfoList_SKUSPU(Transform.TransGuid(ManufacturersId), Transform.TransGuid(ManufacturersId), Guid.Empty, true, IsOperateSPU,
                        SQLHelper.ProcParamJsonToStr(paramListProduct),
                        SQLHelper.ProcParamJsonToStr(SQLHelper.ProcParamJsonOrderIndex(paramListProductOrderName)), pageindex,
                        pagesize, out RecoudCount);
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown. Execution reaches the return with pl still null,
                // or with whatever the list call had set before failing.
                ExceptionHandler.HandleException(ex);
            }
            return pl;
        }

        /// <summary>
        /// 报货单用列表
        /// </summary>
        /// <returns></returns>
        public List<Model.ProductData> GetProductInfoList_SKUSPU(
            Guid ManufacturersId,
            Guid QuarazoDataId,
            Guid CustomerId,
            bool IsSupply,
            bool IsShowSKU,
            string ProWhereJson,
            string PorOrderByJson,
            int PageIndex,
            int PageSize,
            out int Counts)
        {
            // The table is mapped with DataTableToListForMultiLevel and false, the same flag most
            // methods here pass; GetListFromViewForAgency is the one that passes true.
            DataTable dtProductList = productDal.GetProductInfoList_SKUSPU(ManufacturersId, QuarazoDataId, CustomerId, IsSupply, IsShowSKU, ProWhereJson, PorOrderByJson, PageIndex, PageSize, out Counts);
            return DataTableToListForMultiLevel(dtProductList, false); //包括SKU和SPU
        }
        
        /// <summary>
        /// 多型号产品列表
        /// </summary>
        /// <returns></returns>
        public List<Model.ProductData> GetProductInfoMultiList_SKUSPU(
            Guid ManufacturersId,
            Guid QuarazoDataId,
            Guid CustomerId,
            bool IsSupply,
            bool IsShowSKU,
            string ProWhereJson,
            string PorOrderByJson,
            int PageIndex,
            int PageSize,
            out int Counts)
        {
            // Same argument order and conversion as GetProductInfoList_SKUSPU, but it reads the
            // multi-level query; the main search method routes here only when a customer record
            // was found.
            DataTable dtProductList = productDal.GetProductInfoMultiList_SKUSPU(ManufacturersId, QuarazoDataId, CustomerId, IsSupply, IsShowSKU, ProWhereJson, PorOrderByJson, PageIndex, PageSize, out Counts);
            return DataTableToListForMultiLevel(dtProductList, false); //包括SKU和SPU
        }
        
        #region 订单新建时加载产品,加载SPUSKU与ExceptPriceTemp.
        /// <summary>
        ///  报货单多级分销模式 订单新建时加载产品列表
        /// </summary>
        /// <returns></returns>
        public IList<Model.ProductData> GetProductOrderPriceSKUSimple(
            Guid manufacturersId,
            Guid quarazoDataId,
            Guid customerId,
            string proWhereJson,
            string orderByFld,
            int pageIndex,
            int pageSize)
        {
            // Unlike its neighbours, this maps rows with the generic
            // DataTableHelper.DataTableToList and reports no total count, so callers cannot page
            // by a record count.
            return DataTableHelper.DataTableToList<Model.ProductData>(productDal.GetProductOrderPriceSKUSimple(manufacturersId, quarazoDataId, customerId, proWhereJson, orderByFld, pageIndex, pageSize));
        }
        #endregion

        /// <summary>
        /// 直播用商品选择窗口
        /// </summary>
        /// <returns></returns>
        public IList<Model.ProductData> GetLiveSelectProductInfo(
            Guid manufacturersId, 
            Guid quarazoDataId, 
            string wheres, 
            bool isShowShield, 
            bool isPermission, 
            string orderBy, 
            int pageSize, 
            int pageIndex, 
            out int Counts)
        {
            // A pass-through. The where and order strings go to productDal as given, and the page
            // size comes before the page index in this call.
            DataTable dtProductList = productDal.GetLiveSelectProductInfo(manufacturersId, quarazoDataId, wheres, isShowShield, isPermission, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToListForMultiLevel(dtProductList, false); //包括SKU和SPU
        }
        /// <summary>
        /// 分流直播用商品选择窗口
        /// </summary>
        /// <returns></returns>
        public IList<Model.ProductData> GetDiversionLiveSelectProductInfo(
            Guid manufacturersId, 
            Guid quarazoDataId, 
            int showShieldAgencyLevel, 
            string showShieldQuarazoDataIds, 
            string wheres, 
            bool isShowShield, 
            bool isPermission, 
            string orderBy, 
            int pageSize, 
            int pageIndex, 
            out int Counts)
        {
            // Differs from GetLiveSelectProductInfo only in also passing the shield agency level
            // and the list of shielded ids to productDal.
            DataTable dtProductList = productDal.GetDiversionLiveSelectProductInfo(manufacturersId, quarazoDataId, showShieldAgencyLevel, showShieldQuarazoDataIds, wheres, isShowShield, isPermission, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToListForMultiLevel(dtProductList, false); //包括SKU和SPU
        }
        /// <summary>
        /// 直播用商品选择窗口
        /// </summary>
        /// <returns></returns>
        public IList<Model.ProductData> GetLiveSelectMulProductInfo(
            Guid manufacturersId, 
            Guid quarazoDataId, 
            string wheres, 
            bool isShowShield, 
            bool isPermission, 
            string orderBy, 
            int pageSize, 
            int pageIndex, 
            out int Counts)
        {
            // Same parameters and conversion as GetLiveSelectProductInfo, but reads the
            // multi-model query.
            DataTable dtProductList = productDal.GetLiveSelectMulProductInfo(manufacturersId, quarazoDataId, wheres, isShowShield, isPermission, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToListForMultiLevel(dtProductList, false); //包括SKU和SPU
        }
        
        #region 报货单 产品用proc查询语句

        /// <summary>
        /// 报货单产品用proc查询语句
        /// </summary>
        /// <returns></returns>
        public List<Model.ProductData> GetProcProductInfo(
            Guid quarazoDataId,
            Guid customerId,
            bool isOrderWhere,
            string searchContent,
            bool isCategorySearch,
            string multproCategoryIds,
            string proCategoryIds,
            string proAndCategoryIds,
            Guid roomId,
            string wheres,
            string orderBy,
            int pageSize,
            int pageIndex,
            out int Counts)
        {
            // All search, category and room parameters go to productDal unchanged; this method
            // only converts the resulting table.
            DataTable dtProductList = productDal.GetProcProductInfo(quarazoDataId, customerId, isOrderWhere, searchContent, isCategorySearch, multproCategoryIds, proCategoryIds, proAndCategoryIds, roomId, wheres, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToListForMultiLevel(dtProductList, false);  //包括SKU和SPU, 不过滤数量
        }
        
        /// <summary>
        /// 报货单产品用proc查询语句多直销模式
        /// </summary>
        /// <returns></returns>
        public List<Model.ProductData> GetProcMultiLevelProductInfo(
            Guid manufacturersId,
            Guid quarazoDataId,
            Guid customerId,
            bool isOrderWhere,
            string searchContent,
            bool isCategorySearch,
            string multproCategoryIds,
            string proCategoryIds,
            string proAndCategoryIds,
            Guid roomId,
            string wheres,
            string orderBy,
            int pageSize,
            int pageIndex,
            out int Counts)
        {
            // Identical to GetProcProductInfo except that a manufacturersId is passed ahead of the
            // other arguments.
            DataTable dtProductList = productDal.GetProcMultiLevelProductInfo(manufacturersId, quarazoDataId, customerId, isOrderWhere, searchContent, isCategorySearch, multproCategoryIds, proCategoryIds, proAndCategoryIds, roomId, wheres, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToListForMultiLevel(dtProductList,false);  //包括SKU和SPU, 不过滤数量
        }
        
        #endregion
        
        /// <summary>
        /// 根据SPU产品Id批量获取产品列表
        /// </summary>
        /// <returns></returns>
        public List<ProductListExcel> GetListByProductIds(Guid manufacturersId, Guid quarazoDataId, bool isAgency, string productIds)
        {
            // One export row is produced for each converted product. Each row costs two extra
            // lookups, GetSpecCount and GetSpec, so larger id lists mean more calls.
            List<ProductListExcel> list = new List<ProductListExcel>();
            DataTable dt = productDal.GetListByProductIds(manufacturersId, quarazoDataId, isAgency, productIds);
            DataTableToListForMultiLevel(dt, false).ForEach(p =>
            {
                ProductListExcel temp = new ProductListExcel();
                temp.ProductId = p.Id;
                temp.ProductCode = p.ProductCode;
                // The count is looked up by AffiliationId, so products sharing an affiliation
                // share one count. A name "A" with a count of 3 becomes "A（3种规格）", while a count
                // of 0 or 1 leaves the name unchanged.
                int count = GetSpecCount(p.AffiliationId); //多型号规格数量
                if (count > 1)
                {
                    temp.ProductName = string.Format("{0}（{1}种规格）", p.Name, count);
                }
                else
                {
                    temp.ProductName = p.Name;
                }
                // The spec is looked up by the product's own Id, not by its AffiliationId.
                temp.ProductSpec = GetSpec(p.Id); //显示产品规格
                temp.ModelNum = p.ModelNum;
                temp.UnitName = p.UnitName;
                // Math.Round with two digits and no mode rounds midpoints to even, so 1.125
                // becomes 1.12 and 1.135 becomes 1.14.
                temp.MarketPrice = Math.Round(p.MarketPrice,2);
                temp.CostPrice = Math.Round(p.CostPrice,2);
                temp.InventoryCount = Math.Round(p.InventoryCount,2);
                temp.ProductLabel = p.ProductLabel;
                temp.PutawayState = p.IsPutaway ? "上架" : "下架";
                // The QR image name is derived from the product Id's string form, so it is the
                // same for a product on every export.
                temp.ProductQRImage = QRCodeHandler.GetQRImageName(p.Id.ToString());
                list.Add(temp);
            });
            return list;
        }
        
        /// <summary>
        /// 取多级分销商品列表第一个
        /// 多级模式
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public Model.ProductData GetProductTop(string wheres, string orderBy)
        {
            // The total count is read only to satisfy the out parameter and then dropped.
            int Counts = 0;
            // A page index and page size of 1 fetch a single row in the given order.
            DataTable dtProduct = productDal.GetListFromView(wheres, orderBy, 1, 1, out Counts);
            // FirstOrDefault returns null when no row matches the where string.
            return DataTableToListForMultiLevel(dtProduct, false).FirstOrDefault();
        }
        
        /// <summary>
        /// 多级分销商品
        /// 多级模式
        /// 客户视角
        /// </summary>
        public List<Model.ProductData> GetListFromViewForAgency(
            Guid quarazoDataId,
            Guid customerId,
            bool isOrderWhere,
            string searchContent,
            bool isCategorySearch,
            string multproCategoryIds,
            string proCategoryIds,
            string proAndCategoryIds,
            Guid roomId,
            string wheres,
            string orderBy,
            int pageSize,
            int pageIndex,
            out int Counts,
            bool affidataAllowPriceName = false)
        {
            DataTable dt = productDal.GetListFromViewForAgency(quarazoDataId, customerId, isOrderWhere, searchContent, isCategorySearch, multproCategoryIds, proCategoryIds, proAndCategoryIds, roomId, wheres, orderBy, pageSize, pageIndex, out Counts);
            // This is the one method here that passes true to DataTableToListForMultiLevel.
            List<Model.ProductData> list = DataTableToListForMultiLevel(dt, true);
            // The flag defaults to false, so existing callers skip the extra price-name step
            // unless they ask for it.
            if (affidataAllowPriceName)
            {
                // A new Product_level_midBll replaces the shared field on every call that sets the
                // flag. The list is changed in place before it is returned.
                productLevelMidBll = new Product_level_midBll(_dbName);
                productLevelMidBll.SetAllowPriceName(quarazoDataId,list);
            }
            return list;
        }
        
        /// <summary>
        /// 多级分销商品
        /// 多级模式
        /// 客户视角
        /// </summary>
        public DataTable GetListFromViewForAgencyDt(
            Guid quarazoDataId,
            Guid customerId,
            bool isOrderWhere,
            string searchContent,
            bool isCategorySearch,
            string multproCategoryIds,
            string proCategoryIds,
            string proAndCategoryIds,
            Guid roomId,
            string wheres,
            string orderBy,
            int pageSize,
            int pageIndex,
            out int Counts)
        {
            // Runs the same productDal query as GetListFromViewForAgency but returns the raw
            // table, with no model conversion and no price-name step.
            return productDal.GetListFromViewForAgency(quarazoDataId, customerId, isOrderWhere, searchContent, isCategorySearch, multproCategoryIds, proCategoryIds, proAndCategoryIds, roomId, wheres, orderBy, pageSize, pageIndex, out Counts);
        }
        
    }
}
