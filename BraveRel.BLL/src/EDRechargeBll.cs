/*
 * Adds print quota to a customer's balance for a manufacturer. A recharge either creates a new
 * released EDBalance or increases the existing one, and the recharge and balance are then handed
 * to the DAL together. Two overloads sum recharge amounts: the list overload builds the quoted,
 * comma-separated ID string that the other takes directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.BLL;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    /// <summary>
    /// 扩展类
    /// </summary>
    public class EDRechargeBll : EDRecharge
    {
        private EDRechargeDal rechargeDal = new EDRechargeDal();
        private EDBalance balanceBll = new EDBalance();
        /// <summary>
        /// 添加充值and余量累加
        /// </summary>
        /// <param name="rechargeItem"></param>
        /// <returns></returns>
        public bool RechargeAndUpdateBalance(BraveRel.Model.EDRecharge rechargeItem)
        {
            // Uses the same lookup key as EDBalanceBll: manufacturer, customer and Release=1.
            var balanceItem = balanceBll.GetModel($"[ManufacturersId]='{rechargeItem.ManufacturersId}' AND [CustomerId]='{rechargeItem.CustomerId}' AND [Release]=1");
            if (balanceItem == null)
            {
                // A new balance starts with both quantities equal to the recharge, so a
                // RechargeQty of 100 gives TotalQty 100 and SurplusQty 100. It takes its creator
                // and dates from the recharge.
                balanceItem = new BraveRel.Model.EDBalance
                {
                    Id = Guid.NewGuid(),
                    ManufacturersId = rechargeItem.ManufacturersId,
                    CustomerId = rechargeItem.CustomerId,
                    TotalQty = rechargeItem.RechargeQty,
                    SurplusQty = rechargeItem.RechargeQty,
                    Creater = rechargeItem.Creater,
                    CreatedDate = rechargeItem.CreatedDate,
                    Modifier = rechargeItem.Creater,
                    ModifierDate = rechargeItem.CreatedDate,
                    Release = true
                };
            }
            else
            {
                // Both quantities grow by the recharge, so SurplusQty 30 and TotalQty 200 plus a
                // recharge of 100 become 130 and 300. ModifierDate is set to server time while
                // Modifier is left as it was.
                balanceItem.SurplusQty += rechargeItem.RechargeQty;
                balanceItem.TotalQty += rechargeItem.RechargeQty;
                balanceItem.ModifierDate = DateTime.Now;
            }
            return rechargeDal.RechargeAndUpdateBalance(rechargeItem, balanceItem);
        }

        /// <summary>
        /// 合计充值数
        /// </summary>
        /// <param name="rechargeIdsForSql">'xx','yy'</param>
        /// <returns></returns>
        public decimal GetRechargeSum(string rechargeIdsForSql)
        {
            // The string is passed through as given, so callers must already format it as quoted,
            // comma-separated IDs, as the overload below does.
            return rechargeDal.GetRechargeSum(rechargeIdsForSql);
        }
        /// <summary>
        /// 合计充值数
        /// </summary>
        /// <param name="rechargeIdList"></param>
        /// <returns></returns>
        public decimal GetRechargeSum(List<string> rechargeIdList)
        {
            StringBuilder sbIds = new StringBuilder();
            for (int i = 0; i < rechargeIdList.Count(); i++)
            {
                // Each ID is wrapped in quotes with inner quotes doubled, and a null ID becomes
                // ''. For example, the list [a, b'c] yields 'a','b''c'.
                sbIds.AppendFormat("'{0}'", (rechargeIdList[i] ?? "").Replace("'", "''"));
                // A comma goes only between items, so the last one has none, and an empty list
                // yields an empty string.
                if (i < rechargeIdList.Count() - 1)
                {
                    sbIds.Append(",");
                }
            }
            return rechargeDal.GetRechargeSum(sbIds.ToString());
        }
    }
}
