/*
 * Drives the notice endpoints of the system web service over HTTP and checks their answers against
 * the seeded notice rows. Three static helpers wrap the calls: one pages a customer's notices of
 * type 717001 into title and read-flag pairs, one lists the manufacturer's notice type names, and
 * one issues a type-management call with raw query arguments. Tests that change state work on
 * their own reader or type id. That leaves ReaderA's list and the unread counts of ReaderA and
 * ReaderD on their seeded values.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 17, notices and messages (SystemService.asmx). Rows of its own: tests/data/BraveRelDemo/17_notices.sql
    /// (notice types 717001 丙公司公告 (in use), 717002 丙待删类型, 717003 丙旧类型, 717004 丙新闻类型; notices of type 717001: 春节放假通知 and
    /// 新品上市通知 to all customers, 员工培训通知 to all staff; customer 资讯客户甲 has read 春节放假通知; 资讯客户乙 and 丙
    /// have read nothing; 资讯客户丁 reads nothing in any test), and tests/data/WelleLixDB_Sys/17_notices.sql (system notice
    /// 十七系统公告 of platform type 17, created and later updated).
    /// </summary>
    public class Jobs17_NoticesTests
    {
        /// <summary>
        /// Path prefix of the web service; every helper appends the method name and query to it, so
        /// it ends with a slash.
        /// </summary>
        const string Service = "/SystemService.asmx/";
        /// <summary>
        /// Customer ids of the four seeded readers. ReaderB and ReaderC are changed by their own
        /// tests, while ReaderA and ReaderD are only read, so their seeded read states hold for the
        /// list and count checks.
        /// </summary>
        const string ReaderA = "c1700000-0000-0000-0000-000000000001";
        const string ReaderB = "c1700000-0000-0000-0000-000000000002";
        const string ReaderC = "c1700000-0000-0000-0000-000000000003";
        const string ReaderD = "c1700000-0000-0000-0000-000000000004";
        /// <summary>
        /// Id of the seeded 新品上市通知 notice, the one ReaderB opens.
        /// </summary>
        const string NewProducts = "c1700000-0000-0000-0000-0000000000e2";
        /// <summary>
        /// Staff id sent with UserType 3 to get the refusal a caller without the power to add a
        /// type receives.
        /// </summary>
        const string PowerlessStaff = "22222222-2222-2222-2222-222222222222";

        /// <summary>The customer's notices of type 717001, newest first: title -> read.</summary>
        static Tuple<string, bool>[] Notices(string customerId)
        {
            // The {0} to {2} placeholders are filled from the trailing arguments; pageSize 10
            // covers both customer notices, the date filters stay empty and Type=717001 keeps
            // other types out.
            var page = TestEnv.Json(TestEnv.Get(Service + "GetNoticeList?dbkey={0}&manufacturersId={1}&customerId={2}&pageSize=10&pageIndex=1&userType=2&startDate=&endDate=&Type=717001&isSupplier=false",
                TestEnv.DbName, TestEnv.ManufacturerId, customerId));
            // isRead is compared as the text "true"; any other value, including a missing field,
            // counts as unread. ToArray fixes the page's order so tests can compare it element by
            // element.
            return page["DataTable"].Select(n => Tuple.Create((string)n["Title"], (string)n["isRead"] == "true")).ToArray();
        }

        static string[] TypeNames()
        {
            // The answer is a bare JSON array of types; {1} fills both the manufacturer and
            // sysUserId, so the list is asked for as the manufacturer itself with UserType 1.
            return ((JArray)TestEnv.Json(TestEnv.Get(Service + "GetNoticTypeList?dbkey={0}&manufacuturesId={1}&sysUserId={1}&UserType=1", TestEnv.DbName, TestEnv.ManufacturerId)))
                .Select(t => (string)t["Name"]).ToArray();
        }

        static JToken TypeCall(string method, string args)
        {
            // Unlike the other helpers, the arguments are appended as given with no placeholder
            // formatting, so callers escape any value themselves, as the add and rename calls do
            // with Uri.EscapeDataString.
            return TestEnv.Json(TestEnv.Get(Service + method + "?dbkey=" + TestEnv.DbName + "&" + args));
        }

        [Fact]
        public void CustomerSeesNoticesForCustomersWithTheirReadState()
        {
            // Only notices sent to all customers appear, newest first: 员工培训通知 goes to staff and is
            // absent, and ReaderA's earlier read of 春节放假通知 shows as true.
            Assert.Equal(new[] { Tuple.Create("新品上市通知", false), Tuple.Create("春节放假通知", true) }, Notices(ReaderA));
        }

        [Fact]
        public void OpeningANoticeMarksItRead()
        {
            // InsertLog answers in plain text, so the body is trimmed and compared with "true"
            // before the list is read back.
            string answer = TestEnv.Get(Service + "InsertLog?dbkey={0}&customerId={1}&noticeId={2}", TestEnv.DbName, ReaderB, NewProducts).Trim();

            Assert.Equal("true", answer);
            // Both notices are checked, which also shows that only the opened one is marked:
            // 春节放假通知 stays unread for ReaderB.
            Assert.Equal(new[] { Tuple.Create("新品上市通知", true), Tuple.Create("春节放假通知", false) }, Notices(ReaderB));
        }

        [Fact]
        public void AllReadMarksEveryNoticeOfTheType()
        {
            // allRead is limited by type and user type; ReaderC starts with nothing read, so every
            // 717001 notice has to flip.
            var answer = TestEnv.Json(TestEnv.Get(Service + "allRead?dbkey={0}&customerId={1}&type=717001&userType=2", TestEnv.DbName, ReaderC));

            Assert.True((bool)answer["Result"]);
            Assert.All(Notices(ReaderC), n => Assert.True(n.Item2));
        }

        [Fact]
        public void UnreadCountsFollowEachReadersReads()
        {
            // GetNoticeCategory returns one entry per notice type with its unread count; Single
            // picks the 717001 entry and fails if it is missing or repeated.
            Func<string, int> unreadOfType = c => (int)((JArray)TestEnv.Json(TestEnv.Get(Service + "GetNoticeCategory?dbkey={0}&manufacturersId={1}&customerId={2}&userType=2",
                TestEnv.DbName, TestEnv.ManufacturerId, c))).Single(t => (long)t["Type"] == 717001)["NoticeCount"];
            // GetSuNoticeCount answers one plain number covering all types, parsed after trimming.
            Func<string, int> unread = c => int.Parse(TestEnv.Get(Service + "GetSuNoticeCount?dbkey={0}&manufacturersId={1}&userId={2}&userType=2",
                TestEnv.DbName, TestEnv.ManufacturerId, c).Trim());

            // ReaderA has read one of the two customer notices, leaving 1; ReaderD has read none,
            // leaving 2.
            Assert.Equal(1, unreadOfType(ReaderA));
            Assert.Equal(2, unreadOfType(ReaderD));
            // Taking the difference cancels whatever the two totals share beyond type 717001: with
            // 2 unread for ReaderD and 1 for ReaderA, 2 - 1 gives 1.
            Assert.Equal(1, unread(ReaderD) - unread(ReaderA));
        }

        [Fact]
        public void NoticeTypeIsAddedOnceAndOnlyWithThePower()
        {
            // A six-character suffix from a fresh Guid makes the name unique per run, so a type
            // left by an earlier run cannot make the first add fail.
            string name = "丙十七类型" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Escaped because TypeCall appends arguments verbatim and the name holds non-ASCII
            // characters.
            string args = "manufacuturesId=" + TestEnv.ManufacturerId + "&name=" + Uri.EscapeDataString(name);

            // The refused call goes first, so the add after it is the first to store the name and
            // the third call is a true duplicate.
            var refused = TypeCall("AddNoticeType", args + "&sysUserId=" + PowerlessStaff + "&UserType=3");
            var added = TypeCall("AddNoticeType", args + "&sysUserId=" + TestEnv.ManufacturerId + "&UserType=1");
            var again = TypeCall("AddNoticeType", args + "&sysUserId=" + TestEnv.ManufacturerId + "&UserType=1");

            Assert.Equal("没有该操作权限", (string)refused["Message"]);
            Assert.True((bool)added["Result"]);
            Assert.False((bool)again["Result"]);
            // Exactly one type has this name, showing that neither the refused call nor the repeat
            // stored a row.
            Assert.Single(TypeNames(), n => n == name);
        }

        [Fact]
        public void NoticeTypeInUseIsNotDeletedAnUnusedOneIs()
        {
            // Type 717001 is used by the seeded notices, so its delete must be refused; 717002 has
            // no notices and can go.
            var inUse = TypeCall("DeleteNoticeType", "typeId=717001&manufacuturesId=" + TestEnv.ManufacturerId + "&sysUserId=" + TestEnv.ManufacturerId + "&UserType=1");
            var unused = TypeCall("DeleteNoticeType", "typeId=717002&manufacuturesId=" + TestEnv.ManufacturerId + "&sysUserId=" + TestEnv.ManufacturerId + "&UserType=1");

            Assert.Equal("存在公告使用该类型，不能删除", (string)inUse["Message"]);
            Assert.True((bool)unused["Result"]);
            // The names are read after both calls: the used type survives and the unused one is
            // gone.
            Assert.Contains("丙公司公告", TypeNames());
            Assert.DoesNotContain("丙待删类型", TypeNames());
        }

        [Fact]
        public void NoticeTypeIsRenamed()
        {
            // The call passes only the type id, the escaped new name and the caller; the seeded
            // name of 717003 is 丙旧类型.
            var renamed = TypeCall("UpdateNoticeType", "typeId=717003&name=" + Uri.EscapeDataString("丙新类型") + "&sysUserId=" + TestEnv.ManufacturerId + "&UserType=1");

            Assert.True((bool)renamed["Result"]);
            Assert.Contains("丙新类型", TypeNames());
            Assert.DoesNotContain("丙旧类型", TypeNames());
        }

        [Fact]
        public void NewNoticeIsSavedAndReadBackWithItsTypeName()
        {
            string id = Guid.NewGuid().ToString();
            // The caller chooses noticeId with a fresh Guid so the notice can be read back by it;
            // sendStaffId=false with sendcustomerId=true sends to customers only.
            var saved = TestEnv.Json(TestEnv.Get(Service + "SaveNotice?dbkey={0}&manufacuturesId={1}&noticeId={2}&title={3}&type=717004&content={4}&sendStaffId=false&sendcustomerId=true&sysUserId={1}&userType=1",
                TestEnv.DbName, TestEnv.ManufacturerId, id, "丙十七新通知", "五一放假三天"));
            var read = TestEnv.Json(TestEnv.Get(Service + "GetNoticeData?dbkey={0}&NoticeId={1}", TestEnv.DbName, id));

            Assert.True((bool)saved["Result"]);
            // GetNoticeData returns the type's name in Content and the notice rows in DataTable.
            Assert.Equal("丙新闻类型", (string)read["Content"]);
            Assert.Equal("丙十七新通知", (string)read["DataTable"][0]["Title"]);
            // Sending to customers only is stored as the target "allCustomer".
            Assert.Equal("allCustomer", (string)read["DataTable"][0]["TargetUserId"]);
        }

        [Fact]
        public void SystemNoticeIsListedWithItsOwnCreateAndUpdateTimes()
        {
            // Notice_Sys c17..a1 (tests/data/WelleLixDB_Sys/17_notices.sql): created 2019-05-01 09:00, updated 2019-06-01 10:30
            var notice = ((JArray)TestEnv.Json(TestEnv.Get(Service + "GetSystemNoticeList?manufacturersId={0}&userId={1}&type=17&orderBy=CreateTime desc&pageSize=10&pageIndex=1",
                TestEnv.ManufacturerId, ReaderD))).Single();

            Assert.Equal("十七系统公告", (string)notice["Title"]);
            // Both times are compared as formatted strings; their values differ, showing each is
            // read from its own column rather than one copied into the other.
            Assert.Equal("2019-05-01 09:00:00", (string)notice["CreateTime"]);
            Assert.Equal("2019-06-01 10:30:00", (string)notice["UpdateTime"]);
        }
    }
}
