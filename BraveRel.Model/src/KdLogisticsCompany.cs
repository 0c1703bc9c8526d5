/*
 * Holds one logistics company setting as a plain data object. It records which manufacturer and
 * organization it belongs to, the member account and name, the company name and code, the monthly
 * settlement account details, the electronic waybill codes, express and pay type, a default flag
 * and a time window. Every property is a bare get/set over its own private field with no checks.
 * Unset values therefore stay at their type defaults: null for strings, Guid.Empty for the Guid
 * ids, 0 for numbers and false for flags, and any validation is left to whatever reads or saves
 * the object.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 物流公司对象实体类
    /// </summary>
    public class KdLogisticsCompany
    {
        #region Model

        /// <summary>
        /// Record key; it is 0 until a value is assigned, and nothing here keeps it unique.
        /// </summary>
        private long _Id;
        public long Id
        {
            set { _Id = value; }
            get { return _Id; }
        }

        /// <summary>
        /// Guid.Empty when never set, and this class does not tell that apart from a real owner.
        /// </summary>
        private System.Guid _ManufacturersId;
        /// <summary>
        /// 所属厂家
        /// </summary>
        public System.Guid ManufacturersId
        {
            get { return _ManufacturersId; }
            set { _ManufacturersId = value; }
        }

        private System.Guid _quarazoDataId;
        /// <summary>
        /// 机构ID
        /// </summary>
        public System.Guid QuarazoDataId
        {
            get { return _quarazoDataId; }
            set { _quarazoDataId = value; }
        }

        private string _Account;
        /// <summary>
        /// 会员账号
        /// </summary>
        public string Account
        {
            set { _Account = value; }
            get { return _Account; }
        }

        /// <summary>
        /// Backing field for Name; the field and property names differ only by the doubled e.
        /// </summary>
        private string _Namee;
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string Name
        {
            set { _Namee = value; }
            get { return _Namee; }
        }

        private string _CompanyName;
        /// <summary>
        /// 物流公司名称
        /// </summary>
        public string CompanyName
        {
            get { return _CompanyName; }
            set { _CompanyName = value; }
        }

        private string _CompanyCode;
        /// <summary>
        /// 物流公司编码
        /// </summary>
        public string CompanyCode
        {
            get { return _CompanyCode; }
            set { _CompanyCode = value; }
        }

        private string _CustomerName;
        /// <summary>
        /// 快递月结账户
        /// </summary>
        public string CustomerName
        {
            get { return _CustomerName; }
            set { _CustomerName = value; }
        }

        private string _CustomerPwd;
        /// <summary>
        /// 快递密码
        /// </summary>
        public string CustomerPwd
        {
            get { return _CustomerPwd; }
            set { _CustomerPwd = value; }
        }

        private string _MonthCode;
        /// <summary>
        /// 电子面单月结编码
        /// </summary>
        public string MonthCode
        {
            get { return _MonthCode; }
            set { _MonthCode = value; }
        }

        private string _SendSite;
        /// <summary>
        /// 电子面单发货网点
        /// </summary>
        public string SendSite
        {
            get { return _SendSite; }
            set { _SendSite = value; }
        }

        private string _ExpType;
        public string ExpType
        {
            get { return _ExpType; }
            set { _ExpType = value; }
        }

        private int _PayType;
        /// <summary>
        /// Any int is accepted, and the meaning of each value is not defined in this class.
        /// </summary>
        public int PayType
        {
            get { return _PayType; }
            set { _PayType = value; }
        }

        /// <summary>
        /// Kept apart from Id, so the two may hold different values; neither is checked against the
        /// other.
        /// </summary>
        private long _logisticId;
        /// <summary>
        /// 物流公司ID
        /// </summary>
        public long LogisticId
        {
            get { return _logisticId; }
            set { _logisticId = value; }
        }

        /// <summary>
        /// Nothing in this class clears the flag on other records, so keeping a single default is
        /// up to the caller.
        /// </summary>
        private bool _isDefault;
        /// <summary>
        /// 是否默认物流公司
        /// </summary>
        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        /// <summary>
        /// An int rather than a bool, so callers test it against a number; no range is enforced.
        /// </summary>
        private int _isNotice;
        /// <summary>
        /// 是否开启指定收件员
        /// </summary>
        public int IsNotice
        {
            get { return _isNotice; }
            set { _isNotice = value; }
        }

        private string _startTime;
        /// <summary>
        /// Kept as a raw string together with EndTime; no parsing and no start-before-end check
        /// happen here, so any text is stored as given.
        /// </summary>
        public string StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        private string _endTime;
        public string EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        private string _specType;
        public string SpecType
        {
            get { return _specType; }
            set { _specType = value; }
        }


        private bool _isSonMother;
        /// <summary>
        /// Plain flag, false by default; no behaviour in this class depends on it.
        /// </summary>
        public bool IsSonMother
        {
            get { return _isSonMother; }
            set { _isSonMother = value; }
        }

        #endregion Model
    }
}
