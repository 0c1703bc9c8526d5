/*
 * Serves the customer part of the ICustomerOrder web service. It reads a customer enriched with
 * region, area, level, staff, default-address, multilevel and customer-service values, and updates
 * selected contact, bank or remark fields. It also creates or edits a customer after permission
 * and uniqueness checks, and sets or saves receive addresses. Each call builds its business-layer
 * objects fresh from dbkey, so calls share no state beyond the database. After a successful write,
 * change-tracking calls and a distribution-member phone sync follow, and failures in those
 * follow-up steps are logged rather than returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using BraveRel.BLL;
using Newtonsoft.Json;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Data;

namespace BraveRel.WebService
{
    public partial class CustomerOrderService : ICustomerOrder
    {
        /// <summary>
        /// 获取会员修改密码权限
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="pmid"></param>
        /// <param name="quarazoDataId"></param>
        /// <param name="cid"></param>
        /// <returns>true 允许修改</returns>
        public bool GetAllowCustomerPassWord(string dbkey, Guid pmid, Guid quarazoDataId, Guid cid)
        {
            // Fails open: if the settings lookup throws, the exception is logged and control falls
            // through to return true, so the caller sees the change as allowed.
            try
            {
                // IsNoAllowCustomerPassWord answers the negative question (true means forbidden),
                // so its result is inverted into this method's true-means-allowed return.
                if (new SystemSettingBll(dbkey).IsNoAllowCustomerPassWord(pmid, quarazoDataId, cid))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
            }

            return true;
        }
        /// <summary>
        /// 获取会员修改密码权限
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="cuItem"></param>
        /// <returns>true 允许修改</returns>
        public bool GetAllowCustomerPassWord(string dbkey,BraveRel.Model.CustomerData cuItem)
        {
            try
            {
                // A null customer skips every check and ends in the final return true.
                if (cuItem != null)
                {
                    // The manufacturer id always comes from the passed customer, even when parent
                    // and id are replaced below.
                    Guid pmid = cuItem.ManufacturersId;
                    Guid quarazoDataId = cuItem.ParentId;
                    Guid cid = cuItem.Id;
                    // AccountType 6 or a non-empty StaffAccount marks a sub-account, which is
                    // judged by its parent customer. Example: sub-account S with ParentId P and
                    // ManufacturersId M loads P, so the check runs with (M, P.ParentId, P.Id)
                    // instead of (M, P, S.Id).
                    if (cuItem.AccountType == 6 || cuItem.StaffAccount != Guid.Empty)
                    {
                        BraveRel.Model.CustomerData C = new BraveRel.BLL.CustomerData(dbkey).GetModel(cuItem.ParentId);
                        // If the parent record is not found, the sub-account's own ParentId and Id
                        // are used unchanged.
                        if (C != null)
                        {
                            quarazoDataId = C.ParentId;
                            cid = C.Id;
                        }
                    }
                    if (new SystemSettingBll(dbkey).IsNoAllowCustomerPassWord(pmid, quarazoDataId, cid))
                    {
                        return false;
                    }
                }
                
            }
            catch (Exception ex)
            {
                // As in the other overload, an exception here is logged and the method still
                // returns true.
                BraveRel.Comm.ExceptionHandler.HandleException(ex);
            }

            return true;
        }

        string ICustomerOrder.GetCustomer(string dbkey, string customerId)
        {
            // Returns an empty string instead of JSON for an empty dbkey, an empty id or the
            // literal text "undefined", before any Guid parsing can throw.
            if (string.IsNullOrEmpty(dbkey) || string.IsNullOrEmpty(customerId) || customerId == "undefined")
            {
                return string.Empty;
            }

            // isBase false asks for the full enrichment, including level, staff names and the
            // default receive address.
            BraveRel.Model.CustomerData item = GetCustomerData(dbkey, customerId, false);
            if (item != null)
            {
                try
                {
                    // Opening a customer marks a still-unread assignment record as read. A failure
                    // here is only logged, and the JSON is returned anyway.
                    CustomerAssignmentRecordBll recordBll = new CustomerAssignmentRecordBll(dbkey);
                    if (recordBll.IsNotReadAssignmentCustomer(item.Id))
                    {
                        recordBll.UpdateRead(item.Id);
                    }
                    
                }
                catch (Exception ex)
                {
                    BraveRel.Comm.ExceptionHandler.HandleException(ex);
                }

                // Serialized indented, with date handling taken from the settings GetFormatDate
                // supplies.
                return JsonConvert.SerializeObject(item, Formatting.Indented, GetFormatDate());
            }
            return string.Empty;
        }

        /// <summary>
        /// customerId must be a Guid string, because Guid.Parse throws on anything else. Every read
        /// also calls AddByCustomer before the region names are filled, so this read has a write
        /// side effect on receive addresses.
        /// </summary>
        public BraveRel.Model.CustomerData GetCustomerData(string dbkey, string customerId, bool isBase)
        {
            BraveRel.Model.CustomerData item = new BraveRel.BLL.CustomerData(dbkey).GetModel(Guid.Parse(customerId));
            new ReceiveAddressDataBll(dbkey).AddByCustomer(Guid.Parse(customerId));
            // A region code of 0 means unset and yields an empty name. Any other code is looked up
            // by its kind: province, city or area.
            item.ProvinceValue = item.Province == 0 ? string.Empty : GetXmlRegion.GetRegionName("province", item.Province.ToString());
            item.CityValue = item.City == 0 ? string.Empty : GetXmlRegion.GetRegionName("city", item.City.ToString());
            item.AreaValue = item.Area == 0 ? string.Empty : GetXmlRegion.GetRegionName("area", item.Area.ToString());

            // The attribution area name falls back to an empty string when no area record matches
            // the customer's AttributionAreaId.
            BraveRel.Model.AttributionAreaData attridataModel = new BraveRel.BLL.AttributionAreaData(dbkey).GetModel(item.AttributionAreaId);
            if (attridataModel != null)
            {
                item.GAttributionAreaValue = attridataModel.Name;
            }
            else
            {
                item.GAttributionAreaValue = "";
            }
            // Base reads skip the level, staff and address lookups. They still compute the
            // multilevel, password and customer-service flags below.
            if (!isBase)
            {
                BraveRel.Model.LevelData levelData = new BraveRel.BLL.LevelData(dbkey).GetModel(item.LevelId);
                item.CustomerLevel = levelData != null ? levelData.Name : string.Empty;
                BraveRel.Model.StaffData staffData = new BraveRel.BLL.StaffData(dbkey).GetModel(item.StaffId);
                item.StaffName = staffData != null ? staffData.Name : string.Empty;
                staffData = new BraveRel.BLL.StaffData(dbkey).GetModel(item.StaffCommissionerId);
                item.StaffCommissionerName = staffData != null ? staffData.Name : string.Empty;
                // Only released addresses of this customer are considered.
                List<BraveRel.Model.ReceiveAddressData> allAddressList = new BraveRel.BLL.ReceiveAddressData(dbkey).GetModelList(string.Format(" release=1 and customerId='{0}'", Guid.Parse(customerId)));
                // Prefers the default address and otherwise takes the first non-default one.
                // Example: [A non-default, B default] gives B, and [A, C] both non-default gives
                // A. An empty list leaves the address unset.
                BraveRel.Model.ReceiveAddressData addressData = allAddressList != null && allAddressList.Count>0 ? allAddressList.Where(a => a.IsDefault).FirstOrDefault() : null;
                if (addressData == null && allAddressList != null && allAddressList.Count > 0)
                {
                    addressData = allAddressList.Where(s => !s.IsDefault).FirstOrDefault();
                }
                if (addressData != null)
                {
                    // The chosen address is reloaded by id through GetReceiveAddressData, so the
                    // returned default address carries that method's fuller view rather than the
                    // list entry.
                    item.ReceiveDefaultAddressData = GetReceiveAddressData(dbkey, addressData.Id.ToString());
                }
            }

            // IsMulite becomes true only when all of these hold: the parent exists and is not
            // directly under the manufacturer; its LevelNum is below MaxLevel - 1; it is
            // multi-level; and isCheckPower is false for the parent on the MultilevelAccount page.
            // Example: with MaxLevel 5, parent LevelNum 3 passes (3 < 4), while LevelNum 4 does
            // not.
            item.IsMulite = false;
            BraveRel.Model.CustomerData pNodeData = new BraveRel.BLL.CustomerData(dbkey).GetModel(item.ParentId);
            // A parent whose ParentId equals its ManufacturersId sits directly under the
            // manufacturer, and for such parents IsMulite stays false.
            if (pNodeData != null && pNodeData.ParentId != pNodeData.ManufacturersId)
            {
                Boolean multilevelPop = false;
                if (pNodeData.LevelNum < new SystemConfig().MaxLevel - 1)
                {
                    multilevelPop = true;
                }
                if (multilevelPop && pNodeData.IsMultiLevel)
                {
                    if (!new Account().isCheckPower(dbkey, pNodeData.Id.ToString(), (int)ShowPageStatus.MultilevelAccount))
                    {
                        item.IsMulite = true;
                    }
                }
            }
            // Accounts whose name starts with "guest" get false. Every other account gets the
            // true-means-allowed result of GetAllowCustomerPassWord, stored unchanged in
            // IsNoAllowUpdatePwd.
            if (item.Account.IndexOf("guest") == 0)
            {
                item.IsNoAllowUpdatePwd = false;
            }
            else
            {
                item.IsNoAllowUpdatePwd = GetAllowCustomerPassWord(dbkey, item);
            }
            // 添加是否开启客服功能
            bool isOpenCustomerService = new AccountBll().NonStandardCheckPower(item.ManufacturersId, (long)NonStandardStatus.CustomerService);
            // Customer service counts as open only when the manufacturer has the non-standard
            // CustomerService feature and at least one public service staff member exists for this
            // manufacturer and parent.
            List<BraveRel.Model.StaffData> publiCustomerServiceList = new StaffDataBll(dbkey).GetAllPublicKeFu(item.ManufacturersId, item.ParentId);
            item.IsOpenCustomerService = isOpenCustomerService && publiCustomerServiceList.Count > 0;

            return item;
        }

        /// <summary>
        /// flag picks the field group: 1 sets the remark, 2 sets the bank and invoice fields, and 3
        /// sets contact fields, where only non-empty values overwrite. Any other flag changes no
        /// field but still saves. Returns false when the customer is missing, the phone is taken or
        /// the save fails.
        /// </summary>
        bool ICustomerOrder.UpdateCustomer(string dbkey, string cid, string address, string linkphone, string remark, string fax, string bank, string BankAccountName, string bankAccount, string InvcoidTitle, string TaxNumber, string LinkmanName, string QQ, string Email, string Position, string CompanyPhone, int flag)
        {
            BraveRel.Model.CustomerData item = new BraveRel.Model.CustomerData();
            item = new BraveRel.BLL.CustomerData(dbkey).GetModel(Guid.Parse(cid));
            // A second, separate load of the same row stays unmodified and serves as the
            // before-image for the TGRCustomerUpdate call below.
            BraveRel.Model.CustomerData old = new BraveRel.BLL.CustomerData(dbkey).GetModel(Guid.Parse(cid));
            if (item != null)
            {
                if (flag == 1)
                {
                    item.Remark = remark;
                }
                if (flag == 2)
                {
                    item.BankAccountName = BankAccountName;
                    item.BankName = bank;
                    item.BankAccount = bankAccount;
                    item.InvoiceTitle = InvcoidTitle;
                    item.TaxpayerCode = TaxNumber;
                }
                if (flag == 3)
                {
                    if (!string.IsNullOrEmpty(QQ))
                    {
                        item.Qq = QQ;
                    }
                    if (!string.IsNullOrEmpty(Email))
                    {
                        item.Email = Email;
                    }
                    if (!string.IsNullOrEmpty(Position))
                    {
                        item.Position = Position;
                    }
                    if (!string.IsNullOrEmpty(LinkmanName))
                    {
                        item.LinkmanName = LinkmanName;
                    }
                    if (!string.IsNullOrEmpty(CompanyPhone))
                    {
                        item.CompanyPhone = CompanyPhone;
                    }
                    if (!string.IsNullOrEmpty(address))
                    {
                        item.Address = address;
                    }
                    if (!string.IsNullOrEmpty(linkphone))
                    {
                        item.LinkmanPhone = linkphone;
                    }
                    if (!string.IsNullOrEmpty(fax))
                    {
                        item.Fax = fax;
                    }
                }
                // Whenever linkphone is non-empty, for any flag, it must not belong to another
                // customer under the same parent. The current customer's own id is excluded so
                // keeping one's own number passes. A clash returns false before anything is saved.
                if (!string.IsNullOrEmpty(linkphone))
                {
                    if (new CustomerDataBll(dbkey).Exists(string.Format(" parentId='{0}' and LinkmanPhone='{1}' and Id <>'{2}'", item.ParentId, EscapeSql(linkphone), item.Id.ToString())))
                    {
                        return false;
                    }
                }

                if (new BraveRel.BLL.CustomerDataBll(dbkey).UpdateCustomer(item,""))
                {

                    try
                    {
                        BraveRel.BLL.CustomerDataBll bll = new CustomerDataBll(dbkey);
                        string whereStr = "";
                        // Looks for a linked account to mirror the same edits onto. A multi-level
                        // customer looks for its staff child whose Account ends in "-share". A
                        // staff "-share" account looks for its multi-level parent. Any other
                        // account leaves whereStr empty and skips this step.
                        if (item.IsMultiLevel)
                        {
                            whereStr = string.Format("ParentId='{0}' AND AccountType={1} and Account like '%-share'", item.Id, (int)AccountTypeEnum.Staff);
                        }
                        else if (item.Account.ToLower().EndsWith("-share") && item.AccountType == (int)AccountTypeEnum.Staff)
                        {
                            whereStr = string.Format("Id='{0}' AND IsMultilevel=1", item.ParentId);
                        }
                        if (whereStr != "")
                        {
                        BraveRel.Model.CustomerData ShareData = bll.GetModel(whereStr);
                        // Two loads of the linked record: ShareData stays untouched as the
                        // before-image, while ShareDataOld receives the edits, despite what the
                        // names suggest.
                        BraveRel.Model.CustomerData ShareDataOld = bll.GetModel(whereStr);
                        if (ShareData != null)
                        {
                        if (flag == 1)
                        {
                            ShareDataOld.Remark = remark;
                        }
                        if (flag == 2)
                        {

                            ShareDataOld.BankAccountName = BankAccountName;
                            ShareDataOld.BankName = bank;
                            ShareDataOld.BankAccount = bankAccount;
                            ShareDataOld.InvoiceTitle = InvcoidTitle;
                            ShareDataOld.TaxpayerCode = TaxNumber;
                        }
                        if (flag == 3)
                        {
                            if (!string.IsNullOrEmpty(QQ))
                            {
                                ShareDataOld.Qq = QQ;
                            }
                            if (!string.IsNullOrEmpty(Email))
                            {
                                ShareDataOld.Email = Email;
                            }
                            if (!string.IsNullOrEmpty(Position))
                            {
                                ShareDataOld.Position = Position;
                            }
                            if (!string.IsNullOrEmpty(LinkmanName))
                            {
                                ShareDataOld.LinkmanName = LinkmanName;
                            }
                            if (!string.IsNullOrEmpty(CompanyPhone))
                            {
                                ShareDataOld.CompanyPhone = CompanyPhone;
                            }
                            if (!string.IsNullOrEmpty(address))
                            {
                                ShareDataOld.Address = address;
                            }
                            if (!string.IsNullOrEmpty(linkphone))
                            {
                                ShareDataOld.LinkmanPhone = linkphone;
                            }
                            if (!string.IsNullOrEmpty(fax))
                            {
                                ShareDataOld.Fax = fax;
                            }
                        }
                        // Passed as (before, after), the same order as (old, item) below. In this
                        // method the edited linked record goes only to this tracking call.
                        bll.TGRCustomerUpdate(ShareData, ShareDataOld);  
                        }
                        }
                        // Records the main customer's change whether or not a linked account was
                        // found. Any exception in this block is logged and does not change the
                        // true result.
                        bll.TGRCustomerUpdate(old, item);
                    }
                    catch (Exception ex)
                    {
                        BraveRel.Comm.ExceptionHandler.HandleException(ex);
                    }

                    // The distribution member for this customer under its parent, released and
                    // with AuditState other than 3, gets the customer's phone when the trimmed
                    // values differ.
                    var model = new DistributionMemberBll(dbkey).GetModel(string.Format(" QuarazoDataId='{0}' and CustomerId='{1}' and AuditState<>3 and Release=1", item.ParentId, item.Id));
                    if (model != null && model.PhoneNumber.Trim() != item.LinkmanPhone.Trim())
                    {
                        model.PhoneNumber = item.LinkmanPhone;
                        new DistributionMemberBll(dbkey).Update(model);
                    }
                    // True means the main customer was saved, even if the tracking calls above
                    // failed.
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// An empty or whitespace custoemrId means add, and anything else means edit. Returns a
        /// JSON ReturnData whose ReturnObj carries the customer id on success. An exception
        /// anywhere is logged and its message returned instead, for example a null custoemrId or a
        /// non-numeric level or area id.
        /// </summary>
        string ICustomerOrder.SaveCustomer(string dbkey, string custoemrId, string ManufacturersId, string parentId, string cusotmerName, string customerCode, string privce, string city, string area, string address, string attributionAreaId, string companyPhone, string email, string fax, string remark, string level, string staffCommissionerId, string staffId, string signStarDate, string signendDate, string linkManName, string positionValue, string linkManPhone, string QQ, string Account, string password, bool IsMult, string bankAccountName, string bankName, string bankAccount, string inviceTitle, string taxpayerCode, string sysUserId, bool isCoo, string mainBusiness)
        {
            ReturnData model = new ReturnData();
            // This failure message is what the caller receives if Save returns false.
            model.Message = "保存失败";
            string levelId = string.Empty;
            BraveRel.BLL.CustomerDataBll customerBll = new BraveRel.BLL.CustomerDataBll(dbkey);
            try
            {
                bool IsUpdate = false;
                BraveRel.Model.CustomerData customer = new BraveRel.Model.CustomerData();
                BraveRel.Model.CustomerData customerOld = null;
                // userName starts as the raw sysUserId. It is replaced by the account name when
                // sysUserId converts to a non-empty Guid and an account is found, and it is used
                // for the change log on edit.
                string userName = sysUserId;
                #region 

                if (Transform.TransGuid(sysUserId) != Guid.Empty)
                {
                    var loginData = new AccountBll().GetAccountInfo(Transform.TransGuid(sysUserId));
                    if (loginData != null)
                    {
                        userName = loginData.Account;
                    }
                }
                #endregion

                #region 客户类容处理

                #region  处理添加

                if (string.IsNullOrEmpty(custoemrId.Trim()))
                {
                    #region 添加验证
                    // Adding requires the CustomerAdd page permission for the calling user.
                    // Editing checks CustomerEdit instead.
                    if (!new Account().isCheckPower(dbkey, sysUserId, (int)ShowPageStatus.CustomerAdd))
                    {
                        model.Result = false;
                        model.Message = "没有该操作权限";
                        return JsonConvert.SerializeObject(model);
                    }
                    #endregion

                    #region 赋值
                    // Writes a text entry through ExceptionHandler to log the add path; it is not
                    // an error.
                    ExceptionHandler.HandleException("移动端新增客户");
                    // parentId must parse as a Guid. The new customer gets a fresh id and starts
                    // released, unbanned, Normal, not multi-level and unread by its staff.
                    customer.ParentId = Guid.Parse(parentId);
                    customer.Id = Guid.NewGuid();
                    customer.IsBan = false;
                    customer.CreateTime = DateTime.Now;
                    customer.Release = true;
                    customer.AccountType = (int)AccountTypeEnum.Normal;
                    customer.IsMultiLevel = false;
                    customer.BindStaffTime = DateTime.Now;
                    customer.IsStaffRead = false;

                    #endregion

                    #region 验证
                    // Whitespace-only account or password is rejected only when both values were
                    // supplied non-empty.
                    if (!string.IsNullOrEmpty(password) && !string.IsNullOrEmpty(Account))
                    {
                        if (string.IsNullOrEmpty(Account.Trim()))
                        {
                            model.Result = false;
                            model.Message = "账号不能为空字符";
                            return JsonConvert.SerializeObject(model);
                        }
                        if (string.IsNullOrEmpty(password.Trim()))
                        {
                            model.Result = false;
                            model.Message = "密码不能为空字符";
                            return JsonConvert.SerializeObject(model);
                        }

                    }
                    if (new AccountBll().ExistsFromView(Account))
                    {
                        model.Result = false;
                        model.Message = "已经存在该账号";
                        return JsonConvert.SerializeObject(model);
                    }
                    // Customer name and linkman phone must each be unique among customers under
                    // the same parent.
                    if (new CustomerDataBll(dbkey).Exists(string.Format(" parentId='{0}' and CustomerName='{1}' ", EscapeSql(parentId), EscapeSql(cusotmerName))))
                    {
                        model.Result = false;
                        model.Message = "该客户名称已存在";
                        return JsonConvert.SerializeObject(model);
                    }
                    if (new CustomerDataBll(dbkey).Exists(string.Format(" parentId='{0}' and LinkmanPhone='{1}' ", EscapeSql(parentId), EscapeSql(linkManPhone))))
                    {
                        model.Result = false;
                        model.Message = "该手机号码已存在";
                        return JsonConvert.SerializeObject(model);
                    }
                    // A true result means the parent has reached its limit of formal customer
                    // accounts, so the add is refused.
                    if (new CustomerAccountBll(dbkey).CheckMultilevelAccount_New(Guid.Parse(parentId)))
                    {
                        model.Result = false;
                        model.Message = "操作失败,当前可使用的正式客户账号数量已达上限";
                        return JsonConvert.SerializeObject(model);

                    }
                    #endregion
                }

                #endregion

                #region  处理编辑
                else
                {
                    IsUpdate = true;
                    #region 权限验证
                    if (!new Account().isCheckPower(dbkey, sysUserId, (int)ShowPageStatus.CustomerEdit))
                    {
                        model.Result = false;
                        model.Message = "没有该操作权限";
                        return JsonConvert.SerializeObject(model);
                    }
                    #endregion

                    #region 赋值
                    customer = customerBll.GetModel(Guid.Parse(custoemrId));
                    // customerOld is a separate load of the same row and serves as the
                    // before-image for tracking and the customer log after saving.
                    customerOld = customerBll.GetModel(Guid.Parse(custoemrId));

                    levelId = customer.LevelIdStr;
                    // Wexin-type accounts may not change level. The trimmed requested level is
                    // compared with the current LevelIdStr.
                    if (level.Trim() != levelId && customer.AccountType==(int)AccountTypeEnum.Wexin)
                    {
                        model.Result = false;
                        model.Message = "手机注册用户，不能更改客户级别";
                        return JsonConvert.SerializeObject(model);
                    }
                    #endregion

                    #region 赋值
                    // Account uniqueness is checked only when a non-empty account differs from the
                    // current one.
                    if (!string.IsNullOrEmpty(Account) && customer.Account != Account && new AccountBll().ExistsFromView(Account))
                    {
                        model.Result = false;
                        model.Message = "已经存在该账号";
                        return JsonConvert.SerializeObject(model);
                    }
                    // Same name and phone uniqueness as on add, excluding this customer's own id.
                    if (new CustomerDataBll(dbkey).Exists(string.Format(" parentId='{0}' and CustomerName='{1}' and Id <>'{2}' ", EscapeSql(parentId), EscapeSql(cusotmerName), customer.Id.ToString())))
                    {
                        model.Result = false;
                        model.Message = "该客户名称已存在";
                        return JsonConvert.SerializeObject(model);
                    }
                    if (new CustomerDataBll(dbkey).Exists(string.Format(" parentId='{0}' and LinkmanPhone='{1}' and Id <>'{2}'", EscapeSql(parentId), EscapeSql(linkManPhone), customer.Id.ToString())))
                    {
                        model.Result = false;
                        model.Message = "该手机号码已存在";
                        return JsonConvert.SerializeObject(model);
                    }
                    

                    // Changing to a different, non-empty staff id requires the Staff page
                    // permission. The previous staff is kept in OldStaffId, the bind time is reset
                    // and the staff read flag is cleared.
                    if (customer.StaffId.ToString() != staffId&& staffId!=string.Empty)
                    {
                        if (!new Account().isCheckPower(dbkey, sysUserId, (int)ShowPageStatus.Staff))
                        {
							model.Result = false;
							model.Message = "没有业务员修改操作权限";
							return JsonConvert.SerializeObject(model);
                        }

                        customer.OldStaffId = customer.StaffId;
                        customer.BindStaffTime = System.DateTime.Now;
                        customer.IsStaffRead = false;
                    }
                    
                    

                    #endregion
                }
                #endregion

                // From here on, the assignments apply to both added and edited customers.
                customer.CustomerName = cusotmerName;
                customer.CustomeCode = customerCode;
                customer.ManufacturersId = Guid.Parse(ManufacturersId);
                // A customer directly under the manufacturer gets level 2, and any other gets its
                // parent's level plus one. Example: a parent returning 3 from GetMultiLevelNum
                // gives 4.
                customer.LevelNum = customer.ManufacturersId == customer.ParentId ? 2 : customerBll.GetMultiLevelNum(customer.ParentId) + 1;
                customer.Province = Transform.TransInt32(privce.Trim());
                customer.City = Transform.TransInt32(city.Trim());
                customer.Area = Transform.TransInt32(area.Trim());
                customer.Address = address;
                // Attribution area and level are parsed with long.Parse only when non-empty, so
                // blank values keep the loaded ones on edit.
                if (!string.IsNullOrEmpty(attributionAreaId.Trim()))
                {
                    customer.AttributionAreaId = long.Parse(attributionAreaId);
                }
                customer.CompanyPhone = companyPhone;
                customer.Email = email;
                customer.Fax = fax;
                customer.Remark = remark;
                if (!string.IsNullOrEmpty(level.Trim()))
                {
                    customer.LevelId = long.Parse(level);
                }
                customer.StaffId = Transform.TransGuid(staffId);
                customer.StaffCommissionerId = Transform.TransGuid(staffCommissionerId);
                customer.LinkmanName = linkManName;
                customer.Position = positionValue;
                customer.LinkmanPhone = linkManPhone;
                customer.Qq = QQ;

                // A blank account or password keeps the stored value. A supplied password is
                // stored as its MD5 hash.
                if (!string.IsNullOrEmpty(Account.Trim()))
                {
                    customer.Account = Account;
                }
                if (!string.IsNullOrEmpty(password.Trim()))
                {
                    customer.Password = MD5encryption.MD5(password);
                }
                customer.BankAccountName = bankAccountName;
                customer.BankName = bankName;
                customer.BankAccount = bankAccount;
                customer.InvoiceTitle = inviceTitle;
                customer.TaxpayerCode = taxpayerCode;
                customer.IsCooperation = isCoo;
                customer.MainBusiness = mainBusiness;
                #region 时间处理
                // A blank signing date is replaced with TimeHelper.SqlMinTime. Otherwise it goes
                // through Transform.TransDateTime.
                if (!string.IsNullOrEmpty(signStarDate.Trim()))
                {
                    customer.SignedBeginTime = Transform.TransDateTime(signStarDate);
                }
                else
                {
                    customer.SignedBeginTime = TimeHelper.SqlMinTime;
                }

                if (!string.IsNullOrEmpty(signendDate.Trim()))
                {
                    customer.SignedEndTime = Transform.TransDateTime(signendDate);
                }
                else
                {
                    customer.SignedEndTime = TimeHelper.SqlMinTime;
                }

                // The save is refused when the signing begin time is later than the end time.
                if (customer.SignedBeginTime > customer.SignedEndTime)
                {
                    model.Result = false;
                    model.Message = "签约开始时间不能大于结束时间";
                    return JsonConvert.SerializeObject(model);
                }
                #endregion

                #region 多级权限处理
                // Runs only when the model's IsMulite is set. It requires MultilevelAccountOpen
                // permission for the caller and then applies the same parent rules as
                // GetCustomerData, except that a failing power check rejects the save instead of
                // setting a flag.
                if (customer.IsMulite)
                {
                    if (!new Account().isCheckPower(dbkey, sysUserId, (int)ShowPageStatus.MultilevelAccountOpen))
                    {
						model.Result = false;
						model.Message = "没有开通多级权限";
						return JsonConvert.SerializeObject(model);                        
                    }

                    BraveRel.Model.CustomerData pNodeData = customerBll.GetModel(customer.ParentId);//顶级
                    if (pNodeData != null && pNodeData.ParentId != pNodeData.ManufacturersId)
                    {
                        Boolean multilevelPop = false;
                        if (pNodeData.LevelNum < new SystemConfig().MaxLevel - 1)
                        {
                            multilevelPop = true;
                        }
                        if (multilevelPop && pNodeData.IsMultiLevel)
                        {
                            if (!new Account().isCheckPower(dbkey, pNodeData.Id.ToString(), (int)ShowPageStatus.MultilevelAccount))
                            {
								model.Result = false;
								model.Message = "没有开通多级权限";
								return JsonConvert.SerializeObject(model);                                
                            }
                        }
                    }
                }
                #endregion
                #endregion

                #region 保存处理
                // SetCustomerInfo runs on the finished model immediately before Save.
                customerBll.SetCustomerInfo(customer);
                if (customerBll.Save(customer))
                {
                    try
                    {
                        // On edit, the before/after pair goes to change tracking and the customer
                        // log, which needs customerOld. On add, insert tracking runs. Either way,
                        // failures are logged and the save still counts as successful.
                        if (IsUpdate)
                        {
                            if (customerOld != null)
                            {
                                customerBll.TGRCustomerUpdate(customerOld, customer);

                                customerBll.AddCustomerLog(userName, customerOld, customer);
                            }
                        }
                        else
                        {
                            customerBll.TGRCustomerInser(customer);
                        }
                    }
                    catch (Exception ex)
                    {
                        BraveRel.Comm.ExceptionHandler.HandleException(ex);
                    }


                    // Same distribution-member phone sync as in UpdateCustomer, using the saved
                    // customer.
                    var model1 = new DistributionMemberBll(dbkey).GetModel(string.Format(" QuarazoDataId='{0}' and CustomerId='{1}' and AuditState<>3 and Release=1", customer.ParentId, customer.Id));
                    if (model1 != null && model1.PhoneNumber.Trim() != customer.LinkmanPhone.Trim())
                    {
                        model1.PhoneNumber = customer.LinkmanPhone;
                        new DistributionMemberBll(dbkey).Update(model1);
                    }

                    model.Result = true;
                    model.Message = "保存成功";
                    model.ReturnObj = customer.Id.ToString();

                    //新增积分会员
                    if (!IsUpdate)
                    {
                        new MemberPointCustomerLogBll(dbkey).AddPointCustomer(customer.ManufacturersId, customer.ParentId, customer.Id, customer.CustomerName, Guid.Empty);
                    }
                    // Runs after every successful save, on both the add and the edit path.
                    new ReceiveAddressDataBll(dbkey).AddByCustomer(customer.Id);
                }
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                model.Message = ex.Message.ToString();
            }

            return JsonConvert.SerializeObject(model);
        }
        bool ICustomerOrder.UpdateAddressIsDefulat(string dbkey, string addressId)
        {
            // addressId must be numeric for long.Parse. UpdateDefault receives the address id and
            // its owning customer id, and an empty id returns false.
            if (!string.IsNullOrEmpty(addressId))
            {
                BraveRel.Model.ReceiveAddressData item = new BraveRel.BLL.ReceiveAddressData(dbkey).GetModel(long.Parse(addressId));
                item.IsDefault = true;
                return new ReceiveAddressDataBll(dbkey).UpdateDefault(item.Id, item.CustomerId);
            }
            return false;
        }
        /// <summary>
        /// 保存客户收货地址
        /// </summary>
        /// <param name="addressid">收货地址ID</param>
        /// <param name="cname">联系人姓名</param>
        /// <param name="telephone">联系人电话</param>
        /// <param name="congisne">收货人</param>
        /// <param name="goodsaddress">收货地址</param>
        /// <param name="address">客户地址</param>
        /// <param name="isDefault">是否默认</param>
        /// <returns>true false</returns>
        bool ICustomerOrder.SaveCustomeraddress(string dbkey, string addressid, string cid, string cname, string telephone, string congisne, string goodsaddress, string address, bool isDefault)
        {
            // Both wrappers call the SaveCustomeraddress overload with an empty string for the
            // extra argument between goodsaddress and address. This one returns only Result, while
            // SaveCustomeraddressNew returns the whole result as JSON.
            return SaveCustomeraddress(dbkey, addressid, cid, cname, telephone, congisne, goodsaddress, "", address, isDefault).Result;
        }
        string ICustomerOrder.SaveCustomeraddressNew(string dbkey, string addressid, string cid, string cname, string telephone, string congisne, string goodsaddress, string address, bool isDefault)
        {
            return JsonConvert.SerializeObject(SaveCustomeraddress(dbkey, addressid, cid, cname, telephone, congisne, goodsaddress, "", address, isDefault));
        }
    }
}
