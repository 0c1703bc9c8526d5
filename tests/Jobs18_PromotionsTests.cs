/*
 * Checks the promotion web service and the manufacturer's activity list against seeded activities.
 * Where a case needs data the seed lacks, it adds rows of its own through the business-layer
 * classes. The Promotion helper puts the database name in as placeholder {0}, ahead of the
 * caller's arguments. Tests that add rows give them random numeric ids and fresh Guids and remove
 * them in finally blocks, children before parents, so the seeded lists seen by the other tests
 * stay as they were.
 */
using System;
using System.Linq;
using BraveRel.Model.Enum;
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
        /// <summary>
        /// Ids of the seeded running and ended activities.
        /// </summary>
        const string Running = "d1800000-0000-0000-0000-000000000001";
        const string Ended = "d1800000-0000-0000-0000-000000000002";
        /// <summary>
        /// Seeded customer of level 1, the viewer in every test here.
        /// </summary>
        const string Customer = "33333333-3333-3333-3333-333333333333";

        static string Promotion(string method, string query, params object[] args)
        {
            // Builds the argument array as DbName followed by the caller's arguments, so query
            // placeholders start at {1}: Promotion("GetActivityInfo", "promotionMainId={1}",
            // Running) sends dbkey and then the activity id.
            return TestEnv.Get("/WelleLixWebPromotionService.asmx/" + method + "?dbkey={0}&" + query, new object[] { TestEnv.DbName }.Concat(args).ToArray());
        }

        [Fact]
        public void CustomerSeesOnlyTheRunningActivityOfItsLevelAndItsDetail()
        {
            // Page size 10, page 1; the answer is a JSON array of activities.
            var list = (JArray)TestEnv.Json(Promotion("GetActivityList", "customerId={1}&manufacturersId={2}&pagesize={3}&pageindex={4}",
                Customer, TestEnv.ManufacturerId, 10, 1));
            var info = TestEnv.Json(Promotion("GetActivityInfo", "promotionMainId={1}", Running));

            var activity = Assert.Single(list);
            Assert.Equal(Running, (string)activity["Id"]);
            Assert.Equal("演示满减活动", (string)activity["Name"]);
            Assert.Equal("满100减10", (string)info["Content"]);
            // An ended activity yields the text null rather than an object.
            Assert.Equal("null", Promotion("GetActivityInfo", "promotionMainId={1}", Ended).Trim());
            // A customer id that matches nothing yields an empty body, not an empty array, so the
            // raw text is compared.
            Assert.Equal("", Promotion("GetActivityList", "customerId={1}&manufacturersId={2}&pagesize={3}&pageindex={4}",
                Guid.NewGuid(), TestEnv.ManufacturerId, 10, 1).Trim());
        }

        [Fact]
        public void CustomerOfLevelOneIsNotShownAnActivityForLevelEleven()
        {
            // These rows are written straight through the business layer to the test database, not
            // through the web service.
            var mainBll = new BraveRel.BLL.PromotionMainData(TestEnv.DbName);
            var promBll = new BraveRel.BLL.PromotionData(TestEnv.DbName);
            // Random.Next(99999999) gives 0 to 99999998, so ids fall between 880000000 and
            // 979999998.
            long id = 880000000 + new Random().Next(99999999);
            Guid activityId = Guid.NewGuid();
            // The activity itself is running: begun yesterday, ending in two days, in state Begin
            // and released, so only its promotion's level can keep it off the customer's list.
            Assert.True(mainBll.Add(new Model.PromotionMainData { Id = activityId, ManufacturersId = TestEnv.ManufacturerId, Name = "十一级活动", BeginTime = DateTime.Today.AddDays(-1), EndTime = DateTime.Today.AddDays(2), State = (int)EnumPromotionState.Begin, CreateTime = DateTime.Now, UpdateTime = DateTime.Now, Rlease = true, TitleImg = "", Content = "满100减10", StateName = "", ActivityTimeStr = "", BeginTimeStr = "", EndTimeStr = "" }));
            try
            {
                // LevelIds wraps the level in commas. The customer is level 1, and ",1," is not a
                // substring of ",11,", which is the case this test pins down.
                Assert.True(promBll.Add(new Model.PromotionData { Id = id, ManufacturersId = TestEnv.ManufacturerId, ActivityId = activityId, Name = "十一级订单满减", BeginTime = DateTime.Today.AddDays(-1), EndTime = DateTime.Today.AddDays(2), State = (int)PromotionState.Effective, LevelIds = ",11,", AttributionAreaIds = ",0,", CustomerIds = "", Category = (int)PromotionCategory.OrderPromotion, CreateTime = DateTime.Now, UpdateTime = DateTime.Now, Release = true, PromotionMainId = activityId }));

                var list = (JArray)TestEnv.Json(Promotion("GetActivityList", "customerId={1}&manufacturersId={2}&pagesize={3}&pageindex={4}",
                    Customer, TestEnv.ManufacturerId, 10, 1));

                // The level-11 activity is absent, and the seeded running activity is still the
                // only entry.
                Assert.Equal(Running, (string)Assert.Single(list)["Id"]);
            }
            finally
            {
                // The promotion is deleted before its activity, the reverse of the order they were
                // created in.
                promBll.Delete(id);
                mainBll.Delete(activityId);
            }
        }

        [Fact]
        public void ActivityShowsItsOrderPromotionToTheCustomerRunningOrExpired()
        {
            // The same customer asks for the order promotion of each seeded activity.
            var running = (JArray)TestEnv.Json(Promotion("GetCustomerOrderPromotion", "customerId={1}&promotionMainId={2}", Customer, Running));
            var ended = (JArray)TestEnv.Json(Promotion("GetCustomerOrderPromotion", "customerId={1}&promotionMainId={2}", Customer, Ended));

            var promotion = Assert.Single(running);
            Assert.Equal(1800001, (long)promotion["Id"]);
            Assert.Equal("促销中", (string)promotion["StateName"]);
            // The ended activity still returns its promotion, named 过期 instead of 促销中.
            Assert.Equal("过期", (string)Assert.Single(ended)["StateName"]);
            // A customer id that matches nothing gets an empty array here, unlike the empty body
            // from GetActivityList.
            Assert.Empty((JArray)TestEnv.Json(Promotion("GetCustomerOrderPromotion", "customerId={1}&promotionMainId={2}", Guid.NewGuid(), Running)));
        }

        [Fact]
        public void ActivityListsItsPromotedProductAtTheCustomersPrice()
        {
            // Lists the running activity's promoted products for the customer, page size 10, page
            // 1.
            var products = (JArray)TestEnv.Json(Promotion("GetCustomerProductPromotion", "customerId={1}&pagesize={2}&pageindex={3}&activityId={4}",
                Customer, 10, 1, Running));

            var product = Assert.Single(products);
            Assert.Equal("1001", (string)product["Id"]);
            Assert.Equal("演示商品A", (string)product["Name"]);
            // OrderPrice is the price this customer sees, read as a decimal.
            Assert.Equal(90m, (decimal)product["OrderPrice"]);
            Assert.Equal("满降", (string)product["PromotionState"]);
        }

        [Fact]
        public void CombinedActivityListsAProductWhosePriceTheCustomersLevelMayChange()
        {
            var productBll = new BraveRel.BLL.ProductData(TestEnv.DbName);
            var levelBll = new BraveRel.BLL.Product_level_mid(TestEnv.DbName);
            var promBll = new BraveRel.BLL.PromotionData(TestEnv.DbName);
            var ruleBll = new BraveRel.BLL.PromotionRuleData(TestEnv.DbName);
            // One random id serves as the product, level row, promotion and rule id, which lets
            // the finally block delete each of them by it.
            long id = 880000000 + new Random().Next(99999999);
            Guid activityId = Guid.NewGuid();
            try
            {
                // Seeded product 1002 is loaded as a template and saved under the random id;
                // AffiliationId gets a matching unique value.
                Model.ProductData product = productBll.GetModel(1002);
                product.Id = id;
                product.AffiliationId = "spu" + id;
                product.AuditTime = product.SupplyPutawayDownTime = DateTime.Now;
                Assert.True(productBll.Add(product));
                // level 1 (the customer's) may change this product's price (改价)
                Assert.True(levelBll.Add(new Model.Product_level_mid { Id = id, ManufacturersId = TestEnv.ManufacturerId, ProductId = id, LevelId = 1, IsOrder = true, OrderPrice = 45m, Release = true, IsAllowPriceName = true }));
                // Combined promotion for level 1 on the new product, sold by buy count in unit
                // 301, running from yesterday for three days.
                Assert.True(promBll.Add(new Model.PromotionData { Id = id, ManufacturersId = TestEnv.ManufacturerId, ActivityId = activityId, SalesType = (int)CombinedPromoSalesType.buyNumber, ProductId = id, UnitId = 301, Name = "组合促销", BeginTime = DateTime.Today.AddDays(-1), EndTime = DateTime.Today.AddDays(2), State = (int)PromotionState.Effective, LevelIds = ",1,", AttributionAreaIds = ",0,", CustomerIds = "", Category = (int)PromotionCategory.CombinedPromotion, CreateTime = DateTime.Now, UpdateTime = DateTime.Now, Release = true, PromotionMainId = activityId }));
                // The rule completes the promotion with condition 1 and a gift list naming product
                // 1002.
                Assert.True(ruleBll.Add(new Model.PromotionRuleData { Id = id, PromotionId = id, PromotionRule = (int)PromotionRule.FullGift, Condition = 1, Gifts = "1002:1", Release = true }));

                // The activity product list comes from the other web service, with mid, customer
                // and the promotion's numeric id passed as activityId.
                var activity = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetActivityProductList?dbkey={0}&mid={1}&customerId={2}&activityId={3}",
                    TestEnv.DbName, TestEnv.ManufacturerId, Customer, id));

                // Exactly one product comes back, and it is the new one.
                Assert.Equal(id.ToString(), (string)Assert.Single((JArray)activity["ProductList"])["Id"]);
            }
            finally
            {
                // Cleanup runs from rule to product, the reverse of creation, and runs even when
                // an add or assert fails partway.
                ruleBll.Delete(id);
                promBll.Delete(id);
                levelBll.Delete(id);
                productBll.Delete(id);
            }
        }

        [Fact]
        public void ManufacturersActivityListNamesTheStatesRunningFirst()
        {
            var answer = TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetActivityPromotionList?mid={0}&affidataId={1}&pageIndex={2}&pageSize={3}",
                TestEnv.ManufacturerId, TestEnv.ManufacturerId, 1, 10));

            Assert.True((bool)answer["Result"]);
            // ReturnObj2 holds the total count: the running and the ended activity.
            Assert.Equal(2, (int)answer["ReturnObj2"]);
            // The running activity's state name comes before the ended one's.
            Assert.Equal(new[] { "进行中", "已结束" }, answer["ReturnObj"].Select(a => (string)a["StateName"]).ToArray());
            // The first activity's TitleImg comes back as this site path.
            Assert.Equal("/Content/images/adimg.png", (string)answer["ReturnObj"][0]["TitleImg"]);
        }
    }
}
