/*
 * Implements the customer-facing service operations: SMS-code registration, quick account lookup
 * or creation for ordering without registering, deposit recharge history, share-poster settings,
 * order export templates, switching multi-level customer relations on or off, and turning
 * prospects into formal customers. Nearly every operation first resolves a per-supplier database
 * name from mid through AccountBll.GetDbName, then builds the business-layer objects against that
 * database. Filters are built as SQL text, with string inputs passed through EscapeSqlValue and
 * GUIDs formatted after conversion. Results go back as JSON, either a ReturnData or a dictionary
 * with fixed keys. Exceptions are logged through ExceptionHandler and turned into a failure
 * response instead of being rethrown.
 */
using LitJson;
using Newtonsoft.Json;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.WebService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

namespace BraveRel.WebService
{
    public partial class CustomerOrderService : ICustomerOrder
    {
        #region 快速注册
        /// <summary>
        /// 快速注册
        /// </summary>
        /// <param name="mid">供货商</param>
        /// <param name="affidataId">当前公司</param>
        /// <param name="phone">手机号</param>
        /// <param name="phoneCode">验证码</param>
        /// <param name="staffId">代表员工</param>
        /// <param name="recommandId">推荐GUID</param>
        /// <returns></returns>
        public string SMSRegister(string mid, string affidataId, string phone, string phoneCode, string password, string staffId, string account, string linkName, string customerName, string recommandId, string source)
        {
            // The response starts as a success. Each rejection branch overwrites Result and
            // Message and returns at once, so the success message survives only when the insert
            // succeeds.
            ReturnData returnData = new ReturnData();
            returnData.Result = true;
            returnData.Message = "注册成功";
            try
            {
                // When source is empty the customer source defaults to 1; otherwise the given text
                // is converted with Transform.TransInt32.
                int isource = 1;
                if (!string.IsNullOrEmpty(source))
                {
                    isource = Transform.TransInt32(source);
                }

                AccountBll accountBl = new AccountBll();
                CustomerDataBll m_CustomerDataBll;
                // An empty database name means no tenant database is registered for this supplier,
                // and registration stops with error 001 before any lookup runs.
                string dbName = accountBl.GetDbName(Transform.TransGuid(mid));
                if (string.IsNullOrEmpty(dbName))
                {
                    returnData.Result = false;
                    returnData.Message = "注册发生错误(001)，请联系客服";
                    return JsonConvert.SerializeObject(returnData);
                }

                m_CustomerDataBll = new CustomerDataBll(dbName);
                SMSLogBll m_SMSLogBll = new SMSLogBll(dbName);

                SystemSettingBll m_SystemSettingBll = new SystemSettingBll(dbName);

                //检测用户是否已经存在
                string str_where = string.Format(" ManufacturersId = '{0}' and (CustomerName = '{1}' or LinkmanPhone= '{2}')", EscapeSqlValue(mid), EscapeSqlValue(phone), EscapeSqlValue(phone));
                // The phone is matched against both CustomerName and LinkmanPhone. With a company
                // id the duplicate search is narrowed to customers whose parent is that company;
                // without one it covers every customer of the supplier.
                if (!string.IsNullOrEmpty(affidataId))
                {
                    str_where = string.Format(" ManufacturersId = '{0}' and parentid='{1}' and (CustomerName = '{2}' or LinkmanPhone= '{3}')", EscapeSqlValue(mid), EscapeSqlValue(affidataId), EscapeSqlValue(phone), EscapeSqlValue(phone));
                }
                if (m_CustomerDataBll.Exists(str_where))
                {
                    returnData.Result = false;
                    returnData.Message = "该手机号已经被注册";
                    return JsonConvert.SerializeObject(returnData);
                }

                //验证验证码是否有效
                string where = string.Format(" ManufacturersId='{0}' and CustomerId='{1}' and Received='{2}' and Result<>'' and ActionCode='{3}'", EscapeSqlValue(mid), EscapeSqlValue(affidataId), EscapeSqlValue(phone), "SMSToRegister");
                // The SMS log is keyed by CustomerId: the company id when one is given, otherwise
                // the supplier id, matching whichever id the code was sent under.
                if (string.IsNullOrEmpty(affidataId))
                {
                    where = string.Format(" ManufacturersId='{0}' and CustomerId='{1}' and Received='{2}'  and Result<>'' and ActionCode='{3}'", EscapeSqlValue(mid), EscapeSqlValue(mid), EscapeSqlValue(phone), "SMSToRegister");
                }
                // Only the newest matching log is fetched (one row, SendTime descending), so a
                // code is accepted only if it belongs to the latest SMS; sending a new code
                // invalidates the earlier ones.
                List<Model.SMSLog> m_SMSLogs = m_SMSLogBll.GetModelList(1, "*", where, " SendTime DESC");
                //判断验证码是否到期失效
                if (m_SMSLogs == null || m_SMSLogs.Count <= 0 || !phoneCode.Equals(m_SMSLogs[0].Result))
                {
                    returnData.Result = false;
                    returnData.Message = "验证码有误";
                    return JsonConvert.SerializeObject(returnData);
                }
                else
                {
                    if (phoneCode.Equals(m_SMSLogs[0].Result))
                    {
                        // The validity window comes from configuration and falls back to 300
                        // seconds. Example: a code sent at 10:00:00 and checked at 10:05:01 is 301
                        // seconds old, and 300 < 301 rejects it; at exactly 300 seconds the strict
                        // comparison still accepts it.
                        double effectiveTime = Transform.TransDouble(ConfigHelper.GetConfig("utility", "SMSCode", "EffectiveTime"), 300); //验证码有效时间单位：秒
                        TimeSpan span = DateTime.Now - m_SMSLogs[0].SendTime;
                        double timeOut = span.TotalSeconds;
                        if (effectiveTime < timeOut)
                        {
                            returnData.Result = false;
                            returnData.Message = "验证码已过期，请重新获取";
                            return JsonConvert.SerializeObject(returnData);
                        }
                    }
                }

                //注册用户选择默认级别
                long levelId = Transform.TransInt64(m_SystemSettingBll.GetModelByCode("PublicLoginCustomerLevel", Transform.TransGuid(mid), Transform.TransGuid(affidataId)));
                // The level comes first from the PublicLoginCustomerLevel system setting for this
                // supplier and company. A zero or negative value falls back to the company's
                // default level, and if that is also not positive, registration fails with error
                // 002.
                if (levelId <= 0)
                {
                    LevelDataBll levelDataBll = new LevelDataBll(dbName);
                    levelId = levelDataBll.GetDefaultLevelId(Transform.TransGuid(affidataId));
                    if (levelId <= 0)
                    {
                        returnData.Result = false;
                        returnData.Message = "注册发生错误(002)，请联系客服";
                        return JsonConvert.SerializeObject(returnData);
                    }
                }

                // The name and account checks that reject outright run only when both customerName
                // and account are supplied. Otherwise the values are later taken from the phone,
                // and collisions are resolved by adding a suffix rather than by rejecting the
                // request.
                if (!string.IsNullOrEmpty(customerName) && !string.IsNullOrEmpty(account))
                {
                    if (!string.IsNullOrEmpty(customerName) && m_CustomerDataBll.CheckCusName(Transform.TransGuid(affidataId), Guid.Empty, customerName))
                    {
                        returnData.Result = false;
                        returnData.Message = "该公司名称已经被注册";
                        return JsonConvert.SerializeObject(returnData);
                    }


                    if (accountBl.ExistsFromView(account))
                    {
                        returnData.Result = false;
                        returnData.Message = "该帐号已经被注册";
                        return JsonConvert.SerializeObject(returnData);
                    }
                }

                //创建用户存储变量
                if (string.IsNullOrEmpty(account))
                {
                    account = phone;
                }
                if (string.IsNullOrEmpty(password))
                {
                    // A generated password is later sent in plain text in the registration SMS, so
                    // a customer who gave no password still learns the one stored.
                    password = GetRandomId.GetRandomQwdString();
                }
                if (string.IsNullOrEmpty(customerName))
                {
                    customerName = phone;
                }
                if (string.IsNullOrEmpty(linkName))
                {
                    linkName = phone;
                }
                // If the account, which may now be the phone, already exists, it becomes the phone
                // from its eighth character onward plus four generated characters. For example,
                // 13800138000 gives "8000" followed by four random characters.
                if (accountBl.accountCk(account).Count > 0)
                {
                    account = phone.Substring(7) + GetRandomId.GenerateUniqueNumLetter(4);

                }

                string companyName = string.IsNullOrEmpty(customerName) ? phone : customerName;
                // A company name that is already taken under this company is not rejected here;
                // four generated characters are appended to it instead.
                if (m_CustomerDataBll.CheckCusName(Transform.TransGuid(affidataId), Guid.Empty, companyName))
                {

                    companyName = companyName + GetRandomId.GenerateUniqueNumLetter(4);
                }
                // ParentId and the staff lookup both use the company id, or the supplier id when
                // no company is given. SignedBeginTime and SignedEndTime are both set to the
                // current time.
                Model.CustomerData m_Data = new Model.CustomerData
                {
                    Id = Guid.NewGuid(),
                    ManufacturersId = Transform.TransGuid(mid),
                    CustomerName = companyName,
                    Account = account,
                    Password = MD5encryption.MD5(password),
                    CreateTime = DateTime.Now,
                    LevelId = levelId,
                    ParentId = Transform.TransGuid(string.IsNullOrEmpty(affidataId) ? mid : affidataId),
                    SignedBeginTime = DateTime.Now,
                    SignedEndTime = DateTime.Now,
                    LinkmanName = linkName,
                    LinkmanPhone = phone,
                    Release = true,  //是否启用账号
                    IsBan = false,
                    IsMultiLevel = false,//新增多级账户
                    StaffId = new StaffDataBll(dbName).GetQuarazoStaffId(Transform.TransGuid(string.IsNullOrEmpty(affidataId) ? mid : affidataId), staffId),//业务员Id
                    AccountType = (int)AccountType.TravelAccount,
                    BindStaffTime = System.DateTime.Now,
                    IsStaffRead = false
                };
                m_Data.Source = isource;
                // A customer directly under the supplier gets LevelNum 2; otherwise it is the
                // parent's multi-level number plus one. For example, a parent at 3 gives 4.
                m_Data.LevelNum = m_Data.ParentId == m_Data.ManufacturersId ? 2 : m_CustomerDataBll.GetMultiLevelNum(m_Data.ParentId) + 1;
                // This runs before Add, so anything it sets on m_Data is part of the inserted row.
                m_CustomerDataBll.SetCustomerInfo(m_Data);
                returnData.Result = m_CustomerDataBll.Add(m_Data);
                if (!returnData.Result)
                {
                    returnData.Message = "注册发生错误(003)，请联系客服";
                }
                else
                {
                    // By this point m_Data.Password holds the MD5 hash, so the caller receives the
                    // hash, not the plain password.
                    Dictionary<string, string> dicData = new Dictionary<string, string>();
                    dicData.Add("Account", m_Data.Account);
                    dicData.Add("Password", m_Data.Password);
                    returnData.ReturnObj = dicData;

                    // Each follow-up step after a successful insert has its own try block. A
                    // failure there is only logged and leaves the successful registration result
                    // in place.
                    try
                    {
                        m_CustomerDataBll.TGRCustomerInser(m_Data);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }

                    try
                    {
                        //记录新增客户积分操作
                        MemberPointCustomerLogBll m_MemberPointCustomerLogBll = new MemberPointCustomerLogBll(dbName);
                        Guid guidStaffId = Transform.TransGuid(recommandId);
                        m_MemberPointCustomerLogBll.AddPointCustomer(m_Data.ManufacturersId, m_Data.ParentId, m_Data.Id, m_Data.CustomerName, guidStaffId);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }

                    //短息提示
                    SMSBll smsBll = new SMSBll(dbName);
                    WXTemplateBll wxtlBll = new WXTemplateBll(dbName);
                    AccountBll accountBll = new AccountBll();
                    // Notifications go out only when CheckSend reports that the
                    // SMSToCustomerAfterRegisterCheck message is enabled for this supplier and
                    // company.
                    if (smsBll.CheckSend(Transform.TransGuid(mid), Transform.TransGuid(affidataId), "SMSToCustomerAfterRegisterCheck").Result)
                    {
                        //生成短链接
                        string shorlUrl = "";
                        try
                        {
                            // If building the short link throws, shorlUrl stays empty and the SMS
                            // is still sent, just without a link.
                            shorlUrl = "";
                            //登陆验证网址
                            var strDomainUrl = accountBll.GetLoginDomainUrl(Transform.TransGuid(mid), Transform.TransGuid(affidataId), "");
                            //创建短链接
                            ShortUrlBll su = new ShortUrlBll(dbName);
                            string companyUrl = string.Empty;
                            // The ids are compared as plain strings, so the same GUID written in
                            // different letter case counts as different and adds a cid parameter.
                            // Both ids are lowercased in the query string.
                            if (mid != affidataId)
                            {
                                companyUrl = string.Format("?mid={0}&cid={1}", mid.ToLower(), affidataId.ToLower());

                            }
                            else
                            {
                                companyUrl = string.Format("?mid={0}", mid.ToLower());
                            }
                            shorlUrl = su.CreateShortUrl(companyUrl, 200, mid, strDomainUrl);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.HandleException(ex);
                        }

                        // The template parameters are the account, the plain-text password (the
                        // local variable was never replaced by the hash) and the short link, in
                        // that order.
                        string[] _param = { account, password, shorlUrl };
                        ReturnData smsReturnData = smsBll.SendSMS(Transform.TransGuid(mid), Transform.TransGuid(affidataId), "SMSToCustomerAfterRegisterCheck", phone, _param);
                        // A second SMS goes out for the new customer id, and a WeChat template
                        // message follows. The SMS results below are only logged; neither one
                        // changes the registration result.
                        ReturnData smsBllSMSToCustomerRegister = smsBll.SMSToCustomerRegister(Transform.TransGuid(mid), Transform.TransGuid(affidataId), m_Data.Id);

                        wxtlBll.SendTemplateMsgToCustomerRegister(Transform.TransGuid(mid), Transform.TransGuid(affidataId), m_Data.Id);

                        if (!smsReturnData.Result)
                        {
                            ExceptionHandler.HandleException("手机注册后，给客户发送短信失败，请确认短信发送模板是否存在。");
                        }
                        if (!smsBllSMSToCustomerRegister.Result)
                        {
                            ExceptionHandler.HandleException("手机注册后，给业务员发送短信失败，请确认短信发送模板是否存在。");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any unexpected exception turns the response into a failure that carries the
                // exception message.
                ExceptionHandler.HandleException(ex);
                returnData.Message = ex.Message.ToString();
                returnData.Result = false;
            }
            return JsonConvert.SerializeObject(returnData);
        }

        /// <summary>
        /// 无注册快速下单获取账号密码
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        /// <param name="phone"></param>
        /// <param name="phoneCode"></param>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public string GetPhoneAccount(string mid, string affidataId, string phone, string phoneCode, string staffId)
        {
            // These five keys are always present in the JSON. IsRegister becomes true only when a
            // new account is actually created.
            Dictionary<string, dynamic> reData = new Dictionary<string, dynamic>() { 
                {"Result",true},
                {"Message",string.Empty},
                {"loginName", string.Empty},
                {"loginPwd",string.Empty},
                {"IsRegister",false}
            };


            try
            {
                // All three ids are required here, unlike in SMSRegister, so a missing company id
                // is rejected before any database work.
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(affidataId) || string.IsNullOrEmpty(phone))
                {
                    reData["Result"] = false;
                    reData["Message"] = "参数有误";
                    return JsonConvert.SerializeObject(reData);
                }

                AccountBll accountBl = new AccountBll();
                string dbName = accountBl.GetDbName(Transform.TransGuid(mid));
                if (string.IsNullOrEmpty(dbName))
                {
                    reData["Result"] = false;
                    reData["Message"] = "数据库不存在";
                    return JsonConvert.SerializeObject(reData);
                }


                accountBl = new AccountBll();
                CustomerDataBll m_CustomerDataBll = new CustomerDataBll(dbName);
                SMSLogBll m_SMSLogBll = new SMSLogBll(dbName);

                SystemSettingBll m_SystemSettingBll = new SystemSettingBll(dbName);

                //验证验证码是否有效
                string where = string.Format(" ManufacturersId='{0}' and CustomerId='{1}' and Received='{2}' and Result<>'' and ActionCode='{3}'", EscapeSqlValue(mid), EscapeSqlValue(affidataId), EscapeSqlValue(phone), "SMSToLogin");
                if (string.IsNullOrEmpty(affidataId))
                {
                    where = string.Format(" ManufacturersId='{0}' and CustomerId='{1}' and Received='{2}'  and Result<>'' and ActionCode='{3}'", EscapeSqlValue(mid), EscapeSqlValue(mid), EscapeSqlValue(phone), "SMSToLogin");
                }
                // This uses the same newest-log and expiry rules as registration, but with
                // ActionCode SMSToLogin, so a code sent for registration does not validate here.
                List<Model.SMSLog> m_SMSLogs = m_SMSLogBll.GetModelList(1, "*", where, " SendTime DESC");
                //判断验证码是否到期失效
                if (m_SMSLogs == null || m_SMSLogs.Count <= 0 || !phoneCode.Equals(m_SMSLogs[0].Result))
                {
                    reData["Result"] = false;
                    reData["Message"] = "验证码有误";
                    return JsonConvert.SerializeObject(reData);
                }
                else
                {
                    if (phoneCode.Equals(m_SMSLogs[0].Result))
                    {
                        double effectiveTime = Transform.TransDouble(ConfigHelper.GetConfig("utility", "SMSCode", "EffectiveTime"), 300); //验证码有效时间单位：秒
                        TimeSpan span = DateTime.Now - m_SMSLogs[0].SendTime;
                        double timeOut = span.TotalSeconds;
                        if (effectiveTime < timeOut)
                        {
                            reData["Result"] = false;
                            reData["Message"] = "验证码已过期，请重新获取";
                            return JsonConvert.SerializeObject(reData);
                        }
                    }
                }

                // The {2} placeholder is used twice, so the phone is matched against both name and
                // contact phone under this company.
                string str_where = string.Format(" ManufacturersId = '{0}' and parentid='{1}' and (CustomerName = '{2}' or LinkmanPhone= '{2}')", EscapeSqlValue(mid), EscapeSqlValue(affidataId), EscapeSqlValue(phone));
                Model.CustomerData cusModel = m_CustomerDataBll.GetModel(str_where);
                // An existing customer is returned as a success with its account and its stored
                // Password value, which is the hash, and IsRegister stays false.
                if (cusModel != null)
                {
                    reData["Message"] = "已有账号";
                    reData["loginName"] = cusModel.Account;
                    reData["loginPwd"] = cusModel.Password;
                    return JsonConvert.SerializeObject(reData);
                }

                string _account = phone;
                // This uses the same collision rule as registration: phone from the eighth
                // character plus four generated characters.
                if (accountBl.accountCk(_account).Count > 0)
                {
                    _account = phone.Substring(7) + GetRandomId.GenerateUniqueNumLetter(4);
                }

                // Unlike SMSRegister, which appends a suffix, a phone already used as a customer
                // name under this company makes the request fail.
                if (!string.IsNullOrEmpty(phone) && m_CustomerDataBll.CheckCusName(Transform.TransGuid(affidataId), Guid.Empty, phone))
                {
                    reData["Result"] = false;
                    reData["Message"] = "注册失败，该客户名称已经被注册";
                    return JsonConvert.SerializeObject(reData);
                }
                //注册用户选择默认级别
                long levelId = Transform.TransInt64(m_SystemSettingBll.GetModelByCode("PublicLoginCustomerLevel", Transform.TransGuid(mid), Transform.TransGuid(affidataId)));
                // The level is resolved the same way as in registration: the system setting first,
                // then the company default, and failure if neither is positive.
                if (levelId <= 0)
                {
                    LevelDataBll levelDataBll = new LevelDataBll(dbName);
                    levelId = levelDataBll.GetDefaultLevelId(Transform.TransGuid(affidataId));
                    if (levelId <= 0)
                    {
                        reData["Result"] = false;
                        reData["Message"] = "注册失败，没有客户级别";
                        return JsonConvert.SerializeObject(reData);
                    }
                }

                // Source is fixed to 1 and ParentId is always the company id, since the id was
                // required above.
                cusModel = new Model.CustomerData
                {
                    Id = Guid.NewGuid(),
                    ManufacturersId = Transform.TransGuid(mid),
                    CustomerName = phone,
                    Account = _account,
                    Password = MD5encryption.MD5("123456"),
                    CreateTime = DateTime.Now,
                    LevelId = levelId,
                    ParentId = Transform.TransGuid(affidataId),
                    SignedBeginTime = DateTime.Now,
                    SignedEndTime = DateTime.Now,
                    LinkmanName = phone,
                    LinkmanPhone = phone,
                    Release = true,  //是否启用账号
                    IsBan = false,
                    IsMultiLevel = false,//新增多级账户
                    StaffId = new StaffDataBll(dbName).GetQuarazoStaffId(Transform.TransGuid(affidataId), staffId),//业务员Id
                    AccountType = (int)AccountType.TravelAccount,
                    BindStaffTime = System.DateTime.Now,
                    IsStaffRead = false,
                    Source = 1
                };
                // LevelNum follows the same rule as registration: 2 directly under the supplier,
                // otherwise the parent's number plus one.
                cusModel.LevelNum = cusModel.ParentId == cusModel.ManufacturersId ? 2 : m_CustomerDataBll.GetMultiLevelNum(cusModel.ParentId) + 1;
                m_CustomerDataBll.SetCustomerInfo(cusModel);
                if (m_CustomerDataBll.Add(cusModel))
                {
                    try
                    {
                        m_CustomerDataBll.TGRCustomerInser(cusModel);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                    // loginPwd carries the hashed password that was stored on the model.
                    reData["Message"] = "注册成功";
                    reData["loginName"] = cusModel.Account;
                    reData["loginPwd"] = cusModel.Password;
                    reData["IsRegister"] = true;
                }
                else
                {
                    reData["Result"] = false;
                    reData["Message"] = "注册失败，请联系客服";
                }
                return JsonConvert.SerializeObject(reData);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Unlike SMSRegister, the caller gets a fixed failure message instead of the
                // exception text.
                reData["Result"] = false;
                reData["Message"] = "注册失败，请联系客服";
            }

            return JsonConvert.SerializeObject(reData);
        }
        #endregion

        /// <summary>
        /// 获取预存款充值记录
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        /// <param name="customerId"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        string ICustomerOrder.GetRechargeDepositRecord(string mid, string affidataId, string customerId, int pageSize, int pageIndex)
        {
            ReturnData reData = new ReturnData();
            try
            {

                // Records are listed newest first by creation time.
                string _orderBy = "[CreateTime] DESC";
                string dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));

                ProceedsDataBll proceedsDataBll = new ProceedsDataBll(dbName);

                BankAccountDataBll m_BankAccountBll = new BankAccountDataBll(dbName);
                StringBuilder whereBuilder = new StringBuilder();
                // The code's own note marks ProceedsInfo 1 as deposit recharge. Only released rows
                // are kept, and ManufacturersId is matched against the company id, not mid.
                whereBuilder.AppendFormat("[ProceedsInfo]={0} ", "1");//预存款充值 ：1
                whereBuilder.AppendFormat("and [Release]=1 AND [ManufacturersId]='{0}' AND [CustomerId]='{1}'", Transform.TransGuid(affidataId), Transform.TransGuid(customerId));

                int totalRecord = 0;
                // Paging is done by the view query, and totalRecord receives the full match count,
                // which is returned as ReturnObj2 so the client can page.
                List<Model.ProceedsData> lstData = proceedsDataBll.GetModelListByView(whereBuilder.ToString(), _orderBy, pageSize, pageIndex, out totalRecord);
                foreach (var item in lstData)
                {
                    // Each row triggers its own bank account lookup. The row's BankAccountData
                    // becomes a one-item list only when the account is found.
                    Model.BankAccountData bankAccountModel = m_BankAccountBll.GetModel(item.BankAccountId);
                    if (bankAccountModel != null)
                    {
                        item.BankAccountData = new List<Model.BankAccountData>() { bankAccountModel };
                    }
                    // Payment types 1 and 2 both show as offline transfer, 3 as WeChat recharge
                    // and 4 as Alipay recharge. Any other value leaves PaymentTypeName unset.
                    switch (item.PaymentType)
                    {
                        case 1:
                        case 2:
                            item.PaymentTypeName = "线下转账";
                            break;
                        case 4:
                            item.PaymentTypeName = "支付宝充值";
                            break;
                        case 3:
                            item.PaymentTypeName = "微信充值";
                            break;
                        default: break;
                    }
                    // States 1 to 4 map to pending, confirmed, cancelled and voided; other values
                    // leave ProceeState unset.
                    switch (item.State)
                    {
                        case 1:
                            item.ProceeState = "待确认";
                            break;
                        case 2:
                            item.ProceeState = "已确认";
                            break;
                        case 3:
                            item.ProceeState = "已取消";
                            break;
                        case 4:
                            item.ProceeState = "已作废";
                            break;
                        default: break;
                    }
                }

                reData.Result = true;
                reData.ReturnObj = lstData;
                reData.ReturnObj2 = totalRecord;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                reData.Message = ex.Message.ToString();
                reData.Result = false;
            }
            // This uses indented output and the date settings from GetFormatDate, unlike the other
            // methods here, which serialize with defaults.
            return JsonConvert.SerializeObject(reData, Formatting.Indented, GetFormatDate());
        }

        /// <summary>
        /// 分享设置
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        /// <param name="distributionType"></param>
        /// <returns></returns>
        public string GetDisPosterSet(string mid, string affidataId, int distributionType)
        {
            try
            {
                Dictionary<string, dynamic> dic = new Dictionary<string, dynamic>();
                AccountBll bll = new AccountBll();
                // Guid.Parse throws on a malformed mid. The catch below then returns an empty
                // string rather than JSON.
                var dbName = bll.GetDbName(Guid.Parse(mid));
                DistributionLibraryBll distributionLibraryBll = new DistributionLibraryBll(dbName);
                DistributionCommissionBll m_DistributionCommissionBll = new DistributionCommissionBll(dbName);
                var disLibraryModel = distributionLibraryBll.GetModel(string.Format(
                    "[ManufacturersId] = '{0}' and [QuarazoDataId] = '{1}' and [DistributionType] = '{2}'", mid,
                    EscapeSqlValue(affidataId), distributionType));
                var distributionCommissionModel = m_DistributionCommissionBll.GetModel(string.Format(
                   "[ManufacturersId] = '{0}' and [CustomerId] = '{1}'", mid,
                   EscapeSqlValue(affidataId)));
                // The mini-program AppId is chosen in this order: the company's own configuration,
                // then the supplier's configuration when the company differs from the supplier,
                // then the WxSamllTest values from the utility configuration.
                var model = bll.GetWXSmallShopInfoConfigList(Transform.TransGuid(mid), Transform.TransGuid(affidataId)).FirstOrDefault();
                if (model != null)
                {
                    dic.Add("WXSmallAppId", model.AppId);
                }
                else
                {
                    string appId = string.Empty, secret = string.Empty;
                    if (mid != affidataId)
                    {
                        model = bll.GetWXSmallShopInfoConfigList(Transform.TransGuid(mid), Transform.TransGuid(mid)).FirstOrDefault();
                        if (model != null)
                        {
                            appId = model.AppId; secret = model.AppSecret;
                        }
                        else
                        {
                            appId = ConfigHelper.GetConfig("utility", "WxSamllTest", "AppId");
                            secret = ConfigHelper.GetConfig("utility", "WxSamllTest", "AppSecret");
                        }
                    }
                    else
                    {
                        appId = ConfigHelper.GetConfig("utility", "WxSamllTest", "AppId");
                        secret = ConfigHelper.GetConfig("utility", "WxSamllTest", "AppSecret");
                    }
                    dic.Add("WXSmallAppId", appId);
                }

                // The shop id, QR position, library id and poster model are always returned with
                // these fixed defaults.
                dic.Add("WXSmallShopId", 0);
                string qrCodePosition = "";
                string distributionLibraryId = "0";
                string distributionModalPosition = string.Empty;
                string distributionNichName = string.Empty;
                if (distributionCommissionModel != null)
                {
                    // A commission title of 分销员 is shown as 推广达人; other titles pass through
                    // unchanged. With no commission record the name stays empty.
                    distributionNichName = distributionCommissionModel.Title == "分销员"
                        ? "推广达人"
                        : distributionCommissionModel.Title;
                }

                // The Platfom distribution type gets SmallRecruitFace.png; every other type gets
                // SmallRecruit.png.
                var urlImg = string.Format("Content/images/Distribution/{0}",
                    (distributionType == (int)DistributionType.Platfom
                        ? "SmallRecruitFace.png"
                        : "SmallRecruit.png"));
                dic.Add("PosterImgUrl", urlImg);
                dic.Add("PosterModel", distributionModalPosition);
                dic.Add("DistributionLibraryId", distributionLibraryId);
                dic.Add("QrCodePosition", qrCodePosition);
                dic.Add("DistributionName", distributionNichName);
                return JsonConvert.SerializeObject(dic);
            }
            catch (Exception ex)
            {
                Comm.ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取订单包含的导出模板供选择
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        string ICustomerOrder.GetOrderExportTemplate(string mid, string affidataId, string orderId)
        {
            ReturnData reData = new ReturnData();
            // Result stays false and this message stays in place unless every step succeeds. A
            // permission failure or an exception returns the failure response.
            reData.Message = "获取模板失败";
            try
            {
                var mGuid = Transform.TransGuid(mid); var affGuid = Transform.TransGuid(affidataId);
                string dbName = new AccountBll().GetDbName(mGuid);
                Account isPowerBll = new Account();
                // The permission is checked for affidataId as the acting user against the
                // export-template function.
                if (!isPowerBll.isCheckPower(dbName, affidataId, FunctionId.OrdersSetExportTemplate))
                {
                    reData.Message = "没有该操作权限";
                    return JsonConvert.SerializeObject(reData);
                }
                OrderTemplateBll orderTemplateBll = new OrderTemplateBll(dbName);
                var orderTemplateList = new List<Model.OrderTemplate>();
                // A placeholder with Id 0 is always first, so the list is never empty and 0 stands
                // for the system template.
                orderTemplateList.Add(new Model.OrderTemplate() { Id = 0, TemplateName = "系统模板" });//增加一个初始化的

                string where = string.Format("[ManufacturersId]='{0}' AND [AffiliationId]='{1}' AND [Category]='{2}'", mGuid, affGuid, (int)ExportMoudulProduct.Order);
                // The query already fixes Category, so the ordering is in effect by SortNumber.
                var _lstOrderTemp = orderTemplateBll.GetModelList(where).OrderBy(a => a.Category).ThenBy(a => a.SortNumber).ToList();
                if (_lstOrderTemp.Count > 0)
                {
                    orderTemplateList.AddRange(_lstOrderTemp);
                }
                // The first template flagged IsDefault supplies the selected id. With none
                // flagged, the result stays 0, the system placeholder, and it is returned as a
                // string.
                var dftMld = orderTemplateList.FirstOrDefault(x => x.IsDefault);
                long maxTemplateId = 0;
                if (dftMld != null)
                {
                    maxTemplateId = dftMld.Id;
                }
                reData.Result = true;
                reData.Message = "获取模板成功";
                reData.ReturnObj = orderTemplateList;
                reData.ReturnObj2 = maxTemplateId.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(reData);
        }


        /// <summary>
        /// 取消客户多级关系
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        string ICustomerOrder.CancelMultiLevel(string mid, string affidataId, string ids)
        {
            ReturnData reData = new ReturnData();
            reData.Message = "取消多级失败";
            try
            {
                // The ids are comma-separated. An empty string yields one empty element, while
                // null throws and ends in the failure response.
                string[] _ids = ids.Split(',');
                var mGuid = Guid.Parse(mid);
                string dbName = new AccountBll().GetDbName(mGuid);
                Account isPowerBll = new Account();
                if (!isPowerBll.isCheckPower(dbName, affidataId, FunctionId.CancalMultiLevelRelationShip))
                {
                    reData.Message = "没有该操作权限";
                    return JsonConvert.SerializeObject(reData);
                }
                CustomerDataBll customerDataBll = new CustomerDataBll(dbName);
                // The business layer's result replaces the whole response, including the preset
                // failure message. The label records that the change came from the supplier's
                // mobile side.
                reData = customerDataBll.CancelMultiLevelFunc(Guid.Parse(affidataId), _ids, "移动端供货端操作");
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(reData);
        }

        /// <summary>
        /// 开通客户多级关系
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        string ICustomerOrder.UpdateMultiLevel(string mid, string affidataId, string ids)
        {
            ReturnData reData = new ReturnData();
            reData.Message = "开通失败";
            try
            {
                string[] _ids = ids.Split(',');
                var mGuid = Guid.Parse(mid);
                string dbName = new AccountBll().GetDbName(mGuid);
                Account isPowerBll = new Account();
                // This checks the same CancalMultiLevelRelationShip permission as
                // CancelMultiLevel, so one grant controls both opening and cancelling.
                if (!isPowerBll.isCheckPower(dbName, affidataId, FunctionId.CancalMultiLevelRelationShip))
                {
                    reData.Message = "没有该操作权限";
                    return JsonConvert.SerializeObject(reData);
                }
                CustomerDataBll customerDataBll = new CustomerDataBll(dbName);
                // The ids are split the same way as in CancelMultiLevel, and the business layer's
                // result becomes the whole response.
                reData = customerDataBll.UpdateMultiLevelFunc(Guid.Parse(affidataId), _ids);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(reData);
        }

        /// <summary>
        /// 发展为客户
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cids">转换客户的ID</param>
        /// <param name="systemUserId">用户ID</param>
        /// <param name="verinfoJson">验证信息</param>
        /// <returns></returns>
        string ICustomerOrder.UpdateFormalCustomer(string mid, string cids, string systemUserId,string verinfoJson)
        {
            ReturnData rd = new ReturnData();
            try
            {
                Guid systemUserTopId = Guid.Empty;
                AccountBll accountBll = new AccountBll();
                var dbName = accountBll.GetDbName(Guid.Parse(mid));
                CustomerDataBll bll = new CustomerDataBll(dbName);
                Account isPowerBll = new Account();
                if (!isPowerBll.isCheckPower(dbName, systemUserId, FunctionId.ProspectCustomerOperation))
                {
                    rd.Message = "没有该操作权限";
                    return JsonConvert.SerializeObject(rd);
                }

                // When cids is blank nothing is converted, and the default ReturnData is returned.
                if (!string.IsNullOrWhiteSpace(cids))
                {
                    var logModel = accountBll.GetAccountInfo(Transform.TransGuid(systemUserId));
                    var rtype = logModel.Type;
                    // The top-level id depends on the login account type. A supplier account is
                    // its own top. A customer account whose customer record has AccountType 2 is
                    // passed on as type 4 and is its own top; any other customer, and any other
                    // account type, uses the login record's ParentId.
                    if (rtype == (int)AccountType.Manufacturers)
                        systemUserTopId = Transform.TransGuid(systemUserId);
                    else if (rtype == (int)AccountType.Customer)
                    {
                        var cdModel = bll.GetModel(Transform.TransGuid(systemUserId));
                        if (2 == cdModel.AccountType)
                        {
                            rtype = 4;
                            systemUserTopId = Transform.TransGuid(systemUserId);
                        }
                        else
                        {
                            rtype = (int)AccountType.Customer;
                            systemUserTopId = logModel.ParentId;
                        }

                    }
                    else
                        systemUserTopId = logModel.ParentId;
                    // The supplier id comes from the login record, not from mid, and the adjusted
                    // type is passed on as an AccountType.
                    rd = bll.UpdateFormalCustomer(logModel.ManufacturersId, cids, systemUserTopId, logModel.Id, (AccountType)rtype);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(rd);
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. Null stays null, which string.Format renders as empty text.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
