/*
 * Typed accessors for two open-API groups in utility.config, each reading through the nested Get
 * on every access. Missing keys come back as "" rather than null, and the ManuId and count
 * properties pass that text on to Transform.
 */
using System;

namespace BraveRel.Comm
{
    /// <summary>
    /// 开放接口（IxriVanApi, ZalreRelApi）的设置，读 utility.config 中同名组
    /// </summary>
    public static class WSUtility
    {
        public static class utilityConfigHelper
        {
            public static string IxriVanApi_DBName
            {
                get { return Get("IxriVanApi", "DBName"); }
            }

            public static Guid IxriVanApi_ManuId
            {
                get { return Transform.TransGuid(Get("IxriVanApi", "ManuId")); }
            }

            /// <summary>接口密钥（与请求解出的 key 比较）</summary>
            public static string IxriVanApi_WBApiTikdesKey
            {
                get { return Get("IxriVanApi", "WBApiTikdesKey"); }
            }

            public static string ZalreRelApi_DBName
            {
                get { return Get("ZalreRelApi", "DBName"); }
            }

            public static Guid ZalreRelApi_ManuId
            {
                get { return Transform.TransGuid(Get("ZalreRelApi", "ManuId")); }
            }

            /// <summary>接口密钥</summary>
            public static string ZalreRelApi_LZApiTikdesKey
            {
                get { return Get("ZalreRelApi", "LZApiTikdesKey"); }
            }

            /// <summary>客户价格单次新增/修改条数上限</summary>
            public static int ZalreRelApi_CustomerPriceInserOrUpdateCount
            {
                // The per-call limit comes from Transform.TransInt32, which receives "" when the
                // key is absent.
                get { return Transform.TransInt32(Get("ZalreRelApi", "CustomerPriceInserOrUpdateCount")); }
            }

            private static string Get(string group, string key)
            {
                // Because of the coalescing here, the string properties never return null and can
                // be compared directly.
                return ConfigHelper.GetConfig("utility", group, key) ?? string.Empty;
            }
        }
    }
}
