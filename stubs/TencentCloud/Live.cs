// Stand-in for the Tencent Cloud live streaming API client (TencentCloud.Live.V20180801). The
// service is out of reach here, so every call fails as an unreachable service would: it throws
// TencentCloudSDKException. Only the members BraveRel.Comm.WeChat.LiveApi calls.
using TencentCloud.Common;
using TencentCloud.Common.Profile;
using TencentCloud.Live.V20180801.Models;

namespace TencentCloud.Live.V20180801
{
    public class LiveClient
    {
        private readonly Credential _credential;
        private readonly string _region;
        private readonly ClientProfile _profile;

        public LiveClient(Credential credential, string region, ClientProfile profile)
        {
            _credential = credential;
            _region = region;
            _profile = profile;
        }

        public DescribeStreamPlayInfoListResponse DescribeStreamPlayInfoListSync(DescribeStreamPlayInfoListRequest req)
        {
            string endpoint = _profile != null && _profile.HttpProfile != null ? _profile.HttpProfile.Endpoint : null;
            throw new TencentCloudSDKException("DescribeStreamPlayInfoList: live streaming service " + (endpoint ?? "(no endpoint)") + " cannot be reached");
        }
    }
}

namespace TencentCloud.Live.V20180801.Models
{
    public class DescribeStreamPlayInfoListRequest : AbstractModel
    {
        public string StartTime { get; set; }

        public string EndTime { get; set; }

        public string PlayDomain { get; set; }

        public string StreamName { get; set; }
    }

    public class DescribeStreamPlayInfoListResponse : AbstractModel
    {
        public DayStreamPlayInfo[] DataInfoList { get; set; }
    }

    public class DayStreamPlayInfo : AbstractModel
    {
        public float? Flux { get; set; }
    }
}
