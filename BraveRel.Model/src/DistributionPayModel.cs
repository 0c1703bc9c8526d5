/*
 * Builds a ten-day forecast of how much payout allowance is left, one DistributionPayModel per
 * calendar day from the given date's midnight. Both GetPrePayList overloads work the same way. Day
 * zero subtracts the amount already used today from the daily ceiling. Each later day subtracts
 * the sum of queued amounts due that day, read from typed queue entries or from DataTable rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BraveRel.Model
{
    public class DistributionPayModel
    {
        public DateTime PreDate { get; set; }
        public decimal AmmountCan { get; set; }

        /// <summary>
        /// Example: accountMax 1000, accountUsedToday 300 and one queued entry of 200 due tomorrow
        /// give 700 for today, 800 for tomorrow and 1000 for each of the eight days after. Queued
        /// entries dated today are not subtracted on day zero. There is no clamp, so usage above
        /// the ceiling gives a negative amount.
        /// </summary>
        public List<DistributionPayModel> GetPrePayList(DateTime date, List<DistributionCommissionQueue> queenList, decimal accountMax, decimal accountUsedToday)
        {
            List<DistributionPayModel> list = new List<DistributionPayModel>();
            for (int i = 0; i < 10; i++)
            {
                var model = new DistributionPayModel();
                model.PreDate = date.Date.AddDays(i);
                if (i == 0)
                {
                    model.AmmountCan = accountMax - accountUsedToday;//当天要先计算已经使用了的额度
                }
                else
                {
                    // This matches any PrePaymentTime within that calendar day, whatever its
                    // time-of-day part. An empty queue leaves the full accountMax.
                    model.AmmountCan = accountMax - queenList.Where(t => t.PrePaymentTime.Date == model.PreDate).Sum(t => t.Amount);
                }
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// Gives the same ten-day result as the list overload. Rows whose PrePaymentTime is DBNull
        /// are skipped before the date is compared.
        /// </summary>
        public List<DistributionPayModel> GetPrePayList(DateTime date, DataTable queenList, decimal accountMax, decimal accountUsedToday)
        {
            List<DistributionPayModel> list = new List<DistributionPayModel>();
            for (int i = 0; i < 10; i++)
            {
                var model = new DistributionPayModel();
                model.PreDate = date.Date.AddDays(i);
                if (i == 0)
                {
                    model.AmmountCan = accountMax - accountUsedToday;//当天要先计算已经使用了的额度
                }
                else
                {
                    // Rows are matched on the calendar day of PrePaymentTime, whatever its
                    // time-of-day part. A DBNull Amount throws in Convert.ToDecimal.
                    model.AmmountCan = accountMax - queenList.Rows.Cast<DataRow>().Where(t => t["PrePaymentTime"] != DBNull.Value && Convert.ToDateTime(t["PrePaymentTime"]).Date == model.PreDate).Sum(t => Convert.ToDecimal(t["Amount"]));
                }
                list.Add(model);
            }
            return list;
        }
    }
}
