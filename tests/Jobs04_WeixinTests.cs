using System;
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
    /// (tests/data/BraveRelDemo/04_weixin.sql: WeixPublicNum 4001, ticket valid until 2099).
    /// </summary>
    public class Jobs04_WeixinTests
    {
        const string AppId = "wx0000000000000004", Ticket = "ticket-demo-04";

        static string Sha1(string text)
        {
            using (var sha1 = SHA1.Create())
                return string.Concat(sha1.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        [Fact]
        public void PageSignatureIsMadeFromTheStoredTicketAndAShopFallsBackToItsManufacturerAccount()
        {
            string url = "http://127.0.0.1:8080/shop/index.html?mid=" + TestEnv.ManufacturerId;

            var own = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetWeixinConfig?url={0}&mid={1}&cid={2}", url, TestEnv.ManufacturerId, TestEnv.ManufacturerId));
            var shop = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetWeixinConfig?url={0}&mid={1}&cid={2}", url, TestEnv.ManufacturerId, Jobs01_SignInTests.CustomerId));

            foreach (var answer in new[] { own, shop })
            {
                Assert.True((bool)answer["Result"]);
                Assert.Equal(AppId, (string)answer["appId"]);
                string expected = Sha1("jsapi_ticket=" + Ticket + "&noncestr=" + (string)answer["nonceStr"] + "&timestamp=" + (string)answer["timestamp"] + "&url=" + url);
                Assert.Equal(expected, (string)answer["signature"]);
                Assert.InRange(long.Parse((string)answer["timestamp"]), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 86400, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 86400);
            }
        }
    }
}
