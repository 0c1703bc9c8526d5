using System;
using BraveRel.Comm;

namespace BraveRel.Redis
{
    /// <summary>
    /// Builds key names from RedisKeyEnum names plus ids. Most keys join parts with "_" and some
    /// with ":". Changing a format orphans data already stored under the old name.
    /// </summary>
    public class RedisKeyHelper
    {
        /// <summary>
        /// Redis - Key:直播
        /// </summary>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public static string LiveReidsKey(long liveId)
        {
            // For example, liveId 42 with the Live member gives "Live_42".
            return string.Format("{0}_{1}", RedisKeyEnum.Live, liveId);
        }

        /// <summary>
        /// Redis-Key:直播观看人次
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public static string LiveNumberReidsKey(Guid affidataId, long liveId)
        {
            // Part order is enum name, then affidataId, then liveId. Each Guid is written in its
            // default hyphenated form.
            return string.Format("{0}_{1}_{2}", RedisKeyEnum.LiveNumber, affidataId, liveId);
        }

        /// <summary>
        /// Redis-Key:直播订单金额
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public static string LiveOrderProReidsKey(Guid affidataId, long liveId)
        {
            return string.Format("{0}_{1}_{2}", RedisKeyEnum.LiveOrderPro, affidataId, liveId);
        }

        /// <summary>
        /// Redis-Key:直播单个客户下单金额
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public static string LiveCusOrderProReidsKey(Guid affidataId, long liveId, Guid customerId)
        {
            // Shares the LiveOrderPro prefix with the per-live key and adds customerId as a fourth
            // part, so the two key shapes differ only by that suffix.
            return string.Format("{0}_{1}_{2}_{3}", RedisKeyEnum.LiveOrderPro, affidataId, liveId, customerId);
        }

        /// <summary>
        /// Redis-Key:直播评论
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public static string LiveCommentReidsKey(Guid affidataId, long liveId)
        {
            return string.Format("{0}_{1}_{2}", RedisKeyEnum.LiveComment, affidataId, liveId);
        }

        /// <summary>
        /// Redis-Key:直播个人客户评论
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="customerId"></param>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public static string LiveCusGetCommentReidsKey(Guid affidataId, Guid customerId, long liveId)
        {
            // Uses the LiveComment prefix, but the order here is affidataId, customerId, then
            // liveId.
            return string.Format("{0}_{1}_{2}_{3}", RedisKeyEnum.LiveComment, affidataId, customerId, liveId);
        }

        /// <summary>
        /// Redis-Key:直播个人客户主页信息
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public static string LiveCommentAccountinfoRedisKey(Guid affidataId, Guid customerId)
        {
            return string.Format("{0}_{1}_{2}", RedisKeyEnum.LiveCommentAccountInfo, affidataId, customerId);
        }

        /// <summary>
        /// Redis-Key:直播上架过的产品
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public static string LiveUpperWallProductReidsKey(Guid affidataId, long liveId)
        {
            return string.Format("{0}_{1}_{2}", RedisKeyEnum.LiveUpperWallProduct, affidataId, liveId);
        }

        /// <summary>
        /// Redis-Key:直播/个人客户上架过的产品
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="customerId"></param>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public static string LiveUpperWallProductReidsKey(Guid affidataId, Guid customerId, long liveId)
        {
            // The customerId comes before liveId, unlike the two-argument overload.
            return string.Format("{0}_{1}_{2}_{3}", RedisKeyEnum.LiveUpperWallProduct, affidataId, customerId, liveId);
        }

        /// <summary>
        /// Redis-Key:定制直播上架在直播中的产品
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="liveId"></param>
        /// <returns></returns>
        public static string LiveProductReidsKey(Guid affidataId, long liveId)
        {
            return string.Format("{0}_{1}_{2}", RedisKeyEnum.LiveProduct, affidataId, liveId);
        }

        /// <summary>
        /// Redis-Key:产品信息
        /// </summary>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public static string ProductReidsKey(Guid affidataId)
        {
            // Joined with ":" instead of "_". The overload with a productId adds a third segment
            // under the same prefix.
            return string.Format("{0}:{1}", RedisKeyEnum.ProductInfo, affidataId);
        }

        /// <summary>
        /// Redis-Key:产品信息
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public static string ProductReidsKey(Guid affidataId, long productId)
        {
            return string.Format("{0}:{1}:{2}", RedisKeyEnum.ProductInfo, affidataId, productId);
        }

        /// <summary>
        /// Redis-Key:该厂商可直播数
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        public static string LiveCacheReidsKey(Guid manufacturersId)
        {
            // Uses a fixed literal prefix, not a RedisKeyEnum member.
            return string.Format("{0}:{1}", "AllowLiveCache", manufacturersId);
        }

        //**微商
        /// <summary>
        /// Redis-Key:获的Token接口权限
        /// </summary>
        /// <returns></returns>
        public static string WXAccessTokenSecContentRedisKey()
        {
            // The two token keys share the WXAccessTokenSecurity prefix and differ only by the
            // "_Content" or "_DateTime" suffix.
            return string.Format("{0}_Content", RedisKeyEnum.WXAccessTokenSecurity);
        }

        /// <summary>
        /// Redis-Key:获的Token接口权限
        /// </summary>
        /// <returns></returns>
        public static string WXAccessTokenSecDateTimeRedisKey()
        {
            return string.Format("{0}_DateTime", RedisKeyEnum.WXAccessTokenSecurity);
        }

        /// <summary>
        /// Redis-Key:直播剩余流量预警RedisKey
        /// </summary>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public static string LiveSurplusFlowWarningRedisKey(Guid affidataId)
        {
            return string.Format("{0}_{1}", RedisKeyEnum.LiveSurplusFlowWarning, affidataId);
        }


        /// <summary>
        /// Redis-Key:客户搜索历史
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public static string SearchProductReidsKey(Guid customerId)
        {
            return string.Format("SearchProduct:{1}", RedisKeyEnum.SearchProduct, customerId);
        }

        /// <summary>
        /// Redis-Key:发送表情时间记录
        /// </summary>
        /// <returns></returns>
        public static string CustomerSendExpressionTimeKey(long liveId, Guid customerId)
        {
            // Part order is liveId, then customerId.
            return string.Format("{0}_{1}_{2}", RedisKeyEnum.Expression, liveId, customerId);
        }

        /// <summary>
        /// 产品账号管理
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public static string PermissionProductKey(long productId, Guid affidataId)
        {
            // All Permission keys put affidataId before the item id, even though the parameters
            // are declared the other way round.
            return string.Format("{0}:{1}:{2}", RedisKeyEnum.PerProduct, affidataId, productId);
        }

        /// <summary>
        /// 品牌账号管理
        /// </summary>
        /// <param name="brandId"></param>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public static string PermissionBrandKey(long brandId, Guid affidataId)
        {
            return string.Format("{0}:{1}:{2}", RedisKeyEnum.PerBrand, affidataId, brandId);
        }

        /// <summary>
        /// 产品标签账号管理
        /// </summary>
        /// <param name="labelId"></param>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public static string PermissionLabelKey(long labelId, Guid affidataId)
        {
            return string.Format("{0}:{1}:{2}", RedisKeyEnum.PerLabel, affidataId, labelId);
        }

        /// <summary>
        /// 产品类别账号管理
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public static string PermissionCategoryKey(long categoryId, Guid affidataId)
        {
            return string.Format("{0}:{1}:{2}", RedisKeyEnum.PerCategory, affidataId, categoryId);
        }

        /// <summary>
        /// 获取供应厂商列表（共用）
        /// </summary>
        /// <returns></returns>
        public static string SupplyShopKey()
        {
            // A single shared key with no id, so all callers read and write the same entry.
            return string.Format("{0}", RedisKeyEnum.SupplyShop);
        }

        /// <summary>
        /// 获取供应商产品类别信息（共用）
        /// </summary>
        /// <returns></returns>
        public static string SupplyCategoryKey()
        {
            return string.Format("{0}", RedisKeyEnum.SupplyCategory);
        }

        /// <summary>
        /// 获取供应商产品信息（共用）
        /// </summary>
        /// <returns></returns>
        public static string SupplyProductKey()
        {
            return string.Format("{0}", RedisKeyEnum.SupplyProduct);
        }

        /// <summary>
        /// 获取供应商产品配件信息
        /// </summary>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public static string SupplyAccessoryKey(Guid affidataId)
        {
            return string.Format("{0}:{1}", RedisKeyEnum.SupplyAccessory, affidataId);
        }

        /// <summary>
        /// 获取全局直播推送设置（共用）
        /// </summary>
        /// <returns></returns>
        public static string CustomPublishSettingKey()
        {
            return string.Format("{0}", RedisKeyEnum.CustomPublishSetting);
        }

        /// <summary>
        /// Redis-Key:APP热门产品搜索记录
        /// </summary>
        /// <param name="manuId"></param>
        /// <returns></returns>
        public static string SearchProductTipReidsKey(Guid manuId)
        {
            return string.Format("SearchProduct:{1}", RedisKeyEnum.SearchProductTip, manuId);
        }

        /// <summary>
        /// 二维码参数ID
        /// </summary>
        /// <param name="codeId"></param>
        /// <returns></returns>
        public static string QRCodeParamIdRedisKey(long codeId)
        {
            // For example, codeId 7 with the QRCodeParamId member gives "QRCodeParamId_7".
            return string.Format("{0}_{1}", RedisKeyEnum.QRCodeParamId, codeId.ToString());
        }

        /// <summary>
        /// 产品和类目关联跳转机制
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        public static string CategoryJumpRedisKey(long categoryId)
        {
            // A literal prefix. For example, categoryId 5 gives "CategoryJump_5".
            return string.Format("CategoryJump_{0}", categoryId);
        }

        /// <summary>
        /// 类目与品牌推荐机制
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        public static string CategoryBrandRedisKey(long categoryId)
        {
            // A literal prefix. For example, categoryId 5 gives "CategoryBrand_5".
            return string.Format("CategoryBrand_{0}", categoryId);
        }

        /// <summary>
        /// 用户标签
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static string UserCidKey(Guid userId)
        {
            return string.Format("{0}_{1}", RedisKeyEnum.Cid, userId);
        }

        #region 数据导入

        /// <summary>
        /// 数据导入进度
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="affidataId"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string ImportProgress(Guid manuId, Guid affidataId, string key)
        {
            // Mixes separators: ":" between the ids and "_" before key. For example, the result
            // looks like "ImportProgress:{manuId}:{affidataId}_{key}".
            return string.Format("ImportProgress:{0}:{1}_{2}", manuId, affidataId, key);
        }

        #endregion

        /// <summary>
        /// 员工-角色
        /// </summary>
        /// <param name="manuId"></param>
        /// <returns></returns>
        public static string Power_StaffRole(Guid manuId)
        {
            // The manuId sits between the fixed "Power" and "StaffRole" segments, so keys for
            // every manufacturer share the "Power:" prefix.
            return string.Format("Power:{0}:StaffRole", manuId);
        }

        /// <summary>
        /// 角色-权限
        /// </summary>
        /// <param name="manuId"></param>
        /// <returns></returns>
        public static string Power_PowerData(Guid manuId)
        {
            return string.Format("Power:{0}:PowerData", manuId);
        }

        #region 连接管理器

        /// <summary>
        /// 连接管理器
        /// </summary>
        public static string ManuConnManager()
        {
            // A fixed name. The overload below appends ":" and dbName beneath this same name.
            return string.Format("ManuConnManager");
        }

        /// <summary>
        /// 连接管理器
        /// </summary>
        public static string ManuConnManager(string dbName)
        {
            return string.Format("ManuConnManager:{0}", dbName);
        }

        #endregion
    }
}
