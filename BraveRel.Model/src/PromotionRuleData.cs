/*
 * Describes one rule within a promotion: the business record and promotion it belongs to, category
 * and sales-type codes, a rule code, a decimal Condition, a decimal Privilege, a gifts string and
 * a gift-species count. Each value sits in a private field behind a get/set property, and IdStr
 * and PromotionIdStr are read-only text forms of the long ids, computed on each read. The class
 * applies no rule logic itself, so Condition and Privilege are never compared or combined here.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 促销规则
    /// </summary>
    [Serializable]
    public class PromotionRuleData
    {
        private Guid _activityid;
        /// <summary>
        /// Category and SalesType accept any int, not only the codes in their summaries. Both
        /// default to 0, which is the first code listed in each summary, so an unset rule cannot be
        /// told apart from one explicitly set to those codes.
        /// </summary>
        private int _category;
        private int _salestype;
        private Int64 _id;
        private Int64 _promotionid;
        private Int32 _promotionrule;
        private Decimal _condition;
        private Decimal _privilege;
        /// <summary>
        /// _gifts defaults to null, and SpeciesCount is stored separately rather than counted from
        /// it.
        /// </summary>
        private String _gifts;
        private Boolean _release;
        private decimal _speciescount;
    
        /// <summary>
        /// 业务表ID
        /// </summary>
        public Guid ActivityId
        {
            get { return _activityid; }
            set { _activityid = value; }
        }
        /// <summary>
        /// 销售类群:0经销商,1会员,2渠道商
        /// </summary>
        public int Category
        {
            get { return _category; }
            set { _category = value; }
        }
        /// <summary>
        /// 销售类型:0线上,1线下
        /// </summary>
        public int SalesType
        {
            get { return _salestype; }
            set { _salestype = value; }
        }
        /// <summary>
        /// ID
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// ID
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 促销策略ID
        /// </summary>
        public long PromotionId
        {
            get { return _promotionid; }
            set { _promotionid = value; }
        }

        /// <summary>
        /// 促销策略ID
        /// </summary>
        public string PromotionIdStr
        {
            get { return PromotionId.ToString(); }
        }

        /// <summary>
        /// 达成规则
        /// </summary>
        public int PromotionRule
        {
            get { return _promotionrule; }
            set { _promotionrule = value; }
        }
        /// <summary>
        /// 条件
        /// </summary>
        public decimal Condition
        {
            get { return _condition; }
            set { _condition = value; }
        }
        /// <summary>
        /// 优惠
        /// </summary>
        public decimal Privilege
        {
            get { return _privilege; }
            set { _privilege = value; }
        }
        /// <summary>
        /// 赠品
        /// </summary>
        public string Gifts
        {
            get { return _gifts; }
            set { _gifts = value; }
        }
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// 赠品种类数量
        /// </summary>
        public decimal SpeciesCount
        {
            get { return _speciescount; }
            set { _speciescount = value; }
        }

    }
}
