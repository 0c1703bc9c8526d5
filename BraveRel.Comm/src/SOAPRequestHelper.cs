/*
 * Calls a SOAP 1.1 operation in two round trips. The WSDL is fetched first only to read its
 * targetNamespace, and then an envelope in that namespace is posted with a matching SOAPAction
 * header. Both requests use one Basic credential and go through Request, which returns the body
 * text, and Load, which parses it with no XmlResolver. The first child of the reply's Body is
 * unwrapped into a new document, or null is returned for a Fault.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace BraveRel.Comm
{
    /// <summary>
    /// SOAP 1.1 调用（ERP 接口，基本身份验证）
    /// </summary>
    public static class SOAPRequestHelper
    {
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>
        /// 调用 apiUrl 的 methodName（命名空间取 wsdlUrl 的 targetNamespace），strParam 为方法元素内的参数XML。
        /// 返回以 root 为根、内容为应答方法元素子节点的文档；SOAP Fault 时为 null
        /// </summary>
        public static XmlDocument QuerySoapWebService(string apiUrl, string wsdlUrl, string methodName, string userName, string passWord, string strParam)
        {
            NetworkCredential credential = new NetworkCredential(userName, passWord);
            XmlDocument wsdl = Load(Request(wsdlUrl, credential, null, null));
            // This namespace drives both the method element and the SOAPAction. A WSDL root
            // without targetNamespace gives an empty string here, leaving the SOAPAction as "/"
            // plus the method name.
            string ns = wsdl.DocumentElement.GetAttribute("targetNamespace");

            // strParam is placed inside the method element as raw XML, so callers must pass
            // well-formed, already-escaped parameter elements.
            string envelope = string.Format("<soap:Envelope xmlns:soap=\"{0}\"><soap:Body><m:{1} xmlns:m=\"{2}\">{3}</m:{1}></soap:Body></soap:Envelope>",
                SoapNs, methodName, ns, strParam);
            XmlDocument answer = Load(Request(apiUrl, credential, envelope, ns.TrimEnd('/') + "/" + methodName));

            XmlNamespaceManager nsm = new XmlNamespaceManager(answer.NameTable);
            nsm.AddNamespace("soap", SoapNs);
            XmlNode body = answer.SelectSingleNode("/soap:Envelope/soap:Body", nsm);
            // "*" selects the first child element of Body. A missing or empty Body also leads to
            // null.
            XmlNode method = body == null ? null : body.SelectSingleNode("*");
            if (method == null || method.LocalName == "Fault")
            {
                return null;
            }
            XmlDocument result = new XmlDocument { XmlResolver = null };
            // Only the inner XML of the response element is kept, wrapped in <root>, so callers
            // select result fields directly under root.
            result.LoadXml("<root>" + method.InnerXml + "</root>");
            return result;
        }

        private static string Request(string url, NetworkCredential credential, string body, string soapAction)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Credentials = credential;
            // PreAuthenticate lets later requests under the same URI prefix send the Authorization
            // header without waiting for a 401 challenge.
            request.PreAuthenticate = true;
            // With a body the request becomes a POST. Without one it stays the default GET, which
            // is how the WSDL is fetched.
            if (body != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(body);
                request.Method = "POST";
                request.ContentType = "text/xml;charset=utf-8";
                request.Headers.Add("SOAPAction", "\"" + soapAction + "\"");
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            try
            {
                return Read((HttpWebResponse)request.GetResponse());
            }
            catch (WebException ex)
            {
                // A SOAP fault comes back with status 500 and an envelope to read.
                if (body != null && ex.Response != null)
                {
                    return Read((HttpWebResponse)ex.Response);
                }
                // Errors on the GET, or errors that come with no response at all, such as a
                // timeout, reach the caller unchanged.
                throw;
            }
        }

        private static string Read(HttpWebResponse response)
        {
            // The response is disposed even when reading throws, so its connection is not held
            // open.
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static XmlDocument Load(string xml)
        {
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            return doc;
        }
    }
}
