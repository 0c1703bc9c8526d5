/*
 * Marks expired payment applications as a periodic job, optionally inside the caller's
 * transaction.
 */
using System;
using System.Data.SqlClient;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 小程序支付审核表
    /// </summary>
    public class WxSmallPayApplyDal : WxSmallPayApply
    {
        public WxSmallPayApplyDal()
        {
        }

        /// <summary>
        /// 修改状态 -- 后台定期检测
        /// </summary>
        public bool UpdateState(SqlTransaction tran)
        {
            // Sets State 4 on rows whose EffectiveTimeEnd has already passed by the database
            // clock. Rows whose EffectiveTimeEnd is not later than TimeHelper.SqlMinTime are
            // skipped as unset.
            string qSql = string.Format("UPDATE [WxSmallPayApply] SET State=4 WHERE EffectiveTimeEnd > '{0}' and GETDATE() > EffectiveTimeEnd", TimeHelper.SqlMinTime);
            try
            {
                if (tran == null)
                {
                    NewBaseDal.QueryDS(qSql);//异常抛出
                }
                else {
                    NewBaseDal.QueryTran(qSql, tran);//异常抛出
                }
                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged and reported as false instead of thrown.
                ExceptionHandler.HandleException(ex);
                return false;
            }
        }


    }
}
