/*
 * Data access for suppliers: reads the supplier list view and keeps each supplier's login account
 * in the account manager store in step with supplier inserts, updates, deletes, password changes
 * and ban changes. These account methods act only when DBSetting reports the current DataBase as
 * an RDS database; otherwise they return true without doing anything. Each call puts a fresh
 * AccountDal into the accountDal field and passes null as its transaction argument. The account
 * record is keyed by the supplier's Id.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Redis;
namespace BraveRel.DAL
{
    /// <summary>
    /// 类SupplierDal。
    /// </summary>
    public class SupplierDal : Supplier
    {
        private string _dbName;
        private AccountDal accountDal;
        /// <summary>
        /// 构造函数
        /// </summary>
        public SupplierDal()
        {
            _dbName = "";
        }

        /// <summary>
        /// 供应商构造函数
        /// </summary>
        /// <param name="dbkey"></param>
        public SupplierDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取供应商列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetListByView(string strWhere, string orderBy)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select *  FROM View_SupplierList ");
                // strWhere and orderBy must not be null: Trim would throw, and the catch turns
                // that into a logged error and a null result. Blank strings skip their clause.
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" where " + strWhere);
                }
                if (orderBy.Trim() != "")
                {
                    strSql.Append(" order by  " + orderBy);
                }
                return Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 供应商添加时触发器方法
        /// </summary>
        /// <param name="supplier">供应商</param>
        /// <returns></returns>
        public bool TGRSupplierInser(Model.Supplier supplier)
        {
            bool result = true;
            // Runs only for a non-null supplier that has an Account name; otherwise the result
            // stays true.
            if (supplier != null && !string.IsNullOrEmpty(supplier.Account) && (new DBSetting()).IsRdsDB(DataBase))
            {
                accountDal = new AccountDal();
                try
                {
                    AccountManager accountModel = accountDal.GetAccountManager(supplier.Id);
                    // An account counts as existing when one is returned with a non-empty ID; an
                    // existing account makes this method return false instead of overwriting it.
                    if (accountModel == null || accountModel.ID == System.Guid.Empty)
                    {
                        // The new account is Type 5, not banned, parented to the supplier's
                        // CustomerId, single level with MaxLevel 1, and takes the supplier's
                        // password as given.
                        result = accountDal.AddAccountManager(new AccountManager()
                        {
                            ID = supplier.Id,
                            ManufacturersId = supplier.ManufacturersId,
                            Account = supplier.Account,
                            Password = supplier.Password,
                            Type = 5, //供应商用户
                            IsBan = false,
                            ParentId = supplier.CustomerId,
                            IsMultiLevel = false,
                            MaxAccountCount = 0,
                            MaxLevel = 1,
                            Phone = string.Empty
                        }, null);
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(string.Format("新增供应商信息触发器方法(数据库是Rds服务器时调用)失败"));
                    ExceptionHandler.HandleException(ex);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// 供应商更新时触发器方法
        /// </summary>
        /// <param name="newsupplier">最新的供应商</param>
        /// <returns></returns>
        public bool TGRSupplierUpdate(Model.Supplier newsupplier)
        {
            bool result = true;
            if (newsupplier != null && (new DBSetting()).IsRdsDB(DataBase))
            {
                accountDal = new AccountDal();
                try
                {
                    AccountManager accountModel = accountDal.GetAccountManager(newsupplier.Id);
                    // With an existing account, Account, Password and IsBan are copied from the
                    // new supplier and saved.
                    if (accountModel != null && accountModel.ID != System.Guid.Empty)
                    {
                        accountModel.Account = newsupplier.Account;
                        accountModel.Password = newsupplier.Password;
                        accountModel.IsBan = newsupplier.IsBan;
                        result = accountDal.UpdateAccountManager(accountModel, null);
                    }
                    else if (!string.IsNullOrEmpty(newsupplier.Account))
                    {
                        // Without an account, one is created only when the supplier now has an
                        // Account name; otherwise the result stays true.
                        result = TGRSupplierInser(newsupplier);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(string.Format("修改供应商信息触发器方法(数据库是Rds服务器时调用)失败"));
                    ExceptionHandler.HandleException(ex);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// 供应商删除时触发器方法
        /// </summary>
        /// <param name="supplierId">供应商ID</param>
        /// <returns></returns>
        public bool TGRSupplierDelete(Guid supplierId)
        {
            bool result = true;
            if (supplierId != System.Guid.Empty && (new DBSetting()).IsRdsDB(DataBase))
            {
                accountDal = new AccountDal();
                // No try/catch here, so an exception from the delete reaches the caller.
                return accountDal.DeleteAccountManager(supplierId, null);
            }
            return result;
        }

        /// <summary>
        /// 修改密码时触发器方法
        /// </summary>
        /// <param name="supplierId">供应商ID</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        public bool TGRSupplierUpdatePassword(Guid supplierId, string password)
        {
            bool result = true;
            // An empty password or id skips the update and returns true; the password is
            // quote-escaped before going into the SET clause.
            if (supplierId != System.Guid.Empty && !string.IsNullOrEmpty(password) && (new DBSetting()).IsRdsDB(DataBase))
            {
                accountDal = new AccountDal();
                return accountDal.UpdateAccountManager(string.Format("Password='{0}'", EscapeSql(password)), string.Format("Id='{0}'", supplierId), null);
            }
            return result;
        }

        /// <summary>
        /// 修改禁用启用状态
        /// </summary>
        /// <param name="supplierId"></param>
        /// <param name="isBan"></param>
        /// <returns></returns>
        public bool TGRSupplierUpdateBan(Guid supplierId, bool isBan)
        {
            bool result = true;
            if (supplierId != System.Guid.Empty && (new DBSetting()).IsRdsDB(DataBase))
            {
                accountDal = new AccountDal();
                // isBan is written as 1 or 0 into the [IsBan] column of the account whose Id
                // equals the supplier id.
                return accountDal.UpdateAccountManager(string.Format("[IsBan]={0}", isBan ? 1 : 0), string.Format("Id='{0}'", supplierId), null);
            }
            return result;
        }
    }
}
