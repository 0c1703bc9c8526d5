/*
 * Holds one planned visit as a plain serializable record: the customer to visit and the person
 * visiting, when, what is planned, and whether and how often to remind. Every property only reads
 * or writes its private field, with no checks. Unset values therefore stay at their type defaults:
 * Guid.Empty, DateTime.MinValue, 0, false or a null string. IdStr is the only computed member and
 * is rebuilt from Id on each read. Because the class is marked Serializable, field-based
 * serializers store the private fields, so renaming a field changes the stored shape.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 拜访计划
    /// </summary>
    [Serializable]
    public class VisitPlan
    {
        #region 实体属性
        /// <summary>
        /// Numeric key of the plan; it has the same long type as VisitRecords.PlanId.
        /// </summary>
        private long _id;
        /// <summary>
        /// 编号
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            // Formats Id on every read and has no backing field of its own, so there is nothing
            // extra to store; Id 1024 reads back as "1024", and an unset Id as "0".
            get { return Id.ToString(); }
        }

        private Guid _manufacturersid;
        /// <summary>
        /// 厂商编号
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        private Guid _quarazoDataId;
        /// <summary>
        /// 员工编号
        /// </summary>
        public Guid QuarazoDataId
        {
            get { return _quarazoDataId; }
            set { _quarazoDataId = value; }
        }

        private Guid _customerId;
        /// <summary>
        /// 客户编号
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }

        /// <summary>
        /// Left at DateTime.MinValue until assigned; nothing here checks its range or its order
        /// against RemindTime.
        /// </summary>
        private DateTime _visitTime;
        /// <summary>
        /// 拜访时间
        /// </summary>
        public DateTime VisitTime
        {
            get { return _visitTime; }
            set { _visitTime = value; }
        }

        private string _planContent;
        /// <summary>
        /// 计划内容
        /// </summary>
        public string PlanContent
        {
            get { return _planContent; }
            set { _planContent = value; }
        }

        private bool _isRemind;
        /// <summary>
        /// 是否提醒
        /// </summary>
        public bool IsRemind
        {
            get { return _isRemind; }
            set { _isRemind = value; }
        }

        private DateTime _remindTime;
        /// <summary>
        /// 提醒开始时间
        /// </summary>
        public DateTime RemindTime
        {
            get { return _remindTime; }
            set { _remindTime = value; }
        }

        /// <summary>
        /// A bare count whose unit comes from IntervalUnit. Both are plain ints, so any value,
        /// including zero or a negative, is accepted. The meaning of each unit code is not defined
        /// in this class.
        /// </summary>
        private int _remindInterval;
        /// <summary>
        /// 提醒间隔
        /// </summary>
        public int RemindInterval
        {
            get { return _remindInterval; }
            set { _remindInterval = value; }
        }

        private int _intervalUnit;
        /// <summary>
        /// 间隔单位
        /// </summary>
        public int IntervalUnit
        {
            get { return _intervalUnit; }
            set { _intervalUnit = value; }
        }

        private Guid _visitCustomerId;
        /// <summary>
        /// 拜访人员编号
        /// </summary>
        public Guid VisitCustomerId
        {
            get { return _visitCustomerId; }
            set { _visitCustomerId = value; }
        }
        private Guid _creater;
        /// <summary>
        /// 创建人编号
        /// </summary>
        public Guid Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }
        private DateTime _createtime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        private Guid _modifier;
        /// <summary>
        /// 修改人编号
        /// </summary>
        public Guid Modifier
        {
            get { return _modifier; }
            set { _modifier = value; }
        }
        private DateTime _updateTime;
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set { _updateTime = value; }
        }

        private bool _release;
        /// <summary>
        /// 是否已发布
        /// </summary>
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        /// <summary>
        /// Stored as an int rather than a bool, so it can hold more than two states; the codes in
        /// use are not defined in this class.
        /// </summary>
        private int _isVisit;
        /// <summary>
        /// 是否已拜访
        /// </summary>
        public int IsVisit
        {
            get { return _isVisit; }
            set { _isVisit = value; }
        }

        /// <summary>
        /// Starts at DateTime.MinValue, earlier than any real time, until a value is assigned.
        /// </summary>
        private DateTime _lastRemindTime;
        /// <summary>
        /// 上一次提醒时间
        /// </summary>
        public DateTime LastRemindTime
        {
            get { return _lastRemindTime; }
            set { _lastRemindTime = value; }
        }
        #endregion


    }
}
