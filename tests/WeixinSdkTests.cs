/*
 * Checks how TemplateMsgApi.GetTemplateData places a caller's values into a template's data
 * object; Data serializes that object the way sending does and parses it, so each field's value
 * and color can be read as JSON.
 */
using System.Web.Script.Serialization;
using BraveRel.WeixinSDK.Api;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Rules of the WeixinSDK part: how a template message's data is laid out from the caller's values.
    /// </summary>
    public class WeixinSdkTests
    {
        static JObject Data(string templateIdShort, params string[] values)
        {
            // GetTemplateData returns null for a template id it does not handle, and Data passes
            // that null on.
            object data = new TemplateMsgApi().GetTemplateData(templateIdShort, values);
            // SendTemplate serializes the data with JavaScriptSerializer.
            return data == null ? null : JObject.Parse(new JavaScriptSerializer().Serialize(data));
        }

        [Fact]
        public void AppointmentChangeFillsStoreIntoKeywordsFiveAndSix()
        {
            var data = Data("OPENTM418613610", "first", "type", "new time", "store", "address");
            Assert.Equal("store", (string)data["keyword5"]["value"]);
            Assert.Equal("address", (string)data["keyword6"]["value"]);
            // The third value does not go into keyword3, which stays empty, while store and
            // address go into keywords 5 and 6.
            Assert.Equal("", (string)data["keyword3"]["value"]);
            Assert.Equal("#173177", (string)data["first"]["color"]);
        }

        [Fact]
        public void OrderNoticePutsTheFifthValueIntoRemark()
        {
            var data = Data("OPENTM205213550", "title", "submit", "2024-01-01", "shop", "note");
            Assert.Equal("note", (string)data["remark"]["value"]);
            Assert.Equal("shop", (string)data["keyword3"]["value"]);
            // This template has no keyword4 field, because the fifth value goes into remark.
            Assert.Null(data["keyword4"]);
        }

        [Fact]
        public void UnknownTemplateGivesNoData()
        {
            // An unknown template gives null instead of an empty object.
            Assert.Null(Data("OPENTM000000000", "a", "b"));
        }
    }
}
