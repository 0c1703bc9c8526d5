/*
 * Reads the NginxSecondHost header of the current HTTP request, or an empty string when it is
 * absent. It logs the value through ExceptionHandler on every call, prefixed with the caller's
 * from text, then returns it.
 */
using System;
using System.Linq;
using System.Web;

namespace BraveRel.Comm
{
    public class NginxDomain
    {
        /// <summary>
        ///  获取Nginx域名
        /// </summary>
        /// <returns></returns>
        public static string GetNginxHost(string from = "")
        {
            string second = "";
            if (HttpContext.Current.Request.Headers.AllKeys.Contains("NginxSecondHost"))
            {
                second = HttpContext.Current.Request.Headers["NginxSecondHost"];
            }
            ExceptionHandler.HandleExceptionNginx(from + "中的NginxSecondHost:" + second);
            return second;
        }
    }
}
