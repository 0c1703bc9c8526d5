using System;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Redis;

namespace BraveRel.BLL
{
    /// <summary>
    /// RedisCacheHelper静态操作类
    /// </summary>
    public class RedisCacheHelper
    {
        /// <summary>
        /// 缓存key头部的公共部分 按项目取名来区分不同项目间的缓存
        /// </summary>
        private static string _prefixKey = "upload:";

        /// <summary>
        /// 获取缓存
        /// </summary>
        /// <param name="cacheKey"></param>
        /// <returns></returns>
        public static object GetCache(string cacheKey)
        {
            return RedisBaseHelper.GetObj(_prefixKey + cacheKey);
        }

        public static UploadJson GetCache1(string cacheKey)
        {
            // This reads the same prefixed key as GetCache, for example "abc" becomes
            // "upload:abc".
            return RedisBaseHelper.GetT<UploadJson>(_prefixKey + cacheKey);
        }

        /// <summary>
        /// 设置缓存---按天设置
        /// </summary>
        /// <param name="cacheKey"></param>
        /// <param name="content"></param>
        public static void SetCache(string cacheKey, object content)
        {
            // The entry expires one day after the moment of this call.
            RedisBaseHelper.SetDObj(_prefixKey + cacheKey, content, DateTime.Now.AddDays(1));
        }

        /// <summary>
        /// 设置缓存----按时间设置
        /// </summary>
        /// <param name="cacheKey"></param>
        /// <param name="content"></param>
        /// <param name="timeOut">时间单位为:秒</param>
        public static void SetCache(string cacheKey, object content, int timeOut = 3600)
        {
            // The expiry is an absolute point in local time taken at the call. For example,
            // timeOut 90 means the entry expires 90 seconds from now. A call with only two
            // arguments binds to the one-day overload, because C# prefers the overload that needs
            // no default value.
            RedisBaseHelper.SetDObj(_prefixKey + cacheKey, content, DateTime.Now.AddSeconds(timeOut));
        }

        /// <summary>
        /// 设置360缓存
        /// </summary>
        /// <param name="cacheKey">缓存名称</param>
        /// <param name="content">缓存内容</param>
        public static void SetCache360(string cacheKey, object content)
        {
            RedisBaseHelper.SetDObj(_prefixKey + cacheKey, content, DateTime.Now.AddDays(1));
        }

        /// <summary>
        /// 删除缓存
        /// </summary>
        /// <param name="cacheKey"></param>
        public static void RemoveCache(string cacheKey)
        {
            // Pass the unprefixed key that was used when the entry was set, because the prefix is
            // added here again.
            RedisBaseHelper.Remove(_prefixKey + cacheKey);
        }
    }


}
