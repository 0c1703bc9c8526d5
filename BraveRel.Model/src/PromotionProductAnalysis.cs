/*
 * Holds one row of promotion statistics for a product: row number, benefit type and counted value,
 * product descriptors, amounts and order volumes, and the discount, reduction, combination and
 * manual-price figures. Every member is a get/set pair over a private field with no calculation,
 * so DiscountRate and the totals are whatever the filler assigns. Text fields start as empty
 * strings and numbers as zero, so a row that has not been filled reads as blank text and zeros
 * rather than nulls.
 */
namespace BraveRel.Model
{
    /// <summary>
    /// 产品下的优惠信息统计实体
    /// </summary>
    public class PromotionProductAnalysis
    {
        private int _NO;
        /// <summary>
        /// no
        /// </summary>
        public int NO { get { return _NO; } set { _NO = value; } }

        /// <summary>
        /// String fields start as string.Empty, so getters return "" before any set; assigning null
        /// still stores null.
        /// </summary>
        private string _CountType = string.Empty;
        /// <summary>
        /// 优惠类型
        /// </summary>
        public string CountType { get { return _CountType; } set { _CountType = value; } }

        /// <summary>
        /// A single decimal holds whichever of count, quantity or amount the row reports; nothing
        /// here records which one.
        /// </summary>
        private decimal _CountValue;
        /// <summary>
        /// 统计值 (优惠的次数，优惠的数量，优惠的金额)
        /// </summary>
        public decimal CountValue { get { return _CountValue; } set { _CountValue = value; } }

        private string _ProductName = string.Empty;
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get { return _ProductName; } set { _ProductName = value; } }

        private string _ModelNum = string.Empty;
        /// <summary>
        /// 规格型号
        /// </summary>
        public string ModelNum { get { return _ModelNum; } set { _ModelNum = value; } }

        private string _CategoryName = string.Empty;
        /// <summary>
        /// 分类名称
        /// </summary>
        public string CategoryName { get { return _CategoryName; } set { _CategoryName = value; } }

        private string _UnitName = string.Empty;
        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get { return _UnitName; } set { _UnitName = value; } }

        private string _ProductCode = string.Empty;
        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get { return _ProductCode; } set { _ProductCode = value; } }

        /// <summary>
        /// ProductMoney and ActivityMoney are separate totals; neither is summed from the other
        /// here.
        /// </summary>
        private decimal _ProductMoney;
        /// <summary>
        /// 产品金额 促销支付的金额
        /// </summary>
        public decimal ProductMoney { get { return _ProductMoney; } set { _ProductMoney = value; } }

        private decimal _ActivityMoney;
        /// <summary>
        /// 活动合计金额
        /// </summary>
        public decimal ActivityMoney { get { return _ActivityMoney; } set { _ActivityMoney = value; } }

        private decimal _ProductSalesVolume;
        /// <summary>
        /// /促销产品订货量
        /// </summary>
        public decimal ProductSalesVolume { get { return _ProductSalesVolume; } set { _ProductSalesVolume = value; } }

        private decimal _ActivitySalesVolume;
        /// <summary>
        /// 活动类型产品订货量
        /// </summary>
        public decimal ActivitySalesVolume { get { return _ActivitySalesVolume; } set { _ActivitySalesVolume = value; } }

        private decimal _BenefitMoney;
        /// <summary>
        /// 产品优惠 折后优惠总额
        /// </summary>
        public decimal BenefitMoney { get { return _BenefitMoney; } set { _BenefitMoney = value; } }

        /// <summary>
        /// Stored separately from BenefitMoney and not folded into it.
        /// </summary>
        private decimal _ManualUpdatePrice;
        /// <summary>
        /// 手动改价
        /// </summary>
        public decimal ManualUpdatePrice { get { return _ManualUpdatePrice; } set { _ManualUpdatePrice = value; } }

        private decimal _ProductDiscount;
        /// <summary>
        /// 促销产品折扣
        /// </summary>
        public decimal ProductDiscount { get { return _ProductDiscount; } set { _ProductDiscount = value; } }

        private decimal _ProductReduced;
        /// <summary>
        /// 促销产品优惠
        /// </summary>
        public decimal ProductReduced { get { return _ProductReduced; } set { _ProductReduced = value; } }

        private decimal _CombinPromotion;
        /// <summary>
        /// 组合促销优惠
        /// </summary>
        public decimal CombinPromotion { get { return _CombinPromotion; } set { _CombinPromotion = value; } }

        /// <summary>
        /// Not recomputed here. Under the summary's formula, ProductDiscount 20 plus ProductReduced
        /// 30 over an activity order amount of 500 gives 0.1, but the setter stores whatever it
        /// receives.
        /// </summary>
        private decimal _DiscountRate;
        /// <summary>
        /// 产品优惠比例
        /// 产品折扣+产品优惠)/(活动类型产品订货量金额之和)
        /// </summary>
        public decimal DiscountRate { get { return _DiscountRate; } set { _DiscountRate = value; } }
    }
}
