/*
 * Business layer for mini-program payment authorization. State updates and payment-return updates
 * forward to WxSmallPayAuthDal. IsCanWxSmallPay combines two power checks on the manufacturer with
 * the agency's stored State.
 */
using System;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    public class WxSmallPayAuthBll : WxSmallPayAuth
    {
        private readonly WxSmallPayAuthDal Dal;

        public WxSmallPayAuthBll()
        {
            Dal=new WxSmallPayAuthDal();
        }

        #region 更新数据

        /// <summary>
        /// 更新状态
        /// </summary>
        public void UpdateState()
        {
            Dal.UpdateState(null);
        }

        /// <summary>
        /// 是否可以小程序支付 优先判断
        /// </summary>
        /// <returns></returns>
        public bool IsCanWxSmallPay(Guid ManuId,Guid AgencyId)
        {
            AccountBll accountBll = new AccountBll();
            // Both State checks are skipped unless the manufacturer passes power check 913. When
            // it does, an agency row with State 0 blocks payment.
            if (accountBll.NonStandardCheckPower(ManuId, 913))//冻结中继商
            {
                if (Exists(string.Format(" ID = '{0}' and  State in ({1})", AgencyId, 0)))//冻结
                {
                    return false;
                }
                // State 3 blocks payment only when the manufacturer also passes check 917.
                if (accountBll.NonStandardCheckPower(ManuId, 917))//解除中继商
                {
                    if (Exists(string.Format(" ID = '{0}' and  State in ({1})", AgencyId, 3)))//失效
                    {
                        return false;
                    } 
                }
            }
            // Reached when no check blocked, including when check 913 fails or no row with a
            // blocking State exists.
            return true;
        }

        #endregion


        /// <summary>
        /// 卡或是预付款 回款
        /// </summary>
        /// <returns></returns>
        public bool UpdateWxSmallPayAuthState(Guid customerId, bool isPayToMaun, string creater, string out_trade_no, decimal total_fee,
            string transaction_id)
        {
            // 卡 制造商收款   更新制造商资金流水  和卡状态
            return Dal.UpdateWxSmallPayAuthState(customerId, isPayToMaun, creater, out_trade_no, total_fee, transaction_id);
        }

        /// <summary>
        /// 卡或是预付款 回款
        /// </summary>
        /// <returns></returns>
        public bool UpdateWxSmallPayAuthState(Guid customerId, string creater)
        {
           // 预付款  更新制造商预付款资金流水  和是否使用预付款标记
            return Dal.UpdateWxSmallPayAuthState(customerId, creater);
        }

    }
}
