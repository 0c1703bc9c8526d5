/*
 * Converts between objects and JSON text. Reading goes through Newtonsoft, while writing here goes
 * through DataContractJsonSerializer.
 */
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using Newtonsoft.Json;

namespace BraveRel.Comm
{
    /// <summary>
    /// Json帮助类
    /// </summary>
    public class JsonHelper
    {
        /// <summary>
        /// Json字符串转为对象（Newtonsoft，读得出 JsonConvert/ToJson 写的文本）；null或空串得default(T)
        /// </summary>
        public static T ParseFromJson<T>(string json)
        {
            // Both null and "" return early, so a missing payload gives null for reference types
            // and default values for structs instead of a parser exception.
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// 对象用DataContractJsonSerializer转为Json字符串
        /// </summary>
        public static string DCToJson(object obj)
        {
            if (obj == null)
            {
                return "null";
            }
            // The serializer is built for the runtime type rather than the declared object type,
            // so members of derived classes are written. The UTF-8 bytes in the stream are then
            // decoded back into a string.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, obj);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
