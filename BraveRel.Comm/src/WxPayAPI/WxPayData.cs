/*
 * Holds one WeChat Pay v2 message as name-value pairs kept in ordinal name order, which both XML
 * output and signing rely on. Values come in through SetValue or parsed XML and go out as XML or
 * JSON. MakeSign hashes them with the merchant key, and FromXml parses a reply and then checks its
 * sign, throwing WxPayException when the sign is missing or wrong.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Newtonsoft.Json;

namespace WxPayAPI
{
    /// <summary>
    /// 微信支付协议（v2）的数据：参数名按ASCII升序存放，转XML/JSON，MD5签名与验签。
    /// </summary>
    public class WxPayData
    {
        /// <summary>
        /// Ordinal order on ASCII names is ASCII order, e.g. appid, then mch_id, then nonce_str;
        /// setting an existing name overwrites its value.
        /// </summary>
        private SortedDictionary<string, object> m_values = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public void SetValue(string key, object value)
        {
            m_values[key] = value;
        }

        /// <summary>
        /// 参数值；未设置时为 null
        /// </summary>
        public object GetValue(string key)
        {
            object o;
            m_values.TryGetValue(key, out o);
            return o;
        }

        /// <summary>
        /// A name stored with a null value counts as not set, the same as a missing name.
        /// </summary>
        public bool IsSet(string key)
        {
            object o;
            m_values.TryGetValue(key, out o);
            return o != null;
        }

        /// <summary>
        /// 转为 &lt;xml&gt;：数值原样，字符串放 CDATA；null 值不写
        /// </summary>
        public string ToXml()
        {
            StringBuilder xml = new StringBuilder("<xml>");
            foreach (KeyValuePair<string, object> pair in m_values)
            {
                if (pair.Value == null)
                {
                    continue;
                }
                if (pair.Value is string)
                {
                    // A ]]> in the text would end the CDATA early, so it is split across two
                    // sections: a]]>b is written as <![CDATA[a]]]]><![CDATA[>b]]>, which reads
                    // back as a]]>b.
                    xml.AppendFormat("<{0}><![CDATA[{1}]]></{0}>", pair.Key, ((string)pair.Value).Replace("]]>", "]]]]><![CDATA[>"));
                }
                else
                {
                    // Numbers use the invariant culture, e.g. 1.5 and never 1,5, and bools become
                    // lowercase true or false.
                    xml.AppendFormat("<{0}>{1}</{0}>", pair.Key, FormatValue(pair.Value));
                }
            }
            xml.Append("</xml>");
            return xml.ToString();
        }

        /// <summary>
        /// 转为 JSON 对象（数值、布尔保持类型）
        /// </summary>
        public string ToJson()
        {
            // Null values are written as JSON null, unlike ToXml, which drops them.
            return JsonConvert.SerializeObject(m_values);
        }

        /// <summary>
        /// 解析XML并用商户key验签；return_code 不是 SUCCESS 的回复不带签名，不验。
        /// 签名缺失或不符时抛 WxPayException
        /// </summary>
        public void FromXml(string xml, string key)
        {
            From2Xml(xml);
            // Convert.ToString(null) is an empty string, so a reply with no return_code also skips
            // the check.
            if (Convert.ToString(GetValue("return_code")) != "SUCCESS")
            {
                return;
            }
            CheckSign(key);
        }

        /// <summary>
        /// 只解析XML（根下各元素名 -> 文本），不验签
        /// </summary>
        public void From2Xml(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                throw new WxPayException("将空的xml串转换为WxPayData不合法!");
            }
            // With a null XmlResolver, external entities and DTDs are not fetched while loading.
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            // Only direct children of the root are read; a nested element yields its joined inner
            // text, and a repeated name keeps the last value.
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    // Parsed values are always strings, e.g. 5 comes back as "5"; signs still
                    // match because FormatValue turns both into the same text.
                    m_values[node.Name] = node.InnerText;
                }
            }
        }

        /// <summary>
        /// 签名：非空参数（除 sign）按参数名ASCII升序拼成 k=v&amp;...，末尾加 &amp;key=商户key，
        /// UTF-8 MD5，大写十六进制
        /// </summary>
        public string MakeSign(string key)
        {
            StringBuilder str = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in m_values)
            {
                string value = FormatValue(pair.Value);
                // Empty and null values are left out, so a field set to "" signs the same as an
                // absent one.
                if (pair.Key == "sign" || string.IsNullOrEmpty(value))
                {
                    continue;
                }
                str.Append(pair.Key).Append('=').Append(value).Append('&');
            }
            // Example: with appid=a and mch_id=b set, the hashed text is appid=a&mch_id=b&key=K.
            str.Append("key=").Append(key);
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str.ToString()));
                StringBuilder sign = new StringBuilder();
                foreach (byte b in hash)
                {
                    // X2 gives two uppercase hex digits per byte, 32 characters for the 16-byte
                    // hash.
                    sign.Append(b.ToString("X2"));
                }
                return sign.ToString();
            }
        }

        private void CheckSign(string key)
        {
            // A present but empty sign throws the same as a missing one.
            string sign = Convert.ToString(GetValue("sign"));
            if (string.IsNullOrEmpty(sign))
            {
                throw new WxPayException("WxPayData签名存在但不合法!");
            }
            // The case-insensitive compare also accepts a lowercase hex sign.
            if (!string.Equals(MakeSign(key), sign, StringComparison.OrdinalIgnoreCase))
            {
                throw new WxPayException("WxPayData签名验证错误!");
            }
        }

        private static string FormatValue(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value is bool)
            {
                return (bool)value ? "true" : "false";
            }
            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// 小程序/APP支付通知用的数据，与 WxPayData 相同
    /// </summary>
    public class AWxPayData : WxPayData
    {
    }
}
