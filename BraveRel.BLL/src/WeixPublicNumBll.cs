/*
 * Keeps a WeChat public account's access token and JS-API ticket current, each cached with an
 * expiry time both on the passed model and in the database, and builds the signed package a web
 * page needs for the JS-SDK. GetSignPackage refreshes the access token before the ticket, because
 * the ticket request reads the model's access token, which the refresh updates in place. Remote
 * calls go through GetJson and are parsed by JsonHelper. AllowWeixLogin combines the system
 * setting with the stored AppId and secret, and falls back to the manufacturer's own record when a
 * distinct customer is not permitted.
 */
using System;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;

using System.Collections;
using System.Net;
using System.Security.Cryptography;

namespace BraveRel.BLL
{
    /// <summary>
    /// WeixPublicNumBll class.
    /// </summary>
    public class WeixPublicNumBll : DAL.WeixPublicNum
    {
        #region 初始化

        /// <summary>
        /// WeixPublicNumBll类构造函数
        /// </summary>
        private String _dbName;
        /// <summary>
        /// Built with the same key as the base class, so both query the same database.
        /// </summary>
        private WeixPublicNumDal dal;
        public WeixPublicNumBll()
        {
            _dbName = "";
            dal = new WeixPublicNumDal();
        }

        /// <summary>
        /// The key is kept in _dbName because AllowWeixLogin passes it on to the helper objects it
        /// creates.
        /// </summary>
        public WeixPublicNumBll(string dbkey) : base(dbkey)
        {
            _dbName = dbkey;
            dal = new WeixPublicNumDal(dbkey);
        }

        /// <summary>
        /// 得到一个对象实体，通过条件查询（无则返回null）
        /// </summary>
        public BraveRel.Model.WeixPublicNum GetModel(string strWhere)
        {
            // strWhere is inserted as raw SQL condition text, so callers must escape any values in
            // it, as AllowWeixLogin does with EscapeSql; only the first matching row is returned.
            var list = GetList(strWhere).DataTableToList<BraveRel.Model.WeixPublicNum>();
            return list.Count > 0 ? list[0] : null;
        }
        #endregion


        #region 获取签名，AccessToken


        /// <summary>
        /// 获取URL签名
        /// </summary>
        public Hashtable GetSignPackage(string url, Model.WeixPublicNum wxPubNum)
        {
            //获取有效AccessToken，若无效则重新获取
            GetExistAccessToken(wxPubNum);

            //获取有效JsTicket，若无效则重新获取
            string jsTicket = GetExistJSTicket(wxPubNum);

            // Seconds since the Unix epoch, as computed by ConvertDateTimeInt.
            string timestamp = Convert.ToString(WeixPublicNumBll.ConvertDateTimeInt(DateTime.Now)); //时间戳  

            string nonceStr = createNonceStr();

            // 这里参数的顺序要按照 key 值 ASCII 码升序排序
            string[] arrET = new string[] { "jsapi_ticket=" + jsTicket, "timestamp=" + timestamp, "noncestr=" + nonceStr, "url=" + url };
            // The keys start with distinct letters (j, n, t, u), so sorting the whole "key=value"
            // strings always yields jsapi_ticket, noncestr, timestamp, url, whatever the values
            // are.
            Array.Sort(arrET);
            string tempString = string.Join("&", arrET);
            // The signature is the lowercase hex SHA-1 of the joined string; the same timestamp,
            // nonceStr and url must reach the page, so all of them are returned alongside it.
            string signature = WeixPublicNumBll.SHA1_Hash(tempString);

            return new Hashtable { { "appId", wxPubNum.AppId }, { "nonceStr", nonceStr }, { "timestamp", timestamp }, { "url", url }, { "signature", signature }, { "rawString", tempString }, { "JSTicket", jsTicket } };
        }
        /// <summary>
        /// 获取有效AccessToken。失效则重新获取并更新数据库。
        /// </summary>
        /// <returns></returns>
        public string GetExistAccessToken(Model.WeixPublicNum wxPubNum)
        {
            long id = wxPubNum.Id;
            string AccessToken = wxPubNum.AccessToken;
            // Convert.ToDateTime turns a null expiry into DateTime.MinValue, so a record that has
            // never been filled is treated as expired and refreshed.
            DateTime AccessExpires = Convert.ToDateTime(wxPubNum.AccessExpires);

            //使用数据库存储
            //判断AccessToken是否为空或已失效
            if (DateTime.Now >= AccessExpires)
            {
                var access = GetAccess(wxPubNum.AppId,wxPubNum.Appsecret);
                // The expiry is stored as local time, e.g. expires_in 7200 gives now plus two
                // hours; ToString and Convert.ToDateTime both use the current culture, so the
                // stored text is read back only under a matching culture.
                AccessExpires = DateTime.Now.AddSeconds(access.expires_in);
                string accessToken1 = access.access_token;
                string accessExpires1 = AccessExpires.ToString();

                //保存到wxPubNum对像中
                wxPubNum.AccessToken = accessToken1;
                wxPubNum.AccessExpires = accessExpires1;

                //保存到数据库
                UpdateAccessToken(id, accessToken1, accessExpires1);
                AccessToken = accessToken1;
            }
            
            return AccessToken;
        }

        public string GetExistJSTicket(Model.WeixPublicNum wxPubNum)
        {
            long id = wxPubNum.Id;
            string JSTicket = wxPubNum.JSTicket;
            DateTime JSAccessExpires = Convert.ToDateTime(wxPubNum.JSAccessExpires);

            //判断js ticket是否为空或已失效
            if (DateTime.Now >= JSAccessExpires)
            {
                // Uses the model's token, which is only fresh if GetExistAccessToken ran first on
                // the same object.
                string access_token = wxPubNum.AccessToken;
                JsTicket ticket = GetJSTicket(access_token); //获取新ticket
                // expires_in arrives as a string and is parsed with int.Parse; when either field
                // is missing the response carried an error instead.
                if(ticket.ticket!=null && ticket.expires_in!=null)
                {
                    DateTime jsAccessExpires = DateTime.Now.AddSeconds(int.Parse(ticket.expires_in));
                    //保存到wxPubNum对象中
                    wxPubNum.JSTicket = ticket.ticket;
                    wxPubNum.JSAccessExpires = jsAccessExpires.ToString();
                    //保存到数据库
                    UpdateJSTicket(id, ticket.ticket, jsAccessExpires.ToString());
                    JSTicket = ticket.ticket;
                }
                else
                {
                    // Nothing is stored in this case, so the old expiry remains and the next call
                    // requests a ticket again.
                    JSTicket = ""; //如ticket返回errcode错误时，赋空值
                }
            }
            return JSTicket;
        }


        /// <summary>
        /// 获取Access
        /// </summary>
        public AccessToken GetAccess(string wxAppId, string wxAppSecret)
        {
            // AppId and secret are placed in the query string without URL encoding.
            return JsonHelper.ParseFromJson<AccessToken>(GetJson(string.Format("https://api.weixin.qq.com/cgi-bin/token?grant_type=client_credential&appid={0}&secret={1}", wxAppId, wxAppSecret)));
        }

        /// <summary>
        /// 获取jsApi_Ticket
        /// </summary>
        private JsTicket GetJSTicket(string access)
        {
            return JsonHelper.ParseFromJson<JsTicket>(GetJson("https://api.weixin.qq.com/cgi-bin/ticket/getticket?access_token=" + access + "&type=jsapi"));
        }

        protected string GetJson(string url)
        {
            // DownloadString blocks until the response is read and throws a WebException on
            // network or HTTP failure, which propagates to the caller.
            WebClient wc = new WebClient { Credentials = CredentialCache.DefaultCredentials, Encoding = Encoding.UTF8 };
            var returnText = wc.DownloadString(url);

            return returnText;
        }

        /// <summary>
        /// 生成随机串，随机串包含字母或数字
        /// </summary>
        private static string createNonceStr()
        {
            // Builds a 16-character string from 62 letters and digits, one random byte per
            // character.
            int length = 16;
            string str = "";
            string chares = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[length];
                rng.GetBytes(buffer);
                for (int i = 0; i < length; i++)
                {
                    // Each byte is reduced modulo 62, e.g. byte 200 gives 200 % 62 = 14, the
                    // letter 'o'.
                    str += chares.Substring(buffer[i] % chares.Length, 1);
                }
            }
            return str;
        }

        /// <summary>
        /// SHA1加密
        /// </summary>
        public static string SHA1_Hash(string str_sha1_in)
        {
            SHA1 sha1 = new SHA1CryptoServiceProvider();
            // The bytes hashed depend on the system default encoding, which matters only for
            // non-ASCII input such as a URL with non-ASCII characters.
            byte[] bytes_sha1_in = Encoding.Default.GetBytes(str_sha1_in);
            byte[] bytes_sha1_out = sha1.ComputeHash(bytes_sha1_in);
            string str_sha1_out = BitConverter.ToString(bytes_sha1_out);
            // BitConverter yields "AB-CD-…"; removing dashes and lowering gives "abcd…", 40 hex
            // characters for SHA-1.
            str_sha1_out = str_sha1_out.Replace("-", "").ToLower();
            return str_sha1_out;
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        public static string Md5Hash(string input)
        {
            MD5 md5Hash = new MD5CryptoServiceProvider();
            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));
            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();
            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // "x2" writes each byte as two lowercase hex digits, giving 32 characters for MD5.
                sBuilder.Append(data[i].ToString("x2"));
            }
            return sBuilder.ToString();
        }

        /// <summary>
        /// 日期转换成Unix时间戳
        /// </summary>
        public static int ConvertDateTimeInt(DateTime time)
        {
            // An unspecified-kind DateTime is treated as UTC by ToLocalTime, so this is the epoch
            // in local time and subtracting it from a local time gives Unix seconds.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Convert.ToInt32 rounds the fractional seconds and would overflow for dates past the
            // 32-bit range.
            return Convert.ToInt32((time - startTime).TotalSeconds);
        }

        #endregion

        #region 数据库操作
        //获取数据库access token
        public string GetDBAccess(long id)
        {
            // Each of these getters runs its own query by Id and returns an empty string when no
            // row exists.
            Model.WeixPublicNum access = dal.GetModel(id);
            if(access==null)
            {
                return String.Empty;
            }
            return access.AccessToken;
        }

        //获取数据库access token失效时间
        public string GetDBAccessTokenExpires(long id)
        {
            Model.WeixPublicNum access = dal.GetModel(id);
            if (access == null)
            {
                return String.Empty;
            }
            return access.AccessExpires;
        }

        //获取数据库JSApi Ticket
        public string GetDBJSTicket(long id)
        {
            Model.WeixPublicNum access = dal.GetModel(id);
            if (access == null)
            {
                return String.Empty;
            }
            return access.JSTicket;
        }

        //获取数据库JSApi Ticket失效时间
        public string GetDBJSAccessExpires(long id)
        {
            Model.WeixPublicNum access = dal.GetModel(id);
            if (access == null)
            {
                return String.Empty;
            }
            return access.JSAccessExpires;
        }

        /// <summary>
        /// 更新数据库AccessToken
        /// </summary>
        public bool UpdateAccessToken(long id, string accessToken, string accessExpires)
        {
            //定义更新字段
            string strUpDatefield = string.Format("[AccessToken] = '{0}', [AccessExpires] = '{1}'", EscapeSql(accessToken), EscapeSql(accessExpires));

            //定义更新条件
            string strWherestr = string.Format("Id='{0}'", id);

            //数据库更新操作
            return dal.Update(strUpDatefield, strWherestr);
        }

        /// <summary>
        /// 更新数据库JSApi Ticket
        /// </summary>
        public bool UpdateJSTicket(long id, string ticket, string jsAccessExpires)
        {
            //定义更新字段
            string strUpDatefield = string.Format("[JSTicket] = '{0}', [JSAccessExpires] = '{1}'", EscapeSql(ticket), EscapeSql(jsAccessExpires));

            //定义更新条件
            string strWherestr = string.Format("Id='{0}'", id);

            //数据库更新操作
            return dal.Update(strUpDatefield, strWherestr);
        }

        //判斷是否允許微信登錄
        /// <summary>
        /// 判斷是否允許微信登錄
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public bool AllowWeixLogin(string mid, string cid, out string AppId, out string Appsecret)
        {
            //初始化
            AppId = string.Empty;
            Appsecret = string.Empty;
            // Converted ids feed the system-setting lookup, while the record query below uses the
            // raw strings.
            Guid ManuId = Transform.TransGuid(mid);
            Guid CusId = Transform.TransGuid(cid);

            SystemSettingBll syssetBll = new SystemSettingBll(_dbName);

            WeixPublicNumBll weixPubNumbll = new WeixPublicNumBll(_dbName);
            // The setting for the exact manufacturer and customer pair decides the result unless
            // overridden below.
            bool allowWeiXLogin = syssetBll.AllowWeixLogin(ManuId,CusId);

            // The customer's own record supplies the credentials in the normal case.
            Model.WeixPublicNum weixPubNumModel = weixPubNumbll.GetModel(string.Format("[ManufacturersId] = '{0}' and [CustomerId] = '{1}'", EscapeSql(mid), EscapeSql(cid)));
            if (weixPubNumModel != null)
            {
                AppId = weixPubNumModel.AppId;
                Appsecret = weixPubNumModel.Appsecret;
            }


            //2016年6月30日 如果代理商不是代理商本身，则默认代理商配置可允许微信登錄。
            //[條件 代理商与代理商Id不相等] 且 [代理商（厂家） 不允许微信登錄]
            if (mid != cid && allowWeiXLogin == false)
            {
                // Example: mid "A", cid "B", setting false: the A/A record and A/A setting replace
                // the customer's, and credentials become empty if A has no record.
                Model.WeixPublicNum manuWeixPubNumMode = weixPubNumbll.GetModel(string.Format("[ManufacturersId] = '{0}' and [CustomerId] = '{1}'", EscapeSql(mid), EscapeSql(mid)));
                allowWeiXLogin = syssetBll.AllowWeixLogin(ManuId, ManuId);//獲取代理商（厂家）配置，並替换 指定使用代理商配置
                AppId = manuWeixPubNumMode != null ? manuWeixPubNumMode.AppId : string.Empty;
                Appsecret = manuWeixPubNumMode != null ? manuWeixPubNumMode.Appsecret : string.Empty;
            }

            //如果 AppId 或者 AppSecret 为空則不允許微信登录
            if (string.IsNullOrEmpty(AppId) || string.IsNullOrEmpty(Appsecret))
            {
                // Missing credentials always override an allowed setting, since login cannot
                // proceed without them.
                allowWeiXLogin = false;
            }

            return allowWeiXLogin;

        }

        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps values inside their quoted SQL literal; null passes
            // through and string.Format renders it as nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
    }
}
