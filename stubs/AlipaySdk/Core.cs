// Stand-in for the Alipay SDK's Com.Alipay.Core (not served by NuGet): only LogResult, which the
// payment notification handlers of BraveRel.WebService call. It appends the text, with the time, to a
// day's log file in LogFiles under the web application's folder.
using System;
using System.IO;
using System.Web;

namespace Com.Alipay
{
    public class Core
    {
        private static readonly object sync = new object();

        public static void LogResult(string sWord)
        {
            string folder = Path.Combine(HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory, "LogFiles");
            lock (sync)
            {
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, "alipay_" + DateTime.Now.ToString("yyyyMMdd") + ".txt"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + sWord + Environment.NewLine);
            }
        }
    }
}
