/*
 * Serves account-related web service calls: login, checks on whether a cached session may
 * continue, power checks for pages and menus, attachment lookups and the payment methods a buyer
 * may use. Most methods turn a manufacturer id into a database key through AccountBll, then build
 * per-database BLL objects on that key and return a JSON string or a ReturnData. Login01 and
 * Login02 both start from the shared Login method, then run SolbeLiaLoginCheck, IsPublicTestingDB
 * and ContractExpiresCheck, and finally build customer data through GetCustomerInfo, whose Isvalid
 * and IsMulite flags come from walking the customer's ancestor chain. Explicit interface members
 * are reached by casting a new Account to IAccount, so calls between them create fresh instances
 * and share no state. Most exceptions are caught and passed to ExceptionHandler, so callers get a
 * default or partly filled result instead of an error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using Newtonsoft.Json;
using BraveRel.Model;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model.Enum;
using BraveRel.WebService.RequestModel;
using CustomerData = BraveRel.Model.CustomerData;
using CompanyData = BraveRel.Model.CompanyData;
using LevelData = BraveRel.Model.LevelData;
using SystemSetting = BraveRel.Model.SystemSetting;
using StaffData = BraveRel.Model.StaffData;
using ProductData = BraveRel.Model.ProductData;
using DistributionMember = BraveRel.Model.DistributionMember;
using DistributionCommission = BraveRel.Model.DistributionCommission;
using AttachmentData = BraveRel.Model.AttachmentData;
using AttachmentDataTemp = BraveRel.Model.AttachmentDataTemp;
using AttachmentOtherData = BraveRel.Model.AttachmentOtherData;
using AlipayConfig = BraveRel.Model.AlipayConfig;

namespace BraveRel.WebService
{
    /// <summary>
    /// Account 的摘要说明
    /// </summary>
    public class Account : IAccount
    {
        public Dictionary<string, string> PayInfo = new Dictionary<string, string>();

        private CustomerOrderService cuOrderService = new CustomerOrderService();

        /// <summary>
        /// 获取我的工作点数据
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="systemId"></param>
        /// <returns></returns>
        string IAccount.GetMyWorkplace(string mid, string systemId)
        {
            // The dictionary is filled only after every lookup succeeds, so an exception anywhere
            // leaves it empty and the caller receives "{}".
            var result = new Dictionary<string, dynamic>();
            try
            {
                // Both ids come in as strings; mid picks the database through GetDbName, while
                // systemId is the logged-in account whose rights are checked.
                var manuGId = Transform.TransGuid(mid);
                var systemGid = Transform.TransGuid(systemId);
                AccountBll accBll = new AccountBll();
                string dbkey = accBll.GetDbName(manuGId);
                CustomerDataBll cmBll = new CustomerDataBll(dbkey);
                AccountManager accountInfo = accBll.GetAccountById(systemGid);
                Guid createrId = systemGid;
                // A Type 3 account acts for its parent, so the parent's id is used for the level
                // and ownership checks below.
                if (accountInfo.Type == 3)
                {
                    createrId = accountInfo.ParentId;
                }
                bool hadAffCustomer = false;
                // When the effective account is not the manufacturer itself, it sits somewhere
                // below the manufacturer in the multi-level tree, and its depth decides whether it
                // may still bring in affiliated customers.
                if (createrId != manuGId)
                {
                    int levelNumber = accountInfo.MaxLevel;
                    // When the SolbeLia deployment setting is on, the configured level count
                    // replaces the account's own MaxLevel as the depth limit.
                    if (SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting)
                    {
                        levelNumber = SolbeLiaConfig.SolbeLiaSetting_AccountLevelCount;
                    }
                    // The account may promote only while its current depth is below levelNumber -
                    // 1. With levelNumber 3, a depth of 1 gives 1 < 2 and allows promotion; a
                    // depth of 2 gives 2 < 2 and does not.
                    if (cmBll.GetMultiLevelNum(createrId) < levelNumber - 1)
                    {
                        hadAffCustomer = true;
                    }
                }
                else
                {
                    // The manufacturer's own account skips the depth test and uses its
                    // IsMultiLevel flag directly.
                    hadAffCustomer = accountInfo.IsMultiLevel;
                }
                // Shop promotion is shown only when the manufacturer lacks power P912, the account
                // may have affiliated customers, and CheckPower grants P911; because &&
                // short-circuits, CheckPower runs only when the first two conditions hold.
                var isShowShopPromotion = !accBll.NonStandardCheckPower(manuGId, (long)PowerNo.P912) && hadAffCustomer && accBll.CheckPower(manuGId, systemGid, PowerNo.P911, accountInfo.Type, true, dbkey);
                result.Add("IsShowShopPromotion", isShowShopPromotion);
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
            }
            // The result is always a JSON object, even on failure, so callers must test for the
            // IsShowShopPromotion key rather than rely on an error.
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 获取店铺推广的信息
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="systemId"></param>
        /// <returns></returns>
        string IAccount.GetShopPromotion(string mid, string systemId)
        {
            // As in GetMyWorkplace, keys are added only at the end, so any exception returns an
            // empty JSON object.
            var result = new Dictionary<string, dynamic>();
            try
            {
                var manuGid = Transform.TransGuid(mid);
                var systemGid = Transform.TransGuid(systemId);
                AccountBll accBll = new AccountBll();
                string dbkey = accBll.GetDbName(manuGid);
                AccountManager accountInfo = accBll.GetAccountById(systemGid);
                CustomerDataBll cmBll = new CustomerDataBll(dbkey);
                LevelDataBll ldBll = new LevelDataBll(dbkey);
                CompanyDataBll comBll = new CompanyDataBll(dbkey);
                SystemSettingBll systemBll = new SystemSettingBll(dbkey);
                Guid createrId = systemGid;
                // Sub-accounts (Type 3) read and show the promotion settings of their parent
                // account.
                if (accountInfo.Type == 3)
                {
                    createrId = accountInfo.ParentId;
                }
                // When no company row matches, an empty CompanyData takes its place, so
                // CompanyName becomes that object's Name instead of the call throwing.
                string companyName = (comBll.GetModel(string.Format(" ManufacturersId='{0}' ", createrId)) ?? new CompanyData()).Name;
                var companyLogoImg = comBll.GetAppLogoImgUrlUpload(manuGid, createrId);
                // The update power is checked against the logged-in account's own ids, not
                // createrId, so a sub-account needs P91102 in its own right.
                bool shopPromotionCode = accBll.CheckPower(accountInfo.ManufacturersId, accountInfo.ID, PowerNo.P91102, accountInfo.Type, true, dbkey);
                // Only released levels owned by the effective account are listed, in ascending
                // OrderIndex order.
                var levelList = ldBll.GetModelList(string.Format(" Release=1 and ManufacturersId='{0}' ", createrId))
                                     .OrderBy(a => a.OrderIndex)
                                     .ToList();
                // The distribution level is removed from the choices; the comparison lowercases
                // LevelCode, so "Distribution" and "DISTRIBUTION" are dropped as well.
                levelList = levelList.FindAll(l => l.LevelCode.ToLower() != "distribution");
                // The promotion-specific level setting is preferred; when it is missing or empty,
                // the public-login level setting is used instead.
                var settingLevel = systemBll.GetModelByCode("ShopPromotionCustomerLevel", createrId);
                if (string.IsNullOrEmpty(settingLevel))
                {
                    settingLevel = systemBll.GetModelByCode("PublicLoginCustomerLevel", createrId);
                }
                // The stored setting is text; when it is not a positive number, the fallback below
                // applies.
                var levelId = Transform.TransInt64(settingLevel);
                //如果没有设置,使用当前的默认级别
                if (levelId <= 0)
                {
                    // With no usable setting, the account's current default level id is returned.
                    levelId = ldBll.GetDefaultLevelId(createrId);
                }

                result.Add("CompanyName", companyName);
                result.Add("CompanyLogo", companyLogoImg);
                result.Add("UpdatePower", shopPromotionCode);
                // The level id is sent as a string, so clients always get a JSON string here
                // whichever path produced it.
                result.Add("DefaultLevelId", levelId.ToString());
                result.Add("LevelList", levelList);
            }
            catch (Exception exp)
            {
                // Errors are only logged; the caller cannot tell a failure from an account with no
                // data except by the missing keys.
                ExceptionHandler.HandleException(exp);
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 更新店铺推广的级别
        /// </summary>
        /// <param name="levelId"></param>
        /// <param name="systemId"></param>
        /// <returns></returns>
        string IAccount.UpdateLevelWithShopPromotion(string mid, string systemId, string levelId)
        {
            // ReturnData carries the outcome; Result receives the BLL's return value on both the
            // update and the insert path.
            var result = new ReturnData();
            try
            {
                var manuGid = Transform.TransGuid(mid);
                var systemGid = Transform.TransGuid(systemId);
                AccountBll accBll = new AccountBll();
                string dbkey = accBll.GetDbName(manuGid);
                AccountManager accountInfo = accBll.GetAccountById(systemGid);
                SystemSettingBll systemBll = new SystemSettingBll(dbkey);
                Guid createrId = systemGid;
                // The setting is stored against the effective owner, so a sub-account's change
                // updates its parent's promotion level.
                if (accountInfo.Type == 3)
                {
                    createrId = accountInfo.ParentId;
                }
                // Works as an upsert keyed on Code plus CustomerId: an existing row has only its
                // Value rewritten, otherwise a new row is inserted.
                if (systemBll.Exists(string.Format("[Code]='{0}' AND [CustomerId]='{1}'", "ShopPromotionCustomerLevel", createrId)))
                {
                    // SqlEscape doubles single quotes in levelId so the value stays inside the
                    // quoted SQL literal of the update clause.
                    result.Result = systemBll.Update(string.Format("[Value]='{0}'", SqlEscape(levelId)),
                                                     string.Format("[Code]='{0}' AND [CustomerId]='{1}'", "ShopPromotionCustomerLevel", createrId));
                }
                else
                {
                    // A new row records the manufacturer from mid and the owner from createrId,
                    // with the raw levelId as Value and the logged-in account name as creator.
                    var model = new SystemSetting()
                    {
                        Id = Guid.NewGuid(),
                        Code = "ShopPromotionCustomerLevel",
                        Name = "店铺推广的扫码级别",
                        ParentId = Guid.Empty,
                        Value = levelId,
                        Value2 = string.Empty,
                        SortNumber = 1,
                        ManufacturersId = manuGid,
                        CustomerId = createrId,
                        Creater = accountInfo.Account,
                        CreatedDate = DateTime.Now,
                        ModifierDate = DateTime.Now,
                        Type = 0
                    };
                    result.Result = systemBll.Add(model);
                }
            }
            catch (Exception exp)
            {
                // On failure only the message is set; Result keeps the value it had before the
                // exception.
                result.Message = "执行异常";
                ExceptionHandler.HandleException(exp);
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 登陆缓存账号后检查账号是否可用
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        string IAccount.CheckAccountState(string userName)
        {
            var result = new ReturnData();
            try
            {
                // GetCustomerInfo is an explicit interface member, so it can only be called
                // through an IAccount reference; a new Account is created for that.
                IAccount iAccount = new Account();
                AccountBll accBll = new AccountBll();
                CustomerData cuModel = null;
                // The account is looked up by login name rather than by id, since this check runs
                // after a cached login restored only the user name.
                LoginData model = accBll.GetAccountInfo2(userName);
                if (model == null)
                {
                    result.Result = false;
                    result.Message = string.Format("登录账号{0}信息不存在", userName);
                    return JsonConvert.SerializeObject(result);
                }
                // Checks run in a fixed order (public testing, contract expiry, account ban, then
                // customer data), and the first failure returns with its message.
                var pubRes = IsPublicTestingDB(model);//是否公告测试
                if (!pubRes.Result)
                {
                    result.Result = false;
                    result.Message = pubRes.Message;
                    return JsonConvert.SerializeObject(result);
                }
                //有效期检查
                var endDateRes = ContractExpiresCheck(model);
                if (!endDateRes.Result)
                {
                    result.Result = false;
                    result.Message = endDateRes.Message;
                    return JsonConvert.SerializeObject(result);
                }
                if (model.IsBan)
                {
                    result.Result = false;
                    result.Message = string.Format("登录账号{0}被禁用(errcode:001)", userName);
                    return JsonConvert.SerializeObject(result);
                }
                // DBName must be filled before GetCustomerInfo, which opens the customer database
                // with it.
                model.DBName = accBll.GetDbName(model.ManufacturersId);
                // Only customer and multi-level accounts get the customer-level checks; every
                // other type passes once the account-level ban check succeeds.
                if (model.Type == (int)AccountType.customer || model.Type == (int)AccountType.multiLevel)//客户账号
                {
                    // isAccbll is true when the account's parent exists as manufacturer data;
                    // those accounts skip the customer-record checks entirely.
                    if (!isAccbll(model))//真实客户
                    {
                        // Passing the login model makes GetCustomerInfo compute Isvalid and
                        // IsMulite from the customer's ancestors.
                        cuModel = iAccount.GetCustomerInfo(model.DBName, model.Id, model);
                        if (cuModel == null)
                        {
                            result.Result = false;
                            result.Message = string.Format("客户账号{0}数据缺失", userName);
                            return JsonConvert.SerializeObject(result);
                        }
                        // Isvalid is set to true by GetCustomerInfo when an ancestor or the parent
                        // is banned, so true here means blocked; errcode 002 marks that case.
                        if (cuModel.Isvalid)
                        {
                            result.Result = false;
                            result.Message = string.Format("登录账号{0}被禁用(errcode:002)", userName);
                            return JsonConvert.SerializeObject(result);
                        }
                        // IsMulite is true when an ancestor, the parent or the manufacturer is not
                        // multi-level; errcode 003 marks that case.
                        if (cuModel.IsMulite)
                        {
                            result.Result = false;
                            result.Message = string.Format("登录账号{0}被禁用(errcode:003)", userName);
                            return JsonConvert.SerializeObject(result);
                        }
                        // The customer record's own ban reuses errcode 001, the same code as the
                        // account-level ban above.
                        if (cuModel.IsBan)
                        {
                            result.Result = false;
                            result.Message = string.Format("登录账号{0}被禁用(errcode:001)", userName);
                            return JsonConvert.SerializeObject(result);
                        }
                    }//假账号
                }
                result.Result = true;
            }
            catch (Exception e)
            {
                // After an exception Result keeps whatever value was set before it, and the
                // message may be empty.
                ExceptionHandler.HandleException(e);
            }
            return JsonConvert.SerializeObject(result);
        }
        string IAccount.CheckAccountStateWxSmall(string mid, string systemId)
        {
            // Wraps the public overload for the mini-program client and serialises its ReturnData.
            return JsonConvert.SerializeObject(CheckAccountState(mid, systemId));
        }
        #region CheckAccountState
        /// <summary>
        /// 登陆缓存账号后检查账号是否可用
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="systemId"></param>
        /// <returns></returns>
        public ReturnData CheckAccountState(string mid, string systemId)
        {
            // Result starts as true, so the empty-id early return and any exception both report
            // the account as usable.
            var result = new ReturnData() { Result = true };
            try
            {

                Guid systemGid = Transform.TransGuid(systemId);
                Guid midGid = Transform.TransGuid(mid);
                // A missing or unparsable id is treated as nothing to check, not as an error.
                if (systemGid == Guid.Empty || midGid == Guid.Empty)
                {
                    return result;
                }
                AccountBll accBll = new AccountBll();
                // GetDB is used here where other methods use GetDbName; the key chooses which
                // database the customer and staff BLLs open.
                string dbkey = accBll.GetDB(midGid);
                CustomerData cuModel = null;
                // State codes 100 to 106 let the client tell apart a deleted account, a missing
                // customer record, bans and paused shops.
                LoginData model = accBll.GetAccountInfo(systemGid);
                if (model == null)
                {
                    result.Result = false;
                    result.Message = "账号已被注销";
                    result.State = 100;
                    return result;
                }
                // A contract-expiry failure puts its code 101 into ReturnObj2 rather than State.
                ReturnData expRes = ContractExpiresCheck(model);
                if (!expRes.Result)
                {
                    result.Result = false;
                    result.Message = expRes.Message;
                    result.ReturnObj2 = 101;
                    return result;
                }
                //客户账号
                cuModel = new CustomerDataBll(dbkey).GetModel(model.Id);
                if (cuModel == null)
                {
                    result.Result = false;
                    result.Message = "当前账号已被注销";
                    result.State = 102;
                    return result;
                }
                // A customer directly under its manufacturer only needs its own ban flag checked,
                // since it has no ancestors to inherit a block from.
                if (cuModel.ParentId == cuModel.ManufacturersId)
                {
                    if (cuModel.IsBan)
                    {
                        result.Result = false;
                        result.Message = "当前账号被禁用，无法登录";
                        result.State = 103;
                        return result;
                    }
                }
                else
                {
                    // For deeper customers SetCustomerValid first fills Isvalid and IsMulite from
                    // the ancestor chain on cuModel, and the checks below read those flags.
                    SetCustomerValid(dbkey, cuModel);
                    if (cuModel.Isvalid)
                    {
                        result.Result = false;
                        result.Message = "店铺暂停开放";
                        result.State = 104;
                        return result;
                    }
                    // IsMulite true means an ancestor, the parent or the manufacturer is not
                    // multi-level, which closes the shop to this customer.
                    if (cuModel.IsMulite)
                    {
                        result.Result = false;
                        result.Message = "店铺暂停开放";
                        result.State = 105;
                        return result;
                    }

                    if (cuModel.IsBan)
                    {
                        result.Result = false;
                        result.Message = "账号被禁用，无法登录";
                        result.State = 103;
                        return result;
                    }

                }
                // A customer linked to a staff account is blocked when that staff record is
                // missing or banned, even if the customer itself passed every other check.
                if (cuModel.StaffAccount != Guid.Empty)
                {
                    var staffData = new StaffDataBll(dbkey).GetModel(cuModel.StaffAccount);
                    if (staffData == null || staffData.Isban)
                    {
                        result.Result = false;
                        result.Message = "关联的员工账号被禁用，无法登录";
                        result.State = 106;
                        return result;
                    }
                }

            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
            }
            return result;
        }
        /// <summary>
        /// Fills Isvalid and IsMulite on the given customer in place; callers read the flags from
        /// the same object afterwards.
        /// </summary>
        public void SetCustomerValid(string _dbName, CustomerData cuModel)
        {
            // Direct children of the manufacturer have no ancestors, so both flags are cleared and
            // no database lookups are made.
            if (cuModel.ParentId == cuModel.ManufacturersId)
            {
                cuModel.Isvalid = false;
                cuModel.IsMulite = false;
                return;
            }
            CustomerDataBll bll = new CustomerDataBll(_dbName);
            AccountBll accBll = new AccountBll();
            // cList holds the customers that GetParentByParentId returns for the parent id; model
            // is the parent itself and manuModel the manufacturer.
            var cList = bll.GetParentByParentId(cuModel.ParentId);
            var model = bll.GetModel(cuModel.ParentId);
            var manuModel = accBll.GetManufacturers(cuModel.ManufacturersId);
            // Isvalid becomes true when any customer in cList or the direct parent is banned.
            bool isBanCu = (cList.Where(a => a.IsBan).ToList().Count > 0 || model.IsBan) ? true : false;
            // IsMulite becomes true when any customer in cList, the direct parent or the
            // manufacturer is not multi-level; for example a multi-level parent under a
            // non-multi-level manufacturer still gives true.
            bool isMultieMan = (cList.Where(a => a.IsMultiLevel == false).ToList().Count > 0 || model.IsMultiLevel == false || manuModel.IsMultiLevel == false) ? true : false;
            // Both flags are written onto the caller's object; nothing is saved to the database
            // here.
            cuModel.Isvalid = isBanCu;
            cuModel.IsMulite = isMultieMan;

        }

        #endregion
        /// <summary>
        /// 登陆缓存账号后检查账号是否可用
        /// </summary>
        /// <param name="accountJson"></param>
        /// <returns></returns>
        string IAccount.CheckAccountUpdateState(string accountJson)
        {
            var result = new ReturnData();
            try
            {
                // An empty input returns an empty string, not a JSON object, so callers must
                // handle both shapes.
                if (string.IsNullOrEmpty(accountJson))
                {
                    return string.Empty;
                }
                try
                {
                    AccountBll accBll = new AccountBll();
                    // The client sends its cached LoginData; only its Id is used to reload the
                    // current stored account, and its Password and Account are compared against
                    // that.
                    LoginData model = JsonConvert.DeserializeObject<LoginData>(accountJson);
                    var curAccount = accBll.GetAccountInfo(model.Id);
                    // The reloaded account goes through the same public-testing and expiry checks
                    // as a fresh login before the cached values are compared.
                    var pubRes = IsPublicTestingDB(curAccount);//是否公告测试
                    if (!pubRes.Result)
                    {
                        result.Result = false;
                        result.Message = pubRes.Message;
                        return JsonConvert.SerializeObject(result);
                    }
                    //有效期检查
                    var endDateRes = ContractExpiresCheck(curAccount);
                    if (!endDateRes.Result)
                    {
                        result.Result = false;
                        result.Message = endDateRes.Message;
                        return JsonConvert.SerializeObject(result);
                    }
                    // CheckAccount replaces result completely, so its Result and Message are what
                    // the caller sees unless a later check fails.
                    result = CheckAccount(curAccount);
                    if (result.Result == false)
                    {
                        return JsonConvert.SerializeObject(result);
                    }
                    // The password comparison runs only when the cached copy still holds a
                    // password, so a cache without one is not forced to log in again.
                    if (!string.IsNullOrEmpty(model.Password) && model.Password != curAccount.Password)
                    {
                        result.Result = false;
                        result.Message = "当前账号登陆密码已更新，请重新登陆";
                        return JsonConvert.SerializeObject(result);
                    }
                    // Account names are compared trimmed and case-insensitively, so a change in
                    // case or spacing alone does not end the session.
                    if (!string.IsNullOrEmpty(model.Account) && model.Account.ToLower().Trim() != curAccount.Account.ToLower().Trim())
                    {
                        result.Result = false;
                        result.Message = "当前账号名称已更新，请重新登陆";
                        // The mismatch is logged through MaskLoginDataForLog so the cached
                        // passwords do not reach the log.
                        ExceptionHandler.HandleException(string.Format("新账号:{0},旧登录信息:{1}", curAccount.Account, MaskLoginDataForLog(model)));
                        return JsonConvert.SerializeObject(result);
                    }
                    result.Result = true;
                }
                catch (Exception e)
                {
                    // Any failure inside the check returns an empty string, the same as empty
                    // input, rather than a JSON failure.
                    ExceptionHandler.HandleException(e);
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// Shared account and customer checks for a LoginData already loaded; it sets DBName on the
        /// given model as a side effect.
        /// </summary>
        public ReturnData CheckAccount(LoginData model)
        {
            var result = new ReturnData();
            IAccount iAccount = new Account();
            CustomerData cuModel = null;
            AccountBll accBll = new AccountBll();
            // A null model, such as when the reload by id found nothing, fails with a not-found
            // message.
            if (model == null)
            {
                result.Result = false;
                result.Message = "当前账号信息不存在";
                return result;
            }
            if (model.IsBan)
            {
                result.Result = false;
                result.Message = "当前账号被禁用(errcode:001)";
                return result;
            }
            // DBName is resolved from the manufacturer id before GetCustomerInfo needs it, and
            // stays set on the caller's object.
            model.DBName = accBll.GetDbName(model.ManufacturersId);
            //客户账号
            if (model.Type == (int)AccountType.customer || model.Type == (int)AccountType.multiLevel)
            {
                if (!isAccbll(model))//真实客户
                {
                    cuModel = iAccount.GetCustomerInfo(model.DBName, model.Id, model);
                    if (cuModel == null)
                    {
                        result.Result = false;
                        result.Message = "当前账号的客户数据缺失";
                        return result;
                    }
                    // Isvalid true means an ancestor or the parent is banned; errcodes 002, 003
                    // and 001 mirror those in CheckAccountState.
                    if (cuModel.Isvalid)
                    {
                        result.Result = false;
                        result.Message = "当前账号被禁用(errcode:002)";
                        return result;
                    }
                    if (cuModel.IsMulite)
                    {
                        result.Result = false;
                        result.Message = "当前账号被禁用(errcode:003)";
                        return result;
                    }
                    if (cuModel.IsBan)
                    {
                        result.Result = false;
                        result.Message = "当前账号被禁用(errcode:001)";
                        return result;
                    }
                }//假账号
            }
            result.Result = true;
            return result;
        }

        /// <summary>
        /// 获取客服页面跳转链接
        /// </summary>
        /// <param name="source">来源</param>
        /// <param name="username">账号</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        string IAccount.CreateJumpCustomerServiceLink(int source, string username, string password)
        {
            string url = string.Empty;
            try
            {
                // The URL is built entirely by TokenHelp from the source, user name and password;
                // an exception leaves an empty string.
                url = TokenHelp.GetCustomerServiceUrl(source, username, password);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return url;
        }

        /// <summary>
        /// 点击聊天记录跳转到客服页面
        /// </summary>
        /// <param name="source">来源</param>
        /// <param name="username">账号</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        string IAccount.CreateJumpUserChatLink(int source, string username, string password, string targetId, string productId)
        {
            string url = string.Empty;
            try
            {
                // Same pattern as the customer service link, with the chat target and product also
                // passed to TokenHelp.
                url = TokenHelp.GetUserChatUrl(source, username, password, targetId, productId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return url;
        }

        /// <summary>
        ///  //获取服务端未读数量
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="affidataId"></param>
        /// <param name="systemUserId"></param>
        /// <returns></returns>
        string IAccount.GetKefuNotReadMsgCount(string dbkey, string affidataId, string systemUserId, bool isSupply)
        {
            var result = new JsonBase();
            try
            {
                CustomerServiceRecordBll csBll = new CustomerServiceRecordBll(dbkey);
                CustomerDataBll cmBll = new CustomerDataBll(dbkey);
                StaffDataBll sfBll = new StaffDataBll(dbkey);
                PowerDataBll pdBll = new PowerDataBll(dbkey);
                AccountBll accBll = new AccountBll();

                // mid stays Guid.Empty when no staff or customer record is found, and the power
                // checks below then run against Guid.Empty.
                var mid = Guid.Empty;
                var hasManuKefu = false;
                // The unread count counts records whose TargetUserId is this user, with quotes
                // doubled by SqlEscape.
                result.ReturnObj = csBll.GetNotReadCount(string.Format("[TargetUserId]='{0}'", SqlEscape(systemUserId)));
                // Supply-side users are looked up as staff and must themselves be customer service
                // staff; buy-side users are looked up as customers and only give the manufacturer
                // id.
                if (isSupply)
                {
                    StaffData stModel = sfBll.GetModel(Transform.TransGuid(systemUserId));
                    if (stModel != null)
                    {
                        mid = stModel.ManufacturersId;
                        hasManuKefu = stModel.IsCustomerService;
                    }
                }
                else
                {
                    CustomerData cModel = cmBll.GetModel(Transform.TransGuid(systemUserId));
                    if (cModel != null)
                    {
                        mid = cModel.ManufacturersId;
                    }
                }
                // open1 is the manufacturer's P209 power, plst the public customer service staff
                // for this affiliation, and open2 the P212 power.
                var open1 = accBll.NonStandardCheckPower(mid, (long)PowerNo.P209);
                var plst = new StaffDataBll(dbkey).GetAllPublicKeFu(mid, Transform.TransGuid(affidataId));
                var open2 = accBll.NonStandardCheckPower(mid, (long)PowerNo.P212);
                // ReturnObj2 tells whether customer service chat is available. Supply side needs
                // P209, at least one public staff member and a customer-service staff user; buy
                // side needs P209 and either public staff or P212. For example, a buyer with P209,
                // no public staff and P212 gets true.
                result.ReturnObj2 = isSupply ? open1 && plst.Count > 0 && hasManuKefu : open1 && (plst.Count > 0 || open2);
                result.Result = true;
            }
            catch (Exception exp)
            {
                ExceptionHandler.HandleException(exp);
            }

            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 跳转到店铺客服页面
        /// </summary>
        /// <param name="jsonParam">来源、账号、密码、店铺Id及店铺类型</param>
        /// <returns></returns>
        public string CreateJumpUserChatShopLink(string jsonParam)
        {
            string url = string.Empty;
            try
            {
                // The JSON parameter carries the source, credentials, shop id and shop type; a
                // malformed parameter is logged and an empty URL is returned.
                var param = JsonConvert.DeserializeObject<CustomerServiceShopUrlParameter>(jsonParam);
                url = TokenHelp.GetUserChatShopUrl(param.source, param.username, param.password, param.shopId, param.shopType);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return url;
        }

        /// <summary>
        /// 获取客服聊天的店铺列表
        /// </summary>
        /// <param name="jsonParam"></param>
        /// <returns></returns>
        public ReturnData GetCustomerServiceShopList(string jsonParam)
        {
            string dbkey = "";
            int totalSize = 0;
            AccountBll accBll = new AccountBll();
            // The message starts as a failure text and is replaced only when the listing succeeds.
            var result = new ReturnData() { Message = "调用失败" };

            try
            {
                var param = JsonConvert.DeserializeObject<CustomerServiceParameter>(jsonParam);
                Guid ManufacturersId = Transform.TransGuid(param.ManufacturersId);
                Guid customerId = Transform.TransGuid(param.CustomerId);
                // Both ids are required; a missing or unparsable one stops the call before any
                // database work.
                if (ManufacturersId == Guid.Empty || customerId == Guid.Empty)
                {
                    result.Message = "参数错误";
                    return result;
                }
                // An empty database key means the manufacturer is unknown.
                dbkey = accBll.GetDB(ManufacturersId);
                if (string.IsNullOrEmpty(dbkey))
                {
                    result.Message = "厂家不存在";
                    return result;
                }

                CustomerServiceRecordBll csBll = new CustomerServiceRecordBll(dbkey);
                // The listing is paged by PageSize and PageIndex from the parameter, and only the
                // page's rows are returned in ReturnObj.
                var list = csBll.GetCustomerServiceShopList(customerId, param.PageSize, param.PageIndex, out totalSize);

                result.Result = true;
                result.Message = "调用成功";
                result.ReturnObj = list;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取店铺/商品的电话
        /// </summary>
        /// <param name="jsonParam"></param>
        /// <returns></returns>
        public ReturnData GetCustomerServicePhone(string jsonParam)
        {
            string tel = "";
            AccountBll accBll = new AccountBll();
            ProductDataBll productBll = null;
            CompanyDataBll companyBll = null;
            SupplierBll supBll = null;
            var result = new ReturnData() { Message = "调用失败" };

            try
            {
                var param = JsonConvert.DeserializeObject<CustomerServicePhoneParameter>(jsonParam);
                Guid ManufacturersId = Transform.TransGuid(param.ManufacturersId);
                Int64 productId = Transform.TransInt64(param.ProductId);
                // A product id of 0 counts as missing, the same as an empty manufacturer id.
                if (ManufacturersId == Guid.Empty || productId == 0)
                {
                    result.Message = "参数错误";
                    return result;
                }
                var dbkey = accBll.GetDB(ManufacturersId);
                productBll = new ProductDataBll(dbkey);
                companyBll = new CompanyDataBll(dbkey);
                supBll = new SupplierBll(dbkey);

                var pmodel = productBll.GetModel(productId);
                if (pmodel == null)
                {
                    result.Message = "商品不存在";
                    return result;
                }
                // A product with a supplier returns the supplier's mobile number; otherwise the
                // owning shop's company phone is used.
                if (pmodel.SupplierId != Guid.Empty)
                {
                    var model = supBll.GetModel(pmodel.SupplierId);
                    if (model == null)
                    {
                        result.Message = "商品的供应商不存在";
                        return result;
                    }
                    tel = model.Mobile;
                }
                else
                {
                    // The shop is the product's CustomerId when set, otherwise its manufacturer,
                    // so products listed by the manufacturer itself fall back to the
                    // manufacturer's company.
                    Guid customerId = pmodel.CustomerId != Guid.Empty ? pmodel.CustomerId : pmodel.ManufacturersId;
                    var model = companyBll.GetModel(string.Format("ManufacturersId='{0}'", customerId));
                    if (model == null)
                    {
                        result.Message = "商品的所属店铺不存在";
                        return result;
                    }
                    tel = model.Linkphone;
                }

                // An empty phone leaves Result false with the default failure message, even though
                // the product and owner were found.
                if (!string.IsNullOrEmpty(tel))
                {
                    result.Result = true;
                    result.Message = "调用成功";
                    result.ReturnObj = new { tel = tel };
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }
        string IAccount.DeleteDistribution(string mid, long Id, string customerId)
        {
            string returnMes = string.Empty;
            try
            {
                // Guid.Parse throws on a malformed mid, which is caught, and an empty message is
                // returned.
                new DistributionMemberBll(new AccountBll().GetDbName(Guid.Parse(mid))).DeleteDistributionRecover(Id, out returnMes, Transform.TransGuid(customerId));
                // The message returned by the BLL is always passed to HandleException as well, so
                // each call leaves a log entry even on success.
                ExceptionHandler.HandleException(returnMes);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
            }
            return returnMes;
        }
        string IAccount.GetComPanyLogoUrl(string mid, string type)
        {
            try
            {
                // mid here is used both to find the database and as a customer id, so the same
                // value may stand for a customer or a manufacturer.
                if (!string.IsNullOrWhiteSpace(mid))
                {
                    var dbkey = new BraveRel.BLL.AccountBll().GetDB(Guid.Parse(mid));
                    if (!string.IsNullOrEmpty(dbkey))
                    {
                        // customerModel tells which path applies: a customer record with this id,
                        // or no record for a supplier-side account.
                        var customerModel = new BLL.CustomerData(dbkey).GetModel(Guid.Parse(mid));

                        // The company row is the one owned by mid itself.
                        var companyModel = new BLL.CompanyData(dbkey).GetModel(string.Format("  ManufacturersId='{0}'", mid));
                        if (customerModel != null)  //客户账号
                        {
                            if (companyModel != null && !string.IsNullOrWhiteSpace(companyModel.AppLogoImg))
                            {
                                // A customer with its own logo gets a relative path of
                                // manufacturer id, owner id, "CompanyLogo", company id and file
                                // name.
                                return string.Format("{0}/{1}/CompanyLogo/{2}/{3}", customerModel.ManufacturersId, companyModel.ManufacturersId, companyModel.Id, companyModel.AppLogoImg);
                            }
                            else //假账号
                            {
                                // Without its own logo, the customer falls back to the logo URL
                                // CompanyDataBll resolves from its manufacturer and parent.
                                return new CompanyDataBll(dbkey).GetAppLogoImgUrl(customerModel.ManufacturersId, customerModel.ParentId);
                            }
                        }
                        else
                        {
                            // A non-customer id gets a path only when its own company has a logo;
                            // otherwise the method ends with an empty string.
                            if (companyModel != null && !string.IsNullOrWhiteSpace(companyModel.AppLogoImg))
                            {
                                //供应商
                                return string.Format("{0}/{1}/CompanyLogo/{2}/{3}", mid, companyModel.ManufacturersId, companyModel.Id, companyModel.AppLogoImg);
                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);

            }
            return string.Empty;
        }

        string IAccount.GetLoginInAccountList(string accountOrPhone, string pwd, string mid, bool islogoBefore, bool isStaff, string userId)
        {
            // The default message is the generic wrong-credentials text, so every early return and
            // failure looks the same to the client.
            ReturnData result = new ReturnData();
            result.Message = "账号或密码错误";
            try
            {
                // The literal "undefined" from a client script is treated like an empty account.
                if (string.IsNullOrEmpty(accountOrPhone.Trim()) || accountOrPhone == "undefined")
                {
                    return JsonConvert.SerializeObject(result);
                }
                // The "switchAccount" setting decides whether every matching account is returned
                // for switching or only one.
                var switchAccount = Comm.ConfigHelper.GetConfig("utility", "SystemOpen", "switchAccount");

                List<LoginData> linList = new List<LoginData>();
                // An empty password becomes null before being passed to LoginInAccountList.
                if (string.IsNullOrEmpty(pwd))
                {
                    pwd = null;
                }
                else
                {
                    //判断小程序密码是不是MD5加密
                    string sf = pwd.Substring(pwd.Length - 2, 2);
                    // A password that is 24 characters long and ends in "==" is taken as already
                    // hashed and passed through; anything else is hashed with MD5encryption.MD5. A
                    // one-character password makes Substring throw, which the catch turns into the
                    // generic failure.
                    if (!(pwd.Contains("==") && sf.Contains("==") && pwd.Length == 24))//不是MD5加密密码
                    {
                        pwd = MD5encryption.MD5(pwd);
                    }

                }
                // An empty mid gives Guid.Empty; a malformed one throws and ends in the generic
                // failure.
                Guid mguid = string.IsNullOrEmpty(mid) ? Guid.Empty : Guid.Parse(mid);


                var acbll = new AccountBll();
                // The tuple carries the manufacturer id, a false flag and an empty id list into
                // the BLL call.
                Tuple<Guid, bool, List<Guid>> tuple = new Tuple<Guid, bool, List<Guid>>(mguid, false, new List<Guid>());
                // isStaff selects account type 3, otherwise 0 is passed.
                IList<LoginData> lglist = acbll.LoginInAccountList(accountOrPhone, pwd, tuple, isStaff ? 3 : 0, userId);
                // Accounts whose name ends in "-share" or "-staff", in any case, are removed
                // before the list is used.
                lglist = lglist.Where(t => !t.Account.ToLower().EndsWith("-share") && !t.Account.ToLower().EndsWith("-staff")).ToList();
                if (lglist != null && lglist.Count > 0)
                {
                    // Switching returns every account only when the setting is "yes" and no userId
                    // was given; otherwise at most one account is returned.
                    if (switchAccount.Equals("yes") && string.IsNullOrWhiteSpace(userId))
                    {
                        // IsMoreLoginAccount replaces result entirely, including Result and
                        // Message.
                        result = acbll.IsMoreLoginAccount(accountOrPhone, pwd, true, tuple);
                        if (result.Result)
                        {
                            //取厂家id不重复的数据，并返回可切换的账号列表
                            var loglist = (List<LoginData>)result.ReturnObj;
                            // Keeps the first account for each ParentId: FindIndex gives the first
                            // index with the same ParentId, which equals i only on its first
                            // occurrence. ParentIds [A, B, A] keep indices 0 and 1.
                            var lgm = loglist.Where((x, i) => loglist.FindIndex(z => z.ParentId == x.ParentId) == i).ToList();
                            CompanyDataBll cbll = null;
                            // 获取logo
                            for (int i = 0; i < lgm.Count; i++)
                            {
                                // Each account may live in a different database, so the company
                                // BLL is rebuilt from that entry's DBName.
                                cbll = new CompanyDataBll(lgm[i].DBName);
                                // The parent's company logo is preferred.
                                var cmodel = cbll.GetModel(string.Format("[ManufacturersId]='{0}'", lgm[i].ParentId));
                                if (cmodel != null && !string.IsNullOrEmpty(cmodel.AppLogoImg))
                                {
                                    // The URL starts with a slash, and LoginUrl is set on every
                                    // account sharing that ParentId, not only the deduplicated
                                    // one.
                                    var logrul = string.Format("/{0}/{1}/CompanyLogo/{2}/{3}", lgm[i].ManufacturersId, lgm[i].ParentId, cmodel.IdStr, cmodel.AppLogoImg);
                                    loglist.Where(a => a.ParentId == lgm[i].ParentId).ToList().ForEach(p => p.LoginUrl = logrul);
                                }
                                else
                                {
                                    // Without a parent logo, the manufacturer's company is used;
                                    // the URL is built whenever that company exists, even if its
                                    // AppLogoImg is empty.
                                    cmodel = cbll.GetModel(string.Format("[ManufacturersId]='{0}'", lgm[i].ManufacturersId));
                                    if (cmodel != null)
                                    {
                                        var logrul = string.Format("/{0}/{1}/CompanyLogo/{2}/{3}", lgm[i].ManufacturersId, lgm[i].ManufacturersId, cmodel.IdStr, cmodel.AppLogoImg);
                                        loglist.Where(a => a.ParentId == lgm[i].ParentId).ToList().ForEach(p => p.LoginUrl = logrul);
                                    }
                                }
                            }
                            // The full list, now carrying LoginUrl values, is returned, not the
                            // deduplicated one.
                            result.ReturnObj = loglist;
                        }
                    }
                    else
                    {
                        // Outside switch mode the first matching account is returned alone, in a
                        // one-item list.
                        result.Result = true;
                        IList<LoginData> linlist = new List<LoginData>();
                        if (lglist.Count > 1)
                        {
                            linlist.Add(lglist[0]);
                        }
                        else
                        {
                            linlist = lglist;
                        }
                        result.ReturnObj = linlist;
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                result.Message = "账号或密码错误";
            }
            return JsonConvert.SerializeObject(result);
        }

        public string GetLoginInAccountListForSmallCard(string accountOrPhone, string pwd, string mid, bool islogoBefore, bool isStaff, string userId)
        {
            ReturnData result = new ReturnData();
            result.Message = "账号或密码错误";
            try
            {
                // Same front checks as GetLoginInAccountList, but names ending in "-share" or
                // "-staff" are not filtered out here.
                if (string.IsNullOrEmpty(accountOrPhone.Trim()) || accountOrPhone == "undefined")
                {
                    return JsonConvert.SerializeObject(result);
                }
                var switchAccount = Comm.ConfigHelper.GetConfig("utility", "SystemOpen", "switchAccount");
                List<LoginData> linList = new List<LoginData>();
                // Without a userId a non-empty password is always hashed and an empty one becomes
                // null; with a userId the password is left for the check below.
                pwd = string.IsNullOrWhiteSpace(userId) ? string.IsNullOrEmpty(pwd) ? null : MD5encryption.MD5(pwd) : pwd;
                // With a userId, the 24-character "=="-ending test decides whether to hash. A null
                // or one-character password makes Substring throw, which ends in the generic
                // failure.
                if (!string.IsNullOrWhiteSpace(userId))//小程序名片登陆
                {
                    //判断小程序密码是不是MD5加密
                    string sf = pwd.Substring(pwd.Length - 2, 2);
                    if (!(pwd.Contains("==") && sf.Contains("==") && pwd.Length == 24))//不是MD5加密密码
                    {
                        pwd = MD5encryption.MD5(pwd);
                    }
                }
                // As in GetLoginInAccountList, an empty mid means Guid.Empty and a malformed one
                // fails.
                Guid mguid = string.IsNullOrEmpty(mid) ? Guid.Empty : Guid.Parse(mid);
                Tuple<Guid, bool, List<Guid>> tuple = new Tuple<Guid, bool, List<Guid>>(mguid, false, new List<Guid>());
                IList<LoginData> lglist = new AccountBll().LoginInAccountList(accountOrPhone, pwd, tuple, isStaff ? 3 : 0, userId);
                if (lglist != null && lglist.Count > 0)
                {
                    if (switchAccount.Equals("yes") && string.IsNullOrWhiteSpace(userId))
                    {
                        // Switch mode uses the small-card variant of the multi-account lookup, and
                        // no logo URLs are added.
                        result = new AccountBll().IsMoreLoginAccountForSmallCard(accountOrPhone, pwd, true, tuple);
                        if (result.Result)
                        {
                            result.ReturnObj = (List<LoginData>)result.ReturnObj;
                        }
                    }
                    else
                    {
                        // Outside switch mode only the first account is returned.
                        result.Result = true;
                        IList<LoginData> linlist = new List<LoginData>();
                        // 多个账号时只返回第一个账号
                        if (lglist.Count > 1)
                        {
                            linlist.Add(lglist[0]);
                        }
                        else
                        {
                            linlist = lglist;
                        }
                        result.ReturnObj = linlist;
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                result.Message = "账号或密码错误";
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// Adds distribution details to each account of a client-sent list and returns the list
        /// re-serialised.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "<Pending>")]
        public string GetAccountflag(string accountJson)
        {
            List<LoginData> loglist = null;
            try
            {
                CustomerDataBll cbll = null;
                DistributionMemberBll dmbll = null;
                // The input is the list of accounts the client holds; each entry names its own
                // database through DBName.
                loglist = JsonConvert.DeserializeObject<List<LoginData>>(accountJson);
                CustomerData ccmodel = null;
                DistributionMember dmmodel = null;
                for (int i = 0; i < loglist.Count; i++)
                {
                    // New BLLs are made for each entry because entries may sit in different
                    // databases.
                    cbll = new CustomerDataBll(loglist[i].DBName);
                    dmbll = new DistributionMemberBll(loglist[i].DBName);
                    // Only Type 2 accounts get CustomerInfo; other entries are returned unchanged.
                    if (loglist[i].Type == 2)
                    {
                        // The released distribution level of the account's parent is looked up for
                        // comparison with the customer's level.
                        LevelData levelModel = new LevelDataBll(loglist[i].DBName).GetModel("ManufacturersId='" + loglist[i].ParentId + "' AND LevelCode='distribution' AND Release=1 ");
                        ccmodel = cbll.GetModel(loglist[i].Id);
                        // dmmodel is an approved, released distribution-member row linking the
                        // customer to its parent.
                        dmmodel = dmbll.GetModel("QuarazoDataId='" + ccmodel.ParentId + "' and CustomerId='" + ccmodel.Id + "' and AuditState=1 and Release=1 ");
                        // DisUserType becomes 1 when such a row exists, the customer's level is
                        // the distribution level and DistributionMemberId is 0; otherwise 0.
                        ccmodel.DisUserType = (dmmodel != null
                                               && ccmodel != null
                                               && ccmodel.LevelId == levelModel.Id
                                               && ccmodel.DistributionMemberId == 0) ? 1 : 0;
                        loglist[i].CustomerInfo = ccmodel;
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
            }
            // After an exception, entries already handled keep their CustomerInfo; if the input
            // could not be parsed, the output is "null".
            return JsonConvert.SerializeObject(loglist);
        }

        /// <summary>
        /// Password login that returns a hand-built or serialised JSON string with a "scuess" flag,
        /// customer info and account info.
        /// </summary>
        string IAccount.Login01(string userName, string pwd, bool isLogin)
        {
            // Default failure response, returned unchanged when no branch below replaces it.
            string returnMes = "{\"scuess\":\"false\",\"msg\":\"用户名或密码错误\"}";

            // Login and GetCustomerInfo are explicit interface members, reached through this
            // IAccount reference.
            IAccount account = new Account();
            // Login returns null on wrong credentials or when an exception happens before the
            // account is loaded.
            var model = account.Login(userName, pwd, isLogin);
            if (model == null) return returnMes;

            // Deployment, public-testing and expiry checks run in this order, and the first
            // failure returns its message at once.
            var solbeLiaResult = SolbeLiaLoginCheck(model);
            if (solbeLiaResult.Result == false)
                return "{\"scuess\":\"false\",\"msg\":\"" + solbeLiaResult.Message + "\"}";
            var resultPubRes = IsPublicTestingDB(model);
            if (!resultPubRes.Result)
            { return "{\"scuess\":\"false\",\"msg\":\"" + resultPubRes.Message + "\"}"; }
            ReturnData resultEndDate = ContractExpiresCheck(model);
            if (!resultEndDate.Result)
            { return "{\"scuess\":\"false\",\"msg\":\"" + resultEndDate.Message + "\"}"; }

            CustomerData cuModel = null;
            // One company BLL on the account's database serves the logo helper and the company
            // lookups below.
            var companyDataBll = new CompanyDataBll(model.DBName);

            // Builds "{manufacturer}/{id}/CompanyLogo/{company IdStr}/{file}" for the company
            // owned by id, or an empty string when that company or its logo is missing.
            Func<Guid, string> setAppLogoImgName = (id) =>
            {
                string logoName = string.Empty;
                string url = string.Empty;
                var cmodel = companyDataBll.GetModel(string.Format("manufacturersId='{0}'", id));
                if (cmodel != null && !string.IsNullOrEmpty(cmodel.AppLogoImg))
                {
                    logoName = cmodel.AppLogoImg;
                    url = string.Format("{0}/{1}/CompanyLogo/{2}", model.ManufacturersId, id, cmodel.IdStr);
                }
                if (!string.IsNullOrEmpty(logoName))
                {
                    return string.Format("{0}/{1}", url, logoName);
                }
                return string.Empty;
            };
            // url1 is the manufacturer-level logo URL, sent as ManuLogoImgUrl on every success
            // path.
            var url1 = companyDataBll.GetAppLogoImgUrl(model.ManufacturersId, model.ParentId);
            // Customer and multi-level accounts go through the customer paths; supplier and staff
            // accounts take the next branch; any other type keeps the default failure.
            if (model.Type == (int)AccountType.customer || model.Type == (int)AccountType.multiLevel)
            {
                // isSuper is true when the account's parent exists as manufacturer data; those
                // accounts take the simpler path in the else branch.
                bool isSuper = isAccbll(model);
                bool isOk = false;
                // appProduct is the product-list setting for the parent, sent as
                // isAppProductShowMulti.
                var appProduct = new SystemService().GetAllowProductListSet(model.DBName, model.ParentId.ToString());
                //假账号登陆改为假客户方式登陆
                if (!isSuper)
                {
                    // With the model passed in, Isvalid and IsMulite are computed from the
                    // ancestor chain; a null result leaves the default failure.
                    cuModel = account.GetCustomerInfo(model.DBName, model.Id, model);
                    if (cuModel != null)
                    {
                        cuModel.isImageSearch = model.isImageSearch;
                        cuModel.IsManuAccount = false; //正常账号登陆新增字段控制登陆的账号

                        // isOk works as a blocked flag: each failing check sets it and its
                        // message, and the success body is built only while it stays false.
                        if (cuModel.Isvalid)
                        {
                            isOk = true;
                            returnMes = "{\"scuess\":\"false\",\"msg\":\"账号被禁用，无法登录，请联系厂家\"}";
                        }
                        if (cuModel.IsMulite)
                        {
                            isOk = true;
                            returnMes = "{\"scuess\":\"false\",\"msg\":\"账号被禁用，无法登录，请联系厂家\"}";
                        }

                        // When distribution accounts may not log in here and DisUserType is 2, the
                        // distribution message replaces any earlier one and no success body is
                        // built.
                        if (Comm.ConfigHelper.IsBanDisAccountLogin() && cuModel.DisUserType == 2)
                        {
                            returnMes = "{\"scuess\":\"false\",\"msg\":\"分销账号，请使用小程序登陆\"}";
                        }
                        else
                        {
                            if (cuModel.IsBan)
                            {
                                isOk = true;
                                returnMes = "{\"scuess\":\"false\",\"msg\":\"账号被禁用，无法登录，请联系厂家\"}";
                            }
                            // Only an account that passed every check reaches this point, where
                            // the full success dictionary is serialised.
                            if (!isOk)
                            {
                                cuModel.CompanyLogoImgName = setAppLogoImgName(model.ParentId);
                                // An agency logo is added only for multi-level accounts, using the
                                // account's own company.
                                var agentUrl = model.IsMultiLevel ? setAppLogoImgName(model.Id) : string.Empty;
                                Dictionary<string, dynamic> resultdic = new Dictionary<string, dynamic>();
                                resultdic.Add("scuess", "true");
                                resultdic.Add("msg", "登录成功!");
                                resultdic.Add("dbName", model.DBName);
                                resultdic.Add("ManufacturersId", model.ManufacturersId);
                                resultdic.Add("ManuLogoImgUrl", url1);
                                resultdic.Add("AgencyLogoImgUrl", agentUrl);
                                resultdic.Add("userName", model.Account);
                                // appProduct is converted to a bool here, whereas the supplier
                                // branch inserts the raw string into the JSON.
                                resultdic.Add("isAppProductShowMulti", Transform.TransBool(appProduct));
                                resultdic.Add("customerInfo", cuModel);
                                resultdic.Add("accountInfo", model);
                                returnMes = JsonConvert.SerializeObject(resultdic);
                            }
                        }
                    }
                }
                else
                {
                    // For parent-is-manufacturer accounts no model is passed, so ancestor flags
                    // are not computed and only the customer's own ban and the distribution rule
                    // apply.
                    cuModel = account.GetCustomerInfo(model.DBName, model.Id, null);
                    if (Comm.ConfigHelper.IsBanDisAccountLogin() && cuModel != null && cuModel.DisUserType == 2)
                    {
                        returnMes = "{\"scuess\":\"false\",\"msg\":\"分销账号，请使用小程序登陆\"}";
                    }
                    else if (cuModel != null && !cuModel.IsBan)
                    {
                        // This success path matches the regular one and also records a visit.
                        cuModel.isImageSearch = model.isImageSearch;
                        cuModel.CompanyLogoImgName = setAppLogoImgName(model.ParentId);
                        var agentUrl = model.IsMultiLevel ? setAppLogoImgName(model.Id) : string.Empty;
                        Dictionary<string, dynamic> resultdic = new Dictionary<string, dynamic>();
                        resultdic.Add("scuess", "true");
                        resultdic.Add("msg", "登录成功!");
                        resultdic.Add("dbName", model.DBName);
                        resultdic.Add("ManufacturersId", model.ManufacturersId);
                        resultdic.Add("ManuLogoImgUrl", url1);
                        resultdic.Add("AgencyLogoImgUrl", agentUrl);
                        resultdic.Add("userName", model.Account);
                        resultdic.Add("isAppProductShowMulti", Transform.TransBool(appProduct));
                        resultdic.Add("customerInfo", cuModel);
                        resultdic.Add("accountInfo", model);
                        returnMes = JsonConvert.SerializeObject(resultdic);
                        //记录访问日志
                        try
                        {
                            //CustomerLogBll.VisitLog_Role_Type 为Enum.LoginSource.HTML5，
                            //而使用的是(int)LoginSource.APP,所以用LoginSource.App
                            new VisitorLoginRecordBll(model.DBName).AddVisitLoginRecord(model.ParentId, model.Id, model.Account, LoginSource.App);
                        }
                        catch (Exception e)
                        {
                            // A failure to record the visit is only logged; the success JSON
                            // already in returnMes is still returned.
                            ExceptionHandler.HandleException(e);
                        }
                    }
                    else if (cuModel != null && cuModel.IsBan)
                    {
                        // A banned customer gets the banned message; a missing customer record
                        // keeps the default wrong-credentials message.
                        returnMes = "{\"scuess\":\"false\",\"msg\":\"账号被禁用，无法登录，请联系厂家\"}";
                    }
                }
            }
            else if (model.Type == (int)AccountType.supplier || model.Type == (int)AccountType.staff)
            {
                // Supplier and staff accounts have no customer record, so a CustomerData is built
                // from company data for the client.
                if (!model.IsBan)
                {
                    //设置为生产厂家
                    if (model.ParentId == Guid.Empty)
                    {
                        // An empty ParentId means the account belongs straight to the
                        // manufacturer, and it is set to the manufacturer id on the model sent
                        // back.
                        model.ParentId = model.ManufacturersId;
                    }
                    // cModel is the company owned by the effective parent; it supplies CompanyId
                    // and CustomerName.
                    var cModel = companyDataBll.GetModel(string.Format("manufacturersId='{0}'", model.ParentId));
                    // The CustomerData built here is never saved; it only shapes the JSON sent to
                    // the client.
                    cuModel = new CustomerData();

                    cuModel.ManufacturersId = model.ManufacturersId; //生产厂家
                    cuModel.ParentId = model.ParentId; //生产厂家
                    // A missing company gives the empty GUID as text rather than null.
                    cuModel.CompanyId = cModel == null ? Guid.Empty.ToString() : cModel.Id.ToString();
                    cuModel.CompanyLogoImgName = setAppLogoImgName(model.ParentId);
                    cuModel.CustomerName = cModel != null ? cModel.Name : string.Empty;
                    // A customer record with the parent's id means the account works for a shop
                    // rather than for the manufacturer.
                    var pcModel = new CustomerDataBll(model.DBName).GetModel(model.ParentId);
                    CompanyData cdatapre = null;
                    // For a shop, ComPanyName and ServerPhone come from the shop's company, and
                    // ServiceComPanyName from the company of the shop's own parent.
                    if (pcModel != null)//店铺
                    {
                        cdatapre = companyDataBll.GetModel(string.Format("manufacturersId='{0}'", pcModel.Id));
                        if (model.Type == 3)//子账号
                        {
                            cdatapre = companyDataBll.GetModel(string.Format("manufacturersId='{0}'", model.ParentId));
                        }
                        cuModel.ComPanyName = cdatapre != null ? cdatapre.Name : string.Empty;
                        cuModel.ServerPhone = cdatapre != null ? cdatapre.ServerPhone : string.Empty;
                        cuModel.IsManuAccount = false;
                        cdatapre = companyDataBll.GetModel(string.Format("manufacturersId='{0}'", pcModel.ParentId));
                        cuModel.ServiceComPanyName = cdatapre != null ? cdatapre.Name : string.Empty;
                    }
                    else//生产厂家账号,主账号
                    {
                        // For a manufacturer account the names come from the parent's company, and
                        // IsManuAccount marks it for the client.
                        cdatapre = companyDataBll.GetModel(string.Format("manufacturersId='{0}'", model.Id));
                        cuModel.ComPanyName = cModel != null ? cModel.Name : string.Empty;
                        cuModel.ServerPhone = cModel != null ? cModel.ServerPhone : string.Empty;
                        cuModel.ServiceComPanyName = cdatapre != null ? cdatapre.Name : string.Empty;
                        cuModel.IsManuAccount = true;
                    }

                    //全量商品对接第三方开关 可以直接使用商品服务中的方法
                    cuModel.isImageSearch = model.isImageSearch;
                    // appProduct is read again for the supplier path and inserted into the JSON as
                    // a raw token, so it must already be valid JSON.
                    var appProduct = new SystemService().GetAllowProductListSet(model.DBName, model.ParentId.ToString());

                    var customerJson = JsonConvert.SerializeObject(cuModel);
                    var accountJson = JsonConvert.SerializeObject(model);
                    // Menu rights are computed by GetMemuPowner and embedded as a nested JSON
                    // value.
                    string menuPower = new Account().GetMemuPowner(model.DBName, model.Id.ToString());
                    // The response is concatenated by hand; string values are wrapped in quotes
                    // while customerInfo, accountInfo and MenuPowerInfo are inserted as serialised
                    // JSON.
                    returnMes = "{\"scuess\":\"true\",\"msg\":\"登录成功!\",\"dbName\":\"" + model.DBName
                              + "\",\"ManufacturersId\":\"" + model.ManufacturersId
                              + "\",\"ManuLogoImgUrl\":\"" + url1
                              + "\",\"userName\":\"" + model.Account
                              + "\",\"isAppProductShowMulti\":" + appProduct
                              + ",\"customerInfo\":" + customerJson
                              + ",\"accountInfo\":" + accountJson
                              + ",\"MenuPowerInfo\":" + menuPower + " }";
                    //记录访问日志
                    try
                    {
                        //CustomerLogBll.VisitLog_Role_Type 为Enum.LoginSource.HTML5，
                        //而使用的是(int)LoginSource.APP,所以用LoginSource.App
                        new VisitorLoginRecordBll(model.DBName).AddVisitLoginRecord(model.ParentId, model.Id, model.Account, LoginSource.App);
                    }
                    catch (Exception e)
                    {
                        // As in the customer path, a failed visit record does not undo the login.
                        ExceptionHandler.HandleException(e);
                    }
                }
                else
                {
                    // Banned supplier and staff accounts are told to contact the administrator
                    // rather than the manufacturer.
                    returnMes = "{\"scuess\":\"false\",\"msg\":\"账号被禁用，无法登录，请联系管理员\"}";
                }
            }
            //记录用户登录日志 begin 
            LogHelper.WriteLoginLog("账号:" + userName + "—登录时间：" + DateTime.Now.ToString() + "—账号信息" + MaskLoginDataForLog(model), model != null ? model.DBName : userName, "Login");
            //记录用户登录日志 end 

            return returnMes;

        }

        /// <summary>
        /// Mini-program login; staffId may be a staff GUID or a JSON object with staffId, staffName
        /// and disMemberId, used both for distribution linking and for binding the customer to a
        /// staff member.
        /// </summary>
        string IAccount.Login02(string userName, string passWord, bool isLogin, string staffId)
        {

            // Default failure response, kept when model is null and the account-existence check
            // below finds a match.
            string returnMes = "{\"scuess\":\"false\",\"msg\":\"用户名或密码错误\"}";
            IAccount account = new Account();
            CustomerData cuModel = null;
            // isLogin is passed on to Login.
            var model = account.Login(userName, passWord, isLogin);
            bool bol = false;
            string appProduct = string.Empty;
            // All three checks run before model is tested, and each returns a failure for null;
            // the model != null guards keep those failures from being reported as messages.
            var resultPubRes = IsPublicTestingDB(model);
            var resultEndDate = ContractExpiresCheck(model);
            var solbeLiaResult = SolbeLiaLoginCheck(model);
            // Precedence is deployment check first, then public testing, then contract expiry.
            if (model != null && !solbeLiaResult.Result)
            {
                returnMes = "{\"scuess\":\"false\",\"msg\":\"" + solbeLiaResult.Message + "\"}";
            }
            else
            {
                if (model != null && !resultPubRes.Result)
                { returnMes = "{\"scuess\":\"false\",\"msg\":\"" + resultPubRes.Message + "\"}"; }
                else
                {
                    if (model != null && !resultEndDate.Result)
                    { returnMes = "{\"scuess\":\"false\",\"msg\":\"" + resultEndDate.Message + "\"}"; }
                    else
                    {
                        // Customer and multi-level accounts take the customer paths.
                        if (model != null && (model.Type == (int)AccountType.customer || model.Type == (int)AccountType.multiLevel))
                        {
                            bool isSuper = isAccbll(model);
                            // The product-list setting is read for the parent before the paths
                            // split.
                            appProduct = new SystemService().GetAllowProductListSet(model.DBName, model.ParentId.ToString());
                            //假账号登陆改为假客户方式登陆
                            if (!isSuper)
                            {
                                // The regular path computes the ancestor flags and blocks on any
                                // of them.
                                cuModel = account.GetCustomerInfo(model.DBName, model.Id, model);
                                bol = false;
                                if (cuModel != null)
                                {
                                    cuModel.isImageSearch = model.isImageSearch;
                                    cuModel.IsManuAccount = false; //正常账号登陆新增字段控制登陆的账号
                                    // bol plays the same role as isOk in Login01: any failing flag
                                    // sets it and the message.
                                    if (cuModel.Isvalid)
                                    {
                                        bol = true;
                                        returnMes = "{\"scuess\":\"false\",\"msg\":\"账号被禁用，无法登录，请联系厂家\"}";
                                    }
                                    if (cuModel.IsMulite)
                                    {
                                        bol = true;
                                        returnMes = "{\"scuess\":\"false\",\"msg\":\"账号被禁用，无法登录，请联系厂家\"}";
                                    }
                                    if (cuModel.IsBan)
                                    {
                                        bol = true;
                                        returnMes = "{\"scuess\":\"false\",\"msg\":\"账号被禁用，无法登录，请联系厂家\"}";
                                    }
                                    // The staffId parameter is only parsed here for distribution
                                    // linking; its staff binding happens after a successful login.
                                    if (!bol)
                                    {
                                        try
                                        {
                                            if (!string.IsNullOrEmpty(staffId))
                                            {
                                                // A plain GUID skips distribution handling; anything
                                                // else is parsed as JSON.
                                                if (!Guid.TryParse(staffId, out Guid tempStaffId))
                                                {
                                                    var loginParam = JsonConvert.DeserializeObject<loginParam>(staffId);
                                                    var disMemberId = loginParam.disMemberId;
                                                    // A non-zero disMemberId asks GetSmallDisCustomer to
                                                    // link the customer under that distribution member;
                                                    // on success the customer is reloaded so the
                                                    // response shows the new state.
                                                    if (Transform.TransInt64(disMemberId) != 0)
                                                    {
                                                        var result = new DistributionMemberBll(model.DBName).GetSmallDisCustomer(cuModel.ManufacturersId, cuModel.ParentId, Transform.TransInt64(disMemberId), cuModel.Id);
                                                        if (result.Result)
                                                        {
                                                            cuModel = account.GetCustomerInfo(model.DBName, model.Id, model);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            // A malformed staffId is logged and login continues
                                            // with the customer as loaded.
                                            ExceptionHandler.HandleException(e, "小程序登陆参数staffid传输有误");
                                        }
                                        // Logo and company id come from the manufacturer's
                                        // company, not the parent's as in Login01.
                                        CompanyData cdata = new CompanyDataBll(model.DBName).GetModel(string.Format("manufacturersId='{0}'", model.ManufacturersId));
                                        cuModel.CompanyLogoImgName = cdata != null ? cdata.AppLogoImg : string.Empty;
                                        cuModel.CompanyId = cdata != null ? cdata.IdStr : string.Empty;
                                        string customerJson = JsonConvert.SerializeObject(cuModel);
                                        string accountJson = JsonConvert.SerializeObject(model);
                                        // The response is concatenated by hand, with appProduct
                                        // inserted as a raw JSON token.
                                        returnMes = "{\"scuess\":\"true\",\"msg\":\"登录成功!\",\"dbName\":\"" + model.DBName
                                                                                             + "\",\"ManufacturersId\":\"" + model.ManufacturersId
                                                                                             + "\",\"userName\":\"" + model.Account
                                                                                             + "\",\"isAppProductShowMulti\":" + appProduct
                                                                              + ",\"customerInfo\":" + customerJson
                                                                              + ",\"accountInfo\":" + accountJson + "      }";
                                        //记录访问日志
                                        try
                                        {
                                            // Mini-program logins are recorded with
                                            // LoginSource.Mobile_App.
                                            new VisitorLoginRecordBll(model.DBName).AddVisitLoginRecord(model.ParentId, model.Id, model.Account, LoginSource.Mobile_App);
                                        }
                                        catch (Exception e)
                                        {
                                            ExceptionHandler.HandleException(e);
                                        }
                                    }
                                }
                                else
                                {
                                    // A missing customer record gives the generic failure.
                                    returnMes = "{\"scuess\":\"false\",\"msg\":\"用户名或密码错误\"}";
                                }
                            }
                            else
                            {

                                // For parent-is-manufacturer accounts only the customer's own ban
                                // flag is checked.
                                cuModel = account.GetCustomerInfo(model.DBName, model.Id, null);
                                if (cuModel != null && !cuModel.IsBan)
                                {
                                    cuModel.isImageSearch = model.isImageSearch;
                                    try
                                    {
                                        //params {"staffId":"EF063B32-9C4D-E811-B6FF-00505600176D",
                                        //         "staffName":"员工1",
                                        //         "disMemberId":"EF11378412A54D9FB329A1CD01EC25B7" }
                                        if (!string.IsNullOrEmpty(staffId))
                                        {
                                            if (!Guid.TryParse(staffId, out Guid tempStaffId))
                                            {
                                                var loginParam = JsonConvert.DeserializeObject<loginParam>(staffId);
                                                var disMemberId = loginParam.disMemberId;
                                                if (Transform.TransInt64(disMemberId) != 0)
                                                {
                                                    var result = new DistributionMemberBll(model.DBName).GetSmallDisCustomer(cuModel.ManufacturersId, cuModel.ParentId, Transform.TransInt64(disMemberId), cuModel.Id);
                                                    if (result.Result)
                                                    {
                                                        cuModel = account.GetCustomerInfo(model.DBName, model.Id, model);
                                                    }
                                                }
                                            }

                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // As above, a bad staffId is logged and does not stop
                                        // login.
                                        ExceptionHandler.HandleException(e, "小程序登陆参数staffid传输有误");

                                    }
                                    //根据厂家查询
                                    var company = new CompanyDataBll(model.DBName).GetModel(string.Format("manufacturersId='{0}'", model.ManufacturersId));
                                    // Logo and company id again come from the manufacturer's
                                    // company.
                                    cuModel.CompanyLogoImgName = company != null ? company.AppLogoImg : string.Empty;
                                    cuModel.CompanyId = company != null ? company.IdStr : string.Empty;

                                    string customerJson = JsonConvert.SerializeObject(cuModel);
                                    string accountJson = JsonConvert.SerializeObject(model);
                                    returnMes = "{\"scuess\":\"true\",\"msg\":\"登录成功!\",\"dbName\":\"" + model.DBName
                                                                                         + "\",\"ManufacturersId\":\"" + model.ManufacturersId
                                                                                         + "\",\"userName\":\"" + model.Account
                                                                                         + "\",\"isAppProductShowMulti\":" + appProduct
                                                                                         + ",\"customerInfo\":" + customerJson
                                                                                         + ",\"accountInfo\":" + accountJson + " }";

                                    //记录访问日志
                                    try
                                    {
                                        new VisitorLoginRecordBll(model.DBName).AddVisitLoginRecord(model.ParentId, model.Id, model.Account, LoginSource.Mobile_App);
                                    }
                                    catch (Exception e)
                                    {
                                        ExceptionHandler.HandleException(e);
                                    }
                                }
                                else
                                {
                                    // A banned customer gets the banned message; a missing record
                                    // gets the generic failure.
                                    if (cuModel != null && cuModel.IsBan)
                                    {
                                        returnMes = "{\"scuess\":\"false\",\"msg\":\"账号被禁用，无法登录，请联系厂家\"}";
                                    }
                                    else
                                    {
                                        returnMes = "{\"scuess\":\"false\",\"msg\":\"用户名或密码错误\"}";
                                    }
                                }

                            }
                        }
                        else if (model != null && (model.Type == (int)AccountType.supplier || model.Type == (int)AccountType.staff))
                        {

                            // Supplier and staff accounts get a CustomerData built from company
                            // data, as in Login01.
                            if (!model.IsBan)
                            {
                                var cmb = new CompanyDataBll(model.DBName);
                                // An empty ParentId is set to the manufacturer id on the returned
                                // model.
                                if (model.ParentId == Guid.Empty)
                                {
                                    model.ParentId = model.ManufacturersId;
                                }
                                var companyModel = cmb.GetModel(string.Format("manufacturersId='{0}'", model.ParentId));
                                cuModel = new CustomerData();

                                cuModel.ManufacturersId = model.ManufacturersId; //生产厂家
                                cuModel.ParentId = model.ParentId; //生产厂家
                                // CompanyId is set from the parent's company first, then
                                // overwritten below by the manufacturer company's IdStr.
                                cuModel.CompanyId = companyModel == null ? Guid.Empty.ToString() : companyModel.Id.ToString();
                                // The logo shown is the manufacturer company's.
                                CompanyData cu = cmb.GetModel(string.Format("manufacturersId='{0}'", model.ManufacturersId));
                                cuModel.CompanyLogoImgName = cu != null ? cu.AppLogoImg : string.Empty;
                                cuModel.CompanyId = cu == null ? Guid.Empty.ToString() : cu.IdStr;
                                cuModel.CustomerName = companyModel != null ? companyModel.Name : string.Empty;
                                // A customer record with the parent id marks a shop account;
                                // otherwise the account is treated as the manufacturer's main
                                // account.
                                var pcModel = new CustomerDataBll(model.DBName).GetModel(model.ParentId);
                                CompanyData cdatapre = null;
                                if (pcModel != null)//店铺
                                {

                                    cdatapre = cmb.GetModel(string.Format("manufacturersId='{0}'", pcModel.Id));
                                    if (model.Type == 3)//子账号
                                    {
                                        cdatapre = cmb.GetModel(string.Format("manufacturersId='{0}'", model.ParentId));
                                    }
                                    cuModel.ComPanyName = cdatapre != null ? cdatapre.Name : string.Empty;
                                    cuModel.ServerPhone = cdatapre != null ? cdatapre.ServerPhone : string.Empty;
                                    cuModel.IsManuAccount = false;
                                    // ServiceComPanyName comes from the company of the shop's own
                                    // parent.
                                    cdatapre = cmb.GetModel(string.Format("manufacturersId='{0}'", pcModel.ParentId));
                                    cuModel.ServiceComPanyName = cdatapre != null ? cdatapre.Name : string.Empty;
                                }
                                else//生产厂家账号,主账号
                                {
                                    // For the manufacturer main account the names come from the
                                    // parent's company.
                                    cdatapre = cmb.GetModel(string.Format("manufacturersId='{0}'", model.Id));
                                    cuModel.ComPanyName = companyModel != null ? companyModel.Name : string.Empty;
                                    cuModel.ServerPhone = companyModel != null ? companyModel.ServerPhone : string.Empty;
                                    cuModel.ServiceComPanyName = cdatapre != null ? cdatapre.Name : string.Empty;
                                    cuModel.IsManuAccount = true;
                                }

                                // 全量商品数据开关
                                appProduct = new SystemService().GetAllowProductListSet(model.DBName, model.ParentId.ToString());
                                // A Type 3 sub-account is matched to a released, unbanned customer
                                // under the same parent whose StaffAccount is this account; that
                                // customer's login is copied into the Relative fields of the model
                                // sent back.
                                if (model.Type == 3)
                                {
                                    var parentCustomer = new CustomerDataBll(model.DBName).GetModel(string.Format("ParentId='{0}' AND StaffAccount='{1}' AND Release=1 AND IsBan=0", model.ParentId, model.Id));
                                    if (parentCustomer != null)
                                    {
                                        // RelativeType is set to the supplier type so the client
                                        // can treat the linked customer login as a supplier one.
                                        model.RelativeType = (int)AccountType.supplier;
                                        model.RelativeAccount = parentCustomer.Account;
                                        model.RelativePassword = parentCustomer.Password;
                                    }
                                }
                                cuModel.isImageSearch = model.isImageSearch;

                                var customerJson = JsonConvert.SerializeObject(cuModel);
                                var accountJson = JsonConvert.SerializeObject(model);
                                // Menu rights are embedded the same way as in Login01.
                                string menuPower = new Account().GetMemuPowner(model.DBName, model.Id.ToString());
                                returnMes = "{\"scuess\":\"true\",\"msg\":\"登录成功!\",\"dbName\":\"" + model.DBName
                                          + "\",\"ManufacturersId\":\"" + model.ManufacturersId + "\",\"userName\":\"" + model.Account + "\",\"isAppProductShowMulti\":" + appProduct
                                          + ",\"customerInfo\":" + customerJson + ",\"accountInfo\":" + accountJson + ",\"MenuPowerInfo\":" + menuPower + "      }";
                            }
                            else
                            {
                                returnMes = "{\"scuess\":\"false\",\"msg\":\"账号被禁用，无法登录，请联系管理员\"}";
                            }
                        }
                        else
                        {
                            // With no usable model, accountCk tells apart an unknown account name,
                            // reported with ecode 10001, from a wrong password; both give the same
                            // message.
                            var accountList = new AccountBll().accountCk(userName);
                            if (accountList == null || accountList.Count == 0)
                            {
                                returnMes = "{\"scuess\":\"false\",\"msg\":\"用户名或密码错误\",\"ecode\":\"10001\"}";
                            }
                            else
                            {
                                returnMes = "{\"scuess\":\"false\",\"msg\":\"用户名或密码错误\"}";
                            }

                        }

                    }
                }
            }

            //记录用户登录日志 begin 
            try
            {
                // Staff binding runs only after a success response, detected by searching for the
                // literal "scuess":"true" in the JSON text.
                if (returnMes.Contains("\"scuess\":\"true\"") && model != null)
                {
                    // Only customer (Type 2) and multi-level accounts can be bound to a staff
                    // member.
                    if (model.Type == 2 || model.Type == (int)AccountType.multiLevel)
                    {
                        if (!string.IsNullOrEmpty(staffId))
                        {
                            var tempStaffid = Guid.Empty;

                            // A plain GUID is used as the staff id directly; otherwise the staffId
                            // field of the JSON form is used.
                            if (!Guid.TryParse(staffId, out tempStaffid))
                            {
                                var loginParam = JsonConvert.DeserializeObject<loginParam>(staffId);
                                tempStaffid = Transform.TransGuid(loginParam.staffId);
                            }
                            // The customer is reloaded so the binding works on the stored record,
                            // not on the response object.
                            var customerBll = new CustomerDataBll(model.DBName);
                            var cusdata = customerBll.GetModel(model.Id);
                            // Binding happens only once: the customer must have no staff yet, must
                            // not be AccountType 4 or 6, and a staff id must be present.
                            if (tempStaffid != Guid.Empty && cusdata.StaffId == Guid.Empty && cusdata.AccountType != 4 && cusdata.AccountType != 6)
                            {
                                var staffModel = new StaffDataBll(model.DBName).GetModel(tempStaffid);
                                // The staff member must belong to the same parent as the customer,
                                // so a link from another shop's staff is ignored.
                                if (staffModel != null && staffModel.ParentId == cusdata.ParentId)
                                {
                                    cusdata.StaffId = tempStaffid;
                                    cusdata.BindStaffTime = DateTime.Now;
                                    cusdata.IsStaffRead = false;
                                    // The binding is saved with the current time and an unread
                                    // flag for the staff member.
                                    customerBll.UpdateCustomer(cusdata);
                                    // The response was already serialised, so its empty StaffId is
                                    // patched by string replacement; this depends on the exact
                                    // "StaffId":"00000000-…" text in that output.
                                    returnMes = returnMes.Replace("\"StaffId\":\"00000000-0000-0000-0000-000000000000\"", "\"StaffId\":\"" + cusdata.StaffId + "\"");
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Binding failures are written to the login log and do not change the response.
                LogHelper.WriteLoginLog("登录绑定所属员工失败：" + ex.Message, "绑定员工", "Login");
            }
            // Every call ends with a login log entry; MaskLoginDataForLog removes the passwords,
            // and the user name names the log when model is null.
            LogHelper.WriteLoginLog("账号:" + userName + "—登录时间：" + DateTime.Now.ToString() + "—账号信息" + MaskLoginDataForLog(model), model != null ? model.DBName : userName, "Login");
            //记录用户登录日志 end 
            return returnMes;

        }
        #region CheckCustomerAffid
        /// <summary>
        /// Tells whether the appAffid account is among the multi-level ancestors of the given
        /// user's parent.
        /// </summary>
        bool IAccount.CheckCustomerAffid(string mid, string appAffid, string userId, bool isAffCustomer)
        {
            try
            {
                // The check applies only to affiliated customers with both ids present; any other
                // call returns false.
                if (isAffCustomer && !string.IsNullOrWhiteSpace(appAffid) && !string.IsNullOrWhiteSpace(userId))
                {
                    var acBll = new AccountBll();
                    var dbName = acBll.GetDbName(Transform.TransGuid(mid));
                    var account = acBll.GetAccountInfo(Transform.TransGuid(userId));
                    // A missing account, or an account whose parent is the manufacturer itself,
                    // has no affiliation chain to search.
                    if (account == null || account.ParentId.ToString().ToLower() == mid.ToString().ToLower())
                    {
                        return false;
                    }
                    // The search starts at the user's parent, so the user's own id never counts as
                    // a match.
                    userId = account.ParentId.ToString();
                    // plst is the list of multi-level ancestor ids above the parent.
                    IList<Guid> plst = new CustomerDataBll(dbName).GetMultiLevelParentIdList(Transform.TransGuid(userId));
                    if (plst != null && plst.Count > 0)
                    {
                        for (int i = 0; i < plst.Count; i++)
                        {
                            // Returns true at the first ancestor equal to appAffid; for example,
                            // with ancestors [X, Y] and appAffid Y, the second pass returns true.
                            if (plst[i] == Transform.TransGuid(appAffid))
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }
        #endregion
        /// <summary>
        /// 登录入口账号权限验证（区分订货端与供货端账号）
        /// </summary>
        /// <param name="account"></param>
        /// <param name="pwd"></param>
        /// <param name="logoEntrance">登录入口</param>
        /// <returns></returns>
        string IAccount.LoginAuthentication(string account, string pwd, string logoEntrance)
        {
            var result = new ReturnData();
            // Failure is the default; the message is replaced only when a known entrance rejects
            // the account type.
            result.Message = "登录入口账号验证失败";
            try
            {
                // An empty entrance name returns the default failure.
                if (!string.IsNullOrWhiteSpace(logoEntrance))
                {
                    // LoginIn receives the password as given, with no hashing here, so the caller
                    // must pass it in stored form; a null result throws on Type and is caught.
                    LoginData login = new AccountBll().LoginIn(account, pwd);
                    // The "Client" entrance accepts only plain customer accounts.
                    if (logoEntrance.Equals("Client"))
                    {
                        if (login.Type == (int)AccountType.customer)
                        {
                            result.Result = true;
                        }
                        else
                        {
                            result.Message = "该账号无权限进入订货端";
                        }
                    }
                    // The "Suplier" entrance, matched with this exact spelling, accepts suppliers,
                    // multi-level customers and staff.
                    if (logoEntrance.Equals("Suplier"))
                    {
                        if (login.Type == (int)AccountType.supplier || (login.Type == (int)AccountType.customer && login.IsMultiLevel == true) || login.Type == (int)AccountType.staff)
                        {
                            result.Result = true;
                        }
                        else
                        {
                            result.Message = "该账号无权限进入供货端";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// Central credential check used by every login path: finds the account, then loads
        /// power-driven flags and settings onto the returned model.
        /// </summary>
        LoginData IAccount.Login(string userName, string pwd, bool isLogin)
        {
            LoginData model = null;
            try
            {
                // The untouched input is kept for the fallback attempt below.
                string o_pwd = pwd;
                // A null password or one shorter than two characters throws here; the catch logs
                // it and null is returned.
                string pwds = pwd.Substring(pwd.Length - 2, 2);
                bool isMd5 = false;
                // A 24-character value ending in "==" is taken as already hashed; the single &
                // operators evaluate all three tests.
                if ((pwd.Contains("==") & pwds.Contains("==") & pwd.Length == 24))
                {
                    //小程序密码另做处理
                    isMd5 = true;
                }
                // Both arms reduce to !isMd5, so isLogin has no effect here: an already-hashed
                // value is used as is and anything else is hashed.
                if ((!isLogin && !isMd5) || (isLogin && !isMd5))
                {
                    pwd = MD5encryption.MD5(pwd);
                }

                AccountBll accBll = new AccountBll();
                // The first attempt uses the possibly hashed password.
                model = accBll.LoginIn(userName, pwd);
                if (model != null)
                {
                    Guid mid = model.ManufacturersId;
                    model.DBName = accBll.GetDbName(mid);
                    // On success the model carries the password that matched and the trimmed user
                    // name, so later comparisons see the stored form.
                    model.Password = pwd;
                    model.Account = userName.Trim();
                }
                else if (!isLogin) //SUPPORT LOGIN
                {
                    // With isLogin false, a second attempt uses the raw input, for accounts still
                    // stored with a plain password.
                    model = accBll.LoginIn(userName, o_pwd);
                    if (model != null)
                    {
                        Guid mid = model.ManufacturersId;
                        model.DBName = accBll.GetDbName(mid);
                        model.Password = o_pwd;
                        model.Account = userName.Trim();
                        CustomerDataBll cbai = new CustomerDataBll(model.DBName);
                        try
                        {
                            // For Type 2 customers the stored password is rewritten to its hash,
                            // so the next login matches on the first attempt.
                            if (model.Type == 2)
                            {
                                var cumodel = cbai.GetModel(model.Id);
                                cumodel.Password = MD5encryption.MD5(o_pwd);
                                cbai.UpdateCustomer(cumodel);
                                model.Password = MD5encryption.MD5(o_pwd);
                            }
                        }
                        catch (Exception)
                        {
                            // If the rewrite fails, the model keeps the raw password that matched.
                            model.Password = o_pwd;
                        }
                    }
                }
                // Nothing matched on either attempt.
                if (model == null)
                {
                    return model;
                }
                if (model != null && model.ManufacturersId != Guid.Empty)
                {
                    // Suppliers use their own manufacturer id as the customer for the loading-fee
                    // check; everyone else uses their parent.
                    bool isSupplier = model.Type == 1;
                    Guid customerId = isSupplier ? model.ManufacturersId : model.ParentId;
                    model.IsLoadingFeePower = accBll.IsLoadingFeePower(model.ManufacturersId, customerId);
                }
                // Customers of a manufacturer with power P406 see the reconciliation instead of
                // the agreement.
                if (model != null && model.ManufacturersId != Guid.Empty && model.Type == (int)AccountType.customer)
                {
                    //是否允许显示对账单
                    if (accBll.NonStandardCheckPower(model.ManufacturersId, (long)PowerNo.P406))
                    {
                        model.IsShowAgreement = false;
                        model.IsShowReconciliation = true;
                    }
                }
                if (model != null && model.ManufacturersId != Guid.Empty)
                {
                    // P523 turns on customer visits and is also required for the staff-check flag
                    // below.
                    bool IsFJKefu = accBll.NonStandardCheckPower(model.ManufacturersId, (long)PowerNo.P523);
                    if (IsFJKefu)
                    {
                        model.IsCustomerVisit = true;
                    }

                    // Each flag checks a specific power for this account in its own database;
                    // visit records need either P20113 or P20115.
                    model.isShowCompetingGoods = accBll.CheckPower(model.ManufacturersId, model.Id, PowerNo.P20112, model.Type, true, model.DBName);
                    model.isShowVisitRecords = accBll.CheckPower(model.ManufacturersId, model.Id, PowerNo.P20113, model.Type, true, model.DBName) || accBll.CheckPower(model.ManufacturersId, model.Id, PowerNo.P20115, model.Type, true, model.DBName);
                    model.isShowStaffCheck = IsFJKefu && accBll.CheckPower(model.ManufacturersId, model.Id, PowerNo.P61002, model.Type, true, model.DBName);
                }
                if (model != null)
                {
                    // IsFJKefu reflects the manufacturer's P212 power, whatever the account type.
                    model.IsFJKefu = accBll.NonStandardCheckPower(model.ManufacturersId, (long)PowerNo.P212);
                }
                // AllowImageSearch is read for the manufacturer, and only the exact text "True"
                // enables it.
                var systemSetting = new SystemSettingBll(model.DBName).GetModel(
                                                                                         string.Format("Code='{0}' AND ManufacturersId='{1}' ",
                                                                                                       "AllowImageSearch", model.ManufacturersId)
                                                                                        );
                if (systemSetting == null)
                {
                    model.isImageSearch = false;
                }
                else
                {
                    model.isImageSearch = systemSetting.Value == "True";
                }
                // Image download, grid style and the P16 deliver flag are added last; grid style
                // is keyed on the manufacturer for suppliers and on the parent for others.
                model.isDownloadProductImg = new SystemSettingBll(model.DBName).AllowDownloadProductImg(model.ManufacturersId, model.Id);
                model.IsUseProductListStyleGrid = new SystemSettingBll(model.DBName).IsUseProductListStyleGrid(model.Type == (int)AccountType.supplier ? model.ManufacturersId : model.ParentId);
                model.IsDeliver = accBll.NonStandardCheckPower(model.ManufacturersId, (long)PowerNo.P16);
            }
            catch (Exception e)
            {
                // Any exception is logged as a not-found account, and the model is returned as far
                // as it was filled, which can be non-null with only some flags set.
                ExceptionHandler.HandleException(string.Format("登录账号{0}信息不存在", userName), string.Empty, Guid.Empty, e.Message);
            }
            return model;
        }

        #region SolbeLia
        /// <summary>
        /// 判断是否为定制部署账号，检查登录信息
        /// </summary>
        /// <param name="item"></param>
        /// <returns>true==检验可以登录，false==检验失败，不能登录</returns>
        public ReturnData SolbeLiaLoginCheck(LoginData item)
        {
            // Success is the default; each failing check returns at once with State 100.
            var result = new ReturnData() { Result = true };

            // A null model fails without a message, so callers pair this with their own null
            // check.
            if (item == null)
            {
                result.Result = false;
                return result;
            }
            // In a SolbeLia deployment the account must belong to the configured manufacturer, the
            // contract must not have expired and the server must match.
            if (SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting)
            {
                //检验厂家ID(登录密码不做检验,放在LoginIn也检验)
                if (SolbeLiaConfig.SolbeLiaSetting_SolbeLiaMId != item.ManufacturersId)
                {
                    result.Result = false;
                    result.Message = "登录失败，帐号或密码不正确";
                    result.State = 100;
                    return result;
                }

                //验证时间
                DateTime endDate = SolbeLiaConfig.SolbeLiaSetting_ContractEndDate;
                // One day of grace is added: with an end date on the 10th, login works through the
                // 11th and fails from the 12th.
                endDate = endDate.AddDays(1);
                if (endDate.Date < DateTime.Now.Date)
                {
                    result.Result = false;
                    result.Message = "服务器时间已到期，请联系软件提供商";
                    result.State = 100;
                    return result;
                }

                //验证服务器ID
                if (!SolbeLiaConfig.SolbeLiaSetting_ServerId.Equals(ServerInfoHelper.GetMacAddr_Local().ToLower()))
                {
                    result.Result = false;
                    result.Message = "服务器出错，请联系软件提供商";
                    result.State = 100;
                    return result;
                }
            }
            // Per-manufacturer custom publish settings apply the same three checks; both blocks
            // can run for one login.
            var detail = CustomPubishBll.GetCustomPublishSetting(item.ManufacturersId);
            // Only manufacturers with a custom setting are checked here; everyone else passes.
            if (detail.IsCustomSetting)
            {
                //检验厂家ID(登录密码不做检验,放在LoginIn也检验)
                if (detail.ManufacturersId != item.ManufacturersId)
                {
                    result.Result = false;
                    result.Message = "登录失败，帐号或密码不正确";
                    result.State = 100;
                    return result;
                }

                //验证时间
                DateTime endDate = detail.ContractEndDate;
                // Same one-day grace as above, on the manufacturer's own end date.
                endDate = endDate.AddDays(1);
                if (endDate.Date < DateTime.Now.Date)
                {
                    result.Result = false;
                    result.Message = "服务器时间已到期，请联系软件提供商";
                    result.State = 100;
                    return result;
                }

                //验证服务器ID
                if (!detail.ServerIds.Contains(ServerInfoHelper.GetMacAddr_Local().ToLower()))
                {
                    result.Result = false;
                    result.Message = "服务器出错，请联系软件提供商";
                    result.State = 100;
                    return result;
                }
            }


            // Reaching here means no check failed, or none applied.
            return result;

        }
        #endregion

        /// <summary>
        /// 公告测试版本
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public ReturnData IsPublicTestingDB(LoginData item)
        {
            // Result starts unset, so each path below sets it explicitly.
            var result = new ReturnData();
            // A null account fails with a not-found message.
            if (item == null)
            {
                result.Message = "未找到账号信息";
                result.Result = false;
                return result;
            }
            // Public testing is on only when the setting is exactly "yes" and a test manufacturer
            // list is configured.
            var isOpen = ConfigHelper.GetConfig("utility", "SystemOpen", "isPublicTesting").Equals("yes");
            // testMid is a comma-separated list of manufacturer GUIDs.
            var midStr = ConfigHelper.GetConfig("utility", "SystemOpen", "testMid");
            if (isOpen && !string.IsNullOrEmpty(midStr))
            {
                var mids = new List<Guid>();
                var midArr = midStr.Split(',');
                foreach (var item2 in midArr)
                {
                    // Entries that do not give a non-empty GUID are skipped, so a stray comma or
                    // blank does not stop the list being used.
                    var tguid = Transform.TransGuid(item2);
                    if (tguid != Guid.Empty)
                    {
                        mids.Add(tguid);
                    }
                }
                // During testing only listed manufacturers may log in; for example a list "A,B"
                // admits accounts of A and B and rejects those of C.
                if (mids.Contains(item.ManufacturersId))
                {
                    result.Result = true;
                }
                else
                {
                    result.Result = false;
                    result.Message = "版本测试中，暂不允许登陆";
                }
            }
            else
            {
                result.Result = true;
            }
            return result;
        }

        /// <summary>
        /// 到期检查
        /// </summary>
        /// <returns></returns>
        public ReturnData ContractExpiresCheck(LoginData item)
        {
            // Success is the default; an account with no contract end date always passes.
            var result = new ReturnData() { Result = true };
            if (item == null)
            {
                result.Message = "未找到账号信息";
                result.Result = false;
                return result;
            }
            // The contract is read from the manufacturer record, so every account under a
            // manufacturer shares one end date.
            AccountBll acb = new AccountBll();
            var manufacturers = acb.GetManufacturers(item.ManufacturersId);
            // A missing manufacturer or an empty ContractEndTime skips the check.
            if (manufacturers != null && !string.IsNullOrEmpty(manufacturers.ContractEndTime))
            {
                // One day of grace: with an end time at midnight on the 10th, login fails from
                // midnight on the 11th.
                if (DateTime.Now > Transform.TransDateTime(manufacturers.ContractEndTime).AddDays(1))
                {
                    // The manufacturer's own account and its direct sub-accounts get the
                    // service-expired message; other accounts get the account-expired one.
                    if (item.Id == item.ManufacturersId || (item.Type == 3 && item.ParentId == item.ManufacturersId))
                    {
                        result.Result = false;
                        result.Message = "服务已到期，暂不支持登录操作";
                    }
                    else
                    {
                        result.Result = false;
                        result.Message = "该账号已到期";
                    }
                    // State 200 marks expiry for callers that read State.
                    result.State = 200;
                    return result;
                }
            }
            return result;
        }

        #region GetCustomerInfo
        /// <summary>
        /// Loads a customer record and fills in distribution role, role-popup flag, company details
        /// and, when a login model is given, the Isvalid and IsMulite block flags.
        /// </summary>
        CustomerData IAccount.GetCustomerInfo(string dbkey, Guid customerId, LoginData model)
        {
            var cuMgr = new CustomerDataBll(dbkey);
            var cdb = new CompanyDataBll(dbkey);
            var attcBll = new BLL.AttachmentData(dbkey);
            AccountBll acb = new AccountBll();
            LevelDataBll ldBll = new LevelDataBll(dbkey);
            DistributionMemberBll dMBll = new DistributionMemberBll(dbkey);
            BLL.DistributionCommission dCbll = new BLL.DistributionCommission(dbkey);
            var syBll = new SystemSettingBll(dbkey);
            DistributionCommission dCmodel = null;
            // The new object is replaced by GetModel, so a missing customer returns null, not an
            // empty object.
            var cuModel = new CustomerData();
            try
            {
                cuModel = cuMgr.GetModel(customerId);
                if (cuModel != null)
                {
                    // Defaults are set before the distribution checks so an early exception leaves
                    // a consistent baseline.
                    cuModel.IsShowRolePopup = false;
                    // Search is open when the manufacturer has power P325.
                    cuModel.IsOpenSearch = new AccountBll().ManufacturerCheckPower(cuModel.ManufacturersId, (long)PowerNo.P325);
                    cuModel.DicCustomerUser = 0;
                    //获取客户分销信息
                    cuModel.DisUserType = dMBll.GetViliDistributionCustomerById(cuModel.Id, cuModel.ParentId);
                    // isSwitch comes from the parent's distribution commission setting and is
                    // false when none exists.
                    dCmodel = dCbll.GetModel($" CustomerId='{cuModel.ParentId}'");
                    cuModel.isSwitch = dCmodel != null ? dCmodel.Switch : false;
                    // A default-customer distribution state while the parent's switch is off turns
                    // the customer back into a default customer in storage; the in-memory
                    // DisUserType is not changed.
                    if (cuModel.DisUserType == (int)AccountState.AccountDefaultCundom && !cuModel.isSwitch)
                    {
                        //恢复为默认客户
                        dMBll.TransferDefaultCustomer(cuModel.Id, cuModel.ParentId);
                    }
                    //是否为分销志愿者
                    if (cuModel.DisUserType == (int)AccountState.None)
                    {
                        // With no distribution role yet, the parent's released distribution level
                        // and an approved, released member row for this customer decide whether it
                        // is a volunteer or a distribution-level customer.
                        var Distribution = ldBll.GetModel($"ManufacturersId='{cuModel.ParentId}' AND (LevelCode='distribution') AND Release=1 ");
                        var un_model = dMBll.GetModel(string.Format(" CustomerId='{0}' and QuarazoDataId='{1}' AND Release=1 AND AuditState=1 ", cuModel.Id, cuModel.ParentId));

                        // An in-use member row (UseState 1) makes the customer an applying
                        // distribution customer with DicCustomerUser 2 and the level's discount
                        // ratio.
                        if (un_model != null && un_model.UseState == 1)
                        {
                            cuModel.DicCustomerUser = 2;
                            cuModel.DisUseState = un_model.UseState;
                            cuModel.DisUserType = (int)AccountState.ApplyCustomer;
                            cuModel.DistributionMember = un_model;
                            cuModel.DistributionMemberId = un_model.Id;
                            cuModel.DisLevelDiscount = Distribution.DiscountRatio;

                        }
                        else if (ldBll.Exists($" ManufacturersId='{cuModel.ParentId}' and Id='{cuModel.LevelId}' AND  LevelCode='distribution' "))
                        {
                            //级别为分销
                            cuModel.DisUserType = (int)AccountState.AccountDistribution;
                            // A customer whose level is the distribution level becomes a
                            // distribution account with DicCustomerUser 1 and its member record
                            // attached.
                            cuModel.DicCustomerUser = 1;
                            cuModel.QuarazoDistributionMember = dMBll.GetModel(cuModel.DistributionMemberId);
                            cuModel.DistributionMemberId = cuModel.DistributionMemberId;
                            cuModel.DisLevelDiscount = Distribution.DiscountRatio;
                        }

                        //判断是否需要显示角色选择框
                        //多级账号 || 假账号 || 员工账户
                        if (cuModel.IsMultiLevel || cuModel.AccountType == 4 || cuModel.AccountType == 6 || cuModel.StaffAccount != Guid.Empty)
                        {
                            // Multi-level, AccountType 4 or 6, and staff-linked customers never
                            // get the role choice popup.
                            cuModel.IsShowRolePopup = false;
                        }
                        else
                        {
                            // The latest APP login record holds the role chosen last time.
                            var logModel = new VisitorLoginRecordBll(dbkey).GetLatestRecord(cuModel.Id, (int)LoginSource.APP);
                            // With no record, the popup shows only when a role was assigned above;
                            // for example a customer just marked ApplyCustomer gets it.
                            if (logModel == null)
                            {
                                if (cuModel.DisUserType != (int)AccountState.None)
                                {
                                    cuModel.IsShowRolePopup = true;
                                }
                            }
                            else
                            {
                                // With a record, the popup shows when the assigned role differs
                                // from the stored one, so a saved matching role suppresses it.
                                if (cuModel.DisUserType != (int)AccountState.None && logModel.CustomerRole != cuModel.DisUserType)
                                {
                                    cuModel.IsShowRolePopup = true;
                                }
                            }
                        }

                    }
                    var companyModel = new CompanyData();
                    // The customer's own company is preferred and the parent's is the fallback.
                    companyModel = cdb.GetModel(string.Format("manufacturersId='{0}'", cuModel.Id));
                    if (companyModel == null)
                    {
                        companyModel = cdb.GetModel(string.Format("manufacturersId='{0}'", cuModel.ParentId));
                    }

                    if (companyModel != null)
                    {
                        cuModel.CompanyLogoImgName = companyModel.AppLogoImg;//相对路径
                        cuModel.CompanyId = companyModel.IdStr;
                        cuModel.ComPanyName = companyModel.Name;
                        var parentCompanyModel = cdb.GetModel(string.Format("manufacturersId='{0}'", cuModel.ParentId));
                        // The service company is the parent's, falling back to the customer's
                        // resolved company name; the server phone falls back to empty.
                        cuModel.ServiceComPanyName = parentCompanyModel != null ? parentCompanyModel.Name : companyModel.Name;
                        cuModel.ServerPhone = parentCompanyModel != null ? parentCompanyModel.ServerPhone : string.Empty;
                    }

                    // Block flags are computed only when a login model is passed; callers passing
                    // null get Isvalid and IsMulite as stored.
                    if (model != null)
                    {
                        // cList is the ancestor chain starting at the model's parent.
                        var cList = checkisCustomer(dbkey, cuModel, model);

                        var cModel = new CustomerDataBll(dbkey).GetModel(model.ParentId);
                        var manuModel = acb.GetManufacturers(model.ManufacturersId);
                        // Same rule as SetCustomerValid: any banned ancestor or a banned direct
                        // parent sets Isvalid.
                        bool isBanCu = (cList.Where(a => a.IsBan).ToList().Count > 0 || cModel.IsBan) ? true : false;
                        // Any non-multi-level ancestor, parent or manufacturer sets IsMulite.
                        bool isMultieMan = (cList.Where(a => a.IsMultiLevel == false).ToList().Count > 0 || cModel.IsMultiLevel == false || manuModel.IsMultiLevel == false) ? true : false;
                        cuModel.Isvalid = isBanCu;
                        cuModel.IsMulite = isMultieMan;

                    }

                }

            }
            catch (Exception ex)
            {
                // After an exception the customer is returned as far as it was filled.
                ExceptionHandler.HandleException("登录查询客户信息", customerId.ToString(), customerId, ex.Message);
            }
            return cuModel;
        }

        /// <summary>
        /// Looks a customer up by id and reloads it through a full Login with its stored
        /// credentials, then adds manufacturer company details.
        /// </summary>
        CustomerData IAccount.GetCustomerInfo(string mid, string affidataId, string customerId)
        {
            CustomerData cuModel = null;
            try
            {
                IAccount iAccount = new Account();
                // The database is chosen by mid; affidataId is not used in the lookup.
                var dbkey = new AccountBll().GetDbName(Transform.TransGuid(mid));
                var cmBll = new CustomerDataBll(dbkey);
                var cMBll = new CompanyDataBll(dbkey);

                var customerModel = cmBll.GetModel(Transform.TransGuid(customerId));
                if (customerModel != null)
                {

                    // The stored account name and password are passed to Login with isLogin false,
                    // so Login's plain-password fallback is also available.
                    var model = iAccount.Login(customerModel.Account, customerModel.Password, false);
                    // The same split as in Login01: block flags are computed only when the parent
                    // is not manufacturer data.
                    if (!isAccbll(model))
                    {
                        cuModel = iAccount.GetCustomerInfo(model.DBName, model.Id, model);
                    }
                    else
                    {
                        cuModel = iAccount.GetCustomerInfo(model.DBName, model.Id, null);
                    }

                    if (cuModel != null)
                    {
                        // Logo and company id are overwritten with the manufacturer company's
                        // values.
                        var companyModel = cMBll.GetModel(string.Format("manufacturersId='{0}'", model.ManufacturersId));

                        cuModel.CompanyLogoImgName = companyModel == null ? string.Empty : companyModel.AppLogoImg;
                        cuModel.CompanyId = companyModel == null ? string.Empty : companyModel.IdStr;

                        // When the role popup would show, the latest record's role is updated to
                        // the current role, so the next load finds them equal and no popup shows.
                        if (cuModel.IsShowRolePopup)
                        {
                            var logBll = new VisitorLoginRecordBll(dbkey);
                            logBll.UpdateLatestRecordCustomerRole(cuModel.Id, (int)LoginSource.APP, cuModel.DisUserType);
                        }

                    }

                }


            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
            }
            // Returns null when the customer is missing or any step throws.
            return cuModel;
        }


        /// <summary>
        /// Builds a minimal CustomerData from the login model: manufacturer logo and company id,
        /// plus block flags for non-staff logins.
        /// </summary>
        CustomerData IAccount.GetCustomerInfo(string dbkey, Guid customerId, LoginData model, bool IsStaff)
        {
            var cuMgr = new CustomerDataBll(dbkey);
            var cdb = new CompanyDataBll(dbkey);
            var attcBll = new BLL.AttachmentData(dbkey);
            AccountBll acb = new AccountBll();
            var cuModel = new CustomerData();
            var companyModel = new CompanyData();

            // The company is looked up from model.ManufacturersId before any null check on model.
            companyModel = cdb.GetModel(string.Format("manufacturersId='{0}'", model.ManufacturersId));
            if (companyModel != null)
            {
                cuModel.CompanyLogoImgName = companyModel.AppLogoImg;//相对路径
                cuModel.CompanyId = companyModel.IdStr;
            }
            // Staff logins get only the manufacturer id and logo.
            if (IsStaff)
                cuModel.ManufacturersId = model.ManufacturersId;

            if (model != null && !IsStaff)
            {
                cuModel.ManufacturersId = model.ManufacturersId;
                // Non-staff logins walk the ancestor chain starting at the model's parent.
                var cList = checkisCustomer(dbkey, cuModel, model);

                var manuModel = acb.GetManufacturers(model.ManufacturersId);
                // Unlike the other overload, the account's own IsBan counts here instead of the
                // parent's record.
                bool isBanCu = (cList.Where(a => a.IsBan).ToList().Count > 0 || model.IsBan) ? true : false;
                // The parent's multi-level flag is not checked here; only ancestors in the chain
                // and the manufacturer count.
                bool isMultieMan = (cList.Where(a => a.IsMultiLevel == false).ToList().Count > 0 || manuModel.IsMultiLevel == false) ? true : false;
                cuModel.Isvalid = isBanCu;
                cuModel.IsMulite = isMultieMan;

            }

            return cuModel;
        }

        #endregion

        /// <summary>
        /// True when the account's parent exists as manufacturer data; the login paths use it to
        /// pick the simpler customer path.
        /// </summary>
        public bool isAccbll(LoginData model)
        {
            return new AccountBll().ExistsManufacturersData(model.ParentId);
        }
        /// <summary>
        /// 验证登录账号是否可用
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="systemUserId"></param>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        public bool ckLoginUser(string dbkey, string systemUserId, string manufacturersId)
        {
            // An empty user id is never usable.
            if (!string.IsNullOrEmpty(systemUserId))
            {
                var isBan = false;
                var isMulite = false;
                // With no database key, it is resolved from manufacturersId, which then must parse
                // as a GUID.
                if (string.IsNullOrEmpty(dbkey))
                {
                    dbkey = new AccountBll().GetDbName(Guid.Parse(manufacturersId));
                }
                // Customer accounts are checked first; other account kinds fall through to the
                // account table.
                CustomerData model = new CustomerDataBll(dbkey).GetModel(Guid.Parse(systemUserId));
                if (model != null)
                {
                    // isBan holds the opposite of its name: true means the customer is not banned.
                    isBan = model.IsBan ? false : true; //isBan--false-->正常可用 
                    // A customer qualifies when it is multi-level, or when its id equals
                    // manufacturersId.
                    if (model.IsMultiLevel == true)
                    {
                        isMulite = true;
                    }
                    //模型中标识的平台ID
                    if (model.Id.ToString() == manufacturersId)
                    {
                        isMulite = true;
                    }
                    // True only when the customer is not banned and one of those conditions holds.
                    return (isBan && isMulite);
                }
                else
                {
                    // Non-customer accounts: a Type 3 account whose parent is the given
                    // manufacturer, a Type 1 account of that manufacturer, or any multi-level
                    // account qualifies.
                    var accModel = new AccountBll().GetAccountInfo(Guid.Parse(systemUserId));
                    if (accModel != null)
                    {
                        if (accModel.Type==3)
                        {
                            if(accModel.ParentId.ToString()== manufacturersId)
                            isMulite = true;
                        }
                        if (accModel.Type == 1)
                        {
                            if (accModel.ManufacturersId.ToString() == manufacturersId)
                                isMulite = true;
                        }
                        // As above, true here means not banned; for example a Type 1 account of
                        // the manufacturer that is not banned returns true.
                        isBan = accModel.IsBan ? false : true;
                        isMulite = isMulite || accModel.IsMultiLevel == true;
                        return (isBan && isMulite);
                    }
                    // An id found in neither table is not usable.
                    return false;
                }
            }
            else
            {
                return false;
            }

        }

        public List<CustomerData> checkisCustomer(string dbkey, CustomerData cu, LoginData model)
        {
            // The ancestor chain always starts from the login model's parent.
            return GetParentByParentId(dbkey, model.ParentId, cu);
        }
        public static List<CustomerData> GetParentByParentId(string dbkey, Guid parentId, CustomerData custoemr)
        {
            // Loads the candidate records for the parent and lets GetParent keep only the linked
            // chain.
            var list = new CustomerDataBll(dbkey).GetParentByParentId(parentId);
            return GetParent(parentId, list);
        }
        /// <summary>
        /// Recursively collects the chain of records from parentId upward, using only records in
        /// sourceList.
        /// </summary>
        public static List<CustomerData> GetParent(Guid parentId, List<CustomerData> sourceList)
        {
            var list = new List<CustomerData>();
            // Each step keeps records whose Id equals parentId, then follows their ParentId. With
            // B (parent A) and A (parent M), starting at B gives [B, A] and stops because M is not
            // in the list.
            List<CustomerData> templist = sourceList.Where(a => a.Id == parentId).ToList();
            for (int i = 0; i < templist.Count; i++)
            {
                list.Add(templist[i]);
                // Duplicate ids in sourceList add every copy and the chain above each one.
                list.AddRange(GetParent(templist[i].ParentId, sourceList));
            }
            return list;
        }
        /// <summary>
        /// Quick power check: manufacturer main accounts and multi-level customers always pass,
        /// staff are checked against PowerDataBll, and any other account fails.
        /// </summary>
        public bool isCheckPower(string dbkey, string SysUserId, int powerNo)
        {
            LoginData accountInfo = new AccountBll().GetAccountInfo(Guid.Parse(SysUserId));
            if (accountInfo != null)
            {
                if (accountInfo.Type == (int)AccountType.supplier) //厂家主账号
                {
                    return true;
                }
                else if (accountInfo.Type == (int)AccountType.customer && accountInfo.IsMultiLevel == true)
                {
                    return true;
                }
                else if (accountInfo.Type == (int)AccountType.staff)
                {
                    // Only staff accounts look the power number up in the database.
                    return new PowerDataBll(dbkey).CheckPower(Guid.Parse(SysUserId), (long)powerNo);
                }
            }
            return false;
        }
        public string GetPageckPower(string dbkey, string sysUserId, string jsonData)
        {
            // Missing input returns an empty string rather than a JSON result.
            if (string.IsNullOrEmpty(jsonData) || string.IsNullOrEmpty(dbkey))
            {
                return string.Empty;
            }
            ReturnData result = new ReturnData();
            AccountBll accBLL = new AccountBll();
            // The account record sets the starting Type; a customer record with the same id
            // overrides it below.
            LoginData accountLo = accBLL.GetAccountInfo(Guid.Parse(sysUserId));
            CustomerData cu = new CustomerDataBll(dbkey).GetModel(Guid.Parse(sysUserId));
            if (string.IsNullOrEmpty(dbkey) || dbkey == "undefined")
            {


                dbkey = new AccountBll().GetDbName(accountLo.ManufacturersId);
            }
            // A matching customer record marks the account as 4 when multi-level and 2 otherwise,
            // which decides the branch in the loop.
            if ((cu != null))
            {
                if (cu.IsMultiLevel)
                {
                    accountLo.Type = 4;
                }
                else
                {
                    accountLo.Type = 2;
                }
            }

            List<CkPower> powerList = new List<CkPower>();
            // jsonData is a list of controls, each with a powerNo to check; the result for each is
            // written back into its isDisble field.
            powerList = JsonConvert.DeserializeObject<List<CkPower>>(jsonData);
            PowerDataBll power = new PowerDataBll(dbkey);
            var systembll = new SystemSettingBll(dbkey);
            // An empty or unparsable list counts as fully permitted.
            if (powerList != null && powerList.Count > 0)
            {
                // isEflag becomes 1 as soon as any control is denied, and stays so.
                int isEflag = 0;
                for (int i = 0; i < powerList.Count; i++)
                {
                    bool isPowerFlag = false;
                    // Type 1 and Type 4 accounts use fixed rules for most powers instead of
                    // per-account power rows.
                    if ((accountLo.Type == 1 || accountLo.Type == 4)) //厂家
                    {
                        if (powerList[i].powerNo == 20106) //共享采购,多级分销下单
                        {
                            // 20106 is decided by the account's multi-level power.
                            isPowerFlag = power.CheckMultiLevelPower(Guid.Parse(sysUserId));
                        }
                        else if (powerList[i].powerNo == 214)
                        {
                            // 214 is decided by the customer assignment power.
                            isPowerFlag = power.CheckCustomerAssignmentPower(Guid.Parse(sysUserId));
                        }
                        else if (accountLo.Type == 4 && powerList[i].powerNo == 80307
                            )//****对多级账号做特殊处理，会通过厂家的权限控制开关控制*******
                        {
                            //新增权限控制开关为true ,则不显示成本价，反之亦然
                            if (systembll.IsAllowNoShowProductInfoCostPrice(accountLo.ManufacturersId))
                            {
                                // For multi-level accounts, 80307 is denied when the
                                // manufacturer's cost-price hiding setting is on, and granted
                                // otherwise.
                                isPowerFlag = false;
                            }
                            else
                            {
                                isPowerFlag = true;
                            }


                        }
                        else
                        {
                            //定制部署取消订金尾款
                            if (accountLo.Type == 4 && (powerList[i].powerNo == 30101 || powerList[i].powerNo == 30102) && SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting &&
                                    SolbeLiaConfig.SolbeLiaSetting_SolbeLiaMId == accountLo.ManufacturersId)
                            {
                                // In the SolbeLia deployment of this manufacturer, 30101 and 30102
                                // are denied to multi-level accounts.
                                isPowerFlag = false;
                            }
                            else
                            {
                                // The first assignment is always overwritten by the next test, so
                                // in effect 10126 is denied and every other number is granted.
                                if (accountLo.Type == 1 || (accountLo.Type == (int)AccountType.customer && accountLo.IsMultiLevel == true))
                                {
                                    isPowerFlag = false;
                                }
                                //新增全量商品对接第三方操作权限
                                if (powerList[i].powerNo == 10126)
                                {
                                    isPowerFlag = false;
                                }
                                else
                                {
                                    isPowerFlag = true;
                                }
                            }

                        }
                    }
                    else
                    {
                        // Other accounts check real power rows; 10117, 10118 and 10119 also need
                        // power 10112.
                        if ((powerList[i].powerNo == 10118
                            || powerList[i].powerNo == 10119
                            || powerList[i].powerNo == 10117))
                        {
                            isPowerFlag = power.CheckPower(Guid.Parse(sysUserId), 10112)
                                          && power.CheckPower(Guid.Parse(sysUserId), powerList[i].powerNo);

                        }
                        else if (powerList[i].powerNo == 10126)
                        {
                            // 10126 is granted only when 10112 is absent and 10126 itself is
                            // present, so it excludes the 10112 group.
                            isPowerFlag = !power.CheckPower(Guid.Parse(sysUserId), 10112)
                                          && power.CheckPower(Guid.Parse(sysUserId), powerList[i].powerNo);

                        }
                        else if (powerList[i].powerNo == 80307)
                        {
                            // 80307 needs both its own power and P31301; accounts whose parent is
                            // not the manufacturer are also denied when the cost-price hiding
                            // setting is on.
                            if (accountLo.ManufacturersId != accountLo.ParentId)
                            {
                                //新增权限控制开关为true ,则不显示成本价，反之亦然
                                if (systembll.IsAllowNoShowProductInfoCostPrice(accountLo.ManufacturersId))
                                {
                                    isPowerFlag = false;
                                }
                                else
                                {
                                    isPowerFlag = power.CheckPower(Guid.Parse(sysUserId), powerList[i].powerNo);
                                    bool IsExsitProductLoseSeeCostPricePowerFlag = power.CheckPower(Guid.Parse(sysUserId), (long)PowerNo.P31301);
                                    isPowerFlag = isPowerFlag & IsExsitProductLoseSeeCostPricePowerFlag;
                                }


                            }
                            else
                            {
                                isPowerFlag = power.CheckPower(Guid.Parse(sysUserId), powerList[i].powerNo);
                                bool IsExsitProductLoseSeeCostPricePowerFlag = power.CheckPower(Guid.Parse(sysUserId), (long)PowerNo.P31301);
                                isPowerFlag = isPowerFlag & IsExsitProductLoseSeeCostPricePowerFlag;
                            }
                        }
                        else
                        {

                            // Any other number is a direct power lookup.
                            isPowerFlag = power.CheckPower(Guid.Parse(sysUserId), powerList[i].powerNo);
                        }

                    }
                    if (!isPowerFlag)
                    {
                        isEflag = 1;
                    }
                    // isDisble carries true for granted and false for denied, whatever its name
                    // suggests.
                    powerList[i].isDisble = isPowerFlag;
                }
                // Result is true only when every control was granted.
                result.Result = isEflag == 0 ? true : false;
                result.ReturnObj = powerList;
            }
            else
            {
                // An empty list counts as fully permitted.
                result.Result = true;
            }
            #region 定制部署权限开关
            // For the SolbeLia deployment's own manufacturer, ReturnObj2 carries an
            // IsSolbeLiaSetting flag for the client.
            if (SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting && SolbeLiaConfig.SolbeLiaSetting_SolbeLiaMId == accountLo.ManufacturersId)
            {
                Dictionary<string, dynamic> pow = new Dictionary<string, dynamic>();
                pow.Add("IsSolbeLiaSetting", true);
                result.ReturnObj2 = pow;
            }
            #endregion
            // ReturnObj holds the updated control list so the client can enable or hide each
            // control.
            return JsonConvert.SerializeObject(result);
        }
        public string GetMemuPowner(string dbeky, string sysUserId)
        {
            // A fixed list of menu controls and their power numbers, written with single quotes
            // and unquoted keys, which Json.NET accepts when parsing in GetPageckPower.
            string Menu = "[{controlId:'Menuorder',controtype:'li',powerNo:'01',isDisble:'true'},{controlId:'Menucustomer',controtype:'li',powerNo:'2',isDisble:'true'},{controlId:'Menugoods',controtype:'li',powerNo:'3',isDisble:'true'},{controlId:'Menuorder',controtype:'li',powerNo:'101',isDisble:'true'},{controlId:'Menucustomer',controtype:'li',powerNo:'201',isDisble:'true'},{controlId:'Menugoods',controtype:'li',powerNo:'301',isDisble:'true'}]";
            return GetPageckPower(dbeky, sysUserId, Menu);
        }
        /// <summary>
        /// One control entry of a power-check request; field names match the keys in the request
        /// JSON.
        /// </summary>
        public class CkPower
        {
            public string remark;
            public string controlId;
            public string controtype;
            public int powerNo;
            /// <summary>
            /// Filled in by GetPageckPower: true when the control's power is granted.
            /// </summary>
            public bool isDisble;
        }

        string IAccount.GetNewVersion()
        {
            try
            {
                // The version string is read from configuration; a missing value or an error
                // returns an empty string.
                var version = BraveRel.Comm.ConfigHelper.GetConfig("utility", "SystemVersion", "Version");
                if (!string.IsNullOrEmpty(version))
                {
                    return version;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
            }
            return string.Empty;
        }
        string IAccount.GetAttachList(string dbkey, string itemId, string category, string ManufacturersId, string flag, bool isaffId)
        {
            // The literal "undefined" from a client script counts as no database.
            if (string.IsNullOrEmpty(dbkey) || dbkey == "undefined")
            {
                return string.Empty;
            }
            // Attachments still being added are read from the temporary table.
            if (flag == "add")//临时表里取图片
            {
                List<AttachmentDataTemp> templist = new List<AttachmentDataTemp>();
                templist = getAttachtempModelList(dbkey, itemId, category, ManufacturersId);
                if (templist != null)
                {
                    return JsonConvert.SerializeObject(templist);
                }
            }
            else if (Transform.TransInt64(category) != (int)AttachmentCategory.ProductRecord && Transform.TransInt64(category) != (int)AttachmentCategory.ProductPackCompress)//Vidoe
            {
                List<AttachmentData> modellist = new List<AttachmentData>();
                // Categories other than ProductRecord and ProductPackCompress are read from
                // AttachmentData; those two are read from AttachmentOtherData.
                modellist = getAttachModelList(dbkey, itemId, category, ManufacturersId, isaffId);
                if (modellist != null)
                {
                    return JsonConvert.SerializeObject(modellist);
                }
            }
            else//OtherDb
            {
                List<AttachmentOtherData> modellist = new List<AttachmentOtherData>();
                // Record and pack attachments are kept in a separate table.
                modellist = getAttachOtherModelList(dbkey, itemId, category, ManufacturersId, isaffId);
                if (modellist != null)
                {
                    return JsonConvert.SerializeObject(modellist);
                }
            }
            // An empty string is returned only when a lookup gives null.
            return string.Empty;
        }
        string IAccount.GetShareAttachList(string mid, string itemId, string category, string jxsId, string flag)
        {
            // The database comes from mid; jxsId takes the place of the manufacturer id in the
            // lookups, and affiliation lookups are never used.
            string dbkey = new AccountBll().GetDbName(Guid.Parse(mid));
            if (flag == "add")//临时表里取图片
            {
                List<AttachmentDataTemp> templist = new List<AttachmentDataTemp>();

                // Draft attachments come from the temporary table, as in GetAttachList.
                templist = getAttachtempModelList(dbkey, itemId, category, jxsId);
                if (templist != null)
                {
                    return JsonConvert.SerializeObject(templist);
                }
            }
            else
            {
                List<AttachmentData> modellist = new List<AttachmentData>();
                // Saved attachments use the normal, non-affiliation path.
                modellist = getAttachModelList(dbkey, itemId, category, jxsId, false);
                if (modellist != null)
                {
                    return JsonConvert.SerializeObject(modellist);
                }
            }
            return string.Empty;
        }
        public List<AttachmentDataTemp> getAttachtempModelList(string dbkey, string itemId, string category, string ManufacturersId)
        {
            List<AttachmentDataTemp> modellist = new List<AttachmentDataTemp>();
            // An empty category gives an empty list without touching the database.
            if (!string.IsNullOrEmpty(category))
            {
                BLL.AttachmentDataTemp bll = new BLL.AttachmentDataTemp(dbkey);
                // Category "0" means all categories for the item; any other value filters on it.
                // ManufacturersId must parse as a GUID.
                if (category == "0")
                {
                    modellist = bll.GetModelList(" ManufacturersId='" + Guid.Parse(ManufacturersId) + "' and ItemId='" + SqlEscape(itemId) + "'");
                }
                else
                {
                    modellist = bll.GetModelList(" ManufacturersId='" + Guid.Parse(ManufacturersId) + "' and ItemId='" + SqlEscape(itemId) + "' and Category='" + SqlEscape(category) + "'");
                }
            }
            return modellist;
        }
        public List<AttachmentOtherData> getAttachOtherModelList(string dbkey, string itemId, string category, string ManufacturersId, bool isaffId)
        {
            List<AttachmentOtherData> modellist = new List<AttachmentOtherData>();
            if (!string.IsNullOrEmpty(category))
            {
                // Always filters by manufacturer, item and category; an empty category gives an
                // empty list.
                modellist = new BLL.AttachmentOtherData(dbkey).GetModelList(" ManufacturersId='" + Guid.Parse(ManufacturersId) + "' and ItemId='" + SqlEscape(itemId) + "' and Category='" + SqlEscape(category) + "'");
            }
            return modellist;
        }
        public List<AttachmentData> getAttachModelList(string dbkey, string itemId, string category, string ManufacturersId, bool isaffId)
        {
            List<AttachmentData> modellist = new List<AttachmentData>();
            // The direct path runs only when a category is given and isaffId is false; an empty
            // category also falls to the affiliation path below.
            if (!string.IsNullOrEmpty(category) && !isaffId)
            {
                // Category "0" returns all of the manufacturer's attachments for the item.
                if (category == "0")
                {
                    modellist = new BLL.AttachmentData(dbkey).GetModelList(" ManufacturersId='" + Guid.Parse(ManufacturersId) + "' and ItemId='" + SqlEscape(itemId) + "'");
                }
                else
                {
                    // For product images the manufacturer id may be replaced by the customer's
                    // manufacturer; the query below filters only by item and category.
                    if (Transform.TransInt32(category) == (int)AttachmentCategory.ProductImage)
                    {
                        CustomerData cu = new CustomerDataBll(dbkey).GetModel(Guid.Parse(ManufacturersId));
                        if (cu != null)
                        {
                            ManufacturersId = cu.ManufacturersId.ToString();
                        }
                    }
                    modellist = new BLL.AttachmentData(dbkey).GetModelList("   ItemId='" + SqlEscape(itemId) + "' and Category='" + SqlEscape(category) + "'");
                    // Product image URLs are rebuilt from the product, because the stored files
                    // sit under the product owner's folders.
                    if (Transform.TransInt32(category) == (int)AttachmentCategory.ProductImage && modellist != null && modellist.Count > 0)
                    {
                        //判断是否为调拨商品
                        ProductData product = new ProductDataBll(dbkey).GetModel(Transform.TransInt64(itemId));
                        // A missing product leaves the stored URLs unchanged.
                        if (product != null)
                        {
                            foreach (var item in modellist)
                            {
                                if (product.IsFromSupply)
                                {
                                    // Products from supply use the supplier id in both folder
                                    // positions; the enum is formatted by name, so for a supplier
                                    // S and product 5 the path is "/Upload/S/S/ProductImage/5/".
                                    item.fileUrl = string.Format("/Upload/{0}/{1}/{2}/{3}/", product.SupplierId, product.SupplierId, AttachmentCategory.ProductImage, product.Id);
                                }
                                else
                                {
                                    // Other products use the manufacturer and the product's
                                    // customer as folders.
                                    item.fileUrl = string.Format("/Upload/{0}/{1}/{2}/{3}/", product.ManufacturersId, product.ProductCustomerId, AttachmentCategory.ProductImage, product.Id);
                                }

                            }
                        }

                    }


                }
            }
            else
            {
                // The affiliation path collects products whose AffiliationId is itemId and reads
                // their attachments together.
                List<ProductData> cList = new ProductDataBll(dbkey).GetModelList(" AffiliationId='" + SqlEscape(itemId) + "'");
                string clist = string.Empty;
                if (cList == null || cList.Count == 0)
                {
                    return modellist;
                }
                // Ids are joined with a trailing comma, such as "5,7," for products 5 and 7,
                // before GetProductSelectIdStr turns them into the SQL in-list.
                for (int i = 0; i < cList.Count; i++)
                {
                    clist += cList[i].Id + ",";
                }
                ProductService pro = new ProductService();
                itemId = pro.GetProductSelectIdStr(clist);
                try
                {
                    // ManufacturersId must parse as a GUID here; a failure of this query returns
                    // null instead of a list.
                    modellist = new BLL.AttachmentData(dbkey).GetModelList(" ManufacturersId='" + Guid.Parse(ManufacturersId) + "' and ItemId in " + itemId + " and Category='" + SqlEscape(category) + "'");
                }
                catch (Exception)
                {
                    modellist = null;
                }
            }

            return modellist;
        }
        bool IAccount.Deletefile(string dbkey, string Id, string ManufacturersId)
        {
            try
            {
                // Tries each attachment table in turn and stops at the first one where a row is
                // deleted.
                bool flag = false;
                try
                {
                    // The temporary table needs a GUID id; Guid.Parse throws on anything else, and
                    // the catch moves on to the saved table.
                    flag = new BLL.AttachmentDataTemp(dbkey).DeleteByWhere(" Id='" + Guid.Parse(Id) + "' and ManufacturersId='" + SqlEscape(ManufacturersId) + "'") > 0;
                }
                catch (Exception)
                {
                    if (!flag)
                    {
                        flag = new BLL.AttachmentData(dbkey).DeleteByWhere(" Id='" + SqlEscape(Id) + "' and ManufacturersId='" + SqlEscape(ManufacturersId) + "'") > 0;
                    }
                }
                // If the temporary table deleted nothing, the saved table is tried; if that also
                // deletes nothing, the table of other attachments is tried.
                if (!flag)
                {
                    flag = new BLL.AttachmentData(dbkey).DeleteByWhere(" Id='" + SqlEscape(Id) + "' and ManufacturersId='" + SqlEscape(ManufacturersId) + "'") > 0;
                }
                if (!flag)
                {
                    flag = new BLL.AttachmentOtherData(dbkey).DeleteByWhere(" Id='" + SqlEscape(Id) + "' and ManufacturersId='" + SqlEscape(ManufacturersId) + "'") > 0;
                }


                // False means no table had a matching row for this manufacturer.
                return flag;
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
        bool IAccount.ManufacturerCheckPower(string cid, long powerNo)
        {
            try
            {
                // Empty, blank or "undefined" ids fail without a lookup; a malformed id throws, is
                // caught, and gives false.
                if (!string.IsNullOrWhiteSpace(cid) && cid != "undefined")
                {
                    var bll = new AccountBll();
                    return bll.ManufacturerCheckPower(Guid.Parse(cid), powerNo);
                }
                return false;
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                return false;
            }
        }
        string IAccount.IsLevelAccount(string dbkey, string phone, int level)
        {
            var result = new ReturnData() { Result = false };
            // A missing database key is logged and returns a failure with no message.
            if (string.IsNullOrEmpty(dbkey) || dbkey == "undefined")
            {
                ExceptionHandler.HandleException("Account.IsThreeLevelAccount:dbkey为空");
                return JsonConvert.SerializeObject(result);
            }
            if (string.IsNullOrEmpty(phone) || phone == "undefined")
            {
                result.Message = "手机号不能为空";
                return JsonConvert.SerializeObject(result);
            }
            // The level to test must be positive.
            if (level <= 0)
            {
                result.Message = "请指定级数";
                return JsonConvert.SerializeObject(result);
            }

            var acbll = new AccountBll();
            var cbll = new CustomerDataBll(dbkey);
            // Only customers with this contact phone and a non-empty account count.
            var list = cbll.GetList($"LinkmanPhone='{SqlEscape(phone)}' and Account<>'' and Account is not null ");
            IList<CustomerData> cmlist = DataTableHelper.DataTableToList<CustomerData>(list);
            if (cmlist != null && cmlist.Count > 0)
            {
                // Only the first matching customer is checked when several share the phone.
                var cu = cmlist[0];
                // A direct child of the manufacturer is level 2; deeper customers are one more
                // than the parent's multi-level count, so a parent count of 2 gives level 3.
                var cuLev = cu.ManufacturersId == cu.ParentId ? 2 : (cbll.GetMultiLevelNum(cu.ParentId) + 1);
                result.Result = level == cuLev;
                // The account info is returned even when the level does not match.
                result.ReturnObj = acbll.GetAccountInfo($"Id='{cu.Id}'");
            }

            return JsonConvert.SerializeObject(result);
        }

        #region 获取网站支付方式
        /// <summary>
        /// Works out which payment methods a buyer or supplier may use for the web (type 0) or app
        /// and mini-program (type 1) client.
        /// </summary>
        public string GetEnablePay(string dbkey, int type, bool isSupplier, string customerId)
        {
            EnablePayMent payment = new EnablePayMent();
            // All flags default to false, so invalid input or any failure returns "no payment
            // methods".
            if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(customerId) ||
                dbkey == "undefined" || customerId == "undefined")
            {
                return JsonConvert.SerializeObject(payment);
            }
            try
            {
                var accBll = new AccountBll();
                // manugid is the manufacturer owning this database, used for the mini-program
                // authorisation check.
                var manugid = accBll.GetMIdByDbname(dbkey);
                bool isAccbll = false;
                bool isDisPayStatus = false;
                bool isNeedTest = false;
                // For buyers the settings owner is resolved from the customer; suppliers pass
                // their own id and it is used as given.
                if (!isSupplier)
                {
                    CustomerData cdata = new CustomerDataBll(dbkey).GetModel(System.Guid.Parse(customerId));
                    LevelData levelModel = new LevelDataBll(dbkey).GetModel("ManufacturersId='" + cdata.ParentId + "' AND LevelCode='distribution' AND Release=1 ");
                    // The local isAccbll means the customer's level is the parent's distribution
                    // level; it is not the isAccbll method.
                    isAccbll = (levelModel != null && levelModel.Id == cdata.LevelId) ? true : false;
                    // AccountType 3 customers follow the same balance restriction as distribution
                    // customers.
                    if (cdata.AccountType == 3)
                    {
                        isDisPayStatus = true;
                    }
                    // Settings are read from the parent for deeper customers and from the
                    // manufacturer for direct ones.
                    if (cdata.ManufacturersId != cdata.ParentId)
                    {
                        customerId = cdata.ParentId.ToString();
                    }
                    else
                    {
                        customerId = cdata.ManufacturersId.ToString();
                    }
                    // When the manufacturer has P16, part payment is turned off below.
                    isNeedTest = new AccountBll().NonStandardCheckPower(cdata.ManufacturersId, (long)PowerNo.P16);
                }
                // AllowPayType is the master switch, and its Value2 lists enabled methods as
                // digits.
                var alwPayType = new SystemSettingBll(dbkey).GetSettingByCode("AllowPayType", System.Guid.Parse(customerId));
                var allDisBalPay = new SystemSettingBll(dbkey).GetSettingByCode("AllowDistributionBalancePay", System.Guid.Parse(customerId));
                bool isOfflinePay = false;
                bool isBalancePay = false;
                // Part payment needs the owner's setting and the absence of P16.
                var isPart = new SystemSettingBll(dbkey).AllowPartPay(Transform.TransGuid(customerId));

                payment.isPartPay = !isNeedTest && isPart;

                // Only the exact value "True" enables the switch.
                if (alwPayType != null && alwPayType.Value.Equals("True"))
                {
                    isOfflinePay = true;
                }
                // Balance pay for distribution needs a stored setting row with a non-empty id and
                // the value "True".
                if (allDisBalPay != null)
                {
                    if (allDisBalPay.Id != Guid.Empty)
                    {
                        if (allDisBalPay.Value.Equals("True"))
                        {
                            isBalancePay = true;
                        }
                    }
                }

                var isAlipay = false;
                var isWxPay = false;
                // Every method below depends on the master switch; without it only isPartPay can
                // be true.
                if (isOfflinePay)
                {
                    // Digit '1' enables offline payment; distribution and AccountType 3 customers
                    // also need the distribution balance setting. For example Value2 "1,2" with
                    // that setting off gives them no offline payment.
                    payment.isOffPayment = (isAccbll || isDisPayStatus) ? (alwPayType.Value2.ToString().Contains('1') && isBalancePay ? true : false) : (alwPayType.Value2.ToString().Contains('1') ? true : false);
                    // Digit '2' enables balance payment under the same extra rule.
                    payment.isBalancePayment = (isAccbll || isDisPayStatus) ? (alwPayType.Value2.ToString().Contains('2') && isBalancePay ? true : false) : (alwPayType.Value2.ToString().Contains('2') ? true : false);
                    // Digits '3' and '4' set the two online flags that gate the config lookups
                    // below.
                    isAlipay = alwPayType.Value2.ToString().Contains('3') ? true : false;
                    isWxPay = alwPayType.Value2.ToString().Contains('4') ? true : false;
                    AlipayConfig alpayModel = null;
                    // Web client: each config lookup is gated by one of those flags and sets its
                    // flag only when a row exists and is marked effective.
                    if (type == 0)//网站端
                    {
                        if (isWxPay)
                        {
                            alpayModel = new BLL.AlipayConfig(dbkey).GetModel("ManufacturersId='" + customerId + "' and isnull(Type,0)=0 ");
                            if (alpayModel != null)
                            {
                                payment.isWebAlPay = alpayModel.Iseffective == 1 ? true : false;
                            }
                        }
                        if (isAlipay)
                        {
                            var wxPayModel = new BLL.WeixPlayConfig(dbkey).GetModel(string.Format(" ManufacturersId='{0}'", customerId));
                            if (wxPayModel != null)
                            {
                                payment.isWebWxPay = wxPayModel.Iseffective == 1 ? true : false;
                            }
                        }
                    }

                    // App client: the AlipayConfig row with Type 1 and the WxSmallPayConfig row
                    // with Type 1 decide app payment.
                    if (type == 1)//app端
                    {


                        if (isWxPay)
                        {
                            alpayModel = new BLL.AlipayConfig(dbkey).GetModel("ManufacturersId='" + customerId + "' and isnull(Type,0)=1 ");
                            if (alpayModel != null)
                            {
                                payment.isAppAlPay = alpayModel.Iseffective == 1 ? true : false;
                            }
                        }
                        if (isAlipay)
                        {
                            var appwxPayModel = new BLL.WxSmallPayConfig(dbkey).GetModel(string.Format(" ManufacturersId='{0}' and isnull(Type,0)=1", customerId));
                            if (appwxPayModel != null)
                            {
                                payment.isAppWxPay = appwxPayModel.State == 1 ? true : false;
                            }

                            // With no app payment row, any WeChat app configuration for the owner
                            // enables app WeChat payment.
                            if (appwxPayModel == null)
                            {
                                //wechat-setting wxapp
                                var wxconfig = new SystemService().GetWxCustomerAppConfigPara(customerId, string.Empty);
                                if (wxconfig != null && wxconfig.Rows.Count > 0)
                                {
                                    payment.isAppWxPay = true;
                                }
                            }
                            // When app WeChat payment is still off and "wxh5pay" is "yes", H5
                            // WeChat payment is offered instead.
                            if (!payment.isAppWxPay && ConfigHelper.GetConfig("utility", "SystemOpen", "wxh5pay") == "yes")
                            {
                                payment.isH5WxPay = true;
                            }
                        }
                    }
                    // Type 1 also covers the mini-program, which reads the WxSmallPayConfig row
                    // with Type 0.
                    if (type == 1)        //微信小程序支付
                    {
                        //判断是否有微信小程序支付方式
                        var smpwxPayModel = new BLL.WxSmallPayConfig(dbkey).GetModel($" ManufacturersId='{customerId}' and isnull(Type,0)=0");
                        // State 1 marks an enabled mini-program payment config.
                        if (smpwxPayModel != null)
                        {
                            payment.isWxSmallPay = smpwxPayModel.State == 1 ? true : false;
                        }
                        //检查厂家小程序是否授权,假账号，经销商通过厂家判断
                        if (payment.isWxSmallPay)
                        {
                            // An enabled config still needs the manufacturer's mini-program
                            // authorisation for this owner.
                            payment.isWxSmallPay = new WxSmallPayAuthBll().IsCanWxSmallPay(manugid, Transform.TransGuid(customerId));
                        }

                    }


                    //判断是否为分销代付
                    if (isAccbll && new SystemSettingBll(dbkey).GetDistributionPayType(System.Guid.Parse(customerId)) == "1")
                    {
                        // Distribution customers whose owner sets the pay type to "1" lose balance
                        // and offline payment.
                        payment.isBalancePayment = false;
                        payment.isOffPayment = false;
                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // The flags are always serialised, whether or not an error happened along the way.
            return JsonConvert.SerializeObject(payment);
        }
        #endregion

        private static string SqlEscape(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal; null
            // stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string MaskLoginDataForLog(LoginData model)
        {
            // A null model is serialised as the JSON text "null".
            if (model == null)
            {
                return JsonConvert.SerializeObject(model);
            }
            // The model is converted to a JSON object so fields can be removed without changing
            // the caller's object.
            var json = Newtonsoft.Json.Linq.JObject.FromObject(model);
            // Both password fields are removed before logging.
            json.Remove("Password");
            json.Remove("RelativePassword");
            // The nested customer info may also carry a password, which is removed when present.
            var customerInfo = json["CustomerInfo"] as Newtonsoft.Json.Linq.JObject;
            if (customerInfo != null)
            {
                customerInfo.Remove("Password");
            }
            // Compact single-line JSON keeps each log entry on one line.
            return json.ToString(Formatting.None);
        }
    }
}
