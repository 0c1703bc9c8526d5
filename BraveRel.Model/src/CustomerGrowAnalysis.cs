/*
 * Carries one row of a customer-growth report. It holds a row label, value and date, overall
 * customer and order totals, daily additions by customer kind, and running counts and amounts up
 * to that day split by customer kind and by repeat buyers. All members are plain get/set over
 * initialized fields, and no total is computed from another. Any sum the doc comments describe
 * holds only if the code filling the row makes it hold. Unlike the activity and behavior rows,
 * CreateTime here is a string, so the date arrives already formatted.
 */
namespace BraveRel.Model
{
    /// <summary>
    /// 客户统计分析实体
    /// </summary>
    public class CustomerGrowAnalysis
    {
        /// <summary>
        /// All three string fields start empty, so an unfilled label or date reads as "" rather
        /// than null.
        /// </summary>
        private string _CountType = string.Empty;
        private string _CountName = string.Empty;
        /// <summary>
        /// CreateTime is text, not DateTime. Sorting or comparing rows by it goes by character
        /// order, which matches date order only when every value uses the same zero-padded
        /// year-month-day layout.
        /// </summary>
        private string _CreateTime = string.Empty;

        private int _NO = 0;
        /// <summary>
        /// CountValue is decimal, so it can hold either a count or an amount.
        /// </summary>
        private decimal _CountValue = 0;
        private int _CustomerTotal = 0;
        private int _OrderTotal = 0;
        /// <summary>
        /// Amount fields here and below are decimal with 0 defaults; count fields are int.
        /// </summary>
        private decimal _OrderAmount=0;
        private int _CustomerNumber = 0;
        private int _OrderNumber = 0;
        private decimal _OrderMoney = 0;
        /// <summary>
        /// The three DayAdd fields are per-day increments stored as given. CustomerNumber is a
        /// separate field and is not their sum.
        /// </summary>
        private int _DayAddFor = 0;
        private int _DayAddReg = 0;
        private int _DayAddJoin = 0;
        /// <summary>
        /// The End fields hold figures as of the row's day. This class never accumulates the DayAdd
        /// fields into them; each is assigned directly.
        /// </summary>
        private int _EndFormalCustomerTotal = 0;
        private int _EndRegCustomerTotal = 0;
        private int _EndMultiCustomerTotal = 0;
        private int _EndOrderCustomerTotal = 0;
        private int _EndFormalOrderTotal = 0;
        private int _EndRegOrderTotal = 0;
        private int _EndMultiOrderTotal = 0;
        /// <summary>
        /// Each _Repeat count is a separate field beside its non-repeat twin. Nothing here requires
        /// the repeat figure to be at most the total, so that relation is left to the source data.
        /// </summary>
        private int _EndOrderCustomerTotal_Repeat = 0;
        private int _EndFormalOrderTotal_Repeat = 0;
        private int _EndRegOrderTotal_Repeat = 0;
        private int _EndMultiOrderTotal_Repeat = 0;
        /// <summary>
        /// Code that maps columns to properties by name has to use these exact spellings, including
        /// EndOrderAmount without the _Repeat suffix that its three siblings carry.
        /// </summary>
        private decimal _EndOrderAmount = 0M;
        private decimal _EndFormalOrderAmount_Repeat = 0M;
        private decimal _EndRegOrderAmount_Repeat = 0M;
        private decimal _EndMultiOrderAmount_Repeat = 0M;




        /// <summary>
        /// 发散列(动态列数据，如果SQL中有该列，那么后台会自动处理显示,否则会引发异常)
        /// </summary>
        public int NO
        {
            // The value arrives through this setter unchecked; the default is 0.
            set { _NO = value; }
            get { return _NO; }
        }
        /// <summary>
        /// 发散行类型(动态行数据，非常重要)，如果有行发散，那么CountValue字段必须要有，否则会引发异常
        /// </summary>
        public string CountType
        {
            // Stored and returned unchanged; the row kinds it may name are not listed in this
            // class.
            get { return _CountType; }
            set { _CountType = value; }
        }
        /// <summary>
        /// 发散行名称(动态行数据，如果SQL中有该列，那么后台会自动处理显示,否则会引发异常)
        /// </summary>
        public string CountName
        {
            get { return _CountName; }
            set { _CountName = value; }
        }
        /// <summary>
        /// 统计值(动态行数据，如果SQL中有该列，那么后台会自动处理显示,否则会引发异常)
        /// </summary>
        public decimal CountValue
        {
            get { return _CountValue; }
            set { _CountValue = value; }
        }
        /// <summary>
        /// 日期(动态行数据，如果SQL中有该列，那么后台会自动处理显示,否则会引发异常)
        /// </summary>
        public string CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }
        /// <summary>
        /// 客户总数(静态的)
        /// </summary>
        public int CustomerTotal
        {
            // CustomerTotal, OrderTotal and OrderAmount are stored per row, with nothing shared
            // between instances, so every row carries its own copy.
            get { return _CustomerTotal; }
            set { _CustomerTotal = value; }
        }
        /// <summary>
        /// 已下单客户总数(静态的)
        /// </summary>
        public int OrderTotal
        {
            get { return _OrderTotal; }
            set { _OrderTotal = value; }
        }
        /// <summary>
        /// 已下单客户总金额(静态的)
        /// </summary>
        public decimal OrderAmount
        {
            get { return _OrderAmount; }
            set { _OrderAmount = value; }
        }
        /// <summary>
        /// 日新增数(动态行数据，如果SQL中有该列，那么后台会自动处理显示,否则会引发异常)
        /// </summary>
        public int CustomerNumber
        {
            // Separate from DayAddFor, DayAddReg and DayAddJoin; nothing here makes it equal their
            // sum.
            get { return _CustomerNumber; }
            set { _CustomerNumber = value; }
        }

        
        /// <summary>
        /// 日新增下单客户数
        /// </summary>
        public int OrderNumber
        {
            get { return _OrderNumber; }
            set { _OrderNumber = value; }
        }
        /// <summary>
        /// 日新增下单金额
        /// </summary>
        public decimal OrderMoney
        {
            get { return _OrderMoney; }
            set { _OrderMoney = value; }
        }

        /// <summary>
        /// 每日新增散户数
        /// </summary>
        public int  DayAddFor
        {
            get { return _DayAddFor; }
            set { _DayAddFor = value; }
        }
        /// <summary>
        /// 每日新增注册用户数
        /// </summary>
        public int DayAddReg
        {
            get { return _DayAddReg; }
            set { _DayAddReg = value; }
        }
        /// <summary>
        /// 每日新增加盟用户数
        /// </summary>
        public int DayAddJoin
        {
            get { return _DayAddJoin; }
            set { _DayAddJoin = value; }
        }
        /// <summary>
        /// 截止当天正式客户有多少家(散户+非多商户的注册客户)
        /// </summary>
        public int EndFormalCustomerTotal
        {
            // Stored directly. It is not derived from EndRegCustomerTotal or any other field,
            // whatever split its doc comment gives.
            get { return _EndFormalCustomerTotal; }
            set { _EndFormalCustomerTotal = value; }
        }
        /// <summary>
        /// 截止当天非多商户的注册客户有多少家
        /// </summary>
        public int EndRegCustomerTotal
        {
            get { return _EndRegCustomerTotal; }
            set { _EndRegCustomerTotal = value; }
        }
        /// <summary>
        /// 截止当天多商户有多少家
        /// </summary>
        public int EndMultiCustomerTotal
        {
            get { return _EndMultiCustomerTotal; }
            set { _EndMultiCustomerTotal = value; }
        }
        /// <summary>
        /// 截止当天下过订单的客户来源里非加盟用户总数(含补单)
        /// </summary>
        public int EndOrderCustomerTotal
        {
            get { return _EndOrderCustomerTotal; }
            set { _EndOrderCustomerTotal = value; }
        }
        /// <summary>
        /// 截止当天客户来源中是散户并且下过订单的所有客户总数(含补单)
        /// </summary>
        public int EndFormalOrderTotal
        {
            get { return _EndFormalOrderTotal; }
            set { _EndFormalOrderTotal = value; }
        }
        /// <summary>
        /// 截止当天非多商户的注册用户下过订单人数(含补单)
        /// </summary>
        public int EndRegOrderTotal
        {
            get { return _EndRegOrderTotal; }
            set { _EndRegOrderTotal = value; }
        }
        /// <summary>
        /// 截止当天多商户下过订单人数(含补单)
        /// </summary>
        public int EndMultiOrderTotal
        {
            get { return _EndMultiOrderTotal; }
            set { _EndMultiOrderTotal = value; }
        }
        /// <summary>
        /// 截止当天下过订单的客家来源里非加盟用户（重复购客户总数）(含补单)
        /// </summary>
        public int EndOrderCustomerTotal_Repeat
        {
            get { return _EndOrderCustomerTotal_Repeat; }
            set { _EndOrderCustomerTotal_Repeat = value; }
        }
        /// <summary>
        /// 截止当天客户来源中是散户并且下过订单的所有客户（重复购客户总数）(含补单)
        /// </summary>
        public int EndFormalOrderTotal_Repeat
        {
            get { return _EndFormalOrderTotal_Repeat; }
            set { _EndFormalOrderTotal_Repeat = value; }
        }
        /// <summary>
        /// 截止当天非多商户的注册用户下过订单人数(重复购客户总数)(含补单)
        /// </summary>
        public int EndRegOrderTotal_Repeat
        {
            get { return _EndRegOrderTotal_Repeat; }
            set { _EndRegOrderTotal_Repeat = value; }
        }
        /// <summary>
        /// 截止当天多商户下过订单人数(重复购客户总数)(含补单)
        /// </summary>
        public int EndMultiOrderTotal_Repeat
        {
            get { return _EndMultiOrderTotal_Repeat; }
            set { _EndMultiOrderTotal_Repeat = value; }
        }

        /// <summary>
        /// 截止当天下过订单的客家来源里非加盟用户金额（重复购客户金额）(含补单)
        /// </summary>
        public decimal EndOrderAmount
        {
            get { return _EndOrderAmount; }
            set { _EndOrderAmount = value; }
        }
        /// <summary>
        /// 截止当天客户来源中是散户并且下过订单的所有客户金额（重复购客户总金额）(含补单)
        /// </summary>
        public decimal EndFormalOrderAmount_Repeat
        {
            get { return _EndFormalOrderAmount_Repeat; }
            set { _EndFormalOrderAmount_Repeat = value; }
        }
        /// <summary>
        /// 截止当天非多商户的注册用户下过订单人数金额（重复购客户金额）(含补单)
        /// </summary>
        public decimal EndRegOrderAmount_Repeat
        {
            get { return _EndRegOrderAmount_Repeat; }
            set { _EndRegOrderAmount_Repeat = value; }
        }

        /// <summary>
        /// 截止当天多商户下过订单人数金额（重复购客户金额）(含补单)
        /// </summary>
        public decimal EndMultiOrderAmount_Repeat
        {
            get { return _EndMultiOrderAmount_Repeat; }
            set { _EndMultiOrderAmount_Repeat = value; }
        }
    }
}
