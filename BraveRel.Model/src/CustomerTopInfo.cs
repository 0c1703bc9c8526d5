/*
 * Holds two order counts as plain integers. Each starts at 0 and accepts any int, negatives
 * included, because no setter checks its input.
 */
namespace BraveRel.Model
{
    public class CustomerTopInfo
    {
        private int _notPayment = 0;
        private int _notReceive = 0;

        /// <summary>
        /// 待付款订单数
        /// </summary>
        public int NotPayment
        {
            get { return _notPayment; }
            set { _notPayment = value; }
        }

        /// <summary>
        /// 待收货订单数
        /// </summary>
        public int NotReceive
        {
            get { return _notReceive; }
            set { _notReceive = value; }
        }
    }
}
