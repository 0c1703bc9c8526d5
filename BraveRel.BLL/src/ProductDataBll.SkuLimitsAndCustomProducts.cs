/*
 * Implements product business rules for several tasks. It initialises price-strategy data for an
 * account and its agency children, switches products to a market-price formula, and checks
 * remaining SKU quotas for uploads, distribution and the supply center. It also syncs cost prices
 * with matching price-change records, fills shop names on product and order lists, and generates
 * "custom" SKUs for every SPU that has a given spec name. Most methods build SQL WHERE fragments
 * as strings and pass them to productDal, the base class or other BLL GetModelList calls.
 * Exceptions are routed to ExceptionHandler.HandleException and turned into false, zero or an
 * unchanged default. InitProductPrice and AddCustomProduct assign the shared helper fields
 * themselves before using them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System;
using System.Web;
using System.Collections;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Redis;

namespace BraveRel.BLL
{
    public partial class ProductDataBll : BraveRel.BLL.ProductData
    {
        #region 价格策略初始价格
        /// <summary>
        /// 初始价格
        /// </summary>
        /// <param name="manufacturersId">厂家Id</param>
        /// <param name="affidataId">帐号主键</param>
        /// <param name="userAccount">帐号</param>
        /// <returns></returns>
        public bool InitProductPrice(Guid manufacturersId, Guid affidataId, string userAccount)
        {
            // The helper BLL fields are recreated on every call with this instance's _dbName, so
            // they must be assigned here before any use below; a later call replaces them.
            this.customerBll = new CustomerDataBll(this._dbName);
            this.mlProductBll = new MultiLevelProductBll(this._dbName);
            this.productLevelMidBll = new Product_level_midBll(this._dbName);
            this.mlProductNoPutawayBll = new MultiLevelProductNoPutawayBll(this._dbName);

            try
            {
                // curChild is used twice: it supplies the extra customer ids for the IN lists, and
                // it is passed to GetCustomerParentIds when comparing each row with the account's
                // own row.
                List<Model.CustomerData> curChild = this.customerBll.GetAgencyChild(affidataId, manufacturersId);

                // Selects released products of this manufacturer whose CustomerId is either the
                // manufacturer itself or Guid.Empty.
                string proWhereStr = string.Format("ManufacturersId='{0}' AND (CustomerId='{1}' OR CustomerId='{2}') AND Release=1 ", manufacturersId, manufacturersId, Guid.Empty);
                List<long> proIds = GetProductIdList(proWhereStr, "");//当前厂家的商品
                // With no matching products nothing is queried or written, and the method falls
                // through to return true.
                if (proIds.Count > 0)
                {
                    #region 阶梯价
                    #region 查询一级供应条线及厂家所属的下级数据
                    // Builds a quoted, comma-separated id list starting with the account itself,
                    // e.g. 'A','C1','C2' when curChild holds C1 and C2.
                    string agencyIdWhereStrIn = string.Format("'{0}'", affidataId);
                    if (curChild.Count > 0)
                        agencyIdWhereStrIn += "," + "'" + string.Join("','", curChild.Select(t => t.Id)) + "'";
                    #endregion
                    // The price rows and the no-putaway rows are both filtered by the
                    // account-plus-children list, but the level rows are filtered by
                    // ManufacturersId equal to affidataId only.
                    List<Model.MultiLevelProduct> mlProList = mlProductBll.GetModelList("CustomerId IN (" + agencyIdWhereStrIn + ") AND ManuProductId IN (" + string.Join(",", proIds) + ") ");
                    List<Model.Product_level_mid> lmList = productLevelMidBll.GetModelList(string.Format("ManufacturersId IN ('{0}') AND ProductId IN ({1}) ", affidataId, string.Join(",", proIds)));
                    List<Model.MultiLevelProductNoPutaway> mlputList = mlProductNoPutawayBll.GetModelList("CustomerId IN (" + agencyIdWhereStrIn + ") AND ManuProductId IN (" + string.Join(",", proIds) + ") ");
                    List<long> addPriceList = new List<long>();
                    List<long> addlevelList = new List<long>();
                    List<Model.MultiLevelProductNoPutaway> addputList = new List<Model.MultiLevelProductNoPutaway>();
                    // For each product the account's own row is the reference. Another customer's
                    // row is kept only if its MarketPrice equals the reference and every row in
                    // the group whose CustomerIdStr occurs in the parent-id string has that same
                    // price. Example: A=10, C1=10, C2=10 with C1 among C2's parents keeps all
                    // three; if C1 were 12, neither C1 nor C2 is kept.
                    if (mlProList.Count > 0)
                    {
                        foreach (var item in mlProList.GroupBy(t => t.ManuProductId))
                        {
                            Model.MultiLevelProduct curMulPro = item.FirstOrDefault(t => t.CustomerId == affidataId);
                            // Products for which the account itself has no price row contribute
                            // nothing to addPriceList.
                            if (curMulPro != null)
                            {
                                foreach (var rcMulPro in item)
                                {
                                    // The reference row is always kept, and comparing by Id stops
                                    // it being checked against itself.
                                    if (rcMulPro.Id == curMulPro.Id)
                                    {
                                        addPriceList.Add(curMulPro.Id);
                                        continue;
                                    }
                                    if (rcMulPro.MarketPrice == curMulPro.MarketPrice)
                                    {
                                        string parentIds = string.Join(",", customerBll.GetCustomerParentIds(rcMulPro.CustomerId, curMulPro.CustomerId, curChild));
                                        // The parent match is a case-insensitive substring search
                                        // in the comma-joined id string, not an exact comparison
                                        // against each id.
                                        if (item.Where(t => parentIds.IndexOf(t.CustomerIdStr, StringComparison.OrdinalIgnoreCase) > -1).All(t => t.MarketPrice == curMulPro.MarketPrice))
                                        {
                                            addPriceList.Add(rcMulPro.Id);
                                        }
                                    }
                                }
                            }

                        }
                    }
                    if (lmList.Count > 0)
                    {
                        // Level rows are passed on unfiltered; only their Ids are collected.
                        addlevelList.AddRange(lmList.Select(t => t.Id));
                    }
                    if (mlputList.Count > 0)
                    {
                        // Applies the same rule as the price loop, but compares IsPutaway and
                        // matches parents through CustomerId.ToString(); whole rows are collected
                        // instead of Ids.
                        foreach (var item in mlputList.GroupBy(t => t.ManuProductId))
                        {
                            Model.MultiLevelProductNoPutaway curPutaway = item.FirstOrDefault(t => t.CustomerId == affidataId);
                            if (curPutaway != null)
                            {
                                foreach (var rcMulPro in item)
                                {
                                    // Unlike the price loop, this compares CustomerId rather than
                                    // Id, so every row of the account itself for this product is
                                    // kept.
                                    if (rcMulPro.CustomerId == curPutaway.CustomerId)
                                    {
                                        addputList.Add(rcMulPro);
                                        continue;
                                    }
                                    if (rcMulPro.IsPutaway == curPutaway.IsPutaway)
                                    {
                                        string parentIds = string.Join(",", customerBll.GetCustomerParentIds(rcMulPro.CustomerId, curPutaway.CustomerId, curChild));
                                        if (item.Where(t => parentIds.IndexOf(t.CustomerId.ToString(), StringComparison.OrdinalIgnoreCase) > -1).All(t => t.IsPutaway == curPutaway.IsPutaway))
                                        {
                                            addputList.Add(rcMulPro);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    #endregion
                    // The DAL receives the three collected sets for the account, and its result
                    // becomes this method's result.
                    return this.productDal.InitProductPrice(affidataId, addPriceList,addlevelList, addputList, userAccount);

                }
            }
            catch (Exception ex)
            {
                // Any failure while loading or comparing is logged and reported as false, and no
                // DAL write is attempted.
                ExceptionHandler.HandleException(ex);
                return false;
            }
            // Reached only when the manufacturer has no matching released products.
            return true;
        }
        #endregion 价格策略初始价格

        #region 批量上下架

        /// <summary>
        ///  商品、分类保存事务
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool SaveProductAndCategory(Model.ProductData model)
        {
            // Delegates directly to the DAL, which saves the product together with its category
            // data.
            return productDal.SaveProductAndCategory(model);

        }

        #endregion

        #region 阶梯动态市场价

        /// <summary>
        /// 批量修改公式市场价
        /// </summary>
        ///  <param name="manufacturersId"></param>
        /// <param name="ids"></param>
        /// <param name="type"></param>
        /// <param name="priceProfit"></param>  
        /// <param name="priceMultiple"></param>
        /// <param name="userAccount"></param>       
        /// <returns></returns>
        public ReturnData UpdateFormulaMarketPrice(Guid manufacturersId, string ids, int type, decimal priceProfit, decimal priceMultiple, string userAccount)
        {
            // The message starts as the failure text, and Result keeps its default until the
            // update runs.
            ReturnData resultModel = new ReturnData() { Message = "失败" };
            ProductEditRecord recordBll = new ProductEditRecord(this._dbName);

            try
            {
                // An empty id string returns at once with a prompt message and no update.
                if (string.IsNullOrEmpty(ids))
                {
                    resultModel.Message = "请选择商品";
                    return resultModel;
                }
                // Formula type 1 needs both a positive profit and a positive multiple; other types
                // skip this check.
                if (type == 1)
                {
                    if (priceProfit <= 0 || priceMultiple <= 0)
                    {
                        resultModel.Message = "自定义公式不可为空/0";
                        return resultModel;
                    }
                }
                string setValue = string.Empty;
                string whereStr = string.Empty;
                // The literal "-1" selects every released product with a non-empty SupplierId and
                // IsFromSupply=0, instead of an explicit id list.
                if (ids == "-1")
                {
                    whereStr = string.Format("SupplierId!='{0}' AND IsFromSupply=0 AND Release=1", Guid.Empty);
                }
                else
                {
                    // Strips outer commas, splits, trims and drops entries that do not parse as
                    // long. For example "12, x,34," becomes "Id IN (12,34)".
                    whereStr = "Id IN (" + string.Join(",", ids.Trim(',').Split(',').Select(t => t.Trim()).Where(t => { long idValue; return long.TryParse(t, out idValue); })) + ")";
                }
                // Only type 1 writes PriceProfit and PriceMultiple; any other type sets just
                // MarketPriceCalType and leaves the stored profit and multiple as they were.
                if (type == 1)
                {
                    setValue = string.Format("MarketPriceCalType={0},PriceProfit={1},PriceMultiple={2}", type, priceProfit, priceMultiple);
                }
                else
                {
                    setValue = string.Format("MarketPriceCalType={0}", type);
                }
                // The update goes through the base class with the composed SET and WHERE
                // fragments.
                resultModel.Result = base.Update(setValue, whereStr);
                if (resultModel.Result)
                {
                    // An edit record of Type 4 is added only after a successful update. It stores
                    // "type,profit,multiple" as NewContent and either the raw id string or the
                    // all-products marker as Remark.
                    resultModel.Message = "成功";
                    // 添加备注
                    recordBll.Add(new Model.ProductEditRecord
                    {
                        Id = GetRandomId.CreateModelId(),
                        ManufacturersId = manufacturersId,
                        Type = 4,
                        NewContent = string.Format("{0},{1},{2}", type, priceProfit, priceMultiple),
                        Remark = ids == "-1" ? "全部商品" : ids,
                        Creater = userAccount,
                        CreateTime = System.DateTime.Now,
                        Release = true
                    });
                }
            }
            catch (Exception ex)
            {
                // On an exception the message changes but Result keeps whatever value it already
                // had.
                resultModel.Message = "异常";
                ExceptionHandler.HandleException(ex);
            }
            return resultModel;
        }
        #endregion 阶梯动态市场价



        /// <summary>
        /// 商品诊断是否被禁止供应
        /// </summary>
        /// <param name="proManuId"></param>     
        /// <param name="isban"></param>      
        /// <returns></returns>
        public bool BanSupply(Guid proManuId,bool isban)
        {
            // Passes an empty string as the DAL's third argument alongside the product id and ban
            // flag.
            return productDal.BanSupply(proManuId, isban, "");
        }

        #region 企业版上传sku数量限制

        /// <summary>
        /// 是否允许企业版增加商品
        /// </summary>
        /// <param name="manufacturersId">厂家Id</param>
        /// <param name="uploadQty">商品数量</param>
        /// <param name="maxQty">返回最大限制的商品数量</param>
        /// <returns></returns>
        public bool CheckUploadSKUQty(Guid manufacturersId, int uploadQty, out int maxQty)
        {
            // maxQty receives the remaining quota, not the total. Example: a quota of 100 with 30
            // pending products gives maxQty 70, so an upload of 70 passes and 71 fails.
            maxQty = this.CanUploadSKUQty(manufacturersId);
            return maxQty >= uploadQty;
        }

        /// <summary>
        /// 企业版还能上传SKU数量
        /// </summary>
        /// <param name="manufacturersId">厂家Id</param>
        /// <returns></returns>
        public int CanUploadSKUQty(Guid manufacturersId)
        {
            // Stays 0 if the lookup throws before the quota is read, which makes every later check
            // with a positive quantity fail.
            int canUploadCount = 0;
            try
            {
                AccountBll accountBll = new AccountBll();
                // A missing manufacturer is replaced by a new Manufacturers, so the quota is
                // whatever that object's QYBUploadSKUCount holds.
                var manModel = accountBll.GetManufacturers(manufacturersId) ?? new Manufacturers();
                canUploadCount = manModel.QYBUploadSKUCount;
                // manufacturersId is used only for the quota lookup; the count filter is
                // IsToDropship=1 alone.
                int waitPutCount = this.ProductCount("IsToDropship=1");//企业版邀请上架商品
                // The result can be negative when the count already exceeds the quota.
                canUploadCount = canUploadCount - waitPutCount;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return canUploadCount;
        }
        #endregion

        #region 企业版分销SKU限制

        /// <summary>
        /// 是否允许企业版增加分销商品
        /// </summary>
        /// <param name="manufacturersId">厂家Id</param>
        /// <param name="proQty">商品数量</param>
        /// <returns></returns>
        public bool CheckDistributeSKUQty(Guid manufacturersId, int proQty)
        {
            // Passes when the remaining distribution quota is at least proQty; a quota of 50 with
            // 48 supply products allows 2 more.
            return this.CanDistributeSKUQty(manufacturersId) >= proQty;
        }

        /// <summary>
        /// 企业版还能分销SKU数量
        /// </summary>
        /// <param name="manufacturersId">厂家Id</param>
        /// <returns></returns>
        public int CanDistributeSKUQty(Guid manufacturersId)
        {
            int canUploadCount = 0;
            try
            {
                AccountBll accountBll = new AccountBll();
                var manModel = accountBll.GetManufacturers(manufacturersId) ?? new Manufacturers();
                // The distribution quota comes from QYBDistributeSKUCount, minus the count of
                // products with IsFromSupply=1, so it can also go negative.
                canUploadCount = manModel.QYBDistributeSKUCount;
                int supplyCount = this.ProductCount("IsFromSupply=1");
                canUploadCount = canUploadCount - supplyCount;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return canUploadCount;
        }
        #endregion

        #region 供应中心SKU最大限制
        /// <summary>
        /// 供应中心SKU最大限制
        /// </summary>
        /// <param name="supplierId"></param>     
        /// <param name="maxQty"></param>
        /// <returns></returns>
        public bool CheckSupplySkuQty(Guid manufacturersId,long productId,Guid supplierId, out int maxQty)
        {
            // maxQty stays 0 if reading the configuration throws.
            maxQty = 0;
            try
            {
                var qtyStr = Comm.ConfigHelper.GetConfig("utility", "SupplyCenter", "SKUQty");
                // The configured SKU limit is converted with 1000 passed as the fallback value.
                maxQty = Transform.TransInt32(qtyStr, 1000);
                //判断SKU上架数量是否超了  
                if(this.ProductCount("SupplierId='" + supplierId + "' AND IsPutaway=1 AND Id!=" + productId) >= maxQty)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // Reached only after an exception, so errors are reported as not allowed.
            return false;
        }
        #endregion

        #region 修改某个商品成本价
        /// <summary>
        /// 修改某个商品成本价
        /// </summary>
        /// <param name="proItem"></param>
        /// <param name="createTime"></param>
        /// <returns></returns>
        public bool SynUpdateProductCostPrice(Guid manuId, Model.ProductData proItem, DateTime createTime)
        {
            // Wraps the single product in a list and reuses the list overload, so both share the
            // same comparison and record logic.
            List<Model.ProductData> proList = new List<Model.ProductData>();
            proList.Add(proItem);
            return SynUpdateProductCostPrice(manuId, proList, createTime);
        }
        /// <summary>
        /// 同步供应中心修改商品价格
        /// </summary>
        /// <param name="manuId"></param>  
        /// <param name="dataList"></param>  
        /// <param name="createTime"></param>  
        /// <returns></returns>
        public bool SynUpdateProductCostPrice(Guid manuId, List<Model.ProductData> dataList, DateTime createTime)
        {
            List<Model.ProductData> proList = new List<Model.ProductData>();
            List<Model.ProductPriceRecord> recordList = new List<Model.ProductPriceRecord>();
            try
            {
                // An empty list returns true without any database access.
                if (dataList.Count == 0)
                {
                    return true;
                }
                // Reloads the current rows by Id; input items whose Id is not found are silently
                // ignored.
                foreach (var pro in this.GetModelList("Id IN (" + string.Join(",", dataList.Select(t => t.Id)) + ")"))
                {
                    var modifyItem = dataList.FirstOrDefault(t => t.Id == pro.Id);
                    // Only products whose incoming OrderPrice differs from the stored CostPrice
                    // are changed. Example: cost 8 and new price 9 yield a record with OldPrice 8
                    // and NewPrice 9.
                    if (modifyItem != null && modifyItem.OrderPrice != pro.CostPrice)
                    {
                        Model.ProductPriceRecord record = new Model.ProductPriceRecord()
                        {
                            Id = Guid.NewGuid(),
                            ManufacturersId = manuId,
                            CustomerId = manuId,
                            ProductId = pro.Id,
                            Type = 2,
                            OperationType = 12,
                            UpdateType = 2,
                            OldPrice = pro.CostPrice,
                            NewPrice = modifyItem.OrderPrice,
                            Source = 1,
                            IsRead = false,
                            CreateTime = createTime,
                            Creater = "系统"
                        };
                        // The loaded row is changed in memory so that the DAL receives the new
                        // cost price together with the matching record.
                        pro.CostPrice = modifyItem.OrderPrice;
                        proList.Add(pro);
                        recordList.Add(record);
                    }

                }
                // The DAL is called even when no price changed, with both lists empty.
                return productDal.SynUpdateProductCostPrice(manuId, proList, recordList);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }
        #endregion

        #region 供应链下架通知设置
        /// <summary>
        /// 获取未读的供应链下架通知数量
        /// </summary>
        /// <returns></returns>
        public int GetSupplyPutawayDownNoReadQty()
        {
            // Counts unread down-shelf notices among supply products with SupplyPutawayDownFlag=1.
            return productDal.ProductCount(" SupplyPutawayDownIsRead=0 AND IsFromSupply=1 AND SupplyPutawayDownFlag=1 ");
        }
        /// <summary>
        /// 改变供应链下架通知设置为已读
        /// </summary>
        /// <returns></returns>
        public bool UpdateSupplyPutawayDownRead()
        {
            // Uses the same condition as the unread count, so after a successful update that count
            // covers none of the rows that were updated.
            return productDal.Update("SupplyPutawayDownIsRead=1", "SupplyPutawayDownIsRead=0 AND IsFromSupply=1 AND SupplyPutawayDownFlag=1");
        }
        #endregion

        #region 供应中心商品列表
        public List<Model.ProductData> GetSupplyCenterProductList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            List<Model.ProductData> dataList = new List<Model.ProductData>();
            // Counts is set by the DAL, and a null or empty table yields an empty list instead of
            // null.
            DataTable data = productDal.GetSupplyCenterProductList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (data != null && data.Rows.Count > 0)
            {
                dataList = DataTableHelper.DataTableToList<Model.ProductData>(data).ToList();
            }
            return dataList;
        }
        #endregion

        #region 处理店铺
        public void SetShopInfo(Model.ProductData proItem)
        {
            // Wraps the single product so that both overloads share the same lookup rules.
            SetShopInfo(new List<Model.ProductData>() { proItem });
        }
        public void SetShopInfo(IList<Model.ProductData> proList)
        {
            try
            {
                DeliverShopInfoBll listBll = new DeliverShopInfoBll(this._dbName);
                CompanyDataBll companyBll = new CompanyDataBll(this._dbName);
                // An empty list makes no queries.
                if (proList.Count > 0)
                {
                    // Ids are joined with "','" and wrapped in quotes below, forming an IN list of
                    // quoted values.
                    string shopIdStr = string.Join("','", proList.Select(t => t.ShopAffidataId).Distinct());
                    string proCustomerIdStr = string.Join("','", proList.Select(t => t.ProductCustomerId).Distinct());
                    List<Model.DeliverShopInfo> infoList = listBll.GetModelList("AffidataId IN ('" + shopIdStr + "')");//店铺
                    List<Model.CompanyData> companyList = companyBll.GetModelList("ManufacturersId IN ('" + proCustomerIdStr + "')");//企业信息
                    foreach (Model.ProductData pro in proList)
                    {
                        // Rows are loaded by the AffidataId column but matched in memory through
                        // QuarazoDataId against the product's ShopAffidataId.
                        var shopItem = infoList.FirstOrDefault(t => t.QuarazoDataId == pro.ShopAffidataId);
                        if (shopItem != null)
                        {
                            pro.ShopName = shopItem.ShopName;
                        }
                        else
                        {
                            // Name precedence: the shop's name; otherwise "-" for products with a
                            // supplier; otherwise the company name for ProductCustomerId;
                            // otherwise "-".
                            if (pro.SupplierId != Guid.Empty)
                            {
                                pro.ShopName = "-";
                            }
                            else
                            {
                                var crItem = companyList.FirstOrDefault(t => t.ManufacturersId == pro.ProductCustomerId);
                                if (crItem != null)
                                {
                                    pro.ShopName = crItem.Name;
                                }
                                else
                                {
                                    pro.ShopName = "-";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; products handled before the failure keep the names
                // already set.
                ExceptionHandler.HandleException(ex);
            }
        }

        public void SetShopInfo(IList<Model.OrderData> orderList, Guid manuId)
        {
            try
            {
                DeliverShopInfoBll listBll = new DeliverShopInfoBll(this._dbName);
                CompanyDataBll companyBll = new CompanyDataBll(this._dbName);
                if (orderList.Count > 0)
                {
                    // When no manufacturer is given, the first order's ManufacturersId is used for
                    // the permission check.
                    if (manuId == Guid.Empty)
                    {
                        manuId = orderList[0].ManufacturersId;
                    }
                    // Without the supplier-configuration permission the orders are left completely
                    // unchanged.
                    if (new AccountBll().NonStandardCheckPower(manuId, (int)AccountEnum.PermissionId.SupplierConfiguration))
                    {
                        string shopIdStr = string.Join("','", orderList.Select(t => t.DeliverAffidataId).Distinct());
                        List<Model.DeliverShopInfo> infoList = listBll.GetModelList("AffidataId IN ('" + shopIdStr + "')");
                        foreach (Model.OrderData order in orderList)
                        {
                            var shopItem = infoList.FirstOrDefault(t => t.QuarazoDataId == order.DeliverAffidataId);
                            // ShopAffidataId is copied from DeliverAffidataId for every order,
                            // whether or not a shop row matches.
                            order.ShopAffidataId = order.DeliverAffidataId;
                            if (shopItem != null)
                            {
                                order.ShopName = shopItem.ShopName;
                            }
                            else
                            {
                                order.ShopName = "-";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }
        #endregion

        #region 供应商大量操作商品
        /// <summary>
        /// 供应商是否被禁用(上下架)
        /// </summary>
        /// <param name="supplierId">供应商Id</param>
        /// <param name="isBan">更改的状态</param>
        /// <returns></returns>
        public bool DeliverPutaway(Guid supplierId, bool isBan)
        {
            // Delegates the supplier-wide ban flag change to the DAL.
            return productDal.DeliverPutaway(supplierId, isBan);
        }
        /// <summary>
        /// 供应商上下架检查状态
        /// </summary>
        /// <param name="proItem"></param>
        /// <param name="isAgency"></param>
        /// <returns></returns>
        public bool DeliverCheckPutaway(Model.ProductData proItem, bool isAgency, out string strMsg)
        {
           
            strMsg = "";
            // Only products that are not from supply and have a supplier are checked; all others
            // pass with an empty message.
            if (!proItem.IsFromSupply && proItem.SupplierId != Guid.Empty)
            {
                // A missing supplier is treated as a new Supplier, so the outcome depends on that
                // object's IsBan value.
                var supModel = new SupplierBll(this._dbName).GetModel(proItem.SupplierId) ?? new Model.Supplier();
                if (supModel.IsBan)
                {
                    // Agency callers get a message that points them to the manufacturer; other
                    // callers are told that the supplier is disabled.
                    strMsg = isAgency ? "商品不允许上架，请联系厂家" : "供应商已被禁用，不能上架";
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// 供应商查询所有代发分销商的商品
        /// </summary>     
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetDeliverStockList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return productDal.GetDeliverStockList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
        /// <summary>
        /// Paged query delegated to the DAL, which sets Counts.
        /// </summary>
        public DataTable GetDeliverSupplierStockList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return productDal.GetDeliverSupplierStockList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }
      #endregion


        #region 增加定制内容
        /// <summary>
        /// 增加定制内容
        /// </summary>
        /// <param name="specName"></param>
        /// <returns></returns>
        public bool AddCustomProduct(string specName)
        {
            // Assigns the shared helper fields this method uses, replacing any set by earlier
            // calls.
            this.productSpecBll = new ProductSpecDataBll(this._dbName);
            this.attachmentBll = new AttachmentData(this._dbName);
            ProductSpecName specNameBll = new ProductSpecName(_dbName);
            ProductSpecValue specValueBll = new ProductSpecValue(_dbName);
            ProductSpecCustomData specCustomBll = new ProductSpecCustomData(_dbName);
            try
            {
                DateTime d1 = System.DateTime.Now;
                // Loads custom-content rows whose level-2 category name equals the trimmed spec
                // name, with single quotes doubled.
                List<Model.ProductSpecCustomData> listCust = specCustomBll.GetModelList(" EXISTS(SELECT 1 FROM ProductSpecCustomCategory WHERE LevelNum=2 AND Id=CategoryId AND Name='" + specName.Trim().Replace("'", "''") + "')");
                // Without custom content nothing is generated and the method returns false.
                if (listCust.Count == 0)
                {
                    ExceptionHandler.HandleException("规格【" + specName + "】没有定制内容");
                    return false;
                }
                // Custom content ids are stored as a comma list ordered by OrderIndex, highest
                // first.
                string custSpecids = string.Join(",", listCust.OrderByDescending(t => t.OrderIndex).Select(t => t.Id));
                // Finds every spec-name row with this name; each row's AffiliationId identifies
                // one SPU to process.
                List<Model.ProductSpecName> specNameList = specNameBll.GetModelList("Name='" + specName.Replace("'","''") + "'");//所有的SPU规格名为此规格名字的
                // HandleException is also used here to log progress messages, not only errors.
                ExceptionHandler.HandleException(string.Format("有规格【{0}】的SPU数量：{1}个", specName, specNameList.Count));
                foreach (Model.ProductSpecName spec in specNameList)
                {
                    #region 
                    DateTime d2 = System.DateTime.Now;
                    var oldProList = new List<long>();
                    var newProList = new List<long>();
                    List<Model.ProductData> modelList = new List<Model.ProductData>();
                    List<Model.ProductSpecValue> valueModelList = new List<Model.ProductSpecValue>();
                    List<Model.ProductSpecData> dataModelList = new List<Model.ProductSpecData>();
                    // The first product of the SPU serves as the template for the new products; an
                    // SPU without products is skipped.
                    Model.ProductData proModel = base.GetModel("AffiliationId='" + spec.AffiliationId + "'");
                    if (proModel == null)
                    {
                        ExceptionHandler.HandleException("【SPU：" + spec.AffiliationId + "】没有商品");
                        continue;
                    }
                    List<Model.ProductSpecName> nameModelList = specNameBll.GetModelList("AffiliationId='" + spec.AffiliationId + "'");
                    List<Model.ProductSpecValue> listSpecValues = specValueBll.GetModelList("AffiliationId='" + spec.AffiliationId + "'");
                    List<Model.ProductSpecData> listSpecData = productSpecBll.GetModelList("AffiliationId='" + spec.AffiliationId + "'");
                    // speItem is found by exact name inside this SPU and is changed only in
                    // memory; it is saved through AddCustomProduct below.
                    Model.ProductSpecName speItem = nameModelList.FirstOrDefault(t => t.Name == specName);
                    speItem.IsAllowCustom = true;
                    speItem.CustomSpecId = custSpecids;
                    // Keeps only the values that spec data actually links to this spec name.
                    var listValues = listSpecValues.Where(value => listSpecData.Exists(data => data.SpecNameId == speItem.Id && data.SpecValueId == value.Id)).ToList();
                    // An SPU that already has a custom value for this spec is skipped, so running
                    // the method again does not add a second one.
                    if (listValues.Exists(t => t.IsCustom))
                    {
                        ExceptionHandler.HandleException("【SPU：" + spec.AffiliationId + "】【" + specName + "】已存在定制规格");
                        continue;
                    }
                    if (listValues.Count == 0)
                    {
                        ExceptionHandler.HandleException("【SPU：" + spec.AffiliationId + "】【" + specName + "】没有规格值");
                        continue;
                    }
                    #region 新增自定义规格
                    // The new custom value is placed after the existing ones; with OrderIndex
                    // values 1, 2 and 5 it gets 6.
                    int seatmax = listValues.Max(t => t.OrderIndex) + 1;
                    Model.ProductSpecValue customValueModel = new Model.ProductSpecValue()
                    {
                        Id = GetRandomId.CreateModelId(),
                        AffiliationId = spec.AffiliationId,
                        Value = "定制",
                        OrderIndex = seatmax,
                        Release = true,
                        IsCustom = true
                    };
                    valueModelList.Add(customValueModel);
                    #endregion
                    #region 根据一个规格第一个值的rcodeid来循环赋值这个商品其他规格组合

                    // One new product is made for each existing product that uses the spec's first
                    // linked value. Example: Color {Red, Blue} × Size {S, M} with Color first
                    // linked to Red gives the new pairs Red-S and Red-M.
                    long valueId = listSpecData.FirstOrDefault(t => t.SpecNameId == speItem.Id).SpecValueId;
                    foreach (Model.ProductSpecData value in listSpecData.Where(t => t.SpecNameId == speItem.Id))
                    {
                        if (value.SpecValueId == valueId)
                        {
                            long newProductId = GetRandomId.CreateModelId();
                            oldProList.Add(value.ProductId);
                            newProList.Add(newProductId);
                            dataModelList.Add(new Model.ProductSpecData()
                            {
                                Id = GetRandomId.CreateModelId(),
                                ProductId = newProductId,
                                AffiliationId = value.AffiliationId,
                                Name = value.Name,
                                Value = "定制",
                                Release = false,
                                NameOrderIndex = 0,
                                ValueOrderIndex = 999,
                                SpecNameId = value.SpecNameId,
                                SpecValueId = valueModelList[0].Id
                            });
                        }
                    }
                    // Index i pairs each old product with its new twin, copying every other spec
                    // row so the twin keeps the same combination apart from the custom value.
                    for (int i = 0; i < oldProList.Count; i++)
                    {
                        //首个以外的组合
                        foreach (var sdata in listSpecData.Where(t => t.ProductId == oldProList[i] && t.SpecNameId != speItem.Id))
                        {
                            dataModelList.Add(new Model.ProductSpecData
                            {
                                Id = GetRandomId.CreateModelId(),
                                ProductId = newProList[i],
                                AffiliationId = sdata.AffiliationId,
                                Name = sdata.Name,
                                Value = sdata.Value,
                                Release = false,
                                NameOrderIndex = 0,
                                ValueOrderIndex = 999,
                                SpecNameId = sdata.SpecNameId,
                                SpecValueId = sdata.SpecValueId
                            });
                        }
                    }
                    #endregion
                    #region 商品数据
                    // Starts from the current millisecond and increments it per product to vary
                    // codes. Example: template code "A" at 250 ms gives "A0250" for j=0 and
                    // "A1251" for j=1.
                    int iId = DateTime.Now.Millisecond;
                    for (int j = 0; j < newProList.Count; j++)
                    {
                        // Each new product is a copy of the template produced by ObjectToObject,
                        // with its own Id and code, CustomType set to 1 and template id text in
                        // Description replaced by the new id.
                        Model.ProductData newModel = proModel.ObjectToObject<Model.ProductData>();
                        newModel.Id = newProList[j];
                        newModel.ProductCode = newModel.ProductCode + j + (iId++);
                        newModel.CustomType = 1;
                        newModel.Description = newModel.Description.Replace(proModel.IdStr, newModel.IdStr);
                        newModel.CreateTime = DateTime.Now;
                        modelList.Add(newModel);
                    }
                    #endregion
                    // Each SPU is saved by its own DAL call before the next SPU is read, and the
                    // call's result is not checked.
                    productDal.AddCustomProduct(speItem, modelList, valueModelList, dataModelList);
                    // Logs the elapsed seconds for this SPU through the same handler used for
                    // progress messages.
                    ExceptionHandler.HandleException(string.Format("单个SPU时间：{0}", System.DateTime.Now.Subtract(d2).TotalSeconds));
                    #endregion
                }
                // Logs the total elapsed seconds for all SPUs.
                ExceptionHandler.HandleException(string.Format("总时间：{0}", System.DateTime.Now.Subtract(d1).TotalSeconds));
            }
            catch (Exception ex)
            {
                // An exception stops processing of the remaining SPUs and returns false; SPUs
                // saved earlier in the loop were already passed to the DAL.
                ExceptionHandler.HandleException(ex);
                return false;
            }
            return true;
        }
        #endregion
    }
}
