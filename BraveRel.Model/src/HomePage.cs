/*
 * Carries the numbers shown on a home dashboard: counts of orders waiting at each handling stage,
 * sales amounts and quantities for today, yesterday, this month and last month, attendance and
 * staff figures, and two lists for a sales chart. The class only stores these values, and other
 * code fills them. Amounts are strings, so any number formatting is done before assignment. Every
 * field has a default, so a freshly created instance shows zeros, empty text and empty lists
 * instead of nulls.
 */
using System;
using System.Collections.Generic;
namespace BraveRel.Model
{
    /// <summary>
    /// Marks every field, including the list fields and the auto-property backing fields, for
    /// runtime serializers that honour this attribute.
    /// </summary>
    [Serializable]
    public class HomePage
    {
        #region 属性
        /// <summary>
        /// 等待自动过单订单
        /// </summary>
        private int _orderCheck = 0;
        /// <summary>
        /// Each stage counter is an int that starts at 0. Nothing here keeps the counters
        /// consistent with each other or stops them from going negative.
        /// </summary>
        public int OrderCheck
        {
            get { return _orderCheck; }
            set { _orderCheck = value; }
        }
        /// <summary>
        /// 等待财务审核订单
        /// </summary>
        private int _financeCheck = 0;
        public int FinanceCheck
        {
            get { return _financeCheck; }
            set { _financeCheck = value; }
        }
        /// <summary>
        /// 等待出库订单
        /// </summary>
        private int _notOutPut = 0;
        public int NotOutPut
        {
            get { return _notOutPut; }
            set { _notOutPut = value; }
        }
        /// <summary>
        /// 等待发货订单
        /// </summary>
        private int _notShipments = 0;
        public int NotShipments
        {
            get { return _notShipments; }
            set { _notShipments = value; }
        }
        /// <summary>
        /// 等待核对收货订单
        /// </summary>
        private int _receiveCheck = 0;
        public int ReceiveCheck
        {
            get { return _receiveCheck; }
            set { _receiveCheck = value; }
        }

        /// <summary>
        /// 首页合计销售
        /// </summary>
        private string _todayMoney = string.Empty;
        /// <summary>
        /// The sales amounts are strings that start as "", so a page rendered before they are
        /// filled shows blank text, not 0. Arithmetic on them requires parsing first.
        /// </summary>
        public string TodayMoney
        {
            get { return _todayMoney; }
            set { _todayMoney = value; }
        }
        /// <summary>
        /// 首页合计销售
        /// </summary>
        private string _yesterdayMoney = string.Empty;
        public string YesterdayMoney
        {
            get { return _yesterdayMoney; }
            set { _yesterdayMoney = value; }
        }
        /// <summary>
        /// 首页合计销售
        /// </summary>
        private string _thisMonthMoney = string.Empty;
        public string ThisMonthMoney
        {
            get { return _thisMonthMoney; }
            set { _thisMonthMoney = value; }
        }
        /// <summary>
        /// 首页合计销售
        /// </summary>
        private string _lastMonthMoney = string.Empty;
        public string LastMonthMoney
        {
            get { return _lastMonthMoney; }
            set { _lastMonthMoney = value; }
        }

        /// <summary>
        /// 首页合计销量
        /// </summary>
        private int _todayCount = 0;
        /// <summary>
        /// The sales quantities are ints that start at 0, unlike the string amounts above.
        /// </summary>
        public int TodayCount
        {
            get { return _todayCount; }
            set { _todayCount = value; }
        }
        /// <summary>
        /// 首页合计销量
        /// </summary>
        private int _yesterdayCount = 0;
        public int YesterdayCount
        {
            get { return _yesterdayCount; }
            set { _yesterdayCount = value; }
        }
        /// <summary>
        /// 首页合计销量
        /// </summary>
        private int _thisMonthCount = 0;
        public int ThisMonthCount
        {
            get { return _thisMonthCount; }
            set { _thisMonthCount = value; }
        }
        /// <summary>
        /// 首页合计销量
        /// </summary>
        private int _lastMonthCount = 0;
        public int LastMonthCount
        {
            get { return _lastMonthCount; }
            set { _lastMonthCount = value; }
        }

        /// <summary>
        /// 首页人力的考勤和员工统计
        /// </summary>
        public string DayClockIn { get; set; } = "0";
        /// <summary>
        /// DayClockIn and StaffCount start as the text "0", not as an empty string, so they display
        /// as zero until set. Because they are strings, adding them up requires parsing.
        /// </summary>
        public string StaffCount { get; set; } = "0";

        /// <summary>
        /// 首页销售统计时间集合
        /// </summary>
        private List<string> _timeList = new List<string>();
        /// <summary>
        /// Starts as an empty list, so reading it never gives null unless a caller assigns null
        /// through the setter. Nothing in this class ties its length to MoneyList, so pairing the
        /// two by index depends on the code that fills them.
        /// </summary>
        public List<string> TimeList
        {
            get { return _timeList; }
            set { _timeList = value; }
        }
        /// <summary>
        /// 首页销售统计金额集合
        /// </summary>
        private List<string> _moneyList = new List<string>();
        /// <summary>
        /// Like TimeList, it starts empty, and it can be replaced or set to null as a whole.
        /// </summary>
        public List<string> MoneyList
        {
            get { return _moneyList; }
            set { _moneyList = value; }
        }
        #endregion
    }
}
