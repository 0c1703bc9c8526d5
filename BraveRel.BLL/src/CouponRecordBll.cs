/*
 * Business-layer wrapper for coupon records that inherits the record model and forwards quantity
 * queries to a data-access object built for the default or a named database.
 */
using System;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;


namespace BraveRel.BLL
{
    public class CouponRecordBll : CouponRecord
    {
        string _dbName;
        CouponRecordDal couponrecordDal;

        public CouponRecordBll()
            : base()
        {
            _dbName = "";
            couponrecordDal = new CouponRecordDal();
        }

        public CouponRecordBll(string dbName)
            : base(dbName)
        {
            // The base model, the stored name and the data-access object all get the same database
            // name.
            _dbName = dbName;
            couponrecordDal = new CouponRecordDal(dbName);
        }

        /// <summary>
        /// 根据代金券ID查询其已领用数量
        /// </summary>
        /// <param name="couponId"></param>
        /// <returns></returns>
        public int LeadCouponQty(long couponId)
        {
            return couponrecordDal.LeadCouponQty(couponId);
        }

        /// <summary>
        /// 根据客户ID和代金券ID查询其已领用过的数量
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="couponId"></param>
        /// <returns></returns>
        public int LeadCouponQty(Guid customerId,long couponId)
        {
            // Both keys pass straight through, so the count comes entirely from the data-access
            // layer.
            return couponrecordDal.LeadCouponQty(customerId,couponId);
        }

    }
}
