/*
 * Returns one page of distribution recharge rows as models, and passes the total row count back
 * through Counts.
 */
using System.Web;
using System.Collections.Generic;
using BraveRel.Model;

using BraveRel.DAL;
using BraveRel.Comm;

namespace BraveRel.BLL
{
	/// <summary>
	/// DistributionRecharge
	/// </summary>
	public class DistributionRechargeBll : DistributionRecharge
	{

        BraveRel.DAL.DistributionRechargeDal _dal;
        public DistributionRechargeBll()
        {
            // _dal is filled from the dal member that DistributionRecharge supplies.
            this._dal = dal;
        }


        public IList<BraveRel.Model.DistributionRecharge> GetDistributionRechargeList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            var dt = _dal.GetDistributionRechargeList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
            // Each row of the page is mapped to a model, so an empty page gives an empty list.
            return DataTableHelper.DataTableToList<BraveRel.Model.DistributionRecharge>(dt);
        }

	}
}
