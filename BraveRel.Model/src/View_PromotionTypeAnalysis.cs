/*
 * Holds one row of promotion analysis at the type level: counts of customers, orders and
 * activities, money totals, ratios, rule fields and a label/value pair, with no dates and no
 * per-activity codes or names. Each property only reads or writes its field, so no total or ratio
 * is derived here, and a row is only as consistent as the code that fills it. Numeric fields start
 * at zero and strings start empty.
 */
namespace BraveRel.Model
{
    /// <summary>
    /// promotionactivity实体类.
    /// (属性说明自动提取数据库字段的描述信息)
    /// </summary> 
    public class View_PromotionTypeAnalysis
    {
        #region Model
        private int _NO;
        /// <summary>
        /// Accepts any int; the two values listed in the summary are not enforced.
        /// </summary>
        private int _SalesType;
        private int _CustomerCount;
        private int _OrderCustomerNum;
        private int _OrderNum;
        /// <summary>
        /// ActivityTypeNum is an independent count, not tied to CustomerCount or OrderNum, and no
        /// count here is checked for being non-negative.
        /// </summary>
        private int _ActivityTypeNum;
        /// <summary>
        /// DiscountRate is not computed from OldSumPrice and NewSumPrice: with 200 and 150 stored,
        /// DiscountRate still reads 0 until a value is assigned.
        /// </summary>
        private decimal _OldSumPrice;
        private decimal _NewSumPrice;
        private decimal _DiscountRate;
        /// <summary>
        /// SinglePrice, CustomerPrice and OrderRate are stored figures, so a zero OrderNum or
        /// CustomerCount never triggers a division in this class.
        /// </summary>
        private decimal _SinglePrice;
        private decimal _CustomerPrice;
        private decimal _OrderRate;
        private int _Category;
        private int _PromotionRule;
        /// <summary>
        /// Starts empty rather than null and is not looked up from PromotionRule; the filling code
        /// must set both.
        /// </summary>
        private string _PromotionRuleName = string.Empty;
        /// <summary>
        /// CountType and CountValue are meant to be read together, starting as an empty string and
        /// 0; setting one leaves the other untouched.
        /// </summary>
        private string _CountType = string.Empty;
        private decimal _CountValue;
        /// <summary>
        /// 编号
        /// </summary>
        public int NO
        {
            set { _NO = value; }
            get { return _NO; }
        }
        /// <summary>
        /// 销售类型：0-现今销售,1-预售
        /// </summary>		
        public int SalesType
        {
            set { _SalesType = value; }
            get { return _SalesType; }
        }
        /// <summary>
        /// 促销客户数
        /// </summary>		
        public int CustomerCount
        {
            set { _CustomerCount = value; }
            get { return _CustomerCount; }
        }
        /// <summary>
        /// 订货客户数
        /// </summary>		
        public int OrderCustomerNum
        {
            set { _OrderCustomerNum = value; }
            get { return _OrderCustomerNum; }
        }
        /// <summary>
        /// 订货数量
        /// </summary>		
        public int OrderNum
        {
            set { _OrderNum = value; }
            get { return _OrderNum; }
        }
        /// <summary>
        /// 活动个数
        /// </summary>		
        public int ActivityTypeNum
        {
            set { _ActivityTypeNum = value; }
            get { return _ActivityTypeNum; }
        }
        /// <summary>
        /// 原始金额
        /// </summary>		
        public decimal OldSumPrice
        {
            set { _OldSumPrice = value; }
            get { return _OldSumPrice; }
        }
        /// <summary>
        /// 折后金额
        /// </summary>		
        public decimal NewSumPrice
        {
            set { _NewSumPrice = value; }
            get { return _NewSumPrice; }
        }
        /// <summary>
        /// 折让比例
        /// </summary>		
        public decimal DiscountRate
        {
            set { _DiscountRate = value; }
            get { return _DiscountRate; }
        }
        /// <summary>
        /// 件单价
        /// </summary>		
        public decimal SinglePrice
        {
            set { _SinglePrice = value; }
            get { return _SinglePrice; }
        }
        /// <summary>
        /// 客单价
        /// </summary>		
        public decimal CustomerPrice
        {
            set { _CustomerPrice = value; }
            get { return _CustomerPrice; }
        }
        /// <summary>
        /// 现订比
        /// </summary>		
        public decimal OrderRate
        {
            set { _OrderRate = value; }
            get { return _OrderRate; }
        }
        /// <summary>
        /// 活动类型
        /// </summary>		
        public int Category
        {
            set { _Category = value; }
            get { return _Category; }
        }
        /// <summary>
        /// 促销规则
        /// </summary>		
        public int PromotionRule
        {
            set { _PromotionRule = value; }
            get { return _PromotionRule; }
        }
        /// <summary>
        /// 促销规则名称
        /// </summary>
        public string PromotionRuleName
        {
            get { return _PromotionRuleName; }
            set { _PromotionRuleName = value; }
        }
        /// <summary>
        /// 统计类型
        /// </summary>
        public string CountType
        {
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
        #endregion Model
    }
}
