/*
 * Records one share of a content item by an account as a serializable object of plain get/set
 * properties, with no logic or validation. Only Id has a computed string twin; ItemId is itself a
 * string.
 */
using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 分享
    /// </summary>
    [Serializable]
    public class ShareOtherData
    {
        private long _id;
        private Guid _manufacturersid;
        private Guid _accountid;
        /// <summary>
        /// ItemId is a string rather than the long used in ShareData, and any text is accepted,
        /// including null or empty.
        /// </summary>
        private string _itemid;
        private int _source;
        private int _type;
        private string _remark;
        private DateTime _createtime;
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 获取Id(string类型)
        /// </summary>
        public string IdStr
        {
            get
            {
                return this.Id.ToString();
            }
        }

        /// <summary>
        /// 厂商Id
        /// </summary>
        public Guid ManufacturersId
        {
            get { return _manufacturersid; }
            set { _manufacturersid = value; }
        }

        /// <summary>
        /// 用户Id
        /// </summary>
        public Guid AccountId
        {
            get { return _accountid; }
            set { _accountid = value; }
        }

        /// <summary>
        /// 资讯，视频
        /// </summary>
        public string ItemId
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        /// <summary>
        /// 分享来源
        /// </summary>
        public int Source
        {
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// 分享类型（0：资讯，1视频）
        /// </summary>
        public int Type
        {
            // A new instance holds 0, the first value the comment lists, and the setter accepts
            // any other int as well.
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            // Remark is free text with no length limit or check here.
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 分享时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
    }
}
