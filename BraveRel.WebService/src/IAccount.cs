/*
 * Declares a WCF service contract whose operations are served over HTTP through WebInvoke
 * attributes, each binding its parameters from variables in a UriTemplate. Most templates put
 * name=value pairs in the path after the operation name rather than after a question mark, so the
 * whole string is matched as a template and each value must be URL-escaped by callers. The
 * operations cover account state and login, workplace and promotion data, chat links, unread
 * counts, attachments, logos and permission checks. Members without OperationContract are not part
 * of the contract and are reachable only through an implementing class.
 */
using System;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.BLL;
using BraveRel.Model.Enum;
using System.Web;
using System.Web.Caching;
using LitJson;
using System.Web.Services.Protocols;
using Data = System.Data;
using System.Data.SqlClient;
using System.Web.SessionState;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace BraveRel.WebService
{
    /// <summary>
    /// An empty Namespace keeps the contract out of the default tempuri namespace that WCF would
    /// otherwise assign.
    /// </summary>
    [ServiceContract(Namespace = "")]
    public interface IAccount
    {
        /// <summary>
        /// With JSON and the Wrapped body style, the string result is wrapped in an object whose
        /// member is named after the operation, e.g. GetMyWorkplaceResult.
        /// </summary>
        [WebInvoke(Method = "GET", UriTemplate = "GetMyWorkplace/mid={mid}&systemId={systemId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        [OperationContract]
        string GetMyWorkplace(string mid, string systemId);

        [WebInvoke(Method = "GET", UriTemplate = "GetShopPromotion/mid={mid}&systemId={systemId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        [OperationContract]
        string GetShopPromotion(string mid, string systemId);
        /// <summary>
        /// levelId arrives as template text; the contract does no conversion of it.
        /// </summary>
        [WebInvoke(Method = "GET", UriTemplate = "UpdateLevelWithShopPromotion/mid={mid}&systemId={systemId}&levelId={levelId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        [OperationContract]
        string UpdateLevelWithShopPromotion(string mid, string systemId,string levelId);

        //验证账户状态
        [WebInvoke(Method = "GET", UriTemplate = "CheckAccountState/userName={userName}")]
        [OperationContract]
        string CheckAccountState(string userName);

        /// <summary>
        /// No format or body style is set, so both fall back to the defaults of the web HTTP
        /// behavior.
        /// </summary>
        [WebInvoke(Method = "GET", UriTemplate = "CheckAccountStateWxSmall/mid={mid}&systemId={systemId}")]
        [OperationContract]
        string CheckAccountStateWxSmall(string mid, string systemId);
        //H5验证账户状态
        [WebInvoke(Method = "POST", UriTemplate = "CheckAccountUpdateState/accountJson={accountJson}")]
        [OperationContract]
        string CheckAccountUpdateState(string accountJson);

        /// <summary>
        /// Every variable in the template is required, so a request missing any of source, username
        /// or password does not match this operation.
        /// </summary>
        [WebInvoke(Method = "GET", UriTemplate = "CreateJumpCustomerServiceLink/source={source}&username={username}&password={password}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        [OperationContract]
        string CreateJumpCustomerServiceLink(int source, string username, string password);

        /// <summary>
        /// targetId and productId extend the previous link template; all five values must be
        /// present for the URI to match.
        /// </summary>
        [WebInvoke(Method = "GET", UriTemplate = "CreateJumpUserChatLink/source={source}&username={username}&password={password}&targetId={targetId}&productId={productId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        [OperationContract]
        string CreateJumpUserChatLink(int source, string username, string password, string targetId, string productId);
        /// <summary>
        /// isSupply is bound from template text to a bool, the only non-string parameter of this
        /// operation.
        /// </summary>
        [WebInvoke(Method = "GET", UriTemplate = "GetKefuNotReadMsgCount/dbkey={dbkey}&affidataId={affidataId}&systemUserId={systemUserId}&isSupply={isSupply}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        [OperationContract]
        string GetKefuNotReadMsgCount(string dbkey, string affidataId, string systemUserId,bool isSupply);

        /// <summary>
        /// Id binds to a long while mid and customerId stay strings.
        /// </summary>
        [WebInvoke(Method = "GET", UriTemplate = "DeleteDistribution/mid={mid}&Id={Id}&customerId={customerId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        [OperationContract]
        string DeleteDistribution(string mid, long Id, string customerId);
        
        /// <summary>
        /// Returns a bool rather than a JSON string, so the serializer writes the bare value inside
        /// the wrapper object.
        /// </summary>
        [WebInvoke(Method = "GET", UriTemplate = "CheckCustomerAffid/mid={mid}&appAffid={appAffid}&customerId={customerId}&isAffCustomer={isAffCustomer}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        [OperationContract]
        bool CheckCustomerAffid(string mid, string appAffid, string customerId, bool isAffCustomer);

        //获取公司Logo
        [WebInvoke(Method = "GET", UriTemplate = "GetComPanyLogoUrl/mid={mid}&type={type}")]
        [OperationContract]
        string GetComPanyLogoUrl(string mid, string type);

        /// <summary>
        /// JSON response with Wrapped style but no RequestFormat; request format matters only for
        /// body parameters, and this GET binds everything from the URI.
        /// </summary>
        [WebInvoke(Method = "GET",
          UriTemplate = "GetLoginInAccountList/accountOrPhone={accountOrPhone}&pwd={pwd}&mid={mid}&islogoBefore={islogoBefore}&isStaff={isStaff}&userId={userId}",
        ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        [OperationContract]
        string GetLoginInAccountList(string accountOrPhone, string pwd, string mid, bool islogoBefore, bool isStaff, string userId);

        //获取关联账户列表
        [WebInvoke(Method = "GET",
           UriTemplate = "LoginAuthentication/account={account}&pwd={pwd}&logoEntrance={logoEntrance}",
         ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        [OperationContract]
        string LoginAuthentication(string account, string pwd, string logoEntrance);
               
        //HTML5网站登录
        [WebInvoke(Method = "POST", UriTemplate = "Login/userName={userName}&&pwd={pwd}&&isLogin={isLogin}")]
        [OperationContract]
        LoginData Login(string userName, string pwd, bool isLogin);

        //移动端登录
        [WebInvoke(Method = "GET", UriTemplate = "Login01/userName={userName}&&pwd={pwd}&&isLogin={isLogin}")]
        [OperationContract]
        string Login01(string userName, string pwd, bool isLogin);

        //移动端员工账户登录
        [WebInvoke(Method = "POST", UriTemplate = "Login02/userName={userName}&&passWord={passWord}&&isLogin={isLogin}&&staffId={staffId}", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        [OperationContract]
        string Login02(string userName,string passWord,bool isLogin,string staffId);

        //获取客户账号信息
        BraveRel.Model.CustomerData GetCustomerInfo(string dbkey, Guid customerId, LoginData model);

        /// <summary>
        /// This overload and the three-argument one above have no OperationContract or WebInvoke,
        /// so neither is reachable over HTTP; only the string-argument GetCustomerInfo below is an
        /// operation, keeping operation names unique within the contract.
        /// </summary>
        BraveRel.Model.CustomerData GetCustomerInfo(string dbkey, Guid customerId, LoginData model,bool isStaff);

        //移动端账户查询
        [WebInvoke(Method = "GET", UriTemplate = "GetCustomerInfo/mid={mid}&affidataId={affidataId}&customerId={customerId}")]
        [OperationContract]
        BraveRel.Model.CustomerData GetCustomerInfo(string mid, string affidataId, string customerId);

        //获取安卓客户端最新版本信息
        [WebInvoke(Method = "GET", UriTemplate = "GetNewVersion", BodyStyle = WebMessageBodyStyle.WrappedResponse)]
        [OperationContract]
        string GetNewVersion();

        //获取商品附件列表
        [WebInvoke(Method = "GET", UriTemplate = "GetAttachList/dbkey={dbkey}&itemId={itemId}&category={category}&mid={ManufacturersId}&flag={flag}&isaffId={isaffId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        [OperationContract]
        string GetAttachList(string dbkey, string itemId, string category, string ManufacturersId, string flag, bool isaffId);

        //获取分享附件列表
        [WebInvoke(Method = "GET", UriTemplate = "GetShareAttachList/mid={mid}&itemId={itemId}&category={category}&jxsId={jxsId}&flag={flag}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        [OperationContract]
        string GetShareAttachList(string mid, string itemId, string category, string jxsId, string flag);

        //删除附件
        [WebInvoke(Method = "GET", UriTemplate = "Deletefile/dbkey={dbkey}&Id={Id}&ManufacturersId={ManufacturersId}", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        [OperationContract]
        bool Deletefile(string dbkey, string Id, string ManufacturersId);

        /// <summary>
        /// POST with every value in the URI, so no request body is bound; powerNo binds to a long.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "ManufacturerCheckPower/cid={cid}&powerNo={powerNo}")]
        [OperationContract]
        bool ManufacturerCheckPower(string cid, long powerNo);
        /// <summary>
        /// Returns a string with default formats; level binds to an int from the template.
        /// </summary>
        [WebInvoke(Method = "GET", UriTemplate = "IsLevelAccount/dbkey={dbkey}&phone={phone}&level={level}")]
        [OperationContract]
        string IsLevelAccount(string dbkey, string phone, int level);
    }
}
