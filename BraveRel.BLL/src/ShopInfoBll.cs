/*
 * Business layer for supplier shops. GetModelInfo loads one shop by a filter, then fills its
 * attachments, products, custom data, return policies and category weights from separate helpers,
 * and merges the weighted category ids into CategoryIds. SaveData hands the shop and its child
 * lists to the data layer. On success it passes the shop to RedisBll.SetSupplyShop and can also
 * save base info in a named database. The visit methods write shop or product visit rows for
 * accounts that resolve to a manufacturer. The category weight methods either reset validity flags
 * by date or read weights through the data layer.
 */
namespace BraveRel.BLL
{	
	using System;
	using System.Data;
    using System.Linq;
    using System.Collections.Generic;
	using Model;
	using Comm;
	using DAL;
    using Model.Enum;

	public class ShopInfoBll : ShopInfo
    {
        private string supplyDBName = "SupplyDB";
        ShopInfoDal _dal = new ShopInfoDal();
        private AttachmentDataBll attachmentBll;
        private ShopProduct shopProductBll;
        private ShopCustomData shopCustomDataBll;
        private ShopReturnPolicy shopReturnPolicyBll;
        private SupplyProductBll supplyProductBll;

        /// <summary>
        /// 查询店铺详情
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public BraveRel.Model.ShopInfo GetModelInfo(string where)
        {
            // The helpers are created again on every call and stored in fields, so each call
            // replaces the previous call's instances. The attachment helper is bound to the
            // database name held in supplyDBName.
            attachmentBll = new AttachmentDataBll(supplyDBName);
            shopProductBll = new ShopProduct();
            shopCustomDataBll = new ShopCustomData();
            shopReturnPolicyBll = new ShopReturnPolicy();
            supplyProductBll = new SupplyProductBll();
            var model = new Model.ShopInfo();
            try
            {
                // If GetModel returns null, no child lists are loaded and null is returned. If
                // anything throws, the exception goes to the handler and the model as assigned so
                // far is returned. That is an empty ShopInfo when GetModel itself threw.
                model = GetModel(where);
                if (model != null)
                {
                    // Attachments are limited to this manufacturer and shop id and to four image
                    // categories. They are sorted by OrderIndex below before being stored.
                    var attachmentList = attachmentBll.GetModelList("ManufacturersId='" + model.ManufacturersId + "' AND ItemId=" + model.Id + @" 
                                AND Category IN (" + (int)AttachmentCategory.AdvertisementImg + "," + (int)AttachmentCategory.LogoImg + @",
                                " + (int)AttachmentCategory.AdImg + "," + (int)AttachmentCategory.UserImg + ")");

                    // The ORDER BY is appended to the filter text, so both lists come back ordered
                    // by OrderIndex.
                    var shopCustomDataList = shopCustomDataBll.GetModelList("ShopId=" + model.Id + " ORDER BY OrderIndex");
                    var shopReturnPolicyList = shopReturnPolicyBll.GetModelList("ShopId=" + model.Id + " ORDER BY OrderIndex");
                    model.AttachmentList = attachmentList.OrderBy(t => t.OrderIndex).ToList();
                    // Products are looked up by the shop's manufacturer id, not its shop id, with
                    // Guid.Empty as the second argument.
                    model.ShopProductList = supplyProductBll.GetShopProductList(model.ManufacturersId, Guid.Empty);
                    model.ShopCustomDataList = shopCustomDataList;
                    model.ShopReturnPolicyList = shopReturnPolicyList;
                    model.ShopCategoryWeightList = GetShopCategoryWeight(model.Id);
                    // Example: CategoryIds "3,5" and ShopCategoryWeightStr "5,9" join to "3,5,9",
                    // because Distinct drops the repeated 5 and keeps first-seen order. A null
                    // CategoryIds makes Split throw, and the catch below handles it.
                    if (model.ShopCategoryWeightList.Count > 0)
                    {
                        List<string> categortIds = model.CategoryIds.Split(',').ToList();
                        categortIds.AddRange(model.ShopCategoryWeightStr.Split(','));
                        model.CategoryIds = string.Join(",", categortIds.Distinct());
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return model;
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool SaveData(bool isUpdate, bool isAddBaseInfo, string dbName, Model.ShopInfo item,
            List<Model.ShopProduct> shopProList, List<Model.AttachmentData> showImgList, List<Model.ShopCustomData> customDataList,
            List<Model.ShopReturnPolicy> returnPolicyList)
        {
            // The cache update and the base-info save run only after the data layer reports that
            // the shop and its lists were saved.
            var b = _dal.SaveData(isUpdate, item, shopProList, showImgList, customDataList, returnPolicyList);
            if (b)
            {
                RedisBll.SetSupplyShop(item);
                // A failed base-info save is only reported to the exception handler. The return
                // value still reflects the main save alone.
                if (isAddBaseInfo && !_dal.SaveShopBaseInfo(dbName, item.ManufacturersId))
                {
                    ExceptionHandler.HandleException("保存店铺基础信息失败");
                }
            }
            return b;
        }

        public DataSet GetShopList(int type, Guid customerId, string searchContent, string categoryId, string styleId, string orderby, int PageIndex, int PageSize, out int Counts)
        {
            // Straight pass-through; Counts receives the total from the data layer.
            return _dal.GetShopList(type, customerId, searchContent, categoryId, styleId, orderby, PageIndex, PageSize, out Counts);
        }

        /// <summary>
        /// 获取最大店铺编码
        /// </summary>
        /// <returns></returns>
        public int GetMaxShopCode()
        {
            return _dal.GetMaxShopCode();
        }
        /// <summary>
        /// 获取访问数
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="type"></param>
        public int GetShopVisitQty(long shopId, int type)
        {
            return _dal.GetShopVisitQty(shopId, type);
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="accountId"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public bool AddShopVisitRecord(long shopId, Guid accountId, int source = 0)
        {
            VisitShopRecord _record = new VisitShopRecord();
            try
            {
                bool b = false;
                // A visit is recorded only when the account has a database name and its
                // AllowSupplyContract setting is not "False", compared case-insensitively. Any
                // other value, including null, allows recording.
                string dbName = new AccountBll().GetDbName(accountId);
                if (!string.IsNullOrEmpty(dbName))
                {
                    b = !string.Equals(new SystemSettingBll(dbName).GetModelByCode("AllowSupplyContract", accountId), "False", StringComparison.OrdinalIgnoreCase);
                }
                if (!b)
                {
                    // Skipping counts as success here, whereas an account with no manufacturer
                    // falls through and returns false.
                    return true;
                }
                var manufacturer = new AccountBll().GetManufacturers(accountId);
                if (manufacturer != null)
                {
                    // The visitor's manufacturer name and phone are copied into the record as its
                    // contact details.
                    var model = new Model.VisitShopRecord()
                    {
                        Id = GetRandomId.CreateModelId(),
                        ShopId = shopId,
                        VisitorId = accountId,
                        Linkman = manufacturer.Name,
                        LinkPhone = manufacturer.Phone,
                        LogoName = "",
                        Source = source,
                        Remark = "",
                        CreateTime = DateTime.Now,
                        Release = true
                    };
                    return _record.Add(model);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="affiliationId"></param>
        /// <param name="accountId"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public bool AddProductVisitRecord(long productId, string affiliationId, Guid accountId, int source = 0)
        {
            VisitProductRecord _record = new VisitProductRecord();
            try
            {
                // No setting check here: a product visit is written whenever the account resolves
                // to a manufacturer.
                if (new AccountBll().GetManufacturers(accountId) != null)
                {
                    var model = new Model.VisitProductRecord()
                    {
                        Id = GetRandomId.CreateModelId(),
                        ProductId = productId,
                        AffiliationId = affiliationId,
                        VisitorId = accountId,
                        Source = source,
                        Remark = "",
                        CreateTime = DateTime.Now,
                        Release = true
                    };
                    return _record.Add(model);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return false;
        }
        /// <summary>
        /// 刷新分类权重有效性
        /// </summary>
        public void UpdateCategoryWeightValid()
        {
            // Two UPDATE statements run as one batch. The first sets IsValid=1 on rows whose
            // BeginTime..EndTime range contains the current time. The second sets IsValid=0 once
            // the time is outside the range or either bound is null. Example: a row running from
            // yesterday to tomorrow becomes valid, and the first call after EndTime marks it
            // invalid. Rows that already hold the right flag are left untouched.
            string sql = "Update ShopCategoryWeight SET IsValid=1 WHERE IsValid=0 AND GETDATE() BETWEEN BeginTime AND EndTime ";
            sql += " Update ShopCategoryWeight SET IsValid=0 WHERE IsValid=1 AND (GETDATE() NOT BETWEEN BeginTime AND EndTime OR (BeginTime IS NULL OR EndTime IS NULL)) ";
            _dal.NewBaseDal.ExecuteSql(sql);
        }
        /// <summary>
        /// 获取店铺分类权重
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public List<long> GetShopCategoryWeight(long shopId)
        {
            // Returns category ids. SupplyCategoryBll.GetCategoryName appends further ids to the
            // list it receives from here.
            return _dal.GetShopCategoryWeight(shopId);
        }

        /// <summary>
        /// Overload for a caller-supplied filter, returning the raw DataTable.
        /// </summary>
        public DataTable GetShopCategoryWeight(string strWhere)
        {
            return _dal.GetShopCategoryWeight(strWhere);
        }
    }

}
