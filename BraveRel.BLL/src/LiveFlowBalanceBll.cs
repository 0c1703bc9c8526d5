/*
 * Looks up one live flow balance by manufacturer id and a second id, and returns the data layer's
 * result unchanged.
 */
using System;
using System.Web;

using BraveRel.Model;

using BraveRel.DAL;
using BraveRel.Comm;
namespace BraveRel.BLL
{
	/// <summary>
	/// LiveFlowBalance
	/// </summary>
    public class LiveFlowBalanceBll : LiveFlowBalance
	{
        private LiveFlowBalanceDal liveflowbalanceDal = new LiveFlowBalanceDal();


        public BraveRel.Model.LiveFlowBalance GetModelByWhere(Guid manufacturersId, Guid affidataId)
        {
            return liveflowbalanceDal.GetModelByWhere(manufacturersId,affidataId);
        }
	}
}
