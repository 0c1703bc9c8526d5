/*
 * Carries one promotion rule: a numeric rule type, a multiselect flag, a text description, the
 * owning promotion id and two string lists.
 */
using System.Collections.Generic;

namespace BraveRel.Model
{
   public class PromotionRuleAndContent
    {
        /// <summary>
        /// RuleType is a plain int; the RuleName doc ties its text to type 1, and no value is
        /// checked here.
        /// </summary>
        private int _ruleType;
        /// <summary>
        /// 规则类型
        /// </summary>
        public int RuleType
        {
            get { return _ruleType; }
            set { _ruleType = value; }
        }

        private bool _isMultiselect;
        public bool IsMultiselect
        {
            get { return _isMultiselect; }
            set { _isMultiselect = value; }
        }

        private string _ruleName=string.Empty;
        /// <summary>
        /// 买品赠品规则类型文字描述   类型=1 
        /// </summary>
        public string RuleName
        {
            get { return _ruleName; }
            set { _ruleName = value; }
        }

        /// <summary>
        /// PromotionId has no initializer, so it stays null until set, unlike RuleName, which
        /// starts empty.
        /// </summary>
        private string _promotionId;

        public string PromotionId
        {
            get { return _promotionId; }
            set { _promotionId = value; }
        }

        /// <summary>
        /// Both lists start empty, but their setters accept any list, including null, so a reader
        /// cannot assume non-null after an assignment.
        /// </summary>
        private List<string> _ruleKeyValue = new List<string>();
        public List<string> RuleKeyValue
        {
            get { return _ruleKeyValue; }
            set { _ruleKeyValue = value; }
        }
        private List<string> _ruleContentList = new List<string>();
        public List<string> RuleContentList
        {
            get { return _ruleContentList; }
            set { _ruleContentList = value; }
        }
    }
}
