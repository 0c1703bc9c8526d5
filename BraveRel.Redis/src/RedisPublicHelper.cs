/*
 * Keeps a per-live Redis dictionary that maps customer ids to a flag, under a key built from the
 * data id and live id, stored for one day. One method writes null to that key; the other reads the
 * dictionary, sets the customer's flag to true and writes it back.
 */
using System;
using System.Collections.Generic;
using BraveRel.Comm;

namespace BraveRel.Redis
{
    /// <summary>
    /// Redis公共帮助类库
    /// </summary>
    public class RedisPublicHelper
    {
        /// <summary>
        /// 更新直播Reids动态属性是否上墙
        /// </summary>
        /// <param name="liveId"></param>
        public static void UpdateLiveIsUpperWallProduct(Guid quarazoDataId, long liveId)
        {
            try
            {
                string key = RedisKeyHelper.LiveUpperWallProductReidsKey(quarazoDataId, liveId);
                RedisBaseHelper.SetDT_Days<Dictionary<Guid, bool>>(key, null, 1);
            }
            catch (Exception ex)
            {
                // The exception is handed off and not rethrown, so callers carry on.
                ExceptionHandler.HandleException(ex);
            }
        }

        public static void SetUpdateLiveIsUpperWallProduct(Guid quarazoDataId, Guid customerId, long liveId)
        {
            string key = RedisKeyHelper.LiveUpperWallProductReidsKey(quarazoDataId, liveId);
            var dic = RedisBaseHelper.GetT<Dictionary<Guid, bool>>(key);
            // When nothing comes back, start from an empty dictionary so the customer can still be
            // added.
            dic = dic == null ? new Dictionary<Guid, bool>() : dic;
            // Either branch leaves customerId mapped to true; a repeated customer just overwrites
            // its entry.
            if (dic.ContainsKey(customerId))
            {
                dic[customerId] = true;
            }
            else
            {
                dic.Add(customerId, true);
            }

            RedisBaseHelper.SetDT_Days<Dictionary<Guid, bool>>(key, dic, 1);
        }
    }
}
