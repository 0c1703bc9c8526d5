/*
 * Business layer for customer records. It wraps CustomerDataDal with rules for several jobs:
 * moving a customer to another dealer, enrolling distribution members and the customers they bring
 * in, opening and cancelling multi-level accounts, deleting customers with their related rows, and
 * keeping delivery-method lists and customer numbers up to date. Queries are built as SQL where
 * strings and handed to the DAL or to other BLL classes created with the database key kept in
 * _dbName. Writes made through UpdateCustomer, UpdateBan or the overridden Update(string, string)
 * are followed by a TGR* call that receives the old and new record; several other paths write
 * through customerDal directly and skip that call. Batch operations collect a success flag and a
 * message per item and pass them to BathAction, which folds them into one ReturnData. Many helper
 * fields are created lazily or per call, so a method can use such a field only after the code that
 * creates it has run.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;
using BraveRel.DAL;
using System.Web.Script.Serialization;
namespace BraveRel.BLL
{
    /// <summary>
    /// CustomerDataBll
    /// </summary>
    public class CustomerDataBll : CustomerData
    {
        /// <summary>
        /// Database key from the second constructor. It is passed to the helper BLLs and DALs this
        /// class creates with a key. The parameterless constructor leaves it as an empty string, so
        /// helpers built from such an instance also receive an empty key.
        /// </summary>
        private string _dbName = "";
        /// <summary>
        /// Customer data access object, created in both constructors. Nearly every read and write
        /// in this class ends up here, either directly or through the overridden base methods near
        /// the end.
        /// </summary>
        CustomerDataDal customerDal;
        /// <summary>
        /// Recreated by every DeleteAll(Guid, ...) call, which uses it only to test for released
        /// orders of the customer.
        /// </summary>
        OrderDataDal orderDal;
        /// <summary>
        /// Reassigned by GetQuarazoStaffSearchStr and GetCustomerStaffList right before each use.
        /// </summary>
        StaffDataDal staffDal;
        /// <summary>
        /// Replaced by the six-argument SetMultiLievel each time it runs.
        /// </summary>
        AdvertisementDataBll advertisementBll;
        /// <summary>
        /// Replaced by GetCusLogisticsCom on every call before any company lookup.
        /// </summary>
        LogisticsCompanyDataBll logisticsbll;
        /// <summary>
        /// Set only in the single-market branch of IsShowPriceGuestCustomer; SetCustomerInfo
        /// declares a local of the same name instead.
        /// </summary>
        SystemSettingBll settingBll;
        /// <summary>
        /// Assigned by GetCustomerStaff; UpdateFormalCustomer and CheckQuarazoStaff declare locals
        /// with this name that hide the field.
        /// </summary>
        StaffDataBll staffBll;
        /// <summary>
        /// Recreated by every DeleteAll(Guid, ...) call for the distribution-member guard.
        /// </summary>
        DistributionMemberBll disMemberBll;
        /// <summary>
        /// Created lazily by AssignmentCustomer and replaced outright by
        /// SetMultiLevelAndWxSmallInfo.
        /// </summary>
        LevelDataBll levelBll;
        /// <summary>
        /// Created lazily by AssignmentCustomer for the shop-name lookup and replaced by
        /// SetMultiLevelAndWxSmallInfo.
        /// </summary>
        WXSmallShopInfoBll wxssibll;
        /// <summary>
        /// This field and the ones below it are created once per instance in AssignmentCustomer's
        /// initialization block and reused on later calls.
        /// </summary>
        AttributionAreaDataBll attributionAreaBll;
        ReceiveAddressDataBll receiveAddressBll;
        AuthorizedInfoBll authorizedInfoBll;
        /// <summary>
        /// Also used by AddCustomer, which does not create it. AddCustomer therefore needs
        /// AssignmentCustomer's initialization block to have run on the same instance first.
        /// </summary>
        MemberPointCustomerLogBll pointBll;
        CustomerAssignmentRecordBll assignmentRecordBll;
        SMSBll smsbll;
        ProceedsDataBll proceedsBll;
        /// <summary>
        /// Leaves _dbName empty and builds the DAL without a key, so helpers later created from
        /// _dbName receive an empty string.
        /// </summary>
        public CustomerDataBll() : base()
        {
            customerDal = new CustomerDataDal();
        }
        /// <summary>
        /// Keeps the key so that helper objects created later target the same database as
        /// customerDal.
        /// </summary>
        public CustomerDataBll(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
            customerDal = new CustomerDataDal(dbkey);
        }

        /// <summary>
        /// 是否为多级客户
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public bool IsMultiLevel(Guid customerId)
        {
            // Combines the customer id with IsMultiLevel = 1 and passes the clause to the
            // overridden Exists, which forwards it to customerDal. An unknown id gives false.
            return this.Exists(string.Format(" Id = '{0}' and IsMultiLevel = 1", customerId));
        }

        /// <summary>
        /// 客户是否使用过订单
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public bool IsExistsOrder(Guid customerId)
        {
            // Creates a new OrderDataBll on this instance's key for each call. It tests for any
            // order row of the customer with no Release filter, unlike the released-order guard in
            // DeleteAll.
            return new OrderDataBll(_dbName).Exists(string.Format(" CustomerId = '{0}'", customerId));
        }

        /// <summary>
        /// 转让
        /// </summary>
        /// <param name="item">客户</param>
        /// <param name="agency">经销商</param>
        /// <returns></returns>
        public ReturnData AssignmentCustomer(Model.CustomerData item, Model.CustomerData agency, string systemAccount)
        {
            // Result starts false. Every early return below leaves it false and only sets Message,
            // so callers read Message to learn why a transfer was refused.
            ReturnData returnData = new ReturnData() { Result = false };
            try
            {
                #region 初始化
                // Each helper is built only while its field is still null. AddCustomer, called
                // further down, depends on the pointBll created here.
                if (attributionAreaBll == null)
                {
                    attributionAreaBll = new AttributionAreaDataBll(_dbName);
                }
                if (receiveAddressBll == null)
                {
                    receiveAddressBll = new ReceiveAddressDataBll(_dbName);
                }
                if (levelBll == null)
                {
                    levelBll = new LevelDataBll(_dbName);
                }
                if (authorizedInfoBll == null)
                {
                    authorizedInfoBll = new AuthorizedInfoBll(_dbName);
                }
                if (pointBll == null)
                {
                    pointBll = new MemberPointCustomerLogBll(_dbName);
                }
                if (assignmentRecordBll == null)
                {
                    assignmentRecordBll = new CustomerAssignmentRecordBll(_dbName);
                }
                if (smsbll == null)
                {
                    smsbll = new SMSBll(_dbName);
                }
                if (wxssibll == null)
                {
                    wxssibll = new WXSmallShopInfoBll(_dbName);
                }
                if (proceedsBll == null)
                {
                    proceedsBll = new ProceedsDataBll(_dbName);
                }
                #endregion

                // agency is dereferenced before any check. A null agency throws here, inside the
                // try, and the call ends with the generic exception message set in the catch.
                var agencyId = agency.Id;

                // The checks run in a fixed order and the first one that fails decides the
                // message. The order is: missing record, staff-linked account, multi-level
                // customer, banned customer, distribution customer, name clash, phone clash,
                // unspent points, unspent deposit.
                if (item == null)
                {
                    returnData.Message = "该客户已被删除";
                    return returnData;
                }
                if (item.StaffAccount != Guid.Empty)
                {
                    returnData.Message = string.Format("【{0}】不支持转让员工关联账号", item.CustomerName);
                    return returnData;
                }
                if (item.IsMultiLevel)
                {
                    returnData.Message = string.Format("【{0}】不支持转让开通多级的客户", item.CustomerName);
                    return returnData;
                }
                if (item.IsBan)
                {
                    returnData.Message = string.Format("【{0}】客户已被禁用", item.CustomerName);
                    return returnData;
                }
                if (levelBll.IsDistributionCustomer(item.LevelId, item.ParentId))
                {
                    returnData.Message = string.Format("【{0}】分销客户不支持此操作", item.CustomerName);
                    return returnData;
                }
                // Passing Guid.Empty as the excluded id means that any customer under the
                // receiving dealer with the same name counts as a clash. The phone check below
                // works the same way.
                if (CheckCusName(agencyId, Guid.Empty, item.CustomerName))
                {
                    returnData.Message = string.Format("转让客户名称【{0}】与接收经销商下的客户相同", item.CustomerName);
                    return returnData;
                }
                if (CheckCusPhone(agencyId, Guid.Empty, item.LinkmanPhone))
                {
                    returnData.Message = string.Format("转让客户手机【{0}】与接收经销商下的客户相同", item.LinkmanPhone);
                    return returnData;
                }
                // Points and deposit must both be exactly zero. A transfer is refused while either
                // balance is non-zero, and that includes negative values.
                if (item.SurplusPoint != 0)
                {
                    returnData.Message = string.Format("【{0}】客户还有剩余积分未使用", item.CustomerName);
                    return returnData;
                }
                if (item.Deposit != 0)
                {
                    returnData.Message = string.Format("【{0}】客户还有剩余预存款未使用", item.CustomerName);
                    return returnData;
                }

                //转让后操作
                var defaultlevelid = levelBll.GetDefaultLevelId(agencyId);
                // The moved customer sits one level below its new dealer; an agency with LevelNum
                // 2 gives the customer LevelNum 3.
                var levelNum = agency.LevelNum + 1;
                // The original id, parent and account are captured before either branch changes
                // item, because the assignment record stores them as the old values.
                var cuId = item.Id;
                var oldParentId = item.ParentId;
                var oldAccount = item.Account;

                // A customer with any order history is not moved. Instead a copy is created under
                // the new dealer and the original is banned, so existing orders keep pointing at
                // the old id. A customer without orders is re-parented in place in the else
                // branch.
                if (IsExistsOrder(item.Id))
                {
                    var newCusId = Guid.NewGuid();
                    // The new account is the phone number from index 7 onwards plus four random
                    // characters, so an 11-digit phone gives its last four digits followed by four
                    // random ones. If accountCk reports the candidate as taken, one more candidate
                    // is generated.
                    var newakey = item.LinkmanPhone.Substring(7) + GetRandomId.GenerateUniqueNumLetter(4);
                    if (new AccountBll().accountCk(newakey).Count > 0)
                    {
                        newakey = item.LinkmanPhone.Substring(7) + GetRandomId.GenerateUniqueNumLetter(4);
                    }
                    // Only profile, contact, banking and invoice fields are copied. Balances,
                    // staff links, level data and the multi-level flag are either set explicitly
                    // below or left at their defaults.
                    Model.CustomerData newCuPar = new Model.CustomerData()
                    {
                        ManufacturersId = item.ManufacturersId,
                        CustomerName = item.CustomerName,
                        CustomeCode = item.CustomeCode,
                        Province = item.Province,
                        City = item.City,
                        Area = item.Area,
                        Address = item.Address,
                        Zipcode = item.Zipcode,
                        CompanyPhone = item.CompanyPhone,
                        Fax = item.Fax,
                        SignedBeginTime = item.SignedBeginTime,
                        SignedEndTime = item.SignedEndTime,
                        LinkmanName = item.LinkmanName,
                        LinkmanPhone = item.LinkmanPhone,
                        Position = item.Position,
                        Email = item.Email,
                        Qq = item.Qq,
                        Remark = item.Remark,
                        BankAccountName = item.BankAccountName,
                        BankName = item.BankName,
                        BankAccount = item.BankAccount,
                        InvoiceTitle = item.InvoiceTitle,
                        TaxpayerCode = item.TaxpayerCode,
                        CreateTime = item.CreateTime,
                        Source = item.Source,
                        BindStaffTime = TimeHelper.SqlMinTime,
                        HeadImg = item.HeadImg,
                    };

                    newCuPar.Id = newCusId;
                    newCuPar.AccountType = 1;
                    newCuPar.Account = newakey;
                    // The stored password value is copied unchanged, so the customer keeps the
                    // same password under the new account, as the SMS text below states.
                    newCuPar.Password = item.Password;
                    newCuPar.ParentId = agencyId;
                    newCuPar.StaffId = Guid.Empty;
                    newCuPar.StaffCommissionerId = Guid.Empty;
                    // The area is translated into the receiving dealer's area through
                    // GetAttributionAreaId rather than copied as is.
                    newCuPar.AttributionAreaId = attributionAreaBll.GetAttributionAreaId(item.AttributionAreaId, agencyId);
                    newCuPar.LevelId = defaultlevelid;
                    newCuPar.LevelNum = levelNum;
                    newCuPar.Release = true;
                    newCuPar.IsBan = false;
                    newCuPar.IsMultiLevel = false;
                    // AddCustomer also runs the TGR insert and the point-customer setup for the
                    // new record.
                    returnData.Result = AddCustomer(newCuPar);
                    if (returnData.Result)
                    {
                        // The first argument is recorded as the operator in the customer log. The
                        // original record is banned only after its copy was added.
                        UpdateBan("上级分配", cuId, true);//禁用原客户
                        // Failures in the follow-up steps inside this try are logged but do not
                        // reset Result, so the transfer still reports success once the copy
                        // exists.
                        try
                        {
                            var authList = authorizedInfoBll.GetModelList(string.Format("[CustomerId] = '{0}'", cuId));
                            foreach (var authorInfo in authList)
                            {
                                // Each authorization row is re-inserted under a fresh id for the
                                // new customer, with ManufacturersId set to the new dealer. The
                                // original rows stay attached to the banned record.
                                authorInfo.Id = GetRandomId.CreateModelId();
                                authorInfo.CustomerId = newCusId;
                                authorInfo.ManufacturersId = agencyId;
                                authorizedInfoBll.Add(authorInfo);
                            }
                            // The SMS goes out only when CheckSend approves the SMSNoCheck channel
                            // for this manufacturer and dealer. The text names the dealer's shop,
                            // or the dealer's customer name when the dealer has no WXSmallShopInfo
                            // record.
                            if (smsbll.CheckSend(newCuPar.ManufacturersId, newCuPar.ParentId, "SMSNoCheck").Result)
                            {
                                var sshopName = agency.CustomerName;
                                var wxssmodel = wxssibll.GetModel(string.Format("CustomerId = '{0}'", agency.Id));
                                if (wxssmodel != null)
                                {
                                    sshopName = wxssmodel.ShopName;
                                }
                                string smsStr = "为提升购物体验，将由" + sshopName + "为您服务，您的新账号为" + newCuPar.Account + "，密码不变";
                                smsbll.SendSMS(newCuPar.ManufacturersId, newCuPar.ParentId, "SMSNoCheck", newCuPar.LinkmanPhone, "", smsStr);
                            }
                            // The record is keyed by the new customer id and links back to the old
                            // id, parent and account, so the move can be traced later.
                            assignmentRecordBll.Add(new Model.CustomerAssignmentRecord()
                            {
                                Id = newCusId,
                                ParentId = agencyId,
                                Account = newakey,
                                OldCuId = cuId,
                                OldParentId = oldParentId,
                                OldAccount = oldAccount,
                                IsRead = false,
                                CreateTime = DateTime.Now,
                                Creater = systemAccount
                            });
                            // Asks the upload service to copy the head image under the new id; the
                            // boolean result is not checked.
                            CopyCustomerHeadImg(newCuPar);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.HandleException(ex);
                        }
                    }
                    else
                    {
                        returnData.Message = "执行失败";
                    }
                }
                else
                {
                    // In-place move: parent, staff links, area, level, level number and account
                    // type are replaced on the same object before it is saved.
                    item.ParentId = agencyId;
                    item.StaffId = Guid.Empty;
                    item.StaffCommissionerId = Guid.Empty;
                    item.AttributionAreaId = attributionAreaBll.GetAttributionAreaId(item.AttributionAreaId, agencyId);
                    item.LevelId = defaultlevelid;
                    item.LevelNum = levelNum;
                    item.AccountType = 1;
                    // UpdateCustomer re-reads the stored record, keeps its CustomerNo, writes the
                    // row, and then logs and syncs the change.
                    returnData.Result = UpdateCustomer(item, systemAccount);
                    if (returnData.Result)
                    {
                        try
                        {
                            // Existing authorization and proceeds rows of this customer are
                            // reassigned to the new dealer by rewriting their ManufacturersId.
                            authorizedInfoBll.Update(string.Format("ManufacturersId = '{0}'", agencyId), string.Format("[CustomerId]='{0}'", item.Id));
                            proceedsBll.Update(string.Format("[ManufacturersId] = '{0}'", agencyId), string.Format("[CustomerId]='{0}'", item.Id));

                            // The assignment record uses the customer id as its key, so a customer
                            // moved before has its existing record overwritten instead of getting
                            // a second one. OldAccount and Account are equal here because the
                            // account is not changed.
                            var aItem = assignmentRecordBll.GetModel(item.Id);
                            if (aItem != null)
                            {
                                aItem.ParentId = agencyId;
                                aItem.Account = item.Account;
                                aItem.OldCuId = item.Id;
                                aItem.OldParentId = oldParentId;
                                aItem.OldAccount = item.Account;
                                aItem.IsRead = false;
                                aItem.Creater = systemAccount;
                                assignmentRecordBll.Update(aItem);
                            }
                            else
                            {
                                assignmentRecordBll.Add(new Model.CustomerAssignmentRecord()
                                {
                                    Id = item.Id,
                                    ParentId = agencyId,
                                    Account = item.Account,
                                    OldCuId = item.Id,
                                    OldParentId = oldParentId,
                                    OldAccount = item.Account,
                                    IsRead = false,
                                    CreateTime = DateTime.Now,
                                    Creater = systemAccount
                                });
                            }
                            CopyCustomerHeadImg(item);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.HandleException(ex);
                        }
                    }
                    else
                    {
                        returnData.Message = "执行失败";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from validation or the main write lands here. It is logged and
                // Message is set, while Result keeps whatever value it had reached.
                ExceptionHandler.HandleException(ex);
                returnData.Message = "执行异常";
            }
            return returnData;
        }

        /// <summary>
        /// Asks an upload handler, whose URL comes from the utility config, to copy a customer's
        /// head image. Returns true only when the response body is exactly OK.
        /// </summary>
        public bool CopyCustomerHeadImg(Model.CustomerData CuModel)
        {
            bool result = false;
            // Nothing is sent for a null customer or one without HeadImg; the method then returns
            // false.
            if (CuModel != null && !string.IsNullOrEmpty(CuModel.HeadImg))
            {
                try
                {
                    string webUrl = ConfigHelper.GetConfig("utility", "UploadFileAshx", "UploadFilePathAshx");
                    // The manufacturersId form field carries three comma-separated ids (parent,
                    // customer, manufacturer, in that order), while bussessId carries the customer
                    // id alone.
                    string infos = string.Format("{0},{1},{2}", CuModel.ParentId, CuModel.Id, CuModel.ManufacturersId);
                    string parastr = string.Format("flag=copyCustomerHeadImg&bussessId={0}&manufacturersId={1}", CuModel.Id, infos);
                    using (System.Net.WebClient webClient = new System.Net.WebClient())
                    {
                        webClient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                        byte[] postData = System.Text.Encoding.UTF8.GetBytes(parastr);

                        // UploadData sends the encoded form as a POST body. Network or HTTP errors
                        // throw and are logged by the catch, which leaves the result false.
                        byte[] responseData = webClient.UploadData(webUrl, "POST", postData);
                        string rec = System.Text.Encoding.UTF8.GetString(responseData);
                        if (rec == "OK")
                        {
                            result = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                    ExceptionHandler.HandleException(ex);
                }
            }
            return result;
        }

        /// <summary>
        /// 更新客户
        /// </summary>
        /// <param name="customerItem"></param>
        /// <returns></returns>
        public bool UpdateCustomer(Model.CustomerData customerItem, string systemUserAccount = "")
        {
            // The stored record is read before anything is written. It supplies CustomerNo and
            // serves as the old side of the log and the sync. A customer id with no stored record
            // makes the CustomerNo copy below throw.
            var oldCustomerItem = GetModel(customerItem.Id);
            //强制保持原账号，不允许修改
            customerDal.UpdateSmallAccount(customerItem);
            // The caller's CustomerNo is replaced by the stored one. When none is stored yet,
            // SetCustomerNo assigns one on this object, only for multi-level customers, and the
            // Update below persists it.
            customerItem.CustomerNo = oldCustomerItem.CustomerNo;
            if (string.IsNullOrEmpty(customerItem.CustomerNo))
            {
                SetCustomerNo(customerItem.Id, customerItem);
            }
            // This is the base Update taking the model, not the string overload of this class, so
            // the TGR sync is called explicitly afterwards.
            var result = Update(customerItem);
            if (result)
            {
                // Log and sync run only after a successful write, with the record read before the
                // write as the old version.
                AddCustomerLog(systemUserAccount, oldCustomerItem, customerItem);
                TGRCustomerUpdate(oldCustomerItem, customerItem);
            }
            return result;
        }

        /// <summary>
        /// 添加客户
        /// </summary>
        /// <param name="customerItem"></param>
        /// <returns></returns>
        public bool AddCustomer(Model.CustomerData customerItem)
        {
            // The TGR insert and the point-customer setup that follow run regardless of result.
            // pointBll must already exist, which happens through AssignmentCustomer's
            // initialization block.
            var result = Add(customerItem);//这里有日志操作了
            TGRCustomerInser(customerItem);
            pointBll.AddPointCustomer(customerItem.ManufacturersId, customerItem.ParentId, customerItem.Id, customerItem.CustomerName, Guid.Empty);
            return result;
        }


        /// <summary>
        /// 获取多级客户数据集
        /// </summary>
        /// <param name="id">客户ID</param>
        /// <param name="ManufacturersId">生产商ID</param>
        /// <returns></returns>
        public List<Model.CustomerData> GetAgencyChild(Guid id, Guid ManufacturersId)
        {
            // Loads every released customer of the manufacturer once and walks the tree in memory,
            // so the recursion itself issues no further queries.
            List<Model.CustomerData> clist = this.GetModelList(string.Format("[Release]=1 AND [ManufacturersId]='{0}'", ManufacturersId));
            return GetAgencyChild(id, clist);
        }

        /// <summary>
        /// 获取多级客户数据集
        /// </summary>
        /// <param name="id">客户ID</param>
        /// <param name="sourceList">客户数据源</param>
        /// <returns></returns>
        public List<Model.CustomerData> GetAgencyChild(Guid id, List<Model.CustomerData> sourceList)
        {
            List<Model.CustomerData> childr = new List<Model.CustomerData>();
            // Only multi-level children are followed; a customer that is not multi-level is left
            // out together with everything below it. Example: A has multi-level B and plain C, and
            // B has multi-level D; the result for A is B, D. Parent links must not form a cycle,
            // or the recursion does not end.
            List<Model.CustomerData> cl = sourceList.Where(a => a.ParentId == id && a.IsMultiLevel == true).ToList();
            for (int i = 0; i < cl.Count; i++)
            {
                childr.Add(cl[i]);
                childr.AddRange(this.GetAgencyChild(cl[i].Id, sourceList));
            }
            return childr;
        }

        /// <summary>
        /// Finds a released customer under one parent whose name, linkman phone or account equals
        /// the given text, preferring a multi-level match over a plain one. Returns null when
        /// nothing matches.
        /// </summary>
        public Model.CustomerData DistributionCheckCustomer(Guid mid, Guid affIdataId, string phone)
        {
            var _cus = (Model.CustomerData)null;
            // Single quotes in phone are doubled before the value is placed inside the SQL
            // literal, and a null phone becomes an empty string, which then matches empty fields.
            string where = string.Format(" ManufacturersId = '{0}' and ParentId='{2}' and (CustomerName = '{1}' or LinkmanPhone= '{1}' or Account='{1}') and Release=1", mid, (phone ?? string.Empty).Replace("'", "''"), affIdataId);
            // The query runs through a new instance on the same key and returns the matches as a
            // list.
            var cusList = new CustomerDataBll(_dbName).GetModelList(where); //检查当前手机号是否有和客户账号冲突的
            List<Model.CustomerData> childlist = null;
            //如果有 , 
            if (cusList != null && cusList.Count > 0)
            {
                // If several rows match, the first multi-level one wins. Only when none is
                // multi-level is the first remaining plain row returned.
                childlist = cusList.Where(a => a.IsMultiLevel).ToList(); //，如果是返回多级客户 
                if (childlist != null && childlist.Count > 0)
                {
                    _cus = childlist.FirstOrDefault();
                }
                else
                {
                    cusList = cusList.Where(a => a.IsMultiLevel == false).ToList(); //如果不是分销，返回客户数据 
                    if (cusList != null && cusList.Count > 0)
                    {
                        _cus = cusList.FirstOrDefault();
                    }
                    else
                    {
                        _cus = null;
                    }
                }
            }
            return _cus;
        }


        /// <summary>
        /// Gathers the data a distribution sign-up page needs. The library config goes into
        /// ReturnObj, and Result tells whether the library exists. Message carries a status code
        /// (true, false, false1, 10001 or 20002) that later steps overwrite in a fixed order.
        /// </summary>
        public ReturnData GetDisDistributionLibrarySet(string mid, string quarazoDataId, string inviterId, string openId, string phone, string disMemberId)
        {
            ReturnData returnData = new ReturnData();
            DistributionMemberBll member_DAL = new DistributionMemberBll(_dbName);
            DistributionLibraryBll library_DAL = new DistributionLibraryBll(_dbName);
            DistributionCommission comm_DAL = new DistributionCommission(_dbName);
            Model.DistributionMember member = null;
            // Looks up the released library of DistributionType 0 for the related party. Result is
            // true exactly when it is found, and nothing later in the method changes Result.
            Model.DistributionLibrary library = library_DAL.GetModel(string.Format(" QuarazoDataId='{0}' and DistributionType={1}  and Release=1  ", Transform.TransGuid(quarazoDataId), 0));//库配置信息
            returnData.Result = library != null;
            returnData.Message = "false";

            // The inviter's account decides whether a member record is looked up for the inviter.
            // For types 1 and 3 and for multi-level inviters, member stays null, and the one-level
            // recruit switch is applied below.
            LoginData loginInfo = new AccountBll().GetAccountInfo(Transform.TransGuid(inviterId));

            if (loginInfo.Type != 1 && loginInfo.Type != 3 && !loginInfo.IsMultiLevel)// 是否是经销商
            {
                if (!string.IsNullOrWhiteSpace(disMemberId))
                {
                    // An explicit member id is tried first. When it yields nothing, the member is
                    // looked up by the inviter's customer id among released rows whose AuditState
                    // is not 3.
                    member = member_DAL.GetModel(long.Parse(disMemberId));
                }
                if (member == null) member = member_DAL.GetModel(string.Format(" CustomerId='{0}' and Release=1 and AuditState<>3  ", Transform.TransGuid(inviterId)));//发起人是分销
            }
            if (returnData.Result)
            {
                Model.CustomerData customer = null;
                Model.DistributionMember disMemberInfo = null;
                // The visitor's own member record is found by phone when a phone is given,
                // otherwise by open id; the phone takes priority even when both are present.
                if (!string.IsNullOrEmpty(phone))
                {
                    disMemberInfo = member_DAL.GetModel(string.Format(" PhoneNumber='{1}' and Release=1 and AuditState<>3 ", mid, phone.Replace("'", "''")));//手机获取分销会员信息
                    if (disMemberInfo != null)
                    {
                        customer = GetModel(disMemberInfo.CustomerId);

                        if (customer != null)
                        {
                            customer.IsDistributionMember = (disMemberInfo.AuditState == 1);
                            customer.Release = (disMemberInfo.AuditState == 3);
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(openId))
                {
                    disMemberInfo = member_DAL.GetModel(string.Format(" WXOpenId='{1}' and Release=1 and AuditState<>3 ", mid, openId.Replace("'", "''")));//微信获取分销会员信息
                    if (disMemberInfo != null)
                    {
                        customer = GetModel(disMemberInfo.CustomerId);

                        if (customer != null)
                        {
                            customer.IsDistributionMember = (disMemberInfo.AuditState == 1);
                            customer.Release = (disMemberInfo.AuditState == 3);
                        }
                    }
                }

                // Message becomes true only when three things hold: the related party's commission
                // config exists, its Switch is on, and the utility config value AllowDistribution
                // is the string 1.
                Model.DistributionCommission obj_DistributionCommission = comm_DAL.GetModel(string.Format(" CustomerId='{0}' and Release=1", Transform.TransGuid(quarazoDataId)));// 分销配置信息
                if (obj_DistributionCommission != null && ConfigHelper.GetConfig("utility", "DistributionSetting", "AllowDistribution") == "1" && obj_DistributionCommission.Switch)
                {
                    returnData.Message = "true";
                }
                returnData.ReturnObj = library;
                returnData.ReturnObj2 = customer;

                // State 0 marks a member that already belongs to this related party and State 1 a
                // member of another one; both ids are compared as lower-cased text. State is left
                // untouched when no member record was found. Without a quarazoDataId, Message
                // becomes 10001 instead.
                if (!string.IsNullOrWhiteSpace(quarazoDataId))
                {
                    if (disMemberInfo != null)
                    {
                        if (disMemberInfo.QuarazoDataId.ToString().ToLower() == quarazoDataId.ToLower())
                        {
                            returnData.State = 0;//相同关联方
                        }
                    }
                    if (disMemberInfo != null)
                    {
                        if (disMemberInfo.QuarazoDataId.ToString().ToLower() != quarazoDataId.ToLower())
                        {
                            returnData.State = 1;//跨关联方
                        }
                    }
                }
                else { returnData.Message = "10001"; }//缺少关联

                // The recruit switches are applied last and override any earlier code with false1.
                // With an inviting member, the member must be released with a UseState other than
                // 2, and TwoRecruitState must be non-zero. Without one, OneRecruitState must be
                // non-zero. A missing config also yields false1.
                if (member != null)
                {
                    if (!member.Release || member.UseState == 2)
                    {
                        returnData.Message = "false1";
                    }
                    if (obj_DistributionCommission == null || obj_DistributionCommission.TwoRecruitState == 0)//多级分销发展关闭
                    {
                        returnData.Message = "false1";
                    }
                }
                else
                {
                    if (obj_DistributionCommission == null || obj_DistributionCommission.OneRecruitState == 0)//一级分销发展关闭
                    {
                        returnData.Message = "false1";
                    }
                }

                // Message can only still be true here when obj_DistributionCommission was found,
                // so reading its Title below does not meet a null.
                if (returnData.Message == "true")
                {
                    // A member without a customer record gets code 20002. Because the member is
                    // non-null, the next block then replaces ReturnObj2 with the dictionary while
                    // Message stays 20002.
                    if (disMemberInfo != null && customer == null)//会员信息存在,customer不存在
                    {
                        returnData.Message = "20002";
                        returnData.ReturnObj2 = disMemberInfo;
                    }
                    if (disMemberInfo != null) //会员信息存在
                    {
                        SystemSettingBll systemSettingBll = new SystemSettingBll(_dbName);
                        bool isAllowShare = systemSettingBll.IsAllowShare(disMemberInfo.ManufacturersId, disMemberInfo.QuarazoDataId);
                        bool isAllowFollowWxPubNum = systemSettingBll.AllowFollowWxPubNum(disMemberInfo.ManufacturersId, disMemberInfo.QuarazoDataId);

                        // The dictionary gathers member data, share and follow settings for the
                        // page. AuditState and is_fisrt are computed inside a block where
                        // disMemberInfo is non-null, so they take the member's AuditState and
                        // false.
                        Dictionary<string, object> itemList = new Dictionary<string, object>();
                        itemList.Add("mid", disMemberInfo.ManufacturersId);
                        itemList.Add("affIdataId", disMemberInfo.QuarazoDataId);
                        itemList.Add("InviterId", disMemberInfo.InviterId);
                        itemList.Add("isShare", isAllowShare);
                        itemList.Add("isAllowFollowWxPubNum", isAllowFollowWxPubNum);
                        itemList.Add("AuditState", disMemberInfo != null ? disMemberInfo.AuditState : 2);
                        itemList.Add("DisMemberId", disMemberInfo.IdStr);
                        itemList.Add("isJoin", true);
                        itemList.Add("is_fisrt", (disMemberInfo != null ? 0 : 1) == 1);
                        itemList.Add("isDisInfo", true);
                        itemList.Add("disMember", disMemberInfo);
                        itemList.Add("disCustomerInfo", customer);
                        itemList.Add("Title", obj_DistributionCommission.Title);
                        returnData.ReturnObj2 = itemList;
                    }
                }
            }
            return returnData;
        }



        /// <summary>
        /// Handles a visitor who arrives through a distribution member's link. With flagType
        /// DisMember it binds or creates the customer account of an applying member; otherwise it
        /// binds the visitor as a customer of that member. It returns the result of the last
        /// binding write and reports customer id, phone, a user message and the role (GeneralUser,
        /// DistributionMember or DistributionCustomer) through out parameters.
        /// </summary>
        public bool SaveDistributionCustomerInfo(string userStr, Guid manufacturersId, Guid affidataId, string disMemberId, string flagType, out Guid customerId, out string phone, out string message, out string role)
        {
            // Out values are set first so that every early return and the exception path leave
            // defined values, with the role GeneralUser.
            customerId = Guid.Empty;
            phone = string.Empty;
            message = string.Empty;
            role = "GeneralUser";

            //1: 首先通过分销会员，获取和 对应的分销库。
            //2：通过分销库，获取强制身份为分销客户等级的分销会员。
            disMemberId = (disMemberId ?? string.Empty).Replace("'", "''");
            // disMemberId had its quotes doubled just above because it is pasted into many where
            // clauses. result stays false unless one of the binding writes below succeeds.
            bool result = false;
            try
            {
                DistributionCommissionBll comm_DAL = new DistributionCommissionBll(_dbName);
                DistributionMemberBll member_DAL = new DistributionMemberBll(_dbName);
                LevelDataBll leveldata_DAL = new LevelDataBll(_dbName);
                AuthorizedInfoBll autho_DAL = new AuthorizedInfoBll(_dbName);
                WXTemplateBll wxtpl_BLL = new WXTemplateBll(_dbName);
                JavaScriptSerializer js = new JavaScriptSerializer();
                // userStr must be JSON containing nickname and openid keys. A missing key, or a
                // value that is not a string, throws and ends in the catch with result false.
                var objUserItem = (Dictionary<string, object>)js.DeserializeObject(userStr);
                // A nickname that is empty after emoji filtering is replaced by USER followed by
                // four random characters.
                var nickName = string.IsNullOrWhiteSpace(Transform.FilterEmoji((string)objUserItem["nickname"]))
                        ? string.Format("USER{0}", GetRandomId.GenerateUniqueNumLetter(4))
                        : Transform.FilterEmoji((string)objUserItem["nickname"]); //如果微信昵称为空，随机生成
                var openId = (string)objUserItem["openid"];

                // Nothing is done unless the commission config for this manufacturer and related
                // party exists with Switch on.
                Model.DistributionCommission obj_DistributionCommission = comm_DAL.GetModel(string.Format("[ManufacturersId] = '{0}' AND [CustomerId] = '{1}'", manufacturersId, affidataId)); //分销配置信息
                if (obj_DistributionCommission == null || !obj_DistributionCommission.Switch)
                {
                    return false;
                }

                // levelinfo is the related party's released level with code distribution. It is
                // not checked for null, so any path that reads levelinfo.Id when no such level is
                // configured throws and ends in the catch.
                Model.LevelData levelinfo = leveldata_DAL.GetModel(string.Format("ManufacturersId='{0}' AND (LevelCode='distribution') AND Release=1 ", affidataId)); //查出关联方下的分销库配置信息
                // The member must exist and be released. Its fields are read once here, so later
                // updates to the member row do not show up in disMemberInfo.
                Model.DistributionMember disMemberInfo = member_DAL.GetModel(string.Format("[Id] = '{0}' AND Release = 1", disMemberId));
                if (disMemberInfo == null)
                {
                    return false;
                }

                if (flagType == "DisMember")
                {
                    // AuthOpenId is filled only while it is still an empty string, so an existing
                    // value is not replaced.
                    if (!string.IsNullOrWhiteSpace(openId) && disMemberInfo.AuthOpenId == string.Empty)
                    {
                        member_DAL.Update(string.Format("[AuthOpenId] = '{0}'", openId.Replace("'", "''")), string.Format("[Id] = '{0}'", disMemberId));
                    }

                    // A member at AuditState 2 with no customer yet. The authorization record for
                    // this open id decides whether an existing customer gets linked.
                    if (disMemberInfo.CustomerId == Guid.Empty && disMemberInfo.AuditState == 2)
                    {
                        // If there is no authorization, or one without a customer, only the
                        // member's phone is reported and result stays false. A bound multi-level
                        // customer moves the member to AuditState 3 with a refusal message. Any
                        // other bound customer is linked to the member.
                        var authoModel = autho_DAL.GetAuthorizeData(affidataId, openId);
                        if (authoModel != null)
                        {
                            if (authoModel.CustomerId == Guid.Empty)
                            {
                                phone = disMemberInfo.PhoneNumber;
                            }
                            else
                            {
                                var customer = customerDal.GetModel(authoModel.CustomerId);
                                if (customer != null)
                                {
                                    if (customer.IsMultiLevel)
                                    {
                                        result = member_DAL.Update("[AuditState] = 3", string.Format("[Id] = '{0}'", disMemberId));
                                        message = "该微信已绑定多级账号，无法成为分销员";
                                    }
                                    else
                                    {
                                        result = member_DAL.Update(string.Format("[CustomerId] = '{0}'", customer.Id), string.Format("[Id] = '{0}'", disMemberId));
                                        phone = disMemberInfo.PhoneNumber;
                                    }
                                }
                            }
                        }
                        else
                        {
                            phone = disMemberInfo.PhoneNumber;
                        }

                        // The inviter is notified unless a refusal message was set: type 3
                        // inviters get the staff template, type 2 inviters the customer template,
                        // and other types get nothing.
                        if (string.IsNullOrEmpty(message))
                        {
                            LoginData inviterInfo = new AccountBll().GetAccountInfo(disMemberInfo.InviterId);
                            if (inviterInfo != null && inviterInfo.Type == 3)
                            {
                                wxtpl_BLL.DistributionSendTemplateMsg_Staff(manufacturersId, affidataId, disMemberInfo.InviterId, WXTemplateMsgType.DisMemberApply_StaffApply, new string[] { nickName, disMemberInfo.PhoneNumber, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                            }
                            if (inviterInfo != null && inviterInfo.Type == 2)
                            {
                                wxtpl_BLL.DistributionSendTemplateMsg_Cu(manufacturersId, affidataId, disMemberInfo.InviterId, WXTemplateMsgType.DisMemberApply_StaffApply, new string[] { nickName, disMemberInfo.PhoneNumber, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                            }
                        }
                    }
                    // A member already at AuditState 1 with no customer. The code tries, in order,
                    // the customer bound to this open id, then a customer whose name, phone or
                    // account equals the member's phone, and finally creates a new one.
                    if (disMemberInfo.CustomerId == Guid.Empty && disMemberInfo.AuditState == 1)
                    {
                        var customer = autho_DAL.GetAuthorizeBindCustomer(affidataId, openId); //通过openid获取客户信息
                        if (customer != null)
                        {
                            if (customer.IsMultiLevel)
                            {
                                member_DAL.Update("[AuditState] = 3", string.Format("[Id] = '{0}'", disMemberId));
                                message = "该微信已绑定多级账号，无法成为分销员";
                            }
                            else
                            {
                                // disMember2 is any other member row of this related party that
                                // already points at the customer.
                                Model.DistributionMember disMember2 = member_DAL.GetModel(string.Format("[QuarazoDataId] = '{0}' AND  [CustomerId]='{1}'", affidataId, customer.Id));
                                // The customer's account and password are replaced by the member's
                                // only when all three hold: the customer sits at the distribution
                                // level, it has no member row yet, and its password still equals
                                // the MD5 of the fixed default literal.
                                if (
                                    customer.LevelId == levelinfo.Id
                                    && disMember2 == null
                                    && customer.Password == MD5encryption.MD5("DEFAULT_PASSWORD")
                                    ) //开启：会员用新账号和新密码,登录账号的密码进行自动更新
                                {
                                    customerDal.Update(string.Format("[Account] = '{0}', [Password] = '{1}'", (disMemberInfo.Account ?? string.Empty).Replace("'", "''"), (disMemberInfo.PassWord ?? string.Empty).Replace("'", "''")), string.Format("[Id] = '{0}'", customer.Id));
                                }
                                // Links the member to the customer and writes back the AuditState
                                // and UseState values read at the start.
                                result = member_DAL.Update(string.Format("[CustomerId] = '{0}' , AuditState={1} , UseState={2}", customer.Id, disMemberInfo.AuditState, disMemberInfo.UseState), string.Format("[Id] = '{0}'", disMemberId));
                                phone = disMemberInfo.PhoneNumber;

                                if (result)
                                {
                                    // A LinkmanPhone of 0 is what the visitor path at the end of
                                    // this method stores. Such a record takes the member's phone
                                    // only when DistributionCheckCustomer finds no customer
                                    // already using it. Otherwise the member is set back to
                                    // AuditState 2 and UseState 2 with a review message.
                                    if (customer.LinkmanPhone == "0")
                                    {
                                        var existsCus = DistributionCheckCustomer(manufacturersId, affidataId, disMemberInfo.PhoneNumber);
                                        if (existsCus == null)
                                        {
                                            result = customerDal.Update(
                                                            string.Format(
                                                                "[StaffId] = '{0}', [LevelId] = '{1}', [LinkmanPhone] = '{2}', [DistributionMemberId] = 0 ",
                                                                disMemberInfo.FirstStaffid,
                                                                levelinfo.Id,
                                                                (disMemberInfo.PhoneNumber ?? string.Empty).Replace("'", "''")), string.Format("[Id] = '{0}'", customer.Id));
                                        }
                                        else
                                        {
                                            result = member_DAL.Update("[AuditState] = 2, UseState=2", string.Format("[Id] = '{0}'", disMemberId));
                                            message = "手机号已存在账号需要后台审核";
                                        }
                                    }
                                    else
                                    {
                                        // With a real phone on file, the member's phone, first
                                        // staff and the distribution level are written, and
                                        // DistributionMemberId is reset to 0.
                                        result = customerDal.Update(
                                                    string.Format("[StaffId] = '{0}', [LevelId] = '{1}', [LinkmanPhone] = '{2}', [DistributionMemberId] = 0 ",
                                                        disMemberInfo.FirstStaffid,
                                                        levelinfo.Id,
                                                        (disMemberInfo.PhoneNumber ?? string.Empty).Replace("'", "''")), string.Format("[Id] = '{0}'", customer.Id));
                                    }

                                    // The role is raised to DistributionMember only when both the
                                    // member link and the customer update succeeded. The inviter
                                    // is then notified by type, and the member's own open id
                                    // receives the apply template.
                                    if (result)
                                    {
                                        role = "DistributionMember"; //认证分销员
                                        LoginData inviterInfo = new AccountBll().GetAccountInfo(disMemberInfo.InviterId);
                                        if (inviterInfo != null && inviterInfo.Type == 3)
                                        {
                                            wxtpl_BLL.DistributionSendTemplateMsg_Staff(manufacturersId, affidataId, disMemberInfo.InviterId, WXTemplateMsgType.AutoDisMemberApply_StaffContent, new string[] { nickName, disMemberInfo.PhoneNumber, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                                        }
                                        if (inviterInfo != null && inviterInfo.Type == 2)
                                        {
                                            wxtpl_BLL.DistributionSendTemplateMsg_Cu(manufacturersId, affidataId, disMemberInfo.InviterId, WXTemplateMsgType.AutoDisMemberApply_StaffContent, new string[] { nickName, disMemberInfo.PhoneNumber, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                                        }
                                        wxtpl_BLL.DistributionSendTemplateMsg(manufacturersId, affidataId, openId, WXTemplateMsgType.DisMemberApply_MemberApply, new string[] { nickName, disMemberInfo.PhoneNumber, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No customer is bound to the open id, so the member's phone is
                            // matched against the name, phone and account of customers under the
                            // related party.
                            customer = DistributionCheckCustomer(manufacturersId, affidataId, disMemberInfo.PhoneNumber);
                            if (customer != null)
                            {
                                if (customer.IsMultiLevel)
                                {
                                    member_DAL.Update("[AuditState] = 3", string.Format("[Id] = '{0}'", disMemberId));
                                    message = "该号码被多级账号使用，无法成为分销员";
                                }
                                else
                                {
                                    Model.DistributionMember disMember2 = member_DAL.GetModel(string.Format("[QuarazoDataId] = '{0}' AND  [CustomerId]='{1}'", affidataId, customer.Id));
                                    if (
                                        customer.LevelId == levelinfo.Id
                                        && disMember2 == null
                                        && customer.Password == MD5encryption.MD5("DEFAULT_PASSWORD")
                                        ) //开启：会员用新账号和新密码,登录账号的密码进行自动更新
                                    {
                                        customerDal.Update(string.Format("[Account] = '{0}', [Password] = '{1}'", (disMemberInfo.Account ?? string.Empty).Replace("'", "''"), (disMemberInfo.PassWord ?? string.Empty).Replace("'", "''")), string.Format("[Id] = '{0}'", customer.Id));
                                    }
                                    // Same link and level update as in the bound-customer branch,
                                    // except that LinkmanPhone is left unchanged here.
                                    result = member_DAL.Update(string.Format("[CustomerId] = '{0}' , AuditState={1} , UseState={2}", customer.Id, disMemberInfo.AuditState, disMemberInfo.UseState), string.Format("[Id] = '{0}'", disMemberId));
                                    if (result)
                                    {
                                        result = customerDal.Update(
                                                    string.Format("[StaffId] = '{0}', [LevelId] = '{1}', [DistributionMemberId] = 0 ",
                                                        disMemberInfo.FirstStaffid,
                                                        levelinfo.Id), string.Format("[Id] = '{0}'", customer.Id));
                                        if (result)
                                        {
                                            role = "DistributionMember"; //认证分销员
                                            LoginData inviterInfo = new AccountBll().GetAccountInfo(disMemberInfo.InviterId);
                                            if (inviterInfo != null && inviterInfo.Type == 3)
                                            {
                                                wxtpl_BLL.DistributionSendTemplateMsg_Staff(manufacturersId, affidataId, disMemberInfo.InviterId, WXTemplateMsgType.AutoDisMemberApply_StaffContent, new string[] { nickName, disMemberInfo.PhoneNumber, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                                            }
                                            if (inviterInfo != null && inviterInfo.Type == 2)
                                            {
                                                wxtpl_BLL.DistributionSendTemplateMsg_Cu(manufacturersId, affidataId, disMemberInfo.InviterId, WXTemplateMsgType.AutoDisMemberApply_StaffContent, new string[] { nickName, disMemberInfo.PhoneNumber, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                                            }
                                            wxtpl_BLL.DistributionSendTemplateMsg(manufacturersId, affidataId, openId, WXTemplateMsgType.DisMemberApply_MemberApply, new string[] { nickName, disMemberInfo.PhoneNumber, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                                        }
                                    }
                                    // customerId and phone are reported for the matched customer
                                    // even when the updates above failed.
                                    customerId = customer.Id;
                                    phone = disMemberInfo.PhoneNumber;
                                }
                            }
                            else
                            {
                                // A brand-new customer uses the member's own account if one is
                                // set. Otherwise it uses the phone, with four random characters
                                // appended when accountCkList finds the phone already in use as an
                                // account.
                                IList<LoginData> loinlist = new AccountBll().accountCkList(disMemberInfo.PhoneNumber);
                                int twoList = loinlist != null ? loinlist.Count : 0;
                                string account2 = disMemberInfo.PhoneNumber;
                                if (twoList > 0)
                                {
                                    account2 = disMemberInfo.PhoneNumber + GetRandomId.GenerateUniqueNumLetter(4);
                                }
                                string linkPhone = disMemberInfo.PhoneNumber;
                                string cuname = string.IsNullOrEmpty(nickName) ? linkPhone : nickName;

                                // LevelNum is 2 directly under the manufacturer, otherwise one
                                // more than the related party's GetMultiLevelNum. For example, a
                                // related party with two multi-level parents has number 3, so the
                                // new customer gets 4.
                                customer = new Model.CustomerData()
                                {
                                    Id = Guid.NewGuid(),
                                    ManufacturersId = manufacturersId,
                                    CustomerName = cuname,
                                    Account = string.IsNullOrWhiteSpace(disMemberInfo.Account) ? account2 : disMemberInfo.Account,
                                    Password = string.IsNullOrWhiteSpace(disMemberInfo.PassWord) ? MD5encryption.MD5("DEFAULT_PASSWORD") : disMemberInfo.PassWord,
                                    CreateTime = DateTime.Now,
                                    LevelId = levelinfo.Id,
                                    ParentId = affidataId,
                                    SignedBeginTime = DateTime.Now,
                                    SignedEndTime = DateTime.Now,
                                    LinkmanName = nickName,
                                    LinkmanPhone = linkPhone,
                                    Release = true,
                                    IsBan = false,
                                    IsMultiLevel = false,
                                    StaffId = disMemberInfo.FirstStaffid,
                                    AccountType = (int)AccountType.GeneralUser,
                                    BindStaffTime = DateTime.Now,
                                    BindDisMemberTime = TimeHelper.SqlMinTime,
                                    IsStaffRead = false,
                                    LevelNum = manufacturersId == affidataId ?
                                                    2 :
                                                      GetMultiLevelNum(affidataId) + 1,
                                    Source = 2
                                };

                                //1:理论上不存在该账号（账号=随机10）
                                result = customerDal.Add(customer);
                                // The insert above went through customerDal directly, so
                                // AddCustomer's TGR insert and point setup do not run for this
                                // record. The member is linked and the role raised only after the
                                // insert succeeded.
                                if (result)
                                {
                                    result = member_DAL.Update(string.Format("[CustomerId] = '{0}',AuditState={1},UseState={2}", customer.Id, disMemberInfo.AuditState, disMemberInfo.UseState), string.Format("[Id] = '{0}'", disMemberId));
                                    if (result)
                                    {
                                        role = "DistributionMember"; //认证分销员
                                        LoginData inviterInfo = new AccountBll().GetAccountInfo(disMemberInfo.InviterId);
                                        if (inviterInfo != null && inviterInfo.Type == 3)
                                        {
                                            wxtpl_BLL.DistributionSendTemplateMsg_Staff(manufacturersId, affidataId, disMemberInfo.InviterId, WXTemplateMsgType.AutoDisMemberApply_StaffContent, new string[] { nickName, disMemberInfo.PhoneNumber, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                                        }
                                        if (inviterInfo != null && inviterInfo.Type == 2)
                                        {
                                            wxtpl_BLL.DistributionSendTemplateMsg_Cu(manufacturersId, affidataId, disMemberInfo.InviterId, WXTemplateMsgType.AutoDisMemberApply_StaffContent, new string[] { nickName, disMemberInfo.PhoneNumber, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                                        }
                                        wxtpl_BLL.DistributionSendTemplateMsg(manufacturersId, affidataId, openId, WXTemplateMsgType.DisMemberApply_MemberApply, new string[] { nickName, linkPhone, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                                    }
                                    customerId = customer.Id;
                                    phone = linkPhone;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Visitor path. A member at DistributionLevel 1 needs OneRecruitState switched
                    // on, and one at level 2 needs TwoRecruitState; other levels skip both checks.
                    if (disMemberInfo.DistributionLevel == 1 && obj_DistributionCommission.OneRecruitState == 0) //一级分享购买板块状态
                    {
                        return false;
                    }
                    else if (disMemberInfo.DistributionLevel == 2 && obj_DistributionCommission.TwoRecruitState == 0) //二级分享购买板块状态
                    {
                        return false;
                    }
                    else
                    {
                        // Only a member with UseState 1 can take on customers; any other value
                        // leaves result false.
                        if (disMemberInfo.UseState == 1)
                        {
                            // cusInfo is the member's own customer record. Its StaffId becomes the
                            // staff of the visitor customer bound or created below.
                            var cusInfo = customerDal.GetModel(disMemberInfo.CustomerId);

                            var customer = autho_DAL.GetAuthorizeBindCustomer(affidataId, openId); //通过openid获取客户信息
                            if (customer != null)
                            {
                                // Multi-level visitors are left untouched. orgStaffId holds the
                                // visitor's current DistributionMemberId as text, with 0 meaning
                                // none, and is used afterwards to notify the previous member of
                                // the change.
                                if (!customer.IsMultiLevel)
                                {
                                    string setAtt = string.Empty;
                                    string orgStaffId = customer.DistributionMemberId.ToString();
                                    // A visitor at the distribution level who has a member row is
                                    // rebound only when that row is unreleased or not at
                                    // AuditState 1, and the visitor has no staff. A visitor
                                    // without a member row is rebound only while its LinkmanPhone
                                    // is still 0.
                                    if (customer.LevelId == levelinfo.Id)
                                    {
                                        Model.DistributionMember disMemberAdmin = member_DAL.GetModel(string.Format("[QuarazoDataId] = '{0}' AND  [CustomerId]='{1}'", affidataId, customer.Id));
                                        if (disMemberAdmin != null)
                                        {
                                            if ((!disMemberAdmin.Release || disMemberAdmin.AuditState != 1) && customer.StaffId == Guid.Empty) //分销会员称作分销客户
                                            {
                                                // Binds the visitor to this member and to the
                                                // member's staff, sets the distribution level, and
                                                // stamps both bind times with the current time.
                                                setAtt = string.Format("[StaffId] = '{0}', [DistributionMemberId] = '{1}', [LevelId] = '{2}',BindStaffTime='{3}', BindDisMemberTime='{3}'",
                                                            cusInfo.StaffId,
                                                            disMemberId,
                                                            levelinfo.Id,
                                                            DateTime.Now
                                                            );
                                                result = customerDal.Update(setAtt, string.Format("[Id] = '{0}'", customer.Id));
                                                if (result)
                                                {
                                                    role = "DistributionCustomer";
                                                    wxtpl_BLL.DistributionSendTemplateMsg_Cu(manufacturersId, affidataId, disMemberInfo.CustomerId, WXTemplateMsgType.DisCustomerSubmitApply_OldMemberContent,
                                                       new string[] { nickName, customer.LinkmanPhone, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                                                    // The previous member is told about the change only
                                                    // when there was one and it differs from the new
                                                    // member. That member must also still have UseState
                                                    // 1 and be released.
                                                    if (orgStaffId != "0" && orgStaffId != disMemberId)
                                                    {
                                                        var orgStaffmodel = member_DAL.GetModel(string.Format("[Id] = '{0}' AND [UseState] = 1 AND Release = 1", orgStaffId));
                                                        if (orgStaffmodel != null)
                                                        {
                                                            wxtpl_BLL.DistributionSendTemplateMsg_Cu(manufacturersId, affidataId, orgStaffmodel.CustomerId, WXTemplateMsgType.DisCustomerChangeStaff_OldMemberContent,
                                                               new string[] { nickName, customer.LinkmanPhone, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {

                                            if (customer.LinkmanPhone == "0")
                                            {
                                                setAtt = string.Format("[StaffId] = '{0}', [DistributionMemberId] = '{1}',BindStaffTime='{2}', BindDisMemberTime='{2}'",
                                                       cusInfo.StaffId,
                                                       disMemberId,
                                                        DateTime.Now
                                                       );
                                                result = customerDal.Update(setAtt, string.Format("[Id] = '{0}'", customer.Id));
                                                if (result)
                                                {
                                                    role = "DistributionCustomer";
                                                    wxtpl_BLL.DistributionSendTemplateMsg_Cu(manufacturersId, affidataId, disMemberInfo.CustomerId, WXTemplateMsgType.DisCustomerSubmitApply_OldMemberContent,
                                                       new string[] { nickName, customer.LinkmanPhone, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                                                    if (orgStaffId != "0" && orgStaffId != disMemberId)
                                                    {
                                                        var orgStaffmodel = member_DAL.GetModel(string.Format("[Id] = '{0}' AND [UseState] = 1 AND Release = 1", orgStaffId));
                                                        if (orgStaffmodel != null)
                                                        {
                                                            wxtpl_BLL.DistributionSendTemplateMsg_Cu(manufacturersId, affidataId, orgStaffmodel.CustomerId, WXTemplateMsgType.DisCustomerChangeStaff_OldMemberContent,
                                                               new string[] { nickName, customer.LinkmanPhone, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (customer.StaffId == Guid.Empty)
                                    {
                                        // A visitor at any other level is taken over, and moved to
                                        // the distribution level, only while it has no staff
                                        // assigned.
                                        setAtt = string.Format("[StaffId] = '{0}', [DistributionMemberId] = '{1}', [LevelId] = '{2}',BindStaffTime='{3}', BindDisMemberTime='{3}'",
                                                            cusInfo.StaffId,
                                                            disMemberId,
                                                            levelinfo.Id,
                                                            DateTime.Now
                                                            );
                                        result = customerDal.Update(setAtt, string.Format("[Id] = '{0}'", customer.Id));
                                        if (result)
                                        {
                                            role = "DistributionCustomer";
                                            wxtpl_BLL.DistributionSendTemplateMsg_Cu(manufacturersId, affidataId, disMemberInfo.CustomerId, WXTemplateMsgType.DisCustomerSubmitApply_OldMemberContent,
                                               new string[] { nickName, customer.LinkmanPhone, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                                            if (orgStaffId != "0" && orgStaffId != disMemberId)
                                            {
                                                var orgStaffmodel = member_DAL.GetModel(string.Format("[Id] = '{0}' AND [UseState] = 1 AND Release = 1", orgStaffId));
                                                if (orgStaffmodel != null)
                                                {
                                                    wxtpl_BLL.DistributionSendTemplateMsg_Cu(manufacturersId, affidataId, orgStaffmodel.CustomerId, WXTemplateMsgType.DisCustomerChangeStaff_OldMemberContent,
                                                          new string[] { nickName, customer.LinkmanPhone, Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // An unknown visitor gets a new customer. The account is the
                                // nickname plus four random digits. The name is the nickname, with
                                // four random characters added when CheckCusName finds it already
                                // used under the related party.
                                var _randomAccount = nickName + GetRandomId.GenerateUniqueNumber(4); //账号为微信名称
                                var customerName = nickName;

                                if (CheckCusName(affidataId, Guid.Empty, customerName))
                                {
                                    customerName += GetRandomId.GenerateUniqueNumLetter(4);
                                }

                                // LinkmanPhone 0 marks a record that has no phone yet; the
                                // DisMember paths above treat 0 specially when such a customer
                                // later becomes a member. The password is the MD5 of the fixed
                                // default literal.
                                customer = new Model.CustomerData()
                                {
                                    Id = Guid.NewGuid(),
                                    ManufacturersId = manufacturersId,
                                    CustomerName = customerName,
                                    Account = _randomAccount,
                                    Password = MD5encryption.MD5("DEFAULT_PASSWORD"),
                                    CreateTime = DateTime.Now,
                                    LevelId = levelinfo.Id,
                                    ParentId = affidataId,
                                    SignedBeginTime = DateTime.Now,
                                    SignedEndTime = DateTime.Now,
                                    LinkmanName = nickName,
                                    LinkmanPhone = "0",
                                    Release = true,
                                    IsBan = false,
                                    IsMultiLevel = false,
                                    StaffId = cusInfo.StaffId,
                                    AccountType = (int)AccountType.GeneralUser,
                                    DistributionMemberId = Transform.TransInt64(disMemberId),
                                    BindStaffTime = DateTime.Now,
                                    BindDisMemberTime = DateTime.Now,
                                    IsStaffRead = false,
                                    LevelNum = manufacturersId == affidataId ?
                                                    2 :
                                                      GetMultiLevelNum(affidataId) + 1,
                                    Source = 2
                                };
                                // Added through customerDal directly, so AddCustomer's TGR insert
                                // and point setup are skipped. The sharing member is notified with
                                // a fixed not-activated text in place of the phone.
                                result = customerDal.Add(customer);

                                if (result)
                                {
                                    customerId = customer.Id;
                                    role = "DistributionCustomer";
                                    wxtpl_BLL.DistributionSendTemplateMsg_Cu(manufacturersId, affidataId, disMemberInfo.CustomerId, WXTemplateMsgType.DisCustomerSubmitApply_OldMemberContent,
                                               new string[] { nickName, "未激活", Transform.TimeToString(DateTime.Now, TimeTransCategory.DateTime) });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the method returns the last value of result, which can
                // be true if a write had succeeded before the failure.
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }


        /// <summary>
        /// 更新禁用状态
        /// </summary>
        /// <param name="systemUserAccount"></param>
        /// <param name="id"></param>
        /// <param name="banState"></param>
        /// <returns></returns>
        public bool UpdateBan(string systemUserAccount, Guid id, bool banState)
        {
            // The record is read before and after the write, so the log and the TGR sync receive
            // real old and new versions. The write itself goes to customerDal directly, so the
            // overridden Update's own sync does not run as well.
            var old = GetModel(id);
            // banState is written as 1 or 0 into IsBan for the single row with this id.
            var result = customerDal.Update(string.Format("[IsBan]={0}", (banState ? 1 : 0)), string.Format("[Id]='{0}'", id));
            if (result)
            {
                var newItem = GetModel(id);
                AddCustomerLog(systemUserAccount, old, newItem);
                TGRCustomerUpdate(old, newItem);
            }
            return result;
        }

        /// <summary>
        /// 转为正式账号
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="cids"></param>
        /// <param name="affidataId"></param>
        /// <param name="systemUserId"></param>
        /// <param name="accountType"></param>
        /// <returns></returns>
        public ReturnData UpdateFormalCustomer(Guid mid, string cids, Guid affidataId, Guid systemUserId, AccountType accountType)
        {
            // cids is a comma-separated list. Entries that are blank after trimming are skipped,
            // and the others are parsed with TransGuid.
            ReturnData returnData = new ReturnData();
            WXTemplateBll wxTemplateBll = new WXTemplateBll(_dbName);
            string[] idList = cids.Split(',');
            List<bool> resultList = new List<bool>();
            List<string> messageList = new List<string>();
            CustomerAccountBll caBll = new CustomerAccountBll(_dbName);
            // The quota is checked once, before the loop. A true result means no more formal
            // accounts may be opened, so nothing is changed and the limit message is returned.
            if (caBll.CheckMultilevelAccount_New(affidataId))
            {
                returnData.Message = "操作失败,当前可使用的正式客户账号数量已达上限";
                return returnData;
            }
            StaffDataBll staffBll = new StaffDataBll(_dbName);
            try
            {
                for (int i = 0; i < idList.Count(); i++)
                {
                    if (idList[i].Trim() != "")
                    {
                        var id = Transform.TransGuid(idList[i]);
                        // Each customer must pass StaffDataBll's staff check and its visit-power
                        // check against the customer's parent. Items failing either check add
                        // nothing to resultList.
                        var item = customerDal.GetModel(id);
                        if (staffBll.CheckQuarazoStaff(item, systemUserId, (int)accountType))
                        {
                            if (staffBll.CheckVisitPower(item.ManufacturersId, item.ParentId, item.ParentId, systemUserId,
                                accountType, false, PowerNo.NoPower))
                            {

                                // Account type 1 is written through customerDal, so no log or TGR
                                // sync follows. returnData is rebuilt by BathAction after every
                                // item, so after the loop it summarises all processed items; with
                                // none processed it stays the initial empty ReturnData.
                                returnData.Result = UpdateAccountType(id, 1);
                                resultList.Add(returnData.Result);
                                messageList.Add(returnData.Message);
                                returnData = BathAction(resultList, messageList, "转为正式客户");

                                // The template message is sent whether or not the account-type
                                // update succeeded.
                                wxTemplateBll.UpdateFormalSendTemplateMsg(mid, affidataId, id);

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // An exception clears Message and sets Result false, discarding the summary built
                // so far.
                returnData.Message = "";
                returnData.Result = false;
                ExceptionHandler.HandleException(ex);
            }

            return returnData;
        }
        /// <summary>
        /// Collapses per-item results into one ReturnData. All successful gives Result true with
        /// action plus 成功. None successful gives false with action plus 失败 and the failure
        /// messages. A mix gives true with 部分, action, 成功 and the failure messages; for example
        /// [true, false, true] with message x on the failure gives Result true and the partial text
        /// ending in x.
        /// </summary>
        public ReturnData BathAction(List<bool> resultList, List<string> messageList, string actionName)
        {
            ReturnData returnData = new ReturnData();
            int successCount = 0;
            StringBuilder messageBuilder = new StringBuilder();
            for (int i = 0; i < resultList.Count(); i++)
            {
                if (resultList[i])
                {
                    successCount++;
                }
                else
                {
                    // With more than one item, each failure message is prefixed with a space; a
                    // single item's message is used as is.
                    if (resultList.Count() > 1)
                    {
                        messageBuilder.AppendFormat(" {0}", messageList[i]);
                    }
                    else
                    {
                        messageBuilder.Append(messageList[i]);
                    }
                }
            }
            // With an empty resultList both the all-success and the no-success branches match. The
            // no-success branch runs second, so the result is false with the failure text.
            if (successCount == resultList.Count())
            {
                returnData.Result = true;
                returnData.Message = string.Format("{0}成功", actionName);
            }

            if (successCount == 0)
            {
                returnData.Result = false;
                if (resultList.Count() > 1)
                {
                    returnData.Message = string.Format("{0}失败 {1}", actionName, messageBuilder.ToString());
                }
                else
                {
                    var message = messageBuilder == new StringBuilder() ? string.Empty : "，" + messageBuilder.ToString();
                    returnData.Message = string.Format("{0}失败{1}", actionName, message);
                }
            }

            if (successCount > 0 && successCount < resultList.Count())
            {
                returnData.Result = true;
                returnData.Message = string.Format("部分{0}成功 {1}", actionName, messageBuilder.ToString());
            }

            return returnData;
        }

        public bool UpdatePassword(Guid id, string newPassword)
        {
            Model.CustomerData oldItem = null;
            #region
            try
            {
                oldItem = GetModel(id);
                // A log entry is written only for an existing customer whose stored password
                // string differs from newPassword; the raw strings are compared.
                if (oldItem != null && oldItem.Id != Guid.Empty && !oldItem.Password.Equals(newPassword))
                {
                    // Frame 1 of the current stack trace is the caller, so the log records the
                    // calling method and its declaring type as Action, ActionName and Position.
                    var stackFrameItem = new System.Diagnostics.StackTrace(true);
                    new OperationLogbll().Add(new Model.OperationLog()
                    {
                        Id = Guid.NewGuid(),
                        ManufacturersId = oldItem.ManufacturersId,
                        Action = stackFrameItem.GetFrame(1).GetMethod().Name,
                        ActionName = stackFrameItem.GetFrame(1).GetMethod().ReflectedType.Name,
                        CreateTime = DateTime.Now,
                        Position = stackFrameItem.GetFrame(1).GetMethod().ReflectedType.Name + "/" + stackFrameItem.GetFrame(1).GetMethod().Name,
                        Message = "客户修改密码",
                        AccountId = id,
                        AccountName = oldItem.CustomerName
                    });
                }
            }
            catch (Exception ex)
            {
                // A logging failure is reported with its own text and does not stop the password
                // update that follows.
                ExceptionHandler.HandleException(ex, "客户修改密码写日志失败！");
            }
            #endregion
            // The password is written even when the log step was skipped or failed.
            var result = customerDal.UpdatePawwword(id, newPassword);
            if (result)
            {
                try
                {
                    // The customer's own TGR password is synced first, then one linked account.
                    // That is the parent for a File-type account ending in -share, the staff
                    // record for a staff-linked account ending in -staff, or the File-type child
                    // account for a multi-level customer. Only the TGR side of the linked account
                    // is updated here.
                    TGRCustomerUpdatePassword(id, newPassword);
                    var cus = GetModel(id);
                    // Account suffixes are compared after lower-casing the account, so the check
                    // ignores letter case.
                    if (cus.AccountType == (int)AccountType.File && cus.Account.ToLower().EndsWith("-share"))
                    {
                        TGRCustomerUpdatePassword(cus.ParentId, newPassword);
                    }
                    else if (cus.StaffAccount != Guid.Empty && cus.Account.ToLower().EndsWith("-staff"))
                    {
                        new StaffDataBll(_dbName).TGRStaffUpdatePassword(cus.StaffAccount, newPassword);
                    }
                    else if (cus.IsMultiLevel)
                    {
                        string where = string.Format("[ParentId]='{0}' AND AccountType='{1}'", id, (int)AccountType.File);
                        // The share account is read through the guest-including list. If none
                        // exists, the null result throws at shareCu.Id and the catch logs it.
                        Model.CustomerData shareCu = GetModelContainGuest(where);
                        TGRCustomerUpdatePassword(shareCu.Id, newPassword);
                    }
                }
                catch (Exception ex)
                {
                    // Sync failures are logged; the return value still reflects the DAL password
                    // write alone.
                    ExceptionHandler.HandleException(ex);
                }
            }
            return result;
        }

        /// <summary>
        /// 设置员工
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public bool UpdateAttrStaff(Guid customerId, Guid staffId)
        {
            // A single UPDATE sets the new staff. The CASE expressions read the row's previous
            // staffId, because SQL Server evaluates SET expressions on the values before the
            // update. Changing from staff A to B sets OldStaffId to A, BindStaffTime to now and
            // IsStaffRead to 0. Setting A again keeps the time and read flag and sets OldStaffId
            // to the empty GUID.
            return customerDal.Update(string.Format("[staffId]='{0}'," +
                                       "[OldStaffId]=(CASE WHEN [staffId]<>'{0}' THEN [staffId] ELSE '{2}' END),\r\n                        " +
                                       "[BindStaffTime] = (CASE WHEN[staffId] <> '{0}' THEN '{1}' ELSE [BindStaffTime] END),\r\n                        " +
                                       "[IsStaffRead] = (CASE WHEN[staffId] <> '{0}' THEN 0 ELSE [IsStaffRead] END)",
                                       staffId, DateTime.Now, Guid.Empty), string.Format("[Id]='{0}'", customerId));
        }

        /// <summary>
        /// 绑定员工
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public bool BindQuarazoStaff(Guid customerId, Guid staffId)
        {
            // Unlike UpdateAttrStaff, this resets the bind time and the unread flag on every call
            // and leaves OldStaffId as it was.
            return customerDal.Update(string.Format("[staffId]='{0}', " +
                                      "[BindStaffTime] ='{1}', " +
                                      "[IsStaffRead] = 0 ",
                                      staffId, DateTime.Now, Guid.Empty), string.Format("[Id]='{0}'", customerId));
        }


        /// <summary>
        /// 正式客户转正式账号
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public bool UpdateAccountType(Guid customerId, int accounttype)
        {
            // Writes straight through customerDal, so no customer log or TGR sync follows. Callers
            // in this class pass 1 to turn a customer into a formal account.
            return customerDal.Update(string.Format("[AccountType]={0}", accounttype), string.Format("[Id]='{0}'", customerId));
        }

        /// <summary>
        /// 客户删除，加上系列相关记录
        /// </summary>
        /// <param name="cids"></param>
        /// <returns></returns>
        public ReturnData DeleteAll(string cids, string deletePath)
        {
            ReturnData returnData = new ReturnData();
            List<bool> resultList = new List<bool>();
            List<string> messageList = new List<string>();
            // Each non-blank id is deleted with directDel false, so a customer with distribution
            // member rows fails inside a batch with a request to delete it on its own. BathAction
            // merges the outcomes under the label 删除客户.
            string[] customerIds = cids.Split(',');
            for (int i = 0; i < customerIds.Count(); i++)
            {
                if (customerIds[i].Trim() != "")
                {
                    returnData = DeleteAll(Transform.TransGuid(customerIds[i]), deletePath, false);
                    resultList.Add(returnData.Result);
                    messageList.Add(returnData.Message);
                }
            }
            return BathAction(resultList, messageList, "删除客户");
        }


        /// <summary>
        /// 客户删除，加上系列相关记录
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public ReturnData DeleteAll(Guid customerId, string deletePath, bool directDel = false)
        {
            // A fresh order DAL and member BLL are created on every call and stored in the fields.
            orderDal = new OrderDataDal(_dbName);
            disMemberBll = new DistributionMemberBll(_dbName);
            MemberPointOrderData memberpointoAta = new MemberPointOrderData(_dbName);
            ReturnData returnData = new ReturnData();
            // cuItem is read for the message text and for the share-account name used after
            // deletion.
            Model.CustomerData cuItem = GetModel(customerId);
            // Guards, in order: released orders, released point orders, released child customers,
            // then released distribution member rows unless directDel is true. The first hit
            // returns its message with Result false, and the member guard also sets State 1001.
            if (orderDal.Exists(string.Format("[CustomerId]='{0}' AND [Release]=1", customerId)))
            {
                returnData.Message = "存在订单使用客户" + cuItem.CustomerName + "，不能删除";
                return returnData;
            }
            if (memberpointoAta.Exists(string.Format("[CustomerId]='{0}' AND [Release]=1", customerId)))
            {
                returnData.Message = "存在积分订单使用客户" + cuItem.CustomerName + "，不能删除";
                return returnData;
            }
            if (customerDal.Exists(string.Format("[ParentId]='{0}' AND [Release]=1", customerId)))
            {
                returnData.Message = "用户" + cuItem.CustomerName + "存在所属客户，不能删除";
                return returnData;
            }
            if (!directDel && disMemberBll.Exists(string.Format("[CustomerId]='{0}' AND [Release]=1", customerId)))
            {
                returnData.Message = "用户" + cuItem.CustomerName + "存在分销员申请，请单条操作删除";
                returnData.State = 1001;
                return returnData;
            }
            // The multi-level flag is read while the row still exists and is passed to
            // DeleteWithSeries.
            bool isMultiLevel = customerDal.Exists(string.Format("[Id]='{0}' AND [Release]=1 AND [IsMultiLevel]=1", customerId));

            if (customerDal.DeleteWithSeries(customerId, isMultiLevel))
            {
                try
                {
                    // After the series delete, the TGR side drops the customer, its guest-{id}
                    // account and its {Account}-Share child. Failures here are logged and do not
                    // change the result.
                    TGRCustomerDelete(customerId);
                    TGRCustomerDeleteByWhere(string.Format("account='guest-{0}'", customerId));
                    TGRCustomerDeleteByWhere(string.Format("ParentId='{0}' AND Account='{1}'", customerId, cuItem.Account + "-Share"));
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                }
                // The folder at deletePath is removed recursively after a successful delete. This
                // call is outside the try, so an IO error propagates to the caller.
                if (Directory.Exists(deletePath))
                {
                    Directory.Delete(deletePath, true);
                }
            }
            else
            {
                returnData.Message = "删除失败";
                return returnData;
            }
            returnData.Result = true;
            return returnData;
        }


        /// <summary>
        /// 获取预存款合计
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public decimal GetDepositSum(string wheres)
        {
            // Adds up the deposits the DAL returns for the where clause; no rows give 0.
            decimal sDeposits = 0;
            List<decimal> _deposits = customerDal.GetDeposit(wheres);
            for (int i = 0; i < _deposits.Count; i++)
            {
                sDeposits += _deposits[i];
            }
            return sDeposits;
        }

        #region 开通多级


        /// <summary>
        /// 设置为多级客户
        /// </summary>
        /// <param name="manufacturersId">生产商ID</param>
        /// <param name="affidataId">关联方ID</param>
        /// <param name="item">客户</param>
        /// <returns></returns>
        public bool SetMultiLievel(Guid manufacturersId, Guid affidataId, Model.CustomerData item, string oldPhyPath,
            string newPhyPath, string systemUserAccount)
        {
            // Before the DAL switches the customer to multi-level, the parent's released
            // advertisements and their image files are copied to a customer that has none of its
            // own. If the DAL call fails, the new image folders are removed again.
            advertisementBll = new AdvertisementDataBll(_dbName);
            List<Model.AdvertisementData> advertisementList = new List<Model.AdvertisementData>();
            // A customer that already has released advertisements keeps them, and
            // advertisementList stays empty.
            if (!advertisementBll.Exists(string.Format("[ManufacturersId]='{0}' AND [Release]=1", item.Id)))
            {
                advertisementList = advertisementBll.GetModelList(string.Format("[ManufacturersId]='{0}' AND [Release]=1", item.ParentId));
                for (int i = 0; i < advertisementList.Count(); i++)
                {
                    string orgPath = Path.Combine(oldPhyPath, advertisementList[i].Id.ToString());
                    // Each copied advertisement gets a new id, and its folder under newPhyPath is
                    // named after that id. The old id is used only to find the source folder under
                    // oldPhyPath.
                    advertisementList[i].Id = GetRandomId.CreateModelId();
                    string destPath = Path.Combine(newPhyPath, advertisementList[i].Id.ToString());
                    if (!Directory.Exists(destPath))
                    {
                        Directory.CreateDirectory(destPath);
                    }
                    advertisementList[i].ManufacturersId = item.Id;
                    // ItemId and Category are reset to 0 on the copies, and ManufacturersId now
                    // points at the new multi-level customer.
                    advertisementList[i].ItemId = 0;
                    advertisementList[i].Category = 0;
                    if (Directory.Exists(orgPath))
                    {
                        string orginImgPath = Path.Combine(orgPath, advertisementList[i].ImgName);
                        string newImgPath = Path.Combine(destPath, advertisementList[i].ImgName);
                        // The image is copied only when both the source folder and the file exist,
                        // overwriting any existing target file. The destination folder is created
                        // either way.
                        if (File.Exists(orginImgPath))
                        {
                            File.Copy(orginImgPath, newImgPath, true);
                        }
                    }
                }
            }

            // The DAL receives the rewritten advertisement list together with the customer id and
            // the operator account.
            if (customerDal.SetMultiLievel(manufacturersId, affidataId, item.Id, advertisementList, systemUserAccount))
            {
                // With a null model, SetCustomerNo reloads the customer, now multi-level, and
                // saves a new number if it has none.
                SetCustomerNo(item.Id, null);
                return true;
            }
            else
            {
                // The rollback removes only the folders created under newPhyPath; the source
                // images stay untouched.
                foreach (var advertisement in advertisementList)
                {
                    string advPath = Path.Combine(newPhyPath, advertisement.Id.ToString());
                    if (Directory.Exists(advPath))
                    {
                        Directory.Delete(advPath, true);
                    }
                }
                return false;
            }
        }


        /// <summary>
        /// 取消多级客户
        /// </summary>
        /// <param name="manufacturersId">生产商ID</param>
        /// <param name="affidataId">关联方ID</param>
        /// <param name="customerId">客户ID</param>
        /// <returns></returns>
        public bool CancelMultiLevel(Guid manufacturersId, Guid affidataId, Guid customerId, string systemUserAccount)
        {
            // Passes the request through to the DAL unchanged.
            return customerDal.CancelMultiLevel(manufacturersId, affidataId, customerId, systemUserAccount);
        }

        /// <summary>
        /// 检查客户手机号重复
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="linkmanphone"></param>
        /// <returns></returns>
        public bool CheckCusPhone(Guid quarazoDataId, Guid customerId, string linkmanphone)
        {
            bool result = false;
            // Reports whether another customer under quarazoDataId has the same linkman phone,
            // excluding customerId; Guid.Empty compares against all of them. A null phone is
            // compared as an empty string.
            var clist = GetModelList(string.Format(" ParentId='{0}' and id<>'{1}' and LinkmanPhone='{2}'", quarazoDataId, customerId, (linkmanphone ?? string.Empty).Replace("'", "''")));
            if (clist != null && clist.Count > 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 检查客户名称重复
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="customername"></param>
        /// <returns></returns>
        public bool CheckCusName(Guid quarazoDataId, Guid customerId, string customername)
        {
            bool result = false;
            // Quotes are doubled for the SQL literal. Unlike CheckCusPhone, a null name is not
            // replaced and throws at Replace.
            customername = customername.Replace("'", "''");
            var clist = GetModelList(string.Format(" ParentId='{0}' and id<>'{1}' and CustomerName='{2}'", quarazoDataId, customerId, customername));
            if (clist != null && clist.Count > 0)
            {
                result = true;
            }
            return result;
        }

        public int GetCount(string where)
        {
            // Passes the where clause to the DAL row count.
            return customerDal.GetCount(where);
        }

        /// <summary>
        /// 根据视图获得数据表列表
        /// </summary>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Paged read from the customer view; Counts is filled by the DAL.
            return customerDal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }


        /// <summary>
        /// 根据视图获得数据列表
        /// </summary>
        public DataTable GetListByView(string strWhere, string orderBy)
        {
            return customerDal.GetListByView(strWhere, orderBy);
        }



        /// <summary>
        /// 客户列表
        /// </summary>
        /// <returns></returns>
        public IList<View_Customer_Area_Level> GetListModelByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            // Same paged view read, with each row converted into a View_Customer_Area_Level
            // object.
            return DataTableHelper.DataTableToList<View_Customer_Area_Level>(customerDal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts));
        }

        /// <summary>
        /// 客户列表
        /// </summary>
        /// <returns></returns>
        public IList<View_Customer_Area_Level> GetListModelByView(string strWhere, string orderBy)
        {
            return DataTableHelper.DataTableToList<View_Customer_Area_Level>(customerDal.GetListByView(strWhere, orderBy));
        }

        public IList<Model.CustomerData> GetListCustomerModelByView(string strWhere, string orderBy = "")
        {
            // Maps the unpaged view rows onto CustomerData objects instead of the view type.
            return DataTableHelper.DataTableToList<Model.CustomerData>(customerDal.GetListByView(strWhere, orderBy));
        }


        /// <summary>
        /// 为员工客户列表生成where语句
        /// </summary>
        /// <param name="staffId"></param>
        /// <param name="isForCustomer"></param>
        /// <returns></returns>
        public string GetQuarazoStaffSearchStr(Guid staffId, bool isForCustomer)
        {
            // Builds a where clause that limits a staff member to its own customers plus those
            // granted through its CustomerIds and DepartmentIds settings. An unknown staff id
            // leaves the default 1=1.
            staffDal = new StaffDataDal(_dbName);
            string sqlWhere = "1=1";
            Model.StaffData staff = staffDal.GetModel(staffId);
            if (staff != null)
            {
                StringBuilder customerIdStr = new StringBuilder();
                // Any undefined text inside CustomerIds is replaced by the empty GUID before
                // parsing.
                string customerIds = staff.CustomerIds.Replace("undefined", Guid.Empty.ToString());
                // CustomerIds takes one of three forms: all (handled by the early return below),
                // cusser meaning customers whose StaffCommissionerId is this staff, or a comma
                // list of GUIDs.
                if (!string.IsNullOrEmpty(customerIds) && customerIds != "all")
                {
                    customerIdStr = new StringBuilder();
                    List<Guid> cids = new List<Guid>();
                    if (customerIds == "cusser")
                    {
                        IList<Model.CustomerData> cuList = GetModelList(string.Format(" StaffCommissionerId='{0}'", staffId));
                        if (cuList != null && cuList.Count > 0)
                        {
                            cids = cuList.Select(cus => cus.Id).ToList();
                        }
                    }
                    else
                    {
                        foreach (var item in customerIds.Split(','))
                        {
                            cids.Add(Transform.TransGuid(item));
                        }
                    }
                    if (cids != null)
                    {
                        for (int i = 0; i < cids.Count; i++)
                        {
                            // Each id is quoted and comma-separated, so two ids give 'id1','id2'.
                            customerIdStr.AppendFormat("'{0}'", cids[i]);
                            if (i < cids.Count - 1)
                            {
                                customerIdStr.Append(",");
                            }
                        }
                    }
                }
                string departmentIds = staff.DepartmentIds;
                if (!string.IsNullOrEmpty(departmentIds) && departmentIds != "all")
                {
                    // Selects customers whose staff belongs to one of the listed departments.
                    // charindex looks for ,dept, inside ,list, so departmentIds 3,15 match
                    // department 15 but not department 5.
                    string sqlstaffid = " StaffId in(  select Id from StaffData  where 1 = 1  and DepartmentId > 0  and charindex(',' + ltrim(DepartmentId) + ',', '," + departmentIds.Replace("'", "''") + ",')> 0  )";

                    var cList = GetModelList(sqlstaffid) ?? new List<Model.CustomerData>();
                    // A separating comma is added only when both the id list and the department
                    // list are non-empty.
                    if (customerIdStr.Length > 0 && cList.Count > 0)
                    {
                        customerIdStr.Append(",");
                    }
                    for (int i = 0; i < cList.Count; i++)
                    {
                        customerIdStr.AppendFormat("'{0}'", cList[i].Id);
                        if (i < cList.Count - 1)
                        {
                            customerIdStr.Append(",");
                        }
                    }
                }
                else if (departmentIds == "all")
                {
                    // Department access all discards the explicit id list and uses a subquery over
                    // every customer whose staff has a department greater than 0.
                    customerIdStr = new StringBuilder();
                    customerIdStr.Append(" select cd.Id from CustomerData cd,StaffData sd where cd.StaffId = sd.Id and sd.DepartmentId >0 ");
                }
                // CustomerIds all grants every row, whatever the department setting.
                if (customerIds == "all")
                {
                    return "1=1";
                }

                if (!string.IsNullOrEmpty(customerIdStr.ToString()))
                {
                    // isForCustomer picks the column: [Id] when filtering the customer table
                    // itself, [CustomerId] when filtering rows that refer to a customer. With no
                    // grants, only the StaffId match remains.
                    if (isForCustomer)
                    {
                        sqlWhere = string.Format(" ([StaffId]='{0}' OR [Id] IN({1}))", staffId, customerIdStr);
                    }
                    else
                    {
                        sqlWhere = string.Format(" ([StaffId]='{0}' OR [CustomerId] IN({1}))", staffId, customerIdStr);
                    }
                }
                else
                {
                    sqlWhere = string.Format(" [StaffId]='{0}'", staffId);
                }
            }
            return sqlWhere;
        }

        /// <summary>
        /// 获取客户配送方式
        /// </summary>
        /// <param name="customerId">客户ID</param>
        /// <returns></returns>
        public List<Model.LogisticsCompanyData> GetCusLogisticsCom(Guid customerId)
        {
            // Parses the customer's LogisticsCompanys text, for example [12:1],[15], into company
            // records. Brackets are stripped, the part before the colon is the id, and :1 marks
            // the default. Unknown customers, empty entries and ids without a company are skipped,
            // so the result can be empty.
            logisticsbll = new LogisticsCompanyDataBll(_dbName);
            var cusInfo = GetModel(customerId);
            if (cusInfo == null)
            {
                cusInfo = new Model.CustomerData();
            }
            List<Model.LogisticsCompanyData> list = new List<Model.LogisticsCompanyData>();
            Model.LogisticsCompanyData logisticsCompanyDataItem = null;
            if (!string.IsNullOrEmpty(cusInfo.LogisticsCompanys))//如果客户配送方式非空，分割ID，否则返回空数据集
            {
                string[] lpstr = cusInfo.LogisticsCompanys.Split(',');
                string[] lp2 = new string[] { "", "" };
                for (int i = 0; i < lpstr.Length; i++)
                {
                    if (string.IsNullOrEmpty(lpstr[i])) { continue; }
                    lp2 = lpstr[i].Replace("[", "").Replace("]", "").Split(':');
                    if (lp2.Length == 0) { continue; }
                    logisticsCompanyDataItem = logisticsbll.GetModel(Transform.TransInt64(lp2[0]));
                    if (logisticsCompanyDataItem == null) { continue; }
                    if (lp2.Length > 1 && lp2[1] == "1")
                    {
                        logisticsCompanyDataItem.IsDefault = true;
                    }
                    list.Add(logisticsCompanyDataItem);
                }
            }
            return list;
        }

        /// <summary>
        /// 合并存入客户物流方式
        /// </summary>
        /// <param name="customerId">客户ID</param>
        /// <param name="logisticsIds">配送方式逗号隔开</param>
        /// <param name="defaultId">是否默认配送方式</param>
        /// <param name="deleteIds">被删除的配送方式ID</param>
        /// <returns>数据格式：[Id:IsDefault],[Id2],[Id3]</returns>
        public string MergeLogisticsCompanys(Guid customerId, string logisticsIds, long defaultId, string deleteIds)
        {
            // Starts from the customer's current companies minus those in deleteIds, then appends
            // each positive id from logisticsIds that is not already present. The list is written
            // back in the bracket format with a trailing comma.
            var clist = new List<Model.LogisticsCompanyData>();
            var cusServiceList = GetCusLogisticsCom(customerId);
            var lids = string.IsNullOrEmpty(logisticsIds) ? new string[] { } : logisticsIds.Split(',');
            long def = defaultId;
            // deleteIds must not repeat an id, since ToDictionary throws on a duplicate key. An
            // empty string yields one empty key that matches no company id.
            var deletIdDic = deleteIds.Split(',').ToDictionary(x => x);
            foreach (var item in cusServiceList)
            {
                if (!deletIdDic.ContainsKey(item.Id.ToString()))
                {
                    clist.Add(new Model.LogisticsCompanyData() { Id = item.Id });
                }
            }
            long logisicsid = 0;
            string oldStr = "";
            for (int i = 0; i < lids.Length; i++)
            {
                logisicsid = Transform.TransInt64(lids[i]);
                if (logisicsid <= 0) { continue; }
                if (clist.Where(lc => lc.Id == logisicsid).Count() == 0)
                {
                    clist.Add(new Model.LogisticsCompanyData() { Id = logisicsid });
                }
            }

            if (def <= 0 && cusServiceList.Where(lc => lc.Id == defaultId).Count() > 0)
            {
                def = defaultId;
            }
            // Without a positive default, the first remaining company becomes the default.
            // Example: current [12:1],[15], logisticsIds 15,20, default 0 and no deletions give
            // [12:1],[15],[20],.
            if (def <= 0)
            {
                def = clist == null || clist.Count <= 0 ? 0 : clist[0].Id;
            }
            // At most one entry gets :1, and none does when the chosen default is no longer in the
            // list.
            foreach (var item in clist)
            {
                if (def == item.Id)
                {
                    oldStr += "[" + item.IdStr + ":1],";
                }
                else
                {
                    oldStr += "[" + item.IdStr + "],";
                }
            }
            return oldStr;

        }

        /// <summary>
        /// 更新客户物流方式
        /// </summary>
        /// <param name="customerId">客户ID</param>
        /// <param name="logisticsIds">被保存的配送方式id逗号隔开</param>
        /// <param name="isAppend">追加or覆盖 0覆盖，1追加</param>
        /// <param name="defaultId">是否默认配送方式</param>
        /// <returns>数据格式：[Id:IsDefault],[Id2],[Id3]</returns>
        public string UpdateLogisticsCompanys(Guid customerId, string logisticsIds, bool isAppend, long defaultId)
        {
            IList<Model.LogisticsCompanyData> clist = new List<Model.LogisticsCompanyData>();
            // Only positive ids are kept. If none are left, the method returns an empty string
            // without reading the customer.
            foreach (var item in logisticsIds.Split(','))
            {
                if (Transform.TransInt64(item) > 0)
                {
                    clist.Add(new Model.LogisticsCompanyData() { Id = Transform.TransInt64(item) });
                }
            }

            if (clist.Count == 0) { return ""; }

            long defaultId2 = defaultId;
            string deleteids = "";
            var cusServiceList = GetCusLogisticsCom(customerId);
            // Overwrite mode lists every current company as deleted, so the merge keeps only the
            // new ids; append mode deletes nothing.
            if (!isAppend)
            {
                cusServiceList.ForEach(lp =>
                {
                    deleteids += lp.Id.ToString() + ",";
                });
            }

            // The default is the given id, else the current default, else the first new id. In
            // append mode, current [12:1],[15], new 20 and default 0 give default 12 and the
            // result [12:1],[15],[20],.
            if (defaultId <= 0)
            {
                var df = cusServiceList.Where(lp => lp.IsDefault).FirstOrDefault();
                defaultId2 = df != null ? df.Id : 0;
            }
            if (defaultId2 <= 0)
            {
                defaultId2 = clist[0].Id;
            }
            return MergeLogisticsCompanys(customerId, logisticsIds, defaultId2, deleteids);
        }


        #region 成为多级客户分享图相关
        public override bool Exists(string where)
        {
            // Forwards the where clause to the DAL; IsMultiLevel and DeleteAll rely on this.
            return customerDal.Exists(where);
        }

        public override int DeleteByWhere(string where)
        {
            // Deletes through the DAL with no TGR sync or customer log.
            return customerDal.DeleteByWhere(where);
        }


        public override int DeleteByWhere(string where, System.Data.SqlClient.SqlTransaction tran)
        {
            return customerDal.DeleteByWhere(where, tran);
        }

        public override bool Update(string setAttSql, string where)
        {
            // Reads the matching rows before and after the write and calls TGRCustomerUpdate for
            // each id found in both snapshots. Rows that no longer match where after the update,
            // for example when setAttSql changes a column used in where, are not synced.
            IList<Model.CustomerData> oldlist = GetModelList(where);
            bool result = customerDal.Update(setAttSql, where);
            if (result)
            {
                if (oldlist != null && oldlist.Count > 0)
                {
                    IList<Model.CustomerData> newlist = GetModelList(where);
                    Model.CustomerData newcus = null;
                    foreach (var oldcus in oldlist)
                    {
                        newcus = newlist.Where(cus => cus.Id == oldcus.Id).FirstOrDefault();
                        if (newcus != null && newcus.Id != Guid.Empty)
                        {
                            TGRCustomerUpdate(oldcus, newcus);
                        }
                    }
                }
            }
            return result;
        }

        public override bool Update(string setAttSql, string where, System.Data.SqlClient.SqlTransaction tran)
        {
            // The transaction overload writes only through the DAL, without the before-and-after
            // sync of the overload above.
            return customerDal.Update(setAttSql, where, tran);
        }

        public override Model.CustomerData GetModel(string strWhere)
        {
            // Returns the first row the DAL returns for the where clause, or null when there is
            // none.
            var cList = GetModelList(strWhere);
            if (cList.Count <= 0) return null;
            return cList[0];
        }

        public Model.CustomerData GetModelContainGuest(string strWhere)
        {
            // Same as GetModel(string), but over the guest-including list.
            var cList = GetModelContainGuestList(strWhere);
            if (cList.Count <= 0) return null;
            return cList[0];
        }


        public override DataTable GetList(string strWhere)
        {
            return customerDal.GetList(strWhere);
        }

        public override DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
        {
            return customerDal.GetList(top, fileNames, strWhere, orderBy);
        }


        public override List<Model.CustomerData> GetModelList()
        {
            // An empty where string reads every row the DAL list query returns.
            DataTable ds = customerDal.GetList("");
            return DataTableToList(ds);
        }

        public override List<Model.CustomerData> GetModelList(string strWhere)
        {
            DataTable ds = customerDal.GetList(strWhere);
            return DataTableToList(ds);
        }

        public IList<Model.CustomerData> GetModelListByIds(List<Guid> idList)
        {
            // Ids are joined with plain commas, for example id1,id2, and passed to the string
            // overload.
            return GetModelListByIds(string.Join(",", idList));
        }

        public IList<Model.CustomerData> GetModelListByIds(string ids)
        {
            return DataTableHelper.DataTableToList<Model.CustomerData>(customerDal.GetModelListByIds(ids));
        }

        public IList<Model.CustomerData> GetExistsOrderCustomerListByIds(string ids)
        {
            return DataTableHelper.DataTableToList<Model.CustomerData>(customerDal.GetExistsOrderCustomerListByIds(ids));
        }

        public List<Model.CustomerData> GetModelContainGuestList(string strWhere)
        {
            DataTable ds = customerDal.GetContainGuestList(strWhere);
            return DataTableToList(ds);
        }

        public override List<Model.CustomerData> GetModelList(int top, string fileNames, string strWhere, string orderBy)
        {
            DataTable ds = customerDal.GetList(top, fileNames, strWhere, orderBy);
            return DataTableToList(ds);
        }

        public override List<Model.CustomerData> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            DataTable ds = customerDal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return DataTableToList(ds);
        }

        public override DataTable GetAllList()
        {
            return GetList("");
        }

        public override DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return customerDal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public override DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return customerDal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        public override PageData<Model.CustomerData> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<Model.CustomerData> pager = new PageData<Model.CustomerData>();
            int counts = 0;//总条数
            // Reads from the customer view, unlike the table reads of GetModelList; RecordCount
            // comes from the DAL's count output.
            foreach (var item in DataTableHelper.DataTableToList<Model.CustomerData>(customerDal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out counts)))
            {
                pager.Items.Add(item);
            }
            pager.RecordCount = counts;
            return pager;
        }

        public PageData<Model.CustomerData> GetFilterPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
        {
            PageData<Model.CustomerData> pager = new PageData<Model.CustomerData>();
            int counts = 0;
            // Same paging pattern over the filter view of the DAL.
            foreach (var item in DataTableHelper.DataTableToList<Model.CustomerData>(customerDal.GetListFilterView(strWhere, orderBy, pageSize, pageIndex, out counts)))
            {
                pager.Items.Add(item);
            }
            pager.RecordCount = counts;
            return pager;
        }

        public PageData<Model.CustomerData> GetViewCustomerData(string strWhere)
        {
            PageData<Model.CustomerData> pager = new PageData<Model.CustomerData>();
            int counts = 0;
            // No paging here: RecordCount is simply the number of rows returned.
            var list = DataTableHelper.DataTableToList<Model.CustomerData>(customerDal.GetViewList(strWhere));
            foreach (var item in list)
            {
                pager.Items.Add(item);
            }
            if (list != null && list.Count > 0)
            {
                counts = list.Count;
            }
            pager.RecordCount = counts;
            return pager;
        }

        public IList<Guid> GetMultiLevelParentIdList(Guid affidataId)
        {
            return customerDal.GetMultiLevelParentIdList(affidataId);
        }

        public IList<Guid> GetAllMultiLevelParentIdList(Guid manufacturersId, Guid affidataId)
        {
            // The manufacturer id is appended after the related party's multi-level parent ids; a
            // null DAL result becomes a list holding only the manufacturer id.
            var parentIdList = customerDal.GetMultiLevelParentIdList(affidataId);
            var allParentIdList = parentIdList == null ? new List<Guid>() : parentIdList;
            allParentIdList.Add(manufacturersId);
            return allParentIdList;
        }

        public string GetMultiLevelParentIds(Guid affidataId)
        {
            return customerDal.GetMultiLevelParentIds(affidataId);
        }

        public string GetAllMultiLevelParentIds(Guid manufacturersId, Guid affidataId)
        {
            // Prefixes the quoted manufacturer id to the DAL's text, or returns only the quoted
            // manufacturer id when that text is empty.
            var parentIds = GetMultiLevelParentIds(affidataId);
            if (!string.IsNullOrEmpty(parentIds))
            {
                return string.Format("'{0}',{1}", manufacturersId, parentIds);
            }

            return string.Format("'{0}'", manufacturersId);
        }

        public List<Guid> GetCustomerParentIds(Guid id, Guid affidataId, List<Model.CustomerData> sourceList)
        {
            // Appends affidataId after the parent chain found in sourceList.
            var Ids = GetCustomerParentIds(id, sourceList);
            Ids.Add(affidataId);
            return Ids;
        }

        public List<Guid> GetCustomerParentIds(Guid id, List<Model.CustomerData> sourceList)
        {
            List<Guid> lg = new List<Guid>();
            // Walks up through ParentId inside sourceList, nearest parent first, and stops at the
            // first parent not in the list. Example: D under B under A, all listed, gives [B, A]
            // for D. The links must not form a cycle.
            var cusItem = sourceList.FirstOrDefault(t => t.Id == id);
            if (cusItem != null)
            {
                var pitem = sourceList.FirstOrDefault(t => t.Id == cusItem.ParentId);
                if (pitem != null)
                {
                    lg.Add(pitem.Id);
                    lg.AddRange(GetCustomerParentIds(pitem.Id, sourceList));
                }
            }
            return lg;
        }

        public bool IsHaveNextLevelCus(Guid manufacturersId, Guid affidataId)
        {
            return customerDal.IsHaveNextLevelCus(manufacturersId, affidataId);
        }

        public int GetMultiLevelNum(Guid customerId)
        {
            // The level number comes from the multi-level parent ids: none gives 2 and n parents
            // give n + 1, so zero and one parent both give 2 and two parents give 3.
            var parentIdList = GetMultiLevelParentIdList(customerId);
            if (parentIdList == null || parentIdList.Count == 0)
            {
                return 2;
            }
            return parentIdList.Count + 1;
        }


        public bool IsThreeLevelAgency(Guid manufacturersId, Guid customerId)
        {
            bool result = false;
            // The manufacturer itself is not treated as a three-level agency. For any other id,
            // level 3 means exactly two multi-level parents.
            if (manufacturersId != customerId)
            {
                var customerDataBll = new CustomerDataBll(_dbName);
                var levelNum = customerDataBll.GetMultiLevelNum(customerId);
                if (levelNum == 3)
                {
                    result = true;
                }
            }

            return result;
        }

        public bool IsThreeLevelAgency(Guid customerId)
        {
            bool result = false;
            var customerDataBll = new CustomerDataBll(_dbName);
            var levelNum = customerDataBll.GetMultiLevelNum(customerId);
            if (levelNum == 3)
            {
                result = true;
            }
            return result;
        }

        public List<Model.StaffData> GetCustomerStaffList(Guid customerId)
        {
            staffDal = new StaffDataDal(_dbName);
            List<Model.StaffData> list = new List<Model.StaffData>();
            // The assigned staff comes first, then the commissioner if it is a different staff.
            // Empty GUIDs and missing staff rows are skipped.
            var customer = customerDal.GetModel(customerId);
            if (customer != null)
            {
                Model.StaffData staff = null;
                if (customer.StaffId != Guid.Empty)
                {
                    staff = staffDal.GetModel(customer.StaffId);
                    if (staff != null)
                    {
                        list.Add(staff);
                    }
                }

                if (customer.StaffCommissionerId != Guid.Empty)
                {
                    staff = staffDal.GetModel(customer.StaffCommissionerId);
                    if (staff != null && !list.Any(x => x.Id == staff.Id))
                    {
                        list.Add(staff);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 查询 开通帐号数= 该经销商已被分配多级账号的数量
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public int GetAssignedMultiAccountCount(Guid affidataId, Guid customerId)
        {
            var dt = customerDal.GetAssignedMultiAccountCount(affidataId, customerId);
            if (dt != null && dt.Rows.Count > 0)
            {
                return Transform.TransInt32(dt.Rows[0]["AssignedSumCount"].ToString());
            }
            // A missing table or an empty result is reported as 99999999 rather than 0.
            return 99999999;
        }

        /// <summary>
        /// [客户管理]查询 已经开通的多级客户账号数
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public int GetCustomerAccountUsed(Guid affidataId, string strWhere)
        {
            var dt = customerDal.GetCustomerAccountUsed(affidataId, strWhere);
            if (dt != null)
            {
                // The count is the number of rows the DAL returns; a null table is reported as
                // 99999999.
                return dt.Rows.Count;
            }
            return 99999999;
        }

        /// <summary>
        /// 查询 已经开通的多级客户账号数
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public int GetCustomerMultiAccountUsed(Guid affidataId, string strWhere)
        {
            var dt = customerDal.GetCustomerMultiAccountUsed(affidataId, strWhere);
            if (dt != null)
            {
                // Same rule as GetCustomerAccountUsed: the row count, or 99999999 for a null
                // table.
                return dt.Rows.Count;
            }
            return 99999999;
        }

        /// <summary>
        /// 得到经销商下已开通多级账号的列表List
        /// </summary>
        /// <param name="affidataIdList"></param>
        /// <returns></returns>
        public List<Guid> GetMultiCustomerArrtyIdList(List<Guid> affidataIdList)
        {
            // Collects, for each related party, the ids of its multi-level customers, then appends
            // all the related party ids themselves at the end. Null or empty input gives an empty
            // list.
            List<Guid> list = new List<Guid>();
            if (affidataIdList != null && affidataIdList.Count > 0)
            {
                foreach (Guid affidataId in affidataIdList)
                {
                    List<Guid> idList = GetMultiCustomerIdList(affidataId);
                    if (idList.Count > 0)
                    {
                        list.AddRange(idList);
                    }
                }
                list.AddRange(affidataIdList);
            }
            return list;
        }

        /// <summary>
        /// 得到经销商下已开通多级账号的列表List
        /// </summary>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public List<Guid> GetMultiCustomerIdList(Guid affidataId)
        {
            List<Guid> list = new List<Guid>();
            DataTable dt = customerDal.GetCustomerMultiAccountUsed(affidataId, string.Empty);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Rows whose Id column is empty are skipped; the others are parsed with
                    // TransGuid.
                    if (dt.Rows[i]["Id"].ToString() != "")
                    {
                        Guid id = Transform.TransGuid(dt.Rows[i]["Id"].ToString());
                        list.Add(id);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// [企业首页客户列表]查询 已经开通的多级客户账号数
        /// </summary>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public int GetCustomerAccountUsedN(Guid affidataId)
        {
            var dt = customerDal.GetCustomerAccountUsedN(affidataId);
            if (dt != null)
            {
                return dt.Rows.Count;
            }
            return 99999999;
        }


        /// <summary>
        /// [客户管理]账号开通状态列表
        /// </summary>
        /// <returns></returns>
        public IList<CountCustomerAccount> GetCustomerAccountList(string strWhere, string orderBy, int pageSize, int pageIndex, out int count)
        {
            var dt = customerDal.GetCustomerAccountList(strWhere, orderBy, pageSize, pageIndex, out count);
            if (dt != null)
            {
                return DataTableHelper.DataTableToList<CountCustomerAccount>(dt);
            }
            return new List<CountCustomerAccount>();
        }

        #endregion

        /// <summary>
        /// 清除非自建客户等级价
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="accountType"></param>
        /// <returns></returns>
        public bool IsShowPriceGuestCustomer(Guid quarazoDataId, int accountType)
        {
            // Only single-market accounts consult the ProductLevelPrice setting, and only the
            // exact text True in Value2 counts. Every other account type returns true.
            if (accountType == (int)AccountType.SingleMarket)//单品市场
            {
                settingBll = new SystemSettingBll(_dbName);
                var value = settingBll.GetSettingByCode("ProductLevelPrice", quarazoDataId).Value2;
                return value == "True";
            }
            return true;
        }

        ///<summary>
        /// 判断是不是新客户
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public bool IsNewCustomer(Guid customerId)
        {
            return customerDal.IsNewCustomer(customerId);
        }

        public IList<Model.CustomerData> PartAgencyList(Guid manufacturersId, Guid quarazoDataId, bool isShowSon, string attributionAreaIds, string wheres, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return DataTableHelper.DataTableToList<Model.CustomerData>(customerDal.PartAgencyList(manufacturersId, quarazoDataId, isShowSon, attributionAreaIds, wheres, orderBy, pageSize, pageIndex, out Counts));
        }

        /// <summary>
        /// 员工绑定的客户列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public IList<View_StaffCustomerList> GetStaffCustomerList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return DataTableHelper.DataTableToList<View_StaffCustomerList>(customerDal.GetStaffCustomerList(strWhere, orderBy, pageSize, pageIndex, out Counts));
        }


        /// <summary>
        /// 获取所属员工
        /// </summary>
        /// <returns></returns>
        public Model.StaffData GetCustomerStaff(Guid customerId)
        {
            // Returns null unless both the customer and its assigned staff exist with non-empty
            // ids.
            var cus = GetModel(customerId);
            if (cus != null && cus.Id != Guid.Empty)
            {
                staffBll = new StaffDataBll(_dbName);
                Model.StaffData staff = staffBll.GetModel(cus.StaffId);
                if (staff != null && staff.Id != Guid.Empty)
                {
                    return staff;
                }
                else return null;
            }
            else return null;
        }

        public ReturnData UpdateMultiLevelFunc(Guid affidataId, string[] idList)
        {
            // Opens multi-level for a list of customer ids on behalf of the account affidataId. It
            // checks permission, level depth and account quota, and returns BathAction's summary
            // labelled 开通.
            ReturnData returnData = new ReturnData()
            {
                Message = "开通失败"
            };
            bool isAgencyAssign = false;//是否经销商分配
            AccountBll accountBll = new AccountBll();
            var userDate = accountBll.GetAccountInfo(affidataId);

            // A business customer is rewritten to internal type 4 when its own record is a
            // SecondMarket account, which also marks the call as a dealer assignment; otherwise it
            // becomes type 2.
            if (userDate.Type == (int)BraveRel.Model.Enum.AccountType.BusinessCustomer)
            {
                var tempCusItem = GetModel(affidataId);
                if ((int)AccountType.SecondMarket == tempCusItem.AccountType)
                {
                    isAgencyAssign = true;
                    userDate.Type = 4;
                }
                else
                {
                    userDate.Type = 2;
                }
            }
            // Types 1 and 4 act for themselves, and types 2 and 3 act for their parent.
            // QuarazoDataId becomes the party whose tree receives the new multi-level customers.
            switch (userDate.Type)
            {
                case 1:
                case 4:
                    userDate.QuarazoDataId = userDate.Id;
                    break;
                case 2:
                case 3:
                    userDate.QuarazoDataId = userDate.ParentId;
                    break;
            }
            // IsMultiLevelPowerCheck sees the possibly rewritten Type value, not the stored
            // account type.
            if (!IsMultiLevelPowerCheck(isAgencyAssign, userDate))
            {
                returnData.Message = "没启用开通多级功能";
                return returnData;
            }
            // Depth limit outside the manufacturer's own tree. With MaxLevel 4, a related party at
            // level 3 is refused (3 >= 3), and one at level 2 may proceed.
            if (userDate.ManufacturersId != userDate.QuarazoDataId
                && GetMultiLevelNum(userDate.QuarazoDataId) >= accountBll.GetConfigFromSys(affidataId).MaxLevel - 1)
            {
                returnData.Message = "超过设置的最大级数，不能开通多级客户，开通失败";
                return returnData;
            }
            CustomerAccountBll customerAccountBll = new CustomerAccountBll(_dbName);
            // The quota check covers the whole id list up front; when it fails, its ReturnData is
            // returned as is.
            returnData = customerAccountBll.CheckMultilevelAccount_New(userDate.QuarazoDataId, idList, true);
            if (!returnData.Result)
            {
                return returnData;
            }
            List<bool> resultList = new List<bool>();
            List<string> messageList = new List<string>();
            // Each id is handled on its own. A failure adds a message and the loop continues,
            // except for the quota overflow below, which stops it.
            int intIdListLength = idList.Length;
            string BizNo = string.Empty;
            for (int i = 0; i < intIdListLength; i++)
            {
                var id = Transform.TransGuid(idList[i]);
                var item = GetModel(id);
                if (item == null)
                {
                    resultList.Add(false);
                    messageList.Add(string.Format("{0}未找到该客户信息", BizNo));
                    ExceptionHandler.HandleException("开通多级", id.ToString(), userDate.Id, "该客户数据不存在。");
                    continue;
                }
                //判断是不是一些不让开通的账号
                if (item.AccountType == 6 || item.AccountType == 4 || item.StaffAccount != Guid.Empty)
                {
                    // Account types 6 and 4 and staff-linked accounts are refused without any
                    // change.
                    resultList.Add(false);
                    messageList.Add(string.Format("{0}该客户不能开通多级", BizNo));
                    ExceptionHandler.HandleException("开通多级", id.ToString(), userDate.Id, "该客户账号类型不对。");
                    continue;
                }
                else
                {
                    //如果正式客户转为正式账号数量正好溢出ok
                    if (item.AccountType == 3)
                    {
                        // Account type 3 is first turned into a formal account (type 1). If the
                        // quota is exceeded afterwards, break stops the loop, and the remaining
                        // ids are neither processed nor reported.
                        if (!UpdateAccountType(id, 1))
                        {
                            resultList.Add(false);
                            messageList.Add(string.Format("{0}该客户转为正式账号失败", BizNo));
                            ExceptionHandler.HandleException("开通多级", id.ToString(), userDate.Id, "该客户转为正式账号失败");
                            continue;
                        }
                        if (customerAccountBll.CheckMultilevelAccount_New(userDate.QuarazoDataId))
                        {
                            resultList.Add(false);
                            messageList.Add(string.Format("{0}系统账户数量超出上限量，该客户未转正", BizNo));
                            ExceptionHandler.HandleException("开通多级", id.ToString(), userDate.Id, "账号数已超该客户无法转为正式账号");
                            break;
                        }
                    }
                    // The four-argument SetMultiLievel copies no advertisements; the operator's
                    // account is passed as the system user.
                    if (!SetMultiLievel(userDate.ManufacturersId,
                        userDate.QuarazoDataId,
                        item, userDate.Account))
                    {
                        resultList.Add(false);
                        messageList.Add(string.Format("{0}该客户不符合条件", BizNo));
                        ExceptionHandler.HandleException("开通多级", id.ToString(), userDate.Id, "该客户开通多级失败");
                    }
                    else
                    {
                        resultList.Add(true);
                        messageList.Add(string.Empty);

                        #region 开通多级自动导入地区库表
                        // _inputType selects which region tiers are generated. It is fixed to 2
                        // here, which skips the top-tier rows and the name filter and produces
                        // three tiers below the top level.
                        string _inputType = "2";

                        // 开通多级自动导入地区库表
                        try
                        {
                            Guid _multiLevelId = item.Id;// 开通多级客户ID
                            int _areaIndex = 0;
                            // The customer's existing released areas are read to offset the
                            // ordering of top-tier rows.
                            AttributionAreaDataBll areabll = new AttributionAreaDataBll(_dbName);

                            // 取出已开通多级客户下已开通地区列表
                            List<Model.AttributionAreaData> _AreaList = areabll.GetModelList(string.Format("[Release]=1 AND [ManufacturersId]='{0}'", item.Id));
                            Model.AttributionAreaData _itemModel = new Model.AttributionAreaData();

                            // 取得配置文件确保所有地区统一
                            System.Xml.XmlDocument _xmlDoc = ConfigHelper.GetRegionDivisionXMLDOC();
                            // The region XML is read with four queries: Range for the top list,
                            // then province, city and area for each lower tier, each keyed by the
                            // values of the items above it.
                            List<AreaList> lt = ConfigHelper.GetModelList("Range", null, null, _xmlDoc);
                            // Rows are gathered in a DataTable whose seven columns match the index
                            // order used below: Id, ManufacturersId, Name, Parent, OrderIndex,
                            // LevelNum, Release.
                            DataTable _areaPrentTB = new DataTable();
                            _areaPrentTB.Columns.Add(new DataColumn("Id", typeof(long)));
                            _areaPrentTB.Columns.Add(new DataColumn("ManufacturersId", typeof(Guid)));
                            _areaPrentTB.Columns.Add(new DataColumn("Name", typeof(string)));
                            _areaPrentTB.Columns.Add(new DataColumn("Parent", typeof(long)));
                            _areaPrentTB.Columns.Add(new DataColumn("OrderIndex", typeof(int)));
                            _areaPrentTB.Columns.Add(new DataColumn("LevelNum", typeof(int)));
                            _areaPrentTB.Columns.Add(new DataColumn("Release", typeof(bool)));
                            DataRow _rowInsert = null;
                            if (lt != null && lt.Count > 0)
                            {
                                int provinceIndex = 0;
                                long provinceId = 0;
                                foreach (AreaList l1 in lt)
                                {
                                    provinceId = GetRandomId.CreateModelId();
                                    _itemModel = new Model.AttributionAreaData();
                                    // provinceIndex is the first existing level-1 area's
                                    // OrderIndex plus 100, or 1 when there is none; only the
                                    // top-tier rows of modes 3 and 4 use it.
                                    _itemModel = _AreaList.Where(x => x.ManufacturersId == _multiLevelId && x.LevelNum == 1).FirstOrDefault();
                                    if (_itemModel != null)
                                    {
                                        provinceIndex = _areaIndex + _itemModel.OrderIndex + 100;
                                    }
                                    else
                                    {
                                        provinceIndex = _areaIndex + 1;
                                    }

                                    if (_inputType == "3" || _inputType == "4")
                                    {
                                        _rowInsert = _areaPrentTB.NewRow();
                                        _rowInsert[0] = provinceId;
                                        _rowInsert[1] = _multiLevelId;
                                        _rowInsert[2] = l1.Text;
                                        _rowInsert[3] = 0;
                                        _rowInsert[4] = provinceIndex;
                                        _rowInsert[5] = 1;
                                        _rowInsert[6] = 1;
                                        _areaPrentTB.Rows.Add(_rowInsert);
                                    }

                                    List<AreaList> l2 = ConfigHelper.GetModelList("province", l1.Value, null, _xmlDoc);
                                    if (l2 != null && l2.Count > 0)
                                    {
                                        int _cityIndex = 0;
                                        long parentProvinceId = 0;
                                        long _cityId = 0;
                                        // parentProvinceId stays 0 unless top-tier rows are
                                        // written, so in mode 2 the rows of this tier have Parent
                                        // 0 and LevelNum 2.
                                        if (_inputType == "3" || _inputType == "4")
                                        {
                                            parentProvinceId = provinceId;
                                        }
                                        foreach (AreaList l21 in l2)
                                        {
                                            // OrderIndex is the 1-based position within the
                                            // parent, and each row gets a new id from
                                            // CreateModelId.
                                            _cityIndex++;
                                            _cityId = GetRandomId.CreateModelId();
                                            _rowInsert = _areaPrentTB.NewRow();
                                            _rowInsert[0] = _cityId;
                                            _rowInsert[1] = _multiLevelId;
                                            _rowInsert[2] = l21.Text;
                                            _rowInsert[3] = parentProvinceId;
                                            _rowInsert[4] = _cityIndex;
                                            _rowInsert[5] = 2;
                                            _rowInsert[6] = 1;
                                            _areaPrentTB.Rows.Add(_rowInsert);
                                            List<AreaList> l3 = ConfigHelper.GetModelList("city", l1.Value, l21.Value, _xmlDoc);
                                            if (l3 != null && l3.Count > 0)
                                            {
                                                int regionIndex = 0;
                                                // Rows of the next tier point at the row just
                                                // written for the current item, with LevelNum 3.
                                                long regionId = _cityId;
                                                long provinceRegionId = 0;
                                                foreach (AreaList l31 in l3)
                                                {
                                                    regionIndex++;
                                                    provinceRegionId = GetRandomId.CreateModelId();
                                                    // Modes 1 and 3 leave out four specific names at
                                                    // this tier; the other modes write every item.
                                                    if (_inputType == "1" || _inputType == "3")
                                                    {

                                                        if (l31.Text != "市辖区" && l31.Text != "县"
                                                            && l31.Text != "省直辖县级行政单位" && l31.Text != "省直辖行政单位")
                                                        {
                                                            _rowInsert = _areaPrentTB.NewRow();
                                                            _rowInsert[0] = provinceRegionId;
                                                            _rowInsert[1] = _multiLevelId;
                                                            _rowInsert[2] = l31.Text;
                                                            _rowInsert[3] = regionId;
                                                            _rowInsert[4] = regionIndex;
                                                            _rowInsert[5] = 3;
                                                            _rowInsert[6] = 1;
                                                            _areaPrentTB.Rows.Add(_rowInsert);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        _rowInsert = _areaPrentTB.NewRow();
                                                        _rowInsert[0] = provinceRegionId;
                                                        _rowInsert[1] = _multiLevelId;
                                                        _rowInsert[2] = l31.Text;
                                                        _rowInsert[3] = regionId;
                                                        _rowInsert[4] = regionIndex;
                                                        _rowInsert[5] = 3;
                                                        _rowInsert[6] = 1;
                                                        _areaPrentTB.Rows.Add(_rowInsert);
                                                    }


                                                    // 4种方式
                                                    if (_inputType == "2" || _inputType == "4")
                                                    {
                                                        // Fourth-tier rows, with LevelNum 4, are written in
                                                        // modes 2 and 4, each pointing at the third-tier row
                                                        // created just above.
                                                        List<AreaList> l4 = ConfigHelper.GetModelList("area", l21.Value, l31.Value, _xmlDoc);
                                                        if (l4 != null && l4.Count > 0)
                                                        {
                                                            int _countryIndex = 0;
                                                            long _parentRegionId = provinceRegionId;
                                                            foreach (AreaList l41 in l4)
                                                            {
                                                                _countryIndex++;
                                                                _rowInsert = _areaPrentTB.NewRow();
                                                                _rowInsert[0] = GetRandomId.CreateModelId();
                                                                _rowInsert[1] = _multiLevelId;
                                                                _rowInsert[2] = l41.Text;
                                                                _rowInsert[3] = _parentRegionId;
                                                                _rowInsert[4] = _countryIndex;
                                                                _rowInsert[5] = 4;
                                                                _rowInsert[6] = 1;
                                                                _areaPrentTB.Rows.Add(_rowInsert);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // All collected rows are inserted in one InsertByDataTable call at the
                            // end.
                            if (_areaPrentTB != null && _areaPrentTB.Rows != null && _areaPrentTB.Rows.Count > 0)
                            {
                                areabll.InsertByDataTable(_areaPrentTB);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed import is logged twice, once with the exception and once
                            // with the customer id. The customer still counts as opened, because
                            // its success was recorded before the import.
                            ExceptionHandler.HandleException(ex);
                            ExceptionHandler.HandleException("开通多级并导入区域", id.ToString(), userDate.Id, "行政区域导入操作失败");
                        }
                        #endregion
                    }
                }
            }
            return BathAction(resultList, messageList, "开通");
        }

        public ReturnData CancelMultiLevelFunc(Guid affidataId, string[] idList, string systemUserAccount)
        {
            List<bool> resultList = new List<bool>();
            List<string> messageList = new List<string>();
            AccountBll accountBll = new AccountBll();
            var userDate = accountBll.GetAccountInfo(affidataId);
            // The operator's type is resolved as in UpdateMultiLevelFunc, here through the enum
            // values LowCustomer and BusinessCustomer.
            if (userDate.Type == (int)BraveRel.Model.Enum.AccountType.BusinessCustomer)
            {
                var tempCusItem = GetModel(affidataId);
                if ((int)AccountType.SecondMarket == tempCusItem.AccountType)
                {
                    userDate.Type = (int)BraveRel.Model.Enum.AccountType.LowCustomer;
                }
                else
                {
                    userDate.Type = (int)BraveRel.Model.Enum.AccountType.BusinessCustomer;
                }
            }
            switch (userDate.Type)
            {
                case 1://经销商
                case 4://低端
                    userDate.QuarazoDataId = userDate.Id;
                    break;
                case 2://正式客户
                case 3://员工
                    userDate.QuarazoDataId = userDate.ParentId;
                    break;
            }

            for (int i = 0; i < idList.Count(); i++)
            {
                var id = Transform.TransGuid(idList[i]);
                var item = GetModel(id);
                if (item == null)
                {
                    resultList.Add(false);
                    // Messages number items from 1 by their position in idList.
                    messageList.Add(string.Format("第{0}条取消失败，该客户已被删除", (i + 1)));
                    continue;
                }
                // Permission comes first: CheckQuarazoStaff for staff users, then CheckVisitPower
                // against the customer's parent. Only then is the DAL cancel attempted.
                if (!CheckQuarazoStaff(item, userDate))
                {
                    ExceptionHandler.HandleException("开通多级客户", string.Empty, userDate.Id, "该用户没有操作指定客户的权限");
                    resultList.Add(false);
                    messageList.Add(string.Format("第{0}条取消失败", (i + 1)));
                }
                else if (!CheckVisitPower(item.ParentId, false, PowerNo.NoPower, userDate))
                {
                    ExceptionHandler.HandleException("开通多级客户", string.Empty, userDate.Id, "没有开通多级客户的权限");
                    resultList.Add(false);
                    messageList.Add(string.Format("第{0}条取消失败", (i + 1)));
                }
                else if (CancelMultiLevel(item.ManufacturersId, item.ParentId, item.Id, systemUserAccount))
                {
                    resultList.Add(true);
                    messageList.Add(string.Empty);
                }
                else
                {
                    resultList.Add(false);
                    messageList.Add(string.Format("第{0}条取消失败", (i + 1)));
                }
            }
            return BathAction(resultList, messageList, "取消");
        }

        public bool CheckVisitPower(Guid affidataId, bool isCheckManuViewPower, BraveRel.Model.Enum.PowerNo powerNo, BraveRel.Model.LoginData userDate)
        {
            // PowerDataBll is created on every call, but only the system-user branch with
            // isCheckManuViewPower set uses it.
            PowerDataBll powerBll = new PowerDataBll(_dbName);
            // System users either pass the power check or, without it, must be the given party
            // themselves. LowCustomer users must be the party, and BusinessCustomer and
            // GeneralUser users must have it as their parent. Any other type gets false.
            switch (userDate.Type)
            {
                case (int)BraveRel.Model.Enum.AccountType.SystemUser:

                    if (isCheckManuViewPower)
                    {
                        return powerBll.CheckPower(powerNo, userDate.ManufacturersId, userDate.QuarazoDataId, userDate.Id, (AccountType)userDate.Type);
                    }
                    else
                        if (userDate.Id == affidataId)
                        {
                            return true;
                        }
                    break;
                case (int)BraveRel.Model.Enum.AccountType.LowCustomer://低端
                    if (userDate.Id == affidataId)
                    {
                        return true;
                    }
                    break;
                case (int)BraveRel.Model.Enum.AccountType.BusinessCustomer:
                case (int)BraveRel.Model.Enum.AccountType.GeneralUser:
                    if (userDate.ParentId == affidataId)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// 判断员工是否可以操作客户
        /// </summary>
        /// <param name="item"></param>
        /// <param name="userDate"></param>
        /// <returns></returns>
        public bool CheckQuarazoStaff(Model.CustomerData item, BraveRel.Model.LoginData userDate)
        {
            // Only GeneralUser accounts are restricted; every other account type is allowed at
            // once.
            StaffDataBll staffBll = new StaffDataBll(_dbName);
            if (userDate.Type != (int)BraveRel.Model.Enum.AccountType.GeneralUser)
            {
                return true;
            }
            // A null customer, or a user id with no staff record, is denied.
            if (item != null)
            {
                Model.StaffData staffInfo = staffBll.GetModel(userDate.Id);
                string customerIds = string.Empty;
                string departmentIds = string.Empty;
                if (staffInfo == null)
                {
                    return false;
                }
                if (staffInfo.CustomerIds == "all")
                {
                    return true;
                }
                customerIds = staffInfo.CustomerIds;
                if (userDate.Type == (int)BraveRel.Model.Enum.AccountType.GeneralUser)
                {
                    // CustomerIds is tested with a substring search for the customer's GUID text,
                    // so any separator works.
                    if (item.StaffId == userDate.Id || customerIds.Contains(item.Id.ToString()))
                    {
                        return true;
                    }
                }
                if (staffInfo.DepartmentIds == "all")
                {
                    return true;
                }
                departmentIds = staffInfo.DepartmentIds;
                Model.StaffData itemStaff = staffBll.GetModel(item.StaffId);
                if (itemStaff != null && userDate.Type == (int)BraveRel.Model.Enum.AccountType.GeneralUser)
                {
                    // The department match wraps both sides in commas, so with DepartmentIds 3,15
                    // department 15 matches and department 5 does not.
                    if (("," + departmentIds + ",").Contains("," + itemStaff.DepartmentId.ToString() + ","))
                    {
                        return true;
                    }
                }
                if (userDate.Type == (int)BraveRel.Model.Enum.AccountType.GeneralUser && item.StaffId == userDate.Id)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 设置为多级客户
        /// </summary>
        /// <param name="manufacturersId">生产商ID</param>
        /// <param name="affidataId">关联方ID</param>
        /// <param name="item">客户</param>
        /// <returns></returns>
        public bool SetMultiLievel(Guid manufacturersId, Guid affidataId, Model.CustomerData item,
            string systemUserAccount)
        {
            // Unlike the six-argument overload, this passes an empty advertisement list and
            // touches no files.
            return customerDal.SetMultiLievel(manufacturersId, affidataId, item.Id, new List<Model.AdvertisementData>(), systemUserAccount);
        }

        /// <summary>
        /// 开通条件判断
        /// </summary>
        /// <param name="isAgency"></param>
        /// <param name="userData"></param>
        /// <returns></returns>
        public bool IsMultiLevelPowerCheck(bool isAgency, BraveRel.Model.LoginData userData)
        {
            AccountBll accountBll = new AccountBll();
            CustomerDataBll cusBll = new CustomerDataBll(_dbName);

            bool result = false;
            List<Model.CustomerData> clist = new List<Model.CustomerData>();
            Manufacturers manuInfo = new Manufacturers();
            // Dealer assignment requires three things: every customer on the ancestor chain must
            // already be multi-level, the acting customer (or for GeneralUser its parent customer)
            // must be multi-level, and the manufacturer must allow multi-level.
            if (isAgency)
            {
                switch (userData.Type)
                {
                    case (int)BraveRel.Model.Enum.AccountType.BusinessCustomer:
                    case (int)BraveRel.Model.Enum.AccountType.LowCustomer:
                        clist = GetParentByParentId(userData.ParentId);
                        // An ancestor chain containing one plain customer makes the count 1, so
                        // result is false without IsManuMultiLevel being asked.
                        result = userData.IsMultiLevel && clist.Where(a => a.IsMultiLevel == false).ToList().Count == 0 ? accountBll.IsManuMultiLevel(userData.ManufacturersId) : false;
                        break;
                    case (int)BraveRel.Model.Enum.AccountType.GeneralUser:
                        var customer = cusBll.GetModel(userData.ParentId);
                        if (customer == null)
                        {
                            break;
                        }
                        clist = GetParentByParentId(customer.ParentId);
                        result = customer.IsMultiLevel && clist.Where(a => a.IsMultiLevel == false).ToList().Count == 0 ? accountBll.IsManuMultiLevel(userData.ManufacturersId) : false;
                        break;
                }
            }
            else
            {
                // Direct opening: system users need their own multi-level flag, GeneralUser users
                // the manufacturer's flag, and BusinessCustomer users both. Other types get false.
                switch (userData.Type)
                {
                    case (int)BraveRel.Model.Enum.AccountType.SystemUser:
                        result = userData.IsMultiLevel;
                        break;
                    case (int)BraveRel.Model.Enum.AccountType.GeneralUser:
                        manuInfo = accountBll.GetManufacturers(userData.ManufacturersId);
                        if (manuInfo != null)
                        {
                            result = manuInfo.IsMultiLevel;
                        }
                        break;
                    case (int)BraveRel.Model.Enum.AccountType.BusinessCustomer:
                        manuInfo = accountBll.GetManufacturers(userData.ManufacturersId);
                        if (manuInfo != null)
                        {
                            result = manuInfo.IsMultiLevel && userData.IsMultiLevel;
                        }
                        break;
                }
            }

            return result;
        }

        public List<Model.CustomerData> GetParentByParentId(Guid parentId)
        {
            // The DAL's multi-level parent ids are used as an IN list. When there are none, the
            // quoted parentId alone is used, and only released rows are returned.
            var wheres = GetMultiLevelParentIds(parentId);
            wheres = string.IsNullOrEmpty(wheres) ? "'" + parentId + "'" : wheres;
            return this.GetModelList(string.Format("[Release]=1 AND [Id] IN({0})", wheres));
        }
        /// <summary>
        /// 该客户是否ta账号分销客户
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public bool CheckDisCustomerType(Guid customerId)
        {
            // Returns false for every input; customerId is not read.
            return false;
        }

        /// <summary>
        /// GetUploadProductMFAgency
        /// </summary>
        /// <returns></returns>
        public IList<Model.CustomerData> GetUploadProductMFAgency()
        {
            return DataTableHelper.DataTableToList<Model.CustomerData>(customerDal.GetUploadProductMFAgency());
        }


        public void SetCustomerNo(Guid customerId, Model.CustomerData customerItem)
        {
            // A null customerItem means load and save: the record is read by id and the new number
            // is written back. With a model, only its property is set and saving is left to the
            // caller, as UpdateCustomer does.
            var isSave = customerItem == null;
            if (customerItem == null)
            {
                customerItem = GetModel(customerId) ?? new Model.CustomerData();
            }
            // Numbers are assigned only to multi-level customers that do not have one yet.
            if (customerItem.IsMultiLevel)
            {
                if (string.IsNullOrEmpty(customerItem.CustomerNo))
                {
                    var customerNoString = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                    int customerNoMax = 999;
                    try
                    {
                        // The highest existing number across all customers is taken as the top row
                        // ordered by CustomerNo descending. No row, or an empty top value, starts
                        // the sequence at A001.
                        var cs = GetModelList(1, "*", "", "CustomerNo DESC");
                        if (cs.Count == 0)
                        {
                            customerItem.CustomerNo = "A001";
                        }
                        else if (string.IsNullOrEmpty(cs[0].CustomerNo))
                        {
                            customerItem.CustomerNo = "A001";
                        }
                        else
                        {
                            // A number is one letter plus a three-digit counter: A041 becomes
                            // A042, and A999 becomes B001. Numbers are ordered as text, so the
                            // scheme depends on this fixed width. After Z999 the Substring call
                            // throws, the error is logged, and no number is set.
                            var letterStr = cs[0].CustomerNo.Substring(0, 1);
                            var numStr = Transform.TransInt32(cs[0].CustomerNo.Substring(1));
                            if (numStr < customerNoMax)
                            {
                                customerItem.CustomerNo = letterStr + (numStr + 1).ToString().PadLeft(3, '0');
                            }
                            else
                            {
                                letterStr = customerNoString.Substring(customerNoString.IndexOf(letterStr) + 1, 1);
                                customerItem.CustomerNo = letterStr + "001";
                            }
                        }
                        if (isSave)
                        {
                            // Saved through the overridden Update, so the change is also passed to
                            // TGRCustomerUpdate.
                            Update("CustomerNo='" + customerItem.CustomerNo + "'", string.Format("Id='{0}'", customerId));
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }
        }

        public void SetCustomerInfo(Model.CustomerData customerItem)
        {
            SystemSettingBll settingBll = new SystemSettingBll(_dbName);
            // Both flags come from setting text under the customer's parent. IsOrderNoAudit is
            // true when AllowOrderCheck is exactly False, and IsConnectSupplier when
            // AllowNoConnectSupplier is exactly False. Nothing is saved.
            string setInfo1 = settingBll.GetModelByCode("AllowOrderCheck", customerItem.ParentId);
            customerItem.IsOrderNoAudit = setInfo1 == "False";
            string setInfo2 = settingBll.GetModelByCode("AllowNoConnectSupplier", customerItem.ParentId);
            customerItem.IsConnectSupplier = setInfo2 == "False";
        }

        public BraveRel.Model.ReturnData SetMultiLevelAndWxSmallInfo(Model.CustomerData cuModel, Model.WXSmallShopInfo item)
        {
            // Opens a shop for a customer. It refuses distribution-level, File, LowCustomer and
            // staff-linked accounts, makes the customer formal and multi-level when needed, then
            // adds or updates its WXSmallShopInfo. State codes 1001 to 1005 identify the refusal,
            // and a null cuModel returns the empty ReturnData.
            BraveRel.Model.ReturnData returnData = new BraveRel.Model.ReturnData();
            try
            {
                if (cuModel != null)
                {
                    levelBll = new LevelDataBll(_dbName);
                    // A level id with no level record makes the LevelCode read throw. The catch
                    // logs it and the default ReturnData is returned.
                    var levelInfo = levelBll.GetModel(cuModel.LevelId);
                    if (levelInfo.LevelCode == "distribution")
                    {
                        returnData.Message = "开店失败<br>分销客户不能开店";
                        returnData.State = 1004;
                        return returnData;
                    }
                    if (((BraveRel.Model.Enum.AccountType)cuModel.AccountType == BraveRel.Model.Enum.AccountType.File ||
                        (BraveRel.Model.Enum.AccountType)cuModel.AccountType == BraveRel.Model.Enum.AccountType.LowCustomer)
                        || cuModel.StaffAccount != Guid.Empty)
                    {
                        returnData.Message = "开店失败<br>员工关联账号不能开通店铺";
                        returnData.State = 1005;
                        return returnData;

                    }

                    bool isFormalCustomer = false;

                    if ((BraveRel.Model.Enum.AccountType)cuModel.AccountType == BraveRel.Model.Enum.AccountType.GeneralUser)
                    {
                        // GeneralUser customers are converted through UpdateFormalCustomer, with
                        // their parent acting as both related party and operator. The operator
                        // type is SystemUser when the parent is the manufacturer, otherwise
                        // LowCustomer.
                        isFormalCustomer = UpdateFormalCustomer(cuModel.ManufacturersId, cuModel.Id.ToString(), cuModel.ParentId, cuModel.ParentId, cuModel.ParentId == cuModel.ManufacturersId ? BraveRel.Model.Enum.AccountType.SystemUser : BraveRel.Model.Enum.AccountType.LowCustomer).Result;
                    }
                    else if ((BraveRel.Model.Enum.AccountType)cuModel.AccountType == BraveRel.Model.Enum.AccountType.SystemUser || (BraveRel.Model.Enum.AccountType)cuModel.AccountType == BraveRel.Model.Enum.AccountType.BusinessCustomer)
                    {
                        isFormalCustomer = true;
                    }
                    else
                    {
                        returnData.Message = "开店失败<br>客户账号类型不符";
                        returnData.State = 1003;
                        return returnData;
                    }

                    bool isMultiLevel = false;
                    if (isFormalCustomer == true)
                    {
                        // Customers already flagged IsMulite skip opening; the others go through
                        // UpdateMultiLevelFunc on behalf of their parent.
                        if (cuModel.IsMulite)
                        {
                            isMultiLevel = true;
                        }
                        else
                        {
                            isMultiLevel = UpdateMultiLevelFunc(cuModel.ParentId, new string[] { cuModel.Id.ToString() }).Result;
                        }
                    }
                    else
                    {
                        returnData.Message = "开店失败<br>账号数量不足，请联系商家";
                        returnData.State = 1002;
                        return returnData;
                    }

                    if (isMultiLevel == true)
                    {
                        wxssibll = new WXSmallShopInfoBll(_dbName);
                        // An existing shop record for the customer is updated, with item taking
                        // its id; otherwise item is added. ReturnObj then carries item.Id.
                        var ssibm = wxssibll.GetModel(string.Format("CustomerId = '{0}'", cuModel.Id));
                        if (ssibm == null)
                        {
                            returnData.Result = wxssibll.Add(item);
                        }
                        else
                        {
                            item.Id = ssibm.Id;
                            returnData.Result = wxssibll.Update(item);
                        }
                        if (returnData.Result)
                        {
                            returnData.ReturnObj = item.Id;
                        }
                    }
                    else
                    {
                        returnData.Message = "开店失败<br>账号数量不足，请联系商家";
                        returnData.State = 1001;
                        return returnData;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return returnData;
        }

        #region 客户同步到通工实收BLL


        /// <summary>
        /// 客户同步到通工实收
        /// </summary>
        /// <param name="customer"></param>
        /// <returns></returns>
        public bool TGRCustomerInser(Model.CustomerData customer)
        {
            // Hands the new record to the DAL's TGR insert; the other TGR methods below are also
            // direct DAL calls.
            return customerDal.TGRCustomerInser(customer);
        }

        /// <summary>
        /// 客户更新同步到通工实收（这里有条件更新） 
        /// </summary>
        /// <param name="oldcustomer">旧客户</param>
        /// <param name="newcustomer">新客户</param>
        /// <returns></returns>
        public bool TGRCustomerUpdate(Model.CustomerData oldcustomer, Model.CustomerData newcustomer)
        {
            // Receives both versions so the DAL can apply its conditional update; callers in this
            // class ignore the boolean.
            return customerDal.TGRCustomerUpdate(oldcustomer, newcustomer);
        }

        /// <summary>
        /// 通工同步客户数据并删除对应的客户
        /// </summary>
        /// <param name="customerId">客户ID</param>
        /// <returns></returns>
        public bool TGRCustomerDelete(Guid customerId)
        {
            return customerDal.TGRCustomerDelete(customerId);
        }


        public bool TGRCustomerDeleteByWhere(string where)
        {
            return customerDal.TGRCustomerDeleteByWhere(where);
        }

        public bool TGRCustomerUpdatePassword(Guid customerId, string password)
        {
            return customerDal.TGRCustomerUpdatePassword(customerId, password);
        }


        public void AddCustomerLog(string systemUser, Model.CustomerData oldcustomer, Model.CustomerData newcustomer)
        {
            // Writes the before-and-after customer log through the DAL; UpdateCustomer and
            // UpdateBan call it only after a successful write.
            customerDal.AddCustomerLog(systemUser, oldcustomer, newcustomer);
        }


        public void AddCustomerLog(string systemUser, Guid mid, Guid affidataId, Guid customerId, string behavior, string remark)
        {
            customerDal.AddCustomerLog(systemUser, mid, affidataId, customerId, behavior, remark);
        }

        #endregion

        public void AddWxSmallPayAuthInfo(Guid manufacturersId, Guid customerId)
        {
            // Loads the customer and passes it on; an unknown id becomes null, and then nothing is
            // added.
            AddWxSmallPayAuthInfo(manufacturersId, GetModel(customerId));
        }
        public void AddWxSmallPayAuthInfo(Guid manufacturersId, Model.CustomerData cuModel)
        {
            // A pay-auth record is added only for a multi-level customer that has none yet,
            // checked through a WxSmallPayAuthBll created without a key.
            if (cuModel != null && cuModel.IsMultiLevel && !new WxSmallPayAuthBll().Exists(cuModel.Id))
            {
                customerDal.AddWxSmallPayAuthInfo(manufacturersId, cuModel);
            }
        }
        #endregion

    }
}
