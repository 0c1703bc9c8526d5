// Stands in for the Alipay notification check (alNotify.Verify) of Alipay's instant-pay SDK, which is not in the
// project. Checks the MD5 "sign" over the other sorted name=value pairs with the merchant's MD5 key (AlipayConfig.MD5_key);
// Alipay's notify_id server check is not made (no Alipay server is reached), so without a valid key and sign nothing
// is accepted and orders stay unpaid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ZendaRel.Alipay
{
    public class alNotify
    {
        /// <summary>
        /// 验证消息是否是支付宝发出的合法消息
        /// </summary>
        public bool Verify(IDictionary<string, string> inputPara, string notify_id, string sign, string key, string sellerId)
        {
            if (inputPara == null || string.IsNullOrEmpty(sign) || string.IsNullOrEmpty(key))
                return false;
            string content = string.Join("&", inputPara
                .Where(p => p.Key != "sign" && p.Key != "sign_type" && !string.IsNullOrEmpty(p.Value))
                .OrderBy(p => p.Key, StringComparer.Ordinal)
                .Select(p => p.Key + "=" + p.Value));
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(content + key));
                string mysign = string.Concat(hash.Select(b => b.ToString("x2")));
                bool ok = mysign.Equals(sign, StringComparison.OrdinalIgnoreCase);
                alCore.LogResult("alNotify.Verify notify_id=" + notify_id + " result=" + ok);
                return ok;
            }
        }
    }
}
