/*
 * Defines several coupon data shapes: a flat carrier for a claimed coupon with old, privilege, new
 * and coupon price amounts; a statistics group that holds per-customer rows plus one total row;
 * the statistics row itself; an order summary row; and two Serializable records, one for coupon
 * popups and one for coupon claims. None of these types computes anything: rates, totals and
 * states are all set from outside, and the *Str properties only format long ids as text. The group
 * constructor creates its list and total up front, so callers can add rows or fill in totals
 * without null checks.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 优惠券领取数据
    /// </summary>
    public class GetCouponDataModel
    {
        /// <summary>
        /// All ids here are plain values that default to Guid.Empty or 0, and no check ties
        /// CustomerId, UserId and CustomerName to the same party.
        /// </summary>
        public Guid ManufacturersId { get; set; }
        public Guid CustomerId { get; set; }
        public string CustomerName { get; set; }
        public long CouponId { get; set; }

        /// <summary>
        /// 优惠券记录状态
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// The four decimal amounts are independent settable values, and the class neither derives
        /// nor checks one from the others. For example, OldSumPrice 100 and PrivilegePrice 10 leave
        /// NewSumPrice at whatever was assigned, which is 0 by default.
        /// </summary>
        public long OrderId { get; set; }
        public decimal OldSumPrice { get; set; }
        public decimal PrivilegePrice { get; set; }
        public decimal NewSumPrice { get; set; }
        public decimal CouponPrice { get; set; }
        public Guid UserId { get; set; }
        public long FirstOrderId { get; set; }
        /// <summary>
        /// LevelNum is an int here but a string in CouponActivityDataModel, so moving a value
        /// between the two needs an explicit conversion.
        /// </summary>
        public int LevelNum { get; set; }
    }

    /// <summary>
    /// 优惠券数据统计分组集合
    /// </summary>
    public class CouponDataGroupModel
    {
        /// <summary>
        /// Creates an empty list and a zeroed total row, so DataList.Add and access to Total's
        /// fields work on a new instance. The public setters can still replace either of them,
        /// including with null.
        /// </summary>
        public CouponDataGroupModel()
        {
            this.DataList = new List<CouponActivityDataModel>();
            // The total row is a separate object that nothing here sums from DataList; its counts
            // and amounts stay 0 until a caller sets them.
            this.Total = new CouponActivityDataModel();
        }

        /// <summary>
        /// 优惠券数据统计集合
        /// </summary>
        public List<CouponActivityDataModel> DataList { get; set; }

        /// <summary>
        /// 优惠券数据统计集合
        /// </summary>
        public CouponActivityDataModel Total { get; set; }
    }

    /// <summary>
    /// 优惠券数据统计
    /// </summary>
    public class CouponActivityDataModel
    {
        /// <summary>
        /// 机构名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 发送总数量
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 使用数量
        /// </summary>
        public int UseCount { get; set; }

        /// <summary>
        /// 使用率
        /// </summary>
        public decimal UseRate { get; set; }

        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal DiscountAmount { get; set; }

        /// <summary>
        /// 营业额
        /// </summary>
        public decimal Turnover { get; set; }

        /// <summary>
        /// 折扣订单量（优惠券使用的订单）
        /// </summary>
        public int DiscountOrderCount { get; set; }

        /// <summary>
        /// 新增用户数(CL)
        /// </summary>
        public int BuyUserCount { get; set; }

        /// <summary>
        /// 省账户
        /// </summary>
        public decimal FXB { get; set; }

        /// <summary>
        /// UD账户
        /// </summary>
        public decimal CustomerPrice { get; set; }

        /// <summary>
        /// 新增机构数（第一次订货）
        /// </summary>
        public int FirstCustomerCount { get; set; }

        /// <summary>
        /// 是否存在下级数
        /// </summary>
        public string LevelNum { get; set; }
    }

    /// <summary>
    /// 订单
    /// </summary>
    public class GetCouponOrderData
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public long OrderId { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 订货时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 订货机构
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 订货人
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 订单金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 订单状态(1:待提交 2:待反馈 3:已反馈 4:已发货 5:已收货 6:已完结 7:已取消 8:已过期)
        /// </summary>
        public int OrderState { get; set; }

        /// <summary>
        /// 支付状态(1:待支付 2:部分支付 3:已支付)
        /// </summary>
        public int PaymentState { get; set; }
    }

    /// <summary>
    /// 优惠券弹框记录
    /// </summary>
    [Serializable]
    public partial class CouponPopupRecord
    {
        /// <summary>
        /// The popup fields default to 0, Guid.Empty and DateTime.MinValue, and a PopupSource of 0
        /// is not among the documented source values until it is set.
        /// </summary>
        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private long _couponid;
        private DateTime _popuptime;
        private int _popupsource;

        /// <summary>
        /// 自动ID
        /// </summary>
        public long ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Read-only text form of ID that is computed on each read; for example, ID 1234567890123
        /// gives "1234567890123".
        /// </summary>
        public string IDStr
        {
            get { return this.ID.ToString(); }
        }

        /// <summary>
        /// 制造商编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 机构编号
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        /// <summary>
        /// 优惠券编号
        /// </summary>
        public long CouponId
        {
            get { return _couponid; }
            set { _couponid = value; }
        }
        /// <summary>
        /// Rendered from CouponId on every read, so an unset coupon gives "0".
        /// </summary>
        public string CouponIdStr
        {
            get { return this.CouponId.ToString(); }
        }

        /// <summary>
        /// 弹框时间
        /// </summary>
        public DateTime PopupTime
        {
            get { return _popuptime; }
            set { _popuptime = value; }
        }

        /// <summary>
        /// 弹框来源(1:平台首页)
        /// </summary>
        public int PopupSource
        {
            get { return _popupsource; }
            set { _popupsource = value; }
        }
    }

    /// <summary>
    /// 优惠券记录
    /// </summary>
    [Serializable]
    public partial class CouponRecord
    {
        /// <summary>
        /// A new claim record has State 0, OrderId 0 and UseTime DateTime.MinValue. State 0 matches
        /// neither documented state, so the record is in neither state until assigned.
        /// </summary>
        private long _id;
        private Guid _manufacturersid;
        private Guid _customerid;
        private long _couponid;
        private int _state;
        private long _orderid;
        private DateTime _createtime;
        private DateTime _usetime;
        private string _remark;

        /// <summary>
        /// 自动ID
        /// </summary>
        public long ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public string IDStr
        {
            get { return this.ID.ToString(); }
        }
        /// <summary>
        /// 制造商编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// 机构编号
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        /// <summary>
        /// 优惠券编号
        /// </summary>
        public long CouponId
        {
            get { return _couponid; }
            set { _couponid = value; }
        }
        public string CouponIdStr
        {
            get { return this.CouponId.ToString(); }
        }
        /// <summary>
        /// 记录状态(1:领取未使用 2:领取已使用)
        /// </summary>
        public int State
        {
            // State is a raw int and nothing here ties it to OrderId or UseTime, so setting it to
            // 2 does not fill in the order or the use time.
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// 关联单据编号(OrderID)
        /// </summary>
        public long OrderId
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        /// <summary>
        /// For an unset OrderId this gives "0" rather than an empty string, so callers cannot tell
        /// an unset order from one with id 0 by this text alone.
        /// </summary>
        public string OrderIdStr
        {
            get { return this.OrderId.ToString(); }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 使用时间
        /// </summary>
        public DateTime UseTime
        {
            get { return _usetime; }
            set { _usetime = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
    }
}
