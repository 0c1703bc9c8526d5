using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 18, promotions and activities (WelleLixWebPromotionService.asmx; WelleLixWebService.asmx GetActivityPromotionList).
    /// Rows of their own: tests/data/BraveRelDemo/18_promotions.sql (a running activity for level 1 with an order and a
    /// product promotion, an ended activity).
    /// </summary>
    public class Jobs18_PromotionsTests
    {
        const string Running = "d1800000-0000-0000-0000-000000000001";
        const string Ended = "d1800000-0000-0000-0000-000000000002";
        /// <summary>
        /// Base seed customer that sees the running level-1 activity.
        /// </summary>
        const string Customer = "33333333-3333-3333-3333-333333333333";

        static string Promotion(string method, string query, params object[] args)
        {
            // dbkey takes {0}, so the placeholders in callers' queries start at {1}.
            return TestEnv.Get("/WelleLixWebPromotionService.asmx/" + method + "?dbkey={0}&" + query, new object[] { TestEnv.DbName }.Concat(args).ToArray());
        }

        [Fact]
        public void CustomerSeesOnlyTheRunningActivityOfItsLevelAndItsDetail()
        {
            var list = (JArray)TestEnv.Json(Promotion("GetActivityList", "customerId={1}&manufacturersId={2}&pagesize={3}&pageindex={4}",
                Customer, TestEnv.ManufacturerId, 10, 1));
            var info = TestEnv.Json(Promotion("GetActivityInfo", "promotionMainId={1}", Running));

            var activity = Assert.Single(list);
            Assert.Equal(Running, (string)activity["Id"]);
            Assert.Equal("演示满减活动", (string)activity["Name"]);
            Assert.Equal("满100减10", (string)info["Content"]);
            // An ended activity's info answers the literal text "null", not an empty body.
            Assert.Equal("null", Promotion("GetActivityInfo", "promotionMainId={1}", Ended).Trim());
            // A customer with no activities gets an empty body rather than "[]", so the body is
            // compared as text, not parsed.
            Assert.Equal("", Promotion("GetActivityList", "customerId={1}&manufacturersId={2}&pagesize={3}&pageindex={4}",
                Guid.NewGuid(), TestEnv.ManufacturerId, 10, 1).Trim());
        }

        [Fact]
        public void ActivityShowsItsOrderPromotionToTheCustomerRunningOrExpired()
        {
            var running = (JArray)TestEnv.Json(Promotion("GetCustomerOrderPromotion", "customerId={1}&promotionMainId={2}", Customer, Running));
            // The ended activity still returns its order promotion, marked 过期.
            var ended = (JArray)TestEnv.Json(Promotion("GetCustomerOrderPromotion", "customerId={1}&promotionMainId={2}", Customer, Ended));

            var promotion = Assert.Single(running);
            Assert.Equal(1800001, (long)promotion["Id"]);
            Assert.Equal("促销中", (string)promotion["StateName"]);
            Assert.Equal("过期", (string)Assert.Single(ended)["StateName"]);
            // An unknown customer gets an empty array here, unlike GetActivityList.
            Assert.Empty((JArray)TestEnv.Json(Promotion("GetCustomerOrderPromotion", "customerId={1}&promotionMainId={2}", Guid.NewGuid(), Running)));
        }

        [Fact]
        public void ActivityListsItsPromotedProductAtTheCustomersPrice()
        {
            var products = (JArray)TestEnv.Json(Promotion("GetCustomerProductPromotion", "customerId={1}&pagesize={2}&pageindex={3}&activityId={4}",
                Customer, 10, 1, Running));

            var product = Assert.Single(products);
            Assert.Equal("1001", (string)product["Id"]);
            Assert.Equal("演示商品A", (string)product["Name"]);
            Assert.Equal(90m, (decimal)product["OrderPrice"]);
            Assert.Equal("满降", (string)product["PromotionState"]);
        }

        [Fact]
        public void ManufacturersActivityListNamesTheStatesRunningFirst()
        {
            var answer = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetActivityPromotionList?mid={0}&affidataId={1}&pageIndex={2}&pageSize={3}",
                TestEnv.ManufacturerId, TestEnv.ManufacturerId, 1, 10));

            Assert.True((bool)answer["Result"]);
            // ReturnObj2 is the total count: one running plus one ended activity = 2.
            Assert.Equal(2, (int)answer["ReturnObj2"]);
            Assert.Equal(new[] { "进行中", "已结束" }, answer["ReturnObj"].Select(a => (string)a["StateName"]).ToArray());
            Assert.Equal("/Content/images/adimg.png", (string)answer["ReturnObj"][0]["TitleImg"]);
        }
    }
}
