/*
 * Creates a LiveFlowUseBalanceDal per instance and declares no methods of its own.
 */
using System.Web;

using BraveRel.Model;

using BraveRel.DAL;
using BraveRel.Comm;
namespace BraveRel.BLL
{
	/// <summary>
	/// LiveFlowUseBalance
	/// </summary>
    public class LiveFlowUseBalanceBll : LiveFlowUseBalance
	{
        private LiveFlowUseBalanceDal liveflowusebalanceDal = new LiveFlowUseBalanceDal();
	}
}
