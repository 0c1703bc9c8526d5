/*
 * Exercises the manufacturer's upkeep of brands, units, categories, labels, level prices and
 * products through WelleLixWebService. Edits are posted as JSON, and lists are read back as raw
 * text or JSON to see the change. Owner builds the edit payload with the manufacturer as owner,
 * Edit posts it as the jsonData form field, and Call sends query-string requests. Each test pairs
 * a duplicate, in-use or powerless attempt with an allowed one, then checks the result. Added
 * names end in Run, which all tests in the class share.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 7, product upkeep by the manufacturer (WelleLixWebService.asmx). Rows of its own:
    /// tests/data/BraveRelDemo/07_upkeep.sql (products 607001/607002 visible to its buyer b7000000-...-0001, unit 607301 used by nothing).
    /// The manufacturer's account (1111..., AccountManager type 1) holds every power; the staff 2222... holds none.
    /// Names that a test adds carry a suffix of the run, so that a second run on the same database adds them again.
    /// </summary>
    public class Jobs07_ProductUpkeepTests
    {
        /// <summary>
        /// The buyer whose catalogue view shows the brands and products this job changes.
        /// </summary>
        const string Buyer = "b7000000-0000-0000-0000-000000000001";
        /// <summary>
        /// The staff account used for calls that must be refused for lack of power.
        /// </summary>
        const string Staff = "22222222-2222-2222-2222-222222222222";
        /// <summary>
        /// Ticks / 10000 gives milliseconds, and % 1000000 keeps the last six digits. For example,
        /// 638000000123456789 ticks give 63800000012345 ms, which becomes "12345"; the value stays
        /// in the range 0 to 999999.
        /// </summary>
        static readonly string Run = (System.DateTime.Now.Ticks / 10000 % 1000000).ToString();

        /// <summary>
        /// Tests add with id 0 and rename by passing the Id that the add returned. The manufacturer
        /// is both ManufacturersId and CustomerId, not an agency, with Parent 0.
        /// </summary>
        static string Owner(string name, long id = 0)
        {
            return JsonConvert.SerializeObject(new { Id = id, Name = name, ManufacturersId = TestEnv.ManufacturerId, CustomerId = TestEnv.ManufacturerId, IsAgency = false, Parent = 0 });
        }

        static JToken Call(string method, string query, params object[] args)
        {
            return TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/" + method + "?" + query, args));
        }

        static JToken Edit(string method, string json)
        {
            // The JSON travels in a form field named jsonData, not in the query string.
            return TestEnv.Json(TestEnv.Post("/WelleLixWebService.asmx/" + method, new Dictionary<string, string> { { "jsonData", json } }));
        }

        static string BrandNames()
        {
            // Raw text, so names are checked with Contains or DoesNotContain.
            return TestEnv.Get("/WelleLixWebService.asmx/GetBrandList?dbkey={0}&CustomerId={1}", TestEnv.DbName, Buyer);
        }

        [Fact]
        public void BrandIsAddedOnceRenamedAndDeletedUnlessAProductUsesIt()
        {
            var added = Edit("EditBrand", Owner("维护新品牌" + Run));
            // The same name a second time must be refused with the duplicate message.
            var twice = Edit("EditBrand", Owner("维护新品牌" + Run));
            // The id of the first add is used both to rename and to delete that same brand.
            long id = (long)added["ReturnObj"]["Id"];
            var renamed = Edit("EditBrand", Owner("维护改名品牌" + Run, id));
            string afterRename = BrandNames();
            // Brand 201 is expected to be in use by a product, so this deletion is refused.
            var inUse = Call("DeleteBrand", "mid={0}&id={1}", TestEnv.ManufacturerId, 201);
            var deleted = Call("DeleteBrand", "mid={0}&id={1}", TestEnv.ManufacturerId, id);

            Assert.True((bool)added["Result"]);
            Assert.False((bool)twice["Result"]);
            Assert.Equal("该品牌已存在", (string)twice["Message"]);
            Assert.True((bool)renamed["Result"]);
            Assert.Contains("维护改名品牌" + Run, afterRename);
            Assert.DoesNotContain("维护新品牌" + Run, afterRename);
            Assert.False((bool)inUse["Result"]);
            Assert.Equal("该品牌正在使用，不能删除", (string)inUse["Message"]);
            Assert.True((bool)deleted["Result"]);
            // After deletion, the renamed name must be gone from the buyer's brand list.
            Assert.DoesNotContain("维护改名品牌" + Run, BrandNames());
        }

        [Fact]
        public void UnitIsAddedOnceAndKeptWhileAProductUsesIt()
        {
            var added = Edit("EditUnitData", Owner("维护新单位" + Run));
            var twice = Edit("EditUnitData", Owner("维护新单位" + Run));
            // The {1} placeholder appears twice, so quarazoDataId also gets the manufacturer id.
            string units = TestEnv.Get("/WelleLixWebService.asmx/GetUnitData?dbkey={0}&manufacturersId={1}&quarazoDataId={1}&isEdit=false", TestEnv.DbName, TestEnv.ManufacturerId);
            // Unit 301 is expected in use, while 607301 is seeded unused and can be deleted.
            var inUse = Call("DeleteUnitData", "mid={0}&id={1}", TestEnv.ManufacturerId, 301);
            var unused = Call("DeleteUnitData", "mid={0}&id={1}", TestEnv.ManufacturerId, 607301);

            Assert.True((bool)added["Result"]);
            Assert.Equal("该单位已存在", (string)twice["Message"]);
            Assert.Contains("维护新单位" + Run, units);
            Assert.Equal("该计量单位正在使用，不能删除", (string)inUse["Message"]);
            Assert.True((bool)unused["Result"]);
        }

        [Fact]
        public void CategoryAndLabelAreAddedUnderTheirOwnerAndNamesStayUnique()
        {
            var category = Edit("EditProductCategory", Owner("维护新分类" + Run));
            // A repeated category name is refused with the duplicate message.
            var sameName = Edit("EditProductCategory", Owner("维护新分类" + Run));
            var label = Edit("EditLabel", Owner("维护新标签" + Run));
            // the supplier's own lists (a buyer's lists show only categories that a visibility rule names)
            string categories = TestEnv.Get("/WelleLixWebService.asmx/GetSuCategoryList?dbkey={0}&manufacturersId={1}&quarazoDataId={1}&isEdit=false", TestEnv.DbName, TestEnv.ManufacturerId);
            string labels = TestEnv.Get("/WelleLixWebService.asmx/GetSuLabelList?dbkey={0}&manufacturersId={1}&quarazoDataId={1}&isEdit=false", TestEnv.DbName, TestEnv.ManufacturerId);

            Assert.True((bool)category["Result"]);
            // the answer's customerId is the owner, not the category's id (ProductService.Categories.cs)
            Assert.Equal(TestEnv.ManufacturerId.ToString(), (string)JToken.Parse((string)category["ReturnObj"])["customerId"]);
            Assert.Equal("该分类已存在", (string)sameName["Message"]);
            Assert.True((bool)label["Result"]);
            Assert.Contains("维护新分类" + Run, categories);
            Assert.Contains("维护新标签" + Run, labels);
        }

        [Fact]
        public void LevelPriceIsSavedOnlyWithThePowerAndTheBuyerPaysIt()
        {
            // Sets level 1 to a price of 250 and orderable; the two calls differ only in
            // sysUserId.
            string save = "dbkey={0}&pid={1}&ManufacturesId={2}&LeveId=1&isOrder=true&isPriceName=false&orderPrice=250&minOrderCount=0&maxOrderCount=0&sysUserId={3}";
            var byStaff = Call("SaveProduct_LevelMidData", save, TestEnv.DbName, 607001, TestEnv.ManufacturerId, Staff);
            var byOwner = Call("SaveProduct_LevelMidData", save, TestEnv.DbName, 607001, TestEnv.ManufacturerId, TestEnv.ManufacturerId);
            // productIdStr limits the buyer's list to 607001, so Assert.Single holds and shows the
            // price the buyer now pays.
            var listed = (JArray)TestEnv.Json(TestEnv.Get("/WelleLixWebService.asmx/GetProductPageClientMegreList?dbkey={0}&customerId={1}&content=&orderby=&pagesize=20&pageindex=1"
                + "&CategoryId=&LabelId=&BrandId=&productIdStr={2}&isStock=0&isPack=false", TestEnv.DbName, Buyer, 607001));

            Assert.Equal("没有该操作权限", (string)byStaff["Message"]);
            Assert.True((bool)byOwner["Result"]);
            Assert.Equal(250m, (decimal)Assert.Single(listed)["OrderPrice"]);
        }

        [Fact]
        public void ProductIsDeletedOnlyWithThePower()
        {
            string delete = "dbkey={0}&pid={1}&ManufacturersId={2}&sysUserId={3}";
            // The staff call comes first, so its refusal is about power and not about a product
            // already deleted.
            var byStaff = Call("DeleteProduct", delete, TestEnv.DbName, 607002, TestEnv.ManufacturerId, Staff);
            var byOwner = Call("DeleteProduct", delete, TestEnv.DbName, 607002, TestEnv.ManufacturerId, TestEnv.ManufacturerId);
            string listed = TestEnv.Get("/WelleLixWebService.asmx/GetProductPageClientMegreList?dbkey={0}&customerId={1}&content=&orderby=&pagesize=20&pageindex=1"
                + "&CategoryId=&LabelId=&BrandId=&productIdStr={2}&isStock=0&isPack=false", TestEnv.DbName, Buyer, 607002);

            Assert.Equal("没有该操作权限", (string)byStaff["Message"]);
            Assert.True((bool)byOwner["Result"]);
            // Raw text checked for the product's name, because after deletion the list may come
            // back empty.
            Assert.DoesNotContain("维护商品乙", listed);
        }
    }
}
