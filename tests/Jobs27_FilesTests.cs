/*
 * Exercises attachment listing and deletion, the material library and the advertisement list of
 * the web service. It also covers the upload handler that writes, serves and removes kiosk files
 * under the site's Upload folder. Attachments lists an item's files by category and flag, and
 * Upload posts a form whose file body is UTF-8 text in Base64. Refusals come back as the text NO.
 * A handler returns the site's disk root, so tests can check directly on disk that refused names
 * left no file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Job 27, files and material (WelleLixWebService.asmx, FileUploadHelper.ashx, Notiyrul/BraveRelWebserviceUrl.ashx).
    /// Rows of its own: tests/data/BraveRelDemo/27_files.sql (attachments 627001-627003 of item 627900, 627004 of item 627901,
    /// a temporary upload of item 627902, material of customer c27...0010, advertisements of c27...00a0).
    /// </summary>
    public class Jobs27_FilesTests
    {
        const string Service = "/WelleLixWebService.asmx/";
        /// <summary>
        /// Manufacturer id other than the seeded one: it cannot delete the seeded attachment, has
        /// no advertisements, and uploads go under its folder.
        /// </summary>
        const string Owner = "c2700000-0000-0000-0000-0000000000b0";

        static JArray Attachments(string itemId, string category, string flag)
        {
            // isAffId is false in every call here; the answer is a JSON array of attachment rows.
            return (JArray)TestEnv.Json(TestEnv.Get(Service + "GetAttachList?dbkey={0}&itemId={1}&category={2}&ManufacturersId={3}&flag={4}&isAffId=false",
                TestEnv.DbName, itemId, category, TestEnv.ManufacturerId, flag));
        }

        static string Upload(string type, string fileName, string content)
        {
            // Owner fills both the manufacturer and data ids, which is why it appears twice in the
            // upload URL; the answer text is trimmed before it is compared.
            return TestEnv.Post("/FileUploadHelper.ashx", new Dictionary<string, string> {
                { "UploadType", type }, { "ModuleName", "Img" }, { "ManufacturersId", Owner }, { "QuarazoDataId", Owner },
                { "OldfileName", fileName }, { "UploadFile", Convert.ToBase64String(Encoding.UTF8.GetBytes(content)) } }).Trim();
        }

        [Fact]
        public void AnItemsAttachmentsAreListedByCategory()
        {
            // Category 13 gives two of the item's files, in this order; category 0 gives all
            // three.
            Assert.Equal(new[] { "c27-a.jpg", "c27-b.jpg" }, Attachments("627900", "13", "edit").Select(a => (string)a["SaveName"]));
            Assert.Equal(3, Attachments("627900", "0", "edit").Count);
            // Flag add lists the temporary upload of item 627902.
            Assert.Equal("c27-temp.jpg", (string)Assert.Single(Attachments("627902", "13", "add"))["SaveName"]);
            // A dbkey of undefined gets an empty body.
            Assert.Equal("", TestEnv.Get(Service + "GetAttachList?dbkey=undefined&itemId=627900&category=13&ManufacturersId={0}&flag=edit&isAffId=false", TestEnv.ManufacturerId).Trim());
        }

        [Fact]
        public void AFileIsDeletedOnlyByItsOwner()
        {
            string path = Service + "Deletefile?dbkey={0}&Id={1}&ManufacturersId={2}";

            // Owner is not the file's manufacturer, so its delete answers False and the file stays
            // listed; the right manufacturer's delete then answers True. Reversing the two calls
            // would remove the file first and break the False check.
            Assert.Equal("False", TestEnv.Get(path, TestEnv.DbName, "627004", Owner).Trim());
            Assert.Single(Attachments("627901", "13", "edit"));
            Assert.Equal("True", TestEnv.Get(path, TestEnv.DbName, "627004", TestEnv.ManufacturerId).Trim());
            Assert.Empty(Attachments("627901", "13", "edit"));
        }

        [Fact]
        public void MaterialLibraryListsCheckedMaterialNewestFirstWithItsImagePath()
        {
            var list = (JArray)TestEnv.Json(TestEnv.Get(Service + "GetMaterialLibraryList?mid={0}&cid={1}&pagesize=10&pageindex=1",
                TestEnv.ManufacturerId, "c2700000-0000-0000-0000-000000000010"));

            // Newest first: 素材乙 comes before 素材甲.
            Assert.Equal(new[] { "素材乙", "素材甲" }, list.Select(m => (string)m["Name"]));
            // ImagePath joins manufacturer, customer, the FlashUpLoad folder, a numeric folder and
            // the file name.
            Assert.Equal(TestEnv.ManufacturerId + "/c2700000-0000-0000-0000-000000000010/FlashUpLoad/627102/c27-m2.jpg", (string)list[0]["ImagePath"]);
            // Each row carries the total record count, here 2.
            Assert.Equal(2, (int)list[0]["RecordCount"]);
        }

        [Fact]
        public void AdvertisementsAreTheReleasedOnesInOrder()
        {
            var ads = (JArray)TestEnv.Json(TestEnv.Get(Service + "GetAdvertisement?dbkey={0}&ManufacturersId={1}", TestEnv.DbName, "c2700000-0000-0000-0000-0000000000a0"));

            // Only released advertisements, in this order.
            Assert.Equal(new[] { "广告甲", "广告乙" }, ads.Select(a => (string)a["Title"]));
            // Owner has none, so the body is empty.
            Assert.Equal("", TestEnv.Get(Service + "GetAdvertisement?dbkey={0}&ManufacturersId={1}", TestEnv.DbName, Owner).Trim());
        }

        [Fact]
        public void KioskFileIsUploadedServedAndDeletedUnderTheUploadFolder()
        {
            // The served path uses the stored name: an upload named c27 kiosk.txt is stored as
            // c27kiosk.txt, without the space.
            string url = TestEnv.Url + "/Upload/" + Owner + "/" + Owner + "/AIOFile/Img/c27kiosk.txt";

            // UploadType 1 writes the file; the plain GET then returns exactly the text that was
            // sent.
            Assert.Equal("OK", Upload("1", "c27 kiosk.txt", "c27 kiosk bytes"));
            using (var web = new WebClient())
                Assert.Equal("c27 kiosk bytes", web.DownloadString(url));
            // UploadType 4 deletes; OldfileName is given relative to the AIOFile folder, as
            // Img/c27kiosk.txt.
            Assert.Equal("OK", TestEnv.Post("/FileUploadHelper.ashx", new Dictionary<string, string> {
                { "UploadType", "4" }, { "ModuleName", "Img" }, { "ManufacturersId", Owner }, { "QuarazoDataId", Owner }, { "OldfileName", "Img/c27kiosk.txt" } }).Trim());
            // After the delete the URL answers 404, which WebClient raises as a WebException.
            var gone = Assert.Throws<WebException>(() => new WebClient().DownloadString(url));
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)gone.Response).StatusCode);
        }

        [Fact]
        public void AKioskFileNamedAsAPageTheSiteRunsIsNotWritten()
        {
            // The handler returns the site's root folder on disk, used here to look for files
            // directly.
            string root = TestEnv.Get("/Notiyrul/BraveRelWebserviceUrl.ashx").Trim();

            // An .aspx name is refused with NO, and no file appears where that upload would have
            // gone.
            Assert.Equal("NO", Upload("1", "c27-page.aspx", "plain text"));
            Assert.False(File.Exists(Path.Combine(root, "Upload", Owner, Owner, "AIOFile", "Img", "c27-page.aspx")));
        }

        [Fact]
        public void AKioskFileThatIsNotBase64IsNotReportedAsUploaded()
        {
            string answer = TestEnv.Post("/FileUploadHelper.ashx", new Dictionary<string, string> {
                { "UploadType", "1" }, { "ModuleName", "Img" }, { "ManufacturersId", Owner }, { "QuarazoDataId", Owner },
                { "OldfileName", "c27-broken.txt" }, { "UploadFile", "not base64 at all!" } }).Trim();

            // Text that cannot be decoded as Base64 must give NO, not OK.
            Assert.Equal("NO", answer);
        }

        [Fact]
        public void UploadsOutsideTheUploadFolderOrWithoutParametersAreRefused()
        {
            // A name climbing out of the upload folder is refused, and so is a post carrying only
            // the upload type.
            Assert.Equal("NO", Upload("1", "../../../../../c27-escape.txt", "x"));
            Assert.Equal("NO", TestEnv.Post("/FileUploadHelper.ashx", new Dictionary<string, string> { { "UploadType", "1" } }).Trim());

            string root = TestEnv.Get("/Notiyrul/BraveRelWebserviceUrl.ashx").Trim();
            // Finding the handler's own file confirms that root is the site folder, so the absence
            // of c27-escape.txt there means something.
            Assert.True(File.Exists(Path.Combine(root, "FileUploadHelper.ashx")));
            Assert.False(File.Exists(Path.Combine(root, "c27-escape.txt")));
        }
    }
}
