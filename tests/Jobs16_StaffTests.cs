/*
 * Exercises the staff, department and role web methods over HTTP: each test sends GET requests
 * through TestEnv, parses the JSON reply and asserts on fields of the rows described in the class
 * summary. Staff and Ban wrap the two calls used most, and StaffNames reads the rows of a search
 * page. The ban and delete tests change stored rows: Worker and ToBan become banned, and Leaver is
 * deleted. Both tests first assert the untouched state, so a second run against the same database
 * without reseeding fails at that first assertion.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 16, staff, departments and powers (SystemService.asmx). Rows of its own: tests/data/BraveRelDemo/16_staff.sql and
    /// tests/data/WelleLixDB_Sys/16_staff.sql (departments 716 售后部 > 717 售后一组; role 716001 丙组长角色 = power 70204 ban/unban;
    /// staff 丙组长 (has the role), 丙员工, 丙离职, 丙待禁). The manufacturer account holds every power; the base seed's staff none.
    /// </summary>
    public class Jobs16_StaffTests
    {
        /// <summary>
        /// Prefix of every request URL in this class; each call appends a method name and its query
        /// string.
        /// </summary>
        const string Service = "/SystemService.asmx/";
        /// <summary>
        /// Fixed ids of the seeded staff, in the order the class summary lists them.
        /// </summary>
        const string Lead = "c1600000-0000-0000-0000-000000000001";
        const string Worker = "c1600000-0000-0000-0000-000000000002";
        const string Leaver = "c1600000-0000-0000-0000-000000000003";
        const string ToBan = "c1600000-0000-0000-0000-000000000004";
        /// <summary>
        /// Sent as sysUserId wherever a call is meant to be refused; the tests expect save, ban and
        /// delete all to fail for this id.
        /// </summary>
        const string PowerlessStaff = "22222222-2222-2222-2222-222222222222";

        static JToken Staff(string id)
        {
            // Reads any staff member under the manufacturer's mid; the reply nests staffInfo
            // beside DepartmentName, powerList and levelList.
            return TestEnv.Json(TestEnv.Get(Service + "GetStaff?mid={0}&staffId={1}", TestEnv.ManufacturerId, id));
        }

        static JToken Ban(string staffId, string byUser)
        {
            // isBan is fixed to true, so this helper can only ban; byUser goes into sysUserId, the
            // account whose powers decide the outcome.
            return TestEnv.Json(TestEnv.Get(Service + "UpdateBan?mid={0}&staffId={1}&isBan=true&sysUserId={2}", TestEnv.ManufacturerId, staffId, byUser));
        }

        /// <summary>The live staff whose name, account, phone or QQ holds the text.</summary>
        static string[] StaffNames(string search)
        {
            // One page of 100, newest first, is enough to hold every match among the few seeded
            // rows.
            var page = TestEnv.Json(TestEnv.Get(Service + "GetStaffList?mid={0}&searchWhere={1}&orderby={2}&pageSize=100&pageindex=1&isSearch=false",
                TestEnv.ManufacturerId, search, "CreateTime desc"));
            // DataList is an array whose first element holds the matching rows; no match gives an
            // empty array, which the delete test relies on.
            return page["DataList"][0].Select(s => (string)s["Name"]).ToArray();
        }

        [Fact]
        public void DepartmentsComeAsATree()
        {
            // menus holds the top-level departments, and each node nests its children under its
            // own menus.
            var tree = TestEnv.Json(TestEnv.Get(Service + "GetDepartmentList?mid={0}", TestEnv.ManufacturerId))["menus"];
            var afterSales = tree.Single(d => (string)d["name"] == "售后部");

            Assert.Contains(tree, d => (string)d["name"] == "销售部");
            // release comes back as the string "True" rather than a JSON boolean, so it is
            // compared as text.
            Assert.Equal("True", (string)afterSales["release"]); // has a child
            // Single also asserts that 售后部 has exactly one child.
            Assert.Equal("717", (string)afterSales["menus"].Single()["id"]);
        }

        [Fact]
        public void StaffDetailNamesItsDepartmentAndRoles()
        {
            var lead = Staff(Lead);
            // Cast to JArray so that Assert.Contains can enumerate the roles.
            var roles = (JArray)TestEnv.Json(TestEnv.Get(Service + "GetPowerRoleDataList?mid={0}", TestEnv.ManufacturerId));

            Assert.Equal("丙组长", (string)lead["staffInfo"]["Name"]);
            Assert.Equal("售后部", (string)lead["DepartmentName"]);
            Assert.Equal("丙组长角色", (string)lead["powerList"].Single()["Name"]);
            // Single fails unless the lead has exactly one level.
            Assert.Equal("普通客户", (string)lead["levelList"].Single()["Name"]);
            Assert.Contains(roles, r => (long)r["Id"] == 716001);
        }

        [Fact]
        public void NewStaffIsSavedWithItsRoleOnlyByAUserWithTheSavePower()
        {
            // A fresh Guid each run keeps the derived account and name unique: an id starting
            // "1a2b3c4d" gives account "c16new1a2b3c4d" and a name ending "1a2b".
            string id = Guid.NewGuid().ToString();
            string account = "c16new" + id.Substring(0, 8);
            // DepartmentId 717, together with roleStr 716001 in the request, is what the detail
            // read below is expected to report.
            string json = new JObject { { "Id", id }, { "Account", account }, { "Password", "3pp0LI1p+T5INb2ud3iCpe==" }, { "Name", "丙新人" + id.Substring(0, 4) },
                { "DepartmentId", 717 }, { "Position", "售后" }, { "Phone", "13900001609" }, { "LevelIds", "1" }, { "DepartmentIds", "717" }, { "CustomerIds", "" } }.ToString();

            var saved = TestEnv.Json(TestEnv.Get(Service + "SaveStaff?mid={0}&staffJson={1}&roleStr=716001&isUpdate=false&sysUserId={2}", TestEnv.ManufacturerId, json, TestEnv.ManufacturerId));
            // The same staffJson is sent again under PowerlessStaff; only its refusal message is
            // checked.
            var refused = TestEnv.Json(TestEnv.Get(Service + "SaveStaff?mid={0}&staffJson={1}&roleStr=716001&isUpdate=false&sysUserId={2}", TestEnv.ManufacturerId, json, PowerlessStaff));
            var staff = Staff(id);

            Assert.Equal("保存成功", (string)saved["Message"]);
            Assert.Equal("没有保存权限", (string)refused["Message"]);
            Assert.Equal(account, (string)staff["staffInfo"]["Account"]);
            // The name comes from DepartmentId 717, so it reads 售后一组, not the lead's 售后部.
            Assert.Equal("售后一组", (string)staff["DepartmentName"]);
            Assert.Equal("丙组长角色", (string)staff["powerList"].Single()["Name"]);
        }

        [Fact]
        public void BanningStaffNeedsTheBanPower()
        {
            var refused = Ban(Worker, PowerlessStaff);
            Assert.Equal("没有该操作权限", (string)refused["Message"]);
            // Reading Isban after the refusal proves that the refused call changed nothing.
            Assert.False((bool)Staff(Worker)["staffInfo"]["Isban"]);

            Assert.True((bool)Ban(Worker, TestEnv.ManufacturerId.ToString())["Result"]);
            // Succeeds because Lead holds a role with the ban power, not because it is the
            // manufacturer.
            Assert.True((bool)Ban(ToBan, Lead)["Result"]); // a staff member holding a role with power 70204
            Assert.True((bool)Staff(Worker)["staffInfo"]["Isban"]);
            Assert.True((bool)Staff(ToBan)["staffInfo"]["Isban"]);
        }

        [Fact]
        public void DeletedStaffLeavesTheListAlsoWhenSearchedByAccount()
        {
            // Precondition: before deletion, a search on its account text finds exactly this one
            // staff member.
            Assert.Equal(new[] { "丙离职" }, StaffNames("c16leaver"));
            var refused = TestEnv.Json(TestEnv.Get(Service + "DeleteStaff?mid={0}&staffId={1}&sysUserId={2}", TestEnv.ManufacturerId, Leaver, PowerlessStaff));
            var deleted = TestEnv.Json(TestEnv.Get(Service + "DeleteStaff?mid={0}&staffId={1}&sysUserId={2}", TestEnv.ManufacturerId, Leaver, TestEnv.ManufacturerId));

            Assert.Equal("没有该操作权限", (string)refused["Message"]);
            Assert.True((bool)deleted["Result"]);
            // The same account search now returns nothing.
            Assert.Empty(StaffNames("c16leaver"));
        }
    }
}
