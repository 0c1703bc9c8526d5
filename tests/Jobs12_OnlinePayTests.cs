/*
 * Checks that online payment paths leave an unpaid order unpaid: an app pay query answered unpaid,
 * an Alipay notification that is unsigned or has a wrong signature, and a WeChat pay notification
 * with a wrong signature. The Alipay notification is posted as a form and the WeChat one as an XML
 * body. After each one, PaymentState reads the order back and it must still be 1.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 12, online payments. The billing hosts (Alipay, WeChat pay) are stand-ins that answer unpaid; the notify handlers
    /// must refuse notifications that don't carry the merchant's signature. Rows of its own: tests/data/BraveRelDemo/12_onlinepay.sql
    /// (customer c1200000-...-0001, order 712000001 unpaid 150.00, the seed manufacturer's Alipay and WeChat pay settings).
    /// </summary>
    public class Jobs12_OnlinePayTests
    {
        /// <summary>
        /// One buyer and one unpaid order of 150.00 serve every test, and no test may change the
        /// order's payment state.
        /// </summary>
        const string Buyer = "c1200000-0000-0000-0000-000000000001";
        const long OrderId = 712000001;

        static int PaymentState()
        {
            return (int)TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/GetOrder?dbkey={0}&orderId={1}", TestEnv.DbName, OrderId))["PaymentState"];
        }

        static string AlipayNotify(string sign)
        {
            // body joins the order id, a 0 and the database name with |, and total_fee matches the
            // order's 150.00.
            var form = new Dictionary<string, string>
            {
                { "out_trade_no", "C12OUT0001" }, { "body", OrderId + "|0|" + TestEnv.DbName }, { "total_fee", "150.00" },
                { "trade_no", "C12TRADE0001" }, { "trade_status", "TRADE_FINISHED" }, { "notify_id", "c12notify" },
                { "seller_id", "c12-seller" }, { "buyer_email", "buyer@example.com" }, { "sign_type", "MD5" }
            };
            // A null sign leaves the sign field out entirely, so the handler sees a notification
            // with no signature at all.
            if (sign != null) form.Add("sign", sign);
            // The handler answers plain text, trimmed before it is compared with fail.
            return TestEnv.Post("/AlPay/notify_url.ashx", form).Trim();
        }

        [Fact]
        public void PayQueriesAnswerUnpaidAndTheOrderStaysUnpaid()
        {
            // Even a query for the full 150.00 must come back unpaid and leave PaymentState at 1.
            var answer = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/orderAppPay?dbkey={0}&customerId={1}&out_trade_no={2}&total_amount={3}&trade_no={4}&orderId={5}",
                TestEnv.DbName, Buyer, "C12OUT0002", "150.00", "C12TRADE0002", OrderId));

            Assert.False((bool)answer["Result"]);
            Assert.Equal("未支付", (string)answer["Message"]);
            Assert.Equal(1, PaymentState());
        }

        [Fact]
        public void AlipayNotificationWithoutTheMerchantsSignatureIsRefused()
        {
            Assert.Equal("fail", AlipayNotify(null));
            // A well-formed 32-hex-digit value that isn't the merchant's signature is refused just
            // like a missing one.
            Assert.Equal("fail", AlipayNotify("0123456789abcdef0123456789abcdef"));
            Assert.Equal(1, PaymentState());
        }

        [Fact]
        public void WeixinPayNotificationWithAWrongSignatureIsRefused()
        {
            // attach = the database name as the program codes it (each char XOR 12345, five digits) | order | no sub-merchant
            string db = string.Concat(TestEnv.DbName.Select(c => (c ^ 12345).ToString("D5")));
            // total_fee is in fen, so 15000 stands for the order's 150.00; the fixed sign cannot
            // match the merchant's key.
            string xml = "<xml><return_code>SUCCESS</return_code><result_code>SUCCESS</result_code><appid>wxc12app</appid>"
                + "<mch_id>1900000012</mch_id><attach>" + db + "|" + OrderId + "|N</attach><out_trade_no>C12OUT0003</out_trade_no>"
                + "<transaction_id>C12WX0003</transaction_id><total_fee>15000</total_fee><sign>0123456789ABCDEF0123456789ABCDEF</sign></xml>";
            string answer;
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
            {
                web.Headers[HttpRequestHeader.ContentType] = "text/xml";
                // WebClient throws WebException on an HTTP error status, so the body is read from
                // the error response and the handler's answer is checked either way.
                try { answer = web.UploadString(TestEnv.Url + "/WxWebPay/WxPayNotiry.ashx", xml); }
                catch (WebException ex) when (ex.Response != null)
                {
                    using (var reader = new System.IO.StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8)) answer = reader.ReadToEnd();
                }
            }

            // Both asserts are needed: the reply must contain FAIL and no SUCCESS anywhere.
            Assert.Contains("FAIL", answer);
            Assert.DoesNotContain("SUCCESS", answer);
            Assert.Equal(1, PaymentState());
        }
    }
}
