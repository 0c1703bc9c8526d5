/*
 * Loads the print service settings once per instance. YilianyunApi builds a new instance for each
 * call, so configuration edits apply from the next call.
 */
using System;
using BraveRel.Comm;

namespace BraveRel.Yilianyun
{
    /// <summary>
    /// 易联云应用类型
    /// </summary>
    public enum YilianyunClientType
    {
        /// <summary>
        /// 自有应用
        /// </summary>
        SelfApp = 1,
        /// <summary>
        /// 开放应用（服务商）
        /// </summary>
        OpenApp = 2
    }

    /// <summary>
    /// 小票云打印配置（utility.config 组 Yilianyun：ApiUrl、ClientId、ClientSecret、ClientType）
    /// </summary>
    public class YilianyunConfig
    {
        public YilianyunConfig()
        {
            // Trailing slashes are trimmed so that paths like /oauth/oauth join with exactly one
            // slash.
            ApiUrl = Read("ApiUrl").TrimEnd('/');
            ClientId = Read("ClientId");
            ClientSecret = Read("ClientSecret");
            // Only the exact text 1 selects SelfApp; anything else, including a missing value,
            // gives OpenApp.
            YilianyunClientType = Read("ClientType") == "1" ? YilianyunClientType.SelfApp : YilianyunClientType.OpenApp;
        }

        /// <summary>
        /// 打印服务地址
        /// </summary>
        public string ApiUrl { get; set; }

        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public YilianyunClientType YilianyunClientType { get; set; }

        private static string Read(string key)
        {
            // Missing keys and read errors both yield an empty string, so no property is ever
            // null.
            try
            {
                return ConfigHelper.GetConfig("utility", "Yilianyun", key) ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
