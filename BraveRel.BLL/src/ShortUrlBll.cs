/*
 * Creates short links by inserting a ShortUrl row, which stores the target query string with no
 * expiry, and turning the row's identity into a path segment. Every builder inserts first and
 * formats a link only when an identity comes back; otherwise it returns an empty string. The base
 * address is either the current HTTP request's scheme and host or a supplied URL. The shop variant
 * builds the query string and finds that base through AccountBll.
 */
using System;
using Newtonsoft.Json;
using BraveRel.Model;
using BraveRel.DAL;
using System.Web.Caching;
using BraveRel.Comm;
using System.Web;
using BraveRel.WeixinSDK.Helpers;
using System.Data.SqlClient;
namespace BraveRel.BLL
{
    public class ShortUrlBll : ShortUrl
    {
        #region 构造函数
        /// <summary>
        /// Holds the database key given to the constructor; empty for the parameterless one.
        /// </summary>
        string _dbName;
        ShortUrlDal dal;
        public ShortUrlBll()
        {
            _dbName = "";
            dal = new ShortUrlDal();
        }
        /// <summary>
        /// The same dbkey goes to the base class and to the data layer, so both work on the same
        /// database.
        /// </summary>
        public ShortUrlBll(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
            dal = new ShortUrlDal(dbkey);
        }
        /// <summary>
        /// Returns whatever identity the data layer reports for the inserted row; callers treat
        /// null as a failed insert.
        /// </summary>
        public object AddAndGetIdentify(BraveRel.Model.ShortUrl model)
        {
            return this.dal.AddAndGetIdentify(model);
        }
        public object AddAndGetIdentify(BraveRel.Model.ShortUrl model, SqlTransaction tran)
        {
            return this.dal.AddAndGetIdentify(model, tran);
        }
        #endregion
        #region 创建短链接

        /// <summary>
        /// 创建连接，并返回短链
        /// </summary>
        /// <param name="originalParam">原链接后面带的参数</param>
        /// <param name="type">类型，默认为连接</param>
        /// <param name="mid">用于存储数据库的标号</param>
        /// <returns></returns>
        public string CreateShortUrl(string originalParam, int type, string mid)
        {
            string result = string.Empty;
            BraveRel.Model.ShortUrl model = new BraveRel.Model.ShortUrl
            {
                Url = originalParam,
                Type = type,
                CreateTime = DateTime.Now,
                ExpiringTime = TimeHelper.SqlMinTime
            };
            // The insert must run before formatting, because the link's final segment comes from
            // the new row's identity.
            object identify = AddAndGetIdentify(model);
            if (identify != null)
            {
                string dbid = ShortUrlHelper.Long2Str(Convert.ToInt64(identify));
                // Requires a live HttpContext, so this overload fails outside a web request.
                var request = HttpContext.Current;
                string commUrl = request.Request.Url.ToString();
                string rawUrl = request.Request.RawUrl;
                string urlHttp = request.Request.Url.GetLeftPart(UriPartial.Authority);
                result = string.Format("{0}/{1}-{2}", urlHttp, mid, dbid);
            }
            return result;
        }
        public string CreateShortUrl(string originalParam, int type, string mid, string netUrl)
        {
            string result = string.Empty;
            BraveRel.Model.ShortUrl model = new BraveRel.Model.ShortUrl
            {
                Url = originalParam,
                Type = type,
                CreateTime = DateTime.Now,
                ExpiringTime = TimeHelper.SqlMinTime
            };
            object identify = AddAndGetIdentify(model);
            if (identify != null)
            {
                string midStr = ShortUrlHelper.Long2Str(Convert.ToInt64(identify));
                System.Guid tempMid=  BraveRel.Comm.Transform.TransGuid(mid);

                // The account's database id is looked up from the mid parsed as a Guid. It is
                // encoded the same way as the row identity.
                string dbid = ShortUrlHelper.Long2Str(new AccountBll().GetDbId(tempMid));
                // The order is reversed from the first overload: the account's encoded database id
                // comes before the hyphen and the row identity after it, on netUrl rather than the
                // request host.
                result = string.Format("{0}/{1}-{2}", netUrl, dbid, midStr);
            }
            return result;
        }

        public string CreateQRShortUrl(string originalParam, int type, string mid)
        {
            string result = string.Empty;
            BraveRel.Model.ShortUrl model = new BraveRel.Model.ShortUrl
            {
                Url = originalParam,
                Type = type,
                CreateTime = DateTime.Now,
                ExpiringTime = TimeHelper.SqlMinTime
            };
            object identify = AddAndGetIdentify(model);
            if (identify != null)
            {
                string dbid = ShortUrlHelper.Long2Str(Convert.ToInt64(identify));
                var request = HttpContext.Current;
                string commUrl = request.Request.Url.ToString();
                string rawUrl = request.Request.RawUrl;
                string urlHttp = request.Request.Url.GetLeftPart(UriPartial.Authority);
                result = string.Format("{0}/{1}|{2}-{3}", urlHttp, type, mid, dbid);//传递mid[存数据库用]
            }
            return result;
        }
        public string CreateShopShortUrl(Guid mid, Guid affidataId)
        {
            string result = "";
            try
            {
                var bll = new AccountBll();
                var loginUrl = bll.GetLoginDomainUrl(mid, affidataId, "");

                string templateUrl = string.Empty;
                // The cid parameter is added only when the affiliate id differs from mid. With
                // equal ids, the query is just ?mid=mid.
                if (mid != affidataId)
                {
                    templateUrl = string.Format("?mid={0}&cid={1}", mid, affidataId);
                }
                else
                {
                    templateUrl = string.Format("?mid={0}", mid);
                }

                // Uses the fixed type 200 and the account's login domain as the base of the link.
                result = this.CreateShortUrl(templateUrl, 200, mid.ToString(), loginUrl);
            }
            catch (Exception ex)
            {
                // Any exception is handled here and swallowed, so the caller gets an empty string
                // instead.
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }
        #endregion
    }
}
