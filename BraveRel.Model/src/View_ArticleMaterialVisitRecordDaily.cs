using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 视图：微信端素材库阅读记录(每天阅读记录数据)
    /// </summary>
    public class View_ArticleMaterialVisitRecordDaily
    {
        #region 模型

        /// <summary>
        /// 厂家ID
        /// </summary>
        public Guid ManufacturersId { get; set; }

        /// <summary>
        /// 客户编号
        /// </summary>
        public Guid CustomerId { get; set; }

        /// <summary>
        /// 访问编号
        /// </summary>
        public long ItemId { get; set; }

        /// <summary>
        /// 访问编号
        /// </summary>
        public string ItemIdStr
        {
            // This gives the long id as text, so clients that lose precision on 64-bit numbers can
            // still keep the exact value. For example 1234567890123456789 becomes
            // "1234567890123456789".
            get { return ItemId.ToString(); }
        }

        /// <summary>
        /// 封面图
        /// </summary>
        public string CoverImg { get; set; } = String.Empty;

        /// <summary>
        /// 封面图路径
        /// </summary>
        public string CoverImgUrl { get; set; } = String.Empty;

        /// <summary>
        /// 素材标题
        /// </summary>
        public string Title { get; set; } = String.Empty;

        /// <summary>
        /// 访问日期
        /// </summary>
        public DateTime VisitDate { get; set; }

        /// <summary>
        /// 最后访问时间
        /// </summary>
        public DateTime LastVisitTime { get; set; }

        /// <summary>
        /// 阅读类型 0:文章、1:图片、2:三维展示、3:H5
        /// </summary>
        public int RecordType { get; set; }

        /// <summary>
        /// 访问次数
        /// </summary>
        public int VisitCount { get; set; }

        /// <summary>
        /// 浏览的页数
        /// </summary>
        public int PageCount { get; set; }

        #endregion
    }
}
