/*
 * Holds one store's application to join: the core store fields also found on WXSmallShopInfo, plus
 * review data made up of auditor, state, time and refusal reason. Nothing in the class moves an
 * application through review or copies it into a store record; callers set each field. As a
 * [Serializable] type, its private fields are what runtime serialization persists.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 门店入驻申请表
    /// </summary>
    [Serializable]
    public class WXSmallShopInfoApply
    {
        /// <summary>
        /// 门店审请Id
        /// </summary>
        private long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string IdStr
        {
            // Rebuilt from Id on each read; Id 123 yields "123".
            get { return Id.ToString(); }
        }
        /// <summary>
        /// 服务商ID
        /// </summary>
        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }
        /// <summary>
        /// 商家客户ID
        /// </summary>
        private Guid _customerid;
        /// <summary>
        /// CustomerId and ManufacturersId are Guid.Empty until set.
        /// </summary>
        public Guid CustomerId
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        /// <summary>
        /// 门店名称
        /// </summary>
        private string _shopname;
        public string ShopName
        {
            get { return _shopname; }
            set { _shopname = value; }
        }
        /// <summary>
        /// 门店地址
        /// </summary>
        private string _shopaddress;
        public string ShopAddress
        {
            get { return _shopaddress; }
            set { _shopaddress = value; }
        }
        /// <summary>
        /// 经度
        /// </summary>
        private string _longitude;
        public string Longitude
        {
            get { return _longitude; }
            set { _longitude = value; }
        }
        /// <summary>
        /// 纬度
        /// </summary>
        private string _latitude;
        public string Latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }
        /// <summary>
        /// 营业时间
        /// </summary>
        private string _businesshours;
        public string BusinessHours
        {
            get { return _businesshours; }
            set { _businesshours = value; }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        private string _phone;
        public string Phone
        {
            get { return _phone; }
            set { _phone = value; }
        }
        /// <summary>
        /// 联系人
        /// </summary>
        private string _linkman;
        public string Linkman
        {
            get { return _linkman; }
            set { _linkman = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createtime;
        /// <summary>
        /// DateTime.MinValue until set, like AuditTime below.
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// 审核人
        /// </summary>
        private string _auditor;
        /// <summary>
        /// Auditor and Reason stay null on a new instance until review data is written.
        /// </summary>
        public string Auditor
        {
            get { return _auditor; }
            set { _auditor = value; }
        }
        /// <summary>
        /// 审核状态：0未审核 1已审核 2已拒绝
        /// </summary>
        private int _auditstate;
        /// <summary>
        /// A new instance holds 0, which per the comment is unreviewed; the setter accepts any int,
        /// so 3 or -1 would be stored as given, and only 0, 1 and 2 have the listed meanings.
        /// </summary>
        public int AuditState
        {
            get { return _auditstate; }
            set { _auditstate = value; }
        }
        /// <summary>
        /// 审核时间
        /// </summary>
        private DateTime _audittime;
        /// <summary>
        /// Defaults to DateTime.MinValue, which is what a fresh record with AuditState 0 carries.
        /// </summary>
        public DateTime AuditTime
        {
            get { return _audittime; }
            set { _audittime = value; }
        }
        /// <summary>
        /// 拒绝原因
        /// </summary>
        private string _reason;
        /// <summary>
        /// The comment pairs a reason with refusal, state 2; nothing here ties it to AuditState, so
        /// any state can carry a reason or none.
        /// </summary>
        public string Reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
        /// <summary>
        /// 代理商姓名
        /// </summary>
        private string _AgencyName;
        /// <summary>
        /// The agency name and level fields repeat those on WXSmallShopInfo, with the same names
        /// and types.
        /// </summary>
        public string AgencyName
        {
            get { return _AgencyName; }
            set { _AgencyName = value; }
        }
        /// <summary>
        /// 代理商级数
        /// </summary>
        public int AgencyLevelNum { get; set; }
        /// <summary>
        /// 代理商级数
        /// </summary>
        public string AgencyLevelNumName { get; set; }
    }
}
