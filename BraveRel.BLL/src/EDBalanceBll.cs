/*
 * Print-quota helpers that look up the released EDBalance row for one manufacturer and customer
 * pair, then either test or decrement its SurplusQty.
 */
using System;
using BraveRel.BLL;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
    public class EDBalanceBll : EDBalance
    {
        /// <summary>
        /// 余量大于0
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="aid">customerId</param>
        /// <returns></returns>
        public bool IsRemaining(Guid mid, Guid aid)
        {
            // A missing row yields false, and a SurplusQty of exactly 0 also yields false.
            var item = this.GetModel($"[ManufacturersId]='{mid}' AND [CustomerId]='{aid}' AND [Release]=1");
            if (item == null) return false;
            return item.SurplusQty > 0;
        }
        /// <summary>
        /// 余量 - 1
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="aid"></param>
        /// <returns></returns>
        public bool DeductingPrintNumber(Guid mid, Guid aid)
        {
            var item = this.GetModel($"[ManufacturersId]='{mid}' AND [CustomerId]='{aid}' AND [Release]=1");
            if (item == null) return false;
            // The decremented value is written back through Update, and Update's result becomes
            // this method's result.
            item.SurplusQty -= 1;
            return this.Update(item);
        }
    }
}
