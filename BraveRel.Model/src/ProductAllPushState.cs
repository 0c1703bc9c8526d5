/*
 * Tracks whether a full product push is running for a manufacturer and configuration record, and
 * records who started it and when. PushState is a plain int flag. Nothing here stops two records
 * for the same pair from both showing 1, so any lock-like use depends on the caller checking and
 * updating it.
 */
using System;


namespace BraveRel.Model
{
    /// <summary>
    ///
    /// 商品同步推送状态（Key）
    ///
    /// </summary>
    [Serializable]
    public class ProductAllPushState
    {
        private long _id;
        /// <summary>
        /// 厂家ID
        /// </summary>
        private Guid _manufacturersid;

        /// <summary>
        /// Affi官微配置ID
        /// </summary>
        private Guid _affidataid;

        /// <summary>
        /// 操作人ID
        /// </summary>
        private Guid _operatorid;

        /// <summary>
        /// 是否推送中 1推送中，0未开始或已完成
        /// </summary>
        private int _pushstate;

        /// <summary>
        /// 时间
        /// </summary>
        private DateTime _createtime;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Text of the long Id, computed on each read; there is no setter.
        /// </summary>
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
        /// Property named QuarazoDataId over the _affidataid field.
        /// </summary>
        public Guid QuarazoDataId
        {
            get { return _affidataid; }
            set { _affidataid = value; }
        }
        public Guid OperatorId
        {
            get { return _operatorid; }
            set { _operatorid = value; }
        }
        /// <summary>
        /// Any int is accepted, not only the two values listed on the field.
        /// </summary>
        public int PushState
        {
            get { return _pushstate; }
            set { _pushstate = value; }
        }
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
    }
}
