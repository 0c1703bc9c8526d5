/*
 * Passes system data initialisation requests to the DAL SystemdbInitSetting, which is optionally
 * bound to a named database; the class holds no other state.
 */
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类SystemdbInitSetting 的摘要说明
    /// </summary>
    public class SystemdbInitSetting
    {
        /// <summary>
        /// Readonly and assigned once by whichever constructor runs, so the database choice is
        /// fixed for the instance's lifetime.
        /// </summary>
        private readonly BraveRel.DAL.SystemdbInitSetting dal;

        public SystemdbInitSetting()
        {
            dal = new BraveRel.DAL.SystemdbInitSetting();
        }

        public SystemdbInitSetting(string dbName)
        {
            dal = new BraveRel.DAL.SystemdbInitSetting(dbName);
        }

        #region  ExtensionMethod


        /// <summary>
        /// 执行系统数据初始化
        /// </summary>
        /// <param name="ManufacturersId">厂商Id</param>
        /// <param name="QuarazoDataId">归属对象Id</param>
        /// <param name="SysUserId">操作用户Id</param>
        /// <param name="powerValues">授权的权限Id</param>
        /// <param name="RunResultState">执行结果(0：成功，1：默认全权权限值不匹配，2：默认全权权限缺失)</param>
        /// <returns>执行数据初始化的数据量</returns>
        public int ExecSystemdbInit(string ManufacturersId, string QuarazoDataId, string SysUserId, string powerValues, out int RunResultState)
        {
            // Nothing is checked here: the string ids and permission values pass to the DAL
            // unchanged, and both the returned count and RunResultState come from the DAL.
            return dal.ExecSystemdbInit(ManufacturersId, QuarazoDataId, SysUserId, powerValues, out RunResultState);
        }
        #endregion
    }
}
