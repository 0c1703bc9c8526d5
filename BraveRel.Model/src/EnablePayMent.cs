/*
 * Holds one on/off flag per payment channel: web, app, H5, mini program, offline, balance and
 * partial payment. All flags start false, and nothing here links them.
 */
namespace BraveRel.Model
{
    public class EnablePayMent
    {
        public bool isWebAlPay { get; set; }
        public bool isWebWxPay { get; set; } 
        public bool isAppAlPay { get; set; }
        public bool isAppWxPay { get; set; }
        public bool isH5WxPay { get; set; }
        public bool isWxSmallPay { get; set; } 
        public bool isOffPayment { get; set; }
        public bool isBalancePayment { get; set; }
        public bool isPartPay { get; set; }  
    }
}
