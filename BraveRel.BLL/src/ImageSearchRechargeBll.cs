/*
 * Records image-search recharges, raises the manufacturer's quota and totals recharge quantities
 * for invoicing. A recharge is first matched by manufacturer and order number so the same order is
 * not applied twice. Otherwise the balance row is created or increased in memory, and the DAL
 * writes the recharge and the balance in one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Model.Enum;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    public class ImageSearchRechargeBll:ImageSearchRecharge
    {
        ImageSearchRechargeDal rechargeDal = new ImageSearchRechargeDal();
        ImageSearchBalance balanceBll = new ImageSearchBalance();

        /// <summary>
        /// 添加充值记录，更新剩余数量
        /// </summary>
        public bool RechargeAndUpdateBalance(BraveRel.Model.ImageSearchRecharge rechargeItem)
        {
            // A repeated order number for the same manufacturer returns true without writing
            // again, so a retried recharge reports success. Single quotes in OrderNo are doubled
            // before it is placed in the condition.
            if (rechargeDal.Exists(string.Format(" ManufacturersId='{0}' AND OrderNo='{1}' ",rechargeItem.ManufacturersId,(rechargeItem.OrderNo ?? "").Replace("'", "''"))))
            {
                return true;
            }
            var balanceItem = balanceBll.GetModel(string.Format("[ManufacturersId]='{0}' AND [Release]=1", rechargeItem.ManufacturersId));
            // On a first recharge, TotalQty and SurplusQty both start at the recharged amount and
            // the row is marked released.
            if (balanceItem == null)
            {
                balanceItem = new BraveRel.Model.ImageSearchBalance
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
                // Example: SurplusQty 3 and TotalQty 10 with a recharge of 50 become 53 and 60.
                balanceItem.SurplusQty += rechargeItem.RechargeQty;
                balanceItem.TotalQty += rechargeItem.RechargeQty;
                balanceItem.ModifierDate = DateTime.Now;
            }
            return rechargeDal.RechargeAndUpdateBalance(rechargeItem, balanceItem);
        }

        /// <summary>
        /// 获取充值记录的充值条数和，计算发票用
        /// </summary>
        /// <param name="rechargeIdsForSql">将充值Id转换为需要的格式:(1,2)</param>
        /// <returns></returns>
        public decimal GetRechargeSum(string rechargeIdsForSql)
        {
            return rechargeDal.GetRechargeSum(rechargeIdsForSql);
        }
        /// <summary>
        /// 获取充值记录的充值条数和，计算发票用
        /// </summary>
        /// <param name="rechargeIdList">充值Id列表</param>
        public decimal GetRechargeSum(List<String> rechargeIdList)
        {
            StringBuilder strb = new StringBuilder();
            for(int i=0;i<rechargeIdList.Count();i++)
            {
                #region  拼接sql
                // Example: ids a and b give 'a','b', with any quotes inside an id doubled; an
                // empty list sends an empty string to the DAL.
                strb.AppendFormat("'{0}'", (rechargeIdList[i] ?? "").Replace("'", "''"));
                if(i<rechargeIdList.Count()-1)
                {
                    strb.Append(",");
                }
                #endregion
            }
            return rechargeDal.GetRechargeSum(strb.ToString());
        }
    }
}
