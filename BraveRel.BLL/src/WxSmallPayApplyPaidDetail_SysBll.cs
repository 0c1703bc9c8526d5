/*
 * Wraps the data layer for paid-detail records. Paged view reads are turned into models by the
 * generic Comm.DataTableHelper, a confirm step writes SettlementState for one id, and a money
 * query is passed through unchanged.
 */
using System.Collections.Generic;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    public class WxSmallPayApplyPaidDetail_SysBll : WxSmallPayApplyPaidDetail_Sys
    {
        private readonly WxSmallPayApplyPaidDetail_SysDal Dal;

        public WxSmallPayApplyPaidDetail_SysBll()
        {
            Dal = new WxSmallPayApplyPaidDetail_SysDal();
        }

        /// <summary>
        /// 获取微信小程序卡申请明细视图列表数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public IList<BraveRel.Model.WxSmallPayApplyPaidDetail_Sys> GetModelListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            var res = Dal.GetListByView(strWhere, orderBy, pageSize, pageIndex, out Counts);
            // The rows are mapped through the generic helper rather than a hand-written converter.
            // Counts comes back from the data layer's paged query.
            return Comm.DataTableHelper.DataTableToList<BraveRel.Model.WxSmallPayApplyPaidDetail_Sys>(res);
        }

        /// <summary>
        /// 确认无误
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Confirm(long id)
        {
            // Sets SettlementState to '2' on the row with this Id and returns the data layer's
            // update result.
            return Dal.Update(string.Format("[SettlementState] = '{0}'",2),string.Format(" Id = '{0}'",id));
            
        }



        public List<BraveRel.Model.WxSmallPayApplyPaidDetail_Sys> GetMoneyData(string wheres)
        {
            return Dal.GetMoneyData(wheres);
        }

    }
}
