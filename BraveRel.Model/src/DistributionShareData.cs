/*
 * Records one share event: the manufacturer, the sharing account, the distribution library entry
 * and item involved, the time, and integer codes for where the share came from and what kind it
 * was. Each long key has a read-only string twin that is recomputed on read. No field is validated
 * or linked to another.
 */
using System;
namespace BraveRel.Model
{
    /// <summary>
    /// distributionsharedata:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class DistributionShareData
    {
        /// <summary>
        /// Guid keys start as Guid.Empty and long keys at 0, so an unfilled record yields "0" from
        /// each Str property.
        /// </summary>
        public DistributionShareData()
        { }
        #region Model
        private long _id;
        private Guid _manufacturersid;
        private Guid _accountid;
        private long _dislibraryid;
        private DateTime _createtime;
        private int _source;
        private int _type;
        private long _itemid;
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
        /// 分享人ID
        /// </summary>
        public Guid AccountId
        {
            set { _accountid = value; }
            get { return _accountid; }
        }
        /// <summary>
        /// 分销库ID
        /// </summary>
        public long DisLibraryId
        {
            set { _dislibraryid = value; }
            get { return _dislibraryid; }
        }

        /// <summary>
        /// Mirrors DisLibraryId; DisLibraryId 7 reads back as "7".
        /// </summary>
        public string DisLibraryIdStr
        {
            get
            {
                return DisLibraryId.ToString();
            }
        }
        /// <summary>
        /// 分享时间
        /// </summary>
        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        /// <summary>
        /// 来源：PC或手机
        /// </summary>
        public int Source
        {
            // The codes for PC and mobile are not defined in this class, so every writer and
            // reader has to agree on them elsewhere.
            set { _source = value; }
            get { return _source; }
        }
        /// <summary>
        /// 类型（指引分享，产品分享，文章分享，图片分享）
        /// </summary>
        public int Type
        {
            // Four kinds are listed in the comment, but their numbers are not defined here, and
            // any int is accepted.
            set { _type = value; }
            get { return _type; }
        }
        /// <summary>
        /// 分类ID
        /// </summary>
        public long ItemId
        {
            set { _itemid = value; }
            get { return _itemid; }
        }

        public string ItemIdStr
        {
            get
            {
                return ItemId.ToString();
            }
        }
        #endregion Model

    }
}
