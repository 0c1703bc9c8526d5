/*
 * Checks the kiosk service, which answers some methods as an XML string and others as JSON: Text
 * parses the body as XML and returns its text, while Json goes through TestEnv.Json. Lists are
 * narrowed to ids whose thousands part is 628, so rows from other seed files do not change the
 * counts or the order. The registration test writes a device row for Device through
 * RegisterAioSerialNumber.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 28, kiosks (aioservice.asmx). Rows of its own: tests/data/BraveRelDemo/28_kiosk.sql (kiosk files 628001 released and
    /// 628002 withdrawn, floors 628101 丁首页 / 628102 丁商品页 with details, two page backgrounds). Kiosk authorization codes
    /// stay refused: no seed gives a device a checked code; a device that registers waits unchecked with no manufacturer.
    /// </summary>
    public class Jobs28_KioskTests
    {
        const string Service = "/aioservice.asmx/";
        const string Device = "SN-C28-0001";

        /// <summary>The text of a method that answers a SOAP string.</summary>
        static string Text(string path, params object[] args)
        {
            // XElement.Value joins the element's text, so a string answer such as -1 comes out
            // bare; a body that is not XML throws in Parse.
            return XElement.Parse(TestEnv.Get(Service + path, args)).Value;
        }

        static JToken Json(string path, params object[] args)
        {
            return TestEnv.Json(TestEnv.Get(Service + path, args));
        }

        [Fact]
        public void KioskGetsTheManufacturersReleasedFilesWithTheirUploadAddress()
        {
            // Integer division keeps ids 628000 to 628999; for example 628001 passes, and the
            // withdrawn 628002 would also pass if it were listed, so Single proves it is not.
            var files = JArray.Parse(Text("GetAIOFileList?mid={0}&affidataId={0}", TestEnv.ManufacturerId)).Where(f => (long)f["Id"] / 1000 == 628).ToArray();

            var file = Assert.Single(files);
            // The address is made of the upload base, the manufacturer id twice, the AIOFile
            // folder and the file name.
            Assert.Equal("http://127.0.0.1:8080/Upload/" + TestEnv.ManufacturerId + "/" + TestEnv.ManufacturerId + "/AIOFile/kiosk-a.jpg", (string)file["ImgPath"]);
        }

        [Fact]
        public void FloorsTheirDetailsAndBackgroundsComeInOrder()
        {
            var floors = Json("GetAIOFloorList?mid={0}&affidataId={0}", TestEnv.ManufacturerId).Where(f => (long)f["Id"] / 1000 == 628);
            // Details are not filtered, since the floor id 628101 already selects them.
            var details = Json("GetAIOFloorDetailList?mid={0}&aiofloorId=628101", TestEnv.ManufacturerId);
            var backgrounds = Json("GetAIOPageBackGroundList?mid={0}&affidataId={0}", TestEnv.ManufacturerId).Where(b => (long)b["Id"] / 1000 == 628);

            // 628102 is listed before 628101, so floors are not ordered by ascending id.
            Assert.Equal(new[] { "丁商品页", "丁首页" }, floors.Select(f => (string)f["Name"]));
            Assert.Equal(new[] { "丁图一", "丁图二" }, details.Select(d => (string)d["ImgText"]));
            Assert.Equal(new[] { "bg-1.jpg", "bg-2.jpg" }, backgrounds.Select(b => (string)b["ImgName"]));
        }

        [Fact]
        public void AnUnknownKioskHasNoCodeAndGetsNothing()
        {
            // A fresh random serial number guarantees that the device has never registered.
            string device = "SN-C28-" + Guid.NewGuid().ToString("N");
            var code = Json("GetAIOAuthorizationCodeNew?aioDeviceId={0}", device);

            Assert.Equal("-1", Text("GetAIOAuthorizationCode?aioDeviceId={0}", device));
            // The New variant still answers for an unknown device and marks it as new instead of
            // refusing.
            Assert.True((bool)code["ReturnObj"]["IsNew"]);
            Assert.Equal("-1", Text("GetAIOFileJsonList?aioDeviceId={0}&moduleCode=1", device));
            Assert.Equal("-1", Text("GetAIOFirstImgLink?aioDeviceId={0}", device));
            // The upload flag cannot be set because no manufacturer can be found for the device.
            Assert.Equal("获取厂商ID错误", Text("UpdateAIOUploadFlag?aioDeviceId={0}&moduleCode=1&flag=1", device));
            Assert.Equal("0", Text("UpdateOnLineState?aioDeviceId={0}", device));
        }

        [Fact]
        public void ARegisteredKioskWaitsUncheckedForAManufacturerAndGetsNoFiles()
        {
            string first = Text("RegisterAioSerialNumber?aioDeviceId={0}&ApplyDesc={1}", Device, "丁门店一体机");
            string again = Text("RegisterAioSerialNumber?aioDeviceId={0}&ApplyDesc={1}", Device, "丁门店一体机二");
            var code = Json("GetAIOAuthorizationCodeNew?aioDeviceId={0}", Device)["ReturnObj"];

            // Registering the same device again returns the same code, and the second description
            // replaces the first.
            Assert.Equal(first, again);
            Assert.Equal(first, (string)code["AuthorizationCode"]);
            // An unchecked, unreleased code without a manufacturer unlocks nothing, so the file
            // and image calls below still answer -1.
            Assert.False((bool)code["IsChecked"]);
            Assert.False((bool)code["Release"]);
            Assert.Equal(Guid.Empty, (Guid)code["ManufacturersId"]);
            Assert.Equal("丁门店一体机二", (string)code["ApplyDesc"]);
            Assert.Equal("-1", Text("GetAIOFileJsonList?aioDeviceId={0}&moduleCode=1", Device));
            Assert.Equal("-1", Text("GetAIOFirstImgLink?aioDeviceId={0}", Device));
            // Only "1" is ruled out here; the exact refusal text is not checked.
            Assert.NotEqual("1", Text("UpdateAIOUploadFlag?aioDeviceId={0}&moduleCode=1&flag=1", Device));
        }

        [Fact]
        public void BadParametersAreRefused()
        {
            // A mid that is not a GUID is refused as a parameter error, even though affidataId is
            // valid.
            Assert.Equal("接口参数错误", Text("GetAIOFileList?mid={0}&affidataId={1}", "not-a-guid", TestEnv.ManufacturerId));
            Assert.Equal("序列号不能为空", (string)Json("GetAIOAuthorizationCodeNew?aioDeviceId=")["Message"]);
            Assert.Equal("接口参数错误", Text("RegisterAioSerialNumber?aioDeviceId={0}&ApplyDesc=", Device));
        }
    }
}
