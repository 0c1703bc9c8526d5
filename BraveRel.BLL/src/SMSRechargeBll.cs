/*
 * Records SMS recharges and keeps the matching balance in step. RechargeAndUpdateBalance builds or
 * updates the released balance for the recharge's manufacturer and customer, then hands both
 * records to the data layer to be written together. GetRechargeSum totals recharges whose ids come
 * either as ready SQL text or as a list that is quoted here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.DAL;
using BraveRel.Model;
using System.Web;
using System.Security.Cryptography;
using BraveRel.Comm;
using Newtonsoft.Json;

namespace BraveRel.BLL
{
	public class SMSRechargeBll : SMSRecharge
	{
		private SMSRechargeDal rechargeDal = new SMSRechargeDal();
		private SMSBalance balanceBll = new SMSBalance();
		public SMSRechargeBll() : base() { }


        /// <summary>
        /// 充值并更新余额
        /// </summary>
        /// <param name="rechargeItem"></param>
        /// <returns></returns>
		public bool RechargeAndUpdateBalance(BraveRel.Model.SMSRecharge rechargeItem)
		{
			// Only a released balance ([Release]=1) for the same manufacturer and customer pair is
			// reused. With none, a new one starts with both TotalQty and SurplusQty equal to the
			// recharge quantity, and its creator and dates are taken from the recharge.
			BraveRel.Model.SMSBalance balanceModel = balanceBll.GetModel(string.Format("[ManufacturersId]='{0}' AND [CustomerId]='{1}' AND [Release]=1", rechargeItem.ManufacturersId, rechargeItem.CustomerId));
			if (balanceModel == null)
			{
				balanceModel = new BraveRel.Model.SMSBalance()
				{
					Id = System.Guid.NewGuid(),
					ManufacturersId = rechargeItem.ManufacturersId,
					CustomerId = rechargeItem.CustomerId,
					TotalQty = rechargeItem.RechargeQty,
					SurplusQty = rechargeItem.RechargeQty,
					Creater = rechargeItem.Creater,
					CreatedDate = rechargeItem.CreatedDate,
					Modifier = rechargeItem.Creater,
					ModifierDate = rechargeItem.CreatedDate,
					Release = true,
				};
			}
			else
			{
				// An existing balance grows in both counts: surplus 100 and total 500 with a
				// recharge of 50 become 150 and 550. Only ModifierDate is refreshed, and Modifier
				// keeps its stored value.
				balanceModel.SurplusQty += rechargeItem.RechargeQty;
				balanceModel.TotalQty += rechargeItem.RechargeQty;
				balanceModel.ModifierDate = DateTime.Now;
			}
			return rechargeDal.RechargeAndUpdateBalance(rechargeItem, balanceModel);
		}
		
		
		/// <summary>
        /// 查询充值总额
        /// </summary>
        /// <param name="rechargeIdsForSql"></param>
        /// <returns></returns>
		public decimal GetRechargeSum(string rechargeIdsForSql)
		{
			return rechargeDal.GetRechargeSum(rechargeIdsForSql);
		}


        /// <summary>
        /// 查询充值总额
        /// </summary>
        /// <param name="rechargeIdList"></param>
        /// <returns></returns>
		public decimal GetRechargeSum(List<string> rechargeIdList)
		{
			//批量转成 逗号分割的字符串
			StringBuilder rechargeIdsForSql = new StringBuilder();
			for (int i = 0; i < rechargeIdList.Count(); i++)
			{
				// Each id is wrapped in single quotes, with inner quotes doubled and null taken as
				// empty, so a and b'c become 'a','b''c'. An empty list sends an empty string.
				rechargeIdsForSql.AppendFormat("'{0}'", (rechargeIdList[i] ?? string.Empty).Replace("'", "''"));
				if (i < rechargeIdList.Count() - 1)
				{
					rechargeIdsForSql.Append(",");
				}
			}
			return rechargeDal.GetRechargeSum(rechargeIdsForSql.ToString());
		}

	}
}
