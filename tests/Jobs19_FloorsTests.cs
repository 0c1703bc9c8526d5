/*
 * Checks the home page floor service: the floor list and its app variant, product filling of a
 * floor, articles of a type, and floor materials, all against the seeded rows. Floor builds each
 * URL with the manufacturer id in both mid and affidataId, so caller arguments start at {1}. Every
 * test only reads.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 19, home page floors and articles (WelleLixWebFloorService.asmx). Rows of their own:
    /// tests/data/BraveRelDemo/19_floors.sql (three floors, one hidden; a product item; a material; an article type with
    /// two released articles and one draft).
    /// </summary>
    public class Jobs19_FloorsTests
    {
        static JToken Floor(string method, string query, params object[] args)
        {
            // The manufacturer id fills {0}, which appears twice; Floor("X", "articleId={1}", 7)
            // requests X?mid=M&affidataId=M&articleId=7, and an empty query appends nothing.
            return TestEnv.Json(TestEnv.Get("/WelleLixWebFloorService.asmx/" + method + "?mid={0}&affidataId={0}" + (query == "" ? "" : "&" + query),
                new object[] { TestEnv.ManufacturerId }.Concat(args).ToArray()));
        }

        [Fact]
        public void HomePageListsTheShownFloorsInOrderAndTheAppAlsoGetsTheShopInfoFloor()
        {
            var floors = (JArray)Floor("GetFloorList", "");
            string param = "{\"mid\":\"" + TestEnv.ManufacturerId + "\",\"quarazoDataId\":\"" + TestEnv.ManufacturerId + "\",\"source\":5}";
            var app = (JArray)TestEnv.Json(TestEnv.Get("/WelleLixWebFloorService.asmx/GetFloorListNew?param={0}", param));
            // A random Guid stands for a manufacturer with no floors.
            var unknown = (JArray)TestEnv.Json(TestEnv.Get("/WelleLixWebFloorService.asmx/GetFloorList?mid={0}&affidataId={0}", Guid.NewGuid()));

            // Only two of the three seeded floors come back, the hidden one left out, and 1900003
            // comes before 1900001.
            Assert.Equal(new long[] { 1900003, 1900001 }, floors.Select(f => (long)f["Id"]).ToArray());
            // The app call with source 5 returns three floors, among them one of FloorClass 7,
            // which is checked by name next.
            Assert.Equal(3, app.Count);
            Assert.Equal("店铺信息", (string)app.Single(f => (int)f["FloorClass"] == 7)["FloorName"]);
            Assert.Empty(unknown);
        }

        [Fact]
        public void ProductFloorFillsItsProductForTheCustomer()
        {
            // The customer id, isAgency false, floor 1900001 and flag true fill {1} to {4}.
            var items = (JArray)Floor("GetFloorDetailDataFillList", "customerId={1}&isAgency={2}&floorid={3}&flag={4}",
                "33333333-3333-3333-3333-333333333333", false, 1900001, true);

            var item = Assert.Single(items);
            Assert.Equal(1, (int)item["Type"]);
            Assert.Equal(1001, (long)item["ProductModel"]["Id"]);
            Assert.Equal("演示商品A", (string)item["ProductModel"]["Name"]);
        }

        [Fact]
        public void ArticlesOfATypeAreListedNewestFirstWithoutTheirTextWhichTheArticleItselfGives()
        {
            var list = Floor("GetFloorArticleListNew", "typeId={1}&pageIndex={2}&pageSize={3}", 1900001, 1, 10);
            var info = Floor("GetFloorArticleInfo", "articleId={1}", 1900002);
            var missing = Floor("GetFloorArticleInfo", "articleId={1}", 1999999);
            // Without a typeId the article list is empty.
            var noType = Floor("GetFloorArticleList", "pageIndex={1}&pageSize={2}", 1, 10);

            Assert.Equal("行业资讯", (string)list["ReturnObj2"]);
            // Newest first, and only the two released articles; the draft is absent.
            Assert.Equal(new long[] { 1900002, 1900001 }, list["ReturnObj"].Select(a => (long)a["Id"]).ToArray());
            // The list sends each Description as an empty string; the article text comes only from
            // GetFloorArticleInfo.
            Assert.All(list["ReturnObj"], a => Assert.Equal("", (string)a["Description"]));
            Assert.Equal("<p>第二篇的内容</p>", (string)info["ReturnObj"]["Description"]);
            Assert.EndsWith("/1900002/a2.jpg", (string)info["ReturnObj"]["CoverImgUrl"]);
            Assert.False((bool)missing["Result"]);
            Assert.Equal("文章不存在", (string)missing["Message"]);
            Assert.Empty(noType["ReturnObj"]);
        }

        [Fact]
        public void FloorMaterialIsReadByIdAndAnUnknownOneOrManufacturerIsRefused()
        {
            var material = Floor("GetFloorMaterialInfo", "materialId={1}", 1900001);
            var missing = Floor("GetFloorMaterialInfo", "materialId={1}", 1999999);
            // A random mid is refused as invalid before the material is even looked up, unlike the
            // unknown material id above.
            var noManufacturer = TestEnv.Json(TestEnv.Get("/WelleLixWebFloorService.asmx/GetFloorMaterialInfo?mid={0}&affidataId={0}&materialId={1}", Guid.NewGuid(), 1900001));

            Assert.True((bool)material["Result"]);
            Assert.Equal("演示素材", (string)material["ReturnObj"]["Title"]);
            Assert.Equal("楼层素材不存在", (string)missing["Message"]);
            Assert.Equal("mid无效", (string)noManufacturer["Message"]);
        }
    }
}
