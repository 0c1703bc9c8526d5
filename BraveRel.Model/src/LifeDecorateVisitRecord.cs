/*
 * Records one visit to a decoration record: who visited, by customer id and account, which
 * decoration, from which source and when. All members are field-backed get/set values plus two
 * id-to-text helpers. Nothing here timestamps the visit or validates the source code, so VisitTime
 * stays DateTime.MinValue and VisitSource stays 0 until they are set.
 */
using System;


namespace BraveRel.Model
{
    /// <summary>
    /// LifeDecorateVisitRecord
    /// </summary>	
    [Serializable]
    public class LifeDecorateVisitRecord
    {
        #region Model
        private long _id;
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// Base-10 text of Id; DecorateIdStr does the same for DecorateId.
        /// </summary>
        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        private System.Guid _manufacturersid;
        /// <summary>
        /// 厂家ID
        /// </summary>
        public System.Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        private long _decorateid;
        /// <summary>
        /// 装修ID
        /// </summary>
        public long DecorateId
        {
            set { _decorateid = value; }
            get { return _decorateid; }
        }
        public string DecorateIdStr
        {
            get
            {
                return DecorateId.ToString();
            }
        }
        /// <summary>
        /// Guid.Empty when not set; the record does not require both this and Account to be filled.
        /// </summary>
        private System.Guid  _customerid;
        /// <summary>
        /// 会员ID
        /// </summary>
        public System.Guid  CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }
        private string _account;
        /// <summary>
        /// 登录账号
        /// </summary>
        public string Account
        {
            set { _account = value; }
            get { return _account; }
        }
        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// Any int is accepted, and the source values are not listed in this class.
        /// </summary>
        private int _visitsource;
        /// <summary>
        /// 访问来源
        /// </summary>
        public int VisitSource
        {
            set { _visitsource = value; }
            get { return _visitsource; }
        }
        /// <summary>
        /// Set by the caller; no clock is read here.
        /// </summary>
        private System.DateTime _visittime;
        /// <summary>
        /// 访问时间
        /// </summary>
        public System.DateTime VisitTime
        {
            set { _visittime = value; }
            get { return _visittime; }
        }
        #endregion Model

    }
}
