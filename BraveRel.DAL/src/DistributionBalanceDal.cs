/*
 * Reads distributor balance statistics for one customer from the
 * View_DistributionRecharge_Statistics view. It returns the first result table, or logs any
 * exception and returns null.
 */
using System;
using System.Data;
using BraveRel.Model;
using BraveRel.Comm;

namespace BraveRel.DAL
{
    /// <summary>
    /// 分销商分销余额统计
    /// </summary>
    public class DistributionBalanceDal:DistributionBalance
    {
        public DistributionBalanceDal()
        { }

        /// <summary>
        /// 分销商分销余额统计
        /// </summary>
        public DataTable GetDistributionBalanceStatistics(Guid gQuarazoDataId)
        {
            try
            {
                // The Guid goes into the filter as a quoted string, and every column of the
                // matching rows is returned.
                return NewBaseDal.Query(string.Format("SELECT * FROM View_DistributionRecharge_Statistics WHERE CustomerId = '{0}'", gQuarazoDataId)).Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }
    }
}
