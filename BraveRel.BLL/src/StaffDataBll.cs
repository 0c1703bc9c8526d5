/*
 * Business logic for staff accounts, built on the StaffData base class and a StaffDataDal bound to
 * the database name given to the constructor. It decides whether a staff member or account may see
 * a customer, using the id lists and the "all" and "cusser" markers in CustomerIds and
 * DepartmentIds. Saves and deletes keep the Redis role cache in step, writing to it only after the
 * database call succeeds, and password changes are logged and copied to a linked customer account.
 * The SMS recipient methods fill a caller's list from the customer's owner and commission staff
 * and from staff ids stored in a system setting's Value2, skipping ids already present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using System.Data;
using BraveRel.Model.Enum;
using System.Diagnostics;
using BraveRel.Redis;
using System.Data.SqlClient;
using System.Data.Common;

namespace BraveRel.BLL
{
    public class StaffDataBll : StaffData
    {
        /// <summary>
        /// Direct data-layer calls in this class go through this object. Lookups such as GetModel,
        /// Exists, GetModelList and Update come from the base class instead.
        /// </summary>
        private StaffDataDal dal;
        /// <summary>
        /// Assigned anew on each SetTargetReceiveStaff call and read only there, so it carries
        /// nothing between calls.
        /// </summary>
        private SystemSettingBll settingbll;
        /// <summary>
        /// Stays empty with the parameterless constructor. Helpers built later with _dbName still
        /// go through their dbName constructors, so they receive this empty string rather than
        /// using their own parameterless form.
        /// </summary>
        private string _dbName = "";
        public StaffDataBll() : base()
        {
             dal = new StaffDataDal();
        }

        public StaffDataBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            dal = new StaffDataDal(_dbName);
        }
        /// <summary>
        /// 获取员工Id
        /// </summary>
        /// <param name="ParentId"></param>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public Guid GetQuarazoStaffId(Guid ParentId, string staffId)
        {
            // Returns the parsed id only when it is a non-empty Guid and an unbanned staff with
            // that id exists under ParentId; otherwise it returns Guid.Empty. The Exists filter
            // uses the raw staffId text, not the parsed value.
            var staff = Transform.TransGuid(staffId);
            if (staff != System.Guid.Empty && this.Exists(string.Format(" Id = '{0}' and ParentId = '{1}' and IsBan = 0 ", staffId, ParentId)))
            {
                return staff;
            }
            else
                return Guid.Empty;
        }

        /// <summary>
        /// 验证员工对客户模块的权限(查看和修改)
        /// </summary>
        /// <param name="manuId">企业id</param>
        /// <param name="systemUserId">审核者id</param>
        /// <param name="stystemUserType">审核者角色</param>
        /// <param name="powerNo">权限</param>
        /// <returns></returns>
        public bool CheckVisitPower(Guid manuId, Guid quarazoDataId, Guid parentId, Guid systemUserId, 
            AccountType stystemUserType, bool isCheckManuViewPower, PowerNo powerNo)
        {
            var pbll = new PowerDataBll(_dbName);
            // Each case can only return true. Account types not listed here, and every case whose
            // test fails, fall through to false.
            switch (stystemUserType)
            {
                case AccountType.员工:
                    if (isCheckManuViewPower)
                    {
                        // With the manufacturer view flag set, an employee's result is left
                        // entirely to PowerDataBll.CheckPower. Without the flag, an employee
                        // passes only for its own record, where systemUserId equals quarazoDataId.
                        return pbll.CheckPower(powerNo, manuId, quarazoDataId, systemUserId, stystemUserType, string.Empty);
                    }
                    else
                    {
                        if (systemUserId == quarazoDataId)
                            return true;
                    }
                    break;
                case AccountType.客服员工:
                    if (systemUserId == quarazoDataId)
                        return true;
                    break;
                case AccountType.客户:
                // Both customer account types pass only when parentId equals quarazoDataId.
                case AccountType.当前客户:
                    if (parentId == quarazoDataId)
                        return true;
                    break;
            }
            return false;
        }

        public bool CheckQuarazoStaff(BraveRel.Model.CustomerData item, Guid systemUserId, int accountType)
        {
            var sBll = new StaffDataBll(_dbName);
            // Only 客户 accounts are checked. Every other account type is allowed before any lookup
            // is made.
            if (accountType != (int)AccountType.客户)
            {
                return true;
            }
            if (item != null)
            {
                // systemUserId is loaded as a staff record. A missing staff, or a null customer,
                // means no access.
                var staffModel = sBll.GetModel(systemUserId);
                if (staffModel == null)
                {
                    return false;
                }
                else
                {
                    return CheckQuarazoStaff(item, staffModel);
                }
            }
            return false;
        }

        public bool CheckQuarazoStaff(BraveRel.Model.CustomerData item, BraveRel.Model.StaffData staffItem)
        {
            if (item != null && staffItem != null)
            {
                var staff = staffItem.Id;
                string customerIds = string.Empty;
                string departmentIds = string.Empty;
                // Checks run in a fixed order. First comes the CustomerIds marker, then the owner
                // or listed-customer test, then the department marker, and last the department of
                // the customer's owner.
                if (staffItem.CustomerIds == "all")
                {
                    return true;
                }
                else if (staffItem.CustomerIds == "cusser")
                {
                    // "cusser" returns here: only the customer's commission staff passes, and
                    // neither the owner test nor the departments are consulted.
                    return item.StaffCommissionerId == staffItem.Id;
                }
                else
                {
                    // Any other CustomerIds value is treated as text, and the customer's id only
                    // has to appear somewhere inside it. A null value counts as empty.
                    customerIds = staffItem.CustomerIds ?? string.Empty;
                }
                // A null CustomerIds or DepartmentIds counts as empty.
                if (item.StaffId == staff || customerIds.Contains(item.Id.ToString()))
                {
                    return true;
                }
                // "all" in DepartmentIds grants every customer. Otherwise the customer's owner
                // staff is loaded, and its DepartmentId must equal one comma-separated entry:
                // DepartmentIds "d1,d2" with an owner in d2 passes.
                if (staffItem.DepartmentIds == "all")
                {
                    return true;
                }
                else
                {
                    departmentIds = staffItem.DepartmentIds ?? string.Empty;
                }
                // If the owner staff no longer exists, the department test is skipped.
                var staffModel = GetModel(item.StaffId);
                if (staffModel != null)
                {
                    if (departmentIds.Split(',').Contains(staffModel.DepartmentId.ToString()))
                    {
                        return true;
                    }
                }
                if (item.StaffId == staff)
                {
                    return true;
                }
            }
            return false;
        }

        public bool StaffUpdate(BraveRel.Model.StaffData item)
        {
            return dal.StaffUpdate(item);
        }


        /// <summary>
        /// 员工信息保存
        /// </summary>
        /// <param name="item"></param>
        /// <param name="roleList"></param>
        /// <returns></returns>
        public bool Save(BraveRel.Model.StaffData item, List<BraveRel.Model.Staff_role_mid> roleList)
        {
            // The Redis role cache is written only after the database save succeeds, keyed by the
            // staff's ManufacturersId, so a failed save leaves the cache as it was.
            var result = dal.Save(item, roleList);
            if (result)
            {
                //redis中保存管理员的角色
                RedisBll.SetStaffRole(item.ManufacturersId, roleList);
            }
            return result;
        }
        /// <summary>
        /// 员工集合信息保存
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public bool Save(IList<BraveRel.Model.StaffData> itemList)
        {
            // Roles for each staff in the batch are pushed to Redis only after the whole list is
            // saved. Each item's RoleList is read at that point.
            var result = dal.Save(itemList);
            if (result)
            {
                foreach (var item in itemList)
                {
                    //redis中保存管理员的角色
                    RedisBll.SetStaffRole(item.ManufacturersId, item.RoleList.ToList());
                }
            }
            return result;
        }

        /// <summary>
        /// 设置账号解禁
        /// </summary>
        /// <param name="id">账号</param>
        /// <param name="banState">解禁状态，True为解禁，False为冻结</param>
        public bool UpdateBan(Guid id, bool banState)
        {
            return dal.UpdateBan(id, banState);
        }

        /// <summary>
        /// 根据Id更新密码
        /// </summary>
        /// <param name="id"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool UpdatePassword(Guid id, string password)
        {
            try //写入系统日志
            {
                // The log is written before the update so the stored password can still be
                // compared. Changing to the same password writes no entry, and any failure in this
                // block is caught so the update still runs.
                var staffItem = GetModel(id);
                if (staffItem != null && staffItem.Id != Guid.Empty && !staffItem.Password.Equals(password))
                {
                    // Frame 1 is the method that called UpdatePassword. Its name and declaring
                    // type fill Action, ActionName and Position, so a caller Edit on
                    // StaffController gives "StaffController/Edit".
                    StackTrace st = new StackTrace(true);
                    StackFrame sf = st.GetFrame(1);
                    OperationLogbll logBll = new OperationLogbll();
                    logBll.Add(new BraveRel.Model.OperationLog()
                        {
                            Id = Guid.NewGuid(),
                            ManufacturersId = staffItem.ManufacturersId,
                            Action = sf.GetMethod().Name,
                            ActionName = sf.GetMethod().ReflectedType.Name,
                            CreateTime = DateTime.Now,
                            Position = sf.GetMethod().ReflectedType.Name + "/" + sf.GetMethod().Name,
                            Message = "员工修改密码",
                            AccountId = id,
                            AccountName = staffItem.Name
                        });
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "员工修改密码写日志失败！");
            }
            // Single quotes are doubled for the SQL text and null becomes empty. The unchanged
            // password goes to the TGR password calls.
            var sqlPassword = (password ?? string.Empty).Replace("'", "''");
            // Only released rows ([Release]=1) are updated. This update's result is the method's
            // return value.
            var result = dal.Update(string.Format("[Password]='{0}'", sqlPassword), string.Format("[Id]='{0}' AND [Release]=1", id));
            if (result)
            {
                // Runs only when the update succeeded, and its own result is ignored.
                dal.TGRStaffUpdatePassword(id, password);
            }
            try //修改客户账户密码
            {
                // A customer account linked through StaffAccount, as CreateStaffCustomerAccount
                // makes, gets the same password. This step runs even when the staff update failed,
                // and its errors are caught without changing the result.
                var customerBll = new CustomerDataBll(_dbName);
                var customerItem = customerBll.GetModel(string.Format("StaffAccount='{0}'", id));
                if (customerItem != null && customerBll.Update(string.Format("[password]='{0}'", sqlPassword), string.Format("[Id]='{0}'", customerItem.Id)))
                {
                    customerBll.TGRCustomerUpdatePassword(customerItem.Id, password);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }

        /// <summary>
        /// 批量修改级别
        /// </summary>
        /// <param name="staffIds"></param>
        /// <param name="levelIds"></param>
        /// <returns></returns>
        public bool BatchUpdateLevel(string staffIds, string levelIds)
        {
            // staffIds is a comma-separated Guid list. An entry Guid.Parse rejects, including an
            // empty one from a trailing comma, throws before anything reaches the data layer.
            // levelIds is passed on unchanged.
            var idList = staffIds.Split(',').Select(id => Guid.Parse(id)).ToList();
            return dal.BatchUpdateLevel(idList, levelIds);
        }

        /// <summary>
        /// 删除职员信息(包含中间表)
        /// </summary>
        /// <param name="id"></param>
        /// <returns>成功返回true,失败返回false</returns>
        public bool DeleteWithMid(Guid id)
        {
            // The staff is loaded before the delete because its ManufacturersId is needed for the
            // Redis key afterwards. A missing staff still gets the delete call but no cache
            // removal.
            var staffItem = GetModel(id);
            var result = dal.DeleteWithMid(id);
            if (result && staffItem != null)
            {
                RedisBll.DeleteStaffRole(staffItem.ManufacturersId, id);
            }
            return result;
        }

        /// <summary>
        /// 判断是否存在该员工姓名
        /// </summary>
        /// <param name="quarazoDataId"></param>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool ExistsName(Guid quarazoDataId, Guid id, string name)
        {
            bool result = false;
            // Null or empty names are left as they are; other names are trimmed and their quotes
            // doubled. Excluding the staff's own id means keeping an unchanged name does not count
            // as a clash.
            name = string.IsNullOrEmpty(name) ? name : name.Trim().Replace("'", "''");
            var list = GetModelList(string.Format(" id<>'{0}' and ParentId='{1}' and Name='{2}'", id, quarazoDataId, name));
            if (list != null && list.Count > 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 根据手机号检查是否存在员工帐号
        /// </summary>
        public bool ExistsPhone(string Phone, Guid QuarazoDataId)
        {
            // An empty phone counts as already taken, so callers reject it. With QuarazoDataId empty,
            // the phone is checked across all parents.
            if (string.IsNullOrEmpty(Phone))
            {
                return true;
            }
            // The phone is trimmed and its quotes doubled before matching.
            string sWhere = string.Format("[Phone]='{0}'", Phone.Trim().Replace("'", "''"));
            if (QuarazoDataId != Guid.Empty)
            {
                sWhere += string.Format(" and ParentId='{0}'", QuarazoDataId);                
            }
            return dal.Exists(sWhere);
        }

        /// <summary>
        /// 获取员工有权限使用的客户列表
        /// </summary>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.CustomerData> GetStaffPowerCustomer(Guid staffId)
        {
            return dal.GetStaffPowerCustomer(staffId);
        }


        /// <summary>
        /// 取得所有公共客服
        /// </summary>
        /// <returns></returns>
        public List<BraveRel.Model.StaffData> GetAllPublicKeFu(Guid manufacturersId,Guid affidataId)
        {
            // Public service staff are those of the same manufacturer and parent with
            // IsCustomerService set, released and not banned.
            return GetModelList(string.Format("ManufacturersId='{0}' and ParentId = '{1}' and [IsCustomerService] = 1 and [Release] = 1 and [Isban] = 0", manufacturersId, affidataId));
        }

        /// <summary>
        /// 分页查询获取员工列表
        /// </summary>
        /// <returns></returns>
        public List<BraveRel.Model.StaffData> GetModelViewList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            var list = new List<BraveRel.Model.StaffData>();
            // Counts is filled by the data layer. A null table yields an empty list rather than
            // null.
            var dt = dal.GetModelViewList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            if (dt != null)
            {
                list = DataTableHelper.DataTableToList<BraveRel.Model.StaffData>(dt).ToList<BraveRel.Model.StaffData>();
            }
            return list;
        }


        /// <summary>
        /// 为员工创建关联的客户账号
        /// </summary>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public ReturnData CreateStaffCustomerAccount(Guid staffId)
        {
            ReturnData rd = new ReturnData();
            try
            {
                // AccountBll is made without a database name, while the customer and level helpers
                // use _dbName.
                AccountBll accountBll = new AccountBll();
                CustomerDataBll customerBll = new CustomerDataBll(_dbName);
                LevelDataBll levelBll = new LevelDataBll(_dbName);
                // Each failed precondition returns early with only Message set. The three cases
                // are a missing staff, an existing linked customer whose StaffAccount is this
                // staff id, and no default level.
                var staffModel = GetModel(staffId);
                if (staffModel == null)
                {
                    rd.Message = "员工账号不存在";
                    return rd;
                }
                var customerModel = customerBll.GetModel(string.Format("StaffAccount='{0}'", staffId));
                if (customerModel != null)
                {
                    rd.Message = string.Format("关联账号【{0}】已存在", customerModel.Account);
                    return rd;
                }
                // The default level is one flagged IsDefault or named 默认级别, matched by comparing
                // ManufacturersId with the staff's ParentId.
                var levelModel = levelBll.GetModel(string.Format("ManufacturersId='{0}' AND (IsDefault=1 Or Name='默认级别')", staffModel.ParentId));
                if (levelModel == null)
                {
                    rd.Message = "默认级别不存在";
                    return rd;
                }
                BraveRel.Model.CustomerData model = new BraveRel.Model.CustomerData();
                model.Id = Guid.NewGuid();
                model.ManufacturersId = staffModel.ManufacturersId;
                model.CustomerName = staffModel.Name;
                // The account name gets a fixed suffix, so staff account "zhang" becomes
                // "zhang-Staff". Password, name and phone are copied from the staff, and both
                // StaffId and StaffAccount point back to it.
                model.Account = staffModel.Account + "-Staff";
                model.Password = staffModel.Password;
                model.CreateTime = DateTime.Now;
                model.LevelId = levelModel.Id;
                model.ParentId = staffModel.ParentId;
                model.SignedBeginTime = DateTime.Now;
                model.SignedEndTime = DateTime.Now;
                model.LinkmanName = staffModel.Name;
                model.LinkmanPhone = staffModel.Phone;
                model.LevelNum = 2;
                model.Release = true;
                model.IsBan = false;
                model.IsMultiLevel = false;
                model.StaffId = staffModel.Id;
                model.AccountType = 3;
                model.BindStaffTime = DateTime.Now;
                model.IsStaffRead = false;
                model.StaffAccount = staffModel.Id;
                model.Source = 0;
                // Uniqueness is checked in order for account, then phone, then customer name, and
                // the first clash returns its message without adding anything.
                if (accountBll.ExistsAccount(model.Id, model.Account))
                {
                    rd.Message = "账号名与其它客户帐号重复";
                    return rd;
                }
                if (customerBll.CheckCusPhone(model.ParentId, model.Id, model.LinkmanPhone))
                {
                    rd.Message = "手机号与其它客户帐号重复";
                    return rd;
                }
                if (customerBll.CheckCusName(model.ParentId, model.Id, model.CustomerName))
                {
                    rd.Message = "客户名称与其它客户帐号重复";
                    return rd;
                }
                // Result reflects only the insert, and TGRCustomerInser runs only after a
                // successful one. An exception anywhere above is logged, and rd is returned as it
                // stands.
                rd.Result = customerBll.Add(model);
                if (rd.Result)
                {
                    customerBll.TGRCustomerInser(model);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            return rd;
        }

        /// <summary>
        /// 获取企业微信客服配置
        /// </summary>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public Tuple<string, string> GetWxKFUrl(Guid staffId, string webUrl)
        {
            // Both values start from the SystemOpen config entries and are kept for an empty staff
            // id or a staff that is not found.
            string kfUrl = Comm.ConfigHelper.GetConfig("utility", "SystemOpen", "KFUrl");
            string wxCardQR = Comm.ConfigHelper.GetConfig("utility", "SystemOpen", "WxCardQR");
            if (staffId == Guid.Empty)
            {
                kfUrl = Comm.ConfigHelper.GetConfig("utility", "SystemOpen", "KFUrl");
            }
            else
            {
                var staffModel = GetModel(staffId);
                if (staffModel != null)
                {
                    // Both overrides depend on WxCardQR being non-empty. The URL is then taken
                    // from the staff's KFUrl, and the QR becomes
                    // webUrl/Upload/ManufacturersId/ParentId/员工微信二维码/staff Id/file name.
                    kfUrl = string.IsNullOrEmpty(staffModel.WxCardQR) ? kfUrl : staffModel.KFUrl;
                    wxCardQR = string.IsNullOrEmpty(staffModel.WxCardQR) ? wxCardQR : string.Format("{0}/Upload/{1}/{2}/{3}/{4}/{5}",
                    webUrl, staffModel.ManufacturersId, staffModel.ParentId, AttachmentCategory.员工微信二维码, staffModel.Id, staffModel.WxCardQR);
                }
            }
            // Item1 is the service URL and Item2 the QR image path.
            return Tuple.Create(kfUrl, wxCardQR);
        }


        /// <summary>
        /// 根据事务id，随机获取企业微信在线客服员工
        /// </summary>
        /// <param name="affidataId"></param>
        /// <returns></returns>
        public BraveRel.Model.StaffData GetRandomKFStaff(Guid affidataId)
        {
            BraveRel.Model.StaffData staff = null;
            // affidataId is matched against ManufacturersId. Only unbanned customer-service staff
            // with both KFUrl and WxCardQR set qualify.
            List<BraveRel.Model.StaffData> ls = GetModelList(string.Format(" ManufacturersId = '{0}' and Isban = 0 and IsCustomerService = 1 AND ISNULL(KFUrl,'') <> '' AND ISNULL(WxCardQR,'') <> '' ", affidataId));
            if(ls!=null && ls.Count>0)
            {
                Random r = new Random();
                // Next excludes its upper bound, so with 3 candidates the index is 0, 1 or 2. With
                // no candidates the method returns null.
                int i = r.Next(0, ls.Count);
                staff = ls[i];
            }
            return staff;
        }


        /// <summary>
        /// 获取客户的分配对象
        /// </summary>
        /// <param name="code"></param>
        /// <param name="affidataId"></param>
        /// <param name="cuModel"></param>
        /// <returns></returns>
        public List<BraveRel.Model.StaffData> GetAssignStaffList(string code, Guid affidataId, BraveRel.Model.CustomerData cuModel)
        {
            var stafflist = new List<BraveRel.Model.StaffData>();
            if (cuModel != null)
            {
                // Candidates are the customer's owner and commission staff. An id that matches no
                // row simply yields fewer results.
                var where = string.Format(" Id in ('{0}','{1}')", cuModel.StaffId, cuModel.StaffCommissionerId);
                SystemSettingBll svsettingbll = new SystemSettingBll(_dbName);
                // For these two codes, the setting with the same code must read exactly "True" for
                // owner and commission staff to be added. No template list is used.
                if (code == "SMSToStaffAfterCustomerOrder" || code == "SMSToStaffCancelOrder")//员工下单
                {
                    if ("True".Equals(svsettingbll.GetModelByCode(code, affidataId)))
                    {
                        stafflist.AddRange(GetModelList(where));
                    }
                }
                else if (code == "SMSToOneAfterCustomerOrder")
                {
                    //一个员工后台下单短信提醒
                    if ("True".Equals(svsettingbll.GetModelByCode("SMSToStaffAfterCustomerOrder", affidataId)))
                    {
                        // The One codes check the matching staff-level setting for owner and
                        // commission staff, then also add the staff listed in the setting under
                        // their own code.
                        stafflist.AddRange(GetModelList(where));
                    }
                    //一个员工后台下单定制短信提醒
                    SetAssignStaffList(code,affidataId,cuModel,stafflist);
                    

                }
                else if (code == "SMSToOneCancelOrder")
                {
                     //一个员工后台取消订单短信提醒
                    if ("True".Equals(svsettingbll.GetModelByCode("SMSToStaffCancelOrder", affidataId)))
                    {
                        // Same pattern as the order case, gated by SMSToStaffCancelOrder.
                        stafflist.AddRange(GetModelList(where));
                    }

                    //一个员工后台取消订单定制短信提醒
                    SetAssignStaffList(code,affidataId,cuModel,stafflist);
                }
                else
                {
                    // Any other code uses only the staff listed in its setting.
                    SetAssignStaffList(code, affidataId, cuModel, stafflist);
                }
            } 
            // A null customer returns an empty list.
            return stafflist;
        } 



        /// <summary>
        /// 设置员工数据
        /// </summary>
        /// <param name="code"></param>
        /// <param name="affidataId"></param>
        /// <param name="cuModel"></param>
        /// <param name="stafflist"></param>
        /// <returns></returns>
        public void SetAssignStaffList(string code, Guid affidataId, BraveRel.Model.CustomerData cuModel, List<BraveRel.Model.StaffData> stafflist)
        {
            SystemSettingBll svsettingbll = new SystemSettingBll(_dbName);

            //系统设定获取员工id(模版中设定)
            var model = svsettingbll.GetSettingByCode(code, affidataId);
            // Value2 of the setting holds comma-separated staff ids. Each one is loaded and kept
            // only if it may see this customer.
            string[] alreadyLoadedStaffIdsInThis1 = (model.Value2 == null ? "" : model.Value2).Split(',');
            BraveRel.Model.StaffData staffmodel = null;
            bool flag = false;
            for (int i = 0; i < alreadyLoadedStaffIdsInThis1.Length; i++)
            {
                staffmodel = GetModel(Transform.TransGuid(alreadyLoadedStaffIdsInThis1[i]));
                if (staffmodel != null)
                {
                    // "all" keeps the staff. An empty CustomerIds keeps it only when it owns the
                    // customer, and otherwise one listed entry must equal the customer's Id.
                    if (!"all".Equals(staffmodel.CustomerIds))
                    {
                        if (string.IsNullOrEmpty(staffmodel.CustomerIds))
                        {
                            if (!(cuModel.StaffId == staffmodel.Id))
                            {
                                staffmodel = null;
                            }
                        }
                        else
                        {
                            flag = false;
                            var strar3 = staffmodel.CustomerIds.Split(',');
                            foreach (var item in strar3)
                            {
                                // Each entry is compared as a whole id here, unlike the substring
                                // test in CheckQuarazoStaff.
                                if (Transform.TransGuid(item) == cuModel.Id)
                                {
                                    flag = true;
                                }
                            }

                            if (!flag)
                            {
                                staffmodel = null;
                            }

                        }

                    }




                    //staffmodel是否存在&&其中的人是否已经在ls；目的是去重
                    if (staffmodel != null && staffmodel.Id != System.Guid.Empty)
                    {
                        // Kept staff are added only when no entry with the same Id is already
                        // present, so owner and commission entries added earlier are not repeated.
                        if (!stafflist.Any(x => x.Id == staffmodel.Id))
                        {
                            stafflist.Add(staffmodel);
                        }
                    }
                }
            }

        }


        /// <summary>
        /// 根据指定数据设置接收员工
        /// </summary>
        /// <param name="code"></param>
        /// <param name="affidataId"></param>
        /// <param name="customermodel"></param>
        /// <param name="stafflist"></param>
        /// <param name="addOwnerStaff"></param>
        /// <param name="addCommissionerStaff"></param>
        public void SetReceiveStaff(string code, Guid affidataId, BraveRel.Model.CustomerData customermodel,
            List<BraveRel.Model.StaffData> stafflist, bool addOwnerStaff = false, bool addCommissionerStaff = false, bool isCheck = true)
        {
            // A null list is replaced by a local one the caller never sees, so pass a list to
            // receive the results.
            stafflist = stafflist ?? new List<BraveRel.Model.StaffData>();
            //客户所属员工
            if (addOwnerStaff)
            {
                // Owner first, then commission staff, then setting-listed staff; each step skips
                // ids already in the list.
                SetCustStaff(customermodel, stafflist);
            }
            //客户所属提成员工
            if (addCommissionerStaff)
            {
                SetCustStaffCommissioner(customermodel, stafflist);
            }
            //指定接收短信通知的员工
            SetTargetReceiveStaff(code, affidataId, customermodel, stafflist, isCheck);
        }

        /// <summary>
        /// 指定接收短信通知的员工
        /// </summary>
        /// <param name="code"></param>
        /// <param name="affidataId"></param>
        /// <param name="customermodel"></param>
        /// <param name="stafflist"></param>
        /// <param name="isCheck"></param>
        public void SetTargetReceiveStaff(string code, Guid affidataId, BraveRel.Model.CustomerData customermodel,
            List<BraveRel.Model.StaffData> stafflist, bool isCheck = true)
        {
            settingbll = new SystemSettingBll(_dbName);
            stafflist = stafflist ?? new List<BraveRel.Model.StaffData>();
            var model = settingbll.GetSettingByCode(code, affidataId);
            string[] IdList = (model.Value2 == null ? "" : model.Value2).Split(',');
            BraveRel.Model.StaffData staffmodel = null;
            foreach (var item in IdList)
            {
                Guid staffid = Transform.TransGuid(item);
                // Ids already in the list are skipped before any lookup is made.
                if (!stafflist.Exists(s => s.Id == staffid))
                {
                    staffmodel = GetModel(staffid);
                    if (staffmodel != null)
                    {
                        // With isCheck set and a customer given, a staff must pass CheckQuarazoStaff
                        // for that customer. Without a customer, every listed staff is taken.
                        if (isCheck && customermodel != null && !CheckQuarazoStaff(customermodel, staffmodel))
                        {
                            staffmodel = null;
                        }
                        if (staffmodel != null && staffmodel.Id != Guid.Empty)
                        {
                            stafflist.Add(staffmodel);
                        }

                    }

                }

            }
        }


        /// <summary>
        /// 设置客户所属员工
        /// </summary>
        /// <param name="customermodel"></param>
        /// <param name="stafflist"></param>
        public void SetCustStaff(BraveRel.Model.CustomerData customermodel, List<BraveRel.Model.StaffData> stafflist)
        {
            // An empty owner id or an unknown staff adds nothing, and an Id already listed is not
            // added again.
            if (customermodel != null && customermodel.StaffId != System.Guid.Empty)
            {
                BraveRel.Model.StaffData cusstaffmodel = GetModel(customermodel.StaffId);
                if (cusstaffmodel != null && cusstaffmodel.Id != Guid.Empty && !stafflist.Any(x => x.Id == cusstaffmodel.Id))
                {
                    stafflist.Add(cusstaffmodel);
                }
            }
        }

        /// <summary>
        /// 设置客户所属提成员工
        /// </summary>
        /// <param name="customermodel"></param>
        /// <param name="stafflist"></param>
        public void SetCustStaffCommissioner(BraveRel.Model.CustomerData customermodel, List<BraveRel.Model.StaffData> stafflist)
        {
            // Same rules as SetCustStaff, applied to StaffCommissionerId.
            if (customermodel != null && customermodel.StaffCommissionerId != System.Guid.Empty)
            {
                BraveRel.Model.StaffData cusStaffCommissionerModel = GetModel(customermodel.StaffCommissionerId);
                if (cusStaffCommissionerModel != null && cusStaffCommissionerModel.Id != Guid.Empty && !stafflist.Any(x => x.Id == cusStaffCommissionerModel.Id))
                {
                    stafflist.Add(cusStaffCommissionerModel);
                }
            }
        }

        /// <summary>
        /// The TGR methods forward to the data-layer methods of the same name. UpdatePassword calls
        /// the password variant through dal directly after a successful update.
        /// </summary>
        public bool TGRStaffInser(BraveRel.Model.StaffData staff)
        {
            return dal.TGRStaffInser(staff);
        }

        public bool TGRStaffUpdate(BraveRel.Model.StaffData newstaff)
        {
            return dal.TGRStaffUpdate(newstaff);
        }

        public bool TGRStaffDelete(Guid staffId)
        {
            return dal.TGRStaffDelete(staffId);
        }

        public bool TGRStaffUpdatePassword(Guid staffId,string password)
        {
            return dal.TGRStaffUpdatePassword(staffId,password);
        }
    }
}
