/*
 * Stores the outcome of a customer visit: the conclusion text, the cooperation intention, when to
 * visit next, and a reminder plan made of a flag, a reminder time, an interval and its unit, plus
 * the time of the last reminder. It links to the manufacturer, the staff member, the customer, the
 * visited customer and the visit record by Guid, and keeps the creator, the modifier and their
 * times. IdStr is the only derived member; all others are plain get/set wrappers over private
 * fields, so the class enforces no relation between them.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BraveRel.Model
{
    /// <summary>
    /// 拜访结论数据实体类。
    /// </summary>
    [Serializable]
    public class VisitConclusion
    {
        /// <summary>
        /// DateTime fields start at DateTime.MinValue and Guid fields at Guid.Empty, so this class
        /// alone cannot tell an unset NextVisitTime or RemindTime apart from that minimum value.
        /// </summary>
        public VisitConclusion()
        { }

        #region Model

        private Guid _id;
        private Guid _manufacturersid;
        private Guid _quarazoDataId;
        private Guid _customerId;
        private DateTime _nextVisitTime;
        private string _conclusion;
        /// <summary>
        /// _isRemind, _remindTime, _remindInterval, _intervalUnit and _lastRemindTime together
        /// describe the reminder. They are set independently, so setting IsRemind to false does not
        /// clear the others.
        /// </summary>
        private bool _isRemind;
        private DateTime _remindTime;
        private int _remindInterval;
        private int _intervalUnit;
        private Guid _visitCustomerId;
        private Guid _creater;
        private DateTime _createtime;
        private Guid _modifier;
        private DateTime _updateTime;
        private bool _release;
        private DateTime _lastRemindTime;
        private int _cooperationIntention;
        private Guid _visitRecordId;

        /// <summary>
        /// 拜访结论ID。
        /// </summary>
        public Guid Id
        {
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// 拜访结论IDStr。
        /// </summary>
        public string IdStr
        {
            // Formatted with Guid.ToString(), which gives 32 hex digits in hyphenated groups; it
            // is recomputed from Id on each read and never stored.
            get { return Id.ToString(); }
        }

        /// <summary>
        /// 厂商ID。
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }

        /// <summary>
        /// 员工ID。
        /// </summary>
        public Guid QuarazoDataId
        {
            set { _quarazoDataId = value; }
            get { return _quarazoDataId; }
        }

        /// <summary>
        /// 客户id。
        /// </summary>
        public Guid CustomerId
        {
            set { _customerId = value; }
            get { return _customerId; }
        }

        /// <summary>
        /// 下次拜访时间。
        /// </summary>
        public DateTime NextVisitTime
        {
            set { _nextVisitTime = value; }
            get { return _nextVisitTime; }
        }

        /// <summary>
        /// 拜访结论。
        /// </summary>
        public string Conclusion
        {
            set { _conclusion = value; }
            get { return _conclusion; }
        }

        /// <summary>
        /// 是否提醒。
        /// </summary>
        public bool IsRemind
        {
            set { _isRemind = value; }
            get { return _isRemind; }
        }

        /// <summary>
        /// 提醒时间。
        /// </summary>
        public DateTime RemindTime
        {
            set { _remindTime = value; }
            get { return _remindTime; }
        }

        /// <summary>
        /// 提醒间隔。
        /// </summary>
        public int RemindInterval
        {
            // Read together with IntervalUnit. The class does not check that either is positive,
            // so an interval of 0 is stored as given.
            set { _remindInterval = value; }
            get { return _remindInterval; }
        }

        /// <summary>
        /// 间隔单位（1:天、2:周、3:月/自然月、4:季度、5:年）。
        /// </summary>
        public int IntervalUnit
        {
            // Any int is accepted, and a value outside the listed codes is kept unchanged.
            set { _intervalUnit = value; }
            get { return _intervalUnit; }
        }

        /// <summary>
        /// 拜访的客户ID。
        /// </summary>
        public Guid VisitCustomerId
        {
            set { _visitCustomerId = value; }
            get { return _visitCustomerId; }
        }

        /// <summary>
        /// 创建者。
        /// </summary>
        public Guid Creater
        {
            set { _creater = value; }
            get { return _creater; }
        }

        /// <summary>
        /// 创建时间。
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }

        /// <summary>
        /// 修改者的账号id。
        /// </summary>
        public Guid Modifier
        {
            set { _modifier = value; }
            get { return _modifier; }
        }

        /// <summary>
        /// 修改时间。
        /// </summary>
        public DateTime UpdateTime
        {
            set { _updateTime = value; }
            get { return _updateTime; }
        }

        /// <summary>
        /// 释放。
        /// </summary>
        public bool Release
        {
            // A plain flag that has no effect on any other member of this class.
            set { _release = value; }
            get { return _release; }
        }

        /// <summary>
        /// 上次提醒时间。
        /// </summary>
        public DateTime LastRemindTime
        {
            // Kept separate from RemindTime, so both the reminder time and the last reminder time
            // can be held at once.
            set { _lastRemindTime = value; }
            get { return _lastRemindTime; }
        }

        /// <summary>
        /// 合作意向。
        /// </summary>
        public int CooperationIntention
        {
            set { _cooperationIntention = value; }
            get { return _cooperationIntention; }
        }

        /// <summary>
        /// 拜访记录ID。
        /// </summary>
        public Guid VisitRecordId
        {
            set { _visitRecordId = value; }
            get { return _visitRecordId; }
        }

        #endregion Model
    }
}
