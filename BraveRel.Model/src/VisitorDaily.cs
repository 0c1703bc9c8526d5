/*
 * Models one customer visit for display: ids, visit and last-visit times, customer details and
 * recent VisitorRecord entries. IdStr and the Str time properties give ready-formatted text, and
 * HeadImgUrl builds an image path from CuManufacturersId, CuParentId, CustomerId and HeadImg when
 * none was set.
 */
using System;
using System.Collections.Generic;

namespace BraveRel.Model
{
    /// <summary>
    /// 拜访客户模型
    /// </summary>
    public class VisitorDaily
    {
        private long _id;
        public long Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 主键
        /// </summary>
        public string IdStr { get { return Id.ToString(); } }

        private Guid _manufacturersid;
        public Guid ManufacturersId
        {
            set { _manufacturersid = value; }
            get { return _manufacturersid; }
        }

        private Guid _customerid;
        public Guid CustomerId
        {
            set { _customerid = value; }
            get { return _customerid; }
        }

        private DateTime _visittime;
        public DateTime VisitTime
        {
            set { _visittime = value; }
            get { return _visittime; }
        }

        /// <summary>
        /// 拜访时间
        /// </summary>
        public string VisitTimeStr { get { return this.VisitTime.ToString("yyyy-MM-dd HH:mm:ss"); } }

        /// <summary>
        /// 上次拜访时间
        /// </summary>
        public DateTime LastVisitTime { get; set; }
        /// <summary>
        /// LastVisitTime is not nullable, so an unset value still formats as DateTime's default
        /// rather than failing.
        /// </summary>
        public string LastVisitTimeStr { get { return this.LastVisitTime.ToString("yyyy-MM-dd HH:mm:ss"); } }

        /// <summary>
        /// Set separately from VisitTime; nothing here keeps the two in step.
        /// </summary>
        private DateTime _visitdate;
        public DateTime VisitDate
        {
            set { _visitdate = value; }
            get { return _visitdate; }
        }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { set; get; }
        /// <summary>
        /// 经销商级别
        /// </summary>
        public string LevelName { set; get; }

        /// <summary>
        /// File name that HeadImgUrl appends after an S prefix.
        /// </summary>
        public string HeadImg { set; get; }
        private string _headimgurl;
        public string HeadImgUrl
        {
            // Assigning null or empty makes the next read rebuild the path.
            set
            {
                _headimgurl = value;
            }
            // The built path is cached in _headimgurl, so later changes to HeadImg or the ids are
            // not reflected. An empty HeadImg yields an empty string, which is rebuilt on every
            // read.
            get
            {
                if (string.IsNullOrEmpty(_headimgurl))
                {
                    // Example: HeadImg "a.jpg" gives
                    // /Upload/{CuManufacturersId}/{CuParentId}/HeadImg/{CustomerId}/Sa.jpg.
                    _headimgurl = string.IsNullOrEmpty(this.HeadImg) ? string.Empty : string.Format("/Upload/{0}/{1}/HeadImg/{2}/S{3}", CuManufacturersId, CuParentId, CustomerId, HeadImg);
                }
                return _headimgurl;
            }
        }

        public string LinkmanPhone { set; get; }

        /// <summary>
        /// 头像地址 用于获取拜访记录
        /// </summary>
        public string avatarUrl { set; get; } = string.Empty;

        /// <summary>
        /// 修改需要的厂家参数
        /// </summary>
        public Guid CuManufacturersId { get; set; }
        /// <summary>
        /// 修改需要的厂家子级参数
        /// </summary>
        public Guid CuParentId { get; set; }

        /// <summary>
        /// 最近10步
        /// </summary>
        public IList<VisitorRecord> ProductRecordList { set; get; }
        /// <summary>
        /// 全部步数
        /// </summary>
        public int ProductTotalCount { set; get; }
        /// <summary>
        /// 全部步数
        /// </summary>
        public int ProductAllCounts { set; get; }

    }
}
