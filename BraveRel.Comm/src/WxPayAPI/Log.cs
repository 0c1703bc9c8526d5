/*
 * Writes payment log lines through LogHelper.Write into a per-day file under the application base
 * directory. Info and Error differ only in the level word at the start of the line.
 */
using System;
using System.IO;
using BraveRel.Comm;

namespace WxPayAPI
{
    /// <summary>
    /// 微信支付日志：LogFiles\WxPay\yyyy-MM-dd.txt
    /// </summary>
    public class Log
    {
        public static void Info(string type, string msg)
        {
            Write("INFO", type, msg);
        }

        public static void Error(string type, string msg)
        {
            Write("ERROR", type, msg);
        }

        private static void Write(string level, string type, string msg)
        {
            // The name comes from the local date, so entries move to a new file at local midnight.
            string fileName = DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            LogHelper.Write(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogFiles\\WxPay\\" + fileName),
                string.Format("{0} {1} : {2}", level, type, msg), false);
        }
    }
}
