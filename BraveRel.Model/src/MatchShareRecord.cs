/*
 * Records one matched-outfit share: the manufacturer, the customer who triggered it and their
 * WeChat nickname, the image that triggered it, the product ids involved and the time. After the
 * stored fields come three extra properties: a product list, a customer object and an image
 * string. They stay null until a caller fills them and are not tied to the id fields.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// matchsharerecord:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class MatchShareRecord
    {
        public MatchShareRecord()
        { }
        #region Model
        private long _id;
        private Guid _manufacturersid;
        private Guid _matchsharecustomerid;
        private string _matchsharecustomerwxname;
        private long _matchshareimageid;
        /// <summary>
        /// All product ids share one string, and this class does not split it, so ProductList is
        /// not built from it automatically.
        /// </summary>
        private string _matchproductids;
        private DateTime _createtime;
        /// <summary>
        /// 自增长ID
        /// </summary>
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }

        public string IdStr
        {
            get
            {
                return Id.ToString();
            }
        }
        /// <summary>
        /// 厂家ID
        /// </summary>
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }
        /// <summary>
        /// 促发本次搭配分享的客户ID
        /// </summary>
        public Guid MatchShareCustomerId
        {
            set { _matchsharecustomerid = value; }
            get { return _matchsharecustomerid; }
        }
        /// <summary>
        /// 促发本次搭配分享客户的微信昵称
        /// </summary>
        public string MatchShareCustomerWxName
        {
            set { _matchsharecustomerwxname = value; }
            get { return _matchsharecustomerwxname; }
        }
        /// <summary>
        /// 促发下载搭配分享的图片ID
        /// </summary>
        public long MatchShareImageId
        {
            set { _matchshareimageid = value; }
            get { return _matchshareimageid; }
        }

        /// <summary>
        /// Text form of MatchShareImageId, computed on read.
        /// </summary>
        public string MatchShareImageIdStr
        {
            get
            {
                return MatchShareImageId.ToString();
            }
        }
        /// <summary>
        /// 本次搭配分享促发的产品IDs
        /// </summary>
        public string MatchProductIds
        {
            set { _matchproductids = value; }
            get { return _matchproductids; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        #endregion Model

        /// <summary>
        /// Because the class is marked Serializable, binary serialization of a record with this
        /// list filled also needs ProductData and the list's concrete type to be serializable.
        /// </summary>
        public IList<ProductData> ProductList { get; set; }
        public CustomerData MatchShareCustomer { get; set; }
        /// <summary>
        /// A separate string from MatchShareImageId; setting one leaves the other unchanged.
        /// </summary>
        public string MatchShareImage { get; set; }
    }
}
