/*
 * Exposes the ordering platform's account, login, customer-service and feature-permission
 * endpoints as ASMX web methods that write their answer straight into the HTTP response instead of
 * returning a value. Most methods are thin wrappers: they set UTF-8 on the response, pass their
 * parameters to an account service (the iAccount field, a new Account, or AccountBll), write the
 * returned text or a Newtonsoft serialization of the returned object, and end the response.
 * Feature flags are checked through AccountBll.NonStandardCheckPower with a numeric code for each
 * manufacturer. Login holds the one large flow: it authenticates, runs a chain of gate checks,
 * branches on the account Type to build a hand-written JSON reply with customer and account data,
 * and logs the attempt with password fields stripped. LoginAIO uses Login only to classify the
 * account and then hands the real login to Login01, sometimes with a suffixed account name.
 */
using LitJson;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Services;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using ThoughtWorks.QRCode.Codec;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Xml;
using System.Xml.Linq;
using System.Web.Script.Serialization;

namespace BraveRel.WebService
{
    /// <summary>
    /// WelleLixWebService 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class WelleLixWebService : System.Web.Services.WebService
    {

        /// <summary>
        /// 移动端供货端我的页
        /// </summary>
        [WebMethod(Description = @" <div> 
                <b>接口说明：移动端供货端我的页面访问的接口</b><br/>
                <b>mid:</b> 厂家id   <br />
                <b>systemId:</b> 当前登录的用户id   <br />
        </div>")]
        public void GetMyWorkplace(string mid, string systemId)
        {
            // Charset and ContentEncoding are set before Write so the reply, which may hold
            // Chinese text, is sent as UTF-8. Response.End then stops the request, so nothing is
            // appended after the written text and it forms the whole body. Every web method in
            // this class repeats this pattern.
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The account service builds the whole reply text from the manufacturer id and the
            // logged-in user id. This method does not parse or validate either value.
            Context.Response.Write(iAccount.GetMyWorkplace(mid, systemId));
            Context.Response.End();
        }

        /// <summary>
        /// 获取推广码扫码关联相关信息
        /// </summary>
        [WebMethod(Description = @" <div> 
                <b>接口说明：店铺推广码相关信息</b><br/>
                <b>mid:</b> 厂家id   <br />
                <b>systemId:</b> 当前登录的用户id   <br />
        </div>")]
        public void GetShopPromotion(string mid, string systemId)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The reply text comes unchanged from iAccount.GetShopPromotion. Neither mid nor
            // systemId is checked at this layer.
            Context.Response.Write(iAccount.GetShopPromotion(mid, systemId));
            Context.Response.End();
        }

        ///<summary>
        ///店铺推广码中修改扫码级别
        ///</summary>
        [WebMethod(Description = @" <div> 
                <b>接口说明：店铺推广码中修改扫码级别</b><br/>
                <b>mid:</b> 厂家id   <br />
                <b>systemId:</b> 当前登录的用户id   <br />
                <b>levelId:</b> 修改后的级别id   <br />
        </div>")]
        public void UpdateLevelWithShopPromotion(string mid, string systemId, string levelId)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // levelId is passed through as a string. Any conversion or checking of the new scan
            // level is left to iAccount.UpdateLevelWithShopPromotion.
            Context.Response.Write(iAccount.UpdateLevelWithShopPromotion(mid, systemId, levelId));
            Context.Response.End();
        }

        /// <summary>
        /// 获取免责协议内容
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取免责协议内容</b><br/>
                                        <b>mid:</b> 厂家id   <br />
        </div>")]
        public void GetAgreementContent(string mid)
        {
            // A one-key dictionary is used so the reply is always a JSON object with the single
            // key AgreementTxt, whichever branch below sets the text.
            Dictionary<string, object> dataList = new Dictionary<string, object>();

            string txt = string.Empty;
            AccountBll abll = new AccountBll();
            // The Guid from Transform.TransGuid is used both for the permission check and,
            // upper-cased, as the config key that names the agreement.
            Guid mainid = Transform.TransGuid(mid);

            // Permission code 910 gates the custom agreement. Without it, the reply carries the
            // fixed not-opened text and no file is read.
            if (abll.NonStandardCheckPower(mainid, 910))//判断是否开通自定义订货协议
            {
                //获取ManuAgreement/AgreementName/厂家id对应的值
                string name = ConfigHelper.GetConfig("ManuAgreement", "AgreementName", mainid.ToString().ToUpper());

                // The configured agreement name gets a .txt suffix and is read through
                // GetContentByTxt under the AgreementTxt section. For example, a configured name X
                // reads X.txt.
                txt = ConfigHelper.GetContentByTxt("AgreementTxt", name + ".txt");

                // An empty or null file content is replaced by a placeholder text, so the client
                // never receives an empty agreement string from this branch.
                if (string.IsNullOrEmpty(txt))
                {
                    txt = "无内容";
                }
            }
            else
            {
                txt = "未开通权限";
            }
            dataList.Add("AgreementTxt", txt);

            // Newtonsoft escapes quotes and line breaks in the agreement text, so arbitrary file
            // content stays valid JSON.
            string value = JsonConvert.SerializeObject(dataList);

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(value);
            Context.Response.End();
        }

        /// <summary>
        /// 是否开通LBS就近定位功能
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：是否开通LBS就近定位功能 true:开通 false:未开通</b><br/>
                                        <b>mid:</b> 厂家id   <br />
        </div>")]
        public void CheckOpenLBS(string mid)
        {
            // The LBS flag is simply the result of permission code 909 for this manufacturer.
            Guid mainid = Transform.TransGuid(mid);
            AccountBll abll = new AccountBll();
            bool flag = abll.NonStandardCheckPower(mainid, 909);//判断是否开通LBS就近定位功能

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Response.Write on a bool writes its ToString form, so the body is the text True or
            // False, capitalised, not lowercase JSON.
            Context.Response.Write(flag);
            Context.Response.End();
        }

        /// <summary>
        /// 是否开通直播
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：是否开通直播 true:开通 false:未开通</b><br/>
                                        <b>mid:</b> 厂家id   <br />
        </div>")]
        public void CheckOpenLiveBroadcast(string mid)
        {
            Guid mainid = Transform.TransGuid(mid);
            AccountBll abll = new AccountBll();
            // This follows the same pattern as CheckOpenLBS but uses feature code 1201. The body
            // is likewise True or False.
            bool flag = abll.NonStandardCheckPower(mainid, 1201);//判断是否开通直播

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(flag);
            Context.Response.End();
        }

        /// <summary>
        /// 获取地址
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：验证账号状态</b><br/>
        </div>")]
        public void GetAllRegionList()
        {
            // GetXmlRegion supplies the full region list, which is serialized with Newtonsoft. The
            // method takes no parameters, so every caller gets the same list.
            var result = JsonConvert.SerializeObject(GetXmlRegion.GetAllRegionList());
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(result);
            Context.Response.End();
        }

        /// <summary>
        /// 验证账号状态（注册验证账号，账号启用使用）
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：验证账号状态</b><br/>
        </div>")]
        public void CheckAccountState(string userName)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The state check for the user name is done entirely by iAccount.CheckAccountState.
            // Its reply text is written unchanged.
            Context.Response.Write(iAccount.CheckAccountState(userName));
            Context.Response.End();
        }

        /// <summary>
        /// 验证账号状态（注册验证账号，账号启用使用）
        /// </summary>
        [WebMethod(Description = @" <div> 
            <b>接口说明：验证账号状态</b><br/>
        </div>")]
        public void CheckAccountStateWxSmall(string mid, string systemId)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // This variant checks account state by manufacturer id and logged-in user id instead
            // of by user name. It forwards them to CheckAccountStateWxSmall.
            Context.Response.Write(iAccount.CheckAccountStateWxSmall(mid, systemId));
            Context.Response.End();
        }

        /// <summary>
        /// 验证账号变更状态（注册验证账号,账号启用,联系人账号，电话、邮件 ）
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：验证账号变更状态</b><br/>
        </div>")]
        public void CheckAccountUpdateState(string accountJson)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // accountJson is handed over as raw text. Parsing it and deciding which details
            // changed happens in iAccount.CheckAccountUpdateState.
            Context.Response.Write(iAccount.CheckAccountUpdateState(accountJson));
            Context.Response.End();
        }

        /// <summary>
        /// 点击客服图片跳转获取客服链接，并且兼容客服统计功能
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：生成客服跳转链接</b><br/>
        </div>")]
        public void CreateJumpCustomerServiceLink(int source, string username, string password)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // source is the integer platform code. It and the credentials are forwarded exactly as
            // given, and the returned link text is written without change.
            Context.Response.Write(iAccount.CreateJumpCustomerServiceLink(source, username, password));
            Context.Response.End();
        }

        /// <summary>
        /// 点击客服图片跳转获取当前人员聊天链接，并且兼容客服统计功能
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：生成客服跳转链接</b><br/>
        </div>")]
        public void CreateJumpUserChatLink(int source, string username, string password, string targetId, string productId)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // In addition to source and the credentials, targetId and productId are forwarded
            // unchanged to iAccount.CreateJumpUserChatLink.
            Context.Response.Write(iAccount.CreateJumpUserChatLink(source, username, password, targetId, productId));
            Context.Response.End();
        }

        /// <summary>
        /// 客服的未读的消息条数
        /// dbkey,affidataId,systemUserId
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：统计未读条数</b><br/>
        </div>")]
        public void GetKefuNotReadMsgCount(string dbkey, string affidataId, string systemUserId, bool isSupply)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // All four arguments, including the isSupply flag, pass through unchanged. The unread
            // count text is produced by iAccount.GetKefuNotReadMsgCount.
            Context.Response.Write(iAccount.GetKefuNotReadMsgCount(dbkey, affidataId, systemUserId, isSupply));
            Context.Response.End();
        }

        /// <summary>
        /// 点击客服图片跳转获取当前人员在店铺聊天
        /// 生成聊天跳转链接
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：生成客服跳转链接(指定店铺)</b><br/>
                                        <b>jsonParam:</b> <br/>
                                        {<br/>
                                            source:0,           --平台来源(0:PC订货端 1:会员商城 2:开放商城; 3:APP订货端; 4:小程序) <br/>
                                            username:'',        --账号 <br/>
                                            password:'',        --密码 <br/>
                                            shopId:'',          --店铺id <br/>
                                            shopType:0,         --店铺类型，0厂家，1经销商，2供应商 <br/>
                                        }
        </div>")]
        public void CreateJumpUserChatShopLink(string jsonParam)
        {
            // This method uses a new Account rather than the shared iAccount field. The whole
            // jsonParam, shaped as in the description, is parsed inside
            // CreateJumpUserChatShopLink.
            Account ac = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(ac.CreateJumpUserChatShopLink(jsonParam));
            Context.Response.End();
        }

        /// <summary>
        /// 点击客服图片跳转获取当前人员所有客服信息
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：在线客服数据</b><br/>
                                        <b>jsonParam:</b> <br/>
                                        {<br/>
                                            ManufacturersId:'',   --厂家Id <br/>
                                            CustomerId:'',        --客户Id <br/>
                                            PageIndex:1,          --分页页码 <br/>
                                            PageSize:10,          --分页大小 <br/>
                                        }
        </div>")]
        public void GetKefuShopList(string jsonParam)
        {
            Account ac = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Unlike the string-returning wrappers, GetCustomerServiceShopList returns an object,
            // so it is serialized here with Newtonsoft before writing. The paging values travel
            // inside jsonParam.
            Context.Response.Write(JsonConvert.SerializeObject(ac.GetCustomerServiceShopList(jsonParam)));
            Context.Response.End();
        }

        /// <summary>
        /// 获取客服电话
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取客服电话</b><br/>
                                        <b>jsonParam:</b> <br/>
                                        {<br/>
                                            ManufacturersId:'',   --厂家Id <br/>
                                            ProductId:123,        --商品Id <br/>
                                        }
        </div>")]
        public void GetKefuPhone(string jsonParam)
        {
            Account ac = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The phone lookup result is likewise an object, serialized to JSON at this point
            // rather than by the service.
            Context.Response.Write(JsonConvert.SerializeObject(ac.GetCustomerServicePhone(jsonParam)));
            Context.Response.End();
        }

        /// <summary>
        /// 微分销关闭时，对分销员处理
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：微分销关闭时，对分销员处理</b><br/>
        </div>")]
        public void DeleteDistribution(string mid, long Id, string customerId)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // Id is a long and customerId a string. Both go with mid to
            // iAccount.DeleteDistribution, which does all the distributor handling.
            Context.Response.Write(iAccount.DeleteDistribution(mid, Id, customerId));
            Context.Response.End();
        }

        /// <summary>
        /// 验证当前登录客户的上级所属id是否相等
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：验证当前登录客户的上级所属id</b><br/>
                                      
                                       
        </div>")]
        public void CheckCustomerAffid(string mid, string appAffid, string customerId, bool isAffCustomer)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The comparison of appAffid with the customer's parent id, including what
            // isAffCustomer changes, is done in iAccount.CheckCustomerAffid. Its reply is written
            // as is.
            Context.Response.Write(iAccount.CheckCustomerAffid(mid, appAffid, customerId, isAffCustomer));
            Context.Response.End();
        }

        /// <summary>
        /// Flags for the account described by accountJson are read through a fresh Account. The
        /// local variable named iAccount hides the class field of the same name inside this method.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：验证当前登录客户的上级所属id</b><br/>
        </div>")]
        public void GetAccountflag(string accountJson)
        {
            Account iAccount = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(iAccount.GetAccountflag(accountJson));
            Context.Response.End();
        }

        /// <summary>
        /// 登录入口确认
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：登录入口验证确认</b><br/>
                                      
                                       
        </div>")]
        public void LoginAuthentication(string account, string pwd, string logoEntrance)
        {
            // The credentials and logoEntrance are all checked by IAccount.LoginAuthentication.
            // This method only writes its reply text.
            IAccount iac = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(iac.LoginAuthentication(account, pwd, logoEntrance));
            Context.Response.End();
        }

        /// <summary>
        /// 获取按手机号码登录时，该手机号码所属的账号列表，点击账号后跳转到登录接口
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取按手机号码登录时，该手机号码所属的账号列表</b><br/>
                                      
                                       
        </div>")]
        public void Loginck(string userName, string passWord, string mid, bool islogoBefore, bool isStaff, string userId)
        {
            IAccount iac = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // islogoBefore, isStaff and userId go straight to GetLoginInAccountList alongside the
            // credentials and mid.
            Context.Response.Write(iac.GetLoginInAccountList(userName, passWord, mid, islogoBefore, isStaff, userId));
            Context.Response.End();
        }

        /// <summary>
        /// 名片小程序登录，获取账号绑定的店铺
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：名片小程序登录，获取账号绑定的店铺</b><br/>
        </div>")]
        public void LoginSmallCard(string userName, string passWord, string mid, bool islogoBefore, bool isStaff, string userId)
        {
            Account iac = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // GetLoginInAccountListForSmallCard is called on a new Account instance with the same
            // six parameters that Loginck forwards.
            Context.Response.Write(new Account().GetLoginInAccountListForSmallCard(userName, passWord, mid, islogoBefore, isStaff, userId));
            Context.Response.End();
        }

        /// <summary>
        /// 直接传id 获取加密id
        /// 加密
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取加密id</b><br/>  </div>")]
        public void GetParamDecrypt(string id)
        {
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            // The id is encrypted with MD5encryption.UrlParamEncrypt using the class key skey, and
            // the resulting text is the whole reply.
            Context.Response.Write(MD5encryption.UrlParamEncrypt(id, skey));
            Context.Response.End();
        }
           /// <summary>
        /// 经销商APP跳转到商城登录
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：经销商App跳转到商城登录</b><br/>
        </div>")]
        public void ManufacturersLogin( string mid,  string customerId)
        {
            IAccount iac = new Account();
            // customerId arrives encrypted. It is decrypted with a fixed key, parsed as a Guid and
            // used to load the stored account, whose account name and password then drive Login01
            // with isLogin true. A customerId that does not decrypt to a valid Guid makes
            // Guid.Parse throw.
            LoginData loginMode = new AccountBll().GetAccountInfo(Guid.Parse(MD5encryption.UrlParamDecryptStr(customerId, "KEY_HERE")));
            string strDictreturn = "{\"scuess\":\"false\",\"msg\":\"用户名或密码错误\"}";
            strDictreturn = iac.Login01(loginMode.Account, loginMode.Password, true);
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(strDictreturn);
            Context.Response.End();
        }
        /// <summary>
        /// Returns the customer record as JSON, or an empty body when no customer comes back from
        /// the service.
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：获取用户的客户信息</b><br/>
                                        <b>mid:</b> 厂家id   <br />
                                        <b>affidataId:</b> 所属id  <br />  
                                        <b>customerId: 客户id </b><br /> 
        </div>")]
        public void GetCustomerInfo(string mid, string affidataId, string customerId)
        {
            IAccount iac = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Model.CustomerData cus = iac.GetCustomerInfo(mid, affidataId, customerId);
            // A null customer gives an empty string, so callers have to treat an empty body as not
            // found rather than parse it as JSON.
            string strDictreturn = cus == null ? string.Empty : Newtonsoft.Json.JsonConvert.SerializeObject(cus);
            Context.Response.Write(strDictreturn);
            Context.Response.End();
        }

        /// <summary>
        /// 返回小程序审核使用的本文字眼
        /// </summary>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：返回小程序审核使用的本文字眼</b><br/>
                                        <b>appId:</b> 小程序APPId   <br />
        </div>")]
        public void GetShowText(string appId)
        {
            // The setting for this app is read from the ShowText section. Only the exact string 1
            // makes the reply True; any other value gives False.
            var flag = ConfigHelper.GetConfig("ShowText", "settings", appId);
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(flag=="1");
            Context.Response.End();
        }

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="passWord">密码</param>
        /// <param name="isLogin">是否登录过</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：用户登录</b><br/>
                                        <b>userName:</b> 用户名   <br />
                                        <b>passWord:</b> 密码  <br />  
                                        <b>isLogin: 是否登录过 True Or false</b>
        </div>")]
        public void Login(string userName, string passWord, bool isLogin)
        {
            // Every reply built in this method uses the key scuess with the string true or false,
            // so that spelling is part of the reply format that clients read.
            string result = string.Empty;
            IAccount iac = new Account();
            Account ac = new Account();
            Model.CustomerData cus = null;
            // iac.Login resolves the credentials to a LoginData or null, and everything below
            // branches on that result. The three gate checks just below are called even when it is
            // null.
            LoginData loginInfo = iac.Login(userName, passWord, isLogin);
            //是否禁用账号
            bool isUseAccount = false;
            //体验库不允许登录
            ReturnData isTestImg = ac.IsPublicTestingDB(loginInfo);
            //账号过期不允许登录
            ReturnData isPass = ac.ContractExpiresCheck(loginInfo);
            //AIWood官方账号不允许登录
            ReturnData isSolbeLiaLogin = ac.SolbeLiaLoginCheck(loginInfo);
            // Gate order matters. The official-account check wins over the test-database check,
            // which wins over contract expiry, so a login failing several gates gets only the
            // first message. All three gates are skipped when loginInfo is null.
            if (loginInfo != null && !isSolbeLiaLogin.Result)
            {
                result = "{\"scuess\":\"false\",\"msg\":\"" + isSolbeLiaLogin.Message + "\"}";
            }
            else if (loginInfo != null && !isTestImg.Result)
            {
                result = "{\"scuess\":\"false\",\"msg\":\"" + isTestImg.Message + "\"}";
            }
            else if (loginInfo != null && !isPass.Result)
            {
                result = "{\"scuess\":\"false\",\"msg\":\"" + isPass.Message + "\"}";
            }
            else if (loginInfo != null && (loginInfo.Type == 2 || loginInfo.Type == 4))
            {
                #region 经销/供应账号登录 2.4
                //是否为后台账号
                bool isHtAccount = ac.isAccbll(loginInfo);
                // isAppProductShowMulti is inserted unquoted into the success reply, so the text
                // from GetAllowProductListSet has to be a valid JSON value on its own.
                string isAppProductShowMulti = (new SystemService())
                    .GetAllowProductListSet(loginInfo.DBName, loginInfo.ParentId.ToString());

                // Non-backend dealer and supplier accounts load their customer record through the
                // LoginData. Backend accounts load it by id only, in the else branch.
                if (!isHtAccount)//非后台账号
                {
                    cus = iac.GetCustomerInfo(loginInfo.DBName, loginInfo.Id, loginInfo);

                    if (cus != null)
                    {
                        cus.IsManuAccount = false;
                        // Isvalid true and IsMulite true are both treated as a disabled account.
                        // They set isUseAccount so the success branch is skipped, though the
                        // distribution rule below can still replace the message.
                        if (cus.Isvalid == true)
                        {
                            isUseAccount = true;
                            result = "{\"scuess\":\"false\",\"msg\":\"账号被禁用，无法登录，请联系厂家\"}";
                        }
                        if (cus.IsMulite == true)
                        {
                            isUseAccount = true;
                            result = "{\"scuess\":\"false\",\"msg\":\"账号被禁用，无法登录，请联系厂家\"}";
                        }
                        //是否允许分销账号登陆   
                        if (ConfigHelper.IsBanDisAccountLogin() && cus.DisUserType == 2)
                        {
                            // When the config bans distribution accounts, DisUserType 2 overrides
                            // any earlier disabled message. For example, an Isvalid account that
                            // is also DisUserType 2 gets the mini-program message instead.
                            result = "{\"scuess\":\"false\",\"msg\":\"分销账号，请使用小程序登陆\"}";
                        }
                        else if (cus.IsBan == true)
                        {
                            // IsBan is only reached when the distribution rule did not fire. The
                            // success branch runs only when none of the four conditions set
                            // isUseAccount or returned early.
                            isUseAccount = true;
                            result = "{\"scuess\":\"false\",\"msg\":\"账号被禁用，无法登录，请联系厂家\"}";
                        }
                        else if (!isUseAccount)
                        {
                            // The manufacturer's company record supplies the app logo and company
                            // id shown after login. A missing company leaves both empty instead of
                            // failing the login.
                            Model.CompanyData comdata = new BraveRel.BLL.CompanyData(loginInfo.DBName).GetModel(string.Format("manufacturersId='{0}'", loginInfo.ManufacturersId));
                            cus.CompanyLogoImgName = comdata != null ? comdata.AppLogoImg : string.Empty;
                            cus.CompanyId = comdata != null ? comdata.IdStr : string.Empty;
                            string customerJson = JsonConvert.SerializeObject(cus);
                            string accountJson = JsonConvert.SerializeObject(loginInfo);
                            // The success reply embeds the serialized customer and account objects
                            // as nested JSON, and adds dbName, ManufacturersId and userName as
                            // quoted strings.
                            result = "{\"scuess\":\"true\",\"msg\":\"登录成功!\",\"dbName\":\"" + loginInfo.DBName + "\",\"ManufacturersId\":\"" + loginInfo.ManufacturersId + "\",\"userName\":\"" + loginInfo.Account + "\",\"isAppProductShowMulti\":" + isAppProductShowMulti + ",\"customerInfo\":" + customerJson + ",\"accountInfo\":" + accountJson + "      }";
                            // Recording the visit is best effort. An exception goes to
                            // ExceptionHandler, and the success reply already in result is still
                            // sent.
                            try
                            {
                                (new BraveRel.BLL.VisitorLoginRecordBll(loginInfo.DBName)).AddVisitLoginRecord(loginInfo.ParentId, loginInfo.Id, loginInfo.Account, BraveRel.Model.Enum.LoginSource.App);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandler.HandleException(ex);
                            }
                        }
                    }
                    else
                        result = "{\"scuess\":\"false\",\"msg\":\"用户名或密码错误\"}";

                }
                else//后台账号
                {
                    // Backend accounts pass null for the LoginData argument, and they skip the
                    // Isvalid and IsMulite checks that non-backend accounts go through.
                    cus = iac.GetCustomerInfo(loginInfo.DBName, loginInfo.Id, null);

                    // cus is null-checked before the distribution rule. A null record or IsBan
                    // true ends in the generic wrong-credentials message.
                    if (ConfigHelper.IsBanDisAccountLogin() && cus != null && cus.DisUserType == 2)
                    {
                        result = "{\"scuess\":\"false\",\"msg\":\"分销账号，请使用小程序登陆\"}";
                    }
                    else if (cus != null && cus.IsBan != true)
                    {
                        Model.CompanyData comdata = new BraveRel.BLL.CompanyData(loginInfo.DBName).GetModel(string.Format("manufacturersId='{0}'", loginInfo.ManufacturersId));
                        cus.CompanyLogoImgName = comdata != null ? comdata.AppLogoImg : string.Empty;
                        cus.CompanyId = comdata != null ? comdata.IdStr : string.Empty;
                        string customerJson = JsonConvert.SerializeObject(cus);
                        string accountJson = JsonConvert.SerializeObject(loginInfo);
                        result = "{\"scuess\":\"true\",\"msg\":\"登录成功!\",\"dbName\":\"" + loginInfo.DBName + "\",\"ManufacturersId\":\"" + loginInfo.ManufacturersId + "\",\"userName\":\"" + loginInfo.Account + "\",\"isAppProductShowMulti\":" + isAppProductShowMulti + ",\"customerInfo\":" + customerJson + ",\"accountInfo\":" + accountJson + " }";
                        try
                        {
                            (new BraveRel.BLL.VisitorLoginRecordBll(loginInfo.DBName)).AddVisitLoginRecord(loginInfo.ParentId, loginInfo.Id, loginInfo.Account, BraveRel.Model.Enum.LoginSource.App);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.HandleException(ex);
                        }
                    }
                    else
                        result = "{\"scuess\":\"false\",\"msg\":\"用户名或密码错误\"}";
                }
                #endregion
            }
            else if (loginInfo != null && (loginInfo.Type == 1 || loginInfo.Type == 3))
            {
                #region 厂家/员工账号登录 1.3
                // For manufacturer and staff accounts, no stored customer record drives the login;
                // cus is built from company data instead. A banned account gets the
                // contact-administrator message.
                if (loginInfo.IsBan != true)
                {
                    BraveRel.BLL.CompanyData cbll = new BraveRel.BLL.CompanyData(loginInfo.DBName);
                    // An empty ParentId is replaced by ManufacturersId. That way the company
                    // lookups, the product-list setting and the serialized account all use the
                    // manufacturer as parent, so a top-level account with ParentId Guid.Empty
                    // takes its ManufacturersId as parent.
                    if (loginInfo.ParentId == Guid.Empty)
                    {
                        loginInfo.ParentId = loginInfo.ManufacturersId;
                    }

                    Model.CompanyData comDatafoParent = cbll.GetModel(string.Format("manufacturersId='{0}'", loginInfo.ParentId));
                    cus = new Model.CustomerData();
                    cus.ManufacturersId = loginInfo.ManufacturersId;
                    cus.ParentId = loginInfo.ParentId;
                    cus.CompanyId = comDatafoParent == null ? Guid.Empty.ToString() : comDatafoParent.Id.ToString();
                    // The manufacturer's own company record sets the logo and the final CompanyId,
                    // replacing the value just taken from the parent's record.
                    Model.CompanyData companyLogoInfo = cbll.GetModel(string.Format("manufacturersId='{0}'", loginInfo.ManufacturersId));
                    cus.CompanyLogoImgName = companyLogoInfo != null ? companyLogoInfo.AppLogoImg : string.Empty;
                    cus.CompanyId = companyLogoInfo == null ? Guid.Empty.ToString() : companyLogoInfo.IdStr;
                    cus.CustomerName = (comDatafoParent != null) ? comDatafoParent.Name : "";
                    // A customer record found for ParentId makes the account a non-manufacturer
                    // one, with company names taken from that customer's records. When none is
                    // found, IsManuAccount is set true and the parent company supplies the name
                    // and phone.
                    Model.CustomerData customerDataExist = (new BraveRel.BLL.CustomerData(loginInfo.DBName)).GetModel(loginInfo.ParentId);
                    if (customerDataExist != null)
                    {
                        /*用于经销/供应APP跳入微商城，如果没有商品，直接登录标识，显示当前已登录 */
                        Model.CompanyData companyData = cbll.GetModel(string.Format("manufacturersId='{0}'", customerDataExist.Id));
                        // For staff, the company is looked up by ParentId instead of by the
                        // customer record's id.
                        if (loginInfo.Type == 3)//员工登录相应经销商的信息
                            companyData = cbll.GetModel(string.Format("manufacturersId='{0}'", loginInfo.ParentId));
                        cus.ComPanyName = companyData != null ? companyData.Name : "";
                        cus.ServerPhone = companyData != null ? companyData.ServerPhone : "";
                        cus.IsManuAccount = false;
                        Model.CompanyData companyDataPaerent = cbll.GetModel(string.Format("manufacturersId='{0}'", customerDataExist.ParentId));
                        cus.ServiceComPanyName = companyDataPaerent != null ? companyDataPaerent.Name : "";
                    }
                    else
                    {
                        Model.CompanyData companyData = cbll.GetModel(string.Format("manufacturersId='{0}'", loginInfo.Id));
                        cus.ComPanyName = comDatafoParent != null ? comDatafoParent.Name : "";
                        cus.ServerPhone = comDatafoParent != null ? comDatafoParent.ServerPhone : "";
                        cus.ServiceComPanyName = companyData != null ? companyData.Name : "";//厂家对应的供应商名称
                        cus.IsManuAccount = true;
                        if (loginInfo.Type == 3)//员工原账号被删除，新建的员工账号关联到当前登录的员工关联的老账号
                        {
                            // A staff account with no customer record looks for a released,
                            // unbanned customer under the same parent whose StaffAccount is this
                            // login id. If one is found, its account name and password are copied
                            // into the LoginData as the relative account, with RelativeType 1.
                            BraveRel.BLL.CustomerData cus_bll = new BraveRel.BLL.CustomerData(loginInfo.DBName);
                            Model.CustomerData cus_upstaff = cus_bll.GetModel(string.Format("ParentId='{0}' AND StaffAccount='{1}' AND Release=1 AND IsBan=0", loginInfo.ParentId, loginInfo.Id));
                            if (cus_upstaff != null)
                            {
                                loginInfo.RelativeType = 1;
                                loginInfo.RelativeAccount = cus_upstaff.Account;
                                loginInfo.RelativePassword = cus_upstaff.Password;
                            }
                        }
                    }
                    string isAppProductShowMulti = (new SystemService()).GetAllowProductListSet(loginInfo.DBName, loginInfo.ParentId.ToString());
                    string customerJson = JsonConvert.SerializeObject(cus);
                    string accountJson = JsonConvert.SerializeObject(loginInfo);

                    //获取登录账号权限菜单
                    string MemuPowner = ac.GetMemuPowner(loginInfo.DBName, loginInfo.Id.ToString());
                    // Manufacturer and staff replies also add MenuPowerInfo, inserted unquoted
                    // like isAppProductShowMulti, so GetMemuPowner has to return JSON text.
                    result = "{\"scuess\":\"true\",\"msg\":\"登录成功!\",\"dbName\":\"" + loginInfo.DBName + "\",\"ManufacturersId\":\"" + loginInfo.ManufacturersId + "\",\"userName\":\"" + loginInfo.Account + "\",\"isAppProductShowMulti\":" + isAppProductShowMulti + ",\"customerInfo\":" + customerJson + ",\"accountInfo\":" + accountJson + ",\"MenuPowerInfo\":" + MemuPowner + "      }";
                }
                else
                {
                    isUseAccount = true;
                    result = "{\"scuess\":\"false\",\"msg\":\"账号被禁用，无法登录，请联系管理员\"}";
                }
                #endregion
            }
            else
            {
                // This branch runs when iac.Login returned null, and also for a non-null login
                // whose Type is outside 1 to 4. accountCk then decides the reply: an unknown user
                // name adds ecode 10001, while a known name gets the same message without ecode.
                List<LoginData> ladl = new AccountBll().accountCk(userName);
                if (ladl == null || ladl.Count == 0)
                {
                    result = "{\"scuess\":\"false\",\"msg\":\"用户名或密码错误\",\"ecode\":\"10001\"}";
                }
                else
                {
                    result = "{\"scuess\":\"false\",\"msg\":\"用户名或密码错误\"}";
                }
            }
            // Logging runs for every outcome. With loginInfo null, the serialized text is the
            // literal null.
            string accountLog = JsonConvert.SerializeObject(loginInfo);
            if (loginInfo != null)
            {
                // Password and RelativePassword are removed from a JObject copy before logging, so
                // the log line does not hold those two fields while the LoginData object itself is
                // untouched.
                Newtonsoft.Json.Linq.JObject accountLogJson = Newtonsoft.Json.Linq.JObject.FromObject(loginInfo);
                accountLogJson.Remove("Password");
                accountLogJson.Remove("RelativePassword");
                accountLog = accountLogJson.ToString(Newtonsoft.Json.Formatting.None);
            }
            // The log target is the account's database name when the login resolved, otherwise the
            // user name as typed.
            LogHelper.WriteLoginLog("账号:" + userName + "—登录时间：" + DateTime.Now.ToString() + "—账号信息" + accountLog, loginInfo != null ? loginInfo.DBName : userName, "Login");
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(result);
            Context.Response.End();
        }


        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="passWord">密码</param>
        /// <param name="isLogin">是否登录过</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：用户登录(更新时间2018/05/07)</b><br/>
                                        <b>userName:</b> 用户名   <br />
                                        <b>passWord:</b> 密码  <br />  
                                        <b>isLogin: 是否登录过 True Or false</b>
        </div>")]
        public void Login01(string userName, string passWord, bool isLogin)
        {
            // Login01 returns the full reply text, which is written unchanged. LoginAIO and
            // ManufacturersLogin also rely on this same service method.
            IAccount iac = new Account();
            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(iac.Login01(userName, passWord, isLogin));
            Context.Response.End();
        }

        /// <summary>
        /// 用户登录 一体机
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="passWord">密码</param>
        /// <param name="isLogin">是否登录过</param>
        /// <param name="mCode">机器码</param>
        [WebMethod(Description = @" <div> 
                                        <b>接口说明：用户登录(一体机)</b><br/>
                                        <b>userName:</b> 用户名   <br />
                                        <b>passWord:</b> 密码  <br />  
                                        <b>isLogin: 是否登录过 True Or false <br />
                                        <b>mCode:</b> 机器码（暂未使用）  <br /> 
        </div>")]
        public void LoginAIO(string userName, string passWord, bool isLogin, string mCode)
        {
            string result = string.Empty;
            IAccount iac = new Account();
            // Login is called only to classify the account. The reply always comes from Login01 or
            // from a fixed failure message, never from this LoginData.
            LoginData loginInfo = iac.Login(userName, passWord, isLogin);

            if (loginInfo == null)
            {
                result = "{\"scuess\":\"false\",\"msg\":\"用户名或密码错误\"}";
            }
            else if (loginInfo.Type == 2 || loginInfo.Type == 4)
            {
                // Multi-level dealer or supplier accounts log in through a shared counterpart. The
                // stored account name gets the -Share suffix (abc becomes abc-Share), while the
                // typed password is reused.
                if (loginInfo.IsMultiLevel == true)
                {
                    string userNameOption = "";

                    //经销商供应商普通账号都添加-share标示
                    userNameOption = loginInfo.Account + "-Share";

                    result = iac.Login01(userNameOption, passWord, isLogin);
                }
                else
                {
                    // Single-level dealer or supplier accounts log in through Login01 with the
                    // name exactly as typed.
                    result = iac.Login01(userName, passWord, isLogin);
                }
            }
            else if (loginInfo.Type == 3)
            {
                //员工账号 拼接一下
                string userNameOption = loginInfo.Account + "-Staff";
                // Staff accounts log in as the stored name plus -Staff, for example abc-Staff, but
                // only if GetAccountInfo2 finds that linked account. Otherwise the client is told
                // to create it first.
                var instance = new AccountBll();

                //判断是否有关联的平台账号
                if (instance.GetAccountInfo2(userNameOption) != null)
                {
                    result = iac.Login01(userNameOption, passWord, isLogin);
                }
                else
                {
                    result = "{\"scuess\":\"false\",\"msg\":\"员工账号请先创建关联账号\"}";
                }

            }
            else
            {
                // Manufacturer accounts and any other Type go straight to Login01 with the typed
                // name.
                result = iac.Login01(userName, passWord, isLogin);
            }

            Context.Response.Charset = "utf-8";
            Context.Response.ContentEncoding = System.Text.Encoding.GetEncoding("utf-8");
            Context.Response.Write(result);
            Context.Response.End();
        }
    }
}
