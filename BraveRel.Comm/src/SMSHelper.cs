// Stand-in for the SMS gateway: no message leaves this machine. SMSSendContent writes each message
// (phone, sender id, text) to the local outbox LogFiles\SMS\yyyy-MM-dd.txt and reports it sent.
using System;
using System.IO;
using BraveRel.Model;

namespace BraveRel.Comm
{
    public static class SMSHelper
    {
        /// <summary>
        /// 发送短信（本机发件箱）；手机号或内容为空时不发送
        /// </summary>
        public static ReturnData SMSSendContent(string phone, string content, string manufacturersId)
        {
            ReturnData result = new ReturnData();
            if (string.IsNullOrEmpty(phone) || string.IsNullOrEmpty(content))
            {
                result.Result = false;
                result.Message = "手机号或短信内容为空";
                return result;
            }
            string fileName = DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            LogHelper.Write(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogFiles\\SMS\\" + fileName),
                string.Format("phone:{0} manufacturersId:{1} content:{2}", phone, manufacturersId, content), false);
            result.Result = true;
            result.Message = "已发送";
            return result;
        }

        /// <summary>
        /// 短信模板（JSON，如 {"MsgContent":"..."}）：utility.config 组 SMSDescript 中以场景名为键的值，未配置为空串
        /// </summary>
        public static string GetSMSDescript(string key)
        {
            return ConfigHelper.GetConfig("utility", "SMSDescript", key) ?? string.Empty;
        }
    }
}
