/*
 * Declares an internal contract for products, categories, brands, labels, units, sharing and
 * scenes, and holds no state. Every member returns a string, and GetSalesPromotion also returns a
 * count through an out parameter. EditBrand, EditLabel, EditUnitData and EditProductCategory take
 * one jsonData string as their only input. The matching delete members take mid plus an id.
 */
namespace BraveRel.WebService
{
    interface IProduct
    {
        //打开页面模糊搜索集合
        string GetCustomProductData(string dbkey, string ManufacturersId, string pid, string SpecData, string affid, string custmerId, string specNameId);

        //条件筛选 个性化商品
        string GetCustomSpecDataListByPid(string dbkey, string pid, string custmerId);

        //条件筛选 个性化商品
        string GetCustomSpecDataList(string dbkey, string search, string specNameId);

        //获取素材图片列表
        string GetMaterialLibraryList(string mid,string cid, int pagesize, int pageindex);

        /// <summary>
        /// The singular form takes one productId and itemId plus int salesType. AddShareRecords
        /// takes productIds and itemIds as single strings and has no salesType.
        /// </summary>
        string AddShareRecord(string dbkey, string manufacturersId, string accountId, string productId, string itemId, int source,int salesType);

        string AddShareRecords(string dbkey, string manufacturersId, string accountId, string productIds, string itemIds, int source);

        string GetWeixinConfig(string url, string mid, string cid);

        /// <summary>
        /// Takes no arguments, so its result cannot depend on caller input.
        /// </summary>
        string GetWeixinAuthUrl();


        /// <summary>
        /// 获取场景分类列表
        /// </summary>
        string GetSceneCategoryList(string mid, string cid);

        /// <summary>
        /// 获取首页默认场景
        /// </summary>
        string GetDefaultScene(string dbkey, string systemUserId);

        /// <summary>
        /// 分页获取场景列表
        /// </summary>
        string GetPageClientSceneListByCategoryId(string dbkey, string systemUserId, string orderby, int pagesize, int pageindex, string CategoryId, bool isDefault);


        /// <summary>
        /// 获取场景分类列表 1.7版
        /// </summary>
        string GetSceneCategoryListNew(string mid, string cid);

        /// <summary>
        /// 获取首页默认场景 1.7版
        /// </summary>
        string GetDefaultSceneNew(string dbkey, string systemUserId);



        /// <summary>
        /// 分页获取场景列表 1.7版
        /// </summary>
        string GetPageClientSceneListByCategoryIdNew(string dbkey, string systemUserId, string orderby, int pagesize, int pageindex, string CategoryId,bool isDefault);




        /// <summary>
        /// All product ids arrive together in the one productIdStr string.
        /// </summary>
        string GetProductListByIds(string manufacturersId, string customerId, string orderby, string productIdStr);



        /// <summary>
        /// 拓客获取产品二维码
        /// </summary>
        string GetNewProductQRInfo(string QRStr);

        /// <summary>
        /// Takes mid plus QRId, while GetNewProductQRInfo takes one QRStr string.
        /// </summary>
        string GetProductQRInfo(string mid, string QRId);

        //通过Mid获取公众号登录设置
        string GetPublicLoginSettings(string mid, string cid,string version,bool isApp);

        string GetShareProductDetail(string mid,string customerId, string Pid, string SpecData, string affid, string imgUrl);

        string GetShareProductDespriton(string mid, string pid);

        /// <summary>
        /// GetShareSettings has three overloads, told apart by their parameter lists: (mid, cid),
        /// (mid, cid, customerId) and this one with int LogingType and SystemUserId. A call with
        /// three strings binds to the customerId overload.
        /// </summary>
        string GetShareSettings(string mid, string cid,int LogingType,string SystemUserId);

        string GetShareSettings(string mid, string cid);

        string GetShareSettings(string mid, string cid,string customerId);

        string GetBrandShareList(string mid, string cid);

        string GetLabelShareList(string mid, string cid);

        string GetCategoryShareList(string mid, string cid);

        /// <summary>
        /// pagesize and pageindex come before the label and brand filters. bool showlist and the
        /// ints type and state come last.
        /// </summary>
        string GetSalesProductList(string manufacturersId, string customerId, string content, string orderby, int pagesize,
            int pageindex, string LabelId, string BrandId, bool showlist, int type, int state);


        //判断限时特卖商品是否可以购买
        string checkSalePressQty(string dbkey, string salePressId, string customerId, string count);




        /// <summary>
        /// isPutaway, isCustomerProduct and createTimeOrder are ints, while isPack is a string, as
        /// it is in GetPromotionList.
        /// </summary>
        string GetProductPageMegreSuList(string dbkey, string ManufacturersId, string content, string orderby, int pagesize, int pageindex,
            string CategoryId, string LabelId, string BrandId, int isPutaway, int isCustomerProduct, string startDate, string endDate, int createTimeOrder, string isPack);

        /// <summary>
        /// 产品详情
        /// </summary>
        string GetProductDetail(string mid, string customerId, string pid, string SpecData, string affid, string imgUrl, bool isClient, long liveId, bool IsSeachNoStartSalesPresell, int source, int roomId);

        /// <summary>
        /// 产品详情
        /// </summary>
        string GetProductSuDetail(string dbkey, string customerId, string pid, string SpecData, string affid, bool isManufactor, bool isMnulte, string imgUrl, string sysUserId);


        /// <summary>
        /// isSupplier and isEdit are adjacent bools; GetBrandList and GetLabelList take them in the
        /// opposite order (isEdit, isSupplier).
        /// </summary>
        string GetCategoryList(string dbkey, string customerId, string manufacturersId, string categoryId, bool isSupplier, bool isEdit);

        string GetProductDespriton(string dbkey, string pid);

        string DeleteBrand(string mid, string brandId);


        /// <summary>
        /// Takes only a jsonData string, while DeleteBrand identifies the brand by mid and brandId.
        /// </summary>
        string EditBrand(string jsonData);


        string GetBrandList(string dbkey, string CustomerId, string manufacturersId, bool isEdit, bool isSupplier);

        //删除标签
        string DeleteLabel(string mid, string labelId);

        //修改标签
        string EditLabel(string jsonData);

        //获取标签列表
        string GetLabelList(string dbkey, string CustomerId, string manufacturersId, bool isEdit, bool isSupplier);


        /// <summary>
        /// 获取产品促销活动列表
        /// </summary>
        string GetPromotionList(string dbkey, string customerId, string content,
          string orderby, int pagesize, int pageindex, string CategoryId,
           string LabelId, string BrandId, string ActivityId, string isPack);


        /// <summary>
        /// 促销活动页面商品列表
        /// </summary>
        string GetActivityProductList(string dbkey, string ManufacturersId, string proId, string customerId);

        //获取生意专项
        string GetSalesPromotion(string dbkey, int pageSize, int pageIndex, string customerId, out int count);

        //获取促销活动列表
        string GetActivityList(string dbkey, int pagesize, int pageIndex, string orderBy, string customerId, string ManufacturersId);

        //获取促销活动详情
        string GetActivityInfo(string dbkey, string ManufacturersId, string customerId, string ActivityId);

        string GetAdvertisement(string dbkey, string ManufacturersId);


        /// <summary>
        /// GetProduct_Cusotmer and GetProduct_Level share the parameter list (dbkye, Id,
        /// ManufacturersId).
        /// </summary>
        string GetProduct_Cusotmer(string dbkye, string Id, string ManufacturersId);

        string GetProduct_Level(string dbkye, string Id, string ManufacturersId);

        string GetProductLevelInfo(string dbkey, string pid, string LevelId, string ManufacturersId);

        string DeleteProduct(string dbkey, string pid, string ManufacturersId, string sysUserId);

        string SaveProdcutCustomerItemData(string dbkey, string pid, string jsonData, string sysUserId);

        /// <summary>
        /// Orders its arguments isOrder, isPriceName, orderPrice, minOrderCount, maxOrderCount.
        /// SaveProcut_CustomerMidData orders them isOrder, orderPrice, maxOrderCount,
        /// minOrderCount, isPriceName. The two limits are both int, so copying the argument order
        /// from one call to the other compiles but reverses the limits.
        /// </summary>
        string SaveProduct_LevelMidData(string dbkey, string pid, string ManufacturesId, string LeveId, bool isOrder, bool isPriceName, string orderPrice, int minOrderCount, int maxOrderCount, string sysUserId);

        string SaveProcut_CustomerMidData(string dbkey, string pid, string ManufacturesId, string customerId, bool isOrder,
                   string orderPrice, int maxOrderCount, int minOrderCount, bool isPriceName, string sysUserId);

       

        /// <summary>
        /// Takes all spec values as one jsonData string.
        /// </summary>
        string UpdateSpecValue(string dbkey, string pid, string jsonData, string sysUserId);

        string GetProductSpecList(string dbkey, string pid, string sysUserId);

        string GetProductCustomerItemDataList(string dbkey, string pid, string sysUserId);


        string SaveProductDetail(string dbkey, string pid, string ManufacturersId, string jsonData, string sysUserId);


        /// <summary>
        /// 删除单位数据
        /// </summary>
        string DeleteUnitData(string mid, string unitId);


        string EditUnitData(string jsonData);



        /// <summary>
        /// quarazoDataId follows manufacturersId, and isEdit comes last.
        /// </summary>
        string GetUnitData(string dbkey, string manufacturersId, string quarazoDataId, bool isEdit);


        //产品类型
        string DeleteProductCategory(string mid, string categoryId);

        string EditProductCategory(string jsonData);

        /// <summary>
        /// Takes parentId before manufacturersId, the reverse of GetChildAreaList's order.
        /// </summary>
        string GetCategroyChinldDataList(string dbkey, string parentId, string manufacturersId);

    }
}
