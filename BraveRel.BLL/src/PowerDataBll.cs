/*
 * Decides whether a user may act by combining several checks: role permissions stored per
 * PowerRoleId and PowerNo, manufacturer-level switches for power numbers listed under
 * NonStandardPower in config, per-account setting flags, and a limit on multi-level sales depth.
 * CheckPower(PowerNo, ...) is the broad gate and combines the manufacturer check, the role check
 * and the optional settings with AND. CheckMultiLevelPower and CheckCustomerAssignmentPower first
 * classify the user as a customer, a staff member or neither. From that they derive a permission
 * and a parent account, then require the parent's depth to stay below a maximum level. That
 * maximum is taken from system config, SolbeLiaConfig or the custom publish setting. The remaining
 * members forward role queries to PowerDataDal or RedisBll.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// PowerData业务逻辑
    /// </summary>
    public class PowerDataBll : PowerData
    {
        private PowerDataDal dal;
        /// <summary>
        /// Database name passed to every helper BLL created inside these methods; it is an empty
        /// string when the parameterless constructor is used.
        /// </summary>
        public string _dbName = "";

        public PowerDataBll() : base() { _dbName = ""; dal = new PowerDataDal(); }

        public PowerDataBll(string dbName) : base(dbName)
        {
            _dbName = dbName;
            dal = new PowerDataDal(_dbName);
        }

        /// <summary>
        /// Returns true unless powerNo is listed under the utility/NonStandardPower config key; for
        /// listed numbers the manufacturer's own switch decides. It is static, so it uses a default
        /// AccountBll and no database name.
        /// </summary>
        public static bool CheckPowerN(Guid mid, PowerNo powerNo)
        {
            AccountBll bll = new AccountBll();
            bool isManuMultiLevel = true;
            IEnumerable<int> enumerablePowers = ConfigHelper.GetConfigKeysInt32("utility", "NonStandardPower");
            if (enumerablePowers.Contains((int)powerNo))
            {
                isManuMultiLevel = bll.ManufacturerCheckPower(mid, (int)powerNo);
            }
            return isManuMultiLevel;
        }

        /// <summary>
        /// 检测员工权限（包含类别与制造商的权限控制）
        /// </summary>
        /// <param name="powerNo">权限编码</param>
        /// <param name="mid">制造商Id</param>
        /// <param name="quarazoDataId">经销商Id</param>
        /// <param name="systemUserId">操作者Id</param>
        /// <param name="systemUserType">操作者类型</param>
        /// <param name="settingCounst">配置</param>
        /// <returns></returns>
        public bool CheckPower(PowerNo powerNo, Guid mid, Guid quarazoDataId, Guid systemUserId, AccountType systemUserType, string settingCounst = null)
        {
            // Helpers are created against _dbName, except AccountBll, which uses its default
            // constructor. bllPower is a separate instance whose CheckPower(Guid, long) goes to
            // the data layer.
            PowerDataBll bllPower = new PowerDataBll(_dbName);
            SystemSettingBll bllSetting = new SystemSettingBll(_dbName);
            AccountBll bll = new AccountBll();
            bool isManuMultiLevel = true;
            // This repeats the logic of CheckPowerN so that the manufacturer result can be reused
            // below.
            IEnumerable<int> enumerablePowers = ConfigHelper.GetConfigKeysInt32("utility", "NonStandardPower");
            if (enumerablePowers.Contains((int)powerNo))
            {
                isManuMultiLevel = bll.ManufacturerCheckPower(mid, (int)powerNo);
            }
            // Role management, staff management, enabling roles and product class management
            // return only the manufacturer result and skip the role and setting checks.
            if (powerNo == PowerNo.Manufacturer_RoleManage || powerNo == PowerNo.Manufacturer_StaffManage || powerNo == PowerNo.RoleManage_Enable)
            {
                return isManuMultiLevel;
            }
            if (powerNo == PowerNo.ProductClassManage)
            {
                return isManuMultiLevel;
            }
            bool checkPower = true;
            // Store and Project account types are not checked against roles. Other types use the
            // (Guid, long, IList) overload with no role list, which goes to the data layer.
            if (systemUserType == AccountType.Store || systemUserType == AccountType.Project)
            {
                checkPower = true;
            }
            else
            {
                checkPower = bllPower.CheckPower(systemUserId, (int)powerNo);
            }
            bool adminSetting = true;
            // When a setting code is given, the setting must read exactly "True" for both the
            // dealer (quarazoDataId) and the manufacturer (mid). The string comparison is
            // case-sensitive, so "true" or a missing value fails.
            if (!string.IsNullOrEmpty(settingCounst))
            {
                bool quarazoSetting = bllSetting.GetModelByCode(settingCounst, quarazoDataId) == "True";
                bool mSetting = bllSetting.GetModelByCode(settingCounst, mid) == "True";
                adminSetting = quarazoSetting && mSetting;
            }
            // Example: a staff user who has the role permission, a powerNo not in the config list
            // and a null settingCounst give true && true && true, which is true.
            return checkPower && isManuMultiLevel && adminSetting;
        }


        #region 拓展方法

        /// <summary>
        /// 用户权限是否存在
        /// </summary>
        public new bool Exists(long roleId, long powerNo)
        {
            // The new keyword hides the base Exists; the condition is built from the two numeric
            // arguments, matching a role to a power number.
            return dal.Exists(string.Format("[PowerRoleId]={0} AND [PowerNo]={1}", roleId, powerNo));
        }
        /// <summary>
        /// 获得权限范围
        /// </summary>
        /// <returns></returns>
        public string GetPowerScope(List<long> roleIdList, List<Tuple<long, string>> powerNoList)
        {
            // For each role, loads that role's power rows among the listed numbers. It then
            // appends each matching Item2 name followed by a full-width comma, skipping text
            // already present. Example: roles [1,2] and list [(10,"A"),(11,"B")], where role 1 has
            // 10 and role 2 has 10 and 11, gives "A，B". A null or empty input returns "".
            string powerScope = string.Empty;
            if (roleIdList != null && roleIdList.Count > 0 && powerNoList != null && powerNoList.Count > 0)
            {
                List<long> powerNoIds = powerNoList.Select(x => x.Item1).ToList();
                string powerIdsStr = string.Join(",", powerNoIds);
                foreach (var roleId in roleIdList)
                {
                    var powerList = base.GetModelList(string.Format("[PowerRoleId]={0} AND [PowerNo] in ({1})", roleId, powerIdsStr));
                    foreach (var item in powerNoList)
                    {
                        Model.PowerData powerData = powerList.Where(x => x.PowerNo == item.Item1).FirstOrDefault();
                        if (powerData != null)
                        {
                            string str = item.Item2 + "，";
                            if (!powerScope.Contains(str))
                            {
                                powerScope += str;
                            }
                        }
                    }
                }
                if (powerScope != string.Empty)
                {
                    // Drops the trailing full-width comma that the last append left.
                    powerScope = powerScope.Remove(powerScope.Length - 1, 1);
                }
            }
            return powerScope;
        }

        /// <summary>
        /// 检查是否具有某权限
        /// </summary>
        /// <param name="staffId">员工Id</param>
        /// <param name="powerNo">权限编号</param>
        /// <returns>true:有权限 false:无权限</returns>
        public bool CheckPower(Guid staffId, long powerNo, IList<Model.Staff_role_mid> roleList = null)
        {
            // Delegates to the data layer; the optional roleList is passed through with the staff
            // and power numbers.
            return dal.CheckPower(staffId, powerNo, roleList);
        }
        public bool CheckPower(Guid manufacturersId, Guid staffId, long powerNo, IList<Model.Staff_role_mid> roleList = null)
        {
            // Without a role list the answer comes from RedisBll for this database and
            // manufacturer. With a list, only whether any entry carries powerNo matters;
            // manufacturersId and staffId are then ignored.
            if (roleList == null)
            {
                return RedisBll.CheckStaffPower(_dbName, manufacturersId, staffId, powerNo);
            }
            else
            {
                return roleList.Count(r => r.PowerNo == powerNo) > 0;
            }
        }

        /// <summary>
        /// 检查是否具有多级销售权限
        /// </summary>
        /// <param name="systemUserId">员工Id</param>
        /// <returns>true:有权限 false:无权限</returns>
        public bool CheckMultiLevelPower(Guid systemUserId)
        {
            // powerOpera starts false. parentId becomes the account whose depth is checked at the
            // end.
            bool powerOpera = false;
            AccountBll accountBll = new AccountBll();
            CustomerDataBll customerBll = new CustomerDataBll(_dbName);
            StaffDataBll staffBll = new StaffDataBll(_dbName);
            List<Model.CustomerData> customerList = new List<Model.CustomerData>();
            Manufacturers manufacturers = new Manufacturers();
            Guid parentId = Guid.Empty;
            LoginData loginData = accountBll.GetAccountInfo(systemUserId);
            Model.CustomerData customerData = customerBll.GetModel(systemUserId);
            Model.StaffData staffData = staffBll.GetModel(systemUserId);
            // A customer that is not multi-level keeps powerOpera false. A multi-level customer
            // becomes the parent itself. If it sits directly under the manufacturer, the
            // manufacturer's flag and the login flag decide. Otherwise all its released ancestors
            // must be multi-level.
            if (customerData != null)
            {
                parentId = customerData.ParentId;
                if (customerData.IsMultiLevel)
                {
                    parentId = customerData.Id;
                    if (customerData.ManufacturersId == customerData.ParentId)
                    {
                        manufacturers = accountBll.GetManufacturers(customerData.ManufacturersId);
                        if (manufacturers != null)
                        {
                            powerOpera = manufacturers.IsMultiLevel && loginData.IsMultiLevel;
                        }
                    }
                    else
                    {
                        string multiLevelParentId = customerBll.GetMultiLevelParentIds(customerData.ParentId);
                        // When no ancestor ids come back, the quoted ParentId alone is used, so
                        // the IN list still has one item.
                        multiLevelParentId = string.IsNullOrEmpty(multiLevelParentId) ? "'" + customerData.ParentId + "'" : multiLevelParentId;
                        customerList = customerBll.GetModelList("[Release]=1 AND [Id] IN(" + multiLevelParentId + ")");
                        // The conditional operator binds last: when the login flag is set and no
                        // ancestor is non-multi-level, IsManuMultiLevel decides; otherwise the
                        // result is false.
                        powerOpera = loginData.IsMultiLevel && customerList.Where(a => a.IsMultiLevel == false).ToList().Count == 0 ? accountBll.IsManuMultiLevel(customerData.ManufacturersId) : false;
                    }
                }
            }
            else if (staffData != null)
            {
                // A staff member directly under the manufacturer needs the manufacturer flag and
                // role power 20106. Under a customer, the customer and all its released ancestors
                // must be multi-level and the manufacturer must allow it before power 20106 is
                // checked. If the customer is not found, the result stays false.
                parentId = staffData.ParentId;
                if (staffData.ManufacturersId == staffData.ParentId)
                {
                    manufacturers = accountBll.GetManufacturers(staffData.ManufacturersId);
                    if (manufacturers != null)
                    {
                        powerOpera = manufacturers.IsMultiLevel && this.CheckPower(staffData.Id, 20106);
                    }
                }
                else
                {
                    Model.CustomerData customer = customerBll.GetModel(staffData.ParentId);
                    if (customer != null)
                    {
                        string multiLevelParentId = customerBll.GetMultiLevelParentIds(customer.ParentId);
                        multiLevelParentId = string.IsNullOrEmpty(multiLevelParentId) ? "'" + customer.ParentId + "'" : multiLevelParentId;
                        customerList = customerBll.GetModelList("[Release]=1 AND [Id] IN(" + multiLevelParentId + ")");
                        powerOpera = customer.IsMultiLevel && customerList.Where(a => a.IsMultiLevel == false).ToList().Count == 0 && accountBll.IsManuMultiLevel(staffData.ManufacturersId) ? this.CheckPower(staffData.Id, 20106) : false;
                    }
                }
            }
            else
            {
                // An account that is neither customer nor staff uses its own manufacturer as the
                // parent, so the depth check below always passes and loginData.IsMultiLevel alone
                // decides.
                parentId = loginData.ManufacturersId;
                powerOpera = loginData.IsMultiLevel;
            }
            bool parentLoginCount = false;
            // No depth limit applies when the parent is the manufacturer itself.
            if (loginData.ManufacturersId == parentId)
            {
                parentLoginCount = true;
            }
            else
            {
                // The last applicable source wins: system config, then the SolbeLia setting, then
                // the custom publish setting.
                int maxLevelCount = accountBll.GetConfigFromSys(parentId).MaxLevel;
                if (SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting && SolbeLiaConfig.SolbeLiaSetting_SolbeLiaMId == loginData.ManufacturersId)
                {
                    maxLevelCount = SolbeLiaConfig.SolbeLiaSetting_AccountLevelCount;
                }
                var customPublishSetting = CustomPubishBll.GetCustomPublishSetting(loginData.ManufacturersId);
                if (customPublishSetting.IsCustomSetting && customPublishSetting.ManufacturersId == loginData.ManufacturersId)
                {
                    maxLevelCount = customPublishSetting.MaxLevel;  //使用自定义配置
                }
                // Example: with maxLevelCount 3, the parent's level count from GetMultiLevelNum
                // must be 0 or 1; a count of 2 fails.
                if (customerBll.GetMultiLevelNum(parentId) < maxLevelCount - 1)
                {
                    parentLoginCount = true;
                }
            }
            // Both the permission and the depth check must hold.
            return powerOpera && parentLoginCount;
        }

        /// <summary>
        /// 客户-权限分配权限
        /// </summary>
        /// <param name="systemUserId"></param>
        /// <returns></returns>
        public bool CheckCustomerAssignmentPower(Guid systemUserId)
        {
            // Same structure as CheckMultiLevelPower, but the permission is PowerManagement_1
            // through CheckPowerN instead of multi-level flags.
            bool powerOpera = false;
            AccountBll accountBll = new AccountBll();
            CustomerDataBll customerBll = new CustomerDataBll(_dbName);
            StaffDataBll staffBll = new StaffDataBll(_dbName);
            Guid parentId = Guid.Empty;
            LoginData loginData = accountBll.GetAccountInfo(systemUserId);
            Model.CustomerData customerData = customerBll.GetModel(systemUserId);
            Model.StaffData staffData = staffBll.GetModel(systemUserId);
            if (customerData != null)
            {
                // A customer that is not multi-level keeps powerOpera false; a multi-level
                // customer becomes the parent and needs the manufacturer's switch.
                parentId = customerData.ParentId;
                if (customerData.IsMultiLevel)
                {
                    parentId = customerData.Id;
                    powerOpera = CheckPowerN(customerData.ManufacturersId, PowerNo.PowerManagement_1);
                }
            }
            else if (staffData != null)
            {
                parentId = staffData.ParentId;
                // Staff are checked through their roles and the manufacturer-level check.
                powerOpera = this.CheckPower(systemUserId, (int)PowerNo.PowerManagement_1) && CheckPowerN(staffData.ManufacturersId, PowerNo.PowerManagement_1);
            }
            else
            {
                // An account that is neither customer nor staff needs only the manufacturer
                // switch, and its manufacturer is the parent, so the depth check passes.
                parentId = loginData.ManufacturersId;
                powerOpera = CheckPowerN(loginData.ManufacturersId, PowerNo.PowerManagement_1);
            }
            bool parentLoginCount = false;
            // Same depth rule as CheckMultiLevelPower: when the parent is not the manufacturer,
            // its level count must stay below the resolved maximum minus one. A change to either
            // copy needs the same change in the other.
            if (loginData.ManufacturersId == parentId)
            {
                parentLoginCount = true;
            }
            else
            {
                int maxLevelCount = accountBll.GetConfigFromSys(parentId).MaxLevel;
                if (SolbeLiaConfig.SolbeLiaSetting_IsSolbeLiaSetting && SolbeLiaConfig.SolbeLiaSetting_SolbeLiaMId == loginData.ManufacturersId)
                {
                    maxLevelCount = SolbeLiaConfig.SolbeLiaSetting_AccountLevelCount;
                }
                var customPublishSetting = CustomPubishBll.GetCustomPublishSetting(loginData.ManufacturersId);
                if (customPublishSetting.IsCustomSetting && customPublishSetting.ManufacturersId == loginData.ManufacturersId)
                {
                    maxLevelCount = customPublishSetting.MaxLevel;  //使用自定义配置
                }
                if (customerBll.GetMultiLevelNum(parentId) < maxLevelCount - 1)
                {
                    parentLoginCount = true;
                }
            }
            return powerOpera && parentLoginCount;
        }

        /// <summary>
        /// 检查是否具有某权限
        /// </summary>
        /// <param name="staffId">员工Id</param>
        /// <returns>true:有权限 false:无权限</returns>
        public IList<Model.Staff_role_mid> GetCheckPower(Guid staffId)
        {
            // Returns the staff member's role-power rows from the data layer. Their type matches
            // the roleList parameter of the CheckPower overloads, so they can be passed there to
            // check from memory.
            return dal.GetCheckPower(staffId);
        }
        #endregion
    }
}
