/*
 * Maintains staff records together with their role links. After each successful change it mirrors
 * the change into the platform account manager through AccountDal, but only when DBSetting.IsRdsDB
 * accepts this.DataBase. The multi-row staff writes (both Save overloads, DeleteWithMid and
 * BatchUpdateLevel) run inside one transaction on this.ConnectionString. The TGR methods are
 * called only after a successful write and run outside any such transaction, and their results are
 * not returned, so a failure there does not undo the staff change. _dbName keeps the constructor's
 * key so that DALs created later target the same database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Data.SqlClient;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 员工信息
    /// </summary>
    public class StaffDataDal:StaffData
    {
        /// <summary>
        /// This field is empty with the default constructor; DeleteWithMid passes it to the
        /// customer-service DALs it creates.
        /// </summary>
        private string _dbName;
        private Staff_role_mid srmidDal = new Staff_role_mid();//员工角色中间表
        private CustomerServiceRecordDal csRecordDal;//客服上下线记录
        private CustomerServiceOnlineUser csOnlineUserDal;//可接待客服用户
        private CustomerServiceConnect csConnectDal;//会话连接                                         
        private AccountDal accountDal;

        public StaffDataDal()
        {
            this._dbName = "";
            this.srmidDal = new Staff_role_mid();
        }

        public StaffDataDal(string dbkey)
            : base(dbkey)
        {
            this._dbName = dbkey;
            // The role link DAL is rebuilt with the same key, so role rows go to the same database
            // as the staff rows.
            this.srmidDal = new Staff_role_mid(dbkey);
        }

        #region 扩展方法

        /// <summary>
        /// 修改员工基础信息(账号与员工表一起修改)
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool StaffUpdate(Model.StaffData item)
        {
            // The account manager copy is touched only when the staff update returns true, and its
            // own result is ignored, so the return value reflects the staff table only.
            bool Issuccess = this.Update(item);
            if (Issuccess)
            {
                //CRM账号与企业管理账号一起修改
                TGRStaffUpdate(item);
            }
            return Issuccess;
        }

        /// <summary>
        /// 修改员工信息(员工表与中间角色表一起修改)
        /// </summary>
        /// <returns></returns>
        public bool Save(Model.StaffData item, List<Model.Staff_role_mid> roleList)
        {
            bool result = false;
            bool isAdd = false;
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The flag named isAdd is set when the staff row already exists, that is,
                        // on update. After commit, that branch calls TGRStaffUpdate and the other
                        // branch calls TGRStaffInser.
                        if (this.Exists(item.Id))
                        {
                            isAdd = true;
                            this.Update(item, trans);
                            // Old role links are deleted before roleList is inserted, replacing
                            // the staff's roles. roleList items are inserted as given, so the
                            // caller must already have set their StaffId.
                            this.srmidDal.DeleteByWhere(string.Format("[StaffId]='{0}'", item.Id), trans);
                        }
                        else
                        {
                            this.Add(item, trans);
                        }
                        for (int i = 0; i < roleList.Count(); i++)
                        {
                            this.srmidDal.Add(roleList[i], trans);
                        }
                        trans.Commit();
                        result = true;
                    }
                    catch
                    {
                        // The exception is swallowed without logging; false is returned and no TGR
                        // call happens.
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            if (result)
            {
                if (isAdd)
                {
                    //TGR修改员工信息
                    TGRStaffUpdate(item);
                }
                else
                {
                    //TGR新增员工信息
                    TGRStaffInser(item);
                }
            }
            return result;
        }

        /// <summary>
        /// 批量修改员工信息
        /// </summary>
        /// <returns></returns>
        public bool Save(IList<Model.StaffData> itemList)
        {
            bool result = false;
            IList<Model.StaffData> addItems = new List<Model.StaffData>();
            IList<Model.StaffData> updateItems = new List<Model.StaffData>();
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (Model.StaffData item in itemList)
                        {
                            // Guid.Empty marks a new staff member, who gets a fresh Guid before
                            // the insert; that Id is then stamped onto each role. A non-empty Id
                            // is treated as existing and updated without an Exists check. RoleList
                            // is enumerated for every item, so it must not be null.
                            if (item.Id != Guid.Empty)
                            {
                                this.Update(item, trans);
                                this.srmidDal.DeleteByWhere(string.Format("[StaffId]='{0}'", item.Id), trans);
                                updateItems.Add(item);
                            }
                            else
                            {
                                item.Id = Guid.NewGuid();
                                this.Add(item, trans);
                                addItems.Add(item);
                            }
                            foreach (Model.Staff_role_mid role in item.RoleList)
                            {
                                role.StaffId = item.Id;
                                this.srmidDal.Add(role, trans);
                            }
                        }
                        trans.Commit();
                        result = true;
                    }
                    catch
                    {
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            // The TGR calls run per item only after commit, inserts first and then updates, and
            // their results do not change the returned value.
            if (result)
            {
                if (addItems.Count > 0)
                {
                    foreach (var item in addItems)
                    {
                        //TGR新增员工信息
                        TGRStaffInser(item);
                    }
                }
                if (updateItems.Count > 0)
                {
                    foreach (var item in updateItems)
                    {
                        //TGR修改员工信息
                        TGRStaffUpdate(item);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 删除数据(中间表)
        /// </summary>
        /// <param name="id">员工id</param>
        public bool DeleteWithMid(Guid id)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // The staff row, its role links, its online-service user row and its
                        // session connections are all deleted under one transaction, so an
                        // exception keeps every one of them.
                        this.Delete(id, trans);
                        this.srmidDal.DeleteByWhere(string.Format("[StaffId]='{0}'", id), trans);

                        //删除客服信息
                        this.csRecordDal = new CustomerServiceRecordDal(_dbName);
                        this.csOnlineUserDal = new CustomerServiceOnlineUser(_dbName);
                        this.csConnectDal = new CustomerServiceConnect(_dbName);
                        this.csOnlineUserDal.DeleteByWhere(string.Format("[UserId] = '{0}'", id), trans);//删除可接待客服用户       
                        this.csConnectDal.DeleteByWhere(string.Format("[StaffId] = '{0}'", id), trans); //删除会话连接                          

                        trans.Commit();
                        result = true;
                    }
                    catch
                    {
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            // The account manager entry is deleted only after the commit succeeds.
            if (result)
            {
                //TGR删除员工信息
                TGRStaffDelete(id);
            }
            return result;
        }

        /// <summary>
        /// 修改禁用状态
        /// </summary>
        /// <param name="id">员工id</param>
        /// <param name="banState">false启用-true禁用</param>
        /// <returns></returns>
        public bool UpdateBan(Guid id, bool banState)
        {
            // The flag is written as 1 or 0 without a transaction, and only a true result triggers
            // the mirrored IsBan update.
            bool result = this.Update(string.Format("[Isban]={0}", banState ? 1 : 0), string.Format("[Id]='{0}'", id));
            if (result)
            {
                //TGR修改员工信息
                TGRStaffUpdateBan(id, banState);
            }
            return result;
        }

        /// <summary>
        /// 批量修改级别
        /// </summary>
        /// <param name="staffIds">员工ids</param>
        /// <param name="levelIds">级别ids</param>
        /// <returns></returns>
        public bool BatchUpdateLevel(List<Guid>staffIds,string levelIds)
        {
            bool result = false;
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < staffIds.Count(); i++)
                        {
                            // Every staff id gets the same LevelIds text with its quotes doubled,
                            // and an exception on any id rolls back all of them. An empty list
                            // returns true, and no TGR call follows.
                            this.Update(string.Format(" LevelIds = '{0}'", EscapeSqlValue(levelIds)), string.Format("Id = '{0}'", staffIds[i]), trans);
                        }
                        trans.Commit();
                        result = true;
                    }
                    catch
                    {
                        trans.Rollback();
                    }
                }
                conn.Close();
            }
            return result;
        }

        /// <summary>
        /// 根据ID获取员工权限客户
        /// </summary>
        /// <param name="staffId">员工ID</param>
        /// <returns></returns>
        public IList<Model.CustomerData> GetStaffPowerCustomer(Guid staffId)
        {
            // fun_GetStaffCustomer is used as a table source yielding CustomerId values for the
            // staff member, and the join with CustomerData returns full customer rows.
            string strSql = string.Format(@" select CustomerData.* from fun_GetStaffCustomer('{0}') as StaffCustomer 
                                             inner join CustomerData on StaffCustomer.CustomerId = CustomerData.Id ", staffId);
            DataSet ds = this.Query(strSql);
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                return DataTableHelper.DataTableToList<Model.CustomerData>(ds.Tables[0]);
            }
            // When no table comes back, an empty list is returned instead of null.
            return new List<Model.CustomerData>();
        }

        /// <summary>
        /// 获取员工信息集合
        /// </summary>
        public DataTable GetModelViewList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // Pages over View_StaffList with all columns. On exception, Counts is 0 and null
                // is returned.
                return GetListByPager("View_StaffList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value stays inside one quoted literal; null stays
            // null.
            return value == null ? null : value.Replace("'", "''");
        }
         
        #endregion

        #region 平台方管理账号方法(触发器)

        /// <summary>
        /// 新增员工信息触发器方法(数据库是Rds服务器时调用)
        /// </summary>
        /// <param name="staff"></param>
        /// <returns></returns>
        public bool TGRStaffInser(Model.StaffData staff)
        {
            bool result = true;
            // With a null staff, or when the database is not accepted by IsRdsDB, nothing is
            // written and true is returned.
            if (staff != null && new DBSetting().IsRdsDB(this.DataBase))
            {
                accountDal = new AccountDal();
                Guid manufacturersId = staff.ManufacturersId;
                int maxLevel = 0;
                int maxAccountCount = 0;
                try
                {
                    // An existing account manager with this Id makes the call return false instead
                    // of overwriting it. Otherwise the new entry copies the staff's id, account,
                    // password, ban flag, parent and phone. It takes MaxLevel and MaxAccountCount
                    // from the manufacturer, or 0 when the manufacturer is not found.
                    AccountManager item = accountDal.GetAccountManager(staff.Id);
                    if (item == null || item.ID == Guid.Empty)
                    {
                        Manufacturers manu = accountDal.GetManufacturers(manufacturersId);
                        maxLevel = manu != null ? manu.MaxLevel : 0;
                        maxAccountCount = manu != null ? manu.MaxAccountCount : 0;
                        result = accountDal.AddAccountManager(new AccountManager()
                        {
                            ID = staff.Id,
                            ManufacturersId = staff.ManufacturersId,
                            Account = staff.Account,
                            Password = staff.Password,
                            Type = (int)StaffType.staff,//员工账号
                            IsBan = staff.Isban,
                            ParentId = staff.ParentId,//父ID
                            IsMultiLevel = false,
                            MaxAccountCount = maxAccountCount,
                            MaxLevel = maxLevel,
                            Phone = staff.Phone
                        });
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(string.Format("新增员工信息触发器方法(数据库是Rds服务器时调用)失败"));
                    ExceptionHandler.HandleException(ex);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// 修改员工信息触发器方法(数据库是Rds服务器时调用)
        /// </summary>
        /// <param name="newstaff"></param>
        /// <returns></returns>
        public bool TGRStaffUpdate(Model.StaffData newstaff)
        {
            bool result = true;
            if (newstaff != null && new DBSetting().IsRdsDB(this.DataBase))
            {
                accountDal = new AccountDal();
                Guid manufacturersId = newstaff.ManufacturersId;
                try
                {
                    AccountManager item = accountDal.GetAccountManager(newstaff.Id);
                    // With an existing entry, the limits are refreshed from the manufacturer when
                    // one is found and otherwise kept as stored. Without an entry, the call falls
                    // back to TGRStaffInser, so an update can create the entry.
                    if (item != null && item.ID != Guid.Empty)
                    {
                        Manufacturers manu = accountDal.GetManufacturers(manufacturersId);
                        if (manu != null)
                        {
                            item.MaxLevel = manu.MaxLevel;
                            item.MaxAccountCount = manu.MaxAccountCount;
                        }
                        item.Account = newstaff.Account;
                        item.Password = newstaff.Password;
                        item.IsBan = newstaff.Isban;
                        item.ParentId = newstaff.ParentId;
                        item.Phone = newstaff.Phone;
                        result = accountDal.UpdateAccountManager(item);
                    }
                    else
                    {
                        result = TGRStaffInser(newstaff);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(string.Format("修改员工信息触发器方法(数据库是Rds服务器时调用)失败"));
                    ExceptionHandler.HandleException(ex);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// 删除员工信息触发器方法(数据库是Rds服务器时调用)
        /// </summary>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public bool TGRStaffDelete(Guid staffId)
        {
            bool result = true;
            if (staffId != Guid.Empty && new DBSetting().IsRdsDB(this.DataBase))
            {
                accountDal = new AccountDal();
                // Returns the delete's own result; with an empty id or a database rejected by
                // IsRdsDB, true is returned without any change.
                return accountDal.DeleteAccountManager(staffId);
            }
            return result;
        }

        /// <summary>
        /// 修改员工密码触发器方法(数据库是Rds服务器时调用)
        /// </summary>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public bool TGRStaffUpdatePassword(Guid staffId,string password)
        {
            bool result = true;
            // An empty password is skipped and reported as success. Otherwise only the Password
            // column of the entry with this Id is overwritten, with quotes doubled.
            if (staffId != Guid.Empty && !string.IsNullOrEmpty(password) && new DBSetting().IsRdsDB(this.DataBase))
            {
                accountDal = new AccountDal();
                return accountDal.UpdateAccountManager(string.Format("Password='{0}'", EscapeSqlValue(password)), string.Format("Id='{0}'", staffId));
            }
            return result;
        }

        /// <summary>
        /// 修改员工禁用触发器方法(数据库是Rds服务器时调用)
        /// </summary>
        /// <param name="staffId"></param>
        /// <returns></returns>
        public bool TGRStaffUpdateBan(Guid staffId, bool isBan)
        {
            bool result = true;
            if (staffId != Guid.Empty && new DBSetting().IsRdsDB(this.DataBase))
            {
                accountDal = new AccountDal();
                // Writes IsBan as 1 or 0 on the entry with this Id, without first checking that
                // the entry exists.
                return accountDal.UpdateAccountManager(string.Format("[IsBan]={0}", isBan ? 1 : 0), string.Format("Id='{0}'", staffId));
            }
            return result;
        }
        #endregion
    }
}
