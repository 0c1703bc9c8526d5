/*
 * Records an actual visit as a serializable data holder. It keeps the customer and the visitor,
 * the planned and actual times, where the visit happened and an image string. It also keeps a
 * check-in or check-out state with its sign-back time, and a long PlanId with the same type as
 * VisitPlan.Id. Accessors read and write private fields without validation, so unset members keep
 * their type defaults. Unlike VisitPlan, its own key is a Guid, so IdStr yields a hyphenated
 * 36-character string instead of digits.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 拜访记录
    /// </summary>
    [Serializable]
    public class VisitRecords
    {
        #region 实体属性


        /// <summary>
        /// Guid key; it is Guid.Empty until assigned, since nothing in this class generates a
        /// value.
        /// </summary>
        private Guid _id;
        /// <summary>
        /// 编号
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 编号字符串
        /// </summary>
        public string IdStr
        {
            // Uses Guid.ToString() with the default format: 32 lowercase hex digits in five
            // hyphen-separated groups, 36 characters in all.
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

        private DateTime _visitTime;
        /// <summary>
        /// 拜访时间
        /// </summary>
        public DateTime VisitTime
        {
            get { return _visitTime; }
            set { _visitTime = value; }
        }

        private string _visitAddress;
        /// <summary>
        /// 拜访地址
        /// </summary>
        public string VisitAddress
        {
            get { return _visitAddress; }
            set { _visitAddress = value; }
        }

        /// <summary>
        /// Holds one string exactly as assigned; the class does not parse, split or check it.
        /// </summary>
        private string _visitImg;
        /// <summary>
        /// 拜访图片
        /// </summary>
        public string VisitImg
        {
            get { return _visitImg; }
            set { _visitImg = value; }
        }

        /// <summary>
        /// A plain int, so values other than the two listed in the summary are stored without
        /// complaint.
        /// </summary>
        private int _visitState;
        /// <summary>
        /// 状态（1签到 2签退）
        /// </summary>
        public int VisitState
        {
            get { return _visitState; }
            set { _visitState = value; }
        }

        /// <summary>
        /// Stays at DateTime.MinValue until set, so a record whose sign-back has not been written
        /// holds that minimum value here, not null.
        /// </summary>
        private DateTime _signbackTime;
        /// <summary>
        /// 签退时间
        /// </summary>
        public DateTime SignbackTime
        {
            get { return _signbackTime; }
            set { _signbackTime = value; }
        }


        /// <summary>
        /// Same long type as VisitPlan.Id. It is 0 until assigned, and nothing here checks that a
        /// matching plan exists.
        /// </summary>
        private long _planId;
        /// <summary>
        /// 拜访计划Id
        /// </summary>
        public long PlanId
        {
            get { return _planId; }
            set { _planId = value; }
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
        /// Separate from VisitTime even though both summaries read the same; the two DateTime
        /// values are set independently and neither is derived from the other.
        /// </summary>
        private DateTime _planTime;
        /// <summary>
        /// 拜访时间
        /// </summary>
        public DateTime PlanTime
        {
            get { return _planTime; }
            set { _planTime = value; }
        }

        /// <summary>
        /// Null when never assigned; no length or content limit is applied here.
        /// </summary>
        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }


        #endregion
    }

}
