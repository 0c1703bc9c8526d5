/*
 * Acts as the ERP calling the docking service: each test posts JSON requests, unwraps the JSON
 * answer from the SOAP string reply and then checks the database directly through BaseDal. Call
 * wraps the business data with the encrypted key, while Price and Stock each read one cell of the
 * customer-price or stock table. Covered are customer prices, stock in manufacturer and
 * distributor rooms, shipping and changing orders, and pushing products. Refusal messages are
 * compared whole, since the service joins several reasons with "；". Rows beyond the seed are added
 * and then removed in finally blocks.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using BraveRel.Comm;
using BraveRel.DAL;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 29, ERP docking (ERPDocking/ZalreRelService.asmx). utility.config ZalreRelApi names the database (BraveRelDemo),
    /// the seed manufacturer, the key "zalrerel-key" (sent DES-encrypted as TokenDesKey) and at most 2 customer prices a call.
    /// Rows of its own: tests/data/BraveRelDemo/29_erpdocking.sql (room R2901 of the manufacturer, distributor D2901 with
    /// room R2902 holding 1 of P1002, customer K2901 without customer prices and with orders DD29000001 (submitted) and
    /// DD29000002 (checked), room R2903 to ship from,
    /// category 629101 ERP分类 for pushed products); tests/data/BraveRelDemo/29_erpdocking_update.sql (DD29000004 checked, P1002 x3);
    /// tests/data/BraveRelDemo/29_erpdocking_recompute.sql (DD29000005 checked, P1002 x2 at 50, privilege 20 kept from before);
    /// tests/data/BraveRelDemo/29_erpdocking_gifts.sql (DD29000006 checked, P1002 x2 at 50 and the gift line P1001 x1).
    /// </summary>
    public class Jobs29_ErpDockingTests
    {
        const string Service = "/ERPDocking/ZalreRelService.asmx/";
        /// <summary>
        /// The key is DES-encrypted once with the shared helper and sent as TokenDesKey; a key
        /// encrypted from other text fails authentication.
        /// </summary>
        static readonly string Key = MD5encryption.DesStrEncrypt("zalrerel-key");

        /// <summary>The ERP's call: jsonParamData posted, the JSON answer inside the SOAP string.</summary>
        static JToken Call(string method, string key, string bizData)
        {
            // bizData is spliced in raw, so it must already be valid JSON: an array for prices, an
            // object for the other calls.
            string json = "{\"TokenDesKey\":\"" + key + "\",\"BizData\":" + bizData + "}";
            // The asmx replies with an XML string element whose text is the JSON answer;
            // XElement.Parse(...).Value unwraps it before JToken.Parse.
            return JToken.Parse(XElement.Parse(TestEnv.Post(Service + method, new System.Collections.Generic.Dictionary<string, string> { { "jsonParamData", json } })).Value);
        }

        static string Price(string customerId, long productId)
        {
            // Convert.ToString turns a missing row (null) or a null cell into "", so callers
            // compare with "" to show that no price was written.
            return Convert.ToString(new BaseDal(TestEnv.DbName).GetSingle("SELECT OrderPrice FROM Product_customer_mid WHERE CustomerId=@C AND ProductId=@P",
                new SqlParameter("@C", new Guid(customerId)), new SqlParameter("@P", productId)));
        }

        [Fact]
        public void ErpSetsACustomersPriceByCodes()
        {
            var answer = Call("CustomerPriceInserOrUpdate", Key, "[{\"DistributorCode\":\"D2901\",\"ProductCode\":\"P1001\",\"CustomerCode\":\"K2901\",\"Price\":88.555}]");

            Assert.True((bool)answer["Result"]);
            // 88.555 is expected back as 88.56, with two decimal places.
            Assert.Equal(88.56m, Convert.ToDecimal(Price("c2900000-0000-0000-0000-000000000004", 1001)));
        }

        static decimal Stock(string roomId, long productId)
        {
            // Convert.ToDecimal gives 0 when no row is found, so a missing stock row reads as
            // zero.
            return Convert.ToDecimal(new BaseDal(TestEnv.DbName).GetSingle("SELECT FactQty FROM Stock WHERE RoomId=@R AND ProductId=@P",
                new SqlParameter("@R", new Guid(roomId)), new SqlParameter("@P", productId)));
        }

        [Fact]
        public void ErpSetsStockInTheManufacturersOrADistributorsRoom()
        {
            // With IsManu true the room code alone picks the manufacturer's room; with false,
            // DistributorCode picks the distributor that owns R2902.
            var manufacturer = Call("ProductStockUpdate", Key, "{\"IsManu\":true,\"StockRoomCode\":\"R2901\",\"ProductList\":[{\"ProductCode\":\"P1001\",\"FactQty\":29}]}");
            var distributor = Call("ProductStockUpdate", Key,
                "{\"IsManu\":false,\"DistributorCode\":\"D2901\",\"StockRoomCode\":\"R2902\",\"ProductList\":[{\"ProductCode\":\"P1002\",\"FactQty\":8}]}");

            Assert.True((bool)manufacturer["Result"]);
            Assert.True((bool)distributor["Result"]);
            // The asserts read R2901 as room ...0001 and R2902 as room ...0003; both now hold the
            // quantities sent.
            Assert.Equal(29m, Stock("c2900000-0000-0000-0000-000000000001", 1001));
            Assert.Equal(8m, Stock("c2900000-0000-0000-0000-000000000003", 1002));
        }

        [Fact]
        public void ErpSetsStockOnTheManufacturersOwnProductNotOnAnotherCustomersOfTheSameCode()
        {
            var productBll = new BraveRel.BLL.ProductData(TestEnv.DbName);
            var db = new BaseDal(TestEnv.DbName);
            // Product 1001 is copied under a random id and given to another customer, so two
            // products share the code P1001.
            Model.ProductData other = productBll.GetModel(1001);
            other.Id = 880000000 + new Random().Next(99999999);
            other.CustomerId = new Guid("c2900000-0000-0000-0000-000000000002");
            other.AuditTime = other.SupplyPutawayDownTime = DateTime.Now;
            Assert.True(productBll.Add(other));
            try
            {
                var answer = Call("ProductStockUpdate", Key, "{\"IsManu\":true,\"StockRoomCode\":\"R2901\",\"ProductList\":[{\"ProductCode\":\"P1001\",\"FactQty\":17}]}");

                Assert.True((bool)answer["Result"]);
                Assert.Equal(17m, Stock("c2900000-0000-0000-0000-000000000001", 1001));
                // Stock was written only for product 1001; the copy has no stock row at all.
                Assert.Equal(0, Convert.ToInt32(db.GetSingle("SELECT COUNT(*) FROM Stock WHERE ProductId=@P", new SqlParameter("@P", other.Id))));
            }
            finally
            {
                // Stock and stock record rows for the copy are cleared before the product itself.
                db.ExecuteSql("DELETE FROM Stock WHERE ProductId=@P", new SqlParameter("@P", other.Id));
                db.ExecuteSql("DELETE FROM StockRecord WHERE ProductId=@P", new SqlParameter("@P", other.Id));
                productBll.Delete(other.Id);
            }
        }

        [Fact]
        public void CustomerPricesAreRefusedWhenIncompleteNotPositiveOrTooMany()
        {
            string one = "{\"DistributorCode\":\"D2901\",\"ProductCode\":\"P1002\",\"CustomerCode\":\"K2901\",\"Price\":9}";

            // Three records exceed the configured limit of 2, zero is not a positive price, and an
            // empty customer code leaves the record incomplete; the last two share one message.
            var tooMany = Call("CustomerPriceInserOrUpdate", Key, "[" + one + "," + one + "," + one + "]");
            var zero = Call("CustomerPriceInserOrUpdate", Key, "[" + one.Replace("\"Price\":9", "\"Price\":0") + "]");
            var noCode = Call("CustomerPriceInserOrUpdate", Key, "[" + one.Replace("K2901", "") + "]");

            Assert.Equal("最多处理2条记录", (string)tooMany["Message"]);
            Assert.Equal("信息不完整或价格小于等于零", (string)zero["Message"]);
            Assert.Equal("信息不完整或价格小于等于零", (string)noCode["Message"]);
            // None of the refused calls wrote a price for P1002.
            Assert.Equal("", Price("c2900000-0000-0000-0000-000000000004", 1002));
        }

        [Fact]
        public void StockUpdateNamesEveryUnknownCodeAndChangesNothing()
        {
            // Every unknown code is named in one joined message, and the known P1002 line is not
            // applied either.
            var answer = Call("ProductStockUpdate", Key,
                "{\"IsManu\":false,\"DistributorCode\":\"D2999\",\"StockRoomCode\":\"R2999\",\"ProductList\":[{\"ProductCode\":\"NOPE\",\"FactQty\":29},{\"ProductCode\":\"P1002\",\"FactQty\":1}]}");
            var noLines = Call("ProductStockUpdate", Key, "{\"IsManu\":true,\"StockRoomCode\":\"R2901\",\"ProductList\":[]}");

            Assert.False((bool)answer["Result"]);
            Assert.Equal("经销商编号不存在；仓库编号不存在；商品编号(NOPE)不存在", (string)answer["Message"]);
            Assert.Equal("商品明细不能为空", (string)noLines["Message"]);
            // Product 1002 in room ...0001 still reads 5 after both refused requests.
            Assert.Equal(5m, Convert.ToDecimal(new BaseDal(TestEnv.DbName).GetSingle(
                "SELECT FactQty FROM Stock WHERE RoomId='c2900000-0000-0000-0000-000000000001' AND ProductId=1002")));
        }

        [Fact]
        public void ErpShipsACheckedOrderButNotOneStillToBeChecked()
        {
            // A checked order ships from R2903 with logistics number WL2901 and 2 of P1002.
            var shipped = Call("OrderShipments", Key,
                "{\"OrderNo\":\"DD29000002\",\"IsManu\":true,\"StockRoomCode\":\"R2903\",\"LogisticsNo\":\"WL2901\",\"ProductList\":[{\"ProductCode\":\"P1002\",\"OutQty\":2}]}");
            var refused = Call("OrderShipments", Key,
                "{\"OrderNo\":\"DD29000001\",\"IsManu\":true,\"StockRoomCode\":\"R2999\",\"ProductList\":[{\"ProductCode\":\"P1002\",\"OutQty\":0}]}");
            var db = new BaseDal(TestEnv.DbName);

            Assert.True((bool)shipped["Result"]);
            // After shipping, the order's state reads 5 and its logistics row holds the number
            // sent.
            Assert.Equal(5, Convert.ToInt32(db.GetSingle("SELECT OrderState FROM OrderData WHERE Id=629000002")));
            Assert.Equal("WL2901", Convert.ToString(db.GetSingle("SELECT LogisticsNo FROM LogisticsData WHERE OrderId=629000002")));
            // The submitted order draws four reasons in one message, and its state still reads 2.
            Assert.Equal("订单状态不允许发货；仓库编号不存在；商品编号(P1002)出库发货数量必须大于零；请设置仓库", (string)refused["Message"]);
            Assert.Equal(2, Convert.ToInt32(db.GetSingle("SELECT OrderState FROM OrderData WHERE Id=629000001")));
        }

        [Fact]
        public void ErpChangesALineOfACheckedOrder()
        {
            // The line becomes 3 units at 45, and NewSumPrice is recomputed from it: 3 × 45 = 135.
            var changed = Call("OrderUpdate", Key,
                "{\"OrderNo\":\"DD29000003\",\"OrderProductList\":[{\"ProductCode\":\"P1002\",\"UnitCount\":3,\"UnitName\":\"件\",\"Price\":45,\"State\":2}]}");
            var line = new BaseDal(TestEnv.DbName).Query("SELECT Price, OrderCount FROM Order_product_mid WHERE OrderId=629000003").Tables[0];

            Assert.True((bool)changed["Result"]);
            // Assert.Single shows the change replaced the line rather than adding one.
            Assert.Equal(45m, Convert.ToDecimal(Assert.Single(line.Rows.Cast<System.Data.DataRow>())["Price"]));
            Assert.Equal(3m, Convert.ToDecimal(line.Rows[0]["OrderCount"]));
            Assert.Equal(135m, Convert.ToDecimal(new BaseDal(TestEnv.DbName).GetSingle("SELECT NewSumPrice FROM OrderData WHERE Id=629000003")));
        }

        [Fact]
        public void AnOrderWhoseQuantityTheErpLoweredIsFullyShippedWithTheNewQuantity()
        {
            // The seeded line of 3 is lowered to 2 before shipping, so an OutQty of 2 then covers
            // the whole order.
            var changed = Call("OrderUpdate", Key,
                "{\"OrderNo\":\"DD29000004\",\"OrderProductList\":[{\"ProductCode\":\"P1002\",\"UnitCount\":2,\"UnitName\":\"件\",\"Price\":50,\"State\":2}]}");
            var shipped = Call("OrderShipments", Key,
                "{\"OrderNo\":\"DD29000004\",\"IsManu\":true,\"StockRoomCode\":\"R2903\",\"LogisticsNo\":\"WL2904\",\"ProductList\":[{\"ProductCode\":\"P1002\",\"OutQty\":2}]}");
            var db = new BaseDal(TestEnv.DbName);

            Assert.True((bool)changed["Result"]);
            Assert.True((bool)shipped["Result"]);
            // The output row records 2, the new quantity, and the order reaches state 5 as in the
            // plain shipment.
            Assert.Equal(2m, Convert.ToDecimal(db.GetSingle("SELECT OrderCount FROM OutputData WHERE OrderId=629000004")));
            Assert.Equal(5, Convert.ToInt32(db.GetSingle("SELECT OrderState FROM OrderData WHERE Id=629000004")));
        }

        [Fact]
        public void ErpChangingAnOrderWithPromotionsRecomputedDropsItsOldPrivilege()
        {
            var db = new BaseDal(TestEnv.DbName);
            Guid setting = new Guid("c2900000-0000-0000-0000-000000000021");
            // Turns on AllowOrderUpdateProm for the manufacturer, with the manufacturer also as
            // CustomerId. The fixed id lets finally remove exactly this row, so tests such as the
            // gift-line one run without the setting.
            db.ExecuteSql("INSERT INTO SystemSetting (Id, Code, Value, ManufacturersId, CustomerId) VALUES (@Id, @C, @V, @M, @M)", new SqlParameter("@Id", setting),
                new SqlParameter("@C", "AllowOrderUpdateProm"), new SqlParameter("@V", "True"), new SqlParameter("@M", TestEnv.ManufacturerId));
            try
            {
                var changed = Call("OrderUpdate", Key,
                    "{\"OrderNo\":\"DD29000005\",\"OrderProductList\":[{\"ProductCode\":\"P1002\",\"UnitCount\":3,\"UnitName\":\"件\",\"Price\":50,\"State\":2}]}");
                var order = db.Query("SELECT NewSumPrice, PrivilegePrice FROM OrderData WHERE Id=629000005").Tables[0].Rows[0];

                Assert.True((bool)changed["Result"]);
                // 3 × 50 = 150, and the seeded privilege of 20 drops to 0.
                Assert.Equal(150m, Convert.ToDecimal(order["NewSumPrice"]));
                Assert.Equal(0m, Convert.ToDecimal(order["PrivilegePrice"]));
            }
            finally { db.ExecuteSql("DELETE FROM SystemSetting WHERE Id=@Id", new SqlParameter("@Id", setting)); }
        }

        [Fact]
        public void ErpChangingAnOrderWithPromotionsKeptKeepsItsGiftLine()
        {
            // Without the setting the promotions are kept, so the gift line P1001 x1 survives the
            // change to the paid line.
            var changed = Call("OrderUpdate", Key,
                "{\"OrderNo\":\"DD29000006\",\"OrderProductList\":[{\"ProductCode\":\"P1002\",\"UnitCount\":3,\"UnitName\":\"件\",\"Price\":50,\"State\":2}]}");
            var gift = new BaseDal(TestEnv.DbName).Query("SELECT ProductId, OrderCount FROM Order_product_mid WHERE OrderId=629000006 AND IsGift=1").Tables[0];

            Assert.True((bool)changed["Result"]);
            // Exactly one gift row remains: product 1001 with count 1.
            Assert.Equal(1001L, Convert.ToInt64(Assert.Single(gift.Rows.Cast<System.Data.DataRow>())["ProductId"]));
            Assert.Equal(1m, Convert.ToDecimal(gift.Rows[0]["OrderCount"]));
        }

        [Fact]
        public void ErpPushesANewProductAndChangesItOnlyWithItsSpecs()
        {
            // A fresh code per run makes the first push a true insert.
            string code = "P29" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Builds the product JSON for a given price; specs are appended as a raw fragment
            // after UnitList, and "" leaves them out.
            Func<int, string, string> product = (price, specs) => "{\"ProductCode\":\"" + code + "\",\"Name\":\"ERP商品\",\"ModelNum\":\"M" + code
                + "\",\"CategoryName\":\"ERP分类\",\"MarketPrice\":" + price + ",\"IsPutaway\":false,\"UnitList\":[{\"UnitName\":\"件\",\"UnitType\":1,\"Conversion\":1,\"IsUnit\":true}]" + specs + "}";

            // The first push inserts without specs; the second uses the same code, so it is an
            // update, and is refused without specs; the third adds a spec and succeeds.
            var added = Call("ProductInserOrUpdate", Key, product(99, ""));
            var noSpecs = Call("ProductInserOrUpdate", Key, product(120, ""));
            var updated = Call("ProductInserOrUpdate", Key, product(120, ",\"SpecList\":[{\"SpecName\":\"颜色\",\"SpecNameIndex\":1,\"SpecValue\":\"红\",\"SpecValueIndex\":1}]"));

            Assert.True((bool)added["Result"]);
            Assert.Equal("规格信息不能为空", (string)noSpecs["Message"]);
            Assert.True((bool)updated["Result"]);
            // A single row for the code shows the update changed the product instead of adding
            // another.
            var rows = new BaseDal(TestEnv.DbName).Query("SELECT MarketPrice, CategoryId, UnitId FROM ProductData WHERE ProductCode=@C", new SqlParameter("@C", code)).Tables[0];
            Assert.Equal(1, rows.Rows.Count);
            // MarketPrice is 120 from the update, the name ERP分类 has become CategoryId 629101, and
            // UnitId reads 301.
            Assert.Equal(120m, Convert.ToDecimal(rows.Rows[0]["MarketPrice"]));
            Assert.Equal(629101L, Convert.ToInt64(rows.Rows[0]["CategoryId"]));
            Assert.Equal(301L, Convert.ToInt64(rows.Rows[0]["UnitId"]));
        }

        [Fact]
        public void OrderCallsNameTheMissingOrderAndProductsAreChecked()
        {
            // With only an unknown order number, every check still runs, so each message lists the
            // missing order and each empty field.
            var shipment = Call("OrderShipments", Key, "{\"OrderNo\":\"DD29NONE\"}");
            var update = Call("OrderUpdate", Key, "{\"OrderNo\":\"DD29NONE\"}");
            var product = Call("ProductInserOrUpdate", Key, "{}");

            Assert.Equal("该订单不存在；经销商编号不能为空；商品明细不能为空", (string)shipment["Message"]);
            Assert.Equal("该订单不存在；商品明细不能为空", (string)update["Message"]);
            // An empty object names each required product field in turn.
            Assert.Equal("商品名称不能为空；型号不能为空；商品类别不能为空；市场价必须大于零；商品单位不能为空", (string)product["Message"]);
        }

        [Fact]
        public void AWrongKeyOrBrokenJsonIsRefused()
        {
            // A key encrypted from different text must fail authentication, and no price is
            // written.
            var wrongKey = Call("CustomerPriceInserOrUpdate", MD5encryption.DesStrEncrypt("another-key"),
                "[{\"DistributorCode\":\"D2901\",\"ProductCode\":\"P1002\",\"CustomerCode\":\"K2901\",\"Price\":9}]");
            // Posted directly, because the body is not JSON and Call would wrap it in a JSON
            // envelope.
            var broken = JToken.Parse(XElement.Parse(TestEnv.Post(Service + "ProductStockUpdate",
                new System.Collections.Generic.Dictionary<string, string> { { "jsonParamData", "not json" } })).Value);

            Assert.Equal("身份验证失败", (string)wrongKey["Message"]);
            Assert.Equal("传递参数有误", (string)broken["Message"]);
            // Neither refused call wrote a price.
            Assert.Equal("", Price("c2900000-0000-0000-0000-000000000004", 1002));
        }
    }
}
