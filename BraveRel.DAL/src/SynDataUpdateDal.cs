/*
 * Queues synchronization records of type SynDataUpdate, each naming a changed item, its category,
 * an operation type and a source and target. Entity-specific helpers build records from an
 * entity's ManufacturersId and Id. These helpers cover products, categories, units, brands,
 * labels, price levels, bank accounts, settings and price records. Everything funnels into
 * Insert(IList, SqlTransaction), which stamps a fresh id and a creation time on each record and
 * writes it through the inherited Add. Insert(SynDataUpdate, trans) expands one template across
 * its ManuIdList and ItemIdList through copyData, and the private ProductInsert adds follow-up
 * records for deletions. Several helpers skip entities whose CustomerId is set and differs from
 * ManufacturersId.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;   
using BraveRel.Model.Enum; 

namespace BraveRel.DAL
{
    public class SynDataUpdateDal : SynDataUpdate
    {
        /// <summary>
        /// Expands one template into records. With neither list filled it makes a single copy; with
        /// both filled it makes the cross product; with only one filled it makes one record per
        /// entry. Example: ManuIdList {A,B} and ItemIdList {"1","2","3"} give 6 records with
        /// TargetId A or B and ItemId "1" to "3". A null DTO yields an empty list, which
        /// Insert(list) accepts and reports as true with nothing written.
        /// </summary>
        public bool Insert(Model.SynDataUpdate DTO, SqlTransaction trans)
        {
            bool flag = false;
            try
            {
                List<Model.SynDataUpdate> DTOList = new List<Model.SynDataUpdate>();
                if(DTO != null)
                {
                    // A list counts as absent when it is null or has no entries.
                    if((DTO.ManuIdList == null || DTO.ManuIdList.Count <= 0) && (DTO.ItemIdList == null || DTO.ItemIdList.Count <= 0))
                    {
                        // Guid.Empty and "" make copyData keep the template's own TargetId and
                        // ItemId.
                        DTOList.Add(copyData(DTO, Guid.Empty, ""));
                    }
                    else if(DTO.ManuIdList != null && DTO.ManuIdList.Count > 0 &&  DTO.ItemIdList != null && DTO.ItemIdList.Count > 0)
                    {
                        foreach(Guid manuId in DTO.ManuIdList)
                        {
                            foreach(string itemId in DTO.ItemIdList)
                            {
                                DTOList.Add(copyData(DTO, manuId, itemId));
                            }
                        }
                    }
                    else if(DTO.ManuIdList != null && DTO.ManuIdList.Count > 0)
                    {
                        foreach(Guid manuId in DTO.ManuIdList)
                        {
                            DTOList.Add(copyData(DTO, manuId, ""));
                        }
                    }
                    else if(DTO.ItemIdList != null && DTO.ItemIdList.Count > 0)
                    {
                        foreach(string itemId in DTO.ItemIdList)
                        {
                            DTOList.Add(copyData(DTO, Guid.Empty, itemId));
                        }
                    }
                }
                // The batch result is returned as is; an exception during expansion leaves flag
                // false.
                flag = Insert(DTOList, trans);
            }
            catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return flag;
        }

        /// <summary>
        /// Writes the records in order and changes the caller's objects in place, since Id and
        /// CreateTime are set on them. Any exception in the loop is logged and makes the result
        /// false.
        /// </summary>
        public bool Insert(IList<Model.SynDataUpdate> list, SqlTransaction trans)
        {
            bool flag = true;
            try
            {
                DateTime now = DateTime.Now;
                foreach(Model.SynDataUpdate item in list)
                {
                    // Every record gets a new id, overwriting whatever the caller set.
                    item.Id = GetRandomId.CreateModelId();

                    // DateTime.MinValue is the default of an unset DateTime, so only records
                    // without an explicit time are stamped, and all of them share the same batch
                    // timestamp.
                    if(item.CreateTime == DateTime.MinValue)
                    {
                        item.CreateTime = now;
                    }

                    // With a transaction, the first Add that returns false ends the loop with
                    // false. Rows already added are not undone here; this method never commits or
                    // rolls back, so that is left to whoever owns trans.
                    if(trans != null)
                    {
                        if(!Add(item, trans))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Without a transaction, Add's return value is ignored, so a failed row
                        // neither stops the loop nor changes the result; only an exception does.
                        Add(item);
                    }
                }
            }
            catch(Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// 商品资料新增
        /// </summary>
        /// <param name="productItem"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public bool ProductInsert(Model.ProductData productItem, SynDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            // A product is queued only when IsToDropship is set and its CustomerId is empty or
            // equal to ManufacturersId; every other case, including null, returns false. The tran
            // argument is not used, and the record goes through the private overload, which
            // inserts without a transaction.
            if(productItem != null && productItem.IsToDropship)
            {
                if(productItem.ManufacturersId == productItem.CustomerId
                    || productItem.CustomerId == Guid.Empty)
                {
                    return this.ProductInsert(new List<Model.SynDataUpdate> { 
                        new Model.SynDataUpdate
                        {
                            SourceId = productItem.ManufacturersId,
                            ItemId = productItem.IdStr,
                            Category = (int)SynCateoryEnum.SynProductData,
                            OperationType = (int)operationType
                        }
                    });
                }
            }
            return false;
        }
        /// <summary>
        /// 商品资料新增
        /// </summary>
        /// <param name="productList"></param>
        /// <param name="operationType"></param>
        /// <returns></returns>
        public bool ProductInsert(IList<Model.ProductData> productList, SynDataUpdateOperationTypeEnum operationType)
        {
            // Applies the same IsToDropship and ownership filter to each product and skips those
            // that fail it. If none pass, the private overload gets an empty list and returns
            // false, the same result as a null or empty productList.
            if(productList != null && productList.Count > 0)
            {
                try
                {
                    IList<Model.SynDataUpdate> list = new List<Model.SynDataUpdate>();
                    foreach(Model.ProductData item in productList)
                    {
                        if(item.IsToDropship)
                        {
                            if(item.ManufacturersId == item.CustomerId
                                || item.CustomerId == Guid.Empty)
                            {
                                list.Add(new Model.SynDataUpdate
                                {
                                    SourceId = item.ManufacturersId,
                                    ItemId = item.IdStr,
                                    Category = (int)SynCateoryEnum.SynProductData,
                                    OperationType = (int)operationType
                                });
                            }
                        }
                    }
                    return this.ProductInsert(list);
                }
                catch(Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// 商品资料新增
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private bool ProductInsert(IList<Model.SynDataUpdate> list)
        {
            // Copies the records and adds companions. Each Delete gains a DeleteSyn record in
            // SynProductPriceRecord and a DeleteSynAll record in SynLaunchData for the same
            // SourceId and ItemId. Each DeleteSynAll gains one SynLaunchData DeleteSynAll record.
            // Example: one Delete input becomes three rows, and one DeleteSynAll input becomes
            // two. A null or empty list returns false without writing.
            if(list != null && list.Count > 0)
            {
                try
                {
                    IList<Model.SynDataUpdate> list2 = new List<Model.SynDataUpdate>();
                    foreach(Model.SynDataUpdate item in list)
                    {
                        // The original record is placed ahead of its companions.
                        list2.Add(item);

                        if(item.OperationType == (int)SynDataUpdateOperationTypeEnum.Delete)
                        {
                            list2.Add(new Model.SynDataUpdate
                            {
                                SourceId = item.SourceId,
                                ItemId = item.ItemId,
                                Category = (int)SynCateoryEnum.SynProductPriceRecord,
                                OperationType = (int)SynDataUpdateOperationTypeEnum.DeleteSyn
                            });
                            list2.Add(new Model.SynDataUpdate
                            {
                                SourceId = item.SourceId,
                                ItemId = item.ItemId,
                                Category = (int)SynCateoryEnum.SynLaunchData,
                                OperationType = (int)SynDataUpdateOperationTypeEnum.DeleteSynAll
                            });
                        }

                        if(item.OperationType == (int)SynDataUpdateOperationTypeEnum.DeleteSynAll)
                        {
                            list2.Add(new Model.SynDataUpdate
                            {
                                SourceId = item.SourceId,
                                ItemId = item.ItemId,
                                Category = (int)SynCateoryEnum.SynLaunchData,
                                OperationType = (int)SynDataUpdateOperationTypeEnum.DeleteSynAll
                            });
                        }
                    }
                    // A null transaction makes Insert call Add(item) and ignore per-row results,
                    // so this is true unless an exception occurs.
                    return this.Insert(list2, null);
                }
                catch(Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// 商品分类资料新增
        /// </summary>
        /// <param name="category"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public bool ProductCategoryInsert(Model.ProductCategoryData category, SynDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            // Writes one record through Insert(DTO, tran) when the category's CustomerId is empty
            // or equals ManufacturersId, with the Id as ItemId text. A null category, or one owned
            // by a different customer, returns true without writing, so "nothing to sync" counts
            // as success here, unlike the product overloads.
            if(category != null)
            {
                if(category.ManufacturersId == category.CustomerId
                    || category.CustomerId == Guid.Empty)
                {
                    return this.Insert(new Model.SynDataUpdate
                    {
                        SourceId = category.ManufacturersId,
                        ItemId = category.Id.ToString(),
                        Category = (int)SynCateoryEnum.SynProductCategoryData,
                        OperationType = (int)operationType
                    }, tran);
                }
            }
            return true;
        }
        /// <summary>
        /// 商品单位资料新增
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public bool ProductUnitInsert(Model.UnitData unit, SynDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            if(unit != null)
            {
                // Same ownership rule and return values as ProductCategoryInsert, recorded under
                // SynProductUnitData.
                if(unit.ManufacturersId == unit.CustomerId
                    || unit.CustomerId == Guid.Empty)
                {
                    return this.Insert(new Model.SynDataUpdate
                    {
                        SourceId = unit.ManufacturersId,
                        ItemId = unit.Id.ToString(),
                        Category = (int)SynCateoryEnum.SynProductUnitData,
                        OperationType = (int)operationType
                    }, tran);
                }
            }
            return true;
        }
        /// <summary>
        /// 商品品牌资料新增
        /// </summary>
        /// <param name="brand"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public bool ProductBrandInsert(Model.BrandData brand, SynDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            if(brand != null)
            {
                // Same ownership rule and return values as ProductCategoryInsert, recorded under
                // SynProductBrandData.
                if(brand.ManufacturersId == brand.CustomerId
                    || brand.CustomerId == Guid.Empty)
                {
                    return this.Insert(new Model.SynDataUpdate
                    {
                        SourceId = brand.ManufacturersId,
                        ItemId = brand.Id.ToString(),
                        Category = (int)SynCateoryEnum.SynProductBrandData,
                        OperationType = (int)operationType
                    }, tran);
                }
            }
            return true;
        }
        /// <summary>
        /// 商品价签资料新增
        /// </summary>
        /// <param name="label"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public bool ProductLableInsert(Model.ProductLabelData label, SynDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            if(label != null)
            {
                // Same ownership rule and return values as ProductCategoryInsert, recorded under
                // SynProductLableData.
                if(label.ManufacturersId == label.CustomerId
                    || label.CustomerId == Guid.Empty)
                {
                    return this.Insert(new Model.SynDataUpdate
                    {
                        SourceId = label.ManufacturersId,
                        ItemId = label.Id.ToString(),
                        Category = (int)SynCateoryEnum.SynProductLableData,
                        OperationType = (int)operationType
                    }, tran);
                }
            }
            return true;
        }
        /// <summary>
        /// 客户等级同步(国家)
        /// </summary>
        /// <param name="targetId">目标Id</param>
        /// <param name="level">客户等级</param>
        /// <param name="operationType">操作类型</param>
        /// <param name="tran">事务</param>
        /// <returns></returns>
        public bool CustomerLevelInsert(Guid targetId, Model.LevelData level, SynDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            // No ownership check: any non-null level is queued. targetId is stored as TargetId,
            // and the level's ManufacturersId becomes SourceId.
            if(level != null)
            {
                return this.Insert(new Model.SynDataUpdate {
                    SourceId = level.ManufacturersId,
                    TargetId = targetId,
                    ItemId = level.IdStr,
                    Category = (int)SynCateoryEnum.SynBasePriceLevelId,
                    OperationType = (int)operationType
                }, tran);
            }
            return true;
        }
        /// <summary>
        /// 银行账户
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="bankAccount"></param>
        /// <param name="operationType"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool BankAccountInsert(Guid manufacturersId, Model.BankAccountData bankAccount, SynDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            if(bankAccount != null)
            {
                // SourceId comes from the manufacturersId argument, not from the bank account.
                return this.Insert(new Model.SynDataUpdate
                {
                    SourceId = manufacturersId,
                    ItemId = bankAccount.IdStr,
                    Category = (int)SynCateoryEnum.SynAgentBankAccount,
                    OperationType = (int)operationType
                }, tran);
            }
            return true;
        }
        /// <summary>
        /// 同步系统设置
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public bool SystemSettingInsert(Model.SystemSetting setting, SynDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            if(setting != null)
            {
                // No ownership check: any non-null setting is queued with its ManufacturersId as
                // SourceId; null returns true.
                return this.Insert(new Model.SynDataUpdate
                {
                    SourceId = setting.ManufacturersId,
                    ItemId = setting.Id.ToString(),
                    Category = (int)SynCateoryEnum.SynSystemSetting,
                    OperationType = (int)operationType
                }, tran);
            }
            return true;
        }
        /// <summary>
        /// 代理商商品价位标签同步
        /// </summary>
        /// <param name="ppRecord"></param>
        /// <param name="operationType"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public bool ProductPriceRecordInsert(Model.ProductPriceRecord ppRecord, SynDataUpdateOperationTypeEnum operationType, SqlTransaction tran)
        {
            if(ppRecord != null)
            {
                // Remark joins ProductId and PriceLevelId with a comma, so values 12 and 3 give
                // "12,3". The category is ProductPriceRecord, not the SynProductPriceRecord used
                // for product deletions.
                return this.Insert(new Model.SynDataUpdate
                {
                    SourceId = ppRecord.ManufacturersId,
                    ItemId = ppRecord.Id.ToString(),
                    Category = (int)SynCateoryEnum.ProductPriceRecord,
                    OperationType = (int)operationType,
                    Remark = string.Format("{0},{1}", ppRecord.ProductId, ppRecord.PriceLevelId)
                }, tran);
            }
            return true;
        }
        /// <summary>
        /// 商品批量新增时使用,循环插入
        /// </summary>
        /// <param name="recordList"></param>
        /// <param name="operationType"></param>
        /// <returns></returns>
        public bool ProductPriceRecordInsert(IList<Model.ProductPriceRecord> recordList, SynDataUpdateOperationTypeEnum operationType)
        {
            // Records with an empty ManufacturersId are skipped and no Remark is set; the batch is
            // written without a transaction. A null or empty input returns false, but a list whose
            // records are all skipped returns true, because Insert accepts an empty list.
            if(recordList != null && recordList.Count > 0)
            {
                try
                {
                    IList<Model.SynDataUpdate> list = new List<Model.SynDataUpdate>();
                    foreach(Model.ProductPriceRecord item in recordList)
                    {
                        if(item.ManufacturersId != Guid.Empty)
                        {
                            list.Add(new Model.SynDataUpdate
                            {
                                SourceId = item.ManufacturersId,
                                ItemId = item.Id.ToString(),
                                Category = (int)SynCateoryEnum.ProductPriceRecord,
                                OperationType = (int)operationType
                            });
                        }
                    }

                    return Insert(list, null);
                }
                catch(Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 根据源复制新数据
        /// </summary>
        /// <param name="DTO"></param>
        /// <param name="manuId"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private Model.SynDataUpdate copyData(Model.SynDataUpdate DTO, Guid manuId, string itemId)
        {
            // TargetId and ItemId are replaced only by a real value; Guid.Empty or an empty string
            // keeps the template's. The other fields are copied, and Id and CreateTime are left
            // for Insert(list) to fill.
            return new Model.SynDataUpdate
            {
                SourceId = DTO.SourceId,
                TargetId = (manuId == Guid.Empty ? DTO.TargetId: manuId),
                ItemId = (string.IsNullOrEmpty(itemId) ? DTO.ItemId : itemId),
                Category = DTO.Category,
                OperationType = DTO.OperationType,
                Remark = DTO.Remark
            };
        }
    }
}
