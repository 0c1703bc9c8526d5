/*
 * Appends time-stamped Alipay notification log lines to one text file per day under
 * AlipayConfig.log_path, and a static lock lets only one caller write at a time.
 */
using System;
using System.IO;

namespace ZendaRel.Alipay
{
    /// <summary>
    /// 支付宝通知处理的日志(写入 BraveRel.Alipay.AlipayConfig.log_path)
    /// </summary>
    public class alCore
    {
        private static readonly object sync = new object();

        /// <summary>
        /// 写日志，方便测试
        /// </summary>
        /// <param name="sWord">要写入日志里的文本内容</param>
        public static void LogResult(string sWord)
        {
            lock (sync)
            {
                Directory.CreateDirectory(BraveRel.Alipay.AlipayConfig.log_path);
                // The date in the file name, as in alipay_ plus yyyyMMdd plus .txt, starts a new
                // file each day, while each line carries the full time.
                File.AppendAllText(Path.Combine(BraveRel.Alipay.AlipayConfig.log_path, "alipay_" + DateTime.Now.ToString("yyyyMMdd") + ".txt"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + sWord + Environment.NewLine);
            }
        }
    }
}
