/*
 * Drives the WeChat methods of WelleLixWebService over HTTP through TestEnv and checks their JSON
 * answers against values the test computes or seeds itself. Call builds each query, while
 * CustomerBound and SignInByOpenId read the seed customer's binding state and the sign-in message
 * for an open id. Both binding tests share that one customer and its phone, so each of them ends
 * by unbinding. A fresh random open id in each test keeps it from meeting a binding left by an
 * earlier run. The SMS test reads the code that was sent straight from the SMSLog table of the
 * demo database.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 4, WeChat sign-in and binding (WelleLixWebService.asmx). WeChat's servers can't be reached, so the tests
    /// assert the program's own answers: the JS-API page signature made from the public account's stored ticket
    /// (tests/data/BraveRelDemo/04_weixin.sql: WeixPublicNum 4001, ticket valid until 2099), and the binding of a made-up
    /// open id to the seed customer, kept in AuthorizedInfo from the user info the client holds; a sign-in by a bound open
    /// id answers what Login answers for that account (the deployment refusal, Jobs01_SignInTests.SignInRefused).
    /// </summary>
    public class Jobs04_WeixinTests
    {
        /// <summary>
        /// AppId and Ticket must match the seeded public account, because the signature check
        /// recomputes the hash from Ticket itself.
        /// </summary>
        const string AppId = "wx0000000000000004", Ticket = "ticket-demo-04";
        const string Svc = "/WelleLixWebService.asmx/", CustomerPhone = "13800000003";
        /// <summary>
        /// The manufacturer id as text, passed as both mid and cid in most calls below.
        /// </summary>
        static readonly string Mid = TestEnv.ManufacturerId.ToString();

        /// <summary>
        /// Appends the query to the service path; args fill the {n} placeholders of query, and the
        /// reply is parsed as JSON.
        /// </summary>
        static JToken Call(string method, string query, params object[] args)
        {
            return TestEnv.Json(TestEnv.Get(Svc + method + "?" + query, args));
        }

        /// <summary>
        /// The WeChat user info a client would hold; only openid changes between tests.
        /// </summary>
        static string UserStr(string openid)
        {
            return new JObject { ["openid"] = openid, ["nickname"] = "微信用户04" }.ToString();
        }

        static bool CustomerBound()
        {
            return (bool)Call("JudgBindWeixin", "dbkey={0}&quarazoDataId={1}&systemUserId={2}", TestEnv.DbName, Mid, Jobs01_SignInTests.CustomerId)["Result"];
        }

        /// <summary>
        /// Returns only msg, so a test can compare it with Login's message while bound and with the
        /// not-bound message otherwise.
        /// </summary>
        static string SignInByOpenId(string openid)
        {
            return (string)Call("GetLoginInfoByOpenId", "mid={0}&cid={1}&openid={2}", Mid, Mid, openid)["msg"];
        }

        /// <summary>
        /// Lower-case hex, two characters per byte, so 40 characters in all; this is the form the
        /// service's signature is compared in.
        /// </summary>
        static string Sha1(string text)
        {
            using (var sha1 = SHA1.Create())
                return string.Concat(sha1.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        [Fact]
        public void PageSignatureIsMadeFromTheStoredTicketAndAShopFallsBackToItsManufacturerAccount()
        {
            // The same URL goes into the request and into the signed string, so changing either
            // one breaks the comparison.
            string url = "http://127.0.0.1:8080/shop/index.html?mid=" + TestEnv.ManufacturerId;

            var own = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetWeixinConfig?url={0}&mid={1}&cid={2}", url, TestEnv.ManufacturerId, TestEnv.ManufacturerId));
            // Here cid is the seed customer, yet the loop expects the same appId, so this request
            // must resolve to the manufacturer's account.
            var shop = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetWeixinConfig?url={0}&mid={1}&cid={2}", url, TestEnv.ManufacturerId, Jobs01_SignInTests.CustomerId));

            foreach (var answer in new[] { own, shop })
            {
                Assert.True((bool)answer["Result"]);
                Assert.Equal(AppId, (string)answer["appId"]);
                // Recomputes the JS-API signature from four fields in alphabetical order joined by
                // '&'. It uses the nonce and timestamp the service returned, so the check holds
                // whatever random values the service chose.
                string expected = Sha1("jsapi_ticket=" + Ticket + "&noncestr=" + (string)answer["nonceStr"] + "&timestamp=" + (string)answer["timestamp"] + "&url=" + url);
                Assert.Equal(expected, (string)answer["signature"]);
                // The timestamp must be Unix seconds within a day of now; a millisecond stamp
                // would be about a thousand times too large and fail.
                Assert.InRange(long.Parse((string)answer["timestamp"]), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 86400, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 86400);
            }
        }

        [Fact]
        public void AnOpenIdBoundAfterSignInIsSeenSignsInAsLoginDoesAndIsUnbound()
        {
            // Twelve hex characters from a new Guid, so no binding from an earlier run can match
            // this open id.
            string openid = "o-jobs04-" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // Login's answer is captured once; the open-id sign-in must later give exactly this
            // text.
            string login = (string)Call("Login", "userName={0}&passWord={1}&isLogin={2}", Jobs01_SignInTests.CustomerAccount, Jobs01_SignInTests.CustomerPassword, false)["msg"];

            var bound = Call("WeixAuthorizeBindAfterLogin", "mid={0}&cid={1}&userStr={2}&systemUserId={3}&userType={4}&source={5}",
                Mid, Mid, UserStr(openid), Jobs01_SignInTests.CustomerId, 2, 0);
            // If the binding fails, xUnit shows the service's Message.
            Assert.True((bool)bound["Result"], (string)bound["Message"]);
            Assert.True(CustomerBound());
            // The phone check follows the binding: it is true here and false once the customer is
            // unbound.
            Assert.True((bool)Call("CheckWeixinBindPhone", "mid={0}&cid={1}&phone={2}", Mid, Mid, CustomerPhone)["Result"]);
            Assert.Equal(Jobs01_SignInTests.SignInRefused, login);
            Assert.Equal(login, SignInByOpenId(openid));

            var unbound = Call("UnBindWeixin", "dbkey={0}&quarazoDataId={1}&systemUserId={2}", TestEnv.DbName, Mid, Jobs01_SignInTests.CustomerId);
            Assert.True((bool)unbound["Result"]);
            Assert.False(CustomerBound());
            Assert.False((bool)Call("CheckWeixinBindPhone", "mid={0}&cid={1}&phone={2}", Mid, Mid, CustomerPhone)["Result"]);
            // After unbinding, the same open id gets the not-bound answer instead of Login's.
            Assert.Equal("未绑定微信", SignInByOpenId(openid));
        }

        [Fact]
        public void PhoneBindingIsRefusedAWrongSmsCodeAndMadeWithTheRightOne()
        {
            string openid = "o-jobs04-" + Guid.NewGuid().ToString("N").Substring(0, 12), code;
            // Sends a real SMS of the WeChat phone-check type. The code is then read from the
            // newest SMSLog row for this phone and action, and ordering by SendTime skips codes
            // sent in earlier runs.
            var sent = TestEnv.Json(TestEnv.Get("/UDenwebCustomrOrderService.asmx/SendSMS?mid={0}&affidataId={1}&phone={2}&sendType={3}",
                Mid, Mid, CustomerPhone, "SMSToCustomerWeixinPhoneCheck"));
            Assert.True((bool)sent["Result"], (string)sent["Message"]);
            using (var conn = new SqlConnection("Data Source=127.0.0.1,1433;Initial Catalog=" + TestEnv.DbName + ";User ID=sa;Password=braverel"))
            using (var cmd = new SqlCommand("SELECT TOP 1 Result FROM SMSLog WHERE Received=@P AND ActionCode='SMSToCustomerWeixinPhoneCheck' ORDER BY SendTime DESC", conn))
            {
                cmd.Parameters.AddWithValue("@P", CustomerPhone);
                conn.Open();
                // If no row is found, Convert.ToString turns the null scalar into an empty string
                // instead of throwing.
                code = Convert.ToString(cmd.ExecuteScalar());
            }
            // Every try sends the same phone, empty staffId and user info, so the tries differ
            // only in phoneCode.
            Func<string, string> bindPhone = phoneCode => (string)Call("WeixinBindPhone", "mid={0}&cid={1}&phone={2}&phoneCode={3}&staffId={4}&userStr={5}",
                Mid, Mid, CustomerPhone, phoneCode, "", UserStr(openid))["msg"];

            // Picks a code sure to differ from the real one: "111111" when the real code is
            // "000000", otherwise "000000".
            Assert.Equal("验证码有误", bindPhone(code == "000000" ? "111111" : "000000"));
            // A refused code must not bind the open id.
            Assert.Equal("未绑定微信", SignInByOpenId(openid));
            // With the right code, the service binds and answers with the same message Login gives
            // for this account.
            Assert.Equal(Jobs01_SignInTests.SignInRefused, bindPhone(code));
            Assert.True(CustomerBound());
            Assert.Equal(Jobs01_SignInTests.SignInRefused, SignInByOpenId(openid));
            // Unbinds so the shared customer is unbound again for the other binding test.
            Assert.True((bool)Call("UnBindWeixin", "dbkey={0}&quarazoDataId={1}&systemUserId={2}", TestEnv.DbName, Mid, Jobs01_SignInTests.CustomerId)["Result"]);
        }
    }
}
