/*
 * Checks the workplace, home-count, agreement, version and app-update answers of
 * WelleLixWebService and SystemService against the rows seeded for this job. ShopPromotion and
 * UpdateLevel wrap the promotion read and write. The promotion test writes a level and reads it
 * back twice, ending on "1" so that the next run starts from the same value. Answers that are
 * plain text are trimmed and compared as strings, and the rest are parsed as JSON.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 5, workplace and home figures (WelleLixWebService.asmx, SystemService.asmx). Rows of their own:
    /// tests/data/WelleLixDB_Sys/05_workplace.sql (app update settings), tests/data/BraveRelDemo/05_workplace.sql (orders).
    /// </summary>
    public class Jobs05_WorkplaceTests
    {
        /// <summary>
        /// The customer whose seeded orders the home counts are checked against.
        /// </summary>
        static readonly Guid OrderCustomerId = new Guid("a3000000-0000-0000-0000-000000000002");

        static JToken ShopPromotion()
        {
            // systemId is given the manufacturer id too, so the settings read here are the
            // manufacturer's own.
            return TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetShopPromotion?mid={0}&systemId={1}", TestEnv.ManufacturerId, TestEnv.ManufacturerId));
        }

        static JToken UpdateLevel(string levelId)
        {
            return TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/UpdateLevelWithShopPromotion?mid={0}&systemId={1}&levelId={2}",
                TestEnv.ManufacturerId, TestEnv.ManufacturerId, levelId));
        }

        [Fact]
        public void ShopPromotionShowsTheCompanyAndItsLevelsAndKeepsTheChosenScanLevel()
        {
            var before = ShopPromotion();
            Assert.Equal("演示厂家有限公司", (string)before["CompanyName"]);
            Assert.True((bool)before["UpdatePower"]);
            var level = Assert.Single((JArray)before["LevelList"]);
            Assert.Equal("普通客户", (string)level["Name"]);

            // Writing "999" first makes the later write of "1" a real change, so each read-back
            // proves the value was stored.
            Assert.True((bool)UpdateLevel("999")["Result"]);
            Assert.Equal("999", (string)ShopPromotion()["DefaultLevelId"]);
            // Leaves DefaultLevelId at "1" for the next run.
            Assert.True((bool)UpdateLevel("1")["Result"]);
            Assert.Equal("1", (string)ShopPromotion()["DefaultLevelId"]);
        }

        [Fact]
        public void HomeCountsCountTheCustomersPaidAndShippedOrders()
        {
            var counts = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetIndexCount?dbkey={0}&customerId={1}", TestEnv.DbName, OrderCustomerId));
            // Kept as raw text because an unknown customer is expected to get an empty body.
            string unknown = TestEnv.Get("/WelleLixWebService.asmx/GetIndexCount?dbkey={0}&customerId={1}", TestEnv.DbName, Guid.NewGuid());
            var workplace = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetMyWorkplace?mid={0}&systemId={1}", TestEnv.ManufacturerId, TestEnv.ManufacturerId));

            // The expected counts 2, 1 and 0 follow the orders seeded for OrderCustomerId.
            Assert.Equal(2, (int)counts["OutPutOrderCount"]);
            Assert.Equal(1, (int)counts["ShipmentsOrderCount"]);
            Assert.Equal(0, (int)counts["CouponCount"]);
            Assert.Equal("", unknown.Trim());
            Assert.False((bool)workplace["IsShowShopPromotion"]);
        }

        [Fact]
        public void AgreementTextIsOnlyForManufacturersWithTheAgreementPower()
        {
            // the seed manufacturer holds power 910 (tests/data/WelleLixDB_Sys/00_base.sql) but names no agreement text
            var granted = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetAgreementContent?mid={0}", TestEnv.ManufacturerId));
            // A random manufacturer id holds no powers, so it gets the not-granted text; the seed
            // manufacturer gets the no-content text instead.
            var other = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetAgreementContent?mid={0}", Guid.NewGuid()));

            Assert.Equal("无内容", (string)granted["AgreementTxt"]);
            Assert.Equal("未开通权限", (string)other["AgreementTxt"]);
        }

        [Fact]
        public void VersionAndReviewTextComeFromTheSettings()
        {
            // These methods answer plain text, hence Trim and a string comparison instead of JSON.
            Assert.Equal("1.0.0", TestEnv.Get("/WelleLixWebService.asmx/GetVersion").Trim());
            // Two app ids with opposite settings; the answer is a bool written as text.
            Assert.Equal("True", TestEnv.Get("/WelleLixWebService.asmx/GetShowText?appId={0}", "wx0000000000000003").Trim());
            Assert.Equal("False", TestEnv.Get("/WelleLixWebService.asmx/GetShowText?appId={0}", "wx0000000000000009").Trim());
        }

        [Fact]
        public void AppUpdateOffersOnlyWhatCanBeDownloadedAndKnowsTheIosVersionUnderReview()
        {
            var update = (JArray)TestEnv.Json(TestEnv.Get("/SystemService.asmx/GetappVersionUpdate?mid={0}&isAutoupdate={1}&sysUserId={2}",
                TestEnv.ManufacturerId, true, TestEnv.ManufacturerId));
            // Assert.Single requires exactly one update row for this manufacturer.
            var row = Assert.Single(update);
            Func<string, JToken> review = version => TestEnv.Json(TestEnv.Get("/SystemService.asmx/GetIOSAppVerifyState?affidataId={0}&version={1}", TestEnv.ManufacturerId, version));

            Assert.Equal("2.0.0", (string)row["VersionAniord"]);
            Assert.Equal("2.0.1", (string)row["Versionios"]);
            Assert.False((bool)row["UpdateAniord"]); // the package is not on the download host
            Assert.True((bool)row["Updateios"]);
            Assert.True((bool)row["IsForcedUpdate"]);
            // Only 2.0.1 counts as under iOS review, so 2.0.0 answers false.
            Assert.True((bool)review("2.0.1")["Result"]);
            Assert.False((bool)review("2.0.0")["Result"]);
            // This answer is lower-case "true", unlike GetShowText's "True".
            Assert.Equal("true", TestEnv.Get("/SystemService.asmx/GetIOSAppIsHiddenScanCode?affidataId={0}&version={1}", TestEnv.ManufacturerId, "2.0.1").Trim());
        }
    }
}
