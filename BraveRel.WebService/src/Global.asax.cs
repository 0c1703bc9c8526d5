/*
 * Starts the live-stream WebSocket client once per application start, from three settings in the
 * utility config.
 */
using System;
using BraveRel.Comm;

namespace BraveRel.WebService
{
    /// <summary>
    /// WEB程序启动: 连接直播 WebSocket 服务器 (utility.config LiveWebSocket)
    /// </summary>
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            // Url and Port are passed as read; IsWss falls back to false when the setting is
            // missing.
            WebSocketHelper.WSocketClientInit(ConfigHelper.GetConfig("utility", "LiveWebSocket", "Url"), ConfigHelper.GetConfig("utility", "LiveWebSocket", "Port"), ConfigHelper.GetConfigBoolean("utility", "LiveWebSocket", "IsWss", false));
        }
    }
}
