/*
 * Holds one order promotion rule as plain data: an id, the owning manufacturer, a rule name, lists
 * of rule content and key values, begin, end and update times kept as text, a numeric state with
 * its display name, and two flags. No member computes or checks anything, and the class is marked
 * [Serializable]. Each property reads and writes its own field.
 */
namespace BraveRel.Model
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class View_OrderPromotion
    {
        private long _id;
        private Guid _manufacturersId = Guid.Empty;
        private string _ruleName = string.Empty;
        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them or enumerate them at
        /// once. A setter can still replace either list with null.
        /// </summary>
        private List<string> _ruleContent = new List<string>();
        /// <summary>
        /// The three times are plain strings that are never parsed, so nothing checks their format
        /// or that the end time comes after the begin time.
        /// </summary>
        private string _beginTime = string.Empty;
        private string _endTime = string.Empty;
        private string _updateTime = string.Empty;
        private int _stateValue;
        private string _stateName = string.Empty;
        private List<string> _ruleKeyvalue = new List<string>();
        private bool _isFirstSingle;
        private bool _isMultiselect;

        /// <summary>
        /// 是否允许多选
        /// </summary>
        public bool IsMultiselect
        {
            get { return _isMultiselect; }
            set { _isMultiselect = value; }
        }

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public Guid ManufacturersId
        {
            get { return _manufacturersId; }
            set { _manufacturersId = value; }
        }

        public string RuleName
        {
            get { return _ruleName; }
            set { _ruleName = value; }
        }

        public List<string> RuleContent
        {
            get { return _ruleContent; }
            set { _ruleContent = value; }
        }

        public List<string> RuleKeyvalue
        {
            get { return _ruleKeyvalue; }
            set { _ruleKeyvalue = value; }
        }

        /// <summary>
        /// BeignTime reads and writes _beginTime. A serializer that goes by property names emits
        /// this value under the name BeignTime.
        /// </summary>
        public string BeignTime
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }

        public string EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        public string UpdateTime
        {
            get { return _updateTime; }
            set { _updateTime = value; }
        }

        /// <summary>
        /// StateValue and StateName are set separately, and nothing keeps the name in step with the
        /// value.
        /// </summary>
        public int StateValue
        {
            get { return _stateValue; }
            set { _stateValue = value; }
        }

        public bool IsFirstSingle
        {
            get { return _isFirstSingle; }
            set { _isFirstSingle = value; }
        }

        public string StateName
        {
            get { return _stateName; }
            set { _stateName = value; }
        }
    }
}
