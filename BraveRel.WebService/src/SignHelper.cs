/*
 * Builds and checks MD5 signatures over request parameters. ckSign rebuilds the three signed
 * values, runs them through SignRequest with an empty secret, and compares the result with the
 * sign it was given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using BraveRel.Model;

namespace BraveRel.WebService
{
    /// <summary>
    /// 开放接口签名：参数按名称排序后 name=value&amp;... 接上密钥取 MD5
    /// </summary>
    public class SignHelper
    {
        /// <summary>
        /// 生成签名
        /// </summary>
        /// <param name="parameters">参与签名的参数</param>
        /// <param name="secret">密钥</param>
        /// <param name="isUpper">是否大写</param>
        public string SignRequest(IDictionary<string, string> parameters, string secret, bool isUpper)
        {
            // Entries with an empty key or a null value are dropped, but an empty-string value is
            // kept. Ordinal order puts jsonData before mid before timestamp, giving
            // "jsonData=J&mid=M&timestamp=T".
            string content = string.Join("&", parameters
                .Where(p => !string.IsNullOrEmpty(p.Key) && p.Value != null)
                .OrderBy(p => p.Key, StringComparer.Ordinal)
                .Select(p => p.Key + "=" + p.Value));
            using (MD5 md5 = MD5.Create())
            {
                // A null secret counts as empty, so only the joined pairs are hashed.
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(content + (secret ?? string.Empty)));
                // Each byte becomes two lowercase hex digits, giving 32 characters.
                string sign = string.Concat(hash.Select(b => b.ToString("x2")));
                return isUpper ? sign.ToUpper() : sign;
            }
        }

        /// <summary>
        /// 校验签名（与 SignRequest(mid, timestamp, jsonData) 相同的算法）
        /// </summary>
        public ReturnData ckSign(string mid, string jsonData, long timestamp, string sign)
        {
            ReturnData returnData = new ReturnData();
            Dictionary<string, string> value = new Dictionary<string, string>();
            value.Add("mid", mid);
            value.Add("timestamp", timestamp.ToString());
            value.Add("jsonData", jsonData);
            // An empty or null sign fails before any hashing. The comparison ignores case, so both
            // the upper and lower forms of SignRequest match.
            if (!string.IsNullOrEmpty(sign) && SignRequest(value, string.Empty, false).Equals(sign, StringComparison.OrdinalIgnoreCase))
            {
                returnData.Result = true;
                returnData.Message = "签名正确";
            }
            else
            {
                returnData.Result = false;
                returnData.Message = "签名错误";
            }
            return returnData;
        }
    }
}
