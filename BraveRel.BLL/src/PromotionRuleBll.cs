/*
 * Inherits all behaviour from PromotionRuleData; the constructors only choose the default or a
 * named database.
 */
namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类PromotionRuleBll (促销规则)
    /// </summary>
    public class PromotionRuleBll : PromotionRuleData
    {
        public PromotionRuleBll()
            : base()
        {
        }

        public PromotionRuleBll(string dbName)
            : base(dbName)
        {
        }
    }
}
