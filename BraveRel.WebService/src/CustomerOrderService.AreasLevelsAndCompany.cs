/*
 * Implements service endpoints for attribution areas, customer levels, company profile lookups,
 * system-user profiles and payment (proceeds) confirmation or cancellation. Each endpoint returns
 * a JSON string, usually a serialized ReturnData whose Message is preset to a failure text and
 * whose Result is set from the business-layer call. Write operations first call
 * Account.isCheckPower with a numeric permission code and return early with the no-permission
 * message if it fails. The dbkey argument picks the database for every business-layer object. Some
 * lookups instead derive dbkey from a manufacturer id through AccountBll.GetDbName. Many methods
 * send exceptions to ExceptionHandler.HandleException and then return the preset failure result.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.BLL;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using AttributionAreaData = BraveRel.Model.AttributionAreaData;
using LevelData = BraveRel.Model.LevelData;
using CompanyData = BraveRel.Model.CompanyData;
using CustomerData = BraveRel.Model.CustomerData;
using StaffData = BraveRel.Model.StaffData;
using DistributionMember = BraveRel.Model.DistributionMember;
using ProceedsData = BraveRel.Model.ProceedsData;
using OrderData = BraveRel.Model.OrderData;

namespace BraveRel.WebService
{
    public partial class CustomerOrderService : ICustomerOrder
    {
        #region

        /// <summary>
        /// An empty areaId creates a new area and a non-empty one edits an existing area. Both
        /// paths end in the same Save call, and Result reports whether that save succeeded.
        /// </summary>
        string ICustomerOrder.SaveAttributionArea(string dbkey, string parentId, string areaId, string areaName, int levelNum, string manufacturersId, string sysUserId)
        {
            ReturnData result = new ReturnData();
            // The preset failure text is what the caller receives if the permission check fails or
            // if an exception is caught. Success is signalled only through Result.
            result.Message = string.IsNullOrEmpty(areaId) ? "新增区域失败" : "修改区域失败";
            try
            {
                // The new area's OrderIndex is 0 when the parent has no released child yet and 1
                // when it already has one.
                int orderIndex = 0;
                AttributionAreaData model = new AttributionAreaData();
                AttributionAreaData p = new AttributionAreaData();
                // An empty parentId is treated as the root parent "0". A non-numeric parentId
                // makes long.Parse throw, and the catch below returns the failure JSON.
                if (string.IsNullOrEmpty(parentId))
                {
                    parentId = "0";
                }
                model.Parent = long.Parse(parentId);
                // Finds the released sibling under the same parent with the highest OrderIndex, if
                // any exists.
                p = new AttributionAreaDataBll(dbkey).GetModelList(" parent='" + parentId + "' and Release=1 ").OrderByDescending(a => a.OrderIndex).FirstOrDefault();
                if (p != null)
                {
                    orderIndex++;
                    // A new area takes the sibling's LevelNum so areas under one parent share a
                    // level. The caller's levelNum is used only when there is no sibling or the
                    // sibling's LevelNum is 0.
                    levelNum = p.LevelNum == 0 ? levelNum : p.LevelNum;
                }
                #region 新增区域

                //验证操作权限
                if (string.IsNullOrEmpty(areaId))
                {
                    Account a = new Account();
                    // Creating an area needs permission 20401. The check runs after the sibling
                    // lookup but before anything is written.
                    if (!a.isCheckPower(dbkey, sysUserId, 20401))
                    {
                        result.Message = "没有该操作权限";
                        return JsonConvert.SerializeObject(result);
                    }
                    // Release is set to true so the new area shows up in the "Release=1" queries
                    // used elsewhere in this class.
                    model.Id = GetRandomId.CreateModelId();
                    model.Release = true;
                    model.LevelNum = levelNum;
                    model.OrderIndex = orderIndex;
                }
                #endregion 新增区域
                else
                {
                    #region 修改区域

                    //验证操作权限
                    Account a = new Account();
                    // Editing needs permission 20402.
                    if (!a.isCheckPower(dbkey, sysUserId, 20402))
                    {
                        result.Message = "没有该操作权限";
                        return JsonConvert.SerializeObject(result);
                    }
                    #endregion 修改区域
                    // The edit path replaces the model built above, so the Parent, LevelNum and
                    // OrderIndex computed earlier are not applied. Only Name and ManufacturersId
                    // are overwritten. If the lookup yields null, the assignments below throw and
                    // the catch returns the failure message.
                    model = new AttributionAreaDataBll(dbkey).GetModel(long.Parse(areaId));
                }
                model.Name = areaName;
                // Guid.Parse throws on a malformed manufacturersId. That exception is caught and
                // the failure JSON is returned.
                model.ManufacturersId = Guid.Parse(manufacturersId);
                result.Result = new AttributionAreaDataBll(dbkey).Save(model);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// Requires permission 20403. The ReturnData from CheckAndDelete replaces the local one
        /// entirely, so its Message and Result reach the caller unchanged. There is no try block
        /// here, so a non-numeric areaId makes long.Parse throw out of the method.
        /// </summary>
        string ICustomerOrder.DeleteAttributionArea(string dbkey, string areaId, string sysUserId)
        {
            ReturnData resultJson = new ReturnData();
            //验证操作权限
            Account a = new Account();
            if (!a.isCheckPower(dbkey, sysUserId, 20403))
            {
                resultJson.Message = "没有该操作权限";
                return JsonConvert.SerializeObject(resultJson);
            }

            resultJson = new BraveRel.BLL.AttributionAreaDataBll(dbkey).CheckAndDelete(long.Parse(areaId));

            return JsonConvert.SerializeObject(resultJson);
        }

        string ICustomerOrder.SaveLevel(string dbkey, string levelId, string manufacturersId, string levelName, decimal discountRatio, string sysUserId)
        {
            ReturnData result = new ReturnData();
            result.Message = string.IsNullOrEmpty(levelId) ? "新增级别失败" : "修改级别失败";
            LevelData info = new LevelData();
            LevelData levelModel = new LevelData();
            // Reads the released level with the highest OrderIndex for this manufacturer. It is
            // used only to number a new level, and it runs before the name and permission checks.
            levelModel = new LevelDataBll(dbkey).GetModelList(string.Format(" Release=1 and ManufacturersId='{0}'", Transform.TransGuid(manufacturersId))).OrderByDescending(a => a.OrderIndex).FirstOrDefault();
            // The name "分销客户" is reserved, and any save using it is rejected before permissions
            // are checked, whether it is a create or an edit.
            if (levelName == "分销客户")
            {
                result.Message = "级别名称【分销客户】已被微分销功能使用！";
                return JsonConvert.SerializeObject(result);
            }
            // A non-empty levelId means edit and needs permission 20302. An empty one means create
            // and needs 20301. The long.Parse below is outside the try block, so a bad id throws
            // to the caller.
            if (!string.IsNullOrEmpty(levelId))
            {
                //验证操作权限
                Account a = new Account();
                if (!a.isCheckPower(dbkey, sysUserId, 20302))
                {
                    result.Message = "没有该操作权限";
                    return JsonConvert.SerializeObject(result);
                }
                info = new LevelDataBll(dbkey).GetModel(long.Parse(levelId));

            }
            else
            {
                //验证操作权限
                Account a = new Account();
                if (!a.isCheckPower(dbkey, sysUserId, 20301))
                {
                    result.Message = "没有该操作权限";
                    return JsonConvert.SerializeObject(result);
                }

                info.Id = BraveRel.Comm.GetRandomId.CreateModelId();
                info.Release = true;
                // New levels are appended after the current highest. For example, if the top
                // OrderIndex is 4 the new level gets 5. If there are no released levels it gets 1.
                info.OrderIndex = levelModel != null ? (levelModel.OrderIndex + 1) : 1;
            }

            try
            {
                info.Name = levelName;
                // A discountRatio of zero or less keeps the ratio already on info. For a new level
                // that is the LevelData default, and for an edit it is the stored value.
                info.DiscountRatio = discountRatio <= 0 ? info.DiscountRatio : discountRatio;
                info.ManufacturersId = Guid.Parse(manufacturersId);

                #region 修改级别

                // Update versus insert is decided by whether info.Id already exists in the store,
                // not by levelId. A freshly generated Id is expected to be absent, so creates take
                // the insert branch.
                if (new LevelDataBll(dbkey).Exists(info.Id))
                {
                    result.Result = new LevelDataBll(dbkey).SaveWithMid(info, true, Guid.Empty, "");
                }
                #endregion 修改级别
                else
                {
                    #region 新增级别

                    result.Result = new LevelDataBll(dbkey).SaveWithMid(info, false, Guid.Empty, "");
                    // After a successful insert, the new level id is appended to the creating
                    // staff member's comma-separated LevelIds. For example, "12,15" becomes
                    // "12,15,<newId>". This happens only when a staff record is found and its
                    // LevelIds is non-empty.
                    if (result.Result)
                    {
                        StaffDataBll staffBll = new StaffDataBll(dbkey);
                        Model.StaffData pUser = staffBll.GetModel(Transform.TransGuid(sysUserId));
                        if (pUser != null && !string.IsNullOrEmpty(pUser.LevelIds))
                        {
                            pUser.LevelIds = pUser.LevelIds + "," + info.Id;
                            staffBll.Update(pUser);
                        }
                    }
                    #endregion 新增级别
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return JsonConvert.SerializeObject(result);
        }

        string ICustomerOrder.DeleteLevel(string dbkey, string LeveId, string sysUserId)
        {
            ReturnData resultJson = new ReturnData();
            //验证操作权限
            Account a = new Account();
            // Deleting a level needs permission 20303. The ReturnData from DeleteWithSeries is
            // returned as is, and there is no try block, so a non-numeric LeveId throws to the
            // caller.
            if (!a.isCheckPower(dbkey, sysUserId, 20303))
            {
                resultJson.Message = "没有该操作权限";
                return JsonConvert.SerializeObject(resultJson);
            }

            resultJson = new LevelDataBll(dbkey).DeleteWithSeries(long.Parse(LeveId));

            return JsonConvert.SerializeObject(resultJson);
        }
        #endregion

        #region 公司设置

        string ICustomerOrder.GetCommPanyInfo(string mid, string isSmall)
        {
            // An empty mid or the literal text "undefined" returns an empty string instead of
            // JSON. An empty string is also returned when the private lookup finds nothing or
            // fails.
            if (string.IsNullOrEmpty(mid) || mid == "undefined")
            {
                return string.Empty;
            }

            CompanyData model = GetCommPanyInfo(mid, isSmall);
            if (model != null)
            {
                return JsonConvert.SerializeObject(model);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the company profile with small-mode logo handling. When a distribution member id
        /// is given, the member's own shop settings are laid over it.
        /// </summary>
        string ICustomerOrder.GetSmallCompanyInfo(string mid, string disMemberId)
        {
            if (string.IsNullOrEmpty(mid) || mid == "undefined")
            {
                return string.Empty;
            }
            string dbkey = new AccountBll().GetDbName(Transform.TransGuid(mid));

            // Passing "Small" makes the private lookup fall back to bll.GetAppLogoImgUrl when the
            // company has no logo of its own.
            CompanyData model = GetCommPanyInfo(mid, "Small");
            if (model != null)
            {
                // The override applies only when disMemberId converts to a non-zero number and the
                // member has IsOpenSelfShopSetting enabled.
                if (!string.IsNullOrEmpty(disMemberId) && Transform.TransInt64(disMemberId) != 0)
                {
                    DistributionMember distributionModel = new DistributionMemberBll(dbkey).GetModel(Transform.TransInt64(disMemberId));
                    if (distributionModel != null && distributionModel.IsOpenSelfShopSetting)
                    {
                        if (!string.IsNullOrEmpty(distributionModel.SelfShopName))
                        {
                            // The shop name and logo replace the company's only when they are
                            // non-empty. The linkman below is always replaced, even with an empty
                            // value.
                            model.Name = distributionModel.SelfShopName;
                        }
                        if (!string.IsNullOrEmpty(distributionModel.SelfShopLogo))
                        {
                            // Builds a relative logo path of the form
                            // ManufacturersId/QuarazoDataId/DisMemberShopLogo/disMemberId/fileName.
                            string logoPath = string.Format("{0}/{1}/{2}/{3}/{4}", distributionModel.ManufacturersId, distributionModel.QuarazoDataId, "DisMemberShopLogo", disMemberId, distributionModel.SelfShopLogo);
                            model.AppLogoImg = logoPath;
                        }
                        model.Linkman = distributionModel.SelfShopLinkmanName;
                        // The phone falls back to the member's PhoneNumber only when
                        // SelfShopLinkmanPhone is null. An empty string is kept as it is.
                        model.Linkphone = distributionModel.SelfShopLinkmanPhone ?? distributionModel.PhoneNumber;
                    }
                }
                return JsonConvert.SerializeObject(model);
            }
            return string.Empty;
        }

        /// <summary>
        /// Loads the released company for mid, resolves region names and linkmen, and turns stored
        /// file names into relative logo and QR-code paths. It returns null when no company is
        /// found or when any step throws, for example when the account lookup yields null.
        /// </summary>
        private CompanyData GetCommPanyInfo(string mid, string isSmall)
        {
            try
            {
                LoginData loginData = new AccountBll().GetAccountInfo(Transform.TransGuid(mid));
                // The database key comes from the account's ManufacturersId, but the company
                // itself is queried by mid.
                string dbkey = new AccountBll().GetDbName(loginData.ManufacturersId);
                CompanyDataBll bll = new CompanyDataBll(dbkey);
                CompanyData companyData = bll.GetModel(string.Format(" release=1 and ManufacturersId='{0}'", Transform.TransGuid(mid)));
                if (companyData != null)
                {
                    // Region codes of 0 mean unset and give an empty name. Any other code is
                    // looked up in the region data by its level.
                    companyData.ProvinceValue = companyData.Province == 0 ? string.Empty : GetXmlRegion.GetRegionName("province", companyData.Province.ToString());
                    companyData.CityValue = companyData.City == 0 ? string.Empty : GetXmlRegion.GetRegionName("city", companyData.City.ToString());
                    companyData.AreaValue = companyData.Area == 0 ? string.Empty : GetXmlRegion.GetRegionName("area", companyData.Area.ToString());
                    companyData.LinkManData = new LinkmanDataBll(dbkey).GetModelList(string.Format(" companyInfoId='{0}'", companyData.Id));
                    // proModel is the customer record whose id equals the company's
                    // ManufacturersId. Its presence decides whether QR codes are resolved through
                    // the parent chain further down.
                    var proModel = new CustomerDataBll(dbkey).GetModel(companyData.ManufacturersId);
                    if (string.IsNullOrWhiteSpace(isSmall))
                    {
                        // In normal mode the logo becomes "managerId/mid/CompanyLogo/IdStr/file",
                        // or stays empty when no file is stored.
                        companyData.AppLogoImg = string.IsNullOrEmpty(companyData.AppLogoImg) ? string.Empty : string.Format("{0}/{1}/CompanyLogo/{2}/{3}", loginData.ManufacturersId, mid, companyData.IdStr, companyData.AppLogoImg);
                    }
                    if (!string.IsNullOrWhiteSpace(isSmall))
                    {
                        string appLogoUrl = companyData.AppLogoImg;
                        if (!string.IsNullOrWhiteSpace(appLogoUrl))
                        {
                            appLogoUrl = string.Format("{0}/{1}/CompanyLogo/{2}/{3}", loginData.ManufacturersId, mid, companyData.IdStr, companyData.AppLogoImg);
                        }
                        // In small mode a company without its own logo gets the URL from
                        // GetAppLogoImgUrl instead of an empty value.
                        if (string.IsNullOrEmpty(companyData.AppLogoImg))
                        {
                            appLogoUrl = bll.GetAppLogoImgUrl(loginData.ManufacturersId, companyData.ManufacturersId);
                        }
                        companyData.AppLogoImg = appLogoUrl;
                    }
                    // With no matching customer record, both QR codes are built under this
                    // account's own folder, using loginData.ManufacturersId and mid, or left empty
                    // when no file is stored.
                    if (proModel == null)
                    {
                        companyData.APPQRCode = string.IsNullOrEmpty(companyData.APPQRCode) ? string.Empty : string.Format("{0}/{1}/CompanyAppQECode/{2}/{3}", loginData.ManufacturersId, mid, companyData.Id, companyData.APPQRCode);
                        companyData.WXQRCode = string.IsNullOrEmpty(companyData.WXQRCode) ? string.Empty : string.Format("{0}/{1}/CompanyWeixinQECode/{2}/{3}", loginData.ManufacturersId, mid, companyData.Id, companyData.WXQRCode);
                        return companyData;
                    }

                    var parentCompany = bll.GetModel(string.Format(" release=1 and ManufacturersId='{0}'", proModel.ManufacturersId));
                    // appQC is the parent company's app QR-code path. It is the fallback when the
                    // parent-chain walk finds no code.
                    string appQC = parentCompany == null || string.IsNullOrEmpty(parentCompany.APPQRCode) ? string.Empty : string.Format("{0}/{1}/CompanyAppQECode/{2}/{3}", parentCompany.ManufacturersId, parentCompany.ManufacturersId, parentCompany.Id, parentCompany.APPQRCode);
                    var comCode = companyData == null ? string.Empty : GetComPanyAppCode(dbkey, proModel, companyData);
                    // A code found by walking up the customer chain takes priority over the direct
                    // parent's code.
                    companyData.APPQRCode = string.IsNullOrEmpty(comCode) ? appQC : comCode;
                    companyData.WXQRCode = string.IsNullOrEmpty(companyData.WXQRCode) ? string.Empty : string.Format("{0}/{1}/CompanyWeixinQECode/{2}/{3}", proModel.ManufacturersId, proModel.Id, companyData.Id, companyData.WXQRCode);
                    return companyData;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return null;
        }

        /// <summary>
        /// Walks up the customer hierarchy until it reaches a company that has an app QR code. It
        /// builds that code's path from the customer record at that level. When a step finds no
        /// customer it returns empty, and a missing company makes the lookup throw, which is caught
        /// and also returns empty.
        /// </summary>
        private string GetComPanyAppCode(string dbkey, CustomerData cusotmerItem, CompanyData comPanyItem)
        {

            try
            {
                BraveRel.BLL.CompanyData cBll = new BraveRel.BLL.CompanyData(dbkey);
                if (string.IsNullOrEmpty(comPanyItem.APPQRCode))
                {
                    // Moves one level up: it loads the company of the customer's ParentId, then
                    // the customer record for that company, and repeats with that pair.
                    var comModel = cBll.GetModel(string.Format(" release=1 and ManufacturersId='{0}'", cusotmerItem.ParentId));
                    cusotmerItem = new CustomerDataBll(dbkey).GetModel(comModel.ManufacturersId);
                    if (cusotmerItem == null)
                    {
                        return string.Empty;
                    }
                    return GetComPanyAppCode(dbkey, cusotmerItem, comModel);
                }

                return string.Format("{0}/{1}/CompanyAppQECode/{2}/{3}", cusotmerItem.ManufacturersId, cusotmerItem.Id, comPanyItem.Id, comPanyItem.APPQRCode);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return string.Empty;

        }
        #endregion

        #region 订货入口和账户设置
        /// <summary>
        /// 获取加盟企业的信息
        /// </summary>
        string ICustomerOrder.GetJoinCompanyInfo(string mid, string affidataId, string customerId, string linkman, string phone)
        {
            // mid selects the database, and Guid.Parse throws to the caller if mid is malformed.
            // The company returned is the one belonging to affidataId.
            string dbkey = new AccountBll().GetDbName(Guid.Parse(mid));
            BraveRel.Model.CompanyData companyData = new CompanyDataBll(dbkey).GetModel(string.Format(" release=1 and ManufacturersId='{0}'", Transform.TransGuid(affidataId)));
            // With no database key the company is returned without any region or linkman changes.
            if (string.IsNullOrEmpty(dbkey))
            {
                return JsonConvert.SerializeObject(companyData);
            }
            if (companyData != null)
            {
                companyData.ProvinceValue = companyData.Province == 0 ? string.Empty : GetXmlRegion.GetRegionName("province", companyData.Province.ToString());
                companyData.CityValue = companyData.City == 0 ? string.Empty : GetXmlRegion.GetRegionName("city", companyData.City.ToString());
                companyData.AreaValue = companyData.Area == 0 ? string.Empty : GetXmlRegion.GetRegionName("area", companyData.Area.ToString());
            }
            Guid pMid = Transform.TransGuid(affidataId);
            Guid cCustomerId = Transform.TransGuid(customerId);
            LoginData proModel = new AccountBll().GetAccountInfo(pMid);
            // If the affidataId account or the company is missing, the company is returned without
            // a linkman override. A null company serializes as JSON null.
            if (proModel == null || proModel.Id == Guid.Empty || companyData == null)
            {
                return JsonConvert.SerializeObject(companyData);
            }

            ///查询系统设置中心企业的联系人信息，如果配置，那么默认采用中心企业的联系人信息
            SystemSettingBll sysSettingBll = new SystemSettingBll(dbkey);
            // Sets the precedence for the contact shown. First comes the unified contact setting,
            // then an explicit linkman and phone, then the customer's assigned staff member. After
            // that comes the affidataId customer's linkman when mid differs from affidataId,
            // otherwise mid's own company contact.
            string isCheck = sysSettingBll.GetModelByCode(SystemSettingKey.AllowUnifiedLinkInfo.ToString(), pMid);
            // The setting must equal "True" exactly, case included. When it does, the method
            // returns here even if no unified contact setting exists, and the later fallbacks are
            // skipped.
            if ("True".Equals(isCheck))
            {
                BraveRel.Model.SystemSetting pLinkInfoSet = sysSettingBll.GetSettingByCode(SystemSettingKey.UnifiedLinkInfo.ToString(), pMid);
                if (pLinkInfoSet != null)
                {
                    companyData.Linkman = pLinkInfoSet.Value;
                    companyData.Linkphone = pLinkInfoSet.Value2;
                }
                return JsonConvert.SerializeObject(companyData);
            }
            // Explicit contact data is used only when both linkman and phone are non-empty.
            if (!string.IsNullOrEmpty(linkman) && !string.IsNullOrEmpty(phone))
            {
                companyData.Linkman = linkman;
                companyData.Linkphone = phone;
                return JsonConvert.SerializeObject(companyData);
            }
            //查询分销员联系人信息
            CustomerDataBll bll = new CustomerDataBll(dbkey);

            BraveRel.Model.CustomerData customerModel = bll.GetModel(cCustomerId);
            if (customerModel != null && customerModel.Id != Guid.Empty)
            {
                Guid staffId = customerModel.StaffId;
                // The staff member's name and phone are used only when the customer has a
                // non-empty StaffId and that staff record exists.
                if (staffId != Guid.Empty)
                {
                    BraveRel.Model.StaffData staffModel = new StaffDataBll(dbkey).GetModel(staffId);
                    if (staffModel != null && staffModel.Id != Guid.Empty)
                    {
                        companyData.Linkman = staffModel.Name;
                        companyData.Linkphone = staffModel.Phone;
                        return JsonConvert.SerializeObject(companyData);
                    }
                }
            }
            if (affidataId != null && mid != null && mid != affidataId)
            {
                customerModel = bll.GetModel(pMid);
                if (customerModel != null)
                {
                    companyData.Linkman = customerModel.LinkmanName;
                    companyData.Linkphone = customerModel.LinkmanPhone;
                    return JsonConvert.SerializeObject(companyData);
                }
            }
            else
            {
                // count holds a company record, not a number. Its Id must be positive for its
                // contact to be used.
                var count = new CompanyDataBll(dbkey).GetModel(" ManufacturersId='" + mid + "'");
                if (count != null && count.Id > 0)
                {
                    companyData.Linkman = count.Linkman;
                    companyData.Linkphone = count.Linkphone;
                    return JsonConvert.SerializeObject(companyData);
                }
            }

            //加盟商配置默认查询加盟商公司信息

            return JsonConvert.SerializeObject(companyData);
        }

        /// <summary>
        /// Copies the same name, position, phone, QQ and email onto a different record depending on
        /// systemUserType. Type 1 edits the manufacturer account, 3 a staff member, and 2 or 4 a
        /// customer. Any other type falls through and returns the failure message with Result
        /// false.
        /// </summary>
        string ICustomerOrder.UpdateSystemUserInfo(string dbkey, string systemUserId, int systemUserType, string name, string position, string phone, string qq, string email)
        {
            ReturnData result = new ReturnData();
            result.Message = "修改信息失败";

            //验证操作权限
            Account a = new Account();
            // Permission 70202 is checked against systemUserId, the same user whose profile is
            // being changed.
            if (!a.isCheckPower(dbkey, systemUserId, 70202))
            {
                result.Message = "没有该操作权限";
                return JsonConvert.SerializeObject(result);
            }

            switch (systemUserType)
            {
                case 1:
                    // Type 1 uses AccountBll with no dbkey, unlike the other branches.
                    AccountBll accountBll = new AccountBll();
                    Manufacturers model = accountBll.GetManufacturers(Guid.Parse(systemUserId));
                    if (model == null)
                    {
                        return JsonConvert.SerializeObject(result);
                    }
                    model.Name = name;
                    model.Position = position;
                    model.Phone = phone;
                    model.Email = email;
                    model.QQ = qq;
                    result.Result = accountBll.UpdateManufacturersData(model);
                    break;
                case 3:
                    var staffBll = new StaffDataBll(dbkey);

                    StaffData staffModel = staffBll.GetModel(Guid.Parse(systemUserId));

                    if (staffModel == null)
                    {
                        return JsonConvert.SerializeObject(result);
                    }
                    staffModel.Name = name;
                    staffModel.Position = position;
                    staffModel.Phone = phone;
                    staffModel.Email = email;
                    staffModel.QQ = qq;
                    result.Result = staffBll.StaffUpdate(staffModel);
                    break;
                case 2:
                case 4:
                    var customerBll = new CustomerDataBll(dbkey);

                    CustomerData customerModel = customerBll.GetModel(Guid.Parse(systemUserId));
                    // customerModel1 is read in a separate lookup and left unedited here. It is
                    // passed alongside the edited record to TGRCustomerUpdate further down.
                    CustomerData customerModel1 = customerBll.GetModel(Guid.Parse(systemUserId));
                    if (customerModel == null)
                    {
                        return JsonConvert.SerializeObject(result);
                    }
                    customerModel.LinkmanName = name;
                    customerModel.Position = position;
                    customerModel.LinkmanPhone = phone;
                    customerModel.Email = email;
                    customerModel.Qq = qq;
                    result.Result = new CustomerDataBll(dbkey).UpdateCustomer(customerModel, "");
                    // The linked account is synchronized only after the main customer update
                    // succeeds. Errors here are logged without changing the Result already set to
                    // true.
                    if (result.Result)
                    {
                        try
                        {
                            BraveRel.BLL.CustomerDataBll tgrBll = new BraveRel.BLL.CustomerDataBll(dbkey);
                            #region 

                            string tgrWhere = "";
                            // A multi-level customer is paired with its SalesMan child account
                            // whose name ends in "-share". A "-share" SalesMan account is paired
                            // with its multi-level parent. For example, "abc-share" of SalesMan
                            // type looks up the record with Id equal to its ParentId.
                            if (customerModel.IsMultiLevel)//超级管理员时 找分销员账号
                            {
                                tgrWhere = string.Format("ParentId='{0}' AND AccountType={1} and Account like '%-share'", customerModel.Id, (int)AccountType.SalesMan);
                            }
                            else if (customerModel.Account.ToLower().EndsWith("-share") && customerModel.AccountType == (int)AccountType.SalesMan)//当为分销员账号时 找超级管理员账号
                            {
                                tgrWhere = string.Format("Id='{0}' AND IsMultilevel=1", customerModel.ParentId);
                            }
                            // When the customer matches neither case, tgrWhere stays empty. If no
                            // paired record is returned, setting its fields throws and the catch
                            // logs the error.
                            var tgrmodel = tgrBll.GetModel(tgrWhere);
                            var cusetomerItem = tgrBll.GetModel(tgrWhere);
                            cusetomerItem.LinkmanName = name;
                            cusetomerItem.Position = position;
                            cusetomerItem.LinkmanPhone = phone;
                            cusetomerItem.Email = email;
                            cusetomerItem.Qq = qq;

                            // The paired account is synchronized first, then this customer, each
                            // call getting a before and after record.
                            tgrBll.TGRCustomerUpdate(tgrmodel, cusetomerItem);
                            tgrBll.TGRCustomerUpdate(customerModel1, customerModel);

                            #endregion
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.HandleException(ex);
                        }
                    }
                    break;
            }

            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// Uses the same type mapping as UpdateSystemUserInfo: 1 is a manufacturer, 3 is staff, and
        /// 2 or 4 is a customer. It returns the record as JSON with the company name appended after
        /// a comma, for example "Name,CompanyName". An empty string is returned when nothing is
        /// found or the type is unknown.
        /// </summary>
        string ICustomerOrder.GetSystemUserInfo(string dbkey, string systemUserId, int systemUserType)
        {
            switch (systemUserType)
            {
                case 1:
                    Manufacturers manModel = new AccountBll().GetManufacturers(Guid.Parse(systemUserId));
                    if (manModel != null)
                    {
                        var comModel = new CompanyDataBll(dbkey).GetModel(string.Format(" ManufacturersId='{0}'", manModel.Id));
                        if (comModel != null)
                        {
                            manModel.Name = manModel.Name + "," + comModel.Name;
                        }
                        return JsonConvert.SerializeObject(manModel);
                    }
                    break;
                case 3:
                    StaffData staffModel = new StaffDataBll(dbkey).GetModel(Guid.Parse(systemUserId));
                    if (staffModel != null)
                    {
                        // A staff member's company is found through the staff member's ParentId,
                        // not the staff member's own id.
                        var comModel = new CompanyDataBll(dbkey).GetModel(string.Format(" ManufacturersId='{0}'", staffModel.ParentId));
                        if (comModel != null)
                        {
                            staffModel.Name = staffModel.Name + "," + comModel.Name;
                        }
                        return JsonConvert.SerializeObject(staffModel);
                    }
                    break;
                case 2:
                case 4:
                    CustomerData model = new CustomerDataBll(dbkey).GetModel(Guid.Parse(systemUserId));
                    if (model != null)
                    {
                        var comModel = new CompanyDataBll(dbkey).GetModel(string.Format(" ManufacturersId='{0}'", model.Id));
                        if (comModel != null)
                        {
                            // For customers, CustomerName is replaced by LinkmanName plus the
                            // company name, and the customer's own name field is left alone.
                            model.CustomerName = model.LinkmanName + "," + comModel.Name;
                        }
                        model.IsNoAllowUpdatePwd = GetAllowCustomerPassWord(dbkey, model);
                        return JsonConvert.SerializeObject(model);
                    }
                    break;
            }
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Confirms a payment record. It needs permission 40102, recomputes the customer's deposit
        /// balance, marks the record Paid through CheckProceeds, and may add rebate points and
        /// refresh the order state. Logging and notifications run afterwards in their own try
        /// block, so a failure there does not undo a successful confirmation.
        /// </summary>
        string ICustomerOrder.Confirm(string dbkey, string proceedsId, string sysUserId, int userType)
        {
            ReturnData resultJson = new ReturnData();
            resultJson.Message = "确认收款失败";
            //验证操作权限
            Account a = new Account();
            if (!a.isCheckPower(dbkey, sysUserId, 40102))
            {
                resultJson.Message = "没有该操作权限";
                return JsonConvert.SerializeObject(resultJson);
            }
            ProceedsDataBll bll = new ProceedsDataBll(dbkey);

            // long.Parse and this lookup are outside any try block, so a non-numeric proceedsId
            // throws to the caller.
            ProceedsData model = bll.GetModel(long.Parse(proceedsId));
            LoginData loginData = null;
            if (model == null)
            {
                return JsonConvert.SerializeObject(resultJson);
            }
            decimal deposit = new decimal();
            OrderData orderModel = new OrderDataBll(dbkey).GetModel(model.OrderId);
            CustomerData customerModel = new CustomerDataBll(dbkey).GetModel(model.CustomerId);
            // Deposit payments change the stored balance. ProceedsType 1 deducts and is refused
            // when the amount exceeds the balance: for example, a balance of 500 and Money of 200
            // gives 300, while Money of 600 is rejected. ProceedsType 2 adds to the balance. Other
            // payment types keep the current balance.
            if (model.PaymentType == (int)PaymentType.Deposit)//预存款
            {
                if (model.ProceedsType == 1)//付款（减少预存款）
                {
                    if (model.Money > customerModel.Deposit)
                    {
                        resultJson.Message = "预存款余额不足";
                        return JsonConvert.SerializeObject(resultJson);
                    }
                    deposit = customerModel.Deposit - model.Money;
                }
                if (model.ProceedsType == 2)//收款（增加预存款）
                {
                    deposit = customerModel.Deposit + model.Money;
                }
            }
            else
            {
                deposit = customerModel.Deposit;
            }

            model.State = (int)Model.Enum.ProceedState.Paid;
            model.CheckTime = DateTime.Now;
            model.CheckerId = Transform.TransGuid(sysUserId);
            // The checker name comes from the account of sysUserId. It is empty when no id is
            // given or no account is found.
            loginData = !string.IsNullOrWhiteSpace(sysUserId) ? new AccountBll().GetAccountInfo(Guid.Parse(sysUserId)) : null;
            model.CheckerName = loginData != null ? loginData.Account : string.Empty;

            // The record and the newly computed balance are passed together, so the status change
            // and the balance update go through one call.
            if (bll.CheckProceeds(model, model.CustomerId, deposit, Model.Enum.PaymentType.Deposit))
            {
                //判断是否开启积分返利
                if (model.PaymentType == (int)PaymentType.Deposit && model.ProceedsInfo == 1)
                {
                    new MemberPointCustomerLogBll(dbkey).AddPointDeposit(customerModel.ManufacturersId, model.ManufacturersId, model.CustomerId, model);
                }

                resultJson.Result = true;
                // Records linked to an order trigger a recomputation of that order's state.
                // OrderId 0 means the record stands alone.
                if (model.OrderId != 0)
                {
                    CheckOrderState(dbkey, model.OrderId);
                }
            }

            try
            {
                if (resultJson.Result && orderModel != null)
                {

                    #region 增加订单操作日志
                    string remark = string.Format("APP操作收款确认，流水号：{0},金额{1}"
                        , model.PaymentNo
                        , Math.Round(model.Money, 2)
                        );
                    // Reads the raw request URL from HttpContext.Current, so this needs a live web
                    // request. Outside one, the exception is caught by the surrounding try block.
                    string url = System.Web.HttpContext.Current.Request.RawUrl.ToString();
                    new BillOperationLogBll(dbkey).AddBillOperationLog(orderModel.ManufacturersId, orderModel.CustomerId, orderModel.Id, BraveRel.Model.Enum.BillType.Order, BraveRel.Model.Enum.BillOpType.Payment, "CustomerOrderService", model.CheckerName, url, remark);

                    #endregion


                    // The SMS, in-app notice and template messages to the customer and to staff
                    // are sent only when a confirming user id is present. Each uses the payment
                    // number as its label value.
                    if (!string.IsNullOrEmpty(sysUserId))
                    {
                        SMSBll smsbll = new SMSBll(dbkey);
                        BillNoticeBll billNoticeBll = new BillNoticeBll(dbkey);
                        WXTemplateBll templateBll = new WXTemplateBll(dbkey);
                        Dictionary<string, string> labelDic = new Dictionary<string, string>();
                        labelDic.Add("PaymentNo", model.PaymentNo);
                        smsbll.OrderSendSMS(customerModel.ManufacturersId, customerModel.ParentId, SMSType.SMSToCustomerAfterProceedsCheck.ToString(), orderModel, labelDic);
                        billNoticeBll.OrderAddNotice(customerModel.ManufacturersId, customerModel.ParentId, Transform.TransGuid(sysUserId), SMSType.SMSToCustomerAfterProceedsCheck.ToString(), orderModel, labelDic);
                        templateBll.OrderSendTemplateMsg_Cu(customerModel.ManufacturersId, customerModel.ParentId, orderModel, WXTemplateMsgType.Bill_303_Proceeds, model);
                        templateBll.OrderSendTemplateMsg_Staff(customerModel.ManufacturersId, customerModel.ParentId, orderModel, WXTemplateMsgType.Bill_214_ProceedsCheck, model);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return JsonConvert.SerializeObject(resultJson);

        }

        /// <summary>
        /// Cancels a payment record after permission 40103 is checked. It sets the state to Cancel
        /// with an optional remark and refreshes the linked order's state. An order log entry is
        /// added only when the cancel succeeded and the order exists.
        /// </summary>
        string ICustomerOrder.CancelLog(string dbkey, string proceedsId, string sysUserId, int userType, string remark)
        {
            ReturnData resultJson = new ReturnData();
            resultJson.Message = "取消失败";
            ProceedsDataBll bll = new ProceedsDataBll(dbkey);

            //验证操作权限
            Account a = new Account();
            if (!a.isCheckPower(dbkey, sysUserId, 40103))
            {
                resultJson.Message = "没有该操作权限";
                return JsonConvert.SerializeObject(resultJson);
            }

            try
            {
                // A missing record or a non-numeric id makes the code below throw. The catch then
                // returns the preset failure result.
                ProceedsData model = bll.GetModel(long.Parse(proceedsId));
                model.CancelRemark = string.IsNullOrEmpty(remark) ? string.Empty : remark;

                if (model.OrderId != 0)
                {
                    // Single quotes in the remark are doubled so it fits in the SQL string
                    // literal, for example "it's" becomes "it''s". Because of &&, CheckOrderState
                    // runs only after a successful update, and both must succeed for Result to be
                    // true.
                    resultJson.Result = bll.Update(string.Format("[State]={0},CancelRemark='{1}'", (int)ProceedState.Cancel, model.CancelRemark.Replace("'", "''")), string.Format("[Id]={0}", proceedsId)) && CheckOrderState(dbkey, model.OrderId);
                }
                else
                {
                    resultJson.Result = bll.Update(string.Format("[State]={0},CancelRemark='{1}'", (int)ProceedState.Cancel, model.CancelRemark.Replace("'", "''")), string.Format("[Id]={0}", proceedsId));
                }

                if (resultJson.Result)
                {
                    OrderData orderModel = new OrderDataBll(dbkey).GetModel(model.OrderId);
                    if (orderModel != null)
                    {
                        string remark2 = string.Format("APP操作取消收款，流水号：{0}，金额{1}"
                        , model.PaymentNo
                        , Math.Round(model.Money, 2)
                        );
                        string url = System.Web.HttpContext.Current.Request.RawUrl.ToString();
                        // The operator name recorded in the log comes from
                        // SystemService.GetAccount using sysUserId and userType. Guid.Parse fails
                        // on a malformed id, which the catch handles.
                        new BillOperationLogBll(dbkey).AddBillOperationLog(orderModel.ManufacturersId, orderModel.CustomerId, orderModel.Id, BraveRel.Model.Enum.BillType.Order, BraveRel.Model.Enum.BillOpType.Payment, "CustomerOrderService", new SystemService().GetAccount(dbkey, Guid.Parse(sysUserId), userType), url, remark2);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }

            return JsonConvert.SerializeObject(resultJson);
        }
    }

}
