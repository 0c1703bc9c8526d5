/*
 * Answers each HTTP request with the application's physical root folder path as plain text,
 * creating that folder on disk if it is missing.
 */
using System.Web;

namespace BraveRel.WebService.Notiyrul
{
    /// <summary>
    /// BraveRelWebserviceUrl 的摘要说明
    /// </summary>
    public class BraveRelWebserviceUrl : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            string res = GetBraveRelPath();
            context.Response.ContentType = "text/plain";
            context.Response.Write(res);
        }

        public string GetBraveRelPath()
        {
            //物理磁盘路径
            string path = string.Empty;
            // Without a current HTTP context the path stays empty, and ProcessRequest then writes
            // an empty body.
            HttpContext _HttpContext = HttpContext.Current;
            if (_HttpContext != null)
            {
                path = _HttpContext.Server.MapPath("~/");
                //判断目录是否存在
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
            }
            return path;
        }

        public bool IsReusable
        {
            get
            {
                // Returning false tells ASP.NET not to reuse this handler instance for other
                // requests.
                return false;
            }
        }
    }
}
