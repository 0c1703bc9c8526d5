// Stands in for the part's payment and WeChat sign-in service (PayService: WeChat/Alipay pay, WeChat OAuth, mini-program
// calls). Its source is not in the project; written from its callers (WelleLixWebService*.cs, SystemService, SmallService,
// ProductService.11). It talks to no WeChat/Alipay server: sign-in and pay calls answer "not available", every pay
// query answers unpaid. GetNumber, the QR-code images and the local WeChat-binding check/removal do their real work.
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using Newtonsoft.Json;

namespace BraveRel.WebService
{
    public class PayService
    {
        private const string NoWeixin = "未接入微信服务";
        private const string NoAlipay = "未接入支付宝服务";
        private const string NotPaid = "未支付";
        private static readonly Random random = new Random();

        private static string Fail(string message)
        {
            return JsonConvert.SerializeObject(new ReturnData { Result = false, State = 0, Message = message });
        }

        /// <summary>获取编码：前缀 + 时间 + 3位随机数（商品BM 等）</summary>
        public string GetNumber(string NumberCode)
        {
            int n;
            lock (random) n = random.Next(0, 1000);
            return (NumberCode ?? string.Empty) + DateTime.Now.ToString("yyyyMMddHHmmss") + n.ToString("000");
        }

        /// <summary>公众号信息：本部署未接入微信公众号（与 SystemService.GetWeixAppLogo 未开启时同样的结构）</summary>
        public string GetWeixPublicNum(string mid, string cid)
        {
            Dictionary<string, object> dicModel = new Dictionary<string, object>();
            dicModel.Add("AllowFollowWxPubNum", "");
            dicModel.Add("AllowWeixLogin", false);
            dicModel.Add("WeixPublicNum", "");
            return JsonConvert.SerializeObject(dicModel);
        }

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
                return ms.ToArray();
            }
        }

        public byte[] GetOrderWXQRCode(string url) { return QRCodePng(url); }
        public byte[] GetOrderAlipayF2FQRCode(string url) { return QRCodePng(url); }

        // ---- pay queries: unpaid ----
        public string IsProceedsStateSure(string mid, string orderId, string outTradeNo) { return Fail(NotPaid); }
        public string GetH5PayResult(string mid, string out_trade_no) { return Fail(NotPaid); }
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
            bool bound = new DAL.AuthorizedInfo(dbkey).Exists("select count(1) from [AuthorizedInfo]" + BindWhere, BindParameters(quarazoDataId, systemUserId, source));
            return JsonConvert.SerializeObject(new ReturnData { Result = bound, State = bound ? 1 : 0, Message = bound ? "已绑定微信" : "未绑定微信" });
        }

        /// <summary>解除微信绑定</summary>
        public string UnBindWeixin(string dbkey, string quarazoDataId, string systemUserId, int userType = 0, int source = 0)
        {
            int rows = new DAL.AuthorizedInfo(dbkey).ExecuteSql("delete from [AuthorizedInfo]" + BindWhere, BindParameters(quarazoDataId, systemUserId, source));
            return JsonConvert.SerializeObject(new ReturnData { Result = rows > 0, State = rows > 0 ? 1 : 0, Message = rows > 0 ? "解绑成功" : "未绑定微信" });
        }
        public string WeixAuthorizeAfterLogin(string mid, string cid, string code, string systemUserId, int userType, int source) { return Fail(NoWeixin); }
        public string WeixAuthorizeBindAfterLogin(string mid, string cid, string userStr, string systemUserId, int userType, int source) { return Fail(NoWeixin); }
        public string GetWeixAuthorizeUserInfo(string mid, string cid, string code) { return Fail(NoWeixin); }
        public string GetWeixAuthorizeInfo(string mid, string cid, string code, string disMemberId = "", string flagType = "") { return Fail(NoWeixin); }
        public string GetLoginInfoByOpenId(string mid, string cid, string openid) { return Fail(NoWeixin); }
        public string WeixinBindPhone(string mid, string cid, string phone, string phoneCode, string staffId, string userStr, int type, string source) { return Fail(NoWeixin); }
        public string CheckWeixinBindPhone(string mid, string cid, string phone) { return Fail(NoWeixin); }
        public string WeixinLogin(string mid, string cid, string phone, string phoneCode, string staffId, string userStr) { return Fail(NoWeixin); }
        public string WeixAuthorize(string mid, string cid, string userStr, int type) { return Fail(NoWeixin); }
    }
}
