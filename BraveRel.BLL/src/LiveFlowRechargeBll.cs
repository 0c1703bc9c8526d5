/*
 * Records a live flow recharge and updates the customer's balance in the same call, and sums the
 * recharges selected by their ids. RechargeAndUpdateBalance finds or creates the released balance
 * row for the recharge's manufacturer and customer. It adds the amount to that row, then gives
 * both records to the data layer to save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using BraveRel.DAL;

namespace BraveRel.BLL
{
    public class LiveFlowRechargeBll : LiveFlowRecharge
    {
        private LiveFlowRechargeDal liveflowrechargeDal = new LiveFlowRechargeDal();
        private LiveFlowBalance balanceBll = new LiveFlowBalance();
        /// <summary>
        /// The lock is static, so every instance in the process shares it; without it, two
        /// recharges could read the same balance and one addition would be lost.
        /// </summary>
        private static readonly object rechargeLock = new object();

        public bool RechargeAndUpdateBalance(BraveRel.Model.LiveFlowRecharge rechargeItem)
        {
            lock (rechargeLock)
            {
            // Only a row with Release = 1 counts as the current balance for this manufacturer and
            // customer.
            BraveRel.Model.LiveFlowBalance balanceItem = balanceBll.GetModel(string.Format("[ManufacturersId]='{0}' AND [CustomerId]='{1}' AND [Release]=1", rechargeItem.ManufacturersId, rechargeItem.CustomerId));
            if(balanceItem==null)
            {
                // For a first recharge, total and surplus both start at the amount, e.g. 500 gives
                // TotalFlow 500 and SurplusFlow 500.
                balanceItem = new Model.LiveFlowBalance
                {
                    Id = Guid.NewGuid(),
                    ManufacturersId = rechargeItem.ManufacturersId,
                    CustomerId = rechargeItem.CustomerId,
                    TotalFlow = (decimal)rechargeItem.RechargeFlow,
                    SurplusFlow = (decimal)rechargeItem.RechargeFlow,
                    Creater = rechargeItem.Creater,
                    CreatedDate = rechargeItem.CreatedDate,
                    Modifier = rechargeItem.Creater,
                    ModifierDate = rechargeItem.CreatedDate,
                    Release=true,
                };
            }
            else
            {
                // With surplus 200 of total 1000, a 300 recharge gives surplus 500 of total 1300.
                balanceItem.SurplusFlow += (decimal)rechargeItem.RechargeFlow;
                balanceItem.TotalFlow += (decimal)rechargeItem.RechargeFlow;
                balanceItem.ModifierDate = DateTime.Now;
            }

            return liveflowrechargeDal.RechargeAndUpdateBalance(rechargeItem, balanceItem);
            }
        }

        /// <summary>
        /// 依据被选择发票sql IN字符串获取充值记录数据
        /// </summary>
        /// <param name="rechargeIdsForSql"></param>
        /// <returns></returns>
        public decimal GetRechargeSum(string rechargeIdsForSql)
        {
            return liveflowrechargeDal.GetRechargeSum(rechargeIdsForSql);
        }

        public decimal GetRechargeSum(List<string> rechargeIdList)
        {
            StringBuilder rechargeIds = new StringBuilder();
            for (int i = 0; i < rechargeIdList.Count(); i++)
            {
                // Each id is quoted, with inner quotes doubled and null treated as empty, so
                // ["a","b"] becomes 'a','b'.
                rechargeIds.AppendFormat("'{0}'", (rechargeIdList[i] ?? "").Replace("'", "''"));
                // Commas go only between items, so an empty list produces an empty string.
                if (i < rechargeIdList.Count() - 1)
                {
                    rechargeIds.Append(",");
                }
            }
            return GetRechargeSum(rechargeIds.ToString());
        }
    }
}
