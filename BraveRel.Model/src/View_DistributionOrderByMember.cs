/*
 * Holds one distribution order row: the order with its payment and settlement state, amounts and
 * discounts, the distributor who earns commission, payout records, staff, attachments and ordered
 * products. Most members are plain auto-properties. The computed ones are the string forms of long
 * ids, DistributorOrderAmount, which mirrors DistributorAmount, and LeftTimingDay, which counts
 * the days left in a timing window. The text properties for states and types are set separately
 * and are not derived from their numeric fields.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 视图：订单+订单分销
    /// </summary>
    [Serializable]
    public class View_DistributionOrderByMember
    {
        /// <summary>
        /// Backing field for DistributorAmount; DistributorOrderAmount also reads it through that
        /// property.
        /// </summary>
        private decimal _DistributorAmount;
        public long Id
        {
            get;
            set;
        }
        /// <summary>
        /// IdStr and the other id-string members return a fresh ToString of their long id on each
        /// read, so they cannot drift from the id; an Id of 7 gives "7".
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }

        public Guid ManufacturersId
        {
            get;
            set;
        }

        public Guid CustomerId
        {
            get;
            set;
        }

        public string CustomerName
        {
            get;
            set;
        }

        public long OrderId
        {
            get;
            set;
        }
        public string OrderIdStr
        {
            get
            {
                return OrderId.ToString();
            }
        }

        public string OrderNo
        {
            get;
            set;
        }

        public int PaymentState
        {
            get;
            set;
        }

        /// <summary>
        /// PaymentTime is nullable; LeftTimingDay treats null as no countdown and returns 0.
        /// </summary>
        public DateTime? PaymentTime
        {
            get;
            set;
        }
        public int OrderState
        {
            get;
            set;
        }

        public decimal OrderAmount
        {
            get;
            set;
        }

        /// <summary>
        /// OldSumPrice, CouponPrice, PrivilegePrice and NewSumPrice are stored separately; nothing
        /// here checks that the new sum equals the old sum minus the discounts.
        /// </summary>
        public decimal OldSumPrice
        {
            get;
            set;
        }

        public decimal CouponPrice
        {
            get;
            set;
        }

        public decimal PrivilegePrice
        {
            get;
            set;
        }

        public decimal NewSumPrice
        {
            get;
            set;
        }

        public int SettlementStatus
        {
            get;
            set;
        }
        /// <summary>
        /// 提成发放类型：1= 立即提成，2=单笔满足X万元以上做提成发放
        /// </summary>
        public int GrantType
        {
            get;
            set;
        }
        /// <summary>
        /// GrantTypeStr starts as an empty string, unlike the other string properties here, which
        /// start null.
        /// </summary>
        public string GrantTypeStr { get; set; } = "";
        /// <summary>
        /// 审核通过
        /// </summary>
        public bool IsCheck
        {
            get;
            set;
        }

        /// <summary>
        /// 审核通过经过的天数
        /// </summary>
        public int CheckDays
        {
            get;
            set;
        }
        /// <summary>
        /// 是否日期结算
        /// </summary>
        public int IsTimingType
        {
            // IsTimingType is an int; only the value 1 turns on the countdown in LeftTimingDay.
            get;
            set;
        }

        /// <summary>
        /// TimingDays is the window length that LeftTimingDay adds to PaymentTime; a negative value
        /// moves the end earlier.
        /// </summary>
        public int TimingDays
        {
            get;
            set;
        }
        /// <summary>
        /// 付定金时间剩余天数
        /// </summary>
        public int LeftTimingDay
        {
            get
            {
                // d stays 0 unless IsTimingType is 1, PaymentState is 2 and PaymentTime has a
                // value, so any other combination yields 0.
                int d = 0;
                if (IsTimingType == 1 && PaymentState == 2)
                {
                    if (PaymentTime != null)
                    {
                        // Convert.ToDateTime turns the non-null nullable value into a plain
                        // DateTime.
                        DateTime dt = Convert.ToDateTime(PaymentTime);
                        dt = dt.AddDays(TimingDays);
                        // TimeSpan.Days keeps whole days only, truncating toward zero. With
                        // TimingDays 7 and payment 2.5 days ago, the end is 4.5 days ahead and d
                        // becomes 4; less than one day left gives 0.
                        d = dt.Subtract(DateTime.Now).Days;
                    }
                }
                // A window already past gives a negative d, such as -3 for a payment 10 days ago
                // with 7 days allowed; it is clamped to 0, so callers never see negative days.
                if (d < 0) { return 0; }
                return d;
            }
        }
        /// <summary>
        /// 分销商Id
        /// </summary>
        public long DistributorId
        {
            get;
            set;
        }
        public string DistributorIdStr
        {
            get
            {
                return DistributorId.ToString();
            }
        }
        /// <summary>
        /// 分销商CustomerId
        /// </summary>
        public Guid DistributionCustomerId
        {
            get;
            set;
        }
        /// <summary>
        /// 货币佣金
        /// </summary>
        public decimal DistributorAmount
        {
            get
            {
                return _DistributorAmount;
            }
            set
            {
                _DistributorAmount = value;
            }
        }
        /// <summary>
        /// 积分佣金
        /// </summary>
        public decimal DistributorIncome
        {
            get;
            set;
        }

        /// <summary>
        /// 剩余待返点
        /// </summary>
        public decimal DistributorWaitAmount
        {
            get;
            set;
        }
        /// <summary>
        /// 是否已经领取
        /// </summary>
        public bool IsReceived
        {
            get;
            set;
        }

        /// <summary>
        /// 是否组队 0 表示非队订单  1 表示组队订单
        /// </summary>
        public int IsTeam
        {
            get;
            set;
        }

        /// <summary>
        /// SettlementTime is non-nullable, so an unsettled row reports DateTime.MinValue unless
        /// filled; SettlementTimeStr is a separate string, not formatted from it.
        /// </summary>
        public DateTime SettlementTime
        {
            get;
            set;
        }
        public string SettlementTimeStr
        {
            get;
            set;
        }
        public string SettlementRemark
        {
            get;
            set;
        }
        public string RuleDetail
        {
            get;
            set;
        }
        public string RuleDescription
        {
            get;
            set;
        }
        /// <summary>
        /// 自已订单分销金额
        /// </summary>
        public decimal DistributorOrderAmount
        {
            // Read-only mirror of DistributorAmount: it returns the same value on every read and
            // follows any change made to DistributorAmount.
            get
            {
                return this.DistributorAmount;
            }
        }

        public string RuleDescriptionSelf
        {
            get;
            set;
        }

        public DateTime CreateTime
        {
            get;
            set;
        }
        /// <summary>
        /// 分销商名称
        /// </summary>
        public string DistributorName
        {
            get;
            set;
        }
        /// <summary>
        /// 分销商等级
        /// </summary>
        public int DistributionLevel
        {
            get;
            set;
        }
        public string NickName
        {
            get;
            set;
        }
        /// <summary>
        /// 分销商微信名称
        /// </summary>
        public string WXName
        {
            get;
            set;
        }
        /// <summary>
        /// 微信账号
        /// </summary>
        public string WXNumber
        {
            get;
            set;
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string PhoneNumber
        {
            get;
            set;
        }
        /// <summary>
        /// 员工id
        /// </summary>
        public Guid StaffId
        {
            get;
            set;
        }
        public string StaffName
        {
            get;
            set;
        }
        /// <summary>
        /// The Attachment and Order_product_mid lists start null until assigned.
        /// </summary>
        public List<AttachmentJson> Attachment
        {
            get;
            set;
        }
        public long DistributionPayId
        {
            get;
            set;
        }
        public string DistributionPayIdStr
        {
            get
            {
                return DistributionPayId.ToString();
            }
        }
        /// <summary>
        /// 分销打款编号
        /// </summary>
        public string DistributionPayNo
        {
            get;
            set;
        }

        /// <summary>
        /// 分销打款申请备注
        /// </summary>
        public string DistributionPayRemark
        {
            get;
            set;
        }
        /// <summary>
        /// 打款时间
        /// </summary>
        public DateTime DistributionPayTime
        {
            // DistributionPayTime is also non-nullable and defaults to DateTime.MinValue.
            get;
            set;
        }

        public int DistributionPayState
        {
            get;
            set;
        }
        /// <summary>
        /// SettlementStatusStr, OrderPaymentStateStr and OrderStateStr are set text, not derived
        /// from SettlementStatus, PaymentState or OrderState.
        /// </summary>
        public string SettlementStatusStr
        {
            get;
            set;
        }
        public string OrderPaymentStateStr
        {
            get;
            set;
        }
        public string OrderStateStr
        {
            get;
            set;
        }
        /// <summary>
        /// 订单产品
        /// </summary>
        public List<Order_product_mid> Order_product_mid
        {
            get;
            set;
        }
        /// <summary>
        /// 意向付定金时间
        /// </summary>
        public DateTime PrePaymentTime
        {
            get;
            set;
        }
        /// <summary>
        /// 分销部门
        /// </summary>
        public string PartName
        {
            get;
            set;
        }

        public bool IsChange
        {
            get;
            set;
        }

        /// <summary>
        /// 分销商
        /// </summary>
        public string DistributionCustomerName
        {
            get;
            set;
        }

        public decimal DistributionPayMoney
        {
            get;
            set;
        }

        public string BankInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 微信打款金额
        /// </summary>
        public decimal WxPayMoney
        {
            // WxPayMoney and NoWxPayMoney are stored apart from DistributionPayMoney; nothing
            // checks that the two parts sum to it.
            get;
            set;
        }

        /// <summary>
        /// 线下打款金额
        /// </summary>
        public decimal NoWxPayMoney
        {
            get;
            set;
        }
        /// <summary>
        /// 支付方式
        /// </summary>
        public int PayWay
        {
            get;
            set;
        }

        /// <summary>
        /// 分销总金额
        /// </summary>
        public decimal TotalAmount
        {
            // TotalAmount is set independently of DistributorAmount and the payout amounts.
            get;
            set;
        }

    }
}
