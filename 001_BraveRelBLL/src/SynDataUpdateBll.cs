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
        BraveRel.DAL.SynDataUpdateDal dal = null;
        public SynDataUpdateBll()
        {
            dal = new SynDataUpdateDal();
        }

        /// <summary>
        /// 根据商品信息写入数据同步记录
        /// </summary>
        public bool ProductInsert(ProductData product, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.ProductInsert(product, operationType);
        }
        public bool ProductInsert(IList<ProductData> productList, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.ProductInsert(productList, operationType);
        }
        public bool ProductCategoryInsert(ProductCategoryData category, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.ProductCategoryInsert(category, operationType);
        }
        public bool ProductUnitInsert(UnitData unit, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.ProductUnitInsert(unit, operationType);
        }
        public bool ProductBrandInsert(BrandData brand, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.ProductBrandInsert(brand, operationType);
        }
        public bool ProductLableInsert(ProductLabelData label, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.ProductLableInsert(label, operationType);
        }
        public bool CustomerLevelInsert(Guid targetId, LevelData level, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.CustomerLevelInsert(targetId, level, operationType);
        }
        public bool BankAccountInsert(Guid manufacturersId, BankAccountData bankAccount, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.BankAccountInsert(manufacturersId, bankAccount, operationType);
        }
        public bool SystemSettingInsert(SystemSetting setting, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.SystemSettingInsert(setting, operationType);
        }

        public bool ProductPriceRecordInsert(ProductPriceRecord ppRecord, SynDataUpdateOperationTypeEnum operationType)
        {
            return dal.ProductPriceRecordInsert(ppRecord, operationType);
        }
    }
}
