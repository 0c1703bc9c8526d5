/*
 * Typed read-only view over the SolbeLiaSetting group of utility.config. Each property fetches its
 * raw string through Get on every access, with no caching here, and converts it with Transform. A
 * changed value therefore appears as soon as ConfigHelper returns it.
 */
using System;

namespace BraveRel.Comm
{
    /// <summary>
    /// 定制部署设置：utility.config 组 SolbeLiaSetting（IsSolbeLiaSetting, SolbeLiaMId, ContractEndDate, ServerId,
    /// AccountLevelCount, AccountMaxCount, MultiAccountMaxCount, MultiSKUProCount）。
    /// 未配置时：不是定制部署（false）、Guid.Empty、合同到期日 DateTime.MinValue（已到期）、ServerId 空、数量 0。
    /// </summary>
    public static class SolbeLiaConfig
    {
        private const string Group = "SolbeLiaSetting";

        /// <summary>是否为定制部署</summary>
        public static bool SolbeLiaSetting_IsSolbeLiaSetting
        {
            get { return Transform.TransBool(Get("IsSolbeLiaSetting")); }
        }

        /// <summary>定制部署的厂商Id</summary>
        public static Guid SolbeLiaSetting_SolbeLiaMId
        {
            get { return Transform.TransGuid(Get("SolbeLiaMId")); }
        }

        /// <summary>合同到期日</summary>
        public static DateTime SolbeLiaSetting_ContractEndDate
        {
            // With DateTime.MinValue as the fallback, a missing or unreadable date compares as
            // earlier than any real date.
            get { return Transform.TransDateTime(Get("ContractEndDate"), DateTime.MinValue); }
        }

        /// <summary>服务器Id（网卡地址，小写）</summary>
        public static string SolbeLiaSetting_ServerId
        {
            // ServerId is the only setting passed through as text, and null becomes "" so callers
            // can compare it without a null check.
            get { return Get("ServerId") ?? string.Empty; }
        }

        /// <summary>员工账号级数上限</summary>
        public static int SolbeLiaSetting_AccountLevelCount
        {
            // The four limits follow one pattern. A 0 here cannot tell an unset key from one set
            // to 0.
            get { return Transform.TransInt32(Get("AccountLevelCount")); }
        }

        /// <summary>客户账号数上限</summary>
        public static int SolbeLiaSetting_AccountMaxCount
        {
            get { return Transform.TransInt32(Get("AccountMaxCount")); }
        }

        /// <summary>多级客户账号数上限</summary>
        public static int SolbeLiaSetting_MultiAccountMaxCount
        {
            get { return Transform.TransInt32(Get("MultiAccountMaxCount")); }
        }

        /// <summary>多规格商品数上限</summary>
        public static int SolbeLiaSetting_MultiSKUProCount
        {
            get { return Transform.TransInt32(Get("MultiSKUProCount")); }
        }

        private static string Get(string key)
        {
            // Every setting comes from the "utility" file and this one group; only the key varies.
            return ConfigHelper.GetConfig("utility", Group, key);
        }
    }
}
