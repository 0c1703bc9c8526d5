using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

// The tests share one program and one database: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BraveRel.Tests
{
    /// <summary>
    /// The started program (scripts/test.sh starts it with scripts/start.sh and loads tests/data before the tests)
    /// and the seed data's keys. Web methods are called as a user calls them: GET or a POST form, JSON back.
    /// </summary>
    public static class TestEnv
    {
        public static readonly string Url = Environment.GetEnvironmentVariable("BRAVEREL_URL") ?? "http://127.0.0.1:8080";

        /// <summary>The seed manufacturer's database (tests/data/BraveRelDemo) and its ids (tests/data/WelleLixDB_Sys).</summary>
        public const string DbName = "BraveRelDemo";
        public static readonly Guid ManufacturerId = new Guid("11111111-1111-1111-1111-111111111111");

        public static string Get(string path, params object[] args)
        {
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
                return Answer(() => web.DownloadString(Url + string.Format(path, args.Select(a => Uri.EscapeDataString(Convert.ToString(a))).ToArray())));
        }

        public static string Post(string path, IDictionary<string, string> form)
        {
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
            {
                web.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                string body = string.Join("&", form.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value ?? "")));
                return Answer(() => web.UploadString(Url + path, body));
            }
        }

        /// <summary>The body of the answer, also of an error status (the web methods write their JSON and may end with 500).</summary>
        static string Answer(Func<string> call)
        {
            try { return call(); }
            catch (WebException ex) when (ex.Response != null)
            {
                using (var reader = new System.IO.StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
        }

        /// <summary>The JSON that a web method wrote (before any XML or HTML the host appends).</summary>
        public static JToken Json(string body)
        {
            body = body.Trim();
            int end = body.StartsWith("[") ? body.LastIndexOf(']') : body.LastIndexOf('}');
            return JToken.Parse(body.Substring(0, end + 1));
        }
    }
}
