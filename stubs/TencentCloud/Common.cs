// Stand-in for the Tencent Cloud SDK's common part (credentials, profiles, models as JSON).
// Only the members BraveRel.Comm.WeChat.LiveApi calls, written from that caller.
using System;
using Newtonsoft.Json;

namespace TencentCloud.Common
{
    public class Credential
    {
        public string SecretId { get; set; }

        public string SecretKey { get; set; }
    }

    /// <summary>Request and response models, read from and written to JSON.</summary>
    public abstract class AbstractModel
    {
        public static T FromJsonString<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string ToJsonString<T>(T model)
        {
            return JsonConvert.SerializeObject(model);
        }
    }

    public class TencentCloudSDKException : Exception
    {
        public TencentCloudSDKException(string message) : base(message)
        {
        }
    }
}

namespace TencentCloud.Common.Profile
{
    public class HttpProfile
    {
        public string Endpoint { get; set; }
    }

    public class ClientProfile
    {
        public HttpProfile HttpProfile { get; set; }
    }
}
