/*
 * Saves or deletes a power role together with its dependent rows inside one SQL transaction. Each
 * method opens its own connection from ConnectionString and passes the transaction to every write.
 * It commits only after all writes succeed. On any exception it hands the error to
 * ExceptionHandler, rolls back and returns false. The helper DAL objects are created fresh on each
 * call from the stored database name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    /// <summary>
    /// 类名：PowerRoleDataDal
    /// </summary>
    public class PowerRoleDataDal : PowerRoleData
    {
        /// <summary>
        /// Kept so the helper DALs built in Update and NewDelete use the same database name as this
        /// instance; it is empty after the parameterless constructor.
        /// </summary>
        private string _dbName;
        private PowerData powerDal;
        private Staff_role_mid srmidDal;

        public PowerRoleDataDal()
        {
            _dbName = "";
        }
        public PowerRoleDataDal(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
        }
        /// <summary>
        /// 扩展方法：更新一条数据
        /// </summary>
        public bool Update(Model.PowerRoleData item, List<Model.PowerData> powerList)
        {
            powerDal = new PowerData(_dbName);
            bool iResult = false;
            using (SqlConnection cn = new SqlConnection(this.ConnectionString))
            {
                cn.Open();
                using (SqlTransaction tran = cn.BeginTransaction())
                {
                    try
                    {
                        // Exists is called without the transaction, and its answer decides between
                        // update and insert.
                        if (Exists(item.Id))
                        {
                            Update(item, tran);
                            // Old power rows for this role are deleted so powerList replaces them;
                            // a role with rows A,B saved with [B,C] ends with B,C.
                            powerDal.DeleteByWhere(string.Format("[PowerRoleId]={0}", item.Id), tran);
                        }
                        else
                        {
                            Add(item, tran);
                        }
                        // Each item is added as the caller built it, since PowerRoleId is not set
                        // here. An empty list leaves the role with no power rows.
                        for (int i = 0; i < powerList.Count(); i++)
                        {
                            powerDal.Add(powerList[i], tran);
                        }
                        tran.Commit();
                        iResult = true;
                    }
                    catch (Exception exp)
                    {
                        ExceptionHandler.HandleException(exp);
                        // Rollback undoes the role write and any power row changes together.
                        tran.Rollback();
                    }
                }
            }
            return iResult;
        }
        /// <summary>
        /// 删除一条权限数据
        /// </summary>
        public bool NewDelete(long roleId)
        {
            powerDal = new PowerData(_dbName);
            srmidDal = new Staff_role_mid(_dbName);
            bool iResult = false;
            using (SqlConnection cn = new SqlConnection(this.ConnectionString))
            {
                cn.Open();
                using (SqlTransaction tran = cn.BeginTransaction())
                {
                    try
                    {
                        // The role row, its power rows and its staff-role links are removed in one
                        // transaction, so either all go or none do.
                        Delete(roleId, tran);
                        powerDal.DeleteByWhere(string.Format("[PowerRoleId]={0}", roleId), tran);
                        srmidDal.DeleteByWhere(string.Format("PowerRoleId={0}", roleId), tran);
                        tran.Commit();
                        iResult = true;
                    }
                    catch (Exception exp)
                    {
                        ExceptionHandler.HandleException(exp);
                        tran.Rollback();
                    }
                }
            }
            // True only when Commit was reached.
            return iResult;
        }
    }
}
