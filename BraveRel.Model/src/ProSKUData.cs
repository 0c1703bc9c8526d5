/*
 * Records how many product SKU IDs a manufacturer may upload under one configuration record, with
 * a validity window and an enabled flag. The class only stores these values. Nothing here checks
 * that BeginTime precedes EndTime or that the current time falls inside the window.
 */
using System;


namespace BraveRel.Model
{
    /// <summary>
    ///
    /// 可上传的Skuid总数统计
    ///
    /// </summary>
    [Serializable]
    public class ProSKUData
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
        /// 可用上传商品ID数
        /// </summary>
        private int _skuqty;

        /// <summary>
        /// 是否启用
        /// </summary>
        private bool _release;

        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime _begintime;

        /// <summary>
        /// 结束时间
        /// </summary>
        private DateTime _endtime;

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Text form of the long Id, computed on each read; there is no setter.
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
        /// Property named QuarazoDataId over the _affidataid field, so field-based and
        /// property-based mapping see different names.
        /// </summary>
        public Guid QuarazoDataId
        {
            get { return _affidataid; }
            set { _affidataid = value; }
        }
        /// <summary>
        /// An int count with no lower bound enforced; 0 and negative numbers are stored as given.
        /// </summary>
        public int SKUQty
        {
            get { return _skuqty; }
            set { _skuqty = value; }
        }
        public bool Release
        {
            get { return _release; }
            set { _release = value; }
        }
        public DateTime BeginTime
        {
            get { return _begintime; }
            set { _begintime = value; }
        }
        /// <summary>
        /// An unset DateTime is DateTime.MinValue, so a record whose EndTime was never assigned
        /// ends before any real date in comparisons.
        /// </summary>
        public DateTime EndTime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
    }
}
