/*
 * Fetches balance statistics for one id from the data layer and maps the first returned row to a
 * DistributionBalance model.
 */
using System;
using System.Web;

using BraveRel.Model;

using BraveRel.DAL;
using BraveRel.Comm;

namespace BraveRel.BLL
{
	/// <summary>
	/// DistributionBalance
	/// </summary>
	public class DistributionBalanceBll : DistributionBalance
	{

        BraveRel.DAL.DistributionBalanceDal _dal;
        public DistributionBalanceBll()
        {
            // _dal is filled from the dal member that DistributionBalance supplies.
            this._dal = dal;
        }


        public BraveRel.Model.DistributionBalance GetDistributionBalanceStatistics(Guid gQuarazoDataId)
        {
            var dt = _dal.GetDistributionBalanceStatistics(gQuarazoDataId);
            if (dt != null && dt.Rows.Count > 0)
            {
                return DataTableHelper.DataRowToModel<BraveRel.Model.DistributionBalance>(dt.Rows[0]);
            }

            // A null or empty table yields a new, unfilled model rather than null.
            return new BraveRel.Model.DistributionBalance();
        }

	}
}
