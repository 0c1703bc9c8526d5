/*
 * Serves the WeChat mini-program back end: shop opening and editing, shop and company lookups,
 * recent-visit tracking, WeChat Pay applications, staff-bound customers and distribution members.
 * Most public methods take string ids from the client and resolve a database name from the system
 * id through AccountBll.GetDbName. They then build Bll objects bound to that name and return a
 * JSON string, usually a serialized ReturnData or dictionary. Exceptions are mostly logged through
 * ExceptionHandler and turned into a default or partial reply rather than thrown. Child accounts
 * of AccountType 6 are mapped to their parent by ConvertCuIdSmallShareToAgency wherever payment or
 * shop applications are keyed by the parent. Filters are assembled as SQL text, with string inputs
 * passed through SqlSafe or explicit quote doubling where the code applies it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Runtime.Remoting.Contexts;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.BLL;
using Newtonsoft.Json;
using System.Text;
using BraveRel.Model.Enum;
using System.Web;
using System.Linq;
using CustomerData = BraveRel.Model.CustomerData;
using WXSmallShopInfo = BraveRel.Model.WXSmallShopInfo;
using WXSmallShopInfoApply = BraveRel.Model.WXSmallShopInfoApply;
using WXSmallShopVisitRecent = BraveRel.Model.WXSmallShopVisitRecent;
using WxSmallPayConfig = BraveRel.Model.WxSmallPayConfig;
using WxSmallPayApply = BraveRel.Model.WxSmallPayApply;
using WxSmallPayAuth = BraveRel.Model.WxSmallPayAuth;
using WXSmallCompanyInfo = BraveRel.Model.WXSmallCompanyInfo;
using CompanyData = BraveRel.Model.CompanyData;
using DistributionMember = BraveRel.Model.DistributionMember;
using DistributionCommission = BraveRel.Model.DistributionCommission;
using StaffData = BraveRel.Model.StaffData;
using JoinIntroduce = BraveRel.Model.JoinIntroduce;
using AttachmentData = BraveRel.Model.AttachmentData;
using OrderData = BraveRel.Model.OrderData;
using LevelData = BraveRel.Model.LevelData;
using VisitorLoginRecord = BraveRel.Model.VisitorLoginRecord;
using DistributionLibrary = BraveRel.Model.DistributionLibrary;
using DistributionLevel = BraveRel.Model.DistributionLevel;

namespace BraveRel.WebService
{
    /// <summary>
    /// 微信小程序的相关方法都定义在这里
    /// </summary>
    public class SmallService : ISmallService
    {
        /// <summary>
        /// Equatorial radius in metres, used by GetDistance as the sphere radius, so distances come
        /// out in metres; GetShopItem divides by 1000 to report kilometres.
        /// </summary>
        private const double EARTH_RADIUS = 6378137;//赤道半径(单位m)

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlSafe(string value)
        {
            // Doubles every single quote so the value can sit inside a single-quoted SQL literal,
            // e.g. a'b becomes a''b; null and empty strings are returned as they are.
            return string.IsNullOrEmpty(value) ? value : value.Replace("'", "''");
        }

        #region 小程序独立账号
        /// <summary>
        /// 获取多级账号下的分店账号
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public string GetMuitlSmallAccount(string mid,  string customerId)
        {
            // Result starts false, so every early return and every caught exception below
            // serializes a failed reply; only the branch that finds child accounts sets it true.
            ReturnData result = new ReturnData(); result.Result = false;
            try
            {
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(customerId))
                {
                    result.Message = "参数传递错误";
                    return JsonConvert.SerializeObject(result);
                }
                // Both ids must convert to non-empty Guids; an empty Guid from the conversion is
                // answered with the same parameter error as a missing argument.
                Guid tmid = Transform.TransGuid(mid);
                Guid cu_Id = Transform.TransGuid(customerId);
                if (tmid == Guid.Empty || cu_Id == Guid.Empty)
                {
                    result.Message = "参数传递错误";
                    return JsonConvert.SerializeObject(result);
                }

                // The system id selects the database name, and each Bll below is constructed with
                // that name so all reads go to the same database.
                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(tmid);
                CustomerDataBll customerDataBll = new CustomerDataBll(dbName);
                CustomerData field = customerDataBll.GetModel(cu_Id);
                // A type-6 account is itself a child account and gets no list. Any other found
                // account is checked by logging in with its own stored account and password and
                // passing the login data to checkisCustomer.
                if (field != null && field.AccountType != 6)
                {
                    Account account = new Account();
                    //多级账号，逻辑有问题，先放在客户端
                    List<CustomerData> customerDataList = new List<CustomerData>();

                    // 多级账号登录
                    Account account1 = new Account();
                    // 多级账号登录
                    LoginData logInfo = ((IAccount)account1).Login(field.Account, field.Password, false);
                    // 新逻辑,检查是否是店铺，检查是否是被禁用 
                    List<CustomerData> users = account.checkisCustomer(dbName, field, logInfo);
                    // isban is true if any returned record is banned; ismulti is true if any
                    // returned record is not multi-level. With an empty list both stay false, so
                    // the account still qualifies.
                    bool isban = users.Where(a => a.IsBan).ToList().Count > 0;// 账号被禁用
                    bool ismulti = users.Where(a => !a.IsMultiLevel).ToList().Count > 0;// 不是多级账号

                    // The account is kept only when none of its records is banned and all of them
                    // are multi-level; customerDataList then holds exactly this one account.
                    if (!isban && !ismulti)
                    {
                        customerDataList.Add(field);
                    }

                    if (customerDataList.Count > 0)
                    {
                        // Each Id is wrapped in single quotes to form the IN list, e.g. one id g
                        // gives ParentId in ('g') and AccountType = 6, which selects the type-6
                        // children of that account.
                        List<string> parentIds = customerDataList.Select(x => "'" + x.Id.ToString() + "'").ToList();
                        string parentsids = string.Join(",", parentIds);  
                        string parentsqlwhere = string.Format("ParentId in ({0}) and AccountType = {1}", parentsids, 6);
                        List<CustomerData> customerDatas = customerDataBll.GetModelContainGuestList(parentsqlwhere);//gl_ziguanzhanghao

                        if (customerDatas.Count > 0)
                        {
                            // Only Account and Password of each child are returned, as a list of
                            // two-key dictionaries; with no children Result stays false and no
                            // message is set.
                            List<Dictionary<string, string>> dicList = new List<Dictionary<string, string>>();
                            customerDatas.ForEach(x =>
                            {
                                Dictionary<string, string> dic = new Dictionary<string, string>();
                                dic.Add("Account", x.Account);
                                dic.Add("Password", x.Password);
                                dicList.Add(dic);
                            });
                            result.Result = true;
                            result.ReturnObj = dicList;
                        } 
                    } 
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, and the caller still receives the
                // serialized result with whatever Result held when the failure happened.
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public string CheckWxSmallShopIsOpen(string mid, string customerId)
        {
            // Here Result true means a shop may be opened; the early returns below all leave it
            // false.
            ReturnData result = new ReturnData(); result.Result = false;
            try
            {
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(customerId))
                {
                    result.Message = "参数传递错误";
                    return JsonConvert.SerializeObject(result);
                }
                Guid tmid = Transform.TransGuid(mid);
                Guid cu_Id = Transform.TransGuid(customerId);
                if (tmid == Guid.Empty || cu_Id == Guid.Empty)
                {
                    result.Message = "参数传递错误";
                    return JsonConvert.SerializeObject(result);
                }

                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(tmid);

                // A non-standard permission flag on the system id blocks scan-to-open before any
                // customer lookup happens.
                if (accountBll.NonStandardCheckPower(tmid, (long)NonStandardAction.NotSupportScanOpenShop))
                {
                    result.Result = false;
                    result.Message = "暂不支持扫码开店。";
                    return JsonConvert.SerializeObject(result);
                }

                CustomerDataBll customerDataBll = new CustomerDataBll(dbName);
                WXSmallShopInfoBll wXSmallShopInfoBll = new WXSmallShopInfoBll(dbName);
                CustomerData field = customerDataBll.GetModel(cu_Id);
                // Only multi-level accounts are checked for an existing shop; other accounts, and
                // ids with no record, fall through to Result true.
                if (field != null && field.IsMultiLevel)
                {
                    // If a shop row exists for this CustomerId, the method returns false even when
                    // no child account is found, only then without message or credentials.
                    bool isHas=wXSmallShopInfoBll.Exists(string.Format("CustomerId ='{0}'", field.Id));
                    if (isHas)
                    {
                        string sqlwhere = string.Format("ParentId = '{0}' and AccountType = {1}", field.Id, 6);
                        // The existing type-6 child's Account and Password are returned in
                        // ReturnObj next to the refusal message.
                        CustomerData customerData = customerDataBll.GetModelContainGuest(sqlwhere);
                        if (customerData != null)
                        {
                            result.Message = "您已开通店铺，不可重复开通。";
                            Dictionary<string, string> dic = new Dictionary<string, string>();
                            dic.Add("Account", customerData.Account);
                            dic.Add("Password", customerData.Password);
                            result.ReturnObj = dic;
                        }
                        return JsonConvert.SerializeObject(result);
                    }
                } 
                result.Result = true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 确认开通店铺，保存店铺信息
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <param name="applyJson"></param>
        /// <returns></returns>
        public string SubmitWXSmallShopInfo(string mid, string customerId, string applyJson)
        {
            ReturnData result = new ReturnData(); result.Result = false;
            try
            {
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(customerId) || string.IsNullOrEmpty(applyJson))
                {
                    result.Message = "参数传递错误";
                    ExceptionHandler.HandleException("开店", customerId.ToString(), Guid.Empty, "applyJson参数传递错误");
                    return JsonConvert.SerializeObject(result);
                }
                Guid tmid = Transform.TransGuid(mid);
                Guid cu_Id = Transform.TransGuid(customerId);
                if (tmid == Guid.Empty || cu_Id == Guid.Empty)
                {
                    result.Message = "参数传递错误";
                    ExceptionHandler.HandleException("开店", customerId.ToString(), Guid.Empty, "cuidG参数传递错误");
                    return JsonConvert.SerializeObject(result);
                }
                wxSmallShop wxSmallShop = null;
                // A JSON parse error is logged and leaves wxSmallShop null, so the method falls
                // through and returns Result false with no message.
                try
                {
                    wxSmallShop = JsonConvert.DeserializeObject<wxSmallShop>(applyJson);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException("开店" + ex.Message, customerId.ToString(), Guid.Empty, "applyJson参数解析错误");
                }
                if (wxSmallShop != null)
                {
                    // Validation runs before the database name is resolved, and its ReturnData
                    // replaces result with the first failing field's message. It also strips emoji
                    // from ShopName in place, so the cleaned name is what gets stored.
                    result = CheckSubmitWXSmallShopInfo(cu_Id, wxSmallShop);
                    if (result.Result)
                    {
                        AccountBll accountBll = new AccountBll();
                        string dbName = accountBll.GetDbName(tmid);
                        WXSmallShopInfoBll smallShopInfoBll = new WXSmallShopInfoBll(dbName);
                        // The ReturnData from OpenWxSamllShopInfo becomes the reply, so its Result
                        // and Message reach the client unchanged.
                        result = smallShopInfoBll.OpenWxSamllShopInfo(cu_Id, wxSmallShop);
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
        /// Same argument checks, parsing and validation as SubmitWXSmallShopInfo, but the validated
        /// shop goes to SubmitWXSmallShopInfoApply on the shop Bll instead of OpenWxSamllShopInfo,
        /// and log entries carry a different label.
        /// </summary>
        public string SubmitWXSmallShopInfoApply(string mid, string customerId, string applyJson)
        {
            ReturnData result = new ReturnData(); result.Result = false;
            try
            {
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(customerId) || string.IsNullOrEmpty(applyJson))
                {
                    result.Message = "参数传递错误";
                    ExceptionHandler.HandleException("审核开店", customerId.ToString(), Guid.Empty, "applyJson参数传递错误");
                    return JsonConvert.SerializeObject(result);
                }
                Guid tmid = Transform.TransGuid(mid);
                Guid cu_Id = Transform.TransGuid(customerId);
                if (tmid == Guid.Empty || cu_Id == Guid.Empty)
                {
                    result.Message = "参数传递错误";
                    ExceptionHandler.HandleException("审核开店", customerId.ToString(), Guid.Empty, "cuidG参数传递错误");
                    return JsonConvert.SerializeObject(result);
                }
                wxSmallShop wxSmallShop = null;
                try
                {
                    wxSmallShop = JsonConvert.DeserializeObject<wxSmallShop>(applyJson);
                }
                catch (Exception)
                {
                    // Unlike the direct-open path, the exception text is not included in this log
                    // entry.
                    ExceptionHandler.HandleException("审核开店", customerId.ToString(), Guid.Empty, "applyJson参数解析错误");
                }
                if (wxSmallShop != null)
                {
                    result = CheckSubmitWXSmallShopInfo(cu_Id, wxSmallShop);
                    if (result.Result)
                    {
                        AccountBll accountBll = new AccountBll();
                        string dbName = accountBll.GetDbName(tmid);
                        WXSmallShopInfoBll smallShopInfoBll = new WXSmallShopInfoBll(dbName);
                        // The Bll's ReturnData is passed back as the reply, so the client sees its
                        // Result and Message as produced there.
                        result = smallShopInfoBll.SubmitWXSmallShopInfoApply(cu_Id, wxSmallShop);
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
        /// 验证开店信息
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        private ReturnData CheckSubmitWXSmallShopInfo(Guid customerId, wxSmallShop shop)
        {
            // Checks run in a fixed order and stop at the first failure: name, address, phone,
            // linkman, longitude, latitude. Each failure sets a message, logs it with the customer
            // id and returns without Result ever being set to true.
            ReturnData result = new ReturnData();
            if (string.IsNullOrEmpty(shop.ShopName))
            {
                result.Message = "店铺名称不能为空";
                ExceptionHandler.HandleException("开店", customerId.ToString(), Guid.Empty, "店铺名称不能为空");
                return result;
            }
            // Emoji filtering changes the caller's object after the empty check; unlike
            // SaveWxSmallShopInfo, this path does not cut the name to 20 characters.
            shop.ShopName = Transform.FilterEmoji(shop.ShopName);
            if (string.IsNullOrEmpty(shop.ShopAddress))
            {
                result.Message = "店铺地址不能为空";
                ExceptionHandler.HandleException("开店", customerId.ToString(), Guid.Empty, "店铺地址不能为空");
                return result;
            }
            if (string.IsNullOrEmpty(shop.Phone))
            {
                result.Message = "联系电话不能为空";
                ExceptionHandler.HandleException("开店", customerId.ToString(), Guid.Empty, "联系电话不能为空");
                return result;
            }
            if (string.IsNullOrEmpty(shop.Linkman))
            {
                result.Message = "联系人不能为空";
                ExceptionHandler.HandleException("开店", customerId.ToString(), Guid.Empty, "联系人不能为空");
                return result;
            }
            // Coordinates stay strings; they must be non-empty and numeric according to
            // Utility.IsNumeric before the shop is accepted.
            if (string.IsNullOrEmpty(shop.Longitude) || !Utility.IsNumeric(shop.Longitude))
            {
                result.Message = "坐标经度不能为空";
                ExceptionHandler.HandleException("开店", customerId.ToString(), Guid.Empty, "坐标经度不能为空");
                return result;
            }
            if (!Utility.IsNumeric(shop.Longitude))
            {
                result.Message = "坐标经度只能为数字";
                ExceptionHandler.HandleException("开店", customerId.ToString(), Guid.Empty, "坐标经度只能为数字");
                return result;
            }
            if (string.IsNullOrEmpty(shop.Latitude) || !Utility.IsNumeric(shop.Latitude))
            {
                result.Message = "坐标维度不能为空";
                ExceptionHandler.HandleException("开店", customerId.ToString(), Guid.Empty, "坐标维度不能为空");
                return result;
            }
            if (!Utility.IsNumeric(shop.Latitude))
            {
                result.Message = "坐标维度只能为数字";
                ExceptionHandler.HandleException("开店", customerId.ToString(), Guid.Empty, "坐标维度只能为数字");
                return result;
            }
            // Only reaching this point marks the data valid, which lets the callers go on to the
            // database step.
            result.Result = true;
            return result;
        }
        /// <summary>
        /// 保存修改后的店铺信息
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <param name="shopId"></param>
        /// <param name="applyJson"></param>
        /// <returns></returns>
        public string SaveWxSmallShopInfo(string mid, string customerId, string shopId, string applyJson)
        {
            ReturnData result = new ReturnData(); result.Result = false;
            try
            {
                // customerId is not required here; only the system id and a shop id are checked.
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(shopId))
                {
                    result.Message = "参数传递错误";
                    return JsonConvert.SerializeObject(result);
                }
                Guid tmid = Transform.TransGuid(mid);
                // Shop ids are Int64; a value that converts to 0 is rejected with the parameter
                // error.
                long tShopId = Transform.TransInt64(shopId);
                if (tmid == Guid.Empty || tShopId == 0)
                {
                    result.Message = "参数传递错误";
                    return JsonConvert.SerializeObject(result);
                }
                wxSmallShop wxSmallShop = null;
                // Validation sits inside this inner try. A failed rule returns immediately, while
                // a parse exception is only logged and leaves wxSmallShop null, which skips the
                // update and returns Result false.
                try
                {
                    wxSmallShop = JsonConvert.DeserializeObject<wxSmallShop>(applyJson);
                    if (wxSmallShop != null)
                    {
                        if (string.IsNullOrEmpty(wxSmallShop.ShopName))
                        {
                            result.Message = "店铺名称不能为空";
                            return JsonConvert.SerializeObject(result);
                        }
                        // Emoji are stripped first, then the name is cut to its first 20
                        // characters, e.g. a 25-character name keeps characters 0 to 19.
                        wxSmallShop.ShopName = Transform.FilterEmoji(wxSmallShop.ShopName);
                        if (wxSmallShop.ShopName.Length > 20)
                        {
                            wxSmallShop.ShopName = wxSmallShop.ShopName.Substring(0, 20);
                        }
                        if (string.IsNullOrEmpty(wxSmallShop.ShopAddress))
                        {
                            result.Message = "店铺地址不能为空";
                            return JsonConvert.SerializeObject(result);
                        }
                        if (string.IsNullOrEmpty(wxSmallShop.Phone))
                        {
                            result.Message = "联系电话不能为空";
                            return JsonConvert.SerializeObject(result);
                        }
                        if (string.IsNullOrEmpty(wxSmallShop.Linkman))
                        {
                            result.Message = "联系人不能为空";
                            return JsonConvert.SerializeObject(result);
                        }
                        if (string.IsNullOrEmpty(wxSmallShop.Longitude) || !Utility.IsNumeric(wxSmallShop.Longitude))
                        {
                            result.Message = "坐标经度不能为空";
                            return JsonConvert.SerializeObject(result);
                        }
                        if (!Utility.IsNumeric(wxSmallShop.Longitude))
                        {
                            result.Message = "坐标经度只能为数字";
                            return JsonConvert.SerializeObject(result);
                        }
                        if (string.IsNullOrEmpty(wxSmallShop.Latitude) || !Utility.IsNumeric(wxSmallShop.Latitude))
                        {
                            result.Message = "坐标维度不能为空";
                            return JsonConvert.SerializeObject(result);
                        }
                        if (!Utility.IsNumeric(wxSmallShop.Latitude))
                        {
                            result.Message = "坐标维度只能为数字";
                            return JsonConvert.SerializeObject(result);
                        }

                    }

                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
                if (wxSmallShop != null)
                {
                    string dbName = new AccountBll().GetDbName(tmid);
                    WXSmallShopInfoBll smallShopInfoBll = new WXSmallShopInfoBll(dbName);
                    // The shop is loaded by its numeric id; a missing shop leaves Result false
                    // with no message.
                    WXSmallShopInfo smallShopInfo = smallShopInfoBll.GetModel(tShopId);
                    if (smallShopInfo != null)
                    {
                        #region 只是想判断是否为该员工绑定的店铺，因为客户端修改店铺不做店员验证，所以客户端没有传递customerid，所以很可能为空
                        // When a customer id is given and resolves to a type-6 child account, that
                        // child's ParentId must equal the shop's CustomerId. Other account types
                        // and unknown ids skip the ownership check.
                        if (!string.IsNullOrEmpty(customerId))
                        {
                            CustomerDataBll customerDataBll = new CustomerDataBll(dbName);
                            CustomerData customerData = customerDataBll.GetModel(Transform.TransGuid(customerId));
                            if (customerData != null)
                            {
                                if (customerData.AccountType == 6)
                                {
                                    if (customerData.ParentId != smallShopInfo.CustomerId)
                                    {
                                        result.Message = "店铺信息与当前用户不符";
                                        return JsonConvert.SerializeObject(result);
                                    }
                                }
                            }
                        }
                        #endregion

                        // Only the six editable fields are copied onto the loaded entity, so other
                        // stored columns keep their values through Update.
                        smallShopInfo.ShopName = wxSmallShop.ShopName;
                        smallShopInfo.ShopAddress = wxSmallShop.ShopAddress;
                        smallShopInfo.Latitude = wxSmallShop.Latitude;
                        smallShopInfo.Longitude = wxSmallShop.Longitude;
                        smallShopInfo.Phone = wxSmallShop.Phone;
                        smallShopInfo.Linkman = wxSmallShop.Linkman;
                        result.Result = smallShopInfoBll.Update(smallShopInfo);
                        // Clearing AppLogoImg on the owner's company row makes GetShopItem and
                        // GetShopListWithLogo fall back to CompanyDataBll.GetAppLogoImgUrl for the
                        // logo. This runs only after the shop update succeeded, and its own
                        // outcome does not change Result.
                        if (result.Result && wxSmallShop.IsDefaultShopImg)
                        {
                            CompanyDataBll companyDataTmpBll = new CompanyDataBll(dbName);
                            companyDataTmpBll.Update("AppLogoImg = ''", string.Format("ManufacturersId = '{0}'", smallShopInfo.CustomerId));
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
        /// Reports the customer's shop-opening application: State carries the raw AuditState,
        /// Message a label for the three known states, and ReturnObj the stored Reason.
        /// </summary>
        public string GetWxSmallInfoAuditState(string mid, string customerId)
        {
            ReturnData result = new ReturnData(); result.Result = false;
            try
            {
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(customerId))
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }
                Guid tmid = Transform.TransGuid(mid);
                Guid cu_Id = Transform.TransGuid(customerId);
                if (tmid == Guid.Empty || cu_Id == Guid.Empty)
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }

                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(tmid);

                BLL.WXSmallShopInfoApply wXSmallShopInfoApplyBll = new BLL.WXSmallShopInfoApply(dbName);
                // The application is read by the customer id as given, without mapping a child
                // account to its parent.
                WXSmallShopInfoApply wXSmallShopInfoApply = wXSmallShopInfoApplyBll.GetModel(string.Format("CustomerId = '{0}'", cu_Id));

                if (wXSmallShopInfoApply != null)
                {
                    result.State = wXSmallShopInfoApply.AuditState;

                    // A state outside the three cases leaves Message empty but still returns
                    // Result true, because a record exists.
                    switch (wXSmallShopInfoApply.AuditState)
                    {
                        case (int)WXSmallShopInfoApplyAuditState.Audit:
                            result.Message = "审核中";
                            break;
                        case (int)WXSmallShopInfoApplyAuditState.Refuse:
                            result.Message = "审核不通过";
                            break;
                        // Only an approved application also looks up the shop by CustomerId and
                        // returns its IdStr in ReturnObj2 when the shop is found.
                        case (int)WXSmallShopInfoApplyAuditState.Adopt:
                            result.Message = "审核通过";

                            WXSmallShopInfoBll wxSmallShopInfoBll = new WXSmallShopInfoBll(dbName);
                            WXSmallShopInfo wXSmallShopInfo = wxSmallShopInfoBll.GetModel(string.Format("CustomerId = '{0}'", cu_Id));

                            if (wXSmallShopInfo != null)
                            {
                                result.ReturnObj2 = wXSmallShopInfo.IdStr;
                            }
                            break;
                    }
                    result.Result = true;
                    result.ReturnObj = wXSmallShopInfoApply.Reason;
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// Returns the whole application record in ReturnObj, or a resubmit message with Result
        /// false when the customer has none.
        /// </summary>
        public string GetWxSmallInfoApply(string mid, string customerId)
        {
            ReturnData result = new ReturnData(); result.Result = false;
            try
            {
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(customerId))
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }
                Guid tmid = Transform.TransGuid(mid);
                Guid cu_Id = Transform.TransGuid(customerId);
                if (tmid == Guid.Empty || cu_Id == Guid.Empty)
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }

                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(tmid);

                BLL.WXSmallShopInfoApply wXSmallShopInfoApplyBll = new BLL.WXSmallShopInfoApply(dbName);
                WXSmallShopInfoApply wXSmallShopInfoApply = wXSmallShopInfoApplyBll.GetModel(string.Format("CustomerId = '{0}'", cu_Id));

                if (wXSmallShopInfoApply != null)
                {
                    result.Result = true;
                    result.ReturnObj = wXSmallShopInfoApply;
                }
                else
                {
                    result.Message = "申请信息不存在，重新提交申请";
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 添加删除审核存根，目的是让那些审核通过的记录删除后不在左上角弹出，如果审核通过的记录直接删除，当店员脱社后再次加入相公司其他店铺且被审核通过会弹出，暂时先做
        /// 后续细节在讨论
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public string DeleteWXSmallShopInfoApply(string mid, string customerId)
        {
            ReturnData result = new ReturnData(); result.Result = false;
            try
            {
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(customerId))
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }
                Guid tmid = Transform.TransGuid(mid);
                Guid cu_Id = Transform.TransGuid(customerId);
                if (tmid == Guid.Empty || cu_Id == Guid.Empty)
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }

                // The database name is resolved again from mid, which is the same id already
                // checked as tmid.
                string dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));

                // A child account's id is replaced by its parent's, so the parent's application is
                // the one removed.
                cu_Id = ConvertCuIdSmallShareToAgency(dbName, cu_Id);

                BLL.WXSmallShopInfoApply wXSmallShopInfoApplyBll = new BLL.WXSmallShopInfoApply(dbName);
                // Only approved applications match; pending or refused ones stay, and with no
                // approved row Result stays false.
                string sqlwhere = string.Format("CustomerId = '{0}' and [AuditState] = {1}", cu_Id, (int)WXSmallShopInfoApplyAuditState.Adopt);
                if (wXSmallShopInfoApplyBll.Exists(sqlwhere))
                {
                    // Result is true when at least one row was deleted.
                    result.Result = wXSmallShopInfoApplyBll.DeleteByWhere(sqlwhere) > 0;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 是否显示店铺进入
        /// 公司界面上弹出进入店铺修改相关信息，在公司界面多级账号弹出的确认开店的时候会出现是否进入自己的店铺，不弹出自己确认
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public string IsShowWXSmallShopInfoApplySuccessWarning(string mid, string customerId)
        {
            ReturnData result = new ReturnData(); result.Result = false;
            try
            {
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(customerId))
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }
                Guid tmid = Transform.TransGuid(mid);
                Guid cu_Id = Transform.TransGuid(customerId);
                if (tmid == Guid.Empty || cu_Id == Guid.Empty)
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }

                string dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));

                BLL.WXSmallShopInfoApply wXSmallShopInfoApplyBll = new BLL.WXSmallShopInfoApply(dbName);
                CustomerDataBll customerDataBll = new CustomerDataBll(dbName);
                // Result becomes true along one path only: the customer is a ShareAccount, its
                // parent exists and is multi-level, and the parent has an approved application.
                // Any other case returns false.
                CustomerData customerData = customerDataBll.GetModel(cu_Id);

                if (customerData != null)
                {
                    if (customerData.AccountType == (int)AccountType.ShareAccount)
                    {
                        CustomerData multiLevelAccount = customerDataBll.GetModel(customerData.ParentId);
                        if (multiLevelAccount != null)
                        {
                            if (multiLevelAccount.IsMultiLevel)
                            {
                                // The approval is checked on the parent's id, not on the share
                                // account that made the call.
                                string sqlwhere = string.Format("CustomerId = '{0}' and [AuditState] = {1}", multiLevelAccount.Id, (int)WXSmallShopInfoApplyAuditState.Adopt);
                                result.Result = wXSmallShopInfoApplyBll.Exists(sqlwhere);
                            }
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
        #endregion
        #region 首页
        /// <summary>
        /// 优化微信小程序，首页店铺切换逻辑(检索最近使用的两家店铺，优先产看上一次查看的店铺，第一次查看的店铺)
        /// 具备店铺管理权限的有看到两个店，并且分销店铺在第二的位置,登录前以及没有店铺的，最后显示顺序为最近都阅历史店铺（如果有）、第一和第二的店铺
        /// 不显示分销店铺，客户端根据第三个参数判断是否上分销店铺
        /// </summary>        
        /// <param name="mid"></param>
        /// <param name="wxOpenId"></param>
        /// <returns></returns>
        public string GetTwoShopVisitList(string mid, string affidataId, string customerId, string wxOpenId, string shopId, float longitude, float latitude)
        {
            // models is serialized as the reply even if an exception interrupts the work, so the
            // client can receive a partial or empty list.
            List<WXSmallShopInfo> models = new List<WXSmallShopInfo>();
            try
            {
                string dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
                WXSmallShopVisitRecentBll wxSmallShopVisitRecentBll = new WXSmallShopVisitRecentBll(dbName);
                WXSmallShopInfoBll wxSmallShopInfoBll = new WXSmallShopInfoBll(dbName);
                CustomerDataBll customerDataBll = new CustomerDataBll(dbName);
                CustomerData customerData = customerDataBll.GetModel(Transform.TransGuid(customerId));
                // The customer's linkman phone is passed to the recent-visit queries; with no
                // customer it is empty.
                string firstPhone = customerData != null ? customerData.LinkmanPhone : string.Empty;

                // The shop being viewed seeds the exclusion list, so it is not returned again
                // among the shops; SetRecentShop adds the first shop to this same list.
                List<Int64> filterShopIds = new List<Int64>();
                filterShopIds.Add(Transform.TransInt64(shopId));

                WXSmallShopInfo firstShop = null;
                string loginAccount = string.Empty;
                string loginPassword = string.Empty;

                // Branch one: a type-6 child account sees its parent's shop first, carrying the
                // parent's account, password and the flag parentShop.
                if (customerData != null && customerData.AccountType == 6)  // 子账号
                {
                    Guid parentId = customerData.ParentId;
                    CustomerData parentData = customerDataBll.GetModel(parentId);
                    if (parentData != null)
                    {
                        // The parent's shop is found through CustomerId on the shop table.
                        firstShop = wxSmallShopInfoBll.GetModel(string.Format("CustomerId= '{0}'", parentData.Id));
                        firstShop.Account = parentData.Account;
                        firstShop.Password = parentData.Password;
                        firstShop.ShopFlag = "parentShop";
                    }

                    SetRecentShop(mid, affidataId, dbName, wxOpenId, longitude, latitude, firstShop, models,
                        firstPhone, filterShopIds);


                }
                else if (customerData != null && customerData.IsMultiLevel) // 多级账号(子账号无法看到自己的店铺)
                {
                    // Branch two: a multi-level account sees its own shop first. The credentials
                    // come from a separate account whose name is the own account plus the suffix
                    // -Share; if that account is missing, the shop keeps no credentials or flag.
                    firstShop = wxSmallShopInfoBll.GetModel(string.Format("CustomerId= '{0}'", customerData.Id));
                    CustomerData shopCustomer = customerDataBll.GetModel(string.Format(" Account='{0}' ", customerData.Account + "-Share"));
                    if (shopCustomer != null)
                    {
                        firstShop.Account = shopCustomer.Account;
                        firstShop.Password = shopCustomer.Password;
                        firstShop.ShopFlag = "oneselfShop";
                    }

                    SetRecentShop(mid, affidataId, dbName, wxOpenId, longitude, latitude, firstShop, models,
                        firstPhone, filterShopIds);
                }
                else
                {
                    // Branch three, for all other callers: when GetSwithVisitList finds shops,
                    // they are used as the whole reply and no first shop is inserted.
                    List<WXSmallShopInfo> wxSmallShopVisitList = wxSmallShopVisitRecentBll.GetSwithVisitList(
                            mid, affidataId,
                            wxOpenId, longitude, latitude, filterShopIds, firstPhone);
                    if (wxSmallShopVisitList != null && wxSmallShopVisitList.Count > 0)
                    {
                        // 获取最近使用的2个店铺
                        models = wxSmallShopVisitList;
                    }
                    else
                    {
                        // Fallback when the recent list is empty: the openid's first visit record,
                        // limited to visits whose shop row still exists and belongs to the visit's
                        // ManufacturersId. The openid goes through SqlSafe because it is embedded
                        // in quotes.
                        string whereF = string.Format("WxOpenId='{0}' AND Exists(select 1 from WXSmallShopInfo where shopid=WXSmallShopInfo.Id AND WXSmallShopVisitRecent.ManufacturersId=WXSmallShopInfo.CustomerId) ", SqlSafe(wxOpenId));
                        WXSmallShopVisitRecent firstShopRecord = wxSmallShopVisitRecentBll.GetFirstShopVisitRecord(whereF);
                        long firstShopId = 0;
                        if (firstShopRecord != null)
                        {
                            firstShopId = firstShopRecord.ShopId;
                        }

                        // The first-visited shop is put in front only when it differs from the
                        // current shop id; with current shop 10, a first visit to 10 gives no
                        // first shop, while a first visit to 20 makes shop 20 the firstVisitShop
                        // entry.
                        if (firstShopRecord != null && Transform.TransInt64(shopId) != firstShopId)
                        {
                            firstShop = wxSmallShopInfoBll.GetModel(firstShopRecord.ShopId);
                            if (firstShop != null)
                            {
                                firstShop.ShopFlag = "firstVisitShop";
                            }
                        }

                        SetRecentShop(mid, affidataId, dbName, wxOpenId, longitude, latitude, firstShop, models,
                            firstPhone, filterShopIds);
                    }
                }

                #region 查询活动数

                // Each shop's ActivityCount is coupons plus promotions plus presales, e.g. 2
                // coupons, 3 promotions and 1 running presale give 6; shops whose SystemUserId is
                // empty get 0.
                foreach (WXSmallShopInfo model in models)
                {
                    int couponCount = 0;
                    int promCount = 0;
                    int presellCount = 0;

                    // The service and Bll objects are created anew for each shop, and each count
                    // is a separate query, so the work grows with the number of shops.
                    CustomerOrderService customerOrderService = new CustomerOrderService();
                    ProductService productService = new ProductService();
                    SalesPresellBll salesPresellBll = new SalesPresellBll(dbName);

                    //优惠券数量
                    if (model.SystemUserId != Guid.Empty)
                    {
                        // The coupon count comes from the customer order service for the shop's
                        // system user.
                        couponCount = customerOrderService.GetCoupPonleadQty(mid, model.SystemUserId.ToString());
                        //促销数量
                        string indeJosnStr = productService.GetIndexCount(dbName, model.SystemUserId.ToString(), true);
                        if (!string.IsNullOrEmpty(indeJosnStr))
                        {
                            // Only SalesCount is taken from the index-count JSON here;
                            // GetWxSmallShopVisitList reads the coupon and presell counts from
                            // that same JSON instead.
                            indexCount indexModel = JsonConvert.DeserializeObject<indexCount>(indeJosnStr);
                            promCount = indexModel.SalesCount;
                        }

                        // Presales are counted as SalesPresell rows of the shop owner with State
                        // 1.
                        presellCount = salesPresellBll.GetModelList(string.Format("ManufacturersId='{0}' and State = 1", model.CustomerId)).Count;
                    }

                    model.ActivityCount = couponCount + promCount + presellCount;
                }

                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(models);
        }
        /// <summary>
        /// 设置最近访问的记录
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="mid"></param>
        /// <param name="wxOpenId"></param>
        /// <param name="firstShop"></param>
        /// <param name="shopList"></param>
        /// <param name="phone"></param>
        /// <param name="longitude"></param>
        /// <param name="latitude"></param>
        public void SetRecentShop(string mid, string affidataId, string dbkey, string wxOpenId, float longitude, float latitude,
            WXSmallShopInfo firstShop, List<WXSmallShopInfo> shopList, string phone, List<Int64> filterShopIds)
        {
            // Fills shopList in place and also adds to filterShopIds, both owned by the caller:
            // first the given first shop, then recent shops not in the exclusion list.
            WXSmallShopVisitRecentBll ssbll = new WXSmallShopVisitRecentBll(dbkey);
            if (firstShop != null)
            {
                // 标记店铺不在过滤列表中
                if (!filterShopIds.Contains(firstShop.Id))
                {
                    // Adding the first shop's id stops the recent-visit query from returning it a
                    // second time; the Contains check keeps the id from being listed twice.
                    filterShopIds.Add(firstShop.Id);
                }

                // The shop is reloaded through GetShopModel with the visitor's coordinates, and
                // the flag, account and password set by the caller are copied onto this new object
                // before it is added.
                WXSmallShopInfo shop = ssbll.GetShopModel(mid, affidataId, wxOpenId, firstShop.Id, longitude, latitude);
                shop.ShopFlag = firstShop.ShopFlag;
                shop.Account = firstShop.Account;
                shop.Password = firstShop.Password;
                shopList.Add(shop);
            }

            // TwoShopVisitList receives the exclusion list and the phone passed in by the caller.
            IList<WXSmallShopInfo> secondVisitList = ssbll.TwoShopVisitList(mid, affidataId,
                wxOpenId, longitude, latitude, filterShopIds, phone);

            if (secondVisitList != null && secondVisitList.Count > 0)
            {
                // With a first shop already present, only one recent shop is added, keeping the
                // list at two; without one, every returned shop is added. Example: exclusions 10
                // and 20, first shop 20 and recents 30, 40 give the list 20, 30.
                if (shopList.Count == 1)
                {
                    shopList.Add(secondVisitList.FirstOrDefault());
                }
                else
                {
                    shopList.AddRange(secondVisitList);
                }
            }
        }
        /// <summary>
        /// 根据传入的信息推进第二天将要过期的支付
        /// </summary>
        /// <returns></returns>
        public string AuthStateUpdateAndSendSMSTest(string mid)
        {
            try
            {
                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(Transform.TransGuid(mid));

                // The authorization state update runs first, then the expiry warning SMS for the
                // system id; the reply text reports only the SMS result and message.
                WxSmallPayAuthBll wxSmallPayAuthBll = new WxSmallPayAuthBll();
                wxSmallPayAuthBll.UpdateState();
                SMSBll smsBll = new SMSBll(dbName);
                ReturnData rd1 = smsBll.AuthExpiredWaringSendSMS(Transform.TransGuid(mid));
                return string.Format("短信执行的结果：{0}。{1}", rd1.Result, rd1.Message);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // An exception yields an empty string instead of the formatted report.
            return string.Empty;
        }
        /// <summary>
        /// 检测微支付授权是否过期
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public string CheckSmallPayApplyOverdue(string mid, string customerId)
        {
            // The reply is a dictionary with five keys; if an exception happens before they are
            // added, a shorter or empty dictionary is serialized.
            Dictionary<string, object> result = new Dictionary<string, object>();
            try
            {
                Guid tCustomerId = Transform.TransGuid(customerId);

                string dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
                // Payment configuration and application are keyed by the parent account, so a
                // type-6 child id is replaced first.
                tCustomerId = ConvertCuIdSmallShareToAgency(dbName, tCustomerId);

                //判断代理商是否开启微信授权相关功能
                bool isWxSmallPay = false;
                BLL.WxSmallPayConfig wxSmallPayConfigBll = new BLL.WxSmallPayConfig(dbName);
                // Only a configuration whose Type is 0 or NULL counts, and the feature is on only
                // when its State is 1.
                WxSmallPayConfig wxSmallPayConfig = wxSmallPayConfigBll.GetModel(string.Format(" ManufacturersId='{0}' and isnull(Type,0)=0", tCustomerId));
                if (wxSmallPayConfig != null)
                {
                    isWxSmallPay = wxSmallPayConfig.State == 1 ? true : false;
                }
                //判断授权信息是否存在，是否过期，显示终止时间
                string expirationDate = string.Empty;
                bool isOverdue = false;
                bool isPaid = false;
                BLL.WxSmallPayApply wxSmallPayApplyBll = new BLL.WxSmallPayApply();
                // The application is read through a Bll built without the database name and
                // matched on QuarazoDataId with the mapped customer id.
                WxSmallPayApply wxSmallPayApply = wxSmallPayApplyBll.GetModel(string.Format(@"QuarazoDataId = '{0}'", tCustomerId));
                if (wxSmallPayApply != null)
                {
                    // Any State above -1 counts as paid, so State 0, the value a new submission is
                    // stored with, already reports IsPaid true.
                    isPaid = wxSmallPayApply.State > -1 ? true : false;
                    // An expiry date is reported only when the feature is on and the end time is
                    // later than TimeHelper.SqlMinTime, which is the end time
                    // SubmitWxSmallPayApply stores for new applications.
                    if(isWxSmallPay && wxSmallPayApply.EffectiveTimeEnd > TimeHelper.SqlMinTime)
                    {
                        expirationDate = Transform.TimeToString(wxSmallPayApply.EffectiveTimeEnd, TimeTransCategory.UomDateTime);
                        // Both times are formatted with TimeTransCategory.UomDateTime and parsed
                        // back, so they are compared at that format's precision; overdue means
                        // strictly after the end time.
                        if (Transform.TransDateTime(Transform.TimeToString(DateTime.Now, TimeTransCategory.UomDateTime)) 
                            > Transform.TransDateTime(expirationDate))
                        {
                            isOverdue = true;
                        }
                    }
                }
                //微支付服务费
                string weixCertificationFee = new SystemSettingBll(dbName).GetWeixCertificationFee(Transform.TransGuid(mid));

                result.Add("IsWxSmallPay", isWxSmallPay);
                result.Add("IsWxSmallPayOverdue", isOverdue);
                result.Add("ExpirationDate", expirationDate);
                result.Add("WeixCertificationFee", weixCertificationFee);
                result.Add("IsPaid", isPaid);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 显示授权续签的消息
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public string GetSmallPayApplyOverdueWarning(string mid, string customerId)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            try
            {
                Guid tCustomerId = Transform.TransGuid(customerId);
                string dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
                //隐藏续签
                string exMsg = string.Empty;
                string exButtonName = string.Empty;
                // For one fixed system id the warning and button text are always returned empty,
                // before any database read.
                if (mid.ToLower() == "dfe1299b-8f6e-42a9-b925-130ab078723e")
                {
                    result.Add("WxSmallPayApplyExpiredWarning", exMsg);
                    result.Add("ButtonText", exButtonName);
                    return JsonConvert.SerializeObject(result);
                }
                // The parent's application is used for a type-6 child account, as in the other
                // payment methods.
                tCustomerId = ConvertCuIdSmallShareToAgency(dbName, tCustomerId);
                //判断有效期
                string overdueExpirationWarning = string.Empty;
                string btnName = string.Empty;
                WxSmallPayApply wxSmallPayApply = new BLL.WxSmallPayApply().GetModel(string.Format("QuarazoDataId = '{0}'", tCustomerId));
                // A warning is built only for an application with a real end time; SqlMinTime
                // marks one without.
                if (wxSmallPayApply != null && wxSmallPayApply.EffectiveTimeEnd > TimeHelper.SqlMinTime)
                {
                    string createTime = Transform.TimeToString(wxSmallPayApply.EffectiveTimeEnd.AddDays(-30), TimeTransCategory.UomDateTime);//可续签时间
                    string latestTime = Transform.TimeToString(wxSmallPayApply.EffectiveTimeEnd, TimeTransCategory.UomDateTime);
                    string nowTime = Transform.TimeToString(DateTime.Now, TimeTransCategory.UomDateTime);//最晚时间
                    // Renewal opens 30 days before the end. Inside the window from end minus 30
                    // days up to the end, the message gives the remaining days from
                    // TimeSpan.TotalDays, e.g. an end ten days ahead gives 10; a partial day can
                    // give a fractional number.
                    if (Transform.TransDateTime(nowTime) >= Transform.TransDateTime(createTime)
                        && Transform.TransDateTime(nowTime) < Transform.TransDateTime(latestTime))
                    {
                        TimeSpan ts = DateTime.Parse(latestTime) - DateTime.Parse(nowTime);
                        overdueExpirationWarning = string.Format("您的店铺认证将在{0}天后过期，请及时续费", ts.TotalDays);
                        btnName = "立即续费";
                    }
                    // Exactly at the end time, at the format's precision, the today message is
                    // used; after it, the expired message. The three tests cannot all match, so at
                    // most one message is set.
                    if (Transform.TransDateTime(nowTime) == Transform.TransDateTime(latestTime))
                    {
                        TimeSpan ts = DateTime.Parse(latestTime) - DateTime.Parse(nowTime);
                        overdueExpirationWarning = "您的店铺认证将在今天后过期，请及时续费";
                        btnName = "立即续费";
                    }
                    if (Transform.TransDateTime(nowTime) > Transform.TransDateTime(latestTime))
                    {
                        overdueExpirationWarning = "您的店铺认证标识已过期，请及时续费";
                        btnName = "立即续费";
                    }
                }

                result.Add("WxSmallPayApplyExpiredWarning", overdueExpirationWarning);
                result.Add("ButtonText", btnName);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 提交微信支付申请
        /// </summary>
        /// <param name="paramJson"></param>
        /// <returns></returns>
        public string SubmitWxSmallPayApply(string paramJson)
        {
            // Result stays false for a missing paramJson, a parse failure, missing fields, empty
            // ids and missing images; only the Add or Update outcome sets it.
            ReturnData result = new ReturnData(); result.Result = false;
            try
            {
                if (!string.IsNullOrEmpty(paramJson))
                {
                    //请求参数
                    wxSmallPayApplyInfo tWxSmallPayApplyInfo = null;
                    // A parse failure is logged and answered with a parameter error message.
                    try
                    {
                        tWxSmallPayApplyInfo = JsonConvert.DeserializeObject<wxSmallPayApplyInfo>(paramJson);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                        result.Message = "传递参数有误";
                        return JsonConvert.SerializeObject(result);
                    }
                    // Every listed field must be non-empty; the two ids are only checked for
                    // emptiness here and converted to Guids below.
                    if (tWxSmallPayApplyInfo == null
                        || string.IsNullOrEmpty(tWxSmallPayApplyInfo.mid)
                        || string.IsNullOrEmpty(tWxSmallPayApplyInfo.CustomerId)
                        || string.IsNullOrEmpty(tWxSmallPayApplyInfo.AccountName)
                        || string.IsNullOrEmpty(tWxSmallPayApplyInfo.BankName)
                        || string.IsNullOrEmpty(tWxSmallPayApplyInfo.BankAccount)
                        || string.IsNullOrEmpty(tWxSmallPayApplyInfo.MerchantName)
                        || string.IsNullOrEmpty(tWxSmallPayApplyInfo.AdministratorName)
                        || string.IsNullOrEmpty(tWxSmallPayApplyInfo.AdminPhone)
                        || string.IsNullOrEmpty(tWxSmallPayApplyInfo.AdminEmail)
                        || string.IsNullOrEmpty(tWxSmallPayApplyInfo.AdminIDCard)
                    )
                    {
                        result.Message = "缺少必要参数";
                        ExceptionHandler.HandleException("SubmitWxSmallPayApply执行失败，缺少必要参数");
                        return JsonConvert.SerializeObject(result);
                    }
                    string manufacturersName = string.Empty;
                    string agencyName = string.Empty;
                    int agencyLevelNum = 0;
                    string agencyAccount = string.Empty;

                    Guid tmid = Transform.TransGuid(tWxSmallPayApplyInfo.mid);
                    Guid tCustomerId = Transform.TransGuid(tWxSmallPayApplyInfo.CustomerId);
                    // If either id converts to an empty Guid, nothing is saved and the reply stays
                    // false without a message.
                    if (tmid != Guid.Empty && tCustomerId != Guid.Empty)
                    {
                        AccountBll accountBll = new AccountBll();
                        string dbName = accountBll.GetDbName(tmid);
                        // Applications are stored under the parent account, so a type-6 child's id
                        // is replaced before any lookup; attachments are also looked up by this
                        // mapped id.
                        tCustomerId = ConvertCuIdSmallShareToAgency(dbName, tCustomerId);
                        BLL.WxSmallPayApply wxSmallPayApplyBll = new BLL.WxSmallPayApply();
                        AttachmentDataTempSysBll attachmentDataTempSysBll = new AttachmentDataTempSysBll();
                        #region 查询单位名称、申请人昵称
                        // Name lookups are best-effort: an exception here is logged and the empty
                        // defaults are kept, so submission continues.
                        try
                        {
                            Manufacturers manufacturers = accountBll.GetManufacturers(tmid);
                            manufacturersName = manufacturers != null ? manufacturers.Name : string.Empty;

                            CustomerDataBll customerDataBll = new CustomerDataBll(dbName);
                            CustomerData customerData = customerDataBll.GetModel(tCustomerId);
                            agencyName = customerData != null ? customerData.CustomerName : string.Empty;
                            agencyLevelNum = customerData != null ? customerData.LevelNum : 0;
                            agencyAccount = customerData != null ? customerData.Account : string.Empty;
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.HandleException(ex);
                        }
                        #endregion
                        //取得图片
                        string businessLicenseImg = string.Empty;
                        string legalPersonIDCardImg1 = string.Empty;
                        string legalPersonIDCardImg2 = string.Empty;
                        // Temporary attachments are loaded for the three image kinds. Each kind
                        // matches either its WxSmallAttachmentCategory value or one literal code,
                        // 1001, 1002 and 1003 in the same order, and the first match in list order
                        // is used.
                        List<AttachmentDataTempSys> attachmentDataTempSysList = attachmentDataTempSysBll.GetModelList(string.Format(@"ItemId = '{0}' and Category in ({1},{2},{3},{4},{5},{6})", tCustomerId, (int)WxSmallAttachmentCategory.BusinessLicenseImg, (int)WxSmallAttachmentCategory.LegalPersonIDCardImg1
                            , (int)WxSmallAttachmentCategory.LegalPersonIDCardImg2, 1001, 1002, 1003));
                        if (attachmentDataTempSysList != null && attachmentDataTempSysList.Count > 0)
                        {
                            AttachmentDataTempSys attachmentDataTempSys1 = attachmentDataTempSysList.Where(x => x.Category == (int)WxSmallAttachmentCategory.BusinessLicenseImg || x.Category == 1001).FirstOrDefault();
                            if (attachmentDataTempSys1 != null && !string.IsNullOrEmpty(attachmentDataTempSys1.SaveName))
                            {
                                businessLicenseImg = attachmentDataTempSys1.SaveName;
                            }
                            AttachmentDataTempSys attachmentDataTempSys2 = attachmentDataTempSysList.Where(x => x.Category == (int)WxSmallAttachmentCategory.LegalPersonIDCardImg1 || x.Category == 1002).FirstOrDefault();
                            if (attachmentDataTempSys2 != null && !string.IsNullOrEmpty(attachmentDataTempSys2.SaveName))
                            {
                                legalPersonIDCardImg1 = attachmentDataTempSys2.SaveName;
                            }
                            AttachmentDataTempSys attachmentDataTempSys3 = attachmentDataTempSysList.Where(x => x.Category == (int)WxSmallAttachmentCategory.LegalPersonIDCardImg2 || x.Category == 1003).FirstOrDefault();
                            if (attachmentDataTempSys3 != null && !string.IsNullOrEmpty(attachmentDataTempSys3.SaveName))
                            {
                                legalPersonIDCardImg2 = attachmentDataTempSys3.SaveName;
                            }
                        }
                        //验证
                        WxSmallPayApply wxSmallPayApplyModel = wxSmallPayApplyBll.GetModel(string.Format(@"QuarazoDataId = '{0}'", tCustomerId));
                        bool isResult = false;
                        // A first submission needs all three images in the temporary table,
                        // otherwise it returns without saving.
                        if (wxSmallPayApplyModel == null)
                        {
                            if (string.IsNullOrEmpty(businessLicenseImg))
                            {
                                result.Message = "营业凭证未上传";
                                return JsonConvert.SerializeObject(result);
                            }
                            if (string.IsNullOrEmpty(legalPersonIDCardImg1) || string.IsNullOrEmpty(legalPersonIDCardImg2))
                            {
                                result.Message = "法人代表身份证图片未上传完整";
                                return JsonConvert.SerializeObject(result);
                            }
                            // New records start with State 0, HasPaid true and EffectiveTimeEnd at
                            // SqlMinTime, which the overdue checks treat as having no end date
                            // yet.
                            wxSmallPayApplyModel = new WxSmallPayApply();
                            wxSmallPayApplyModel.Id = GetRandomId.CreateModelId();
                            wxSmallPayApplyModel.ManufacturersId = tmid;
                            wxSmallPayApplyModel.QuarazoDataId = tCustomerId;
                            wxSmallPayApplyModel.AccountName = tWxSmallPayApplyInfo.AccountName;
                            wxSmallPayApplyModel.BankName = tWxSmallPayApplyInfo.BankName;
                            wxSmallPayApplyModel.BankAccount = tWxSmallPayApplyInfo.BankAccount;
                            wxSmallPayApplyModel.MerchantName = tWxSmallPayApplyInfo.MerchantName;
                            wxSmallPayApplyModel.AdministratorName = tWxSmallPayApplyInfo.AdministratorName;
                            wxSmallPayApplyModel.AdminPhone = tWxSmallPayApplyInfo.AdminPhone;
                            wxSmallPayApplyModel.AdminEmail = tWxSmallPayApplyInfo.AdminEmail;
                            wxSmallPayApplyModel.AdminIDCard = tWxSmallPayApplyInfo.AdminIDCard;
                            wxSmallPayApplyModel.State = 0;
                            wxSmallPayApplyModel.BusinessLicenseImg = businessLicenseImg;
                            wxSmallPayApplyModel.LegalPersonIDCardImg1 = legalPersonIDCardImg1;
                            wxSmallPayApplyModel.LegalPersonIDCardImg2 = legalPersonIDCardImg2;
                            wxSmallPayApplyModel.CreateTime = DateTime.Now;
                            wxSmallPayApplyModel.UpdateTime = DateTime.Now;
                            wxSmallPayApplyModel.PaymentTime = DateTime.Now;//2019/5/16付款时间按当前系统时间默认
                            wxSmallPayApplyModel.EffectiveTimeEnd = TimeHelper.SqlMinTime;//有效截止时间
                            wxSmallPayApplyModel.AgencyName = agencyName;
                            wxSmallPayApplyModel.AgencyAccount = agencyAccount;
                            wxSmallPayApplyModel.AgencyLevelNum = agencyLevelNum;
                            wxSmallPayApplyModel.HasPaid = true;
                            isResult = wxSmallPayApplyBll.Add(wxSmallPayApplyModel);
                            // The fallbacks for manufacturersName and agencyName run after the
                            // record was added, so they only change the SMS text; the stored
                            // AgencyName keeps its looked-up value, possibly empty.
                            if (string.IsNullOrEmpty(manufacturersName))
                            {
                                manufacturersName = "示例企业";
                            }
                            if (string.IsNullOrEmpty(agencyName))
                            {
                                agencyName = tWxSmallPayApplyInfo.AccountName;
                            }
                            // The outcome is written as a log line through ExceptionHandler,
                            // whether it succeeded or not.
                            ExceptionHandler.HandleException(string.Format("{0}库，SubmitWxSmallPayApply执行完毕，新增数据的结果为{1}", dbName, isResult));
                        }
                        else
                        {
                            // On resubmission an image counts as missing only when neither the
                            // stored record nor the temporary table has it.
                            if (string.IsNullOrEmpty(wxSmallPayApplyModel.BusinessLicenseImg) && string.IsNullOrEmpty(businessLicenseImg))
                            {
                                result.Message = "营业凭证未上传";
                                return JsonConvert.SerializeObject(result);
                            }
                            if (string.IsNullOrEmpty(wxSmallPayApplyModel.LegalPersonIDCardImg1) && string.IsNullOrEmpty(legalPersonIDCardImg1))
                            {
                                result.Message = "法人代表身份证正面图片未上传";
                                return JsonConvert.SerializeObject(result);
                            }
                            if (string.IsNullOrEmpty(wxSmallPayApplyModel.LegalPersonIDCardImg2) && string.IsNullOrEmpty(legalPersonIDCardImg2))
                            {
                                result.Message = "法人代表身份证反面图片未上传";
                                return JsonConvert.SerializeObject(result);
                            }
                            wxSmallPayApplyModel.ManufacturersId = tmid;
                            wxSmallPayApplyModel.AccountName = tWxSmallPayApplyInfo.AccountName;
                            wxSmallPayApplyModel.BankName = tWxSmallPayApplyInfo.BankName;
                            wxSmallPayApplyModel.BankAccount = tWxSmallPayApplyInfo.BankAccount;
                            wxSmallPayApplyModel.MerchantName = tWxSmallPayApplyInfo.MerchantName;
                            wxSmallPayApplyModel.AdministratorName = tWxSmallPayApplyInfo.AdministratorName;
                            wxSmallPayApplyModel.AdminPhone = tWxSmallPayApplyInfo.AdminPhone;
                            wxSmallPayApplyModel.AdminEmail = tWxSmallPayApplyInfo.AdminEmail;
                            wxSmallPayApplyModel.AdminIDCard = tWxSmallPayApplyInfo.AdminIDCard;
                            wxSmallPayApplyModel.AgencyName = agencyName;
                            wxSmallPayApplyModel.AgencyAccount = agencyAccount;
                            wxSmallPayApplyModel.AgencyLevelNum = agencyLevelNum;
                            // State is reset to 0 only for paid records; unpaid ones keep their
                            // State.
                            if (wxSmallPayApplyModel.HasPaid)
                            {
                                //已付款 并重新提交申请 未付款的不需要改为0
                                wxSmallPayApplyModel.State = 0;
                            }
                            wxSmallPayApplyModel.UpdateTime = DateTime.Now;
                            // Newly uploaded image names replace stored ones; when nothing new was
                            // uploaded, the stored name stays.
                            if (!string.IsNullOrEmpty(businessLicenseImg))
                            {
                                wxSmallPayApplyModel.BusinessLicenseImg = businessLicenseImg;
                            }
                            if (!string.IsNullOrEmpty(legalPersonIDCardImg1))
                            {
                                wxSmallPayApplyModel.LegalPersonIDCardImg1 = legalPersonIDCardImg1;
                            }
                            if (!string.IsNullOrEmpty(legalPersonIDCardImg2))
                            {
                                wxSmallPayApplyModel.LegalPersonIDCardImg2 = legalPersonIDCardImg2;
                            }
                            isResult = wxSmallPayApplyBll.Update(wxSmallPayApplyModel);
                            if (string.IsNullOrEmpty(agencyName))
                            {
                                agencyName = tWxSmallPayApplyInfo.AccountName;
                            }
                            ExceptionHandler.HandleException(string.Format("{0}库，SubmitWxSmallPayApply执行完毕，更新数据的结果为{1}", dbName, isResult));
                        }
                        result.Result = isResult;
                        if (isResult)
                        {
                            // After a successful save, special-qualification images move from the
                            // temporary table to the permanent attachment table.
                            AttachmentDataSysBll attachmentDataSysBll = new AttachmentDataSysBll();//syszz_fujian
                            List<AttachmentDataTempSys> attachmentDataTempSysList1 = attachmentDataTempSysBll.GetModelList(string.Format(@"ItemId = '{0}' and Category in ({1},{2})", tCustomerId, (int)WxSmallAttachmentCategory.SpecialQualificationsImg, 1004));//取得tmp表结果
                            // New OrderIndex values continue after the current maximum: with a
                            // maximum of 3, number becomes 4 and three files get 4, 5 and 6.
                            int number = attachmentDataSysBll.GetOrderIndexMax(string.Format(@"ItemId = '{0}' and Category in ({1},{2})", tCustomerId, (int)WxSmallAttachmentCategory.SpecialQualificationsImg, 1004));
                            number++;
                            for (int i = 0; i < attachmentDataTempSysList1.Count; i++)
                            {
                                AttachmentDataTempSys attachmentDataTempSys = attachmentDataTempSysList1[i];
                                AttachmentDataSys attachmentDataSys = new AttachmentDataSys();
                                attachmentDataSys.Id = GetRandomId.CreateModelId();
                                attachmentDataSys.ItemId = tCustomerId;
                                attachmentDataSys.OldName = attachmentDataTempSys.OldName;
                                attachmentDataSys.SaveName = attachmentDataTempSys.SaveName;
                                attachmentDataSys.OrderIndex = number + i;
                                attachmentDataSys.Category = Transform.TransInt32(attachmentDataTempSys.Category);
                                attachmentDataSys.Size = attachmentDataTempSys.Size;
                                attachmentDataSysBll.Add(attachmentDataSys);
                                // Each temporary row is deleted right after its permanent copy is
                                // added.
                                attachmentDataTempSysBll.Delete(attachmentDataTempSys.Id);//删除tmp表对应记录
                            }
                            // Remaining temporary rows of the three main image kinds are then
                            // deleted, since their names were already copied into the application
                            // record.
                            attachmentDataTempSysBll.DeleteByWhere(string.Format(@"ItemId = '{0}' and Category in ({1},{2},{3},{4},{5},{6})", tCustomerId, (int)WxSmallAttachmentCategory.BusinessLicenseImg, 1001, (int)WxSmallAttachmentCategory.LegalPersonIDCardImg1
                            , 1002, (int)WxSmallAttachmentCategory.LegalPersonIDCardImg2, 1003));//剩余tmp中对应图片记录及以前类型图片的记录全部删除

                            #region 给产品经理发短信

                            try
                            {
                                //手机号
                                string phones = ConfigHelper.GetConfig("utility", "SystemOpen", "WxSmallPaySMSPhone");
                                // The notification phones come from a comma-separated
                                // configuration value; an empty value sends nothing.
                                if (!string.IsNullOrEmpty(phones))
                                {
                                    foreach (string telphone in phones.Split(','))
                                    {
                                        // The timestamp uses the f pattern, full date with short
                                        // time, of the current culture.
                                        string sppedTime = DateTime.Now.ToString("f");
                                        string message = string.Format("【微信支付资料处理】{0}旗下的{1}于{2}分提交了支付申请资料，请及时处理。", manufacturersName, agencyName, sppedTime);
                                        // Each number is sent separately, and a failed send is
                                        // only logged, so one number does not stop the others or
                                        // change Result.
                                        var rd = new SMSBll(dbName).SendSMS(tmid, tCustomerId, "SMSToWxSmallPayApply", telphone, message);
                                        if (!rd.Result)
                                        {
                                            ExceptionHandler.HandleException(string.Format("微信支付资料处理提醒发送到电话{0}失败！", telphone));
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // SMS errors are caught here, so they never turn a saved
                                // application into a failed reply.
                                ExceptionHandler.HandleException(ex);
                            }

                            #endregion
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
        /// 获取微信支付申请
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public string GetWxSmallPayApply(string mid, string customerId)
        {
            ReturnData result = new ReturnData(); result.Result = false;
            try
            {
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(customerId))
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }
                Guid tmid = Transform.TransGuid(mid);
                Guid cu_Id = Transform.TransGuid(customerId);
                if (tmid == Guid.Empty || cu_Id == Guid.Empty)
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }

                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(tmid);
                BLL.WxSmallPayApply wxSmallPayApplyBll = new BLL.WxSmallPayApply();
                AttachmentDataSysBll attachmentDataSysBll = new AttachmentDataSysBll();//syszz_fujian
                // The id is mapped to the parent before the application and attachments are read.
                cu_Id = ConvertCuIdSmallShareToAgency(dbName, cu_Id);
                WxSmallPayApply wxSmallPayApply = wxSmallPayApplyBll.GetModel(string.Format(@"QuarazoDataId = '{0}'", cu_Id));
                if (wxSmallPayApply != null)
                {
                    if (!string.IsNullOrEmpty(wxSmallPayApply.BusinessLicenseImg))
                    {
                        // Stored file names are expanded to relative paths of the form system id /
                        // customer id / kind / file name, using the mapped customer id.
                        wxSmallPayApply.BusinessLicenseImg = string.Format("{0}/{1}/BusinessLicenseImg/{2}", tmid, cu_Id, wxSmallPayApply.BusinessLicenseImg);
                    }
                    if (!string.IsNullOrEmpty(wxSmallPayApply.LegalPersonIDCardImg1))
                    {
                        wxSmallPayApply.LegalPersonIDCardImg1 = string.Format("{0}/{1}/LegalPersonIDCardImg1/{2}", tmid, cu_Id, wxSmallPayApply.LegalPersonIDCardImg1);
                    }
                    if (!string.IsNullOrEmpty(wxSmallPayApply.LegalPersonIDCardImg2))
                    {
                        wxSmallPayApply.LegalPersonIDCardImg2 = string.Format("{0}/{1}/LegalPersonIDCardImg2/{2}", tmid, cu_Id, wxSmallPayApply.LegalPersonIDCardImg2);
                    }
                    List<AttachmentDataSys> list = new List<AttachmentDataSys>();
                    // Special-qualification images come from the permanent attachment table; rows
                    // without SaveName are skipped.
                    List<AttachmentDataSys> attachmentDataSysList = attachmentDataSysBll.GetModelList(string.Format(@"ItemId = '{0}' and Category in ({1},{2})", cu_Id, (int)WxSmallAttachmentCategory.SpecialQualificationsImg, 1004));//查询sys库中图片记录
                    if (attachmentDataSysList != null && attachmentDataSysList.Count > 0)
                    {
                        foreach (AttachmentDataSys attachmentData in attachmentDataSysList)//syszz_fujian
                        {
                            if (!string.IsNullOrEmpty(attachmentData.SaveName))
                            {
                                attachmentData.fileUrl = string.Format("{0}/{1}/SpecialQualificationsImg/{2}", tmid, cu_Id, attachmentData.SaveName);
                                list.Add(attachmentData);
                            }
                        }
                    }
                    // The list is always set, empty when there are no images, so the client never
                    // receives null for it.
                    wxSmallPayApply.SpecialQualificationsImgList = list;

                    result.Result = true;
                    result.ReturnObj = wxSmallPayApply;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 微信支付申请状态
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public string GetWxSmallPayApplyState(string mid, string customerId)
        {
            ReturnData result = new ReturnData(); result.Result = false;
            try
            {
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(customerId))
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }
                Guid tmid = Transform.TransGuid(mid);
                Guid cu_Id = Transform.TransGuid(customerId);
                if (tmid == Guid.Empty || cu_Id == Guid.Empty)
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }

                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(tmid);

                BLL.WxSmallPayApply wxSmallPayApplyBll = new BLL.WxSmallPayApply();
                cu_Id = ConvertCuIdSmallShareToAgency(dbName, cu_Id);
                WxSmallPayApply wxSmallPayApply = wxSmallPayApplyBll.GetModel(string.Format(@"QuarazoDataId = '{0}'", cu_Id));
                if (wxSmallPayApply != null)
                {
                    // State starts as the stored value; the Opened and Terminated cases then
                    // report 1 in its place.
                    result.State = wxSmallPayApply.State;

                    switch (wxSmallPayApply.State)
                    {
                        case (int)WxSmallPayApplyState.Submit:
                            result.Message = "审核中";
                            break;
                        case (int)WxSmallPayApplyState.AuditRefused:
                            result.Message = "审核不通过";
                            break;
                        case (int)WxSmallPayApplyState.AuditPassed:
                            result.Message = "审核通过";
                            break;
                        case (int)WxSmallPayApplyState.Opened:
                            result.State = 1;//开通状态有2种传给客户端的都是1，终止是不会更新微支付申请表仅在微支付授权表更新state状态为3
                            result.Message = "已开通";
                            break;
                        case (int)WxSmallPayApplyState.Terminated:
                            result.State = 1;
                            result.Message = "已过期";
                            break;
                    }
                    // Whenever a record exists, Result is true, Message ends up as the stored
                    // RefuseReason, and ReturnObj is the end date formatted as yyyy-MM-dd.
                    result.Result = true;
                    result.Message = wxSmallPayApply.RefuseReason;
                    result.ReturnObj = wxSmallPayApply.EffectiveTimeEnd.ToString("yyyy-MM-dd");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// Public variant of GetWxSmallPayApplyState: Opened and Terminated are rewritten to 3 on
        /// the loaded record before State is copied, and the other states are passed through as
        /// stored.
        /// </summary>
        public string GetWxSmallPayApplyState_Pub(string mid, string customerId)
        {
            ReturnData result = new ReturnData(); result.Result = false;
            try
            {
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(customerId))
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }
                Guid tmid = Transform.TransGuid(mid);
                Guid cu_Id = Transform.TransGuid(customerId);
                if (tmid == Guid.Empty || cu_Id == Guid.Empty)
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }

                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(tmid);

                BLL.WxSmallPayApply wxSmallPayApplyBll = new BLL.WxSmallPayApply();
                cu_Id = ConvertCuIdSmallShareToAgency(dbName, cu_Id);
                WxSmallPayApply wxSmallPayApply = wxSmallPayApplyBll.GetModel(string.Format(@"QuarazoDataId = '{0}'", cu_Id));
                if (wxSmallPayApply != null)
                {
                    switch (wxSmallPayApply.State)
                    {
                        case (int)WxSmallPayApplyState.Submit:
                            result.Message = "审核中";
                            break;
                        case (int)WxSmallPayApplyState.AuditRefused:
                            result.Message = "审核不通过";
                            break;
                        case (int)WxSmallPayApplyState.AuditPassed:
                            result.Message = "审核通过";
                            break;
                        case (int)WxSmallPayApplyState.Opened:
                        case (int)WxSmallPayApplyState.Terminated:
                            // The change is made on the in-memory record only; nothing is saved.
                            wxSmallPayApply.State = 3;//开通状态有2种传给客户端的都是3
                            result.Message = "已开通";
                            break;
                    }
                    result.Result = true;
                    result.State = wxSmallPayApply.State;
                    result.Message = wxSmallPayApply.RefuseReason;
                    result.ReturnObj = wxSmallPayApply.EffectiveTimeEnd.ToString("yyyy-MM-dd");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 微信支付付款状态
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public string GetWxSmallPayPaidState(string mid, string customerId)
        {
            ReturnData result = new ReturnData(); result.Result = false;
            try
            {
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(customerId))
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }
                Guid tmid = Transform.TransGuid(mid);
                Guid cu_Id = Transform.TransGuid(customerId);
                if (tmid == Guid.Empty || cu_Id == Guid.Empty)
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }

                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(tmid);

                BLL.WxSmallPayApply wxSmallPayApplyBll = new BLL.WxSmallPayApply();
                cu_Id = ConvertCuIdSmallShareToAgency(dbName, cu_Id);
                WxSmallPayApply wxSmallPayApply = wxSmallPayApplyBll.GetModel(string.Format(@"QuarazoDataId = '{0}'", cu_Id));
                if (wxSmallPayApply != null)
                {
                    // ReturnObj codes: 1000 paid with bank data present, 1002 paid but AccountName
                    // still empty, 1001 not paid or no application; Result is true only for 1000.
                    if (wxSmallPayApply.HasPaid)
                    {
                        if (string.IsNullOrEmpty(wxSmallPayApply.AccountName))//已付款未提交资料
                        {
                            result.Result = false;
                            result.ReturnObj = 1002;
                        }
                        else//验证通过
                        {
                            result.Result = true;
                            result.ReturnObj = 1000;
                        }
                    }
                    else//未付款
                    {
                        result.Result = false;
                        result.ReturnObj = 1001;
                    }
                }
                else//未付款
                {
                    result.Result = false;
                    result.ReturnObj = 1001;
                }
                // The certification fee is attached in ReturnObj2 in all three outcomes.
                string weixCertificationFee = new SystemSettingBll(dbName).GetWeixCertificationFee(tmid);
                result.ReturnObj2 = weixCertificationFee;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// Public variant that decides by State rather than HasPaid and also returns the raw State.
        /// </summary>
        public string GetWxSmallPayPaidState_Pub(string mid, string customerId)
        {
            ReturnData result = new ReturnData(); result.Result = false;
            try
            {
                if (string.IsNullOrEmpty(mid) || string.IsNullOrEmpty(customerId))
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }
                Guid tmid = Transform.TransGuid(mid);
                Guid cu_Id = Transform.TransGuid(customerId);
                if (tmid == Guid.Empty || cu_Id == Guid.Empty)
                {
                    result.Message = "传递参数有误";
                    return JsonConvert.SerializeObject(result);
                }

                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(tmid);

                BLL.WxSmallPayApply wxSmallPayApplyBll = new BLL.WxSmallPayApply();
                cu_Id = ConvertCuIdSmallShareToAgency(dbName, cu_Id);
                WxSmallPayApply wxSmallPayApply = wxSmallPayApplyBll.GetModel(string.Format(@"QuarazoDataId = '{0}'", cu_Id));
                if (wxSmallPayApply != null)
                {
                    result.State = wxSmallPayApply.State;
                    // HasPayment maps to 1001. Submit and any state numbered above it give Result
                    // true with no code. Any other state leaves Result false and ReturnObj unset.
                    if (wxSmallPayApply.State == (int)WxSmallPayApplyState.HasPayment)
                    {
                        result.Result = false;
                        result.ReturnObj = 1001;
                    }
                    else if (wxSmallPayApply.State >= (int)WxSmallPayApplyState.Submit)
                    {
                        result.Result = true;
                    }
                }
                else
                {
                    // No application at all is signalled by State 999 and code 1002.
                    result.Result = false;
                    result.State = 999;
                    result.ReturnObj = 1002;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 处理代理商的账户为小程序分享带来的账户
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public Guid ConvertCuIdSmallShareToAgency(string dbkey, Guid customerId)
        {
            // Returns the parent id for a type-6 child account. Any other account, or an id with
            // no customer record, is returned unchanged, so callers read and write applications
            // under the parent for children and under the given id otherwise.
            CustomerDataBll customerDataBll = new CustomerDataBll(dbkey);
            CustomerData customerData = customerDataBll.GetModel(customerId);
            if (customerData != null)
            {
                if (customerData.AccountType == 6)
                {
                    return customerData.ParentId;
                }
            }
            return customerId;
        }
        /// <summary>
        /// 获取本地文本生成的微信配置文件ShowTextNew.xml中的值
        /// </summary>
        /// <param name="paramJson">请求参数</param>
        /// <returns></returns>
        public string GetWxSmallShowText(string paramJson)
        {
            // The XML file in the configuration directory is read on each call.
            string xmlpath = SystemPath.ConfigurationFilePath("ShowTextNew.xml");
            ReturnData returnData = new ReturnData();
            try
            {
                if (!string.IsNullOrEmpty(paramJson))
                {
                    // The request supplies AppId and Version; the first row whose two values match
                    // exactly decides the answer.
                    WxSmallShowText paraModel = JsonConvert.DeserializeObject<WxSmallShowText>(paramJson);
                    DataTable dt = XmlHelper.Xml2DataTable(xmlpath);//is_show_easy_text in('1','0')
                    WxSmallShowText model = DataTableToList(dt).Where(x => x.AppId == paraModel.AppId && x.Version == paraModel.Version).FirstOrDefault();
                    if (model != null)
                    {
                        // Result mirrors the row's isShowEasyText flag; with no matching row, no
                        // paramJson or a read error, Result keeps its initial value.
                        returnData.Result = model.IsShowEasyText;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(returnData);
        }
        /// <summary>
        /// DataTable转换为List
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<WxSmallShowText> DataTableToList(DataTable dt)
        {
            List<WxSmallShowText> result = new List<WxSmallShowText>();
            // Each row becomes one model; a missing column makes the DataRow indexer throw, which
            // GetWxSmallShowText catches.
            int count = dt.Rows.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    WxSmallShowText model = new WxSmallShowText();
                    // Id is the 1-based row position, not a stored value.
                    model.Id = i + 1;
                    model.AppId = dt.Rows[i]["appId"].ToString();
                    // Only the exact text 1 means true; 0, empty or any other text gives false.
                    model.IsShowEasyText = dt.Rows[i]["isShowEasyText"].ToString() == "1";
                    model.Version = dt.Rows[i]["Version"].ToString();
                    model.Name = dt.Rows[i]["name"].ToString();//虽然是后台生成的但是为了方便调试
                    result.Add(model);
                }
            }
            return result;
        }
        /// <summary>
        /// 检查是否开通小程序支付API，反馈结果用于界面排版
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public string GetWxSmallOpenWxPay(string dbkey, string customerId)
        {
            // Unlike most methods here, dbkey is used directly as the database name rather than
            // resolved from a system id. The early exits return the same four keys with negative
            // defaults.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(customerId))
            {
                dic.Add("IsWxSmallPay", false);
                dic.Add("IsMainAccount", false);
                dic.Add("ExpirationDate", string.Empty);
                dic.Add("IsWxSmallPayOverdue", false);
                return JsonConvert.SerializeObject(dic);
            }
            try
            {
                CustomerDataBll customerDataBll = new CustomerDataBll(dbkey);
                BLL.WxSmallPayConfig wxSmallPayConfigBll = new BLL.WxSmallPayConfig(dbkey);
                CustomerData customerData = customerDataBll.GetModel(Transform.TransGuid(customerId));
                if (customerData == null)
                {
                    dic.Add("IsWxSmallPay", false);
                    dic.Add("IsMainAccount", false);
                    dic.Add("ExpirationDate", string.Empty);
                    dic.Add("IsWxSmallPayOverdue", false);
                    return JsonConvert.SerializeObject(dic);
                }
                bool isWxSmallPay = false; //是否开启微信支付API
                // The payment configuration is read for the customer's ParentId with Type 0 or
                // NULL, and counts as enabled only with State 1.
                WxSmallPayConfig wxSmallPayConfig = wxSmallPayConfigBll.GetModel(string.Format(" ManufacturersId='{0}' and isnull(Type,0)=0", customerData.ParentId));
                if (wxSmallPayConfig != null)
                {
                    isWxSmallPay = wxSmallPayConfig.State == 1 ? true : false;
                }
                dic.Add("IsWxSmallPay", isWxSmallPay);

                // IsMainAccount is true exactly when AccountType is 6.
                if (customerData.AccountType == 6)  //是否是子账号的判断
                {
                    dic.Add("IsMainAccount", true);
                }
                else
                {
                    dic.Add("IsMainAccount", false);
                }
                //授权有效期终止日期
                bool isOverdue = false;
                string expirationDate = string.Empty;
                // The expiry comes from the parent's authorization record, not from the
                // application record that CheckSmallPayApplyOverdue reads.
                WxSmallPayAuth model = new WxSmallPayAuthBll().GetModel(customerData.ParentId);
                if (model != null)
                {
                    if (isWxSmallPay && model.AuthEndTime > TimeHelper.SqlMinTime)
                    {
                        expirationDate = Transform.TimeToString(model.AuthEndTime, TimeTransCategory.UomDateTime);
                        // Overdue means now is strictly after AuthEndTime, once both are formatted
                        // with UomDateTime and parsed back.
                        if (Transform.TransDateTime(Transform.TimeToString(DateTime.Now, TimeTransCategory.UomDateTime))
                            > Transform.TransDateTime(expirationDate))
                        {
                            isOverdue = true;
                        }
                    }
                }
                dic.Add("ExpirationDate", expirationDate);
                dic.Add("IsWxSmallPayOverdue", isOverdue);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(dic);
        }
        /// <summary>
        /// 获取小程序是否启用代金券显示商家接单数量
        /// WXSmallShopShowCount="1"
        /// </summary>
        /// <param name="parentManufacturesId"></param>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        public string GetWxSmallShopShowCount(string parentManufacturesId, string manufacturersId)
        {
            // Guid.Parse runs before the try block, so a null or malformed id throws to the caller
            // instead of returning an empty string.
            Guid tparentManufacturesId = Guid.Parse(parentManufacturesId);
            Guid tmanufacturersId = Guid.Parse(manufacturersId);
            string dbName = new AccountBll().GetDbName(tparentManufacturesId);
            SystemSettingBll bll = new SystemSettingBll(dbName);
            string result = string.Empty;
            try
            {
                // Reads the WXSmallShopShowCount setting for the pair of ids; the text is returned
                // as stored, or empty after an error.
                result = bll.GetModelByCode("WXSmallShopShowCount", tparentManufacturesId, tmanufacturersId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }
        /// <summary>
        /// 小程序版本功能限制
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        public string GetWxSmallVersionType(string manufacturersId)
        {
            ReturnData returnData = new ReturnData();
            try
            {
                string powerCode = "0";//0不限制，905标准版处理方式，906高级版处理方式，907拓展版处理方式
                returnData.Message = powerCode.ToString();
                // The version string of the given id is checked first.
                string WxSmallVerType = new AccountBll().GetWxSmallVerType(Guid.Parse(manufacturersId));

                LoginData accountInfo = new AccountBll().GetAccountInfo(Guid.Parse(manufacturersId));
                // A blank version string keeps powerCode at 0.
                if (!string.IsNullOrWhiteSpace(WxSmallVerType.Trim()))
                {
                    powerCode = GetSmallVer(WxSmallVerType);
                }

                // When the id has no recognised version and its account info has Type 2, the
                // version of that account's ManufacturersId is used instead.
                if (powerCode == "0" && accountInfo.Type == 2)
                {
                    WxSmallVerType = new AccountBll().GetWxSmallVerType(accountInfo.ManufacturersId);
                    powerCode = GetSmallVer(WxSmallVerType);
                }

                returnData.Message = powerCode;  //大于0说明有相关功能权限
                // Message always carries the code, 0 when unrestricted; Result is true for any
                // recognised version.
                if (powerCode != "0")
                {
                    returnData.Result = true;//用来判断后续支付是否是限制后的支付
                }

                return JsonConvert.SerializeObject(returnData);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(returnData);
        }
        /// <summary>
        /// 获取小程序对应版本小程序
        /// </summary>
        /// <param name="powerStr"></param>
        /// <returns></returns>
        private string GetSmallVer(string powerStr)
        {
            string powerCode = "0";
            // The checks are substring matches run in order, and each later match overwrites the
            // earlier one, so Wholesale wins over Advanced and Advanced over Standard; a string
            // holding both the Standard and Advanced codes returns the Advanced code.
            if (!string.IsNullOrWhiteSpace(powerStr.Trim()))
            {
                if (powerStr.Contains(((int)SmallApp.Standard).ToString()))
                {
                    powerCode = ((int)SmallApp.Standard).ToString();
                }
                if (powerStr.Contains(((int)SmallApp.Advanced).ToString()))
                {
                    powerCode = ((int)SmallApp.Advanced).ToString();
                }
                if (powerStr.Contains(((int)SmallApp.Wholesale).ToString()))
                {
                    powerCode = ((int)SmallApp.Wholesale).ToString();
                }
            }
            return powerCode;
        }
        #endregion

        #region 分公司
        /// <summary>
        /// 获取公司详情
        /// </summary>
        /// <param name="parentManufacturesId"></param>
        /// <param name="manufacturersId"></param>
        /// <returns></returns>
        string ISmallService.GetComPanyInfo(string parentManufacturesId, string manufacturersId)
        {
            WxIndexData wxIndexData = new WxIndexData();
            try
            {
                string dbName = new AccountBll().GetDbName(Guid.Parse(parentManufacturesId));
                // The manufacturer's company info rows are sorted by SortNumber.
                List<WXSmallCompanyInfo> wXSmallCompanyInfo = new BLL.WXSmallCompanyInfo(dbName).GetModelList(
                    string.Format("ManufacturersId='{0}'", SqlSafe(manufacturersId))).OrderBy(a => a.SortNumber).ToList();
                if (wXSmallCompanyInfo != null)
                {
                    BLL.WXSmallAttachment wXSmallAttachment = new BLL.WXSmallAttachment(dbName);
                    for (int i = 0; i < wXSmallCompanyInfo.Count; i++)
                    {
                        // Each row receives its attachments, matched by ManufacturersId and ItemId
                        // and sorted by SortNumber, with one query per row.
                        wXSmallCompanyInfo[i].WxSmallAttachMent = wXSmallAttachment.GetModelList(string.Format(" ManufacturersId='{0}' and ItemId='{1}'", wXSmallCompanyInfo[i].ManufacturersId, wXSmallCompanyInfo[i].Id)).OrderBy(a => a.SortNumber).ToList();
                    }

                }
                // An empty list returns an empty string rather than an object with no entries.
                if (wXSmallCompanyInfo != null && wXSmallCompanyInfo.Count > 0)
                {
                    wxIndexData.wxSmallInfoList = wXSmallCompanyInfo;
                    wxIndexData.wxSmallType = string.Empty;
                    return JsonConvert.SerializeObject(wxIndexData);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取分公司店铺数据
        /// </summary>
        /// <param name="parentManufacturesId"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="longitude"></param>
        /// <param name="latitude"></param>
        /// <param name="topShop"></param>
        /// <returns></returns>
        string ISmallService.GetShopList(string parentManufacturesId, string manufacturersId, float longitude, float latitude, int topShop)
        {
            try
            {
                // The client may send the literal text undefined; it is rejected like an empty id,
                // and the reply is then an empty string.
                if (!string.IsNullOrEmpty(manufacturersId)
                    && !string.IsNullOrEmpty(parentManufacturesId)
                    && manufacturersId != "undefined"
                    && parentManufacturesId != "undefined")
                {
                    string dbName = new AccountBll().GetDbName(Guid.Parse(parentManufacturesId));
                    DataTable dt = new ShopAddressBll(dbName).GetList(parentManufacturesId, manufacturersId, longitude, latitude, topShop);
                    // If the manufacturer has no shops, the list for the whole parent, queried
                    // with an empty manufacturer id, is returned instead.
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        dt = new ShopAddressBll(dbName).GetList(parentManufacturesId, string.Empty, longitude, latitude, topShop);
                    }
                    // The DataTable is serialized directly, so its column names become the JSON
                    // keys.
                    return JsonConvert.SerializeObject(dt);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取分公司店铺列表,包含LOGO
        /// </summary>
        /// <param name="parentManufacturesId"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="longitude"></param>
        /// <param name="latitude"></param>
        /// <param name="topShop"></param>
        /// <returns></returns>
        string ISmallService.GetShopListWithLogo(string parentManufacturesId, string manufacturersId, float longitude, float latitude, int topShop)
        {
            try
            {
                if (!string.IsNullOrEmpty(manufacturersId)
                    && !string.IsNullOrEmpty(parentManufacturesId)
                    && manufacturersId != "undefined"
                    && parentManufacturesId != "undefined")
                {
                    string dbName = new AccountBll().GetDbName(Guid.Parse(parentManufacturesId));
                    CompanyDataBll companyDataBll = new CompanyDataBll(dbName);
                    DataTable dt = new ShopAddressBll(dbName).GetList(parentManufacturesId, manufacturersId, longitude, latitude, topShop);
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        dt = new ShopAddressBll(dbName).GetList(parentManufacturesId, string.Empty, longitude, latitude, topShop);
                    }
                    CompanyData parentCompanyData = companyDataBll.GetModel(string.Format(" ManufacturersId='{0}'", parentManufacturesId));
                    // Each row's logo needs one company lookup: the company's own AppLogoImg as a
                    // path parent / manufacturer / CompanyLogo / IdStr / file, otherwise the
                    // default from GetAppLogoImgUrl.
                    foreach (DataRow row in dt.Rows)
                    {
                        CompanyData companyData = companyDataBll.GetModel(string.Format(" ManufacturersId='{0}'", row["CustomerId"]));

                        if (companyData == null || string.IsNullOrWhiteSpace(companyData.AppLogoImg))
                        {
                            row["LogoImgName"] = companyDataBll.GetAppLogoImgUrl(Guid.Parse(parentManufacturesId), Transform.TransGuid(row["CustomerId"].ToString()));
                        }
                        else
                        {
                            row["LogoImgName"] = companyData != null ? string.Format("{0}/{1}/CompanyLogo/{2}/{3}", parentManufacturesId, companyData.ManufacturersId, companyData.IdStr, companyData.AppLogoImg) : string.Empty;
                        }
                    }
                    return JsonConvert.SerializeObject(dt);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取分公司店铺数据
        /// </summary>
        /// <param name="parentManufacturesId"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="longitude"></param>
        /// <param name="latitude"></param>
        /// <param name="topShop"></param>
        /// <returns></returns>
        public string GetShopListAll(string parentManufacturesId, string manufacturersId, float longitude, float latitude, int topShop, int isLogin)
        {
            try
            {
                if (!string.IsNullOrEmpty(manufacturersId)
                    && !string.IsNullOrEmpty(parentManufacturesId)
                    && manufacturersId != "undefined"
                    && parentManufacturesId != "undefined")
                {
                    string dbName = new AccountBll().GetDbName(Guid.Parse(parentManufacturesId));
                    DataTable dt = new DataTable();
                    // isLogin 1 uses the same per-manufacturer query as GetShopList but without
                    // its fallback; any other value uses GetListAll.
                    if (isLogin == 1)//登录后查询
                    {
                        dt = new ShopAddressBll(dbName).GetList(parentManufacturesId, manufacturersId, longitude, latitude, topShop);
                    }
                    else //显示所有公司下的店铺
                    {
                        dt = new ShopAddressBll(dbName).GetListAll(parentManufacturesId, manufacturersId, longitude, latitude, topShop);
                    }

                    return JsonConvert.SerializeObject(dt);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取分公司店铺信息
        /// </summary>
        /// <param name="parentManufacturesId"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="ShopId"></param>
        /// <returns></returns>
        string ISmallService.GetShopInfo(string parentManufacturesId, string manufacturersId, string ShopId)
        {
            try
            {
                if (!string.IsNullOrEmpty(manufacturersId)
                    && !string.IsNullOrEmpty(parentManufacturesId)
                    && manufacturersId != "undefined"
                    && parentManufacturesId != "undefined")
                {
                    // GetShopItem is called without coordinates, so no distance is computed for
                    // this reply.
                    WXSmallShopInfo shopInfo = GetShopItem(parentManufacturesId, manufacturersId, ShopId);
                    if (shopInfo == null)
                    {
                        return string.Empty;
                    }
                    return JsonConvert.SerializeObject(shopInfo);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取分公司店铺信息(包含距离)
        /// </summary>
        /// <param name="parentManufacturesId"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="ShopId"></param>
        /// <returns></returns>
        public string GetShopInfoWithDistance(string parentManufacturesId, string manufacturersId, string ShopId, float longitude, float latitude)
        {
            try
            {
                if (!string.IsNullOrEmpty(manufacturersId)
                    && !string.IsNullOrEmpty(parentManufacturesId)
                    && manufacturersId != "undefined"
                    && parentManufacturesId != "undefined")
                {
                    // Passing the visitor's coordinates lets GetShopItem fill Distance in
                    // kilometres when the stored value is 0.
                    WXSmallShopInfo shopInfo = GetShopItem(parentManufacturesId, manufacturersId, ShopId, longitude, latitude);
                    if (shopInfo == null)
                    {
                        return string.Empty;
                    }
                    return JsonConvert.SerializeObject(shopInfo);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取分公司店铺信息(包含距离)
        /// 增加员工跳转则需要使分销商店铺和员工店铺和公司店铺使用一个接口
        /// </summary>
        /// <param name="parentManufacturesId"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public string GetShopInfoNew(string parentManufacturesId, string manufacturersId, string shopId, string staffId, float longitude, float latitude, string disMemberId)
        {
            try
            {
                if (!string.IsNullOrEmpty(manufacturersId)
                    && !string.IsNullOrEmpty(parentManufacturesId)
                    && manufacturersId != "undefined"
                    && parentManufacturesId != "undefined")
                {
                    WXSmallShopInfo shopInfo = GetShopItem(parentManufacturesId, manufacturersId, shopId, longitude, latitude);
                    if (shopInfo == null)
                    {
                        return string.Empty;
                    }
                    string dbName = new AccountBll().GetDbName(Guid.Parse(parentManufacturesId));
                    // A distribution member id takes precedence over the staff id; staff data is
                    // read only when no member is found.
                    DistributionMember disMember = string.IsNullOrEmpty(disMemberId) ? null : new DistributionMemberBll(dbName).GetModel(Transform.TransInt64(disMemberId));
                    if (disMember != null)//当前是分销商店铺
                    {
                        // A member's shop is named after the nickname by default. Only with
                        // IsOpenSelfShopSetting on do the member's own name, logo, linkman and
                        // phone replace the shop values, the name and logo each only when
                        // non-empty.
                        shopInfo.ShopName = disMember.Nickname + "的店";
                        if (disMember.IsOpenSelfShopSetting)
                        {
                            if (!string.IsNullOrEmpty(disMember.SelfShopName))
                            {
                                shopInfo.ShopName = disMember.SelfShopName;
                            }

                            if (!string.IsNullOrEmpty(disMember.SelfShopLogo))
                            {
                                string shopLogo = string.Format("{0}/{1}/{2}/{3}/{4}",
                            parentManufacturesId, manufacturersId, AttachmentDir.DisMemberShopLogo.ToString(), disMemberId, disMember.SelfShopLogo);
                                shopInfo.LogoImgName = shopLogo;
                            }
                            shopInfo.Linkman = disMember.SelfShopLinkmanName;
                            // The phone falls back to PhoneNumber only when SelfShopLinkmanPhone
                            // is null; an empty string is kept.
                            shopInfo.Phone = disMember.SelfShopLinkmanPhone != null ? disMember.SelfShopLinkmanPhone : disMember.PhoneNumber;

                        }
                    }
                    else
                    {
                        // For a staff shop, the staff member's name and phone replace the shop's
                        // linkman and phone.
                        StaffData staffData = new BLL.StaffData(dbName).GetModel(Transform.TransGuid(staffId));
                        if (staffData != null)//当前是员工店铺
                        {
                            shopInfo.Linkman = staffData.Name;
                            shopInfo.Phone = staffData.Phone;
                        }
                    }
                    // Null or empty text fields are set to empty strings before serialization, so
                    // these keys always carry text.
                    if (string.IsNullOrEmpty(shopInfo.Linkman))
                    {
                        shopInfo.Linkman = string.Empty;
                    }
                    if (string.IsNullOrEmpty(shopInfo.Phone))
                    {
                        shopInfo.Phone = string.Empty;
                    }
                    if (string.IsNullOrEmpty(shopInfo.ShopName))
                    {
                        shopInfo.ShopName = string.Empty;
                    }

                    shopInfo.ManufacturersId = shopInfo.CustomerId;//将小店铺Id替换成厂商Id，修改小程序前对应关系太复杂暂时先这样，后续迁移分销商表里的店铺表

                    return JsonConvert.SerializeObject(shopInfo);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// 开启和关闭分销商店铺功能
        /// </summary>
        /// <param name="disMemberId"></param>
        /// <param name="isOpen">isOpen true开启，false关闭</param>
        /// <returns></returns>
        public string SettingIsOpenDistributionShop(string mid, string affidataId, string disMemberId, bool isOpen)
        {
            ReturnData result = new ReturnData();
            try
            {
                string dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
                DistributionMemberBll disMemberBll = new DistributionMemberBll(dbName);
                // Writes 1 or 0 to IsOpenSelfShopSetting for the member row; Result is the Update
                // outcome.
                result.Result = disMemberBll.Update(string.Format("IsOpenSelfShopSetting = {0}", isOpen ? 1 : 0), string.Format("Id = '{0}'", SqlSafe(disMemberId)));
                if (!result.Result)
                {
                    result.Message = "设置失败";
                }
            }
            catch (Exception ex)
            {
                result.Result = false;
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 获取分销商店铺当前设置
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="disMemberId"></param>
        /// <returns></returns>
        public string GetDistributionShopSetting(string mid, string affidataId, string disMemberId)
        {
            ReturnData result = new ReturnData();
            try
            {
                DistributionMember disMember = new DistributionMemberBll(new AccountBll().GetDbName(Transform.TransGuid(mid))).GetModel(Transform.TransInt64(disMemberId));
                if (disMember != null)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("IsOpenSelfShopSetting", disMember.IsOpenSelfShopSetting);
                    dic.Add("SelfShopName", disMember.SelfShopName);
                    if (!string.IsNullOrEmpty(disMember.SelfShopLogo))
                    {
                        // The logo path is built from the member's own ManufacturersId,
                        // QuarazoDataId and Id with the DisMemberShopLogo directory name between
                        // them; GetShopInfoNew builds the same shape from request ids.
                        string shopLogo = string.Format("{0}/{1}/{2}/{3}/{4}",
                            disMember.ManufacturersId, disMember.QuarazoDataId, AttachmentDir.DisMemberShopLogo.ToString(), disMember.Id, disMember.SelfShopLogo);
                        dic.Add("SelfShopLogo", shopLogo);
                    }
                    else
                    {
                        dic.Add("SelfShopLogo", string.Empty);
                    }
                    dic.Add("SelfShopLinkmanName", disMember.SelfShopLinkmanName);
                    // As in GetShopInfoNew, PhoneNumber is used only when SelfShopLinkmanPhone is
                    // null.
                    dic.Add("SelfShopLinkmanPhone", disMember.SelfShopLinkmanPhone != null ? disMember.SelfShopLinkmanPhone : disMember.PhoneNumber);

                    result.Result = true;
                    result.ReturnObj = dic;
                }
                else
                {
                    result.Result = false;
                    result.Message = "未找到数据";
                }
            }
            catch (Exception ex)
            {
                result.Result = false;
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 通过随机字符串获取加入信息信息
        /// </summary>
        /// <param name="ParentManufacturersId">公司</param>
        /// <param name="ManufacturersId">店铺</param>
        /// <returns></returns>
        string ISmallService.GetJoinInfo(string ParentManufacturersId, string ManufacturersId)
        {
            try
            {
                if (!string.IsNullOrEmpty(ManufacturersId)
                    && !string.IsNullOrEmpty(ParentManufacturersId)
                    && ManufacturersId != "undefined"
                    && ParentManufacturersId != "undefined")
                {
                    string dbName = new AccountBll().GetDbName(Guid.Parse(ParentManufacturersId));
                    // The join introduction is read for the shop id; with none, an empty string is
                    // returned.
                    JoinIntroduce joinIntroduce = new BLL.JoinIntroduce(dbName).GetModel(string.Format(" ManufacturersId='{0}'", SqlSafe(ManufacturersId)));
                    if (joinIntroduce == null)
                    {
                        return string.Empty;
                    }
                    // Attachments are those whose ItemId is the introduction's Id, sorted by
                    // OrderIndex.
                    JoinInfo joinInfo = new JoinInfo()
                    {
                        joinIntroduce = joinIntroduce,
                        attachmentDataList = new BLL.AttachmentData(dbName).GetModelList(string.Format(" ItemId='{0}' and ManufacturersId='{1}'", joinIntroduce.Id, joinIntroduce.ManufacturersId)).OrderBy(a => a.OrderIndex).ToList()
                    };
                    return JsonConvert.SerializeObject(joinInfo);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取店铺数据
        /// </summary>
        /// <param name="parentManufacturesId"></param>
        /// <param name="manufacturersId"></param>
        /// <param name="ShopId"></param>
        /// <returns></returns>
        public WXSmallShopInfo GetShopItem(string parentManufacturesId, string manufacturersId, string ShopId, float longitude = 0.0f, float latitude = 0.0f)
        {
            try
            {
                string dbName = new AccountBll().GetDbName(Guid.Parse(parentManufacturesId));
                // Returns null when the shop is missing or any step throws; the callers turn null
                // into an empty string.
                WXSmallShopInfo shopInfo = new BLL.WXSmallShopInfo(dbName).GetModel(Transform.TransInt64(ShopId));
                if (shopInfo != null)
                {
                    CompanyDataBll companyDataBll = new CompanyDataBll(dbName);
                    // Only attachments of the WXSmallImgUrl category are attached, sorted by
                    // SortNumber.
                    shopInfo.WxSmallAttachMent = new BLL.WXSmallAttachment(dbName).GetModelList(string.Format("ItemId='{0}' AND Category='{1}'"
                        , shopInfo.Id, Convert.ToInt32(WxSmallAttachmentModel.WXSmallImgUrl))).OrderBy(a => a.SortNumber).ToList();
                    // ComPanyId comes from the company row of the shop's CustomerId, even when the
                    // logo is later taken from another row.
                    CompanyData shopCompanyData = companyDataBll.GetModel(string.Format(" ManufacturersId='{0}'", shopInfo.CustomerId));
                    if (shopCompanyData != null)
                    {
                        shopInfo.ComPanyId = shopCompanyData.Id;
                    }

                    // Logo lookup order: the owner company's AppLogoImg, then the company of
                    // shop.ManufacturersId, then the default from GetAppLogoImgUrl.
                    if (shopCompanyData == null || string.IsNullOrWhiteSpace(shopCompanyData.AppLogoImg))
                    {
                        shopCompanyData = companyDataBll.GetModel(string.Format(" ManufacturersId='{0}'", shopInfo.ManufacturersId));
                    }

                    shopInfo.LogoImgName = shopCompanyData != null && !string.IsNullOrEmpty(shopCompanyData.AppLogoImg) ? string.Format("{0}/{1}/CompanyLogo/{2}/{3}", parentManufacturesId, shopCompanyData.ManufacturersId, shopCompanyData.IdStr, shopCompanyData.AppLogoImg) : string.Empty;
                    if (string.IsNullOrEmpty(shopInfo.LogoImgName))
                    {
                        shopInfo.LogoImgName = companyDataBll.GetAppLogoImgUrl(Guid.Parse(parentManufacturesId), shopInfo.ManufacturersId);
                    }
                    // DefaultShopImg always holds the default URL, whichever logo was chosen
                    // above.
                    shopInfo.DefaultShopImg = companyDataBll.GetAppLogoImgUrl(Guid.Parse(parentManufacturesId), shopInfo.ManufacturersId);


                    // A distance is computed only when none is stored and both coordinates are
                    // greater than zero, so the default 0 arguments and any negative coordinate
                    // skip it.
                    if (shopInfo.Distance == 0 && longitude > 0 && latitude > 0)
                    {
                        double distance = GetDistance(latitude, longitude, Transform.TransDouble(shopInfo.Latitude), Transform.TransDouble(shopInfo.Longitude));
                        // Metres become kilometres with two decimals, e.g. 111319 m becomes
                        // 111.32.
                        shopInfo.Distance = Math.Round(distance / 1000, 2);
                    }

                    return shopInfo;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }
        #endregion
        #region V1.2多公司
        /// <summary>
        /// 添加店铺访问记录
        /// </summary>
        /// <param name="mid">系统编码</param>
        /// <param name="cid">公司编码</param>
        /// <param name="shopId">店铺编码</param>
        /// <param name="wxOpenId">微信openid</param>
        /// <returns></returns>
        public string AddWxSmallShopVisitRecord(string mid, string cid, string accountId, string shopId, string wxOpenId, string type)
        {
            ReturnData result = new ReturnData()
            {
                Message = "添加店铺访问记录失败"
            };
            try
            {
                // With no openid nothing is recorded and the failure message is returned.
                if (!string.IsNullOrEmpty(wxOpenId))
                {
                    // An empty or all-zero system id, or a shop id of undefined, is logged and
                    // refused.
                    if (string.IsNullOrEmpty(mid) || mid == Guid.Empty.ToString() || shopId.Equals("undefined"))
                    {
                        ExceptionHandler.HandleException("mid或shopid为空，无法添加店铺访问记录" + mid + "shopid:" + shopId);
                        return JsonConvert.SerializeObject(result);
                    }

                    WXSmallShopVisitRecentBll wxSmallShopVisitRecentBll = new WXSmallShopVisitRecentBll(new AccountBll().GetDbName(Transform.TransGuid(mid)));
                    // One record per openid and shop, narrowed to the company only when cid parses
                    // as a Guid.
                    string where = string.Format("WxOpenId='{0}' AND ShopId='{1}'", SqlSafe(wxOpenId), SqlSafe(shopId));
                    Guid cGuid = Guid.Empty;
                    if (Guid.TryParse(cid, out cGuid))
                    {
                        where += string.Format(" AND ManufacturersId = '{0}' ", cGuid);
                    }
                    WXSmallShopVisitRecent wxSmallShopVisitRecent = wxSmallShopVisitRecentBll.GetModel(where);
                    if (wxSmallShopVisitRecent == null)//不存在，添加访问记录
                    {
                        // A new record takes ManufacturersId from cid. For an existing record,
                        // only a non-empty accountId replaces the stored one.
                        wxSmallShopVisitRecent = new WXSmallShopVisitRecent()
                        {
                            Id = GetRandomId.CreateModelId(),
                            ManufacturersId = Transform.TransGuid(cid),
                            CreateTime = DateTime.Now,
                            ShopId = Transform.TransInt64(shopId),
                            WxOpenId = wxOpenId,
                            AccountId = Transform.TransGuid(accountId)
                        };
                    }
                    else//存在，修改时间
                    {
                        if (Transform.TransGuid(accountId) != Guid.Empty)
                        {
                            wxSmallShopVisitRecent.AccountId = Transform.TransGuid(accountId);
                        }
                    }

                    // Type, an empty Remark and the current UpdateTime are set on both new and
                    // existing records; UpdateTime is the sort key GetWxSmallShopIdLatest uses to
                    // pick the latest shop.
                    wxSmallShopVisitRecent.Type = Transform.TransInt32(type);
                    wxSmallShopVisitRecent.Remark = "";
                    wxSmallShopVisitRecent.UpdateTime = DateTime.Now;
                    result.Result = wxSmallShopVisitRecentBll.Save(wxSmallShopVisitRecent);
                    if (result.Result)
                    {
                        result.Message = "添加店铺访问记录成功";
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
        /// 根据wxopenid获取最近访问过的店铺，取3条
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cid"></param>
        /// <param name="wxOpenId"></param>
        public string GetWxSmallShopVisitList(string mid, string cid, string wxOpenId, float longitude, float latitude, int pagesize, int pageindex, string accountId)
        {
            List<WXSmallShopInfo> models = new List<WXSmallShopInfo>();
            try
            {
                string dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
                WXSmallShopVisitRecentBll wxSmallShopVisitRecentBll = new WXSmallShopVisitRecentBll(dbName);
                // The recent list comes from ShopVisitList with the visitor's coordinates.
                models = wxSmallShopVisitRecentBll.ShopVisitList(mid, cid, wxOpenId, longitude, latitude);
                #region 查询活动数
                if (models != null && models.Count > 0)
                {
                    ProductService productService = new ProductService();
                    SalesPresellBll salesPresellBll = new SalesPresellBll(dbName);
                    foreach (WXSmallShopInfo model in models)
                    {
                        int couponCount = 0;//优惠券数量
                        int promCount = 0;//促销数量
                        int presellCount = 0;//预售数量
                        // Here all three counts come from the index-count JSON of the shop's
                        // system user; shops with an empty SystemUserId get 0.
                        if (model.SystemUserId != Guid.Empty)
                        {
                            string indeJosnStr = productService.GetIndexCount(dbName, model.SystemUserId.ToString(), true);
                            if (!string.IsNullOrEmpty(indeJosnStr))
                            {
                                indexCount indexModel = JsonConvert.DeserializeObject<indexCount>(indeJosnStr);
                                promCount = indexModel.SalesCount;
                                couponCount = indexModel.CouponCount;
                                presellCount = indexModel.SalesPresellProCount;
                            }
                        }

                        model.ActivityCount = couponCount + promCount + presellCount;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(models);
        }
        /// <summary>
        /// 获取最近一家的店铺Id
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cid"></param>
        /// <param name="wxOpenId"></param>
        /// <returns></returns>
        public string GetWxSmallShopIdLatest(string mid, string cid, string wxOpenId)
        {
            // 0 is returned when there is no visit or the lookup fails.
            string shopId = "0";
            try
            {
                // Only visits whose shop still exists for the visit's company count, and the next
                // condition drops visits whose company customer is banned.
                string where = string.Format("WxOpenId='{0}' AND Exists(select 1 from WXSmallShopInfo where shopid=WXSmallShopInfo.Id AND WXSmallShopVisitRecent.ManufacturersId=WXSmallShopInfo.CustomerId) ", SqlSafe(wxOpenId));
                where += " AND Not Exists(select 1 from CustomerData where IsBan = 1 and WXSmallShopVisitRecent.ManufacturersId=CustomerData.Id) ";

                WXSmallShopVisitRecentBll wxSmallShopVisitRecentBll = new WXSmallShopVisitRecentBll(new AccountBll().GetDbName(Transform.TransGuid(mid)));
                // cid narrows to one company unless it is empty or the literal undefined.
                if (!string.IsNullOrEmpty(cid) && cid != "undefined")
                {
                    where += string.Format(" AND ManufacturersId='{0}'", SqlSafe(cid));
                }
                // Takes one row ordered by UpdateTime descending, which is the most recently saved
                // visit; the reply has the form of an object with a Data key.
                List<WXSmallShopVisitRecent> models = wxSmallShopVisitRecentBll.GetModelList(1, "*", where, "UpdateTime Desc");
                if (models != null && models.Count > 0)
                {
                    shopId = models[0].ShopIdStr;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(new { Data = shopId });
        }
        /// <summary>
        /// 两点距离
        /// </summary>
        /// <param name="lat1">第一个经度</param>
        /// <param name="lng1">第一个纬度</param>
        /// <param name="lat2">第二个经度</param>
        /// <param name="lng2">第二个纬度</param>
        /// <returns></returns>
        public static double GetDistance(double lat1, double lng1, double lat2, double lng2)
        {
            // Computes the great-circle distance by the haversine formula on a sphere of radius
            // EARTH_RADIUS, so the result is in metres. Example: latitude 0 to 1 at the same
            // longitude gives a = 0.017453 rad and b = 0, and 2 · asin(sin(0.0087266)) · 6378137 ≈
            // 111319 m.
            double radLat1 = Rad(lat1);
            double radLng1 = Rad(lng1);
            double radLat2 = Rad(lat2);
            double radLng2 = Rad(lng2);
            double a = radLat1 - radLat2;
            double b = radLng1 - radLng2;
            // The cosine factors use the first value of each pair, so that value is treated as
            // latitude and the second as longitude.
            double result = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(a / 2), 2) + Math.Cos(radLat1) * Math.Cos(radLat2) * Math.Pow(Math.Sin(b / 2), 2))) * EARTH_RADIUS;
            return result;
        }
        private static double Rad(double d)
        {
            // Degrees to radians, e.g. 180 gives π.
            return d * Math.PI / 180.0;
        }
        #endregion
        #region 员工绑定客户
        /// <summary>
        /// 获取员工绑定的客户列表
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cid"></param>
        /// <param name="orderType">1正序，0倒序</param>
        /// <returns></returns>
        public string GetStaffCustomerList(string mid, string cid, string staffId, int orderField, int orderType, int pagesize, int pageindex)
        {
            int rec_count = 0;
            IList<View_StaffCustomerList> models = new List<View_StaffCustomerList>();
            try
            {
                CustomerDataBll customerDataBll = new CustomerDataBll(new AccountBll().GetDbName(Transform.TransGuid(mid)));
                bool isUpdate = false;
                // Base filter: customers of the system id whose ParentId is cid, excluding
                // distribution-level customers and any row with a non-empty StaffAccount.
                string whreStr = string.Format("ManufacturersId='{0}' AND ParentId='{1}' ", SqlSafe(mid), SqlSafe(cid), staffId);
                whreStr += " and Not Exists (SELECT 1 FROM LevelData WHERE LevelData.Id=LevelId AND LevelCode='distribution')";
                whreStr += string.Format(" AND ISNULL(StaffAccount,'{0}') = '{0}'", Guid.Empty);
                string order = ",CreateTime DESC";
                // With a staff id, customers bound to that staff member now or before (OldStaffId)
                // are listed, and isUpdate marks them read after the query.
                if (!string.IsNullOrEmpty(staffId) && staffId != Guid.Empty.ToString())
                {
                    isUpdate = true;
                    whreStr += string.Format(" AND (StaffId='{0}' Or OldStaffId='{0}') ", SqlSafe(staffId));
                }
                // orderType 1 sorts ascending, anything else descending, and CreateTime DESC
                // always breaks ties; e.g. orderField 3 with orderType 0 gives
                // CustomerStaffOrderAmount DESC,CreateTime DESC. Unknown fields use BindStaffTime
                // DESC.
                switch (orderField)
                {
                    case 1://绑定时间
                        order = "BindStaffTime " + (orderType == 1 ? "ASC" : "DESC") + order;
                        break;
                    case 2://加入时间
                        order = "VisitShopTime " + (orderType == 1 ? "ASC" : "DESC") + order;
                        break;
                    case 3://客户消费金额
                        order = "CustomerStaffOrderAmount " + (orderType == 1 ? "ASC" : "DESC") + order;
                        break;
                    default:
                        order = "BindStaffTime DESC" + order;
                        break;
                }

                models = customerDataBll.GetStaffCustomerList(whreStr, order, pagesize, pageindex, out rec_count);
                if (isUpdate)
                {
                    // Marking every customer of the staff id as read clears the count reported by
                    // GetStaffCustomerCount, which counts only IsStaffRead 0.
                    customerDataBll.Update(string.Format("IsStaffRead={0}", 1), string.Format("StaffId='{0}'", SqlSafe(staffId)));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(models);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public string GetStaffCustomerSum(string mid, string cid, string staffId)
        {
            int todayBindCount = 0;
            int customerCount = 0;
            decimal paidCont = 0;
            try
            {
                string dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
                CustomerDataBll customerDataBll = new CustomerDataBll(dbName);
                OrderDataBll orderDataBll = new OrderDataBll(dbName);
                // Two filters are built in step: aWhere selects customers, bWhere selects released
                // orders whose OrderState is not 7.
                string aWhere = "";
                string bWhere = " Release=1 AND OrderState!=7 ";
                // With a staff id, customers bound to that staff and not staff accounts
                // themselves, and orders with that SalesId, are used; otherwise customers and
                // orders of the company cid.
                if (!string.IsNullOrEmpty(staffId) && staffId != Guid.Empty.ToString())
                {
                    aWhere += string.Format("StaffId='{0}'", SqlSafe(staffId));
                    aWhere += string.Format(" AND ISNULL(StaffAccount,'{0}') = '{0}'", Guid.Empty);

                    bWhere += string.Format(" AND SalesId='{0}'", SqlSafe(staffId));
                }
                else
                {
                    aWhere += string.Format("ParentId='{0}'", SqlSafe(cid));
                    bWhere += string.Format(" AND ManufacturersId='{0}'", SqlSafe(cid));
                }
                aWhere += " and Not Exists (SELECT 1 FROM LevelData WHERE LevelData.Id=LevelId AND LevelCode='distribution')";
                // Orders placed by distribution-level customers are excluded, matching the
                // customer filter.
                bWhere += " and Not Exists (SELECT 1 FROM (select CustomerData.Id from CustomerData inner join LevelData On LevelData.Id=CustomerData.LevelId AND LevelCode='distribution') as Cu WHERE Cu.Id=OrderData.CustomerId)";
                List<CustomerData> customerModels = customerDataBll.GetModelList(aWhere);
                List<OrderData> orderModels = orderDataBll.GetModelList(bWhere);
                if (customerModels != null)
                {
                    // todayBindCount counts bindings strictly after today's midnight.
                    todayBindCount = customerModels.Count(t => t.BindStaffTime > DateTime.Now.Date);
                    customerCount = customerModels.Count;
                }
                if (orderModels != null)
                {
                    // paidCont sums NewSumPrice over all matching orders; the order filter has no
                    // payment-state condition.
                    paidCont = orderModels.Sum(t => t.NewSumPrice);
                }
                return JsonConvert.SerializeObject(new
                {
                    todayBindCount,
                    customerCount,
                    paidCont
                });
            }
            catch (Exception ex)
            {
                // Errors give an empty string, not a JSON object.
                ExceptionHandler.HandleException(ex);
                return "";
            }
        }
        /// <summary>
        /// 获取员工客户数量
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public string GetStaffCustomerCount(string mid, string cid, string staffId)
        {
            try
            {
                CustomerDataBll customerDataBll = new CustomerDataBll(new AccountBll().GetDbName(Transform.TransGuid(mid)));
                // Counts unread bindings of the last 24 hours, for the staff id when given, else
                // for the company cid; GetStaffCustomerList sets IsStaffRead to 1.
                string where = string.Format("IsStaffRead=0 AND BindStaffTime>'{0}'", DateTime.Now.AddHours(-24));

                if (!string.IsNullOrEmpty(staffId) && staffId != Guid.Empty.ToString())
                {
                    where += string.Format(" AND StaffId='{0}'", SqlSafe(staffId));
                }
                else
                {
                    where += string.Format(" AND ParentId='{0}'", SqlSafe(cid));
                }
                // The full rows are loaded and counted in memory.
                return JsonConvert.SerializeObject(new { count = customerDataBll.GetModelList(where).Count });

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return "";
            }
        }
        /// <summary>
        /// 删除非绑定客户
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cid"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public string DeleteUnBindCustomer(string mid, string cid, string customerId)
        {
            ReturnData returnData = new ReturnData()
            {
                Message = "删除成功"
            };
            try
            {
                CustomerDataBll customerDataBll = new CustomerDataBll(new AccountBll().GetDbName(Transform.TransGuid(mid)));
                // Removing means resetting OldStaffId to the empty Guid, which drops the customer
                // from the former-staff match in GetStaffCustomerList; the customer row itself
                // stays.
                returnData.Result = customerDataBll.Update(string.Format("OldStaffId='{0}'", Guid.Empty), string.Format("Id='{0}'", SqlSafe(customerId)));
                if (!returnData.Result)
                {
                    returnData.Message = "删除失败";
                }
            }
            catch (Exception ex)
            {
                returnData.Result = false;
                // On an exception the exception text is returned as Message.
                returnData.Message = ex.Message;
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(returnData);
        }
        #endregion
        /// <summary>
        /// 获取会员订单提成详情
        /// </summary>
        /// <param name="mid">管理员Id</param>
        /// <param name="customerId">对应会员Id</param>
        /// <returns></returns>
        public string GetMatchShareData(string mid, string cid, string customerId, string id, int pageSize, int pageIndex)
        {
            ReturnData returnData = new ReturnData();
            try
            {
                string dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
                MatchShareRecordBll bll = new MatchShareRecordBll(dbName);
                // Paging and the record id are passed through to MatchShareRecordBll; a null
                // result is reported as a failure.
                Model.MatchShareRecord temp = bll.GetMatchShareData(Transform.TransGuid(customerId), Transform.TransInt64(id), pageSize, pageIndex);
                if (temp == null)
                {
                    returnData.Result = false;
                    returnData.Message = "获取数据失败";
                }
                else
                {
                    returnData.Result = true;
                    returnData.ReturnObj = temp;
                }
            }
            catch (Exception ex)
            {
                returnData.Result = false;
                returnData.Message = ex.Message;
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(returnData);
        }
        /// <summary>
        /// 获取小程序首页信息
        /// </summary>
        /// <param name="mid">系统编码</param>
        /// <param name="affidataId">代理商id</param>
        /// <param name="customerId">客户id</param>
        /// <returns></returns>
        public string GetSmallMine(string mid, string affidataId, string customerId)
        {
            // Each key is added once on each path, so the reply holds the same key set whether or
            // not the customer exists, unless an exception cuts it short.
            Dictionary<string, object> dicResult = new Dictionary<string, object>();
            try
            {
                try
                {
                    //每次调用教主代理商查询的方法都会自动检查是否过期
                    WxSmallPayApplyBll wxSmallPayApplyBll = new WxSmallPayApplyBll();
                    // The state refresh runs on each call and its failure is logged without
                    // stopping the rest.
                    wxSmallPayApplyBll.UpdataState();
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }

                string dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
                DistributionMemberBll disBll = new DistributionMemberBll(dbName);
                BLL.DistributionCommission disComBll = new BLL.DistributionCommission(dbName);
                CustomerDataBll customerBll = new CustomerDataBll(dbName);
                LevelDataBll levelDataBll = new LevelDataBll(dbName);
                WXSmallShopInfoBll wxSmallShopInfoBll = new WXSmallShopInfoBll(dbName);

                CustomerData customerData = customerBll.GetModel(Transform.TransGuid(customerId));
                if (customerData != null)
                {
                    //是否他显示分销申请按钮
                    bool isPower = new AccountBll().ManufacturerCheckPower(customerData.ManufacturersId, 51300, null);

                    // Permission 51300 of the customer's manufacturer decides which eligibility
                    // rule applies below. The apply button starts visible and each failed check
                    // hides it: recruitment off for the parent, the customer failing
                    // CheckDisApplyCustomer, or no released distribution level for the parent.
                    bool isShowDisApply = true;

                    Guid inviterGuid = Guid.Empty;
                    //检查公司是否已经开启分副业务
                    ReturnData returnData = disBll.CheckDisRecruitState(customerData.ParentId, Guid.Empty);
                    // The recruitment check result is kept in returnData and reused below for the
                    // recruit and member-list flags.
                    if (!returnData.Result)
                    {
                        isShowDisApply = false;
                    }
                    //检查账户是否可以申请
                    ReturnData returnData1 = disBll.CheckDisApplyCustomer(customerData.Id, Guid.Empty);
                    if (!returnData1.Result)
                    {
                        isShowDisApply = false;
                    }
                    #region 分销等级
                    LevelData distributionLevelData = levelDataBll.GetModel(string.Format("ManufacturersId='{0}' AND (LevelCode='distribution') AND Release=1 ", customerData.ParentId));//检查是否有分销等级
                    if (distributionLevelData == null)
                    {
                        isShowDisApply = false;
                    }
                    //是分销会员的
                    if (isShowDisApply)
                    {
                        //权限
                        if (!isPower)
                        {
                            // Without the permission, only customers already on the distribution
                            // level are checked further; others keep the button.
                            if (customerData.LevelId == distributionLevelData.Id)
                            {
                                //不是分销
                                DistributionMember tmpDistributionMember = disBll.GetModel(string.Format(" CustomerId='{0}' and QuarazoDataId='{1}' AND Release=1 AND AuditState=1 ", customerData.Id, customerData.ParentId));
                                // An audited, released member record for this customer hides the
                                // button.
                                if (tmpDistributionMember != null)
                                {
                                    isShowDisApply = false;
                                }
                                if (customerData.DistributionMemberId != 0)
                                {
                                    DistributionMember tDistributionMember = disBll.GetModel(customerData.DistributionMemberId);
                                    // If the customer is linked to a level-2 member, the button
                                    // stays only when some released member record exists for this
                                    // customer; a linked level-1 member becomes the inviter.
                                    if (tDistributionMember != null && tDistributionMember.DistributionLevel == 2)//邀请人身份
                                    {
                                        string whereStr = string.Format("QuarazoDataId = '{0}' and CustomerId = '{1}' and Release=1", customerData.ParentId, customerData.Id);
                                        if (!disBll.Exists(whereStr))
                                        {
                                            isShowDisApply = false;
                                        }
                                    }
                                    if (tDistributionMember != null && tDistributionMember.DistributionLevel == 1)
                                    {
                                        inviterGuid = tDistributionMember.CustomerId;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //分销会员
                            DistributionMember tmpDistributionMember1 = disBll.GetModel(string.Format(" CustomerId='{0}' and QuarazoDataId='{1}' AND Release=1 AND AuditState=1 ", customerData.Id, customerData.ParentId));
                            // With the permission, an audited member record hides the button, and
                            // otherwise a paid, released order is required to keep it.
                            if (tmpDistributionMember1 != null)
                            {
                                isShowDisApply = false;
                            }
                            else
                            {
                                //购物情况
                                bool hasPaidOrder = new OrderDataBll(dbName).Exists(string.Format("CustomerId='{0}' AND PaymentState={1} AND Release=1", customerData.Id, (int)PaymentState.YesPaid));
                                if (!hasPaidOrder)
                                {
                                    isShowDisApply = false;
                                }
                            }
                        }
                    }
                    #endregion
                    if (isShowDisApply)
                    {
                        // The inviter is the InviterId of the newest released member record for
                        // this customer, which replaces any inviter chosen above; if that is
                        // empty, the staff id is used, and failing that the parent id.
                        List<DistributionMember> tDisMemberList = disBll.GetModelList(string.Format("QuarazoDataId = '{0}' and CustomerId = '{1}' and Release=1", customerData.ParentId, customerData.Id)).OrderByDescending(x => x.CreateTime).ToList();
                        if (tDisMemberList.Count > 0)
                        {
                            inviterGuid = tDisMemberList.FirstOrDefault().InviterId;
                        }
                        if (inviterGuid == Guid.Empty)
                        {
                            if (customerData.StaffId != Guid.Empty)
                            {
                                inviterGuid = customerData.StaffId;
                            }
                            else
                            {
                                inviterGuid = customerData.ParentId;//获取上级id
                            }
                        }
                    }
                    dicResult.Add("IsShowDisApplyBtn", isShowDisApply);
                    dicResult.Add("InviterId", inviterGuid);
                    bool isShowDisRecruit = false;
                    bool isShowDisMemberList = false;
                    // Recruit and member-list entries appear only when recruitment is on:
                    // ShareAccount customers get both; staff accounts get recruit, and the list
                    // only with the DistributionList menu permission.
                    if (returnData.Result)
                    {
                        if (customerData.AccountType == (int)AccountType.ShareAccount)
                        {
                            isShowDisRecruit = true;
                            isShowDisMemberList = true;
                        }
                        else
                        {
                            if (customerData.StaffAccount != Guid.Empty)
                            {
                                isShowDisRecruit = true;
                                if (new Account().isCheckPower(dbName, customerData.StaffAccount.ToString(), (int)SecondMenu.DistributionList))
                                {
                                    isShowDisMemberList = true;
                                }
                            }
                        }
                    }
                   
                    dicResult.Add("IsShowDisRecruit", isShowDisRecruit); 
                    dicResult.Add("IsShowDisMemberList", isShowDisMemberList);

                    #region 判断员工是否有开店权限
                    //普通会员不能开店
                    //小程序开店：【分销等级：员工，客户职责：店铺】的用户登陆时，在【我的】界面出现“立即开店按钮”；判断依据：客户账号类别为子账号
                    bool isShowShopApply = false;
                    // The shop-open button needs the WechatExtensionShop non-standard permission
                    // and a LevelNum below the configured maximum, e.g. MaxLevel 3 allows LevelNum
                    // 2 but not 3.
                    var maxLevelNum = new AccountBll().GetConfigFromSys(Transform.TransGuid(mid)).MaxLevel;
                    if (new AccountBll().NonStandardCheckPower(Transform.TransGuid(mid), (long)NonStandardAction.WechatExtensionShop) 
                        && customerData.LevelNum < maxLevelNum)
                    {
                        // It is further limited to non-distribution, non-staff customers of
                        // AccountType 1 or 3 that are not IsMulite and own no shop yet.
                        if (distributionLevelData == null || distributionLevelData.Id != customerData.LevelId)
                        {
                            if (customerData.StaffAccount == Guid.Empty)
                            {
                                if (customerData.AccountType == 1 || customerData.AccountType == 3)
                                {
                                    if (!customerData.IsMulite
                                        && !wxSmallShopInfoBll.Exists(string.Format("CustomerId = '{0}'", customerData.Id)))
                                    {
                                        isShowShopApply = true;
                                    }
                                }
                            }
                        }
                    }
                    dicResult.Add("IsShowShopApply", isShowShopApply);
                    #endregion
                }
                else
                {
                    dicResult.Add("IsShowDisApplyBtn", false);
                    dicResult.Add("InviterId", Guid.Empty);
                    dicResult.Add("IsShowDisRecruit", false);
                    dicResult.Add("IsShowDisMemberList", false);
                    dicResult.Add("IsShowShopApply", false);
                }
                #region 关注公众号
                // The public account info arrives as JSON whose WeixPublicNum value is itself
                // JSON, so it is parsed twice.
                string weixPublicNum = new PayService().GetWeixPublicNum(mid, affidataId);
                if (string.IsNullOrEmpty(weixPublicNum))
                {
                    dicResult.Add("IsShowFollowWxNum", false);
                    dicResult.Add("WxNumQRCode", string.Empty);
                }
                else
                {
                    Dictionary<string, object> info = JsonConvert.DeserializeObject<Dictionary<string, object>>(weixPublicNum);
                    object weixPublicNumObj = null;
                    if (info.TryGetValue("WeixPublicNum", out weixPublicNumObj))
                    {
                        WeixPublicNum tmppubNum = JsonConvert.DeserializeObject<WeixPublicNum>(weixPublicNumObj.ToString());
                        if (tmppubNum != null)
                        {
                            dicResult.Add("IsShowFollowWxNum", true);
                            // The QR code address is built from the account's Uin and the current
                            // time from TimeHelper.ConvertDateTimeInt.
                            dicResult.Add("WxNumQRCode", "http://open.weixin.qq.com/qr/code?username=" + tmppubNum.Uin + "&t=" + TimeHelper.ConvertDateTimeInt(DateTime.Now));
                        }
                        else
                        {
                            dicResult.Add("IsShowFollowWxNum", false);
                            dicResult.Add("WxNumQRCode", string.Empty);
                        }
                    }
                    else
                    {
                        dicResult.Add("IsShowFollowWxNum", false);
                        dicResult.Add("WxNumQRCode", string.Empty);
                    }

                }
                #endregion
                #region 续签提醒
                string isCorporateAccountExpiredWarning = string.Empty;
                // The renewal warning applies only to ShareAccount customers and reads the
                // parent's payment application.
                if (customerData != null && customerData.AccountType == (int)AccountType.ShareAccount)//子账号
                {
                    WxSmallPayApply wxSmallPayApply = new BLL.WxSmallPayApply().GetModel(string.Format(@"QuarazoDataId = '{0}'", customerData.ParentId));
                    if (wxSmallPayApply != null && wxSmallPayApply.EffectiveTimeEnd > TimeHelper.SqlMinTime)
                    {
                        // The end is moved to one minute before the next day, so an end stored at
                        // midnight of a day lasts until 23:59 of that day; the message shows this
                        // adjusted time.
                        wxSmallPayApply.EffectiveTimeEnd = wxSmallPayApply.EffectiveTimeEnd.AddDays(1).AddMinutes(-1);
                        if (DateTime.Now > wxSmallPayApply.EffectiveTimeEnd)
                        {
                            isCorporateAccountExpiredWarning = string.Format("店铺微信支付功能已在{0}到期，请尽快续签", Transform.TimeToString(wxSmallPayApply.EffectiveTimeEnd, TimeTransCategory.UomDateTime));
                        }
                        else
                        {
                            DateTime nowTime = DateTime.Now;
                            // Within 30 days of that end the upcoming-expiry message is used;
                            // earlier than that the warning stays empty.
                            if (nowTime.AddDays(30) >= wxSmallPayApply.EffectiveTimeEnd)//可以续签是到期前30天
                            {
                                isCorporateAccountExpiredWarning = string.Format("店铺微信支付功能将在{0}到期，请尽快续签", Transform.TimeToString(wxSmallPayApply.EffectiveTimeEnd, TimeTransCategory.UomDateTime));
                            }
                        }
                    }
                }
                dicResult.Add("WxSmallPayApplyExpiredWarning", isCorporateAccountExpiredWarning);
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(dicResult);
        }
        #region 分销代码
        /// <summary>
        /// 获取分销商店铺首页数据
        /// </summary>
        /// <param name="mid">系统代码</param>
        /// <param name="affidataId">平台id</param>
        /// <param name="customerId">分销商客户Id</param>
        /// <returns></returns>
        public string GetDisMemberSmallHome(string mid, string affidataId, string customerId)
        {
            try
            {
                Dictionary<string, string> dicResult = new Dictionary<string, string>();

                string dbName = new AccountBll().GetDbName(Transform.TransGuid(mid));
                DistributionMemberBll disBll = new DistributionMemberBll(dbName);
                BLL.DistributionCommission disComBll = new BLL.DistributionCommission(dbName);
                CustomerDataBll customerBll = new CustomerDataBll(dbName);
                VisitorLoginRecordBll visitorLoginRecordBll = new VisitorLoginRecordBll(dbName);

                CustomerData customerData = customerBll.GetModel(Transform.TransGuid(customerId));
                if (customerData == null)
                {
                    return string.Empty;
                }
                // Only an audited, released member record of the customer under its parent counts;
                // without it the reply is an empty string. TotalCommission is settled plus waiting
                // commission, rounded to two places.
                DistributionMember disMember = disBll.GetDistributionMemberByWhere(string.Format(" QuarazoDataId='{0}' and CustomerId='{1}' and AuditState=1 and Release=1 ", customerData.ParentId, customerData.Id));
                if (disMember == null)
                {
                    return string.Empty;
                }
                //总佣金
                dicResult.Add("TotalCommission", Transform.Round(disMember.SettledCommission + disMember.WaitSettledCommission, 2).ToString());
                //客户总数
                string customerWhere = string.Format(" DistributionMemberId={0} and Release=1 ", disMember.Id);
                // Customers are counted by DistributionMemberId; the second query adds a SQL
                // Server datediff(Month, ...) = 0 test, so it counts customers created in the
                // current calendar month.
                int disCustomerCount = customerBll.GetModelList(customerWhere).Count;
                customerWhere += " and datediff(Month,CreateTime,getdate())=0 ";
                int disCustomerThisMonthCount = customerBll.GetModelList(customerWhere).Count;
                dicResult.Add("DisCustomerCount", disCustomerCount.ToString());
                dicResult.Add("DisCustomerThisMonthCount", disCustomerThisMonthCount.ToString());
                //访客总数
                string visitLogWhere = string.Format(" BindDisMemeberId ='{0}' and LoginSource={1} and CHARINDEX ('{2}', Account)=0 and datediff(Month,LoginTime,getdate())=0 ", disMember.Id, (int)LoginSource.DistributionShop, "guest");
                List<VisitorLoginRecord> visitList = visitorLoginRecordBll.GetModelList(visitLogWhere);
                dicResult.Add("ThisMonthVisitCount", visitList.Count.ToString());
                // Every value in the dictionary is a string.
                return JsonConvert.SerializeObject(dicResult);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// 小程序分销商中心--提醒
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        /// <param name="inviterId"></param>
        /// <param name="customerId"></param>
        /// <param name="phone"></param>
        /// <returns></returns>
        public string GetSmallDisLibrarySet(string mid, string affidataId, string inviterId, string customerId, string phone, bool isface, string wxinfo)
        {
            ReturnData returnData = new ReturnData();
            try
            {
                AccountBll accountBll = new AccountBll();
                // Guid.Parse sits inside the try, so a malformed mid is logged and answered with
                // an empty string.
                string dbName = accountBll.GetDbName(Guid.Parse(mid));
                return JsonConvert.SerializeObject(new DistributionMemberBll(dbName).GetSmallDisLibrarySet(Transform.TransGuid(mid), Transform.TransGuid(affidataId), Transform.TransGuid(inviterId), Transform.TransGuid(customerId), phone, isface, wxinfo));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取小程序分销商店铺我的客户
        /// </summary>
        /// <param name="mid">系统代码</param>
        /// <param name="affidataId">平台Id</param>
        /// <param name="customerId">分销商客户ID</param>
        /// <returns></returns>
        public string GetSmallDisCustomer(string mid, string affidataId, string disMemberId, string customerId)
        {
            ReturnData returnData = new ReturnData();
            try
            {
                string dbName = new AccountBll().GetDbName(Guid.Parse(mid));
                DistributionMemberBll disBll = new DistributionMemberBll(dbName);
                // The member id is converted to Int64 while the other ids become Guids; the Bll
                // result is serialized as is.
                return JsonConvert.SerializeObject(disBll.GetSmallDisCustomer(Transform.TransGuid(mid), Transform.TransGuid(affidataId), Transform.TransInt64(disMemberId), Transform.TransGuid(customerId)));
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return string.Empty;
        }
        /// <summary>
        /// 保存小程序用分销商申请信息
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        /// <param name="inviterId"></param>
        /// <param name="customerId"></param>
        /// <param name="phone"></param>
        /// <param name="paramJson"></param>
        /// <returns>state-结果状态 0:初始,1:成功,1001:规则被修改,1002:客户信息失效,1003:已被申请</returns>
        public string SmallSaveJoinApplicationInfo(string mid, string affidataId, string inviterId, string customerId, string phone, string paramJson)
        {
            // Checks run in this order and the first hit returns: recruitment state, rule change,
            // audited member with this phone, application from this inviter with this phone, then
            // the customer check before creation.
            ReturnData returnData = new ReturnData();
            JoinApplicationInfo joinApplicationInfo = null;
            CustomerDataBll customerBll = null;
            DistributionMemberBll disBll = null;
            BLL.DistributionCommission disComBll = null;
            DistributionLibraryBll distributionLibraryBll = null;
            SystemSettingBll systemSettingBll = null;
            try
            {
                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(Guid.Parse(mid));
                customerBll = new CustomerDataBll(dbName);
                disBll = new DistributionMemberBll(dbName);
                disComBll = new BLL.DistributionCommission(dbName);
                distributionLibraryBll = new DistributionLibraryBll(dbName);
                systemSettingBll = new SystemSettingBll(dbName);
                if (!string.IsNullOrEmpty(paramJson))
                {
                    joinApplicationInfo = JsonConvert.DeserializeObject<JoinApplicationInfo>(paramJson);
                    // The inviter from the call replaces any InviterId inside paramJson.
                    joinApplicationInfo.InviterId = inviterId;
                }
                // The commission setting's Title goes into the dictionary used by all later
                // outcomes.
                DistributionCommission tdis = disComBll.GetModel(string.Format(" CustomerId='{0}' and Release=1", SqlSafe(affidataId)));
                // A failed recruitment check forwards its State and Message unchanged.
                ReturnData returnData1 = disBll.CheckDisRecruitState(Transform.TransGuid(affidataId), Transform.TransGuid(inviterId));
                if (!returnData1.Result)
                {
                    returnData.Result = false;
                    returnData.State = returnData1.State;
                    returnData.Message = returnData1.Message;
                    return JsonConvert.SerializeObject(returnData);
                }

                //部分分销中心
                //检查规则是否发生了变化
                DistributionLibrary tDistributionLibrary = distributionLibraryBll.GetModel(string.Format(" QuarazoDataId='{0}' and DistributionType={1}  and Release={2}  ", Transform.TransGuid(affidataId), 0, 1));
                // The rule timestamp the client saw must equal the library's UpdateTime once both
                // are turned to local time and printed with ToString; any difference returns
                // DisRuleChanged.
                if (tDistributionLibrary != null && !string.IsNullOrWhiteSpace(joinApplicationInfo.RuleUpdateTime))
                {
                    DateTime tUpdateTime = Transform.TransDateTime(joinApplicationInfo.RuleUpdateTime);
                    tUpdateTime = tUpdateTime.ToLocalTime();
                    if (tUpdateTime.ToString() != tDistributionLibrary.UpdateTime.ToLocalTime().ToString())
                    {
                        returnData.Result = false;
                        returnData.State = (int)JoinApplicationReturnState.DisRuleChanged;
                        return JsonConvert.SerializeObject(returnData);
                    }
                }

                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("Title", tdis.Title);

                // An audited, released member with this phone under the company returns
                // AlreadyApplied with that member's data.
                DistributionMember disModel1 = disBll.GetModel(string.Format("PhoneNumber='{0}' and QuarazoDataId = '{1}' and Release=1  and AuditState = 1", SqlSafe(phone), SqlSafe(affidataId)));
                if (disModel1 != null)
                {
                    returnData.Result = false;
                    returnData.State = (int)JoinApplicationReturnState.AlreadyApplied;
                    dic.Add("isJoin", true);
                    dic.Add("AuditState", disModel1.AuditState);
                    dic.Add("DisMemberId", disModel1.IdStr);
                    dic.Add("disMember", disModel1);
                    returnData.Message = "已申请分销员";
                    returnData.ReturnObj = dic;
                    return JsonConvert.SerializeObject(returnData);
                }

                // A released record from the same inviter and phone in any audit state also
                // returns AlreadyApplied, without a message.
                DistributionMember disModel = disBll.GetModel(string.Format("InviterId='{0}' and  PhoneNumber='{1}' and QuarazoDataId = '{2}' and Release=1 ", SqlSafe(inviterId), SqlSafe(phone), SqlSafe(affidataId)));
                if (disModel != null)
                {
                    returnData.Result = false;
                    returnData.State = (int)JoinApplicationReturnState.AlreadyApplied;
                    dic.Add("isJoin", true);
                    dic.Add("AuditState", disModel.AuditState);
                    dic.Add("DisMemberId", disModel.IdStr);
                    dic.Add("disMember", disModel);
                    returnData.ReturnObj = dic;
                    return JsonConvert.SerializeObject(returnData);
                }

                CustomerData customerModel = customerBll.GetModel(Transform.TransGuid(customerId));
                if (customerModel != null)
                {
                    // returnData is replaced by the CheckDisApplyCustomer result, so its Message
                    // reaches the client on refusal, with State set to CusInfoInvalid.
                    returnData = disBll.CheckDisApplyCustomer(Transform.TransGuid(customerId), Transform.TransGuid(inviterId));
                    if (!returnData.Result)
                    {
                        returnData.State = (int)JoinApplicationReturnState.CusInfoInvalid;
                        return JsonConvert.SerializeObject(returnData);
                    }
                    returnData.Result = true;
                    returnData.State = (int)JoinApplicationReturnState.Success;
                    // CreateDistributionMember may return null; the dictionary then reports isJoin
                    // false, AuditState RefuseState and an empty member id, while State stays
                    // Success.
                    DistributionMember tmpDisMember = disBll.CreateDistributionMember(Transform.TransGuid(mid), Transform.TransGuid(affidataId), customerModel.Id, joinApplicationInfo, false);
                    dic.Add("isJoin", tmpDisMember != null ? true : false);
                    // isFirstJoin is true only when the new member is in the AuditState audit
                    // state.
                    dic.Add("isFirstJoin", tmpDisMember != null && tmpDisMember.AuditState == (int)DisMemberAuditState.AuditState ? true : false);
                    dic.Add("AuditState", tmpDisMember != null ? tmpDisMember.AuditState : (int)DisMemberAuditState.RefuseState);
                    dic.Add("DisMemberId", tmpDisMember != null ? tmpDisMember.IdStr : string.Empty);
                    dic.Add("disMember", tmpDisMember);
                    returnData.ReturnObj2 = tmpDisMember != null ? true : false;
                }
                else
                {
                    returnData.Result = false;
                    returnData.State = (int)JoinApplicationReturnState.CusInfoInvalid;
                    returnData.Message = "邀请人信息失效";
                }
                // Message is set last from State and the customer, so it replaces any earlier
                // message.
                returnData.Message = returnData.State == (int)JoinApplicationReturnState.Success && customerModel != null ? "成功" : "不成功";
                returnData.ReturnObj = dic;
                return JsonConvert.SerializeObject(returnData);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                returnData.Result = false;
            }
            return JsonConvert.SerializeObject(returnData);
        }
        /// <summary>
        /// 获取分销商等级数据(母级)
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public string GetDistributionLevelData(string mid, string affidataId)
        {
            ReturnData returnData = new ReturnData();
            try
            {
                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(Transform.TransGuid(mid));
                // The ORDER BY clause travels inside the where text; a null list from the Bll is
                // replaced by an empty one, so ReturnObj is never null.
                List<DistributionLevel> models = new BLL.DistributionLevel(dbName).GetModelList(string.Format("QuarazoDataId='{0}' AND Release=1 AND LevelNum=1 ORDER BY SortIndex ", Transform.TransGuid(affidataId))) ?? new List<DistributionLevel>();
                returnData.Result = true;
                returnData.ReturnObj = models;
            }
            catch (Exception ex)
            {
                returnData.Result = false;
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(returnData);
        }
        /// <summary>
        /// 获取分销商数据
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId">操作员客户id</param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="search"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public string GetDistributionMemberList(string mid, string customerId, int pageSize, int pageIndex, string search, string beginTime, string endTime, string levelId, string levelNum)
        {
            ReturnData returnData = new ReturnData();
            try
            {
                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(Transform.TransGuid(mid));
                DistributionMemberBll disBll = new DistributionMemberBll(dbName);

                CustomerData customerData = new CustomerDataBll(dbName).GetModel(Transform.TransGuid(customerId));
                if (customerData == null)
                {
                    returnData.Result = false;
                    returnData.Message = "未找到用户信息";
                    return JsonConvert.SerializeObject(returnData);
                }
                StringBuilder whereSb = new StringBuilder();
                string orderBy = " CreateTime desc";
                // The scope id is chosen by account kind: staff accounts and ShareAccounts use the
                // parent id, a multi-level account its own id, and any other account gets an error
                // reply. Only released, audited members are listed.
                Guid inQuarazoDataId = Guid.Empty;
                //分公司账号
                //员工账号
                whereSb.AppendFormat(" Release=1 and AuditState={0} ", (int)DisMemberAuditState.AuditState);
                // Staff accounts need the DistributionList menu permission and are further limited
                // by fun_isStaffOrder on CustomerId and StaffId.
                if (customerData.StaffAccount != Guid.Empty)//员工账号
                {
                    //判断有没有权限查看
                    if (!new Account().isCheckPower(dbName, customerData.StaffAccount.ToString(), (int)SecondMenu.DistributionList))
                    {
                        returnData.Result = false;
                        returnData.Message = "无查看权限";
                        return JsonConvert.SerializeObject(returnData);
                    }
                    inQuarazoDataId = customerData.ParentId;
                    whereSb.AppendFormat(" and QuarazoDataId='{0}' ", inQuarazoDataId);
                    whereSb.AppendFormat("AND [dbo].[fun_isStaffOrder]('{0}',CustomerId,StaffId) =1 ", customerData.StaffAccount);
                }
                else if (customerData.AccountType == (int)Model.Enum.AccountType.ShareAccount)//分公司
                {
                    inQuarazoDataId = customerData.ParentId;
                    whereSb.AppendFormat(" and QuarazoDataId='{0}' ", inQuarazoDataId);
                }
                else if (customerData.IsMultiLevel)//多级账户
                {
                    inQuarazoDataId = customerData.Id;
                    whereSb.AppendFormat(" and QuarazoDataId='{0}' ", inQuarazoDataId);
                }
                else
                {
                    returnData.Result = false;
                    returnData.Message = "该账号下无分销员信息";
                    return JsonConvert.SerializeObject(returnData);
                }
                // Empty or invalid dates become 1900-01-01, and the Year > 1900 tests below then
                // skip the filter.
                DateTime tsrartTime = Transform.TransDateTime(beginTime, Convert.ToDateTime("1900-01-01"));
                DateTime tendTime = Transform.TransDateTime(endTime, Convert.ToDateTime("1900-01-01"));
                if (!string.IsNullOrEmpty(search))
                {
                    // Single quotes in the search text are doubled before it is placed in the LIKE
                    // patterns, which match WXName, WXNumber or PhoneNumber.
                    whereSb.AppendFormat(" and ([WXName] like '%{0}%' OR [WXNumber] like '%{0}%' OR [PhoneNumber] like '%{0}%')", search.Trim().Replace("'", "''"));
                }
                // Only levelNum 1 or 2 filters by DistributionLevel; levelId filters only when it
                // converts to a non-zero number.
                if (Transform.TransInt32(levelNum) == 1 || Transform.TransInt32(levelNum) == 2)
                {
                    whereSb.AppendFormat(" and DistributionLevel={0}", Transform.TransInt32(levelNum));
                }
                if (Transform.TransInt64(levelId) != 0)
                {
                    whereSb.AppendFormat(" and DistributionLevelId={0}", Transform.TransInt64(levelId));
                }
                if (tsrartTime.Year > 1900)
                {
                    whereSb.AppendFormat(" and CreateTime>='{0}'", tsrartTime);
                }
                if (tendTime.Year > 1900)
                {
                    // The end date is inclusive up to 23:59 of that day, e.g. an end date D adds
                    // CreateTime <= 'D 23:59'.
                    whereSb.AppendFormat(" and CreateTime<='{0:yyyy-MM-dd} 23:59'", tendTime);
                }

                int rec_count = 0;
                IList<DistributionMember> models = disBll.GetMemeberList(whereSb.ToString(), orderBy, pageSize, pageIndex, out rec_count);
                returnData.Result = true;
                returnData.ReturnObj = models;
                // State carries the total row count for paging, while ReturnObj holds the
                // requested page.
                returnData.State = rec_count;
            }
            catch (Exception ex)
            {
                returnData.Result = false;
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(returnData);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public string GetDistributionMemberDetail(string mid, string customerId)
        {
            ReturnData returnData = new ReturnData();
            try
            {
                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(Transform.TransGuid(mid));
                CustomerDataBll customerDataBll = new CustomerDataBll(dbName);
                DistributionMemberBll disBll = new DistributionMemberBll(dbName);

                CustomerData cusModel = customerDataBll.GetModel(Transform.TransGuid(customerId));
                if (cusModel == null)
                {
                    returnData.Result = false;
                    returnData.Message = "未找到用户信息";
                    return JsonConvert.SerializeObject(returnData);
                }
                StringBuilder whereSb = new StringBuilder();
                string orderBy = "[CreateTime] DESC";
                whereSb.AppendFormat(" Release=1 and AuditState={0}", (int)DisMemberAuditState.AuditState);
                whereSb.AppendFormat(" AND {0}", string.Format(" CustomerId = '{0}'", cusModel.Id));
                int rec_count = 0;
                // Asks for page 1 with size 1, newest first, so only the latest audited member
                // record of the customer is used.
                IList<DistributionMember> models1 = disBll.GetMemeberList(whereSb.ToString(), orderBy, 1, 1, out rec_count);
                if (models1 != null && models1.Count > 0)
                {
                    DistributionMember model = models1[0];
                    if (model != null)
                    {
                        // Three counts are added: customers joined today, in the seven days before
                        // today, and in the thirty days before today. The last two windows start
                        // at a midnight and end before today's midnight, so today is not in them.
                        model.TodayJoinDisCustomerCount = disBll.GetDistributionCustomerCount(model.Id, " DateDiff(dd,CreateTime,getdate())=0");
                        model.WeekJoinDisCustomerCount = disBll.GetDistributionCustomerCount(model.Id, " CreateTime >= CONVERT(DATETIME,CONVERT(VARCHAR(10),DATEADD(DAY,-7,GETDATE()),120)) and CreateTime < DATEADD(DAY, 0, DATEDIFF(DAY, 0, GETDATE())) ");
                        model.MonthJoinDisCustomerCount = disBll.GetDistributionCustomerCount(model.Id, " CreateTime >= CONVERT(DATETIME,CONVERT(VARCHAR(10),DATEADD(DAY,-30,GETDATE()),120)) and CreateTime < DATEADD(DAY, 0, DATEDIFF(DAY, 0, GETDATE())) ");
                    }
                    // With no member record, Result keeps its initial value and no message is set.
                    returnData.Result = true;
                    returnData.ReturnObj = models1[0];
                }
            }
            catch (Exception ex)
            {
                returnData.Result = false;
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(returnData);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="search"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public string GetDistributionCustomerList(string mid, string customerId, int pageSize, int pageIndex, string search, string beginTime, string endTime)
        {
            ReturnData returnData = new ReturnData();
            try
            {
                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(Transform.TransGuid(mid));
                CustomerDataBll customerDataBll = new CustomerDataBll(dbName);
                DistributionMemberBll disBll = new DistributionMemberBll(dbName);

                CustomerData customerModel = customerDataBll.GetModel(Transform.TransGuid(customerId));
                if (customerModel == null)
                {
                    returnData.Result = false;
                    returnData.Message = "未找到用户信息";
                    return JsonConvert.SerializeObject(returnData);
                }
                // Scope as in GetDistributionMemberList; for staff accounts isDoStaff adds the
                // staff search condition from GetQuarazoStaffSearchStr.
                bool isDoStaff = false;
                Guid staffAccount = Guid.Empty;
                Guid quarazoDataId = Guid.Empty;
                //分公司账号
                //员工账号
                if (customerModel.StaffAccount != Guid.Empty)//员工账号
                {
                    //判断有没有权限查看
                    if (!new Account().isCheckPower(dbName, customerModel.StaffAccount.ToString(), (int)SecondMenu.DistributionList))
                    {
                        returnData.Result = false;
                        returnData.Message = "无查看权限";
                        return JsonConvert.SerializeObject(returnData);
                    }
                    quarazoDataId = customerModel.ParentId;
                    isDoStaff = true;
                    staffAccount = customerModel.StaffAccount;
                }
                else if (customerModel.AccountType == (int)Model.Enum.AccountType.ShareAccount)//分公司
                {
                    quarazoDataId = customerModel.ParentId;
                }
                else if (customerModel.IsMultiLevel)//多级账户
                {
                    quarazoDataId = customerModel.Id;
                }
                else
                {
                    returnData.Result = false;
                    returnData.Message = "该账号下无分销员信息";
                    return JsonConvert.SerializeObject(returnData);
                }
                StringBuilder whereSb = new StringBuilder();
                string orderBy = "[CreateTime] DESC";
                // Customers must be on the company's released distribution level, belong to the
                // company, and have an audited, released member record there.
                whereSb.Append($" 1=1 AND Exists(SELECT 1 FROM LevelData WHERE View_DistributionCustomerList.LevelId=Id AND ManufacturersId='{quarazoDataId}' AND Release=1 AND LevelCode='distribution') and QuarazoDataId ='{quarazoDataId}' " +
                               $" and Exists (SELECT 1 FROM DistributionMember where CustomerId=View_DistributionCustomerList.Id AND QuarazoDataId='{quarazoDataId}' and Release=1 AND AuditState=1)");
                whereSb.AppendFormat(" AND {0}", string.Format("[Release] = 1 AND[ParentId] = '{0}'", quarazoDataId));
                if (isDoStaff)
                {
                    string staffSqlWhere = customerDataBll.GetQuarazoStaffSearchStr(staffAccount, true);
                    whereSb.AppendFormat(" AND {0}", staffSqlWhere);
                }
                if (!string.IsNullOrEmpty(search))
                {
                    whereSb.AppendFormat(" AND ([LinkmanPhone] like '%{0}%' OR [LinkmanName] like '%{0}%' OR [CustomerName] like '%{0}%' OR [Account] like '%{0}%')", search.Trim().Replace("'", "''"));
                }
                // A date equal to DateTime.MinValue after conversion skips its filter. The begin
                // date is exclusive, and the end date is made inclusive by comparing with the next
                // day, e.g. end date D gives CreateTime < D + 1 day.
                if (Transform.TransDateTime(beginTime) != DateTime.MinValue)
                {
                    whereSb.AppendFormat(" AND [CreateTime]> '{0}'", Transform.TransDateTime(beginTime));
                }
                if (Transform.TransDateTime(endTime) != DateTime.MinValue)
                {
                    whereSb.AppendFormat(" AND [CreateTime]< '{0}'", Transform.TransDateTime(endTime).AddDays(1));
                }
                int rec_count = 0;
                IList<CustomerData> models = disBll.GetDistributionCustomerList(dbName, whereSb.ToString(), orderBy, pageSize, pageIndex, out rec_count);
                returnData.Result = true;
                returnData.ReturnObj = models;
                returnData.State = rec_count;
            }
            catch (Exception ex)
            {
                returnData.Result = false;
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(returnData);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public string GetDistributionCustomerDetail(string mid, string customerId)
        {
            ReturnData returnData = new ReturnData();
            try
            {
                AccountBll accountBll = new AccountBll();
                string dbName = accountBll.GetDbName(Transform.TransGuid(mid));
                CustomerDataBll customerDataBll = new CustomerDataBll(dbName);
                DistributionMemberBll disBll = new DistributionMemberBll(dbName);

                CustomerData customerModel = customerDataBll.GetModel(Transform.TransGuid(customerId));
                if (customerModel == null)
                {
                    returnData.Result = false;
                    returnData.Message = "未找到用户信息";
                    return JsonConvert.SerializeObject(returnData);
                }
                StringBuilder whereSb = new StringBuilder();
                string orderBy = "[CreateTime] DESC";
                // The same distribution conditions are applied with the customer's ParentId, and
                // the row is picked by the customer's own Id.
                whereSb.Append($" 1=1 AND Exists(SELECT 1 FROM LevelData WHERE View_DistributionCustomerList.LevelId=Id AND ManufacturersId='{customerModel.ParentId}' AND Release=1 AND LevelCode='distribution') " +
                               $" and Exists (SELECT 1 FROM DistributionMember where CustomerId=View_DistributionCustomerList.Id AND QuarazoDataId='{customerModel.ParentId}' and Release=1 AND AuditState=1)");
                whereSb.AppendFormat(" AND {0}", string.Format("[Release] = 1 AND [Id] = '{0}'", customerModel.Id));
                int rec_count = 0;
                // Page 1 of size 1: with no match Result keeps its initial value and no message is
                // set.
                IList<CustomerData> models1 = disBll.GetDistributionCustomerList(dbName, whereSb.ToString(), orderBy, 1, 1, out rec_count);
                if (models1 != null && models1.Count > 0)
                {
                    returnData.Result = true;
                    returnData.ReturnObj = models1[0];
                }
            }
            catch (Exception ex)
            {
                returnData.Result = false;
                ExceptionHandler.HandleException(ex);
            }
            return JsonConvert.SerializeObject(returnData);
        }
        #endregion

        /// <summary>
        /// 首页公司数据
        /// </summary>
        public class WxIndexData
        {
            /// <summary>
            /// 公司信息列表
            /// </summary>
            public object wxSmallInfoList { get; set; }
            /// <summary>
            /// 类型
            /// </summary>
            public string wxSmallType { get; set; }
        }

        /// <summary>
        /// 加入信息
        /// </summary>
        public class JoinInfo
        {
            /// <summary>
            /// 附件列表
            /// </summary>
            public List<AttachmentData> attachmentDataList { get; set; }
            /// <summary>
            /// 加入介绍
            /// </summary>
            public JoinIntroduce joinIntroduce { get; set; }
        }
    }
}
