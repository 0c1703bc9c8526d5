/*
 * Carries one row of a customer-behavior report with the same members as the activity row. Here
 * the visit fields are documented as login times. Every member only stores and returns its value,
 * and nothing is derived. Each DateTime and day count has a companion string property whose name
 * ends in Str, filled separately and null until then. The numeric and text forms can disagree
 * unless the code filling the row keeps them aligned.
 */
using System;

namespace BraveRel.Model
{
    public class CustomerBehaviorAnalysis
    {
        /// <summary>
        /// The string-backed fields start as "", so a blank column reads as empty text; only the
        /// auto-implemented Str properties start null.
        /// </summary>
        private string _CountType = string.Empty;

        private int _NO = 0;
        private string _CustomerName = string.Empty;
        private string _Account = string.Empty;
        private string _LevelName = string.Empty;

        private string _AreaName = string.Empty;
        private string _LinkmanName = string.Empty;
        private string _LinkmanPhone = string.Empty;
        private string _StaffName = string.Empty;

        private string _StaffCommissionerName = string.Empty;
        /// <summary>
        /// Each of the four dates starts from the text 1900-01-01, parsed at construction with the
        /// current culture. A date never filled therefore reads as that day rather than
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _CreateTime = Convert.ToDateTime("1900-01-01");
        private DateTime _LatelyVisitTime = Convert.ToDateTime("1900-01-01");

        private DateTime _FirstOrderTime = Convert.ToDateTime("1900-01-01");
        private DateTime _LatelyOrderTime = Convert.ToDateTime("1900-01-01");


        /// <summary>
        /// Decimal keeps CountValue and OrderMoney exact in base ten; the counts beside them are
        /// int.
        /// </summary>
        private decimal _CountValue = 0;
        private int _SinceLastVisitDay = 0;
        private int _SinceLastOrderDay = 0;
        private int _OrderVolume = 0;
        private decimal _OrderMoney = 0;
        /// <summary>
        /// No initializer, so both default to 0 like the explicit zeros above.
        /// </summary>
        private int _ReplaceOrderNumber;
        private int _OneselfOrderNumber;

        /// <summary>
        /// 发散列(动态列数据，如果SQL中有该列，那么后台会自动处理显示,否则会引发异常)
        /// </summary>
        public int NO
        {
            // Accepts any int. The field starts at 0, so a row whose NO was never set reads 0.
            set { _NO = value; }
            get { return _NO; }
        }
        /// <summary>
        /// 发散行(动态行数据，非常重要)
        /// </summary>
        public string CountType
        {
            // Returned exactly as stored, with an empty default; no value is interpreted here.
            get { return _CountType; }
            set { _CountType = value; }
        }
        /// <summary>
        /// 统计值
        /// </summary>
        public decimal CountValue
        {
            get { return _CountValue; }
            set { _CountValue = value; }
        }

        /// <summary>
        /// 客户名
        /// </summary>
        public string CustomerName
        {
            get { return _CustomerName; }
            set { _CustomerName = value; }
        }
        /// <summary>
        /// 联系人
        /// </summary>
        public string LinkmanName
        {
            get { return _LinkmanName; }
            set { _LinkmanName = value; }
        }
        /// <summary>
        /// 归属员工
        /// </summary>
        public string StaffName
        {
            get { return _StaffName; }
            set { _StaffName = value; }
        }
        /// <summary>
        /// 账号
        /// </summary>
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }
        /// <summary>
        /// 等级
        /// </summary>
        public string LevelName
        {
            get { return _LevelName; }
            set { _LevelName = value; }
        }
        /// <summary>
        /// 区域
        /// </summary>
        public string AreaName
        {
            get { return _AreaName; }
            set { _AreaName = value; }
        }
        /// <summary>
        /// 手机
        /// </summary>
        public string LinkmanPhone
        {
            get { return _LinkmanPhone; }
            set { _LinkmanPhone = value; }
        }
        /// <summary>
        /// 服务市场人员
        /// </summary>
        public string StaffCommissionerName
        {
            get { return _StaffCommissionerName; }
            set { _StaffCommissionerName = value; }
        }


        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }
        /// <summary>
        /// 创建时间(字符串)
        /// </summary>
        public string CreateTimeStr { get; set; }
        /// <summary>
        /// 最近登陆时间
        /// </summary>
        public DateTime LatelyVisitTime
        {
            // Returns the stored login time. LatelyVisitTimeStr is independent and not produced
            // from it.
            get { return _LatelyVisitTime; }
            set { _LatelyVisitTime = value; }
        }
        /// <summary>
        /// 最近登陆时间(字符串)
        /// </summary>
        public string LatelyVisitTimeStr { get; set; }
        /// <summary>
        /// 距上次登陆
        /// </summary>
        public int SinceLastVisitDay
        {
            // A stored day count, not computed from LatelyVisitTime, so the two agree only if the
            // filler makes them.
            get { return _SinceLastVisitDay; }
            set { _SinceLastVisitDay = value; }
        }
        /// <summary>
        /// 距上次登陆(字符串)
        /// </summary>
        public string SinceLastVisitDayStr { get; set; }
        /// <summary>
        /// 首次下单时间
        /// </summary>
        public DateTime FirstOrderTime
        {
            get { return _FirstOrderTime; }
            set { _FirstOrderTime = value; }
        }
        /// <summary>
        /// 首次下单时间(字符串)
        /// </summary>
        public string FirstOrderTimeStr { get; set; }
        /// <summary>
        /// 最近订购时间
        /// </summary>
        public DateTime LatelyOrderTime
        {
            get { return _LatelyOrderTime; }
            set { _LatelyOrderTime = value; }
        }
        /// <summary>
        /// 最近订购时间(字符串)
        /// </summary>
        public string LatelyOrderTimeStr { get; set; }
        /// <summary>
        /// 距上次订购
        /// </summary>
        public int SinceLastOrderDay
        {
            // Held separately from LatelyOrderTime and SinceLastOrderDayStr; assigning one leaves
            // the others untouched.
            get { return _SinceLastOrderDay; }
            set { _SinceLastOrderDay = value; }
        }
        /// <summary>
        /// 距上次订购(字符串)
        /// </summary>
        public string SinceLastOrderDayStr { get; set; }

        /// <summary>
        /// 订单数
        /// </summary>
        public int OrderVolume
        {
            // Not summed from ReplaceOrderNumber and OneselfOrderNumber; all three are set
            // independently.
            get { return _OrderVolume; }
            set { _OrderVolume = value; }
        }
        /// <summary>
        /// 订单金额
        /// </summary>
        public decimal OrderMoney
        {
            get { return _OrderMoney; }
            set { _OrderMoney = value; }
        }
        /// <summary>
        /// 代客户下单
        /// </summary>
        public int ReplaceOrderNumber
        {
            get { return _ReplaceOrderNumber; }
            set { _ReplaceOrderNumber = value; }
        }
        /// <summary>
        /// 客户自行下单数
        /// </summary>
        public int OneselfOrderNumber
        {
            get { return _OneselfOrderNumber; }
            set { _OneselfOrderNumber = value; }
        }
    }
}
