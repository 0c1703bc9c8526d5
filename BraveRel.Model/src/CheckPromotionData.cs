using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 促销计算数据信息
    /// </summary>
    public class CheckPromotionData
    {
        /// <summary>
        /// 促销活动产品ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 活动ID
        /// </summary>
        public Guid ActivityId { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 活动是否跨区域
        /// </summary>
        public bool IsAcross { get; set; }

        /// <summary>
        /// 工商是否开通
        /// </summary>
        public int IsAgencyOpen { get; set; }

        /// <summary>
        /// 代理商
        /// </summary>
        public string AgencyIds { get; set; }

        /// <summary>
        /// 是否勾选 客户
        /// </summary>
        public bool IsOpen { get; set; }

        /// <summary>
        /// 归属 管理区域
        /// </summary>
        public string AttributionAreaIds { get; set; }

        /// <summary>
        /// 选中的客户等级 如果没有选择缺省为空字符串
        /// </summary>
        public string LevelIds { get; set; }

        /// <summary>
        /// 选中的自定义客户 如果没有选择缺省为空字符串
        /// </summary>
        public string CustomerIds { get; set; }
    }
}
