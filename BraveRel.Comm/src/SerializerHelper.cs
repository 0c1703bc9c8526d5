/*
 * Extension that turns any object into JSON with Newtonsoft's default settings; a null object
 * gives the text "null".
 */
using Newtonsoft.Json;

namespace BraveRel.Comm
{
    /// <summary>
    /// 序列化帮助类
    /// </summary>
    public static class SerializerHelper
    {
        /// <summary>
        /// 对象序列化为Json字符串（WebSocket推送消息）
        /// </summary>
        public static string SerializeToString(this object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
