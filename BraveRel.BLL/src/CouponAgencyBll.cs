/*
 * Coupon queries and claims for the agency side. Each method builds a CouponBll on the stored
 * database name per call and shapes the filter text it passes along.
 */
using System;
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 经销商优惠券业务处理类
    /// </summary>
    public class CouponAgencyBll
    {
        private string _dbName;
        CouponBll couponBll;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CouponAgencyBll()
        {
            _dbName = "";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CouponAgencyBll(string dbName)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// 根据商品Id列表获取该用户的适用的优惠券列表
        /// </summary>
        public IList<Model.Coupon> GetProductCouponList(Guid affidataId, Guid customerId, string productids)
        {
            couponBll = new CouponBll(_dbName);
            int counts = 0;
            // Keeps coupons whose State is Learned or that still have an unused quantity; 0 is
            // passed for page size and page index and the returned count is dropped.
            string strWhere = string.Format(@" (State={0} or NoUseQty > 0) ", (int)CouponOpeningSituation.Learned);
            return couponBll.GetProductCouponList(affidataId, customerId, productids, strWhere, "", 0, 0, out counts);
        }

        /// <summary>
        /// 获取用户相关优惠券领取列表
        /// </summary>
        public IList<Model.Coupon> GetCustomerCouponList(Guid quarazoDataId, Guid customerId, int useState, int pageSize, int pageIndex, out int Counts)
        {
            couponBll = new CouponBll(_dbName);

            //LeadQty>0必须
            string strWhere = " LeadQty > 0";

            // Adds one quantity test to the base LeadQty > 0 filter: NoUse gives " LeadQty > 0 and
            // NoUseQty > 0", Used tests UseQty, Invalid tests ExpiredQty, and any other value
            // leaves only the base filter.
            switch (useState)
            {
                case (int)CouponUseState.NoUse:
                    strWhere += " and NoUseQty > 0";
                    break;
                case (int)CouponUseState.Used:
                    strWhere += " and UseQty > 0";
                    break;
                case (int)CouponUseState.Invalid:
                    strWhere += " and ExpiredQty > 0";
                    break;
                default:
                    break;
            }

            return couponBll.GetCustomerCouponList(quarazoDataId, customerId, 0, strWhere, "", pageSize, pageIndex, out Counts);
        }

        /// <summary>
        /// 领取优惠券
        /// </summary>
        /// <param name="couponIds">优惠卷Id</param>
        /// <param name="customerId">会员ID</param>
        public IList<Model.Coupon> LeadCoupons(Guid affidataId, Guid customerId, string couponIds)
        {
            couponBll = new CouponBll(_dbName);
            // Ids are split on commas without trimming; a null couponIds throws a
            // NullReferenceException before CouponBll is used.
            return couponBll.LeadCoupons(affidataId, customerId, couponIds.Split(','));
        }
    }
}
