/*
 * Writes data-synchronisation records when products, categories, units, brands, labels, customer
 * levels, bank accounts, system settings or product price records change. Each method hands the
 * entity and the operation type to the matching SynDataUpdateDal method and returns that method's
 * boolean unchanged. The single-entity methods pass null as the DAL's last argument. The
 * product-list overload calls a DAL overload that has no such argument.
 */
using System;
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Data.SqlClient;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类SynDataUpdateBll 
    /// </summary>
    public class SynDataUpdateBll : BraveRel.Model.SynDataUpdate
    {
        /// <summary>
        /// Created once in the only constructor; there is no database-name constructor, so every
        /// call goes through the DAL's default connection.
        /// </summary>
        BraveRel.DAL.SynDataUpdateDal dal = null;
        public SynDataUpdateBll()
        {
            dal = new SynDataUpdateDal();
        }

        /// <summary>
        /// 根据商品信息写入数据同步记录
        /// </summary>
        public bool ProductInsert(Model.ProductData product, SynDataUpdateOperationTypeEnum operationType)
        {
            // Null fills the DAL method's final parameter, and callers of this wrapper have no way
            // to supply it.
            return dal.ProductInsert(product, operationType, null);
        }
        public bool ProductInsert(IList<Model.ProductData> productList, SynDataUpdateOperationTypeEnum operationType)
        {
            // The whole list goes to the DAL in one call, so a single bool reports the outcome for
            // all products together.
            return dal.ProductInsert(productList, operationType);
        }
        public bool ProductCategoryInsert(Model.ProductCategoryData category, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.ProductCategoryInsert(category, operationType, null);
        }
        public bool ProductUnitInsert(Model.UnitData unit, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.ProductUnitInsert(unit, operationType, null);
        }
        public bool ProductBrandInsert(Model.BrandData brand, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.ProductBrandInsert(brand, operationType, null);
        }
        public bool ProductLableInsert(Model.ProductLabelData label, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.ProductLableInsert(label, operationType, null);
        }
        /// <summary>
        /// targetId is forwarded ahead of the level in the order the DAL method takes them.
        /// </summary>
        public bool CustomerLevelInsert(Guid targetId, Model.LevelData level, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.CustomerLevelInsert(targetId, level, operationType, null);
        }
        /// <summary>
        /// manufacturersId is forwarded with the account; the operation type decides how the DAL
        /// records the change.
        /// </summary>
        public bool BankAccountInsert(Guid manufacturersId, Model.BankAccountData bankAccount, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.BankAccountInsert(manufacturersId, bankAccount, operationType, null);
        }
        public bool SystemSettingInsert(Model.SystemSetting setting, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.SystemSettingInsert(setting, operationType, null);
        }

        /// <summary>
        /// Price records follow the same pattern: the entity and the operation type are forwarded,
        /// with null for the last argument.
        /// </summary>
        public bool ProductPriceRecordInsert(Model.ProductPriceRecord ppRecord, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.ProductPriceRecordInsert(ppRecord, operationType, null);
        }
    }
}
