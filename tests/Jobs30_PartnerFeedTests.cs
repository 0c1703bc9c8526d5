/*
 * Checks the partner order feed. Feed lists the order ids that can be read with an encrypted key,
 * WBOrderInfo returns one order, and WBUpdateErpState marks an order as pushed, after which Feed
 * no longer lists it. Key and WrongKey are encrypted once per class with
 * MD5encryption.DesStrEncrypt, and every call sends one of them as tikdeskey.
 */
using System;
using System.Linq;
using BraveRel.Comm;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 30, the partner order feed (IxriVanService.asmx). The partner's key and the manufacturer it reads are in
    /// utility.config (IxriVanApi: BraveRelDemo, the seed manufacturer, key "ixrivan-key"); the partner sends the key DES-encrypted.
    /// Rows of its own: tests/data/BraveRelDemo/30_partnerfeed.sql (orders 630000001 checked, ...002 cancelled, ...003 new,
    /// ...004 already pushed, ...005 checked; all dated 1999 so they lead the oldest-first feed).
    /// </summary>
    public class Jobs30_PartnerFeedTests
    {
        const string Service = "/IxriVanService.asmx/";
        static readonly string Key = MD5encryption.DesStrEncrypt("ixrivan-key");
        static readonly string WrongKey = MD5encryption.DesStrEncrypt("another-key");

        static string[] Feed(string key)
        {
            // toprecord=1000 leaves room for every seeded order; each element of the answer array
            // is read as a string id.
            return TestEnv.Json(TestEnv.Get(Service + "WBOrderList?tikdeskey={0}&toprecord=1000", key)).Select(t => (string)t).ToArray();
        }

        [Fact]
        public void PartnerReadsACheckedOrderWithItsCustomerAddressAndLines()
        {
            Assert.Contains("630000001", Feed(Key));

            var order = TestEnv.Json(TestEnv.Get(Service + "WBOrderInfo?tikdeskey={0}&orderId=630000001", Key));
            Assert.Equal("DD30000001", (string)order["OrderNo"]);
            Assert.Equal("C3001", (string)order["CustomerCode"]);
            Assert.Equal("推送客户", (string)order["Createter"]);
            Assert.Equal("东城区", (string)order["ReceiveAddressInfo"]["AreaName"]);
            var line = Assert.Single((JArray)order["OrderProductList"]);
            Assert.Equal("P1002", (string)line["ProductCode"]);
            Assert.Equal("件", (string)line["UnitName"]);
            Assert.Equal(3m, (decimal)line["OrderCount"]);
        }

        [Fact]
        public void FeedHoldsOnlyCheckedUncancelledOrdersNotYetPushedOldestFirst()
        {
            var feed = Feed(Key);

            Assert.DoesNotContain("630000002", feed);
            Assert.DoesNotContain("630000003", feed);
            Assert.DoesNotContain("630000004", feed);
            // With toprecord=1 the feed holds only its first entry, which must equal the head of
            // the full list; the 1999 orders therefore lead it.
            Assert.Equal(feed[0], (string)Assert.Single(TestEnv.Json(TestEnv.Get(Service + "WBOrderList?tikdeskey={0}&toprecord=1", Key))));
            var cancelled = TestEnv.Json(TestEnv.Get(Service + "WBOrderInfo?tikdeskey={0}&orderId=630000002", Key));
            // A cancelled order still answers with an object, but with Id 0 instead of its data.
            Assert.Equal(0, (long)cancelled["Id"]);
        }

        [Fact]
        public void MarkingAnOrderPushedTakesItOutOfTheFeed()
        {
            // This change lasts: after it, 630000005 stays out of the feed until the data is
            // loaded again.
            string marked = TestEnv.Get(Service + "WBUpdateErpState?tikdeskey={0}&orderId=630000005", Key).Trim();

            // The service writes its boolean as the text True.
            Assert.Equal("True", marked);
            Assert.DoesNotContain("630000005", Feed(Key));
        }

        [Fact]
        public void AWrongKeyIsRefusedEverywhere()
        {
            Assert.Empty(Feed(WrongKey));
            // A wrong key gets an empty order body, and the update answers False.
            Assert.Equal("", TestEnv.Get(Service + "WBOrderInfo?tikdeskey={0}&orderId=630000001", WrongKey).Trim());
            Assert.Equal("False", TestEnv.Get(Service + "WBUpdateErpState?tikdeskey={0}&orderId=630000001", WrongKey).Trim());
            // The refused update did not remove 630000001 from the feed.
            Assert.Contains("630000001", Feed(Key));
        }
    }
}
