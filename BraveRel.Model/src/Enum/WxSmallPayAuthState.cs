/*
 * Payment-auth states run from 0 to 3. Default and AlreadyPay are second names for 0 and 1.
 */
using System;
using System.Web;

namespace BraveRel.Model.Enum
{
    public enum WxSmallPayAuthState
    {
        [System.ComponentModel.Description("待付款")]
        WaitPay = 0,
        [System.ComponentModel.Description("已付款")]
        Paid = 1,
        [System.ComponentModel.Description("已认证")]
        Configured = 2,
        [System.ComponentModel.Description("已过期")]
        Expired = 3,
        // DAL WxSmallPayAuthDal, CustomerDataDal: = WaitPay, Paid
        [System.ComponentModel.Description("待付款")]
        Default = 0,
        /// <summary>
        /// With two names on one value, ToString may give either name, so compare by value.
        /// </summary>
        [System.ComponentModel.Description("已付款")]
        AlreadyPay = 1
    }
}
