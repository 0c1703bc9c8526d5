/*
 * Describes one distribution upgrade entry as mutable fields: a long Id, the ManufacturersId and
 * QuarazoDataId Guids, a long LevelId, an upgrade Type, an Amount and an OrderIndex, plus audit
 * fields. Each property only reads or writes its own field, and IdStr and LevelIdStr turn the
 * longs into strings on every read.
 */
using System;

namespace BraveRel.Model
{
    [Serializable]
    public class DistributionUpgrade
    {
        /// <summary>
        /// Binary serializers write these fields by name because of [Serializable], so renaming a
        /// field breaks reading data that was stored before.
        /// </summary>
        private long _id;
        private Guid _manufacturersid;
        private Guid _affidataid;
        private long _levelid;
        private int _type;
        private decimal _amount;
        private int _orderindex;
        private string _remark;
        private bool _release;
        private string _creater;
        private DateTime _createtime;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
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
        /// 分销等级
        /// </summary>
        public long LevelId
        {
            get { return _levelid; }
            set { _levelid = value; }
        }
        public string LevelIdStr
        {
            get { return LevelId.ToString(); }
        }
        /// <summary>
        /// 升级方式（1自动升级 2手动升级）
        /// </summary>
        public int Type
        {
            // Any int is stored. A new instance holds 0, which is outside the documented values 1
            // and 2.
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Decimal, 0 by default. It has no sign or range check and no link to LevelId.
        /// </summary>
        public decimal Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        /// <summary>
        /// Plain int; nothing in this class sorts by it.
        /// </summary>
        public int OrderIndex
        {
            get { return _orderindex; }
            set { _orderindex = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }

        public string Creater
        {
            get { return _creater; }
            set { _creater = value; }
        }

        /// <summary>
        /// Unset, CreateTime is DateTime.MinValue; nothing here stamps the current time.
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }

        /// <summary>
        /// An auto-property rather than a field-backed one, but it is still serialized with the
        /// rest. It defaults to 0 and is not tied to LevelId here.
        /// </summary>
        public decimal DistributionLevelDiscount { get; set; }
    }
}
