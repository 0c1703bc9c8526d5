/*
 * Fetches one page of distributor recharge records from the View_DistributionRecharge view. The
 * column list, filter, ordering and page position go to the shared pager, and the total row count
 * comes back through Counts.
 */
using System;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 分销商分销余额
    /// </summary>
    public class DistributionRechargeDal:DistributionRecharge
    {
        public DistributionRechargeDal()
        { }

        /// <summary>
        /// 分销商充值记录
        /// </summary>
        public DataTable GetDistributionRechargeList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                return NewBaseDal.GetListByPager("View_DistributionRecharge", fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // An out parameter must be assigned on every path, so a failed query reports zero
                // rows alongside the null table.
                Counts = 0;
                return null;
            }
        }
    }
}
