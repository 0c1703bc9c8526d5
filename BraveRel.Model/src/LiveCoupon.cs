/*
 * Links one coupon to one live broadcast by their long ids and also offers each id as text.
 * Nothing here stops the same pair from appearing twice.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// LiveCoupon
    /// </summary>
    [Serializable]
    public class LiveCoupon
    {
        #region Model
        private long _id;
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// Base-10 text of Id, so 64-bit values can be passed as strings without losing digits.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        private long _liveid;
        /// <summary>
        /// 直播Id
        /// </summary>
        public long LiveId
        {
            set { _liveid = value; }
            get { return _liveid; }
        }
        public string LiveIdStr
        {
            get
            {
                return LiveId.ToString();
            }
        }
        /// <summary>
        /// 0 until assigned; no check here ties it to an existing coupon.
        /// </summary>
        private long _couponid;
        /// <summary>
        /// 优惠券ID
        /// </summary>
        public long CouponId
        {
            set { _couponid = value; }
            get { return _couponid; }
        }
        public string CouponIdStr
        {
            get
            {
                return CouponId.ToString();
            }
        }

        #endregion Model

    }
}
