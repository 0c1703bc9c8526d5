/*
 * Handles an HTTP request that carries a signed query string and a JSON body describing an
 * outbound-storage record, and answers with a JSON object holding a code and a message. Page_Load
 * first calls CheckSign, which validates the query parameters and an MD5 signature. ResponeData
 * writes any nonzero code immediately and ends the response. Only after the signature check passes
 * is the request body read and deserialized, then passed to OpenService.OutStorage, whose result
 * is mapped to a response code.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using BraveRel.Model.OpenModel;
using BraveRel.Model;
using BraveRel.BLL;
using BraveRel.Comm;
using Newtonsoft.Json;
using BraveRel.WeixinSDK;

namespace BraveRel.WebService
{
    public partial class test : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Respone appData = CheckSign();
            if (appData.code != "0")
            {
                // ResponeData calls Response.End, so execution stops here and the body is never
                // read when CheckSign fails.
                ResponeData(appData);
            }
            // A bufferless input stream can be read only once, and this is the only read of the
            // body.
            string strRequestData = new StreamReader(Request.GetBufferlessInputStream()).ReadToEnd();

            OutStorage storage = null;
            try
            {
                // Malformed JSON is swallowed and leaves storage null, which the check below
                // reports as code 130.
                storage = JsonConvert.DeserializeObject<OutStorage>(strRequestData);
            }
            catch
            {

            }
            if (storage == null || storage.items.Count == 0)
            {
                appData.code = "130";
                appData.msg = "传输数据错误";
                ResponeData(appData);
                return;
            }

            OpenService os = new OpenService();
            string res = os.OutStorage("4D11EE41-3374-4F03-AF5F-2BA3F1213913", true, true, false, storage);
            // A null or empty result counts as success and keeps the code "0" response from
            // CheckSign; any other text becomes the message under code 99.
            if (!string.IsNullOrEmpty(res))
            {
                appData = new Respone()
                {
                    code = "99",
                    msg = res
                };
            }

            ResponeData(appData);

        }
        /// <summary>
        /// 验证Api接口
        /// </summary>
        private Respone CheckSign()
        {

            string strTs = string.Empty;
            string strPartnerID = string.Empty;
            string strSellerID = string.Empty;
            string strMethod = string.Empty;
            string strSign = string.Empty;

            // Checks run in the order partnerid, method, ts, sign, and the first missing or
            // invalid one decides the returned code.
            if (Context.Request.QueryString["partnerid"] == null)
            {
                return new Respone()
                {
                    code = "100",
                    msg = "合作者参数错误"
                };
            }
            else
                strPartnerID = Context.Request.QueryString["partnerid"];

            // The seller ID is read from the same partnerid parameter, so both of its places in
            // the signature string hold that value.
            strSellerID = Context.Request.QueryString["partnerid"];
            if (Context.Request.QueryString["method"] == null)
            {
                return new Respone()
                {
                    code = "190",
                    msg = "请求方法名错误"
                };
            }
            else
                strMethod = Context.Request.QueryString["method"];

            if (Context.Request.QueryString["ts"] == null)
            {
                return new Respone()
                {
                    code = "180",
                    msg = "缺少参数TS"
                };
            }
            else
                strTs = Context.Request.QueryString["ts"];

            double nTimeStamp = 0;
            // Only the format of ts is checked here, and the raw text rather than the parsed
            // number enters the signature, so "1" and "1.0" sign differently.
            if (!double.TryParse(strTs, out nTimeStamp))
            {
                return new Respone()
                {
                    code = "180",
                    msg = "TS无效,值为" + strTs
                };
            }
            if (Context.Request.QueryString["sign"] == null)
            {
                return new Respone()
                {
                    code = "120",
                    msg = "缺少签名"
                };
            }
            else
                strSign = Context.Request.QueryString["sign"];

            // Example: method "m", partnerid "p" and ts "5" give "mpts5p", which is hashed and
            // lowercased.
            string strMakeSign = strMethod + strSellerID + "ts" + strTs + strPartnerID;
            string strNewkey = MD5Encrypt(strMakeSign).ToLower();
            // The comparison is ordinal and case-sensitive, so the client must send the lowercase
            // 32-character hex digest.
            if (strNewkey != strSign)
            {
                return new Respone()
                {
                    code = "120",
                    msg = "签名错误，url为" + Request.RawUrl + "签名为" + strNewkey
                };
            }

            return new Respone()
            {
                code = "0",
                msg = "执行成功"
            };
        }
        private void ResponeData(Object obj)
        {
            // UTF-8 is set before writing so that the non-ASCII messages are encoded consistently,
            // and Response.End then stops further page processing.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = Encoding.GetEncoding("utf-8");
            Context.Response.Write(JsonConvert.SerializeObject(obj));
            Context.Response.End();
        }
        private string MD5Encrypt(string strText)
        {
            byte[] b = System.Text.Encoding.UTF8.GetBytes(strText);
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // BitConverter yields uppercase hex pairs joined by dashes; removing the dashes leaves
            // 32 characters, which CheckSign lowercases.
            return System.BitConverter.ToString(md5.ComputeHash(b)).Replace("-", "");
        }
    }
}
