/*
 * Edits, checks for deletion, deletes and counts product (SKU) rows held in ProductData. Update
 * reads the stored row and copies fields from the ProductSpec payload onto the incoming item.
 * Then, inside one SqlTransaction, it rewrites the product row and its linked rows: custom items,
 * category and shop-category links, level prices, customer prices, spec combinations, photo order
 * and recommended matches. The price log rows are written before the price rows they describe are
 * replaced, and Update returns a message string that is empty after a commit. CheckDeleteProduct
 * asks the stored procedure Proc_ProductDelValidate whether a product may be removed.
 * DeleteWithSeries deletes the product and its linked rows in a transaction and then does spec and
 * distribution cleanup after the commit, while GetSpecCount and GetSpecCountList count released
 * rows sharing an AffiliationId. Helper DAL objects such as plmidDal and specNameDal are instance
 * fields that each method reassigns on entry.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.IO.Compression;

using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.Comm;
using BraveRel.DAL;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:ProductData
    /// </summary>
    public partial class ProductDataDal : ProductData
    {
        /// <summary>
        /// 修改商品（SKU）
        /// </summary>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="quarazoDataId">经销商ID</param>
        /// <param name="userAccount">操作人</param>
        /// <param name="item">商品</param>
        /// <param name="customItemList">自定义项列表</param>
        /// <param name="productspec">商品规格</param>
        /// <param name="addSearchImage"></param>
        /// <param name="updateIsAllowPriceName"></param>
        /// <returns></returns>
        public string Update(Guid manufacturersId, Guid quarazoDataId, string userAccount, Model.ProductData item, List<Model.ProductCustomItemData> customItemList,
            ProductSpec productspec, bool addSearchImage = false, bool updateIsAllowPriceName = false)
        {
            // Each call builds its helper DALs against the same _dbName and stores several of them
            // in instance fields, so they replace whatever an earlier call on this object left
            // there.
            attachmentdal = new AttachmentDataDal(_dbName);
            plmidDal = new Product_level_midDal(_dbName);
            levelDal = new LevelDataDal(_dbName);
            settingDal = new SystemSettingDal(_dbName);
            multilproductputawayDal = new MultiLevelProductNoPutawayDal(_dbName);
            recommandMatchDal = new RecommandMatchDal(_dbName);
            BraveRel.DAL.Product_Category_mid category = new BraveRel.DAL.Product_Category_mid(_dbName);
            BraveRel.DAL.Product_CategoryShop_mid categoryMid = new BraveRel.DAL.Product_CategoryShop_mid(_dbName);

            // These are the levels owned by the dealer (quarazoDataId), read before the
            // transaction opens. The level-price loop below uses this list to drop request rows
            // whose level does not belong to the dealer.
            IList<Model.LevelData> levels = DataTableHelper.DataTableToList<Model.LevelData>(levelDal.GetList(string.Format("ManufacturersId='{0}'", quarazoDataId)));

            // This setting is read once and passed to GetProductLevelOrderPrice for every level,
            // together with the item's market and cost price, to work out each level's default
            // order price.
            bool priceSetting = settingDal.SalePriceSetting(quarazoDataId);

            // Every failure branch below rolls back, closes the connection and returns a message.
            // Any exception ends in the catch at the bottom, which logs it, rolls back and returns
            // the exception's message.
            using (SqlConnection conn = new SqlConnection(base.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tra = conn.BeginTransaction())
                {
                    try
                    {
                        ProductCustomItemDataDal pCustomItemdal = new ProductCustomItemDataDal(_dbName);
                        //添加客户指定
                        Product_customer_midDal pcmdal = new Product_customer_midDal(_dbName);
                        //添加规格值
                        ProductSpecValueDal psvdal = new ProductSpecValueDal(_dbName);
                        //添加规格名称
                        specNameDal = new ProductSpecName(_dbName);
                        //添加商品规格值和名称组合项
                        ProductSpecDataDal psdal = new ProductSpecDataDal(_dbName);
                        propriceRecordDal = new ProductPriceRecordDal(_dbName);

                        multiproductDal = new MultiLevelProductDal(_dbName);

                        //保存商品
                        #region 商品
                        //商品
                        BraveRel.Model.ProductData productmodel = GetModel(item.Id);
                        // The stored row must exist with a positive Id. Nothing has been written
                        // yet, so returning here just lets the using blocks dispose the unused
                        // transaction. productmodel keeps the old values that the price log
                        // compares against later.
                        if (productmodel == null || productmodel.Id <= 0)
                        {
                            return "商品(SKU)信息不存在！";
                        }
                        // This is true when a MultiLevelProduct row links this product to the
                        // dealer. Together with manufacturersId != quarazoDataId, it decides
                        // whether the new market and cost price are pushed into that row.
                        bool existChildMultiProduct = multiproductDal.Exists(string.Format("[ManuProductId]={0} AND [CustomerId]='{1}'", item.Id, quarazoDataId));
                        // This is a snapshot of the level prices before the edit, used only by
                        // AddLevelRecord to log what changed.
                        IList<Model.Product_level_mid> oldplmids = GetProductLevelPrice(manufacturersId, quarazoDataId, null, new List<long> { item.Id });
                        // These are the dealer's raw level-price rows for this product, read
                        // before saving. They are handed unchanged to
                        // UpdateMultiLevelProductIsAllowPriceName as the "before" state.
                        IList<Model.Product_level_mid> plmids = DataTableHelper.DataTableToList<Model.Product_level_mid>(plmidDal.GetList(string.Format(" ManufacturersId='{0}' and ProductId ={1}", quarazoDataId, item.Id)));
                        IList<Model.Product_level_mid> plmidsNoPutawayAllowPriceName = new List<Model.Product_level_mid>();
                        Model.Product_level_mid plmidNoPutawayAllowPriceName = null;
                        // The old customer-price rows serve both the customer price log and the
                        // downstream call. A null result is replaced by an empty list so both
                        // calls always get a list.
                        IList<Model.Product_customer_mid> pcmids = DataTableHelper.DataTableToList<Model.Product_customer_mid>(pcmdal.GetList(string.Format(" ManufacturersId='{0}' and ProductId ={1}", quarazoDataId, item.Id)));
                        pcmids = pcmids == null ? new List<Model.Product_customer_mid>() : pcmids;
                        IList<Model.Product_customer_mid> pcmidsNoPutawayAllowPriceName = new List<Model.Product_customer_mid>();
                        Model.Product_customer_mid pcmidNoPutawayAllowPriceName = null;
                        // A price-on-request row (IsAllowPriceName) is logged and saved with
                        // OrderPrice 0. For example, a level sent with 12.50 and IsAllowPriceName
                        // true is stored as 0.
                        foreach (Model.Product_level_mid prolevel in productspec.proLevelList)
                        {
                            prolevel.OrderPrice = prolevel.IsAllowPriceName ? 0 : prolevel.OrderPrice;
                        }
                        foreach (Model.Product_customer_mid procustomer in productspec.pricingList)
                        {
                            procustomer.OrderPrice = procustomer.IsAllowPriceName ? 0 : procustomer.OrderPrice;
                        }

                        // The three loading fees are rounded to two decimals, with midpoints going
                        // away from zero.
                        item.LoadingFee = Math.Round(item.LoadingFee, 2, MidpointRounding.AwayFromZero);
                        item.LoadingFee1 = Math.Round(item.LoadingFee1, 2, MidpointRounding.AwayFromZero);
                        item.LoadingFee2 = Math.Round(item.LoadingFee2, 2, MidpointRounding.AwayFromZero);
                        // CustomerId now holds the dealer doing the edit. The later checks
                        // item.CustomerId != manufacturersId use it to tell a dealer edit from the
                        // manufacturer's own edit.
                        item.CustomerId = quarazoDataId;

                        // Model number, codes, barcode and stock come from the spec payload and
                        // overwrite whatever the item carried.
                        item.ModelNum = productspec.modelNum;
                        item.ProductCode = productspec.productCode;
                        item.Barcode = productspec.productBarCode;
                        item.DeliverStockQty = productspec.supplierStockQty;
                        // IsMatch is true if any photo in the payload is flagged as a match; an
                        // empty photo list gives false.
                        item.IsMatch = productspec.productSpecPhotoList.Any(prophoto => prophoto.isMatch);
                        // The main image is the non-Detail photo with the lowest seq. When there
                        // is none, ImgName becomes an empty string.
                        var productimg = productspec.productSpecPhotoList.Where(psp => psp.Type != (int)ProductAttachementTypeEnum.Detail).OrderBy(psp => psp.seq).FirstOrDefault();
                        item.ImgName = productimg == null ? "" : productimg.photoName;
                        // The image hash is kept only when addSearchImage is set and a main image
                        // exists; otherwise it is cleared.
                        if (!addSearchImage || string.IsNullOrEmpty(item.ImgName))
                        {
                            item.ImgHash = "";
                        }

                        // A product that is not on sale cannot stay flagged for dropship, so the
                        // flag is cleared before saving.
                        if (!item.IsPutaway && item.IsToDropship)
                        {
                            item.IsToDropship = false;
                        }
                        // Any earlier time, such as DateTime.MinValue, is raised to
                        // TimeHelper.SqlMinTime before the row is written.
                        if (item.SupplyPutawayDownTime < TimeHelper.SqlMinTime)
                        {
                            item.SupplyPutawayDownTime = TimeHelper.SqlMinTime;
                        }
                        // This is the overload of Update that writes the product row through the
                        // open transaction.
                        if (!Update(item, tra))
                        {
                            tra.Rollback();
                            conn.Close();
                            return "保存商品(SKU)错误！";
                        }
                        //非厂家修改市场价和成本价，将其同步给它的下级商
                        if (existChildMultiProduct && manufacturersId != quarazoDataId)
                        {
                            // When a dealer edits a product that has a MultiLevelProduct row, the
                            // new MarketPrice, CostPrice and OrderIndex are written into that row
                            // within the same transaction.
                            if (!multiproductDal.Update(string.Format("[MarketPrice]={0},CostPrice={1},OrderIndex={2}", item.MarketPrice, item.CostPrice, item.OrderIndex), string.Format("[ManuProductId]={0} AND [CustomerId]='{1}'", item.Id, quarazoDataId), tra))
                            {
                                tra.Rollback();
                                conn.Close();
                                return "保存经销商商品市场价异常！";
                            }
                        }
                        #endregion

                        //更新自定义属性
                        //先删除
                        pCustomItemdal.DeleteByWhere(string.Format("[ProductId]={0}", item.Id), tra);
                        //再保存
                        foreach (Model.ProductCustomItemData citem in customItemList)
                        {
                            // Custom items are replaced as a whole. All rows for the product were
                            // deleted just above, and each request item is inserted under a fresh
                            // GetRandomId value, so Ids sent by the caller are not reused. An
                            // empty list leaves the product with no custom items.
                            BraveRel.Model.ProductCustomItemData itemmodel = new Model.ProductCustomItemData()
                            {
                                Id = GetRandomId.CreateModelId(),
                                ProductId = item.Id,//保存商品Id
                                Name = citem.Name,
                                Value = citem.Value,
                                OrderIndex = citem.OrderIndex,
                                Release = true,
                            };
                            if (!pCustomItemdal.Add(itemmodel, tra))
                            {
                                tra.Rollback();
                                conn.Close();
                                return "保存商品(SKU)自定义属性错误！";
                            }
                        }

                        //更新商品分类
                        //先删除
                        category.DeleteByWhere(string.Format("ProductId={0}", item.Id), tra);
                        //再保存
                        string[] mulcat = item.MultipleCategoryId.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        // Category links are rebuilt from the comma list, with empty entries
                        // dropped. For example, "3,,7," yields two links, 3 and 7. A null
                        // MultipleCategoryId throws and ends in the outer catch, which rolls back.
                        foreach (string str in mulcat)
                        {
                            BraveRel.Model.Product_Category_mid mmodel = new BraveRel.Model.Product_Category_mid();
                            mmodel.ProductId = item.Id;
                            mmodel.CategoryId = Transform.TransInt64(str);
                            category.Add(mmodel, tra);
                        }
                        //更新商品店内分类
                        //先删除
                        categoryMid.DeleteByWhere(string.Format("ProductId={0}", item.Id), tra);
                        //再保存
                        if (!string.IsNullOrEmpty(item.ShopCategoryId))
                        {
                            // Shop-category links are rebuilt the same way. When ShopCategoryId is
                            // null or empty, the product keeps no shop categories after the delete
                            // above.
                            string[] shopcat = item.ShopCategoryId.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string str in shopcat)
                            {
                                BraveRel.Model.Product_CategoryShop_mid mcmodel = new BraveRel.Model.Product_CategoryShop_mid();
                                mcmodel.ProductId = item.Id;
                                mcmodel.CategoryId = Transform.TransInt64(str);
                                categoryMid.Add(mcmodel, tra);
                            }
                        }

                        //保存记录操作记录--市场价和成本价
                        if (!propriceRecordDal.AddPriceRecord(manufacturersId, quarazoDataId, userAccount,
                            ProductPriceRecordOperationTypeEnum.UpdateProduct, item, productmodel, 0, tra))
                        {
                            // The market and cost price log compares item with productmodel.
                            // productmodel was read before the product row was updated, so it
                            // still holds the old prices.
                            tra.Rollback();
                            conn.Close();
                            return "生成市场价和成本价操作日志错误！";
                        }
                        //保存记录操作记录--级别价格
                        foreach (Model.Product_level_mid lmd in productspec.proLevelList)
                        {
                            // ProductId and the numeric LevelId, parsed from the string LevelId2,
                            // are filled in here. Both the level log and the save loop below read
                            // these values.
                            lmd.ProductId = item.Id;
                            lmd.LevelId = Transform.TransInt64(lmd.LevelId2);
                        }
                        // This logs the difference between the submitted level prices and the
                        // oldplmids snapshot before any level-price row is changed.
                        if (!propriceRecordDal.AddLevelRecord(manufacturersId, quarazoDataId, userAccount,
                            ProductPriceRecordOperationTypeEnum.UpdateProduct, item, productspec.proLevelList, oldplmids, tra))
                        {
                            tra.Rollback();
                            conn.Close();
                            return "生成级别价格操作日志错误！";
                        }
                        //保存级别价格
                        foreach (Model.Product_level_mid prolevelmodel in productspec.proLevelList)
                        {
                            // Levels are looked up among those owned by the dealer (quarazoDataId); a
                            // level id from the request that is not found there is skipped without
                            // error.
                            var levelmodel = levels.Where(l => l.Id == Transform.TransInt64(prolevelmodel.LevelId2)).FirstOrDefault();
                            // A request row whose level is not among the dealer's levels is
                            // skipped without error.
                            if (levelmodel != null && levelmodel.Id > 0)
                            {
                                // The price is rounded to two decimals, with midpoints away from
                                // zero. For example, 9.995 becomes 10.00 and 9.994 becomes 9.99.
                                decimal orderprice = Math.Round(prolevelmodel.OrderPrice, 2, MidpointRounding.AwayFromZero);
                                // This is the default order price for this level, derived from the
                                // sale-price setting and the item's market and cost price.
                                decimal orderpricecategory = GetProductLevelOrderPrice(priceSetting, levelmodel, item.MarketPrice, item.CostPrice);

                                // A row is kept only when it differs from the default: the level
                                // cannot order, is price-on-request, has a min or max count, or
                                // has its own price. For example, orderable with no limits at 50
                                // against a default of 50 keeps no row, while 45 against 50 keeps
                                // a row.
                                if (!prolevelmodel.IsOrder || prolevelmodel.IsAllowPriceName || prolevelmodel.MinOrderCount > 0 || prolevelmodel.MaxOrderCount > 0 || orderprice != orderpricecategory)
                                {
                                    // Id 0 means the level had no row yet, so one is inserted
                                    // under a new random Id. Otherwise the row named by the string
                                    // Id2 is updated in place.
                                    if (prolevelmodel.Id == 0)
                                    {
                                        // A price equal to the default is stored as 0. For
                                        // example, default 50, price 50 and MaxOrderCount 10 give
                                        // a row with OrderPrice 0 and MaxOrderCount 10.
                                        plmidNoPutawayAllowPriceName = new Model.Product_level_mid()
                                        {
                                            Id = GetRandomId.CreateModelId(),
                                            ManufacturersId = quarazoDataId,
                                            ProductId = prolevelmodel.ProductId,
                                            LevelId = prolevelmodel.LevelId,
                                            IsOrder = prolevelmodel.IsOrder,
                                            OrderPrice = orderprice == orderpricecategory ? 0 : orderprice,
                                            MinOrderCount = prolevelmodel.MinOrderCount,
                                            MaxOrderCount = prolevelmodel.MaxOrderCount,
                                            IsAllowPriceName = prolevelmodel.IsAllowPriceName,
                                            Release = true,
                                        };
                                        if (!plmidDal.Add(plmidNoPutawayAllowPriceName, tra))
                                        {
                                            tra.Rollback();
                                            conn.Close();
                                            // Level-price failures are also sent to
                                            // ExceptionHandler before the message is returned.
                                            ExceptionHandler.HandleException("增加客户级别价格错误");
                                            return "保存客户级别价格错误！";
                                        }
                                    }
                                    else
                                    {
                                        // The update reuses the existing row Id parsed from Id2
                                        // and applies the same pricing rule as the insert branch.
                                        plmidNoPutawayAllowPriceName = new Model.Product_level_mid()
                                        {
                                            Id = Transform.TransInt64(prolevelmodel.Id2),
                                            ManufacturersId = quarazoDataId,
                                            ProductId = prolevelmodel.ProductId,
                                            LevelId = prolevelmodel.LevelId,
                                            IsOrder = prolevelmodel.IsOrder,
                                            OrderPrice = orderprice == orderpricecategory ? 0 : orderprice,
                                            MinOrderCount = prolevelmodel.MinOrderCount,
                                            MaxOrderCount = prolevelmodel.MaxOrderCount,
                                            IsAllowPriceName = prolevelmodel.IsAllowPriceName,
                                            Release = true,
                                        };
                                        if (!plmidDal.Update(plmidNoPutawayAllowPriceName, tra))
                                        {
                                            tra.Rollback();
                                            conn.Close();
                                            ExceptionHandler.HandleException("更新客户级别价格错误");
                                            return "保存客户级别价格错误！";
                                        }
                                    }

                                    // Each inserted or updated row is collected so the downstream
                                    // call can compare it with the earlier plmids.
                                    plmidsNoPutawayAllowPriceName.Add(plmidNoPutawayAllowPriceName);
                                }
                                else if (prolevelmodel.Id > 0)
                                {
                                    //有Id而不符合以上条件的进行删除级别价格
                                    if (!plmidDal.Delete(Transform.TransInt64(prolevelmodel.Id2), tra))
                                    {
                                        tra.Rollback();
                                        conn.Close();
                                        ExceptionHandler.HandleException("删除客户级别价格错误");
                                        return "保存客户级别价格错误！";
                                    }

                                    // A row that now matches the default is deleted. Its level is
                                    // still recorded as a stub carrying only LevelId, ProductId
                                    // and IsAllowPriceName false, so the downstream call also
                                    // receives levels that were removed.
                                    plmidsNoPutawayAllowPriceName.Add(new Model.Product_level_mid()
                                    {
                                        LevelId = prolevelmodel.LevelId,
                                        ProductId = prolevelmodel.ProductId,
                                        IsAllowPriceName = false,
                                    });
                                }
                            }
                        }

                        // This runs only for a dealer edit (CustomerId differs from
                        // manufacturersId) and when at least one level row was inserted, updated
                        // or deleted. It passes the old and new level rows, with the customer
                        // arguments left null.
                        if (item.CustomerId != manufacturersId && plmidsNoPutawayAllowPriceName != null && plmidsNoPutawayAllowPriceName.Count() > 0)
                        {
                            //处理分销商级别价格的下级分销商不需要提货
                            if (!plmidDal.UpdateMultiLevelProductIsAllowPriceName(manufacturersId, quarazoDataId, item.Id, plmids, plmidsNoPutawayAllowPriceName, null, null, tra))
                            {
                                tra.Rollback();
                                conn.Close();
                                ExceptionHandler.HandleException("设置所有下级经销商面议错误");
                                return "设置所有下级经销商面议错误！";
                            }
                        }

                        //保存客户指定价格
                        //保存记录操作记录
                        foreach (Model.Product_customer_mid pricingmodel in productspec.pricingList)
                        {
                            // ProductId is set on each customer-price row before logging, so the
                            // log and the inserts below refer to this product.
                            pricingmodel.ProductId = item.Id;
                        }
                        if (!propriceRecordDal.AddCustomerRecord(manufacturersId, quarazoDataId, userAccount,
                            ProductPriceRecordOperationTypeEnum.UpdateProduct, item, productspec.pricingList, pcmids, tra))
                        {
                            tra.Rollback();
                            conn.Close();
                            return "生成客户指定价格操作日志错误！";
                        }
                        // Customer prices are replaced as a whole for this dealer and product.
                        // Unlike level prices, every submitted row is inserted with a new Id and a
                        // price rounded to two decimals, with no comparison against a default.
                        pcmdal.DeleteByWhere(string.Format("ManufacturersId='{0}' and [ProductId]={1}", quarazoDataId, item.Id), tra);
                        foreach (Model.Product_customer_mid pricingmodel in productspec.pricingList)
                        {
                            pcmidNoPutawayAllowPriceName = new Model.Product_customer_mid()
                            {
                                Id = GetRandomId.CreateModelId(),
                                ManufacturersId = quarazoDataId,
                                ProductId = pricingmodel.ProductId,
                                CustomerId = pricingmodel.CustomerId,
                                IsOrder = pricingmodel.IsOrder,
                                OrderPrice = Math.Round(pricingmodel.OrderPrice, 2, MidpointRounding.AwayFromZero),
                                MinOrderCount = pricingmodel.MinOrderCount,
                                MaxOrderCount = pricingmodel.MaxOrderCount,
                                IsAllowPriceName = pricingmodel.IsAllowPriceName,
                                Release = true,
                            };
                            if (!pcmdal.Add(pcmidNoPutawayAllowPriceName, tra))
                            {
                                tra.Rollback();
                                conn.Close();
                                return "保存客户指定价格错误！";
                            }
                            pcmidsNoPutawayAllowPriceName.Add(pcmidNoPutawayAllowPriceName);
                        }

                        // This is the same downstream call as for levels, but now with the old
                        // customer rows (pcmids) and the newly inserted ones, and null level
                        // arguments.
                        if (item.CustomerId != manufacturersId && pcmidsNoPutawayAllowPriceName != null && pcmidsNoPutawayAllowPriceName.Count() > 0)
                        {
                            //处理分销商级别价格的下级分销商不需要提货
                            if (!plmidDal.UpdateMultiLevelProductIsAllowPriceName(manufacturersId, quarazoDataId, item.Id, null, null, pcmids, pcmidsNoPutawayAllowPriceName, tra))
                            {
                                tra.Rollback();
                                conn.Close();
                                ExceptionHandler.HandleException("指定价设置所有下级经销商面议错误");
                                return "指定价设置所有下级经销商面议错误！";
                            }
                        }

                        //保存商品的规格组合
                        string affiliationIdSql = (item.AffiliationId ?? string.Empty).Replace("'", "''");
                        // Single quotes in AffiliationId are doubled before it is embedded, and a
                        // null AffiliationId becomes the empty string. Spec data rows are read for
                        // this product only, while spec values and names are read for every row
                        // with that AffiliationId.
                        IList<Model.ProductSpecData> oldpsds = DataTableHelper.DataTableToList<Model.ProductSpecData>(psdal.GetList(string.Format(" AffiliationId='{0}' and ProductId={1} ", affiliationIdSql, item.Id)));
                        IList<Model.ProductSpecValue> oldpsvs = DataTableHelper.DataTableToList<Model.ProductSpecValue>(psvdal.GetList(string.Format("AffiliationId='{0}'", affiliationIdSql)));
                        IList<Model.ProductSpecName> oldpsns = DataTableHelper.DataTableToList<Model.ProductSpecName>(specNameDal.GetList(string.Format("AffiliationId='{0}'", affiliationIdSql)));
                        foreach (var prospec in productspec.productSpecInfoList)
                        {
                            // This looks for an existing combination with the same spec name id
                            // and spec value id, both parsed from their string forms.
                            IList<Model.ProductSpecData> psdModels = oldpsds.Where(ps => ps.SpecNameId == Transform.TransInt64(prospec.specNameId2) && ps.SpecValueId == Transform.TransInt64(prospec.specValueId2)).ToList();
                            var psdModel = psdModels == null || psdModels.Count <= 0 ? null : psdModels[0];
                            // When the exact combination exists, only its text changes, and the
                            // new text is written to both the spec value and the combination row.
                            // If the value row is not in oldpsvs, a new empty ProductSpecValue
                            // model is given the text and passed to Update.
                            if (psdModel != null && psdModel.Id > 0)
                            {
                                psdModel.Value = prospec.specValue;
                                var psvModel = oldpsvs.Where(sv => sv.Id == Transform.TransInt64(prospec.specValueId2)).FirstOrDefault();
                                psvModel = psvModel == null ? new Model.ProductSpecValue() : psvModel;
                                psvModel.Value = prospec.specValue;
                                // Because && short-circuits, the combination row is not updated
                                // when the spec value update fails.
                                if (!(psvdal.Update(psvModel, tra) && psdal.Update(psdModel, tra)))
                                {
                                    tra.Rollback();
                                    conn.Close();
                                    return "保存规格值错误！";
                                }
                            }
                            else
                            {
                                // When there is no exact match, the first combination with the
                                // same spec name is moved to the new value id. If none exists, a
                                // new empty model is passed to Update.
                                psdModels = oldpsds.Where(ps => ps.SpecNameId == Transform.TransInt64(prospec.specNameId2)).ToList();
                                psdModel = psdModels == null || psdModels.Count <= 0 ? new Model.ProductSpecData() : psdModels[0];
                                psdModel.Value = prospec.specValue;
                                psdModel.SpecValueId = Transform.TransInt64(prospec.specValueId2);
                                if (!psdal.Update(psdModel, tra))
                                {
                                    tra.Rollback();
                                    conn.Close();
                                    return "保存规格值错误！";
                                }
                            }

                            if (prospec.isCustom)//定制规格属性修改
                            {
                                // The spec name is matched by its string id (IdStr against
                                // specNameId2). A name that is not found is left unchanged.
                                Model.ProductSpecName specNameModel = oldpsns.FirstOrDefault(t => t.IdStr == prospec.specNameId2);
                                if (specNameModel != null)
                                {
                                    var mCustomSpecIds = new List<long>();
                                    // The custom spec id list is cleaned: ids that are not greater
                                    // than zero after Transform.TransInt64 are dropped, and
                                    // duplicates are removed in order. For example, "5,5,7" is
                                    // stored as "5,7". A null customSpecIds throws and ends in the
                                    // outer catch.
                                    foreach (var csid in prospec.customSpecIds.Split(','))
                                    {
                                        long lSpecId = Transform.TransInt64(csid);
                                        if (lSpecId > 0 && !mCustomSpecIds.Contains(lSpecId))
                                        {
                                            mCustomSpecIds.Add(lSpecId);
                                        }
                                    }

                                    specNameModel.IsAllowCustom = prospec.isAllowCustom;
                                    specNameModel.CustomSpecId = String.Join(",", mCustomSpecIds);
                                    specNameModel.MinCustomPrice = prospec.minCustomPrice;
                                    specNameModel.MaxCustomPrice = prospec.maxCustomPrice;

                                    if (!specNameDal.Update(specNameModel, tra))
                                    {
                                        tra.Rollback();
                                        conn.Close();
                                        return "保存定制规格错误！";
                                    }
                                }
                            }
                        }
                        //改变第一张图片样式
                        try
                        {
                            // Each photo with a non-blank id2 gets its seq as OrderIndex and its
                            // match flag. A false result rolls back, but an exception thrown in
                            // this loop is caught just below, which ends the photo loop and lets
                            // the update carry on.
                            foreach (ProductSpecPhoto psp in productspec.productSpecPhotoList)
                            {
                                if (!string.IsNullOrEmpty(psp.id2) && !string.IsNullOrWhiteSpace(psp.id2))
                                {
                                    if (!attachmentdal.Update(string.Format("[OrderIndex]={0},[IsMatch]={1}",
                                        psp.seq, (psp.isMatch ? 1 : 0)), string.Format("[Id]={0}", Transform.TransInt64(psp.id2)), tra))
                                    {
                                        tra.Rollback();
                                        conn.Close();
                                        return "更新图片(是否场景图)或排序错误！";
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }

                        // Only for a product without a SupplierId, DeleteUselessSpec runs on the
                        // product's AffiliationId inside the transaction. A false result rolls
                        // back.
                        if (item.SupplierId == Guid.Empty
                            && !psdal.DeleteUselessSpec(item.AffiliationId, tra))
                        {
                            tra.Rollback();
                            conn.Close();
                            return "";
                        }

                        //推荐搭配商品
                        if (item.IsProcessRecommandProduct)
                        {
                            // Recommended matches are replaced only when IsProcessRecommandProduct
                            // is set. OrderIndex follows list order starting at 1, so three
                            // entries get 1, 2 and 3, and a non-zero Id from the request is
                            // reused.
                            int recordNo = 0;
                            recommandMatchDal.DeleteByWhere(string.Format("[ProductId]={0}", item.Id), tra);
                            foreach (var recommMatchModel in productspec.recommandMatchList)
                            {
                                recordNo++;
                                if (!recommandMatchDal.Add(new Model.RecommandMatch()
                                {
                                    Id = recommMatchModel.Id == 0 ? GetRandomId.CreateModelId() : recommMatchModel.Id,
                                    ManufacturersId = quarazoDataId,
                                    ProductId = item.Id,
                                    RecommandProductId = recommMatchModel.RecommandProductId,
                                    UnitId = recommMatchModel.UnitId,
                                    OrderIndex = recordNo,
                                    Remark = "",
                                    Release = true
                                }, tra))
                                {
                                    tra.Rollback();
                                    conn.Close();
                                    return "保存推荐搭配商品错误！";
                                }
                            }
                        }

                        // For the manufacturer's own product (ManufacturersId equals CustomerId),
                        // a list of SupplierDataUpdate entries is built for putaway, price QR code
                        // and mini picture price. A putaway up or down entry is added when
                        // IsPutaway differs from the stored row.
                        if (item.ManufacturersId == item.CustomerId)
                        {
                            IList<Model.SupplierDataUpdate> supplierDataUpdateList = new List<Model.SupplierDataUpdate>();
                            supplierDataUpdateList.Add(new Model.SupplierDataUpdate()
                            {
                                ManufacturersId = item.ManufacturersId,
                                ItemId = item.IdStr,
                                Category = (int)SupplierDataUpdateCategotyEnum.ProductPutaway,
                                OperationType = (int)SupplierDataUpdateTypeEnum.ProductPutaway
                            });
                            supplierDataUpdateList.Add(new Model.SupplierDataUpdate()
                            {
                                ManufacturersId = item.ManufacturersId,
                                ItemId = item.IdStr,
                                Category = (int)SupplierDataUpdateCategotyEnum.ProductPriceQrCode,
                                OperationType = (int)SupplierDataUpdateTypeEnum.ProductPriceQrCode
                            });
                            supplierDataUpdateList.Add(new Model.SupplierDataUpdate()
                            {
                                ManufacturersId = item.ManufacturersId,
                                ItemId = item.IdStr,
                                Category = (int)SupplierDataUpdateCategotyEnum.ProductMiniPicturePrice,
                                OperationType = (int)SupplierDataUpdateTypeEnum.ProductMiniPicturePrice
                            });
                            if (productmodel.IsPutaway != item.IsPutaway)
                            {
                                supplierDataUpdateList.Add(new Model.SupplierDataUpdate()
                                {
                                    ManufacturersId = item.ManufacturersId,
                                    ItemId = item.IdStr,
                                    Category = (int)SupplierDataUpdateCategotyEnum.ProductPutaway,
                                    OperationType = item.IsPutaway ? (int)SupplierDataUpdateTypeEnum.ProductPutawayUp : (int)SupplierDataUpdateTypeEnum.ProductPutawayDown
                                });
                            }
                        }

                        // The empty string after the commit is the success result.
                        tra.Commit();
                        return "";
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged before the rollback, and its message becomes the
                        // return value. The using blocks then dispose the transaction and the
                        // connection.
                        ExceptionHandler.HandleException(ex);
                        tra.Rollback();
                        return ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// 验证商品(SKU)是否能删除
        /// </summary>
        /// <param name="lProductId">商品Id</param>
        /// <param name="strMsg">错误信息</param>
        /// <returns>True：可删除；False：不可删除</returns>
        public bool CheckDeleteProduct(Int64 lProductId, out String strMsg)
        {
            strMsg = String.Empty;
            bool bResult = false;

            try
            {
                // These are the stored procedure's parameters: the product id as input, an output
                // text of up to 100 characters, and the procedure's return value.
                SqlParameter[] parameters = {
					new SqlParameter("@ProductId", SqlDbType.BigInt),
					new SqlParameter("@ErrorInfo", SqlDbType.NVarChar,100),
					new SqlParameter("@ReturnValue", SqlDbType.Int)};
                parameters[0].Value = lProductId;
                parameters[1].Direction = ParameterDirection.Output;
                parameters[2].Direction = ParameterDirection.ReturnValue;

                using (SqlConnection conn = new SqlConnection(ConnectionString))
                {
                    // The connection is new, so it is always closed here and is opened once.
                    if (conn.State == ConnectionState.Closed) conn.Open();
                    // BuildQueryCommand comes from the base class. The command type is set to
                    // StoredProcedure afterwards, so the name is run as a procedure.
                    using (var cmd = BuildQueryCommand(conn, "Proc_ProductDelValidate", parameters))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.ExecuteNonQuery();
                    }
                }

                // Output and return values can be read only after ExecuteNonQuery has run. A
                // DBNull output gives an empty message and a DBNull return value counts as 0.
                strMsg = parameters[1].Value != null && parameters[1].Value != DBNull.Value ? Convert.ToString(parameters[1].Value) : String.Empty;
                int iResult = parameters[2].Value != null && parameters[2].Value != DBNull.Value ? Convert.ToInt32(parameters[2].Value) : 0;

                // Only a positive return value allows deletion; 0, a negative value or a missing
                // value gives false.
                if (iResult > 0) bResult = true;

                return bResult;
            }
            catch (Exception ex)
            {
                // On any exception the error is logged and false is returned, and strMsg may still
                // be empty.
                ExceptionHandler.HandleException(ex);
                return bResult;
            }
        }

        /// <summary>
        /// 级联删除商品及关联数据
        /// </summary>
        /// <param name="productId">商品Id</param>
        /// <param name="manuId">厂家Id</param>
        /// <returns>True：成功；False：失败</returns>
        public bool DeleteWithSeries(long productId, Guid manuId)
        {
            // These helper DALs are stored in instance fields shared with Update, and each is
            // rebuilt on every call.
            pcmidDal = new BraveRel.DAL.Product_customer_midDal(_dbName);
            pCustomItemDal = new BraveRel.DAL.ProductCustomItemDataDal(_dbName);
            plmidDal = new BraveRel.DAL.Product_level_midDal(_dbName);
            productSpecDal = new ProductSpecData(_dbName);
            shoppingCartDal = new ShoppingCartDataDal(_dbName);
            specNameDal = new ProductSpecName(_dbName);
            specValueDal = new ProductSpecValue(_dbName);
            BraveRel.DAL.Product_Category_mid category = new BraveRel.DAL.Product_Category_mid(_dbName);

            bool result = false;
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tra = conn.BeginTransaction())
                {
                    try
                    {
                        string pspAffId = string.Empty;
                        bool isFromSupply = false;
                        // The product is read before it is deleted, because its AffiliationId and
                        // SupplierId steer the cleanup. If no row exists, the deletes still run
                        // with an empty AffiliationId and isFromSupply false.
                        BraveRel.Model.ProductData pModel = GetModel(productId);
                        if (pModel != null)
                        {
                            pspAffId = pModel.AffiliationId;
                            isFromSupply = pModel.SupplierId != Guid.Empty;
                        }
                        // Single quotes are doubled because this value is embedded in several
                        // WHERE clauses below.
                        string pspAffIdSql = (pspAffId ?? string.Empty).Replace("'", "''");

                        //删除商品
                        this.Delete(productId, tra);
                        //删除商品级别价格
                        plmidDal.DeleteByWhere(String.Format("[ProductId]={0} AND [ManufacturersId]='{1}'", productId, manuId), tra);
                        //删除商品客户指定 
                        pcmidDal.DeleteByWhere(String.Format("[ProductId]={0} AND [ManufacturersId]='{1}'", productId, manuId), tra);
                        // For a product with a SupplierId, custom items and, further down, spec
                        // data rows are left in place.
                        if (!isFromSupply)
                        {
                            //删除自定义属性
                            pCustomItemDal.DeleteByWhere(String.Format("[ProductId]={0}", productId), tra);
                        }

                        //删除Product_Category_mid
                        category.DeleteByWhere(String.Format("[ProductId]={0}", productId), tra);
                        //删除购物车
                        shoppingCartDal.DeleteByWhere(String.Format("[ProductId]={0}", productId), tra);
                        //删除商品的规格
                        if (!isFromSupply)
                        {
                            // The deletes in this transaction, from the product row to the spec
                            // data, do not check their results, and only an exception causes a
                            // rollback.
                            productSpecDal.DeleteByWhere(String.Format("[ProductId]={0}", productId), tra);
                        }

                        // result becomes true as soon as the commit succeeds. The spec-name reset
                        // and the cleanup below do not pass tra, so they run outside the committed
                        // transaction.
                        tra.Commit();
                        result = true;

                        // For an AllCustom product, spec names with its AffiliationId lose
                        // IsAllowCustom and CustomSpecId when their Id is not a SpecNameId in
                        // ProductSpecData joined to ProductSpecValue with IsCustom = 1.
                        if (pModel != null && pModel.CustomType == (int)ProductCustomTypeEnum.AllCustom)
                        {//有属性变全部变为非定制
                            string upSetFileds = String.Format("IsAllowCustom=0,CustomSpecId=''");
                            string upWhereFileds = String.Format(" AffiliationId='{0}' AND Id Not IN \r\n                                (SELECT SpecNameId FROM ProductSpecData \r\n                                 LEFT JOIN ProductSpecValue on SpecValueId=ProductSpecValue.Id WHERE IsCustom = 1)", (pModel.AffiliationId ?? string.Empty).Replace("'", "''"));
                            specNameDal.Update(upSetFileds, upWhereFileds);
                        }

                        //删除供货商的商品
                        if (!productSpecDal.Exists(String.Format("[AffiliationId]='{0}'", pspAffIdSql)) && !isFromSupply)
                        {
                            //***清除规格名和规格值
                            specNameDal.DeleteByWhere(String.Format("[AffiliationId]='{0}'", pspAffIdSql));
                            // Spec names and values are removed only when no ProductSpecData row
                            // with this AffiliationId remains and the product has no SupplierId,
                            // so names and values still used by other products with that
                            // AffiliationId are kept.
                            specValueDal.DeleteByWhere(String.Format("[AffiliationId]='{0}'", pspAffIdSql));
                        }
                        if (pModel != null && pModel.IsFromSupply)
                        {
                            try
                            {
                                // For a product flagged IsFromSupply, its distribution record for
                                // its own ManufacturersId is deleted. A failure is logged with the
                                // supplier and product id and does not change result.
                                new ProductDistribution().DeleteByWhere(string.Format("ProductId={0} AND CustomerId='{1}'", pModel.Id, pModel.ManufacturersId));
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandler.HandleException(string.Format("删除铺货记录失败，铺货厂家（{0}）,商品（{1}）", pModel.SupplierId, pModel.Id));
                                ExceptionHandler.HandleException(ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        tra.Rollback();
                    }
                }
                conn.Close();
            }
            // The result is false when GetModel or any delete before the commit throws.
            return result;
        }

        /// <summary>
        /// 获得数量
        /// </summary>
        /// <returns></returns>
        /// <param name="affiliationId"></param>
        public int GetSpecCount(string affiliationId)
        {
            // This counts released rows (Release = 1) sharing the AffiliationId. A null id counts
            // rows with an empty AffiliationId.
            string sql = string.Format("SELECT COUNT(0) as [sepcCount] FROM [ProductData] WHERE [AffiliationId]='{0}' AND [Release]=1", (affiliationId ?? string.Empty).Replace("'", "''"));
            // A COUNT query returns one row even when nothing matches, so Rows[0] exists and holds
            // an int.
            return (int)Query(sql).Tables[0].Rows[0]["sepcCount"];
        }

        /// <summary>
        /// 获得数量批量获取结果
        /// </summary>
        /// <returns>Dictionary<AffiliationId,Count></returns>
        /// <param name="affiliationIdstr"></param>
        public Dictionary<string, int> GetSpecCountList(string affiliationIdstr)
        {
            // The input is a comma list whose entries may be wrapped in single quotes with doubled
            // quotes inside. For example, "'a','b''c', d" yields the ids a, b'c and d, and blank
            // entries are skipped.
            Dictionary<string, int> dict = new Dictionary<string, int>();
            List<string> ids = new List<string>();
            foreach (string part in (affiliationIdstr ?? string.Empty).Split(','))
            {
                string id = part.Trim();
                if (id.Length == 0) continue;
                if (id.Length >= 2 && id.StartsWith("'") && id.EndsWith("'"))
                {
                    id = id.Substring(1, id.Length - 2).Replace("''", "'");
                }
                ids.Add(id);
            }
            // An empty or null input returns an empty dictionary without querying the database.
            if (ids.Count == 0)
            {
                return dict;
            }
            // One parameter per id, named @AffiliationId0, @AffiliationId1 and so on, keeps the id
            // values out of the SQL text.
            string[] paramNames = ids.Select((id, i) => "@AffiliationId" + i).ToArray();
            // Because of GROUP BY, an AffiliationId with no released rows gets no row, so its key
            // is missing from the result rather than mapped to 0. A duplicate input id still gives
            // one row.
            string sql = string.Format("SELECT COUNT(0) as [sepcCount],AffiliationId FROM [ProductData] WHERE [AffiliationId] in ({0}) AND [Release]=1 group by AffiliationId ", string.Join(",", paramNames));
            System.Data.DataTable dt = new System.Data.DataTable();
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < paramNames.Length; i++)
                {
                    cmd.Parameters.Add(new SqlParameter(paramNames[i], SqlDbType.NVarChar) { Value = ids[i] });
                }
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    // SqlDataAdapter.Fill opens the closed connection itself and closes it again
                    // after filling.
                    da.Fill(dt);
                }
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Keys are taken from the AffiliationId text returned by the database, one
                    // entry per grouped row.
                    dict.Add(dr["AffiliationId"].ToString(), Transform.TransInt32(dr["sepcCount"].ToString()));
                }
            }
            return dict;
        }

    }
}
