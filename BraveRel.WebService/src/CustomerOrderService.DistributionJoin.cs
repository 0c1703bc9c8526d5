/*
 * Handles a WeChat-based distribution-member join flow and several related lookups for a
 * multi-tenant order service. Each service method resolves a tenant database name from a
 * manufacturer id (AddDistributionRecord takes it directly), builds BLL objects on that database
 * and queries them with hand-built SQL where-strings, many of whose values are escaped by
 * SqlValue. Results go back as JSON or as "True"/"False" strings. SaveJoinApplicationInfo gathers
 * inviter, commission, rule and duplicate-application data, then runs a fixed sequence of checks
 * that can each return early with a numeric State code, and finally passes the applicant to
 * SaveJoindisMemberInfo. getWxPara and getDistributorOrderAmount turn a colon/comma-delimited
 * commission rule string into display values for an order line.
 */
#region 命名空间
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using BraveRel.Comm;
using BraveRel.BLL;
using BraveRel.Model;
using System.Web.Script.Serialization;
using System.Security.Cryptography;
using System.IO.Compression;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using CustomerData = BraveRel.Model.CustomerData;
using DistributionMember = BraveRel.Model.DistributionMember;
using DistributionCommission = BraveRel.Model.DistributionCommission;
using DistributionLibrary = BraveRel.Model.DistributionLibrary;
using CompanyData = BraveRel.Model.CompanyData;
using StaffData = BraveRel.Model.StaffData;
using DistributionShareData = BraveRel.Model.DistributionShareData;
using DistributionCommissionGrant = BraveRel.Model.DistributionCommissionGrant;
using OrderData = BraveRel.Model.OrderData;
using Order_product_mid = BraveRel.Model.Order_product_mid;
using ProductData = BraveRel.Model.ProductData;

#endregion 命名空间

namespace BraveRel.WebService
{
    /// <summary>
    /// 订单云服务
    /// </summary>
    #region ICustomerOrderService 接口成员

    public partial class CustomerOrderService : ICustomerOrder
    {
        private readonly string DefaultUserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
      
        #region 上传接口 微信
        /// <summary>
        /// 加入接口
        /// </summary>
        /// <param name="mid">企业Id</param>
        /// <param name="affIdataId">分销推广者Id</param>
        /// <param name="InviterId">邀请人客户Id[内部分销]</param>
        /// <param name="disLibraryId">分销规则</param>
        /// <param name="PhoneNumber">电话号码</param>
        /// <param name="Name">客户名称</param>
        /// <param name="BirthDate">生日</param>
        /// <param name="IdentityNumber">身份证号码</param>
        /// <param name="Email">邮箱</param>
        /// <param name="Remark">备注</param>
        /// <param name="WXNumber">微信号</param>
        /// <param name="RuleUpdateTime">规则更新时间</param>
        /// <returns></returns>
        //传入微信信息是UTF-8字串，此函数无app信息 WS已改自动绑定信息 
        string ICustomerOrder.SaveJoinApplicationInfo(string mid, string affIdataId, string InviterId, string disLibraryId, string PhoneNumber, string Name, string BirthDate, string IdentityNumber, string Email, string Remark, string WXNumber, string RuleUpdateTime, string QQ,bool isExistCustomerData,string wxinfo,string passWord,string account)
        {
             /*
                ================返回提示headle===============
                90001=》账户未注册，进入密码
                80008=》获取微信信息失败或盗码用户
                50005=》修改规则,重新审核,需要刷新小程序重新提交审核0.5秒读取服务返回的信息
                30004=》已申请过
                40004=》未开启该判断可邀请
                ===============================
             */
            ReturnData returnData = new ReturnData();

            // Any exception below is logged in the catch and yields Result false, alongside
            // whatever fields were already set. That includes Guid.Parse on a malformed mid,
            // InviterId or affIdataId, or a null wxinfo reaching Trim().
            try
            {
                #region 参数准备
                //客户数据判断
                CustomerData manufactureCustomer = null;

                // Every BLL object in this method is bound to this per-tenant database name, so
                // all lookups below read the manufacturer's own data.
                string DbName = new AccountBll().GetDbName(new Guid(mid));
                CustomerDataBll customerDataBll = new CustomerDataBll(DbName);
                DistributionMemberBll distributionMemberBll = new DistributionMemberBll(DbName);
                SystemSettingBll systemSettingBll = new SystemSettingBll(DbName);
                AuthorizedInfoBll authorizedInfoBll = new AuthorizedInfoBll(DbName);

                //内部分销
                manufactureCustomer = customerDataBll.GetModel(Guid.Parse(InviterId));
                // Fallback chain: first the inviter as a customer, then affIdataId treated as a
                // customer id, then a placeholder. After this block manufactureCustomer is never
                // null, which lines that read ManufacturersId and Id depend on.
                if (manufactureCustomer == null)
                {
                    manufactureCustomer = customerDataBll.GetModel(Guid.Parse(affIdataId));
                    if (manufactureCustomer == null)
                    {
                        // The placeholder's Id is Guid.Empty, so "customerId" in the response is
                        // Guid.Empty when neither id matched a customer, and "mid" becomes
                        // affIdataId itself.
                        manufactureCustomer = new BraveRel.Model.CustomerData();
                        manufactureCustomer.ParentId = Guid.Parse(mid);
                        manufactureCustomer.ManufacturersId = Guid.Parse(affIdataId);
                        manufactureCustomer.Id = Guid.Empty;
                    }
                }

                Dictionary<string, object> jsWxinfo = null;
                string openid = string.Empty;
                // wxinfo is only parsed here to extract openid for the duplicate check. It is
                // fully validated later, after the duplicate check has had a chance to return
                // 30004.
                if (!string.IsNullOrEmpty(wxinfo.Trim()))
                {
                    JavaScriptSerializer jsJson = new JavaScriptSerializer();
                    // JavaScriptSerializer returns a Dictionary<string, object> for a JSON object.
                    // A JSON array fails this cast, and a missing "openid" key throws
                    // KeyNotFoundException; both end in the catch.
                    jsWxinfo = (Dictionary<string, object>)jsJson.DeserializeObject(wxinfo);
                    openid = jsWxinfo != null ? (string)jsWxinfo["openid"] : string.Empty;
                }

                //管理员账号
                AccountManager adminAccount = new AccountBll().GetAccountInfo(string.Format(" Account='{0}'", SqlValue(account)));

                //加入成功[管理员账号的分销员]
                List<DistributionMember> disMemberList = distributionMemberBll.GetModelList(string.Format(" Account='{0}' and Release=1", SqlValue(account)));



                //邀请人是否是分销商
                DistributionMember inviterDistributionMember = distributionMemberBll.GetModel(string.Format(" CustomerId='{0}' and Release=1", InviterId));
                //分销佣金
                DistributionCommission distributionCommission = new BraveRel.BLL.DistributionCommission(DbName).GetModel(string.Format(" CustomerId='{0}'", SqlValue(affIdataId)));
                //分销资料
                DistributionLibrary outNewDistributionLibray = (new DistributionLibraryBll(DbName)).GetModel(string.Format(" QuarazoDataId='{0}' and DistributionType=0  and Release=1  ", Transform.TransGuid(affIdataId)));
                //微信是否申请过
                DistributionMember modelWx = null;
                // The duplicate lookup first matches by openid within this promoter (affIdataId).
                // Rejected applications (AuditState 3) are ignored, so a rejected user can apply
                // again.
                if (!string.IsNullOrWhiteSpace(openid))
                {
                    modelWx = distributionMemberBll.GetModel(string.Format("  WXOpenId='{0}' and QuarazoDataId='{1}' and Release=1 and AuditState<>3 ", SqlValue(openid), SqlValue(affIdataId)));
                }
                // The fallback matches by phone number alone across all promoters, so a phone
                // already used under another promoter also counts as applied.
                if (modelWx == null)
                {
                    modelWx = distributionMemberBll.GetModel(string.Format("  PhoneNumber='{0}' and Release=1 and AuditState<>3 ", SqlValue(PhoneNumber)));
                }
                //客户绑定账号并推荐客户的电话是否注册[直接关系的]
                bool isCusBindUser = true;
                // Recruitment permission depends on who invited. If the inviter is a released
                // distribution member, second-level recruiting (TwoRecruitState 1) must be on and
                // the inviter must not have UseState 2. Otherwise first-level recruiting
                // (OneRecruitState 1) must be on.
                if (inviterDistributionMember != null)
                {
                    //二级绑定不存在
                    isCusBindUser = distributionCommission != null && distributionCommission.TwoRecruitState == 1 ? true : false;
                    //客户绑定账号并推荐客户的电话是否注册[[直接关系的]二级不存在则删除分销员]
                    if (!inviterDistributionMember.Release || inviterDistributionMember.UseState == 2)
                    {
                        isCusBindUser = false;
                    }
                }
                else
                {
                    // Example: no inviting member, commission record with OneRecruitState 1 and
                    // Switch true gives true. A missing commission record gives false in both
                    // branches, and the Switch line below keeps it false.
                    isCusBindUser = distributionCommission != null && distributionCommission.OneRecruitState == 1 ? true : false;

                }
                //客户绑定是否关闭
                isCusBindUser = distributionCommission != null ? distributionCommission.Switch && isCusBindUser : isCusBindUser;
                #endregion

                #region 验证区
                //验证是否开启有点击录入商
                if (!isCusBindUser)
                {
                    // Recruiting is closed or not allowed for this inviter. This is checked before
                    // the rule-time check and before any duplicate check.
                    returnData.Result = false;
                    returnData.State = 40004;
                    return JsonConvert.SerializeObject(returnData);
                }
                // Both times are converted to local time and compared as current-culture strings,
                // so only differences visible in that string format produce 50005. The check is
                // skipped when the promoter has no released library or the client sent no time.
                if (outNewDistributionLibray != null && !string.IsNullOrWhiteSpace(RuleUpdateTime))
                {
                    if (Transform.TransDateTime(RuleUpdateTime).ToLocalTime().ToString() != (outNewDistributionLibray.UpdateTime.ToLocalTime().ToString()))
                    {
                        returnData.Result = false;
                        returnData.State = 50005;
                        return JsonConvert.SerializeObject(returnData);
                    }
                }
                #endregion

                #region 返回区
                // Collects response fields. Dictionary.Add throws on a repeated key, so each exit
                // path below must add each key at most once.
                Dictionary<string, object> retuenDataObj = new Dictionary<string, object>();

                //获取移动电话
                CompanyData companyInfo = new BraveRel.BLL.CompanyData(DbName).GetModel(string.Format(" ManufacturersId='{0}'", SqlValue(affIdataId)));
                // serverPhone is included only when a company record exists for the promoter.
                if (companyInfo != null)
                {
                    retuenDataObj.Add("serverPhone", companyInfo.ServerPhone);
                }
                if (!string.IsNullOrEmpty(wxinfo.Trim()))//更新用户头像
                {
                    retuenDataObj.Add("wxinfo", wxinfo);
                }
                //取所在分销库
                DistributionLibrary currDistributionLibrary = outNewDistributionLibray != null ? new BraveRel.BLL.DistributionLibrary(DbName).GetModel(outNewDistributionLibray.Id) : null;

                //是否开启分享 
                bool isShare = systemSettingBll.IsAllowShare(manufactureCustomer.ManufacturersId, Transform.TransGuid(affIdataId));
                //是否允许关注常规号
                bool isAllowFollowWxPubNum = systemSettingBll.AllowFollowWxPubNum(manufactureCustomer.ManufacturersId, Transform.TransGuid(affIdataId));

                // This is the resolved customer's ManufacturersId, not the mid argument; in the
                // placeholder case it equals affIdataId.
                retuenDataObj.Add("mid", manufactureCustomer.ManufacturersId);
                retuenDataObj.Add("affIdataId", Transform.TransGuid(affIdataId));
                retuenDataObj.Add("InviterId", InviterId);
                retuenDataObj.Add("customerId", manufactureCustomer.Id);
                retuenDataObj.Add("isShare", isShare);
                retuenDataObj.Add("isAllowFollowWxPubNum", isAllowFollowWxPubNum);
                // The cast to object gives the conditional a common type with null.
                retuenDataObj.Add("RuleUpdateTime", outNewDistributionLibray != null ? (object)outNewDistributionLibray.UpdateTime : null);
                // distributionCommission is non-null here, because a missing record made
                // isCusBindUser false and returned 40004 above.
                retuenDataObj.Add("Title", distributionCommission.Title);



                // An earlier application exists: State 30004 with the existing customer, or a stub
                // built from the member when the customer record is gone. This returns before
                // WeChat info is validated.
                if (modelWx != null)
                {
                    returnData.Result = false;
                    returnData.State = 30004;
                    CustomerData customerMode = customerDataBll.GetModel(modelWx.CustomerId);
                    if (customerMode == null)
                    {
                        customerMode = new CustomerData();
                        customerMode.ManufacturersId = manufactureCustomer.ManufacturersId;
                        customerMode.ParentId = modelWx.QuarazoDataId;

                    }
                    // The member id is attached to the returned customer object so the client can
                    // identify the existing application.
                    customerMode.DistributionMemberId = modelWx.Id;
                    returnData.ReturnObj2 = customerMode;
                    retuenDataObj.Add("AuditState", modelWx != null ? modelWx.AuditState : 2);
                    retuenDataObj.Add("DisMemberId", modelWx.IdStr);
                    retuenDataObj.Add("isJoin", true);
                    returnData.ReturnObj = retuenDataObj;
                    return JsonConvert.SerializeObject(returnData);
                }

                #endregion

                #region 用户信息校验
                // The WeChat payload must carry a non-blank openid and nickname, and an empty
                // payload also fails, both with 80008. A payload missing either key throws and
                // ends in the catch instead.
                if (!string.IsNullOrWhiteSpace(wxinfo.Trim()))
                {
                    JavaScriptSerializer jsJson = new JavaScriptSerializer();
                    jsWxinfo = (Dictionary<string, object>)jsJson.DeserializeObject(wxinfo);
                    string nickName = jsWxinfo != null ? (string)jsWxinfo["nickname"] : string.Empty;
                    if (string.IsNullOrWhiteSpace(jsWxinfo != null ? (string)jsWxinfo["openid"] : string.Empty) || string.IsNullOrWhiteSpace(nickName))
                    {
                        returnData.Result = false;
                        returnData.State = 80008;
                        return JsonConvert.SerializeObject(returnData);
                    }
                }
                else
                {
                    returnData.Result = false;
                    returnData.State = 80008;
                    return JsonConvert.SerializeObject(returnData);
                }
                #endregion

                #region 主业务区

                CustomerData _manufactureCustomer = null;

                DistributionMember _modelNew = null;
                //单一邀请账号 单次点击保存信息
                if (modelWx == null)
                {
                    // Looks up an existing customer by manufacturer, promoter and phone. A
                    // multi-level customer is refused with State 90009.
                    _manufactureCustomer = customerDataBll.DistributionCheckCustomer(manufactureCustomer.ManufacturersId, Transform.TransGuid(affIdataId), PhoneNumber);
                    if (_manufactureCustomer != null && _manufactureCustomer.IsMultiLevel)
                    {
                        returnData.Result = false;
                        returnData.State = 90009;
                        return JsonConvert.SerializeObject(returnData);
                    }
                }
                else
                {
                    _manufactureCustomer = customerDataBll.GetModel(modelWx.CustomerId);
                }



                // This applies only when the supplied admin account exists and no customer was
                // found. Each member row for that account overwrites IsJoin, so the last matching
                // row in list order decides. IsJoin ends false only when that row has the same
                // phone and the same promoter. An empty list leaves IsJoin true and returns 90001.
                if (adminAccount != null)//账号存在
                {
                    bool IsJoin = true;
                    if (_manufactureCustomer == null)//账户不存在
                    {
                        if (disMemberList != null && disMemberList.Count > 0)
                        {
                            foreach (DistributionMember disItem in disMemberList)
                            {
                                if (disItem.Account == account)
                                {
                                    if (disItem.PhoneNumber == PhoneNumber)
                                    {
                                        // The Guid renders in lowercase hyphenated form, so
                                        // affIdataId matches only in that same format
                                        // (case-insensitively), not with braces.
                                        if (disItem.QuarazoDataId.ToString().ToLower() == affIdataId.ToLower())
                                        {
                                            IsJoin = false;
                                        }
                                        else
                                        {
                                            IsJoin = true;
                                        }
                                    }
                                    else
                                    {
                                        IsJoin = true;
                                    }
                                }
                            }

                        }
                        // State 90001 tells the client the account is not registered and a
                        // password must be entered, per the code list at the top.
                        if (IsJoin)
                        {
                            returnData.Result = false;
                            returnData.State = 90001;
                            return JsonConvert.SerializeObject(returnData);
                        }
                    }
                }


                //客户存在
                if (_manufactureCustomer != null)
                {
                    // Existing-customer path: State 1, with the customer's id, account and token
                    // returned to the client.
                    returnData.Result = true;
                    returnData.State = 1;//客户
                    retuenDataObj.Add("is_config", modelWx != null);
                    // Only when the caller flags isExistCustomerData is a member record saved for
                    // an existing customer. In that case SaveJoindisMemberInfo receives false and
                    // the customer's id.
                    if (isExistCustomerData)
                    { //保存注册话谜信息
                        if (modelWx == null)
                        {
                            _modelNew = SaveJoindisMemberInfo(Transform.TransGuid(mid), Transform.TransGuid(affIdataId), Transform.TransGuid(InviterId), disLibraryId, Name, BirthDate, IdentityNumber, PhoneNumber, Email, Remark, WXNumber, QQ, false, _manufactureCustomer.Id.ToString(), currDistributionLibrary, wxinfo, manufactureCustomer,passWord,account);
                            modelWx = _modelNew;
                            returnData.ReturnObj2 = _modelNew != null;
                            // If SaveJoindisMemberInfo returns null, this dereference throws and
                            // the catch turns the response into Result false.
                            retuenDataObj.Add("DisMemberId", modelWx.IdStr);
                        }
                    }
                    retuenDataObj.Add("sysUserId", _manufactureCustomer.Id);
                    retuenDataObj.Add("account", _manufactureCustomer.Account);
                    retuenDataObj.Add("account_token", _manufactureCustomer.Password);
                    retuenDataObj.Add("AuditState", modelWx != null ? modelWx.AuditState : 2);
                    retuenDataObj.Add("isJoin", modelWx != null);
                    retuenDataObj.Add("is_fisrt", false);
                    retuenDataObj.Add("isDisInfo", false);

                }
                else//客户不存在
                {
                    // New-customer path: State 0. SaveJoindisMemberInfo receives true and an empty
                    // customer id, and Result reflects whether a member came back.
                    returnData.State = 0;
                    _modelNew = SaveJoindisMemberInfo(Transform.TransGuid(mid), Transform.TransGuid(affIdataId), Transform.TransGuid(InviterId), disLibraryId, Name, BirthDate, IdentityNumber, PhoneNumber, Email, Remark, WXNumber, QQ, true, string.Empty, currDistributionLibrary, wxinfo, manufactureCustomer,passWord,account);
                    returnData.Result = _modelNew != null;
                    returnData.ReturnObj2 = _modelNew != null;
                    retuenDataObj.Add("isJoin", _modelNew != null);
                    retuenDataObj.Add("AuditState", _modelNew != null ? _modelNew.AuditState : 0);
                    // A null member from SaveJoindisMemberInfo throws here as well and is handled
                    // by the catch.
                    retuenDataObj.Add("DisMemberId", _modelNew.IdStr);
                    retuenDataObj.Add("is_config", false);
                    retuenDataObj.Add("is_fisrt", true);
                    retuenDataObj.Add("isDisInfo", false);

                }

                // State 1 is only set on the existing-customer path, so the message distinguishes
                // a registered phone from an unregistered one.
                returnData.Message = returnData.State == 1 && _manufactureCustomer != null ? "手机号码已注册" : "手机号码未注册";
                returnData.ReturnObj = retuenDataObj;
                #endregion
            }
            catch (Exception ex)
            {
                // Result is forced false. State keeps whatever value was set before the throw, 0
                // by default.
                ExceptionHandler.HandleException(ex);
                returnData.Result = false;
            }

            return JsonConvert.SerializeObject(returnData);
        }
        #endregion
        /// <summary>
        /// 获取微信绑定信息
        /// </summary>
        /// <param name="code">授权码</param>
        /// <returns>json包含openid、unionid、access_token</returns>
        public string GetWxInfo(string code)
        {          
            try
            {
                // Exchanges an OAuth authorization code for WeChat user data. Any failure,
                // including missing config, is logged and returns an empty string.
                Oauth2Api oauth = new Oauth2Api();
                // APPID and APPSECRET are stored encoded under utility/WxDisAuthorize and passed
                // through MD5encryption.GetDecryptStr before use.
                string appid = MD5encryption.GetDecryptStr(ConfigHelper.GetConfig("utility", "WxDisAuthorize", "APPID"));
                string appSecret = MD5encryption.GetDecryptStr(ConfigHelper.GetConfig("utility", "WxDisAuthorize", "APPSECRET"));
                return oauth.GetUserInfo(appid, appSecret, code);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// 增加分销相关数据统计
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="manufacturersId">厂商Id</param>
        /// <param name="accountId">用户Id</param>
        /// <param name="disLibraryId">分销Id</param>
        /// <param name="itemId">物品Id</param>
        /// <param name="source">来源</param>
        /// <param name="type">类型</param>
        /// <returns></returns>
        public string AddDistributionRecord(string dbkey, string manufacturersId, string accountId, string disLibraryId, string itemId, int source, int type)
        {
            bool isTrue = false;
            try
            {
                // dbkey is used directly as the database key rather than being resolved from a
                // manufacturer id as the other methods do.
                BraveRel.BLL.DistributionShareData bll = new BraveRel.BLL.DistributionShareData(dbkey);
                DistributionShareData ob = new DistributionShareData()
                {
                    Id = GetRandomId.CreateModelId(),
                    ManufacturersId = Transform.TransGuid(manufacturersId),
                    AccountId = Transform.TransGuid(accountId),//分销员
                    DisLibraryId = Transform.TransInt64(disLibraryId),
                    ItemId = Transform.TransInt64(itemId),
                    Source = source,
                    Type = 0,
                    CreateTime = DateTime.Now
                };
                isTrue = bll.Add(ob);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // Returns the literal strings "成功" or "失败", not JSON. An exception while building or
            // adding the record yields "失败".
            return isTrue ? "成功" : "失败";
        }
        /// <summary>
        /// 获取佣金比
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="isSupplier"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetDisCommission(string mid, bool isSupplier, string customerId)
        {
            Dictionary<object, object> ohjDic = new Dictionary<object, object>();
            try
            {
                string DbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
                DistributionCommissionBll disCommissionBLL = new DistributionCommissionBll(DbName);
                DistributionMemberBll disMemberBll = new DistributionMemberBll(DbName);
                DistributionMember model = null;
                DistributionCommission distriCom = null;
                // An unknown customer id short-circuits with isSwitch false and disOne 0, after
                // isSupplier has been recorded.
                LoginData loginModel = new AccountBll().GetAccountInfo(Transform.TransGuid(customerId));
                ohjDic.Add("isSupplier", isSupplier);
                if (loginModel == null)
                {
                    ohjDic.Add("isSwitch", false);
                    ohjDic.Add("disOne", 0);
                    return JsonConvert.SerializeObject(ohjDic);
                }
                // For suppliers, the commission record is read from the account itself (type 1, or
                // type 2 when multi-level) or from its parent (type 3). Any other type leaves
                // distriCom null and returns the disabled defaults.
                if (isSupplier)
                {
                    if (loginModel.Type == 1 || (loginModel.Type == 2 && loginModel.IsMultiLevel))
                    {
                        distriCom = disCommissionBLL.GetModel(string.Format("CustomerId ='{0}' and Release=1 ", loginModel.Id));
                    }
                    if (loginModel.Type == 3)
                    {
                        distriCom = disCommissionBLL.GetModel(string.Format("CustomerId ='{0}' and Release=1 ", loginModel.ParentId));
                    }
                    if (distriCom != null)
                    {
                        ohjDic.Add("isSwitch", distriCom.Switch);
                        ohjDic.Add("disOne", distriCom.OneRecruitState);
                    }
                    else
                    {
                        ohjDic.Add("isSwitch", false);
                        ohjDic.Add("disOne", 0);
                    }

                }
                else
                {
                    // Only an approved (AuditState 1), released member row counts as this
                    // customer's distribution membership.
                    model = disMemberBll.GetModel(string.Format(" CustomerId='{0}' and Release=1 and AuditState=1 ", SqlValue(customerId)));
                    ohjDic.Add("IsMultiLevel", loginModel.IsMultiLevel);
                    bool IsSwitch = false;
                    #region 返回区  
                    distriCom = disCommissionBLL.GetModel(string.Format("CustomerId ='{0}' and Release=1 ", loginModel.ParentId));
                    // Example: parent commission with Switch true, customer not multi-level,
                    // approved member found gives isSwitch true. Any missing piece leaves it
                    // false.
                    if (distriCom != null && !loginModel.IsMultiLevel && distriCom.Switch && model != null)
                    {
                        IsSwitch = true;
                    }
                    ohjDic.Add("isOpenCj", distriCom != null ? distriCom.DistributionLevel : 0);
                    ohjDic.Add("isUseState", model != null ? model.UseState : 0);
                    ohjDic.Add("disOne", distriCom != null ? distriCom.OneRecruitState : 0);
                    ohjDic.Add("disTwo", distriCom != null ? distriCom.TwoRecruitState : 0);
                    // This flag is true when no approved member row was found.
                    ohjDic.Add("isDisMember", model == null ? true : false);
                    ohjDic.Add("dismember", model);
                    CustomerData customerModel = new BraveRel.BLL.CustomerData(DbName).GetModel(Transform.TransGuid(customerId));

                    // A missing customer makes the lookup use LevelId 0.
                    var disLevelModel = new LevelDataBll(DbName).GetModel(customerModel != null ? customerModel.LevelId : 0);
                    // A customer counts as a distribution customer only when its level's LevelCode
                    // is exactly "distribution" (case-sensitive).
                    ohjDic.Add("isDisCustomer", disLevelModel != null ? disLevelModel.LevelCode.Equals("distribution") : false);
                    ohjDic.Add("DepositAmount", customerModel != null ? customerModel.Deposit : 0);
                    ohjDic.Add("isSwitch", IsSwitch);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                ohjDic.Add("isSwitch", false);
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(ohjDic);
        }
        /// <summary>
        /// 获取分销员状态
        /// </summary>
        /// <param name="disMemberId"></param>
        /// <param name="mid"></param>
        /// <returns></returns>
        public string GetCustomerDisState(string disMemberId, string mid)
        {
            ReturnData returnData = new ReturnData();
            try
            {
                // The database name comes from GetDB here, not GetDbName as in the other methods.
                string DbName = new AccountBll().GetDB(Guid.Parse(mid));

                // Result becomes true only for a member that is released, approved and in UseState
                // 1. ReturnObj then holds that member's customer record, which may be null.
                // Otherwise the default ReturnData is serialized.
                DistributionMember model = new BraveRel.BLL.DistributionMember(DbName).GetModel(string.Format(" Id='{0}'   AND Release=1 AND AuditState=1 AND UseState=1 ", SqlValue(disMemberId)));
                if (model != null)
                {
                    CustomerData customModle = new CustomerDataBll(DbName).GetModel(model.CustomerId);
                    returnData.Result = true;
                    returnData.ReturnObj = customModle;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(returnData);
        }
        /// <summary>
        /// 验证会员联系电话是否已存在
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="linkmanPhone">联系电话</param>
        /// <returns></returns>
        public string CheckCusPhone(string mid, string quarazoDataId, string customerId, string linkmanphone)
        {
            bool result = false;
            try
            {
                // Any id that is not a valid Guid throws here, and the method answers "False".
                Guid manuId = Guid.Parse(mid);
                Guid affId = Guid.Parse(quarazoDataId);
                Guid cusId = Guid.Parse(customerId);

                var dbName = new AccountBll().GetDbName(manuId);
                result = new CustomerDataBll(dbName).CheckCusPhone(affId, cusId, linkmanphone);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // The answer is the literal text "True" or "False", not JSON.
            return result ? "True" : "False";
        }
        /// <summary>
        /// 绑定客户预留联系电话
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <param name="linkmanphone"></param>
        /// <returns></returns>
        public string BindCusPhone(string mid, string quarazoDataId, string customerId, string linkmanphone)
        {
            bool result = false;
            try
            {
                Guid manuId = Guid.Parse(mid);
                Guid affId = Guid.Parse(quarazoDataId);
                Guid cusId = Guid.Parse(customerId);

                AccountBll accountBll = new AccountBll();
                var dbName = accountBll.GetDbName(manuId);
                CustomerDataBll bll = new CustomerDataBll(dbName);
                AuthorizedInfoBll authorizedInfoBll = new AuthorizedInfoBll(dbName);
                // The customer's LinkmanPhone is updated first. The authorization record's Mobile
                // is updated only if that succeeds, and the returned result reflects the second
                // update.
                string whereCase = string.Format("[Id] = '{0}'", cusId);
                string updateSql = string.Format("[LinkmanPhone] = '{0}'", SqlValue(linkmanphone));
                result = bll.Update(updateSql, whereCase);
                // If the second update fails, LinkmanPhone stays changed while the method returns
                // "False".
                if (result)
                {
                    whereCase = string.Format("[ManufacturersId] = '{0}' AND [CustomerId] = '{1}'", quarazoDataId, customerId);
                    updateSql = string.Format("[Mobile] = '{0}'", SqlValue(linkmanphone));
                    result =  authorizedInfoBll.Update(updateSql, whereCase);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return result ? "True" : "False";
        }

        #region 公共方法
        private string[] getWxPara(int dislevel,ProductData productItem, DistributionCommissionGrant disTributionGratItem, OrderData ordermodel, Order_product_mid order_mid_detail)
        {
            // Example: Conversion 0 and Price 12.5 give 12.5, because a zero factor is treated as
            // 1; Conversion 6 and Price 2 give 12.
            decimal Conversion = (order_mid_detail.Conversion == decimal.Zero) ? ((decimal)1.0 * order_mid_detail.Price) : (order_mid_detail.Conversion * order_mid_detail.Price);//包装换算转换为多少个基本单位
            // The commission preview is based on the whole order's NewSumPrice, not on this line's
            // amount.
            decimal disLibraryAmout = getDistributorOrderAmount(dislevel, disTributionGratItem.RuleDetail, ordermodel.NewSumPrice);
            // Returns five strings in a fixed order: product name, the line amount rounded to 2
            // places, the expected-income text, the order creation time and the order id.
            return new string[]{ productItem.Name, 
                                                                          Transform.Round(Conversion,2).ToString(),
                                                                         "预计收入¥"+  Transform.Round(disLibraryAmout,2).ToString(),
                                                                          ordermodel.CreateTime.ToString(),
                                                                          ordermodel.Id.ToString() };

        }

        /// <summary>
        /// 取得分销员可获得佣金
        /// </summary>
        /// <param name="DistributionLevel">返回的级别（1为一级分销，2为二级分销）</param>
        /// <param name="RuleDetail">分销员设置</param>
        /// <param name="OrderAmount">订单金额</param>
        /// <returns>返回分销员佣金</returns>
        private decimal getDistributorOrderAmount(int DistributionLevel, string RuleDetail, decimal OrderAmount = 0)
        {         
            decimal amount;           
            amount = new decimal();
            try
            {
                // An empty rule, a rule that does not split into exactly five parts, an unknown
                // level or an unknown type all yield 0.
                if (string.IsNullOrEmpty(RuleDetail))
                    return amount;
                // The rule string is split on both ':' and ','. Parts 0 to 3 are type,
                // order-amount step, level-one value and level-two value; the fifth part is not
                // read.
                string[] RuleDetailArr = RuleDetail.Split(new char[] { ':', ',' });
                if (RuleDetailArr.Length != 5)
                    return amount;

                // The model object only holds the parsed numbers; nothing is saved.
                DistributionCommission Rule = new DistributionCommission();
                Rule.Type = Convert.ToInt32(RuleDetailArr[0]);//type=1比例，type=2金额
                Rule.OrderAmount = Convert.ToDecimal(RuleDetailArr[1]);
                Rule.LevelOne = Convert.ToDecimal(RuleDetailArr[2]);
                Rule.LevelTwo = Convert.ToDecimal(RuleDetailArr[3]);

                // Type 1 is a percentage. Example: rule "1:100:10:5:0" on an order of 250 gives 25
                // for level 1 and 12.5 for level 2.
                if (Rule.Type == 1)
                {
                    if (DistributionLevel == 1)//一级分销商
                    {
                        amount = OrderAmount * Rule.LevelOne / 100;
                    }
                    else if (DistributionLevel == 2)//二级分销商
                    {
                        amount = OrderAmount * Rule.LevelTwo / 100;
                    }
                }
                else if (Rule.Type == 2)
                {
                    // Type 2 pays a fixed amount per whole step. Example: "2:100:10:5:0" on 250
                    // gives floor(2.5) = 2 steps, so 20 for level 1 and 10 for level 2. A step of
                    // 0 throws DivideByZeroException and ends in the catch.
                    if (DistributionLevel == 1)//一级分销商
                    {
                        amount = Math.Floor(OrderAmount / Rule.OrderAmount) * Rule.LevelOne;
                    }
                    else if (DistributionLevel == 2)//二级分销商
                    {
                        amount = Math.Floor(OrderAmount / Rule.OrderAmount) * Rule.LevelTwo;
                    }
                }
                return amount;
            }
            catch (Exception ex)
            {
                // Non-numeric parts (Convert.ToInt32 and Convert.ToDecimal parse with the current
                // culture) or a division by zero end here and yield 0.
                ExceptionHandler.HandleException(ex);
                return new decimal();
            }
        }
        /// <summary>
        /// 获取客户基本信息
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public string GetCustomerInfo(string mid, string quarazoDataId, string customerId)
        {
            ReturnData returnModel = new ReturnData();
            try
            {
                string DbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
                CustomerDataBll customerDataBll = new CustomerDataBll(DbName);
                StaffDataBll staffDataBll = new StaffDataBll(DbName);
                DistributionMemberBll distributionMemberBll = new DistributionMemberBll(DbName);
                // ReturnObj carries the customer record. ReturnObj2 holds the related staff and
                // distribution-member records, each added only when its id on the customer is set.
                CustomerData customerData = customerDataBll.GetModel(Transform.TransGuid(customerId));
                if (customerData != null)
                {
                    returnModel.Result = true;
                    returnModel.ReturnObj = customerData;
                    Dictionary<string, object> returnobj2 = new Dictionary<string, object>();

                    // The lookup result is added even if it is null, so the key's presence shows
                    // that an id was set, not that the record exists.
                    if (customerData.StaffId != Guid.Empty)//获取商家会员信息
                    {
                        StaffData staffData = staffDataBll.GetModel(customerData.StaffId);
                        returnobj2.Add("QuarazoStaff", staffData);
                    }
                    if (customerData.StaffCommissionerId != Guid.Empty)//直属关系人
                    {
                        StaffData staffData = staffDataBll.GetModel(customerData.StaffCommissionerId);
                        returnobj2.Add("StaffCommissioner", staffData);
                    }
                    // A DistributionMemberId of 0 means no linked member.
                    if (customerData.DistributionMemberId != 0)//直属关系人
                    {
                        DistributionMember distributionMember = distributionMemberBll.GetModel(customerData.DistributionMemberId);
                        returnobj2.Add("QuarazoDistributionMember", distributionMember);
                    }
                    returnModel.ReturnObj2 = returnobj2;
                }
                else
                {
                    returnModel.Result = false;
                    returnModel.Message = "未找到客户数据";
                }
            }
            catch (Exception ex)
            {
                returnModel.Result = false;
                returnModel.Message = "接口异常";
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(returnModel);
        }

        /// <summary>
        /// SQL字符串值转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlValue(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal, for
            // example O'Neil becomes O''Neil. Null stays null, which string.Format renders as an
            // empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
    }

    #endregion ICustomerOrderService 接口成员

}
