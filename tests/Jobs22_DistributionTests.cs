/*
 * Tests distribution lists on the mini-program service: members of a multi-level customer, a
 * member's detail, level data, and a library's distribution customers. Small puts the manufacturer
 * id into mid as {0}, so caller arguments start at {1}. MembersByJson posts a JSON form with
 * customerId fixed to Library and lets tests vary search, begin and end times and level. State
 * reads 1 when the seeded member matches and 0 when the filters leave none. Every test only reads.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 22, distribution (UDenwebSmallService.asmx). Rows of their own: tests/data/BraveRelDemo/22_distribution.sql
    /// (multi-level customer 分销总店 c2200000-...-0001 with two levels, a passed member 分销甲 and a refused member 分销乙).
    /// </summary>
    public class Jobs22_DistributionTests
    {
        const string Library = "c2200000-0000-0000-0000-000000000001";
        const string MemberCustomer = "c2200000-0000-0000-0000-000000000011";

        static JToken Small(string method, string query, params object[] args)
        {
            // query is joined after "mid={0}&", so it must not be empty.
            return TestEnv.Json(TestEnv.Get("/UDenwebSmallService.asmx/" + method + "?mid={0}&" + query,
                new object[] { TestEnv.ManufacturerId }.Concat(args).ToArray()));
        }

        static JToken MembersByJson(string search, string beginTime, string levelNum, string endTime = "")
        {
            // levelId stays blank and pageSize is fixed at 10; only the arguments vary.
            var param = new JObject { ["mid"] = TestEnv.ManufacturerId.ToString(), ["customerId"] = Library, ["pageSize"] = 10, ["pageIndex"] = 1,
                ["search"] = search, ["beginTime"] = beginTime, ["endTime"] = endTime, ["levelId"] = "", ["levelNum"] = levelNum };
            // The parameters travel as one form field, paramJson, holding the serialised object.
            return TestEnv.Json(TestEnv.Post("/UDenwebSmallService.asmx/GetDistributionMemberListByJson",
                new System.Collections.Generic.Dictionary<string, string> { ["paramJson"] = param.ToString() }));
        }

        [Fact]
        public void MultiLevelCustomerSeesItsPassedMembersAndAMembersDetail()
        {
            // Only the passed member is listed; Single fails if the refused 分销乙 appears too.
            var list = Small("GetDistributionMemberList", "customerId={1}&pageSize={2}&pageIndex={3}", Library, 10, 1);
            var detail = Small("GetDistributionMemberDetail", "customerId={1}", MemberCustomer);

            Assert.True((bool)list["Result"]);
            Assert.Equal(1, (int)list["State"]);
            var member = Assert.Single(list["ReturnObj"]);
            Assert.Equal("分销甲", (string)member["Name"]);
            Assert.Equal("分销会员甲", (string)member["CustomerName"]);
            Assert.Equal("一级分销", (string)member["DistributionLevelName"]);
            Assert.Equal("审核通过", (string)member["AuditStateStr"]);
            Assert.Equal(622001, (long)detail["ReturnObj"]["Id"]);
        }

        [Fact]
        public void MemberListIsRefusedToUnknownAndOrdinaryCustomers()
        {
            // An unknown id and an existing customer without members are refused with different
            // messages.
            var unknown = Small("GetDistributionMemberList", "customerId={1}&pageSize={2}&pageIndex={3}", Guid.NewGuid(), 10, 1);
            var ordinary = Small("GetDistributionMemberList", "customerId={1}&pageSize={2}&pageIndex={3}", "33333333-3333-3333-3333-333333333333", 10, 1);

            Assert.False((bool)unknown["Result"]);
            Assert.Equal("未找到用户信息", (string)unknown["Message"]);
            Assert.False((bool)ordinary["Result"]);
            Assert.Equal("该账号下无分销员信息", (string)ordinary["Message"]);
        }

        [Fact]
        public void MemberListFiltersBySearchTimeAndLevel()
        {
            // The search text matches the seeded member; the text "nobody" matches none.
            Assert.Equal(1, (int)MembersByJson("wx6220", "", "")["State"]);
            Assert.Equal(0, (int)MembersByJson("nobody", "", "")["State"]);
            // A begin day after the member's creation day leaves nothing.
            Assert.Equal(0, (int)MembersByJson("", "2021-05-02", "")["State"]);
            // levelNum "1" keeps the first-level member; "2" matches none.
            Assert.Equal(1, (int)MembersByJson("", "", "1")["State"]);
            Assert.Equal(0, (int)MembersByJson("", "", "2")["State"]);
        }

        [Fact]
        public void MemberListFiltersByEndDate()
        {
            // 分销甲 was created 2021-05-01: an end date on or after that day keeps it, an earlier one leaves none.
            var kept = MembersByJson("", "", "", "2021-05-01");
            // The end day is inclusive: the creation day itself keeps the member.
            var none = MembersByJson("", "", "", "2021-04-30");

            Assert.True((bool)kept["Result"]);
            Assert.Equal(1, (int)kept["State"]);
            // An empty result is still a success, with State 0 rather than a refusal.
            Assert.True((bool)none["Result"]);
            Assert.Equal(0, (int)none["State"]);
        }

        [Fact]
        public void LevelDataListsOnlyTheFirstLevels()
        {
            // Library has two levels, yet only the first-level one comes back.
            var levels = Small("GetDistributionLevelData", "affidataId={1}", Library);
            var none = Small("GetDistributionLevelData", "affidataId={1}", Guid.NewGuid());

            Assert.Equal("一级分销", (string)Assert.Single(levels["ReturnObj"])["LevelName"]);
            // An unknown affidataId is answered with success and an empty list, not a refusal.
            Assert.True((bool)none["Result"]);
            Assert.Empty(none["ReturnObj"]);
        }

        [Fact]
        public void LibrarySeesItsDistributionCustomersAndOnesDetail()
        {
            // A second library and one of its distribution customers.
            const string secondLibrary = "c2200000-0000-0000-0000-000000000002", disCustomer = "c2200000-0000-0000-0000-000000000021";
            var list = Small("GetDistributionCustomerList", "customerId={1}&pageSize=10&pageIndex=1&search={2}&beginTime=&endTime=", secondLibrary, "");
            // Search text that matches nobody empties the list.
            var none = Small("GetDistributionCustomerList", "customerId={1}&pageSize=10&pageIndex=1&search={2}&beginTime=&endTime=", secondLibrary, "nobody");
            var detail = Small("GetDistributionCustomerDetail", "customerId={1}", disCustomer);

            Assert.Equal("分销客户乙", (string)Assert.Single(list["ReturnObj"])["CustomerName"]);
            Assert.Empty(none["ReturnObj"]);
            Assert.Equal(disCustomer, (string)detail["ReturnObj"]["Id"]);
        }
    }
}
