/*
 * Checks the chat-link and chat-message endpoints. Link splits a returned link at ?token=,
 * decrypts the token with MD5encryption.GetDecryptStr and splits it on '|', so the tests can
 * compare the page address and each token field. Post sends one jsonParam form field for the
 * methods that read their arguments from JSON. The last test also reads the live WebSocket
 * server's log, so it needs that server running and writing where the test looks.
 */
using System;
using System.Collections.Generic;
using BraveRel.Comm;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 26, customer service chat links (WelleLixWebService.asmx, UDenwebCartService.asmx: SendCartWebSocket). The chat
    /// server is named in utility.config (CustomerServiceUrl: http://127.0.0.1:8080); a link carries the user's sign-in
    /// DES-encrypted in its token. Rows of its own: tests/data/BraveRelDemo/26_kefu.sql (customer 客服客户甲 with two unread
    /// messages from the seed manufacturer, one read, one withdrawn, and one sent by the customer).
    /// </summary>
    public class Jobs26_KefuTests
    {
        const string Service = "/WelleLixWebService.asmx/";
        const string Customer = "c2600000-0000-0000-0000-000000000001";

        /// <summary>The page a link opens and the fields of its token (the first is the time it was made).</summary>
        static Tuple<string, string[]> Link(string url)
        {
            // An ordinal search, so culture rules cannot move the index; if ?token= is missing, at
            // is -1 and Substring(0, -1) throws.
            int at = url.IndexOf("?token=", StringComparison.Ordinal);
            // The token arrives URL-escaped and is unescaped before it is decrypted.
            string token = MD5encryption.GetDecryptStr(Uri.UnescapeDataString(url.Substring(at + "?token=".Length)));
            // Field 0 is the creation time; for the user chat link, fields 1 to 5 follow as
            // source, username, password, target and product, as the first test asserts.
            return Tuple.Create(url.Substring(0, at), token.Split('|'));
        }

        static JToken Post(string method, string jsonParam)
        {
            // TestEnv.Post escapes the value; the value itself is loose JSON with unquoted keys
            // and single quotes, as the service accepts.
            return TestEnv.Json(TestEnv.Post(Service + method, new Dictionary<string, string> { { "jsonParam", jsonParam } }));
        }

        [Fact]
        public void CustomerGetsAChatLinkCarryingTheirSignInTheTargetAndTheProduct()
        {
            // Trim removes the whitespace around the body; otherwise it would end up at the end of
            // the token before decryption.
            var link = Link(TestEnv.Get(Service + "CreateJumpUserChatLink?source=1&username={0}&password={1}&targetId={2}&productId=1001",
                "kefu2601", "123456", TestEnv.ManufacturerId).Trim());

            Assert.Equal("http://127.0.0.1:8080/User/ChatMobilePublic", link.Item1);
            // Fields 1 to 5 are compared in order; ArraySegment exposes that part of the array
            // without a new array.
            Assert.Equal(new[] { "1", "kefu2601", "123456", TestEnv.ManufacturerId.ToString(), "1001" }, new ArraySegment<string>(link.Item2, 1, 5));
            // The creation time is in Unix seconds; a window of a day either side tolerates clock
            // and time-zone differences between the test and the server.
            Assert.InRange(long.Parse(link.Item2[0]), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 3600 * 24, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600 * 24);
        }

        [Fact]
        public void PcLinksOpenThePcPagesAndShopLinksNameTheShop()
        {
            // Empty targetId and productId still give a link, and source=0 leads to the PC chat
            // page.
            var pc = Link(TestEnv.Get(Service + "CreateJumpUserChatLink?source=0&username=kefu2601&password=123456&targetId=&productId=").Trim());
            var service = Link(TestEnv.Get(Service + "CreateJumpCustomerServiceLink?source=3&username=kefu2601&password=123456").Trim());
            // The shop link is requested by POST with jsonParam instead of query parameters.
            var shop = Link(TestEnv.Post(Service + "CreateJumpUserChatShopLink", new Dictionary<string, string> {
                { "jsonParam", "{source:4,username:'kefu2601',password:'123456',shopId:'" + TestEnv.ManufacturerId + "',shopType:0}" } }).Trim());

            Assert.Equal("http://127.0.0.1:8080/User/ChatPublic", pc.Item1);
            Assert.Equal("http://127.0.0.1:8080/Account/GoCustomerSerive", service.Item1);
            Assert.Equal(new[] { "3", "kefu2601", "123456" }, new ArraySegment<string>(service.Item2, 1, 3));
            Assert.Equal("http://127.0.0.1:8080/User/ChatMobilePublic", shop.Item1);
            // Fields 6 and 7 of the shop token hold the shop id and the shop type.
            Assert.Equal(new[] { TestEnv.ManufacturerId.ToString(), "0" }, new ArraySegment<string>(shop.Item2, 6, 2));
        }

        [Fact]
        public void UnreadCountCountsOnlyReleasedUnreadMessagesToTheUser()
        {
            var customer = TestEnv.Json(TestEnv.Get(Service + "GetKefuNotReadMsgCount?dbkey={0}&affidataId={1}&systemUserId={2}&isSupply=false",
                TestEnv.DbName, TestEnv.ManufacturerId, Customer));
            var staff = TestEnv.Json(TestEnv.Get(Service + "GetKefuNotReadMsgCount?dbkey={0}&affidataId={1}&systemUserId={2}&isSupply=true",
                TestEnv.DbName, TestEnv.ManufacturerId, "22222222-2222-2222-2222-222222222222"));

            // Only two of the customer's seeded messages are released, unread and addressed to
            // them; the read, withdrawn and self-sent ones do not count.
            Assert.Equal(2, (int)customer["ReturnObj"]);
            // With isSupply=true the staff account is asked about, and it has no unread messages.
            Assert.Equal(0, (int)staff["ReturnObj"]);
            Assert.False((bool)staff["ReturnObj2"]);
        }

        [Fact]
        public void ChatListShowsTheCustomersShopFirstWithItsLastMessageAndUnreadCount()
        {
            var list = Post("GetKefuShopList", "{ManufacturersId:'" + TestEnv.ManufacturerId + "',CustomerId:'" + Customer + "',PageIndex:1,PageSize:10}");
            // Without CustomerId the call is refused with the parameter error checked at the end.
            var missing = Post("GetKefuShopList", "{ManufacturersId:'" + TestEnv.ManufacturerId + "',PageIndex:1,PageSize:10}");

            var shop = Assert.Single((JArray)list["ReturnObj"]);
            Assert.Equal(TestEnv.ManufacturerId, (Guid)shop["ShopId"]);
            Assert.Equal("店铺客服", (string)shop["ShopName"]);
            Assert.Equal("演示厂家有限公司", (string)shop["ShopRealName"]);
            Assert.Equal("新品到了", (string)shop["SendContent"]);
            Assert.Equal(2, (int)shop["NoReadCount"]);
            Assert.Equal("参数错误", (string)missing["Message"]);
        }

        [Fact]
        public void KefuPhoneIsTheProductsShopPhone()
        {
            var phone = Post("GetKefuPhone", "{ManufacturersId:'" + TestEnv.ManufacturerId + "',ProductId:1001}");
            // A product id without a seeded row gives the missing-product message, and a call
            // without ProductId gives the parameter error.
            var unknown = Post("GetKefuPhone", "{ManufacturersId:'" + TestEnv.ManufacturerId + "',ProductId:626999}");
            var missing = Post("GetKefuPhone", "{ManufacturersId:'" + TestEnv.ManufacturerId + "'}");

            Assert.Equal("13800000001", (string)phone["ReturnObj"]["tel"]);
            Assert.Equal("商品不存在", (string)unknown["Message"]);
            Assert.Equal("参数错误", (string)missing["Message"]);
        }

        [Fact]
        public void CartNoticeIsSentToALiveOnlyWithAllIds()
        {
            string path = "/UDenwebCartService.asmx/SendCartWebSocket?mid={0}&affidataId={0}&customerId={1}&liveId={2}&pid={3}";

            var sent = TestEnv.Json(TestEnv.Get(path, TestEnv.ManufacturerId, Customer, "626001", "1001"));
            // An empty liveId is refused even when the other ids are given.
            var noLive = TestEnv.Json(TestEnv.Get(path, TestEnv.ManufacturerId, Customer, "", "1001"));

            Assert.Equal("发送成功", (string)sent["Message"]);
            Assert.Equal("传递参数有误", (string)noLive["Message"]);
        }

        [Fact]
        public void CartNoticesOfALiveReachTheLiveStreamServer()
        {
            // The live-stream WebSocket server's stand-in (stubs/LiveWebSocket) logs each message it receives, one a line.
            string log = System.IO.Path.Combine(Environment.GetEnvironmentVariable("BRAVEREL_RUN") ?? "/tmp/braverel", "livewebsocket.log");
            // Only lines appended after this length count, so messages from earlier runs are
            // skipped; if there is no log yet, the start is 0.
            long start = System.IO.File.Exists(log) ? new System.IO.FileInfo(log).Length : 0;
            string path = "/UDenwebCartService.asmx/SendCartWebSocket?mid={0}&affidataId={0}&customerId={1}&liveId=626011&pid={2}";

            Assert.Equal("发送成功", (string)TestEnv.Json(TestEnv.Get(path, TestEnv.ManufacturerId, Customer, "1001"))["Message"]);
            Assert.Equal("发送成功", (string)TestEnv.Json(TestEnv.Get(path, TestEnv.ManufacturerId, Customer, "1002"))["Message"]);

            // The notices of a live go out one every 2 seconds.
            var sent = new List<string>();
            // Polls up to 40 times, half a second apart (about 20 seconds), and stops as soon as
            // two matching notices have been read.
            for (int i = 0; i < 40 && sent.Count < 2; i++)
            {
                System.Threading.Thread.Sleep(500);
                // Every pass rereads everything since start, so the list is cleared first to keep
                // lines from being counted twice.
                sent.Clear();
                if (!System.IO.File.Exists(log)) continue;
                // FileShare.ReadWrite lets the log be opened while the server still has it open
                // for writing.
                using (var file = new System.IO.FileStream(log, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                using (var reader = new System.IO.StreamReader(file, System.Text.Encoding.UTF8))
                {
                    // The stream is moved before the reader has buffered anything, so reading
                    // begins at the recorded offset.
                    file.Seek(start, System.IO.SeekOrigin.Begin);
                    foreach (string line in reader.ReadToEnd().Split('\n'))
                    {
                        // Skips empty pieces, such as the one after the final newline, and any
                        // line that is not a JSON object.
                        if (!line.StartsWith("{")) continue;
                        var message = JObject.Parse(line);
                        // Only notices of live 626011 that carry data are collected; messages for
                        // other lives or with empty Data are ignored.
                        if ((long)message["LiveId"] == 626011 && message["Data"].HasValues)
                            sent.Add((string)message["OperateType"] + " " + (string)message["Data"]["Messages"]);
                    }
                }
            }

            // The order is checked too: the notice for 1001 comes before the notice for 1002.
            Assert.Equal(new[] { "CusOrderPro 客***甲购买了演示商品A", "CusOrderPro 客***甲购买了演示商品B" }, sent);
        }
    }
}
