using BraveRel.Comm;

namespace BraveRel.WeixinSDK.Helpers
{
    /// <summary>
    /// 微信接口的文本日志
    /// </summary>
    public class FileLogHelper
    {
        /// <summary>
        /// Appends one entry to the day's WeChat log (LogFiles\WeiXin\yyyy-MM-dd.txt under the site).
        /// </summary>
        public static void LogToTxt(string content)
        {
            LogHelper.WriteWeiXinLog(content);
        }
    }
}
