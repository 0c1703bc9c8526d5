/*
 * Tests business-layer rules that can be checked from their results. Most tests build models in
 * memory, call a method that computes from its arguments and assert the numbers or names it
 * returns. The later tests write rows into the seed database or into "SupplyDB", run a
 * business-layer query over them and delete the rows in a finally block. Those rows are keyed on a
 * fresh Guid or on a random id in 880000000 to 979999998, so no test depends on rows left by
 * another. All tests share TestEnv.DbName and TestEnv.ManufacturerId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.BLL;
using BraveRel.Model;
using BraveRel.Model.Enum;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Rules of the business layer (BraveRel.BLL) that the jobs rest on and that need no database:
    /// the BLL objects are made with the seed database's name, and only methods that compute from
    /// their arguments are called, save the last nine cases, which add and remove rows of their own.
    /// </summary>
    public class BllRulesTests
    {
        // ---- Order lines: unit conversion of prices (jobs 9, 10: placing an order, orders) ----

        static Model.ProductData Product(long id)
        {
            // base unit 1, middle unit 2 = 12 base units, large unit 3 = 144 base units
            return new Model.ProductData { Id = id, UnitId = 1, Unit1Id = 2, Conversion1 = 12, Unit2Id = 3, Conversion2 = 144 };
        }

        /// <summary>
        /// Product 7 is ordered as 5 base units, 2 middle units and 1 large unit against a base
        /// price of 2.50. The expected unit price is the base price times the unit's conversion:
        /// 2.50 × 12 = 30.00 and 2.50 × 144 = 360.00. The base count is the count times the
        /// conversion: 2 × 12 = 24 and 1 × 144 = 144.
        /// </summary>
        [Fact]
        public void OrderLinePrice_IsBasePriceTimesTheUnitsConversion()
        {
            var bll = new OrderDataBll(TestEnv.DbName);
            var lines = new List<Model.Order_product_mid>
            {
                new Model.Order_product_mid { ProductId = 7, UnitId = 1, OrderCount = 5 },
                new Model.Order_product_mid { ProductId = 7, UnitId = 2, OrderCount = 2 },
                new Model.Order_product_mid { ProductId = 7, UnitId = 3, OrderCount = 1 },
            };
            // Only OldPrice is set. The assertions treat it as the price of one base unit, which
            // the line's conversion then multiplies.
            var prices = new List<OrderProductInfo> { new OrderProductInfo { ProductId = 7, OldPrice = 2.50m } };

            var info = bll.OrderProductPriceInfo(lines, new List<Model.ProductData> { Product(7) }, prices);

            // The results are read by index in the order the lines were given, so this test also
            // relies on OrderProductPriceInfo keeping that order.
            Assert.Equal(3, info.Count);
            Assert.Equal(2.50m, info[0].UnitPrice);
            Assert.Equal(1m, info[0].Conversion);
            Assert.Equal(30.00m, info[1].UnitPrice);
            Assert.Equal(12m, info[1].Conversion);
            Assert.Equal(24m, info[1].BaseOrderCount);
            Assert.Equal(360.00m, info[2].UnitPrice);
            Assert.Equal(144m, info[2].BaseOrderCount);
        }

        /// <summary>
        /// The line with UnitId 0 is expected to come back with UnitId 1, conversion 1 and a base
        /// count of 3. Product 8 is in the product list but has no price entry, so its line is
        /// expected to be dropped rather than priced at zero.
        /// </summary>
        [Fact]
        public void OrderLinePrice_LineWithoutUnitTakesBaseUnit_LineWithoutPriceIsLeftOut()
        {
            var bll = new OrderDataBll(TestEnv.DbName);
            var lines = new List<Model.Order_product_mid>
            {
                new Model.Order_product_mid { ProductId = 7, UnitId = 0, OrderCount = 3 },
                new Model.Order_product_mid { ProductId = 8, UnitId = 1, OrderCount = 1 },
            };
            var prices = new List<OrderProductInfo> { new OrderProductInfo { ProductId = 7, OldPrice = 4m } };

            var info = bll.OrderProductPriceInfo(lines, new List<Model.ProductData> { Product(7), Product(8) }, prices);

            // Assert.Single both checks the count and fails if the unpriced product 8 slipped
            // through.
            Assert.Single(info);
            Assert.Equal(7, info[0].ProductId);
            Assert.Equal(1, info[0].UnitId);
            Assert.Equal(4m, info[0].UnitPrice);
            Assert.Equal(3m, info[0].BaseOrderCount);
        }

        /// <summary>
        /// With grouping argument 1, customer A's group should carry the sum of A's lines, 2 + 4 =
        /// 6. The header list returned through the out parameter should carry each product's total
        /// over all customers: 9001 gets 2 + 3 = 5.
        /// </summary>
        [Fact]
        public void OrderProductsByCustomer_FirstLineKeepsTheCustomersTotal_HeaderTheProductsTotal()
        {
            var bll = new OrderDataBll(TestEnv.DbName);
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            var lines = new List<View_OrderProduct>
            {
                new View_OrderProduct { CustomerId = a, CustomerName = "A", ProductId = 9001, OrderCount = 2 },
                new View_OrderProduct { CustomerId = a, CustomerName = "A", ProductId = 9002, OrderCount = 4 },
                new View_OrderProduct { CustomerId = b, CustomerName = "B", ProductId = 9001, OrderCount = 3 },
            };

            // The ids 9001 and 9002 are only keys for grouping here and are not looked up.
            var groups = bll.OrderProductListConvert(lines, TestEnv.ManufacturerId, 1, out IList<View_OrderProduct> head);

            Assert.Equal(6m, groups.First(g => g.CustomerProduct.CustomerId == a).CustomerProduct.TotalOrderCount);
            Assert.Equal(5m, head.First(h => h.ProductId == 9001).TotalOrderCount);
        }

        /// <summary>
        /// With grouping argument 3, both customers order the same product in the same category.
        /// Each customer's entry should keep only that customer's quantity, 2 and 3, and not the
        /// combined 5.
        /// </summary>
        [Fact]
        public void OrderProductsByCategory_EachCustomersEntryKeepsItsOwnQuantityOfTheProduct()
        {
            var bll = new OrderDataBll(TestEnv.DbName);
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            // category 101 演示分类 of the seed catalogue, a root category
            var lines = new List<View_OrderProduct>
            {
                new View_OrderProduct { CustomerId = a, CustomerName = "A", ProductId = 9001, ProductName = "P", MultipleCategoryId = "101", CategoryName = "演示分类", OrderCount = 2 },
                new View_OrderProduct { CustomerId = b, CustomerName = "B", ProductId = 9001, ProductName = "P", MultipleCategoryId = "101", CategoryName = "演示分类", OrderCount = 3 },
            };

            // The header list comes back through the out parameter but is not checked in this
            // case.
            var groups = bll.OrderProductListConvert(lines, TestEnv.ManufacturerId, 3, out IList<View_OrderProduct> head);

            Assert.Equal(2m, groups.Single(g => g.CustomerID == a).CustomerProduct.TotalOrderCount);
            Assert.Equal(3m, groups.Single(g => g.CustomerID == b).CustomerProduct.TotalOrderCount);
        }

        // ---- Unpaid orders: time left before the automatic cancel (jobs 10, 11) ----

        [Fact]
        public void PayCountdown_IsCancelWindowMinusElapsedTime_ForAnUnpaidSubmittedOrder()
        {
            // The order is submitted (OrderState 1) and unpaid, and was created 1 h 30 min 10 s
            // ago, which is 5410 s.
            var bll = new OrderDataBll(TestEnv.DbName);
            var order = new Model.OrderData
            {
                OrderState = 1,
                PaymentState = (int)OrderPaymentState.Unpaid,
                CreateTime = DateTime.Now.AddHours(-1).AddMinutes(-30).AddSeconds(-10)
            };

            // The string "2" yields the 7200 s window. DateTime.Now is read once when CreateTime
            // is built and again inside the call, so the range leaves up to three seconds for time
            // passing before the result of 1790 is read.
            int left = bll.GetOrderPayEndTime(order, true, "2");

            Assert.InRange(left, 1787, 1790); // 7200 s window - 5410 s elapsed
        }

        /// <summary>
        /// Four cases should each give 0: the allow flag is false, the window string is empty, the
        /// order is already paid (PaymentState 3), or the 3 hours elapsed exceed the 2 hour window.
        /// The last case shows the result does not go negative.
        /// </summary>
        [Fact]
        public void PayCountdown_IsZero_WhenNotAllowedPaidOrExpired()
        {
            var bll = new OrderDataBll(TestEnv.DbName);
            var unpaid = new Model.OrderData { OrderState = 1, PaymentState = (int)OrderPaymentState.Unpaid, CreateTime = DateTime.Now };
            var paid = new Model.OrderData { OrderState = 1, PaymentState = 3, CreateTime = DateTime.Now };
            var old = new Model.OrderData { OrderState = 1, PaymentState = (int)OrderPaymentState.Unpaid, CreateTime = DateTime.Now.AddHours(-3) };

            Assert.Equal(0, bll.GetOrderPayEndTime(unpaid, false, "2"));
            Assert.Equal(0, bll.GetOrderPayEndTime(unpaid, true, ""));
            Assert.Equal(0, bll.GetOrderPayEndTime(paid, true, "2"));
            Assert.Equal(0, bll.GetOrderPayEndTime(old, true, "2"));
        }

        /// <summary>
        /// The names follow the stored integer codes. A code with no name, such as 99, yields an
        /// empty string rather than an exception.
        /// </summary>
        [Fact]
        public void OrderAndPaymentStateNames_FollowTheStoredCodes()
        {
            var bll = new OrderDataBll(TestEnv.DbName);
            Assert.Equal("待订单审核", bll.GetState(1));
            Assert.Equal("待出库", bll.GetState(3));
            Assert.Equal("已作废", bll.GetState(7));
            Assert.Equal("", bll.GetState(99));
            Assert.Equal("待付款", bll.GetPaymentState(1));
            Assert.Equal("部分付款", bll.GetPaymentState(2));
            Assert.Equal("已付款", bll.GetPaymentState(3));
        }

        // ---- Promotions: rule names and gifts (job 18, and order promotions in job 9) ----

        [Fact]
        public void PromotionRuleNames_MatchTheirKind()
        {
            // FullGift and FullGiftMoney share one category name. AppreciablyNarrowDiscount shares
            // its rule name with FullDiscount. IsGiftPromotion is true for the money-threshold
            // gift rule and false for AppreciablyNarrow.
            var bll = new PromotionDataBll(TestEnv.DbName);
            Assert.Equal("满赠", bll.GetPromotionCategoryName((int)PromotionRule.FullGift));
            Assert.Equal("满赠", bll.GetPromotionCategoryName((int)PromotionRule.FullGiftMoney));
            Assert.Equal("满降", bll.GetPromotionCategoryName((int)PromotionRule.FullReduce));
            Assert.Equal("满减", bll.GetPromotionCategoryName((int)PromotionRule.AppreciablyNarrow));
            Assert.Equal("满折", bll.GetPromotionCategoryName((int)PromotionRule.FullDiscount));
            Assert.Equal("满折", bll.GetPromotionRuleName((int)PromotionRule.AppreciablyNarrowDiscount));
            Assert.True(bll.IsGiftPromotion((int)PromotionRule.FullGiftMoney));
            Assert.False(bll.IsGiftPromotion((int)PromotionRule.AppreciablyNarrow));
        }

        [Fact]
        public void GiftList_IsReadFromProductIdCountPairs()
        {
            var bll = new PromotionDataBll(TestEnv.DbName);

            // The input is a comma-separated list of "[productId:count]" items. Name receives the
            // product id and Value the count, both as strings. The malformed item "bad" is skipped
            // without an error, and an empty string gives an empty list.
            var gifts = bll.GetGiftList("[101:2],[102:1],bad");

            Assert.Equal(2, gifts.Count);
            Assert.Equal("101", gifts[0].Name);
            Assert.Equal("2", gifts[0].Value);
            Assert.Equal("102", gifts[1].Name);
            Assert.Equal("1", gifts[1].Value);
            Assert.Empty(bll.GetGiftList(""));
        }

        [Fact]
        public void GiftsFromSeveralPromotions_AreSummedPerProduct()
        {
            var bll = new PromotionDataBll(TestEnv.DbName);
            var gifts = new List<GiftData>
            {
                new GiftData { Id = "101", Count = "2" },
                new GiftData { Id = "102", Count = "1" },
                new GiftData { Id = "101", Count = "3" },
            };

            // Gifts with the same Id are merged and their counts summed: product 101 gets 2 + 3 =
            // 5. Count stays a string, so the test parses it before comparing.
            var merged = bll.ReHandler(gifts);

            Assert.Equal(2, merged.Count);
            Assert.Equal(5m, decimal.Parse(merged.Single(g => g.Id == "101").Count));
            Assert.Equal(1m, decimal.Parse(merged.Single(g => g.Id == "102").Count));
        }

        /// <summary>
        /// The coupon lists are matched item by item, not by substring. Brand 12 is not covered by
        /// "112" and product 2 is not covered by "23". Once "12" appears as a whole item in
        /// BrandIds, the product is covered.
        /// </summary>
        [Fact]
        public void Coupon_CoversTheListedBrandsAndProducts_NotIdsHoldingTheirDigits()
        {
            var bll = new CouponBll(TestEnv.DbName);
            var product = new Model.ProductData { Id = 2, BrandId = 12, LabelId = 0, MultipleCategoryId = "" };
            var coupon = new Model.Coupon { Id = 9, IsProductOpen = true, CategoryIds = "", BrandIds = "112,300", LabelIds = "", ProductIds = "23" };

            Assert.False(bll.IsProductCoupon(product, coupon));
            coupon.BrandIds = "300,12";
            Assert.True(bll.IsProductCoupon(product, coupon));
        }

        // ---- Level prices (jobs 6, 15: prices a customer level sees) ----

        [Fact]
        public void LevelOrderPrice_IsMarketPriceTimesDiscount_OrCostPriceTimesMultiple()
        {
            // With the flag true, the price is the market price times the discount ratio: 200 × 85
            // / 100 = 170.00. With the flag false, it is the cost price times the multiple: 99.99
            // × 1.2 = 119.988, expected as 119.99, so the result is taken to two decimals. A null
            // level gives 0.
            var bll = new ProductDataBll(TestEnv.DbName);
            var level = new Model.LevelData { DiscountRatio = 85, Multiple = 1.2m };

            Assert.Equal(170.00m, bll.GetProductLevelOrderPrice(true, level, 200m, 100m));
            Assert.Equal(119.99m, bll.GetProductLevelOrderPrice(false, level, 200m, 99.99m));
            Assert.Equal(0m, bll.GetProductLevelOrderPrice(true, null, 200m, 100m));
        }

        /// <summary>
        /// A level price row counts as removable only if its OrderPrice equals the computed 170 and
        /// it sets no minimum order count. An own price of 160, or a MinOrderCount of 2, keeps the
        /// row.
        /// </summary>
        [Fact]
        public void LevelPrice_IsRemovable_OnlyWhenItAddsNothingToTheComputedPrice()
        {
            var bll = new ProductDataBll(TestEnv.DbName);
            var plain = new Model.Product_level_mid { IsOrder = true, OrderPrice = 170m };
            var ownPrice = new Model.Product_level_mid { IsOrder = true, OrderPrice = 160m };
            var withMin = new Model.Product_level_mid { IsOrder = true, OrderPrice = 170m, MinOrderCount = 2 };

            Assert.True(bll.GetProductLevelPriceIsDelete(170m, plain));
            Assert.False(bll.GetProductLevelPriceIsDelete(170m, ownPrice));
            Assert.False(bll.GetProductLevelPriceIsDelete(170m, withMin));
        }

        // ---- Staff power over customers (jobs 15, 16) ----

        [Fact]
        public void StaffPower_StaffWithoutCustomerListButAllDepartments_ReachesAnyCustomer()
        {
            // The customer belongs to a different, random staff member. A staff member with no
            // customer list whose DepartmentIds is "all" is still expected to reach that customer.
            var bll = new StaffDataBll(TestEnv.DbName);
            var staff = new Model.StaffData { Id = Guid.NewGuid(), CustomerIds = null, DepartmentIds = "all" };
            var customer = new Model.CustomerData { Id = Guid.NewGuid(), StaffId = Guid.NewGuid() };

            Assert.True(bll.CheckQuarazoStaff(customer, staff));
        }

        // ---- Shopping cart: custom specs (job 8) ----

        [Fact]
        public void CustomSpecs_DifferOnlyWhenTheirPairsDiffer()
        {
            // Specs are compared as sets of id:value pairs, so order does not matter. A changed
            // value or an extra pair counts as a difference. A null spec and an empty spec count
            // as equal.
            var bll = new ShoppingCartDataBll(TestEnv.DbName);
            Assert.False(bll.IsVaryCustomSpec("1:10,2:20", "2:20,1:10"));
            Assert.True(bll.IsVaryCustomSpec("1:10,2:20", "1:10,2:21"));
            Assert.True(bll.IsVaryCustomSpec("1:10", "1:10,2:20"));
            Assert.False(bll.IsVaryCustomSpec(null, ""));
        }

        // ---- Live streaming: flow to viewing time ----

        [Fact]
        public void LiveFlow_GivesViewingSeconds_62KbPerViewerSecond()
        {
            // 1 GB is 1024 × 1024 = 1048576 KB. Divided by 62 KB per second per viewer for 10
            // viewers, that is 1048576 / 620 = 1691.25, kept as 1691. Zero flow or zero viewers
            // gives 0 instead of a division by zero.
            var bll = new LiveBroadcastBll(TestEnv.DbName);
            Assert.Equal(1691, bll.GetSecondsByGB(1m, 10));
            Assert.Equal(0, bll.GetSecondsByGB(0m, 10));
            Assert.Equal(0, bll.GetSecondsByGB(1m, 0));
        }

        // ---- Customer suggestions: a narrower field list ----

        [Fact]
        public void CustomerSuggestions_WithAPartialFieldList_AreListed()
        {
            // The phone is "H" plus a fresh Guid, so the where clause matches only this test's
            // row, and the finally block deletes exactly that row.
            var bll = new BraveRel.BLL.CustomerSuggestion(TestEnv.DbName);
            string phone = "H" + Guid.NewGuid().ToString("N");
            Assert.True(bll.Add(new Model.CustomerSuggestion { Suggestion = "快一点", Phone = phone, CreateTime = DateTime.Now, Release = true }));
            try
            {
                // Only Id and Suggestion are selected. The test checks that a model list can still
                // be built from this partial field list and carries the selected field.
                var list = bll.GetModelList(0, "Id, Suggestion", "Phone='" + phone + "'", "Id");

                Assert.Equal("快一点", Assert.Single(list).Suggestion);
            }
            finally
            {
                bll.DeleteByWhere("Phone='" + phone + "'");
            }
        }

        // ---- Mini-program publishing: a narrower field list ----

        [Fact]
        public void SmallPublishes_WithAPartialFieldList_AreListed()
        {
            // This BLL object is made without a database name, unlike the others, so it works on
            // whatever database it is set to by default.
            var bll = new BraveRel.BLL.WXComponentSmallPublish();
            string appId = "H" + Guid.NewGuid().ToString("N");
            Assert.True(bll.Add(new Model.WXComponentSmallPublish { CompanyName = "Demo Publisher", AppId = appId, CreateTime = DateTime.Now }));
            try
            {
                // The AppId is unique to this run, so Assert.Single fails if the filter or the
                // partial field list picks up any other row.
                var list = bll.GetModelList(0, "Id, CompanyName", "AppId='" + appId + "'", "Id");

                Assert.Equal("Demo Publisher", Assert.Single(list).CompanyName);
            }
            finally
            {
                bll.DeleteByWhere("AppId='" + appId + "'");
            }
        }

        // ---- Supplier chart: one manufacturer's suppliers and orders ----

        [Fact]
        public void SupplierChart_CountsOnlyTheGivenManufacturersSuppliersAndOrders()
        {
            // The supplier and its order belong to a fresh manufacturer, otherMid. The chart is
            // then asked for the seed manufacturer over today only.
            var supplierBll = new BraveRel.BLL.Supplier(TestEnv.DbName);
            var orderBll = new BraveRel.BLL.SupplierOrder(TestEnv.DbName);
            Guid otherMid = Guid.NewGuid(), supplierId = Guid.NewGuid();
            // Random.Next(99999999) gives 0 to 99999998, so the id falls in a band reserved for
            // test rows and is reused for the supplier's account name.
            long orderId = 880000000 + new Random().Next(99999999);
            Assert.True(supplierBll.Add(new Model.Supplier { Id = supplierId, ManufacturersId = otherMid, SupplierName = "别家供应商", Account = "other" + orderId, Release = true, CreateTime = DateTime.Now }));
            try
            {
                Assert.True(orderBll.Add(new Model.SupplierOrder { Id = orderId, ManufacturersId = otherMid, SupplierId = supplierId, NewSumPrice = 9m, Release = true, CreateTime = DateTime.Now, EstimatedTime = DateTime.Now }));
                // OrderCountSum is expected to be 0, so the seed manufacturer must have no
                // supplier orders dated today. The other manufacturer's order, created now, must
                // not be counted.
                var chart = new ChartBll(TestEnv.DbName).GetSupplierChartData("", DateTime.Today, DateTime.Today, TestEnv.ManufacturerId, Guid.Empty, 1, 10, false);

                Assert.DoesNotContain(chart.List, s => s.SupplierName == "别家供应商");
                Assert.Equal(0, chart.OrderCountSum);
            }
            finally
            {
                // The order is removed first and the supplier it refers to second.
                orderBll.DeleteByWhere("Id=" + orderId);
                supplierBll.Delete(supplierId);
            }
        }

        // ---- Supplier products: audit ----

        [Fact]
        public void SupplierProductAudit_PushedToAll_AuditsTheManufacturersOtherSupplierProducts()
        {
            // Two released products of a fresh manufacturer share one supplier, but only the first
            // is passed to AuditProduct.
            var productBll = new BraveRel.BLL.ProductData(TestEnv.DbName);
            Guid mid = Guid.NewGuid(), supplierId = Guid.NewGuid();
            long listed = 880000000 + new Random().Next(99999999), other = listed + 1;
            // The try begins before the inserts, so a failure after the first Add still reaches
            // the cleanup. The cleanup deletes by ManufacturersId and so removes whatever rows
            // were added.
            try
            {
                foreach (long id in new[] { listed, other })
                {
                    Assert.True(productBll.Add(new Model.ProductData { Id = id, ManufacturersId = mid, SupplierId = supplierId, Name = "供应商商品" + id, Release = true, CreateTime = DateTime.Now, AuditTime = DateTime.Now, SupplyPutawayDownTime = DateTime.Now }));
                }

                // The product not in the list is expected to end with AuditState 2, so this call
                // also audits the manufacturer's other products from that supplier.
                Assert.True(new SupplierProductBll(TestEnv.DbName).AuditProduct(new List<long> { listed }, mid, mid, "tester", "不合格", false, true, true));

                Assert.Equal(2, productBll.GetModel(other).AuditState);
            }
            finally
            {
                productBll.DeleteByWhere(string.Format("ManufacturersId='{0}'", mid));
            }
        }

        // ---- Combined promotion: its gifts go on one line of the order ----
        // three copies of product 1002 in one running combined promotion (from 1 piece: one 1002 free)

        [Fact]
        public void CombinedPromotionGifts_GoOnOneLineOnly_OfThreeReleasedProducts()
        {
            // Three copies of product 1002 each get their own promotion in one activity. Each has
            // a FullGift rule, condition 1, giving "1002:1". The order holds one piece of each at
            // 50.
            var productBll = new BraveRel.BLL.ProductData(TestEnv.DbName);
            var promBll = new BraveRel.BLL.PromotionData(TestEnv.DbName);
            var ruleBll = new BraveRel.BLL.PromotionRuleData(TestEnv.DbName);
            long baseId = 880000000 + new Random().Next(99999999);
            Guid activityId = Guid.NewGuid();
            var order = new Model.OrderData { ProductDetailList = new List<Model.Order_product_mid>() };
            try
            {
                for (long id = baseId + 1; id <= baseId + 3; id++)
                {
                    // The seed product 1002 is read and re-keyed, so Add inserts a copy rather
                    // than touching the seed row. The audit and shelf times are set to now.
                    Model.ProductData product = productBll.GetModel(1002);
                    product.Id = id;
                    product.AuditTime = product.SupplyPutawayDownTime = DateTime.Now;
                    Assert.True(productBll.Add(product));
                    Assert.True(promBll.Add(new Model.PromotionData { Id = id, ManufacturersId = TestEnv.ManufacturerId, ActivityId = activityId, SalesType = (int)CombinedPromoSalesType.buyNumber, ProductId = id, Name = "组合赠品", BeginTime = DateTime.Today.AddDays(-1), EndTime = DateTime.Today.AddDays(2), State = 1, LevelIds = "", AttributionAreaIds = "", CustomerIds = "", Category = (int)PromotionCategory.CombinedPromotion, CreateTime = DateTime.Now, UpdateTime = DateTime.Now, Release = true, PromotionMainId = activityId }));
                    Assert.True(ruleBll.Add(new Model.PromotionRuleData { Id = id, PromotionId = id, PromotionRule = (int)PromotionRule.FullGift, Condition = 1, Gifts = "1002:1", Release = true }));
                    order.ProductDetailList.Add(new Model.Order_product_mid { ProductId = id, UnitId = 301, OrderCount = 1, UnitCount = 1, OldPrice = 50m, Price = 50m });
                }

                // The customer Guid is the seed customer. The calculation should keep the three
                // lines and attach gifts to exactly one of them, not one gift set per line.
                var result = new PromotionDataBll(TestEnv.DbName).PromotionCalculation(TestEnv.ManufacturerId, TestEnv.ManufacturerId, new Guid("33333333-3333-3333-3333-333333333333"), order);

                Assert.Equal(3, result.ProductDetailList.Count);
                Assert.Single(result.ProductDetailList, l => l.GiftProductList != null && l.GiftProductList.Count > 0);
            }
            finally
            {
                // Each id's rule, promotion and product are deleted in that order.
                for (long id = baseId + 1; id <= baseId + 3; id++)
                {
                    ruleBll.Delete(id);
                    promBll.Delete(id);
                    productBll.Delete(id);
                }
            }
        }

        // ---- Order promotions of a customer: a further filter narrows them ----

        [Fact]
        public void CustomersOrderPromotions_AreNarrowedByTheGivenFilter()
        {
            // The promotion begins tomorrow and is in state 即将开始. Its LevelIds ",1," and
            // AttributionAreaIds ",0," are chosen to match the seed customer described above.
            var promBll = new BraveRel.BLL.PromotionData(TestEnv.DbName);
            var bll = new PromotionDataBll(TestEnv.DbName);
            long id = 880000000 + new Random().Next(99999999);
            Guid activityId = Guid.NewGuid(), customerId = new Guid("33333333-3333-3333-3333-333333333333");
            // the seed customer: level 1, no area (0), parent the seed manufacturer
            Assert.True(promBll.Add(new Model.PromotionData { Id = id, ManufacturersId = TestEnv.ManufacturerId, ActivityId = activityId, Name = "订单促销", BeginTime = DateTime.Today.AddDays(1), EndTime = DateTime.Today.AddDays(2), State = (int)PromotionState.即将开始, LevelIds = ",1,", AttributionAreaIds = ",0,", CustomerIds = "", Category = (int)PromPromotionCategory.ManuOrderCous, CreateTime = DateTime.Now, UpdateTime = DateTime.Now, Release = true, PromotionMainId = activityId }));
            try
            {
                // The filter "[Id]=" plus the new id should return only this promotion. The filter
                // "[Id]=0" should return none, so the filter narrows the customer's promotions
                // rather than replacing the customer and activity conditions.
                Assert.Equal(id, Assert.Single(bll.GetCustomerOrderPromotionInfoData("[Id]=" + id, customerId, activityId)).Id);
                Assert.Empty(bll.GetCustomerOrderPromotionInfoData("[Id]=0", customerId, activityId));
            }
            finally
            {
                promBll.Delete(id);
            }
        }

        // ---- Supply-chain prices: the category discount of a drop-ship dealer's level (SupplyDB) ----

        [Fact]
        public void SupplyCategoryDiscount_AppliesToItsOwnCategory_NotToACategoryWhoseIdHoldsItsDigits()
        {
            // These rows go into SupplyDB. The dealer is linked to the level and to the fresh
            // manufacturer through OriginalAccountId, and that is the Guid passed to
            // ProductFiltration.
            const string supplyDb = "SupplyDB";
            var dealerBll = new BraveRel.BLL.DropShipCustomer();
            var levelBll = new BraveRel.BLL.LevelData(supplyDb);
            var discountBll = new BraveRel.BLL.ProductCategoryDiscount(supplyDb);
            Guid mid = Guid.NewGuid(), dealerId = Guid.NewGuid();
            long levelId = 880000000 + new Random().Next(99999999);
            try
            {
                Assert.True(levelBll.Add(new Model.LevelData { Id = levelId, ManufacturersId = mid, LevelCode = "S1", Name = "分销等级", DiscountRatio = 90, Multiple = 1, Release = true }));
                Assert.True(dealerBll.Add(new Model.DropShipCustomer { Id = Guid.NewGuid(), ManufacturersId = mid, OriginalAccountId = dealerId, LevelId = levelId, CreateTime = DateTime.Now, UpdateTime = DateTime.Now, Release = true }));
                // The category discount row reuses levelId as its own Id. It gives category 1 a 50
                // percent ratio, while the level itself has 90.
                Assert.True(discountBll.Add(new Model.ProductCategoryDiscount { Id = levelId, ManufacturersId = mid, LevelId = levelId, CategoryId = 1, DiscountRatio = 50, Release = true }));
                var inOne = new Model.ProductData { Id = levelId, MultipleCategoryId = "1", MarketPrice = 100m };
                var inEleven = new Model.ProductData { Id = levelId + 1, MultipleCategoryId = "11", MarketPrice = 100m };

                // The prices are written onto the product objects passed in. The product in
                // category "1" takes the category discount: 100 × 50 / 100 = 50. The product in
                // category "11" falls back to the level ratio: 100 × 90 / 100 = 90.
                new SupplyProductBll().ProductFiltration(mid, mid, dealerId, new List<Model.ProductData> { inOne, inEleven });

                Assert.Equal(50m, inOne.OrderPrice);
                Assert.Equal(90m, inEleven.OrderPrice);
            }
            finally
            {
                discountBll.Delete(levelId);
                dealerBll.DeleteByWhere(string.Format("ManufacturersId='{0}'", mid));
                levelBll.Delete(levelId);
            }
        }

        // ---- Mini-program authorised from the PC: its publish record ----
        // no WXComponentConfig row in the seed: no component access token, so the auth code is not redeemed at WeChat

        [Fact]
        public void PcAuthorisationSavedTwice_KeepsOnePublishRecord()
        {
            // Both BLL objects are made without a database name.
            var authBll = new BraveRel.BLL.WXSmallComponentAuthorized();
            var publishBll = new BraveRel.BLL.WXComponentSmallPublish();
            string appId = "H" + Guid.NewGuid().ToString("N");
            // appId is 33 characters long, "H" plus 32 hex digits. Code becomes "C" plus
            // characters 1 to 17, and the WeChat field becomes "W" plus characters 18 to 32, so
            // both are unique to this run.
            var model = new Model.WXSmallComponentAuthorized
            {
                ManufacturersId = TestEnv.ManufacturerId, Authorizer_appid = appId, Authorizer_userName = "gh_demo", Name = "演示小程序", Status = "0",
                Code = "C" + appId.Substring(1, 17), Legal_persona_name = "王经理", Legal_persona_wechat = "W" + appId.Substring(18), Auth_code = "code", UpdateTime = DateTime.Now
            };
            try
            {
                // Saving the same model twice should leave exactly one publish record for the
                // AppId, not one per save.
                Assert.True(authBll.SaveAuth(model));
                Assert.True(authBll.SaveAuth(model));

                Assert.Single(publishBll.GetModelList("AppId='" + appId + "'"));
            }
            finally
            {
                publishBll.DeleteByWhere("AppId='" + appId + "'");
                authBll.DeleteByWhere("Authorizer_appid='" + appId + "'");
            }
        }

        // ---- Mini-program shops: the list a shop account switches between ----
        // 21_smallshop.sql: c2100000-...-0002 (phone 13900002102) is the shop account (AccountType 6) of ...0001,
        // whose shop is 621001; the parent of ...0001, the seed manufacturer, has no shop.

        [Fact]
        public void ShopAccountsSwitchList_KeepsItsOwnShop_WhenItsParentsParentHasNoShop()
        {
            // The visit record ties this run's fresh openId to shop 621001 of the account ending
            // ...0001.
            var bll = new WXSmallShopVisitRecentBll(TestEnv.DbName);
            string openId = "H" + Guid.NewGuid().ToString("N");
            Assert.True(bll.Add(new Model.WXSmallShopVisitRecent { ShopId = 621001, ManufacturersId = new Guid("c2100000-0000-0000-0000-000000000001"), WxOpenId = openId, Type = 1, Remark = "", CreateTime = DateTime.Now, UpdateTime = DateTime.Now }));
            try
            {
                string mid = TestEnv.ManufacturerId.ToString();
                // The seed manufacturer's id is passed both as the account and as its parent,
                // together with the shop account's phone. The switch list should hold a single
                // entry, flagged as the account's own shop.
                var list = bll.GetSwithVisitList(mid, mid, openId, 0, 0, new List<long>(), "13900002102");

                Assert.Equal("oneselfShop", Assert.Single(list).ShopFlag);
            }
            finally
            {
                bll.DeleteByWhere("WxOpenId='" + openId + "'");
            }
        }
    }
}
