using System.Web.Script.Serialization;

namespace BraveRel.WeixinSDK.Helpers
{
    /// <summary>
    /// JSON序列化
    /// </summary>
    public class SerializerHelper
    {
        /// <summary>
        /// Serializes with the same JavaScriptSerializer that reads WeChat's replies, so a stored value keeps
        /// WeChat's field names.
        /// </summary>
        public string GetJsonString(object data)
        {
            return new JavaScriptSerializer().Serialize(data);
        }
    }
}
