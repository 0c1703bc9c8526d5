// Stands in for the part's payment and WeChat sign-in service (PayService: WeChat/Alipay pay, WeChat OAuth, mini-program
// calls). Its source is not in the project; written from its callers (WelleLixWebService*.cs, SystemService, SmallService,
// ProductService.MultiSpecProducts). It talks to no WeChat/Alipay server: calls that exchange a code with WeChat (OAuth, mini program)
// and pay calls answer "not available", every pay query answers unpaid. GetNumber, the QR-code images and the local
// WeChat binding do their real work: bind/unbind/check an account's open id from the user info the client holds, bind by
// phone after the SMS-code check of SMSRegister, and sign in the account bound to an open id through Account.Login02
// (the same deployment licence, testing-database and contract checks as Login).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Data.SqlClient;
using System.Web.Script.Serialization;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using Newtonsoft.Json;

namespace BraveRel.WebService
{
    /// <summary>
    /// Instances hold no state; the only shared state is the static Random.
    /// </summary>
    public class PayService
    {
        private const string NoWeixin = "未接入微信服务";
        private const string NoAlipay = "未接入支付宝服务";
        private const string NotPaid = "未支付";
        /// <summary>
        /// A single Random serves every call, and GetNumber locks on it because Random is not
        /// thread-safe.
        /// </summary>
        private static readonly Random random = new Random();

        /// <summary>
        /// Every "not available" or unpaid answer comes from here: a ReturnData with Result false
        /// and State 0, serialized to JSON with the given message.
        /// </summary>
        private static string Fail(string message)
        {
            return JsonConvert.SerializeObject(new ReturnData { Result = false, State = 0, Message = message });
        }

        /// <summary>获取编码：前缀 + 时间 + 3位随机数（商品BM 等）</summary>
        public string GetNumber(string NumberCode)
        {
            int n;
            // n falls in 0..999, so "000" pads it to exactly three digits; for example, 7 becomes
            // 007.
            lock (random) n = random.Next(0, 1000);
            // A null prefix becomes empty. The local-time stamp adds 14 digits, so the code is the
            // prefix plus 17 digits.
            return (NumberCode ?? string.Empty) + DateTime.Now.ToString("yyyyMMddHHmmss") + n.ToString("000");
        }

        /// <summary>公众号信息：本部署未接入微信公众号（与 SystemService.GetWeixAppLogo 未开启时同样的结构）</summary>
        public string GetWeixPublicNum(string mid, string cid)
        {
            // Gives a fixed reply with following and WeChat login switched off, whatever mid and
            // cid are.
            Dictionary<string, object> dicModel = new Dictionary<string, object>();
            dicModel.Add("AllowFollowWxPubNum", "");
            dicModel.Add("AllowWeixLogin", false);
            dicModel.Add("WeixPublicNum", "");
            return JsonConvert.SerializeObject(dicModel);
        }

        /// <summary>
        /// Encodes the text as UTF-8 in byte mode at error-correction level M, four pixels per
        /// module, and returns PNG bytes. A null url is encoded as an empty string.
        /// </summary>
        private static byte[] QRCodePng(string url)
        {
            ThoughtWorks.QRCode.Codec.QRCodeEncoder encoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
            encoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
            encoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;
            encoder.QRCodeScale = 4;
            using (var bmp = encoder.Encode(url ?? string.Empty, System.Text.Encoding.UTF8))
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                // ToArray copies the bytes out before the using blocks dispose the stream and the
                // bitmap.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Both QR calls encode the url exactly as given; they differ only in name, and no payment
        /// link is built here.
        /// </summary>
        public byte[] GetOrderWXQRCode(string url) { return QRCodePng(url); }
        public byte[] GetOrderAlipayF2FQRCode(string url) { return QRCodePng(url); }

        // ---- pay queries: unpaid ----
        public string IsProceedsStateSure(string mid, string orderId, string outTradeNo) { return Fail(NotPaid); }
        public string GetH5PayResult(string mid, string out_trade_no) { return Fail(NotPaid); }
        /// <summary>
        /// Whatever order or transaction numbers come in, the reply is 未支付, so callers always see
        /// the order as unpaid.
        /// </summary>
        public string GetWxPayResult(string accountName, string pwd, string orderNo, string out_trade_no, string transaction_id, bool addProOrder, string logCreate) { return Fail(NotPaid); }
        public string orderAppPay(string dbkey, string customerId, string out_trade_no, string total_amount, string trade_no, string orderId) { return Fail(NotPaid); }
        public string RechargeAppPay(string dbkey, string customerId, string out_trade_no, string total_amount, string trade_no) { return Fail(NotPaid); }

        // ---- Alipay ----
        public string GetAalipay(string orderId, string money, string dbkey, string customerId, bool isShop) { return Fail(NoAlipay); }
        public string GetPayInfo(string money, string orderId, string dbkey, string customerId) { return Fail(NoAlipay); }
        public string GetOrderAlipayF2FQRUrl(string mid, string orderId, string money) { return Fail(NoAlipay); }

        // ---- WeChat pay ----
        public string GetWxSmllPay(string code, string orderId, string pmid, string mid, string money) { return Fail(NoWeixin); }
        public string GetWxSmllPayDORBELIA(string code, string pmid, string mid, string money) { return Fail(NoWeixin); }
        public string SetWxSmllPayDORBELIAInfo(string pmid, string customerId, string phone, string name, string remark) { return Fail(NoWeixin); }
        public string GetComponentWxSmllPay(string authorizerAppid, string code, string orderId, string pmid, string mid, string money) { return Fail(NoWeixin); }
        public string GetPayPara(string dbkey, string orderId, string openid, string out_tarage_no, string total_fee, string ManufacturersId, string customerId) { return Fail(NoWeixin); }
        public string GetQRCodePayPara(string para, string openId, string totalfee) { return Fail(NoWeixin); }
        public string GetPageCodeUrl(string dbkey, string orderId, string total_fee, string ManufacturersId, bool isShop) { return Fail(NoWeixin); }
        public string GetQRCodePayUrl(string para, string total_fee) { return Fail(NoWeixin); }
        public string GetWxAppPay(string pmid, string mid, string customerId, string money, string orderid) { return Fail(NoWeixin); }
        public string GetOrderWXQRCodeUrl(string mid, string orderId, string money) { return Fail(NoWeixin); }
        public string GetWxH5Pay2(string orderId, string manufacturersId, string money, string paytype, string appName, string pack_Name, string bundle_id, string urlscheme, bool isApp) { return Fail(NoWeixin); }

        // ---- WeChat mini program / OAuth sign-in ----
        public string GetWxSmllOpenId(string code, string appId, bool isNew = false) { return Fail(NoWeixin); }
        public string GetComponentWxSmllOpenId(string code, string appId, bool isNew = false) { return Fail(NoWeixin); }
        public string GetLastestAuditStatus(string appId) { return Fail(NoWeixin); }
        public string GetWxSmllPrivacy(string appId, int version) { return Fail(NoWeixin); }
        public string SetWxSmllPrivacy(string paramPrivacy) { return Fail(NoWeixin); }
        public string ApplyPrivacyInterface(string paramPrivacy) { return Fail(NoWeixin); }
        public string GetPrivacyInterface(string appId) { return Fail(NoWeixin); }
        public string GetComponentToken(string appId) { return Fail(NoWeixin); }
        public string GetWxPhone(string appId, string code, bool isThird) { return Fail(NoWeixin); }
        public string GetauthorizeQRcodePara(string para, string code) { return Fail(NoWeixin); }
        public string GetauthorizePara(string dbkey, string code, string ManufacturersId) { return Fail(NoWeixin); }
        public string GetWeixRedirectUriParam(string dbkey, string shortUrlId) { return Fail(NoWeixin); }
        public string GetOauthCodeUrl(string mid, string cid, string redirect_uri) { return Fail(NoWeixin); }
        // ---- the account's WeChat binding (AuthorizedInfo rows: ManufacturersId + CustomerId/StaffId + Type) ----
        private const string BindWhere = " where [ManufacturersId] = @ManufacturersId and ([CustomerId] = @UserId or [StaffId] = @UserId) and isnull([Type],0) = @Type";

        private static SqlParameter[] BindParameters(string quarazoDataId, string systemUserId, int source)
        {
            return new SqlParameter[] {
                new SqlParameter("@ManufacturersId", Transform.TransGuid(quarazoDataId)),
                new SqlParameter("@UserId", Transform.TransGuid(systemUserId)),
                new SqlParameter("@Type", source) };
        }

        /// <summary>是否已绑定微信（source：绑定类型，0 公众号 1 小程序）</summary>
        public string JudgBindWeixin(string dbkey, string quarazoDataId, string systemUserId, int userType = 0, int source = 0)
        {
            // Result and State both report the count query, with State 1 when bound and 0 when
            // not; only source narrows the binding type.
            bool bound = new DAL.AuthorizedInfo(dbkey).Exists("select count(1) from [AuthorizedInfo]" + BindWhere, BindParameters(quarazoDataId, systemUserId, source));
            return JsonConvert.SerializeObject(new ReturnData { Result = bound, State = bound ? 1 : 0, Message = bound ? "已绑定微信" : "未绑定微信" });
        }

        /// <summary>解除微信绑定</summary>
        public string UnBindWeixin(string dbkey, string quarazoDataId, string systemUserId, int userType = 0, int source = 0)
        {
            // Deletes every binding of this account and type, whether customer or staff. Result is
            // true when ExecuteSql reports any row, so a second call answers 未绑定微信.
            int rows = new DAL.AuthorizedInfo(dbkey).ExecuteSql("delete from [AuthorizedInfo]" + BindWhere, BindParameters(quarazoDataId, systemUserId, source));
            return JsonConvert.SerializeObject(new ReturnData { Result = rows > 0, State = rows > 0 ? 1 : 0, Message = rows > 0 ? "解绑成功" : "未绑定微信" });
        }
        /// <summary>
        /// Exchanging a code needs WeChat, so this answers Fail. WeixAuthorizeBindAfterLogin binds
        /// from user info the client already holds.
        /// </summary>
        public string WeixAuthorizeAfterLogin(string mid, string cid, string code, string systemUserId, int userType, int source) { return Fail(NoWeixin); }

        private const string NotBound = "未绑定微信";

        /// <summary>
        /// Builds the login-style failure by hand (key scuess with the string "false"), unlike
        /// Fail's ReturnData. The message is put in without JSON escaping, so the texts passed here
        /// must hold no quote or backslash.
        /// </summary>
        private static string LoginFail(string message)
        {
            return "{\"scuess\":\"false\",\"msg\":\"" + message + "\"}";
        }

        /// <summary>客户端的微信用户信息（json：openid、unionid、nickname ...），无 openid 时为 null</summary>
        private static Dictionary<string, object> WeixinUser(string userStr)
        {
            // JavaScriptSerializer gives a Dictionary<string, object> for a JSON object. Any other
            // value, or an object with no openid key, gives null.
            var user = new JavaScriptSerializer().DeserializeObject(userStr ?? string.Empty) as Dictionary<string, object>;
            return user != null && user.ContainsKey("openid") ? user : null;
        }

        private static string UserValue(Dictionary<string, object> user, string key)
        {
            // The as-cast turns a value that is not a string, such as a number, into null, the
            // same as a missing key.
            return user.ContainsKey(key) ? user[key] as string : null;
        }

        private static SqlParameter[] WeixinParameters(string quarazoDataId, Guid userId, int type, Dictionary<string, object> user)
        {
            string unionid = UserValue(user, "unionid");
            // Starts from BindParameters, so @ManufacturersId, @UserId and @Type come first;
            // userId is passed as text and parsed back by TransGuid.
            var parameters = new List<SqlParameter>(BindParameters(quarazoDataId, userId.ToString(), type));
            parameters.Add(new SqlParameter("@OpenId", UserValue(user, "openid")));
            // An empty or missing unionid is passed as null instead of an empty string.
            parameters.Add(new SqlParameter("@UnionId", string.IsNullOrEmpty(unionid) ? null : unionid));
            return parameters.ToArray();
        }

        /// <summary>把微信绑定到账号，先删去该账号与该微信（openid/unionid）在此类型下原有的绑定；客户的一行由 AuthorizedInfoBll 写，员工（userType 3）记 StaffId</summary>
        private static bool Bind(string dbName, string cid, string userStr, Guid userId, int userType, string phone, int type)
        {
            var user = WeixinUser(userStr);
            // Without a database name, an openid in the user info and a real user id, the method
            // returns false before touching the table.
            if (string.IsNullOrEmpty(dbName) || user == null || userId == Guid.Empty) return false;
            var dal = new DAL.AuthorizedInfo(dbName);
            // Clears any row of this tenant and type that belongs to the account or already holds
            // this openid or unionid. After the insert, one WeChat maps to one account and one
            // account to one WeChat for this type. The cid argument fills @ManufacturersId.
            dal.ExecuteSql("delete from [AuthorizedInfo] where [ManufacturersId] = @ManufacturersId and isnull([Type],0) = @Type and ([CustomerId] = @UserId or [StaffId] = @UserId or [OpenId] = @OpenId or [UnionId] = @UnionId)",
                WeixinParameters(cid, userId, type, user));
            // Any userType other than 3 goes through AuthorizedInfoBll.SaveWeixinAuthorizedInfo
            // with the raw user JSON; staff rows are built below.
            if (userType != 3)
                return new AuthorizedInfoBll(dbName).SaveWeixinAuthorizedInfo(userStr, userId, Transform.TransGuid(cid), phone, type);
            // For a staff row, a missing unionid is stored as empty, the nickname is stripped of
            // emoji, the phone goes to Mobile, and the result is what dal.Add returns.
            return dal.Add(new Model.AuthorizedInfo
            {
                Id = GetRandomId.CreateModelId(),
                ManufacturersId = Transform.TransGuid(cid),
                StaffId = userId,
                Type = type,
                OpenId = UserValue(user, "openid"),
                UnionId = UserValue(user, "unionid") ?? string.Empty,
                NickName = Transform.FilterEmoji(UserValue(user, "nickname") ?? string.Empty),
                Mobile = phone,
                CreateTime = DateTime.Now
            });
        }

        /// <summary>绑定该微信（openid，或同一 unionid）的账号</summary>
        private static LoginData BoundAccount(string dbName, string cid, Dictionary<string, object> user, int type)
        {
            DataSet ds = new DAL.AuthorizedInfo(dbName).Query("select [CustomerId], [StaffId] from [AuthorizedInfo] where [ManufacturersId] = @ManufacturersId and isnull([Type],0) = @Type and ([OpenId] = @OpenId or [UnionId] = @UnionId)",
                WeixinParameters(cid, Guid.Empty, type, user));
            // The first row that resolves to an existing account wins; rows whose id finds no
            // account are skipped.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                Guid userId = Transform.TransGuid(row["CustomerId"].ToString());
                // CustomerId is tried first; when it gives Guid.Empty, the StaffId column is used.
                if (userId == Guid.Empty) userId = Transform.TransGuid(row["StaffId"].ToString());
                LoginData account = userId == Guid.Empty ? null : new AccountBll().GetAccountInfo(userId);
                if (account != null) return account;
            }
            // null means no bound account, and SignIn turns it into 未绑定微信.
            return null;
        }

        /// <summary>以绑定的账号登录：与 Login 同样经过部署许可、公测库与合同到期检查（IAccount.Login02，存储的密码 md5 原样）</summary>
        private static string SignIn(LoginData account, string staffId)
        {
            // Login02 gets the stored account name and password with the flag true, and a null
            // staffId is sent as empty; its reply is returned unchanged.
            return account == null ? LoginFail(NotBound) : ((IAccount)new Account()).Login02(account.Account, account.Password, true, staffId ?? string.Empty);
        }

        /// <summary>短信验证码检查，与 SMSRegister 相同：发给该手机的最近一条微信手机验证码，有效期 utility SMSCode/EffectiveTime 秒</summary>
        private static string SMSCodeError(string dbName, string mid, string cid, string phone, string phoneCode)
        {
            // Reads the newest SMSLog row for this tenant, customer scope and phone with a
            // non-empty Result and this action code; Result holds the code that was sent. An empty
            // cid puts mid in @CustomerId.
            DataSet ds = new DAL.SMSLog(dbName).Query("select top 1 [Result], [SendTime] from [SMSLog] where [ManufacturersId] = @ManufacturersId and [CustomerId] = @CustomerId and [Received] = @Received and [Result] <> '' and [ActionCode] = @ActionCode order by [SendTime] desc",
                new SqlParameter("@ManufacturersId", Transform.TransGuid(mid)), new SqlParameter("@CustomerId", Transform.TransGuid(string.IsNullOrEmpty(cid) ? mid : cid)),
                new SqlParameter("@Received", phone ?? string.Empty), new SqlParameter("@ActionCode", "SMSToCustomerWeixinPhoneCheck"));
            // A missing row or an exact, case-sensitive mismatch gives 验证码有误; a null code is
            // compared as empty.
            if (ds.Tables[0].Rows.Count <= 0 || !(phoneCode ?? string.Empty).Equals(ds.Tables[0].Rows[0]["Result"].ToString()))
                return "验证码有误";
            // Falls back to 300 seconds when the setting is missing.
            double effectiveTime = Transform.TransDouble(ConfigHelper.GetConfig("utility", "SMSCode", "EffectiveTime"), 300); //验证码有效时间单位：秒
            // The test is strict: with 300 seconds, a code sent 300 seconds ago still passes and
            // one sent 301 seconds ago is expired.
            if (effectiveTime < (DateTime.Now - (DateTime)ds.Tables[0].Rows[0]["SendTime"]).TotalSeconds)
                return "验证码已过期，请重新获取";
            // null tells the caller the code was accepted.
            return null;
        }

        /// <summary>登陆后，微信绑定（userStr：认证后的微信用户信息；source：绑定类型）</summary>
        public string WeixAuthorizeBindAfterLogin(string mid, string cid, string userStr, string systemUserId, int userType, int source)
        {
            try
            {
                // The database comes from mid, while cid becomes the tenant of the binding; no
                // phone is recorded on this path.
                bool bound = Bind(new AccountBll().GetDbName(Transform.TransGuid(mid)), cid, userStr, Transform.TransGuid(systemUserId), userType, string.Empty, source);
                return JsonConvert.SerializeObject(new ReturnData { Result = bound, State = bound ? 1 : 0, Message = bound ? "绑定成功" : "绑定失败" });
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Any exception becomes a ReturnData failure from Fail, not the LoginFail shape
                // the login methods use.
                return Fail("绑定失败");
            }
        }
        /// <summary>
        /// Both of these need a WeChat code exchange, so they answer Fail.
        /// </summary>
        public string GetWeixAuthorizeUserInfo(string mid, string cid, string code) { return Fail(NoWeixin); }
        public string GetWeixAuthorizeInfo(string mid, string cid, string code, string disMemberId = "", string flagType = "") { return Fail(NoWeixin); }

        /// <summary>绑定该 openid（公众号/APP，类型 0）的账号登录</summary>
        public string GetLoginInfoByOpenId(string mid, string cid, string openid)
        {
            try
            {
                string dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
                // A missing database or an empty openid answers 未绑定微信 without running a query.
                if (string.IsNullOrEmpty(dbName) || string.IsNullOrEmpty(openid)) return LoginFail(NotBound);
                // Wraps the openid in a one-key user; with no unionid, the lookup relies on the
                // openid, and only type 0 bindings are searched.
                return SignIn(BoundAccount(dbName, cid, new Dictionary<string, object> { { "openid", openid } }, 0), string.Empty);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Any exception is reported as not bound.
                return LoginFail(NotBound);
            }
        }

        /// <summary>微信登陆：短信验证码通过后，把微信绑定到该手机号的客户并以其登录（type 1：小程序，-1：公众号/APP 类型 0）</summary>
        public string WeixinBindPhone(string mid, string cid, string phone, string phoneCode, string staffId, string userStr, int type, string source)
        {
            try
            {
                string dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
                // The user info is checked here before the SMS check, then parsed again inside
                // Bind.
                if (string.IsNullOrEmpty(dbName) || WeixinUser(userStr) == null) return LoginFail("参数有误");
                // The code is checked before anything is read or written, so a wrong or expired
                // code leaves the bindings untouched.
                string codeError = SMSCodeError(dbName, mid, cid, phone, phoneCode);
                if (codeError != null) return LoginFail(codeError);
                // Looks for a customer directly under cid (or under mid when cid is empty) whose
                // account name or contact phone is the phone. With several matches, top 1 without
                // an order picks any one of them.
                object customerId = new DAL.CustomerDataDal(dbName).GetSingle("select top 1 [Id] from [CustomerData] where [ManufacturersId] = @ManufacturersId and [ParentId] = @ParentId and ([CustomerName] = @Phone or [LinkmanPhone] = @Phone)",
                    new SqlParameter("@ManufacturersId", Transform.TransGuid(mid)), new SqlParameter("@ParentId", Transform.TransGuid(string.IsNullOrEmpty(cid) ? mid : cid)), new SqlParameter("@Phone", phone));
                if (customerId == null) return LoginFail("该手机号未注册");
                Guid id = Transform.TransGuid(customerId.ToString());
                // userType 2 sends the row through AuthorizedInfoBll. type -1 becomes binding type
                // 0, and 1 stays 1. Older bindings of this customer or this WeChat are replaced
                // before the login.
                if (!Bind(dbName, cid, userStr, id, 2, phone, type < 0 ? 0 : type)) return LoginFail("微信绑定失败");
                // The account is read again by id, and a missing account comes back as 未绑定微信.
                return SignIn(new AccountBll().GetAccountInfo(id), staffId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return LoginFail("微信绑定失败");
            }
        }

        /// <summary>检测手机号（其客户或绑定时的手机）是否已经绑定微信</summary>
        public string CheckWeixinBindPhone(string mid, string cid, string phone)
        {
            // Counts a binding whose stored Mobile is the phone, or whose customer under the
            // tenant has it as account name or contact phone; any binding type counts. The
            // database comes from mid, but cid fills @ManufacturersId.
            bool bound = new DAL.AuthorizedInfo(new AccountBll().GetDbName(Transform.TransGuid(mid))).Exists("select count(1) from [AuthorizedInfo] where [ManufacturersId] = @ManufacturersId and ([Mobile] = @Phone or [CustomerId] in (select [Id] from [CustomerData] where [ParentId] = @ManufacturersId and ([CustomerName] = @Phone or [LinkmanPhone] = @Phone)))",
                new SqlParameter("@ManufacturersId", Transform.TransGuid(cid)), new SqlParameter("@Phone", phone ?? string.Empty));
            return JsonConvert.SerializeObject(new ReturnData { Result = bound, State = bound ? 1 : 0, Message = bound ? "该手机号已绑定微信" : "该手机号未绑定微信" });
        }

        /// <summary>
        /// Binds by phone with type -1, that is binding type 0 (public account or APP).
        /// </summary>
        public string WeixinLogin(string mid, string cid, string phone, string phoneCode, string staffId, string userStr) { return WeixinBindPhone(mid, cid, phone, phoneCode, staffId, userStr, -1, "1"); }

        /// <summary>微信认证：以绑定该微信的账号登录（type 2：小程序，类型 1，与 WxSmallBindPhone 相同；其余：类型 0）</summary>
        public string WeixAuthorize(string mid, string cid, string userStr, int type)
        {
            try
            {
                string dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
                var user = WeixinUser(userStr);
                if (string.IsNullOrEmpty(dbName) || user == null) return LoginFail("参数有误");
                // type 2 looks up mini-program bindings (type 1); any other value, 1 included,
                // looks up type 0.
                return SignIn(BoundAccount(dbName, cid, user, type == 2 ? 1 : 0), string.Empty);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Any exception, including one while reading the user info, answers 未绑定微信.
                return LoginFail(NotBound);
            }
        }
    }
}
