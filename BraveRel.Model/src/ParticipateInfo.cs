/*
 * Holds one company's application to join as a plain serializable record. Each property reads and
 * writes its own private field with no checks or conversion, so callers set values after the empty
 * constructor and read them back unchanged. The class has no other methods and shares no state
 * beyond these fields.
 */
using System;

namespace BraveRel.Model
{
    /// <summary> 
    /// 申请入驻客户资料实体类
    /// </summary>
    [Serializable]
    public class ParticipateInfo
    {
        #region 构造函数

        /// <summary>
        /// Sign-up request from a company applying to join. All fields are stored as entered.
        /// </summary>
        public ParticipateInfo()
        { }

        #endregion

        #region 属性

        private Guid _id;
        /// <summary>
        /// Mobile is a long, so it keeps only the numeric value: a leading zero, plus sign or
        /// spaces cannot be held as typed, e.g. "010" reads back as 10.
        /// </summary>
        private long _mobile;
        private string _companyname;
        private string _email;
        private string _linkman;
        private string _job;
        private string _address;
        private string _joincause;
        private string _remark;
        private string _companywebsite;
        /// <summary>
        /// CreateTime stays DateTime.MinValue until a caller sets it, since nothing here fills it
        /// in.
        /// </summary>
        private DateTime _createtime;

        /// <summary>
        /// Id stays Guid.Empty until a caller assigns one; this class never generates it.
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public long Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }

        public string CompanyName
        {
            get { return _companyname; }
            set { _companyname = value; }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        public string Linkman
        {
            get { return _linkman; }
            set { _linkman = value; }
        }

        public string Job
        {
            get { return _job; }
            set { _job = value; }
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        public string JoinCause
        {
            get { return _joincause; }
            set { _joincause = value; }
        }

        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        public string CompanyWebsite
        {
            get { return _companywebsite; }
            set { _companywebsite = value; }
        }

        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        #endregion
    }
}
