/*
 * Queries Tencent Cloud Live for playback data on one stream over a time window, then turns the
 * reply into a success flag and a total flux figure. GetDescribeStreamPlayInfoList builds a client
 * from the given credentials and sends a request assembled as JSON text. It then turns the SDK
 * response back into JSON and passes it to checkTencentCloudAPI, whose Result becomes the call's
 * Result. GetDescribeStreamPlayTotalFlux calls it and sums Flux over DataInfoList. Exceptions go
 * to ExceptionHandler instead of propagating, so callers always receive a result object.
 */
using System;
using System.Linq;
using TencentCloud.Common;
using TencentCloud.Common.Profile;
using TencentCloud.Live.V20180801;
using TencentCloud.Live.V20180801.Models;
using BraveRel.Model;

namespace BraveRel.Comm.WeChat
{
    #region 腾讯直播
    public static class LiveApi
    {
        /// <summary>
        /// 1、获取直播推流播放信息
        /// </summary>
        /// <param name="secretId"></param>
        /// <param name="secretKey"></param>
        /// <param name="playDomain">您的推流域名</param>
        /// <param name="streamName"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public static ReturnDataT<DescribeStreamPlayInfoListResponse> GetDescribeStreamPlayInfoList(string secretId, string secretKey, string playDomain, string streamName, DateTime beginTime, DateTime endTime)
        {
            // Created before the try so that the same object is returned even when the call or the
            // check throws.
            ReturnDataT<DescribeStreamPlayInfoListResponse> result = new ReturnDataT<DescribeStreamPlayInfoListResponse>();
            try
            {
                // Both bounds use the LONG format of Transform.TimeToString, the text that is
                // placed into StartTime and EndTime below.
                var beginTimeStr = Transform.TimeToString(beginTime, BraveRel.Model.Enum.TimeTransCategory.LONG);
                var endTimeStr = Transform.TimeToString(endTime, BraveRel.Model.Enum.TimeTransCategory.LONG);
                Credential cred = new Credential
                {
                    SecretId = secretId,
                    SecretKey = secretKey
                };
                ClientProfile clientProfile = new ClientProfile();
                HttpProfile httpProfile = new HttpProfile();
                httpProfile.Endpoint = ("live.tencentcloudapi.com");
                clientProfile.HttpProfile = httpProfile;
                // The region argument is passed as an empty string.
                LiveClient client = new LiveClient(cred, "", clientProfile);
                DescribeStreamPlayInfoListRequest req = new DescribeStreamPlayInfoListRequest();
                // The request is parsed from concatenated JSON text with each value trimmed,
                // replacing the object created on the line above; a null playDomain or streamName
                // throws here and ends in the catch block.
                req = AbstractModel.FromJsonString<DescribeStreamPlayInfoListRequest>("{\"PlayDomain\":\"" + playDomain.Trim() + "\",\"StreamName\":\"" + streamName.Trim() + "\",\"StartTime\":\"" + beginTimeStr.Trim() + "\",\"EndTime\":\"" + endTimeStr.Trim() + "\"}");
                result.Data = client.DescribeStreamPlayInfoListSync(req);
                // The SDK response is serialized back to JSON so that the check can read
                // Response.Error.Code from it.
                var tcAPIVerifyResult = checkTencentCloudAPI(AbstractModel.ToJsonString(result.Data));
                // A null check result counts as failure, so Result is true only when no error code
                // was found.
                result.Result = tcAPIVerifyResult != null && tcAPIVerifyResult.Result;
            }
            catch (Exception ex)
            {
                // If the error happens after the response arrived, Data may already be set while
                // Result stays unset.
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        #region 得到流量
        /// <summary>
        /// 得到流量
        /// </summary>
        /// <param name="secretId"></param>
        /// <param name="secretKey"></param>
        /// <param name="playDomain"></param>
        /// <param name="streamName"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="isKB">false:GB数 true KB数</param>
        /// <returns></returns>
        public static decimal GetDescribeStreamPlayTotalFlux(string secretId, string secretKey, string playDomain, string streamName, DateTime beginTime, DateTime endTime, bool isKB)
        {
            // Starts at 0 so that a failed or empty lookup falls through to the conversion with 0.
            float? flux = 0;
            var playInfoResponse = GetDescribeStreamPlayInfoList(secretId, secretKey, playDomain, streamName, beginTime, endTime);
            // Flux is summed only when the lookup succeeded and returned at least one entry.
            if (playInfoResponse != null && playInfoResponse.Result && playInfoResponse.Data != null && playInfoResponse.Data.DataInfoList != null && playInfoResponse.Data.DataInfoList.Count() > 0)
            {
                // For entries with Flux 1.5, null and 2, the sum is 3.5, because Sum over nullable
                // floats skips nulls.
                flux = playInfoResponse.Data.DataInfoList.Sum(di => di.Flux);
            }
            if (flux != null)
            {
                // With isKB true the total is multiplied by 1024, e.g. 2.5 becomes 2560; otherwise
                // it is divided by 1024.
                return isKB ? (decimal)flux * 1024 : (decimal)flux / 1024;
            }
            return 0.00m;
        }
        #endregion

        #region 检查TencentAPi
        /// <summary>
        /// 检查TencentAPi
        /// </summary>
        /// <param name="responseStr"></param>
        /// <returns></returns>
        public static BraveRel.Model.ReturnDataT<BraveRel.Model.TCAPIResponseInfoModel> checkTencentCloudAPI(string responseStr)
        {
            BraveRel.Model.ReturnDataT<BraveRel.Model.TCAPIResponseInfoModel> result = new BraveRel.Model.ReturnDataT<BraveRel.Model.TCAPIResponseInfoModel>();
            // A reply that does not parse becomes an empty model, so the property checks below
            // cannot throw on null.
            BraveRel.Model.TCAPIResponseInfoModel tcr = JsonHelper.ParseFromJson<BraveRel.Model.TCAPIResponseInfoModel>(responseStr);
            tcr = tcr ?? new BraveRel.Model.TCAPIResponseInfoModel();
            // Any non-blank error code means failure; Data is then left unset and the code and
            // message are logged.
            if (tcr.Response != null && tcr.Response.Error != null && !String.IsNullOrWhiteSpace(tcr.Response.Error.Code))
            {
                result.Result = false;
                ExceptionHandler.HandleException(
                       $"checkTencentCloudAPI:【Error.Code:{tcr.Response.Error.Code}】【Error.Message:{tcr.Response.Error.Message}】"
                    );
            }
            else
            {
                // Data is filled only on success, so callers should read it only when Result is
                // true.
                result.Data = tcr;
                result.Result = true;
            }
            return result;
        }
        #endregion
    }
    #endregion
}
