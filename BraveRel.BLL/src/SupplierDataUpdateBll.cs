/*
 * Records supplier data-update entries, each tagged with a category and an operation type, for
 * companies, agencies, products, orders, promotions, notices, stock, returns, settings, scenes and
 * catalogue items. Most methods pass straight to SupplierDataUpdateDal. The company, agency and
 * product methods first check ownership, build the entries themselves, and catch and log
 * exceptions, returning false. Product entries funnel through a private ProductInsert that adds
 * two category-index entries after each one before a single Insert call, so N product changes
 * become 3N rows.
 */
using System;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 供应商数据更新表业务处理类
    /// </summary>
    public class SupplierDataUpdateBll : SupplierDataUpdate
    {
        string _dbName;
        SupplierDataUpdateDal supplierdataupdateDal;
        /// <summary>
        /// Created fresh inside CompanyInsert for the manufacturer check.
        /// </summary>
        AccountBll accountBll;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SupplierDataUpdateBll()
        {
            _dbName = "";
            // This constructor builds the DAL with its own parameterless constructor and calls the
            // base class without a name.
            supplierdataupdateDal = new SupplierDataUpdateDal();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SupplierDataUpdateBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            supplierdataupdateDal = new SupplierDataUpdateDal(dbName);
        }

        /// <summary>
        /// 添加
        /// </summary>
        public bool Insert(Model.SupplierDataUpdate supplierdu)
        {
            // Single-entry insert; the DAL result is returned, and exceptions are not caught here.
            return supplierdataupdateDal.Insert(supplierdu, null);
        }

        /// <summary>
        /// 添加
        /// </summary>
        public bool Insert(IList<Model.SupplierDataUpdate> supplierduList)
        {
            // Batch insert, also used by the private ProductInsert once each product entry has
            // been expanded.
            return supplierdataupdateDal.Insert(supplierduList, null);
        }

        /// <summary>
        /// 通过公司信息对象添加 供应商数据更新表
        /// </summary>
        public bool CompanyInsert(Model.CompanyData companyItem)
        {
            bool rflag = false;
            if (companyItem != null)
            {
                try
                {
                    // AccountBll is made with its parameterless constructor, not with the stored
                    // database name.
                    accountBll = new AccountBll();
                    Manufacturers mfModel = accountBll.GetManufacturers(companyItem.ManufacturersId);
                    // The entry is written only when a manufacturer is found and its id equals the
                    // company's ManufacturersId; a null company or a failed match gives false.
                    if ((mfModel != null) && mfModel.Id == companyItem.ManufacturersId)
                    {
                        rflag = Insert(new Model.SupplierDataUpdate
                        {
                            ManufacturersId = companyItem.ManufacturersId,
                            Category = (int)SupplierDataUpdateCategoryEnum.Company,
                            OperationType = (int)SupplierDataUpdateOperationTypeEnum.Company_UpdateCompanyInfo
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the lookup or the insert are logged, and the result stays false.
                    ExceptionHandler.HandleException(ex);
                }
            }
            return rflag;
        }

        /// <summary>
        /// 通过经销商信息对象添加 供应商数据更新表
        /// 添加和修改经销商
        /// </summary>
        public bool CustomerInsertOrUpdate(Model.CustomerData customerItem, bool isInsert)
        {
            bool rflag = false;
            // Only an agency whose ManufacturersId equals its ParentId is recorded; a null item or
            // any other agency returns false at once. isInsert chooses Agency_Insert or
            // Agency_Update.
            if (customerItem != null && (customerItem.ManufacturersId == customerItem.ParentId))
            {
                try
                {
                    rflag = Insert(new Model.SupplierDataUpdate
                    {
                        ManufacturersId = customerItem.ManufacturersId,
                        AgencyId = customerItem.Id,
                        Category = (int)SupplierDataUpdateCategoryEnum.Agency,
                        OperationType = isInsert ? (int)SupplierDataUpdateOperationTypeEnum.Agency_Insert : (int)SupplierDataUpdateOperationTypeEnum.Agency_Update
                    });
                }
                catch (Exception ex)
                {
                    // An exception from Insert is logged and leaves the result false.
                    ExceptionHandler.HandleException(ex);
                }
            }
            else
            {
                return false;
            }
            return rflag;
        }

        /// <summary>
        /// 通过经销商信息对象添加 供应商数据更新表
        /// 删除经销商
        /// </summary>
        public bool CustomerDelete(Model.CustomerData customerItem)
        {
            bool rflag = false;
            // Same ownership test as CustomerInsertOrUpdate, with the operation fixed to
            // Agency_Delete.
            if (customerItem != null && (customerItem.ManufacturersId == customerItem.ParentId))
            {
                try
                {

                    rflag = Insert(new Model.SupplierDataUpdate
                    {
                        ManufacturersId = customerItem.ManufacturersId,
                        AgencyId = customerItem.Id,
                        Category = (int)SupplierDataUpdateCategoryEnum.Agency,
                        OperationType = (int)SupplierDataUpdateOperationTypeEnum.Agency_Delete
                    });
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }
            else
            {
                return false;
            }
            return rflag;
        }

        /// <summary>
        /// 通过商品基础信息对象添加 供应商数据更新表
        /// </summary>
        public bool ProductInsert(Model.ProductData productItem, SupplierDataUpdateOperationTypeEnum operationType)
        {
            bool rflag = false;
            if (productItem != null)
            {
                try
                {
                    // A product is recorded only when its CustomerId is empty or equals its
                    // ManufacturersId; any other product returns false with nothing written.
                    if (productItem.ManufacturersId == productItem.CustomerId || productItem.CustomerId == Guid.Empty)
                    {
                        // This goes to the private overload, which adds the two category-index
                        // entries, so one product becomes three rows.
                        rflag = ProductInsert(new List<Model.SupplierDataUpdate> 
                        {
                            new Model.SupplierDataUpdate
                            {
                                ManufacturersId = productItem.ManufacturersId,
                                ItemId = productItem.IdStr,
                                Category = (int)SupplierDataUpdateCategoryEnum.Product,
                                OperationType = (int)operationType
                            }
                        });
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
            }
            return rflag;
        }

        /// <summary>
        /// 通过商品信息对象添加 供应商数据更新表
        /// </summary>
        public bool ProductInsert(IList<Model.ProductData> productList, SupplierDataUpdateOperationTypeEnum operationType)
        {
            bool rflag = false;
            // Null or empty input returns false before the try block.
            if (productList != null && productList.Count > 0)
            {
                try
                {
                    IList<Model.SupplierDataUpdate> productUDList = new List<Model.SupplierDataUpdate>();
                    foreach (Model.ProductData item in productList)
                    {
                        // Example: of three products, one belongs to another customer, so two
                        // entries are built and later expanded to six rows. If none pass the
                        // filter, the private overload gets an empty list and returns false.
                        if (item.ManufacturersId == item.CustomerId || item.CustomerId == Guid.Empty)
                        {
                            productUDList.Add(new Model.SupplierDataUpdate
                            {
                                ManufacturersId = item.ManufacturersId,
                                ItemId = item.IdStr,
                                Category = (int)SupplierDataUpdateCategoryEnum.Product,
                                OperationType = (int)operationType
                            });
                        }
                    }
                    rflag = ProductInsert(productUDList);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                    rflag = false;
                }

            }
            else
            {
                return false;
            }
            return rflag;
        }
        /// <summary>
        /// 通过商品基础信息对象添加 供应商数据更新表
        /// </summary>
        public bool ProductInsert(IList<Model.ProductData> productList)
        {
            bool rflag = false;
            if (productList != null && productList.Count > 0)
            {
                try
                {
                    IList<Model.SupplierDataUpdate> productUDList = new List<Model.SupplierDataUpdate>();
                    foreach (Model.ProductData item in productList)
                    {
                        // Same ownership filter, but the operation comes from each product's
                        // State: Show maps to Product_OnTheShelf and any other state to
                        // Product_TakenOff.
                        if (item.ManufacturersId == item.CustomerId || item.CustomerId == Guid.Empty)
                        {
                            productUDList.Add(new Model.SupplierDataUpdate
                            {
                                ManufacturersId = item.ManufacturersId,
                                ItemId = item.IdStr,
                                Category = (int)SupplierDataUpdateCategoryEnum.Product,
                                OperationType = (item.State == (int)ProductState.Show)?(int)SupplierDataUpdateOperationTypeEnum.Product_OnTheShelf:(int)SupplierDataUpdateOperationTypeEnum.Product_TakenOff
                            });
                        }
                    }
                    rflag = ProductInsert(productUDList);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                    rflag = false;
                }

            }
            else
            {
                return false;
            }
            return rflag;
        }
        #region 私有方法
        /// <summary>
        /// 通过商品更新信息对象添加 供应商数据更新表
        /// </summary>
        private bool ProductInsert(IList<Model.SupplierDataUpdate> supplierduList)
        {
            bool rflag = false;
            // A null or empty entry list returns false without touching the database.
            if (supplierduList != null && supplierduList.Count > 0)
            {
                try
                {
                    IList<Model.SupplierDataUpdate> productUDList = new List<Model.SupplierDataUpdate>();
                    foreach (Model.SupplierDataUpdate item in supplierduList)
                    {
                        // Each entry is kept and immediately followed by its ProductHistCategory
                        // and ProductCategory entries with the same manufacturer and ItemId, so
                        // the order per item is entry, history index, category index.
                        productUDList.Add(item);

                        //插入类目并集索引到历史并集索引表
                        productUDList.Add(new Model.SupplierDataUpdate
                        {
                            ManufacturersId = item.ManufacturersId,
                            ItemId = item.ItemId,
                            Category = (int)SupplierDataUpdateCategoryEnum.ProductHistCategory,
                            OperationType = (int)SupplierDataUpdateOperationTypeEnum.ProductHistCategory_Update
                        });

                        //插入类目并集索引到类目索引表
                        productUDList.Add(new Model.SupplierDataUpdate
                        {
                            ManufacturersId = item.ManufacturersId,
                            ItemId = item.ItemId,
                            Category = (int)SupplierDataUpdateCategoryEnum.ProductCategory,
                            OperationType = (int)SupplierDataUpdateOperationTypeEnum.ProductCategory_Update
                        });
                    }
                    // All rows go in one Insert call, and its result becomes the method's result.
                    rflag = Insert(productUDList);
                }
                catch (Exception ex)
                {
                    // Errors are logged and reported as false.
                    ExceptionHandler.HandleException(ex);
                    rflag = false;
                }

            }
            else
            {
                return false;
            }
            return rflag;
        }
        #endregion


        /// <summary>
        /// 通过订单信息对象添加 供应商数据更新表 包括订单明细
        /// </summary>
        public bool OrderInfoInsert(Model.OrderData orderItem, bool isInsert)
        {
            // The order entries are built inside the DAL, and isInsert is passed through; this
            // method and those below have no try block, so DAL exceptions reach the caller.
            return supplierdataupdateDal.OrderInfoInsert(orderItem, isInsert, null);
        }

        /// <summary>
        /// 通过订单状态信息对象添加 供应商数据更新表
        /// </summary>
        public bool OrderStateInsert(Model.OrderData orderItem)
        {
            return supplierdataupdateDal.OrderStateInsert(orderItem, null);
        }

        /// <summary>
        /// 通过(订单id，会员id，经销商id)/前台订单编号 插入数据到供应商更新数据表
        /// </summary>
        public bool OrderOtherInsert(long orderId, string otherId, SupplierDataUpdateOperationTypeEnum operationType)
        {
            // This overload identifies the order by id, while the next takes the whole order
            // object; both pass otherId and the operation through.
            return supplierdataupdateDal.OrderOtherInsert(orderId, otherId, operationType, null);

        }

        /// <summary>
        /// 通过(订单id，会员id，经销商id)/前台订单编号 插入数据到供应商更新数据表
        /// </summary>
        public bool OrderOtherInsert(Model.OrderData orderItem, string otherId, SupplierDataUpdateOperationTypeEnum operationType)
        {
            return supplierdataupdateDal.OrderOtherInsert(orderItem, otherId, operationType, null);

        }

        /// <summary>
        /// 添加活动更新到供应商数据更新表
        /// </summary>
        public bool PromotionActivityInsert(Guid quarazoDataId, string itemId, SupplierDataUpdateOperationTypeEnum promotionactivityoperation)
        {
            // Unlike most methods here, this one, NoticeInsert and SystemSettingInsert call the
            // DAL without a trailing null argument.
            return supplierdataupdateDal.PromotionActivityInsert(quarazoDataId, itemId, promotionactivityoperation);
        }

        /// <summary>
        /// 添加推送任务到供应商数据更新表
        /// </summary>
        public bool NoticeInsert(Guid quarazoDataId, List<Guid> agencyIdList, Guid noticeId, string noticeTitle)
        {
            // The agency list, notice id and title go to the DAL together; this layer does no
            // check on an empty agency list.
            return supplierdataupdateDal.NoticeInsert(quarazoDataId, agencyIdList, noticeId, noticeTitle);
        }

        /// <summary>
        /// 添加客户等级到供应商数据更新表
        /// </summary>
        /// <param name="level"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public bool CustomerLevelInsert(Model.LevelData level, int operation)
        {
            // The operation is a plain int here rather than SupplierDataUpdateOperationTypeEnum.
            return supplierdataupdateDal.CustomerLevelInsert(level, operation, null);
        }

        /// <summary>
        /// 添加库存信息到供应商数据更新表
        /// </summary>
        public bool StockInfoInsert(Model.SupplierDataUpdate supplierdu)
        {
            // The caller supplies the complete entry; nothing is filled in at this layer.
            return supplierdataupdateDal.StockInfoInsert(supplierdu, null);
        }

        /// <summary>
        /// 插入退货发货成功数据到供应商数据更新表
        /// </summary>
        public bool ReturnBillCargoSend(Model.ReturnBill returnbill)
        {
            // Records a successful return shipment; the cancel counterpart below takes the same
            // argument.
            return supplierdataupdateDal.ReturnBillCargoSend(returnbill, null);
        }

        /// <summary>
        /// 插入退货取消发货成功数据到供应商数据更新表
        /// </summary>
        public bool ReturnBillCancelCargoSend(Model.ReturnBill returnbill)
        {
            return supplierdataupdateDal.ReturnBillCancelCargoSend(returnbill, null);
        }

        /// <summary>
        /// 添加系统设置更新数据到供应商数据更新表 
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="operationType"></param>
        /// <returns></returns>
        public bool SystemSettingInsert(Guid quarazoDataId, SupplierDataUpdateOperationTypeEnum operationType)
        {
            return supplierdataupdateDal.SystemSettingInsert(quarazoDataId, operationType);
        }


        /// <summary>
        /// 场景分类id为空时（修改话题等构成的更新）---场景类目基础信息
        /// </summary>
        /// <param name="sceneId">场景分类编号</param>
        /// <param name="operationType">维度</param>
        public bool SceneCategoryInsert(Guid sceneId, SupplierDataUpdateOperationTypeEnum operationType)
        {
            // This overload is keyed by scene id alone; the next one takes a Scene object.
            return supplierdataupdateDal.SceneCategoryInsert(sceneId, operationType, null);
        }

        /// <summary>
        /// 场景分类id为非空数据(场景分类是从数据库获取)---场景类目基础信息
        /// </summary>
        /// <param name="scene">当前场景分类</param>
        /// <param name="operationType">维度</param>
        public bool SceneCategoryInsert(Model.Scene scene, SupplierDataUpdateOperationTypeEnum operationType)
        {
            return supplierdataupdateDal.SceneCategoryInsert(scene, operationType, null);
        }

        /// <summary>
        ///     场景分类图片id集合为空和场景分类id不为空时---场景分类图片
        /// </summary>
        /// <param name="sceneId">场景分类编号</param>
        /// <param name="attpicList">场景分类图片编号数组</param>
        /// <param name="operationType">维度</param>
        /// <returns></returns>
        public bool SceneCategoryPicInsert(Guid sceneId, List<Model.AttachmentOtherData> attpicList, SupplierDataUpdateOperationTypeEnum operationType)
        {
            // Scene picture entries by scene id, with the picture list passed as given.
            return supplierdataupdateDal.SceneCategoryPicInsert(sceneId, attpicList, operationType, null);
        }

        /// <summary>
        ///     场景分类图片id集合不为空和场景分类id非空数据(场景分类图片是从数据库获取)---场景分类图片
        /// </summary>
        /// <param name="scene">当前场景分类</param>
        /// <param name="attpicList">场景分类图片编号数组</param>
        /// <param name="operationType">维度</param>
        public bool SceneCategoryPicInsert(Model.Scene scene, List<Model.AttachmentOtherData> attpicList, SupplierDataUpdateOperationTypeEnum operationType)
        {
            return supplierdataupdateDal.SceneCategoryPicInsert(scene, attpicList, operationType, null);
        }

        /// <summary>
        /// 修改组件添加更新场景类目点击任务
        /// </summary>
        /// <param name="attPicId"></param>
        /// <param name="operationType"></param>
        public bool SceneCateogryCusPicInsert(Guid quarazoDataId, Guid userId, long attPicId, SupplierDataUpdateOperationTypeEnum operationType)
        {
            // quarazoDataId and userId go to the DAL together with the picture id.
            return supplierdataupdateDal.SceneCateogryCusPicInsert(quarazoDataId, userId, attPicId, operationType, null);
        }

        /// <summary>
        /// 更新 商品类目
        /// </summary>
        /// <param name="category">要同步的商品类目</param>
        /// <param name="operationType">更新类型枚举</param>
        public bool ProductCategoryInsert(Model.ProductCategoryData category, SupplierDataUpdateOperationTypeEnum operationType)
        {
            // The category, unit, brand and label methods share one shape: the model and operation
            // type go to the DAL, and its result returns unchanged.
            return supplierdataupdateDal.ProductCategoryInsert(category, operationType, null);
        }

        /// <summary>
        /// 添加 商品单位
        /// </summary>
        /// <param name="unit">要同步的商品单位</param>
        /// <param name="operationType">维度</param>
        public bool ProductUnitInsert(Model.UnitData unit, SupplierDataUpdateOperationTypeEnum operationType)
        {
            return supplierdataupdateDal.ProductUnitInsert(unit, operationType, null);
        }

        /// <summary>
        /// 添加 商品品牌
        /// </summary>
        /// <param name="brand">要同步的品牌</param>
        /// <param name="operationType">维度</param>
        public bool ProductBrandInsert(Model.BrandData brand, SupplierDataUpdateOperationTypeEnum operationType)
        {
            return supplierdataupdateDal.ProductBrandInsert(brand, operationType, null);
        }

        /// <summary>
        /// 添加 商品标签
        /// </summary>
        /// <param name="label">要同步的商品标签</param>
        /// <param name="operationType">维度</param>
        public bool ProductLableInsert(Model.ProductLabelData label, SupplierDataUpdateOperationTypeEnum operationType)
        {
            return supplierdataupdateDal.ProductLableInsert(label, operationType, null);
        }
    }
}
