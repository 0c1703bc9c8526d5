/*
 * Records a member's move from OldLevelId to NewLevelId under a long DistributionId, together with
 * how the move happened (Type), how it was paid (PaymentType) and the UpgradeAmount. The
 * properties are plain field accessors. Each ...Str member renders its long id as a string on
 * every read, so it always matches the id it mirrors.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class DistributionUpgradeLog
    {
        private long _id;
        private Guid _affidataid;
        private long _distributionid;
        private int _type;
        /// <summary>
        /// The old and new level ids are stored independently. Nothing here requires them to differ
        /// or orders them, so a log with equal values is accepted as it is.
        /// </summary>
        private long _oldlevelid;
        private long _newlevelid;
        /// <summary>
        /// Only the value 5 is documented for PaymentType. Any other int, including the default 0,
        /// is stored unchanged.
        /// </summary>
        private int _paymenttype;
        /// <summary>
        /// Decimal, 0 by default, with no sign or range check.
        /// </summary>
        private decimal _upgradeamount;
        private string _remark;
        /// <summary>
        /// CreateTime stays DateTime.MinValue until set.
        /// </summary>
        private DateTime _createtime;
        private string _creater;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        /// <summary>
        /// 会员ID
        /// </summary>
        public Guid QuarazoDataId
        {
            get { return _affidataid; }
            set { _affidataid = value; }
        }
        /// <summary>
        /// 分销ID
        /// </summary>
        public long DistributionId
        {
            get { return _distributionid; }
            set { _distributionid = value; }
        }
        public string DistributionIdStr
        {
            get { return DistributionId.ToString(); }
        }
        /// <summary>
        /// 类型（1自动 2手动）
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public long OldLevelId
        {
            get { return _oldlevelid; }
            set { _oldlevelid = value; }
        }
        /// <summary>
        /// Formats OldLevelId on each read; for example, an OldLevelId of 3 gives "3".
        /// </summary>
        public string OldLevelIdStr
        {
            get { return OldLevelId.ToString(); }
        }
        public long NewLevelId
        {
            get { return _newlevelid; }
            set { _newlevelid = value; }
        }
        public string NewLevelIdStr
        {
            get { return NewLevelId.ToString(); }
        }
        /// <summary>
        /// 付费支付（5现金券）
        /// </summary>
        public int PaymentType
        {
            get { return _paymenttype; }
            set { _paymenttype = value; }
        }
        /// <summary>
        /// 升级金额
        /// </summary>
        public decimal UpgradeAmount
        {
            get { return _upgradeamount; }
            set { _upgradeamount = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }

    }
}
