using System;

namespace BraveRel.Model
{
    /// <summary>
    /// 产品客户等级展示处理
    /// </summary>
    public class ProductLevelAllowPriceName
    {
        /// <summary>
        /// 企业ID
        /// </summary>
        public Guid ManufacturersId { get; set; }

        /// <summary>
        /// 等级Id
        /// </summary>
        public long LevelId { get; set; }

        /// <summary>
        /// 等级Id
        /// </summary>
        public string LevelIdStr { get { return LevelId.ToString(); } }

        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 是否允许修改品名
        /// </summary>
        public bool IsAllowPriceName { get; set; }


        /// <summary>
        /// 是否允许修改品名
        /// </summary>
        public bool CustomAllowPriceName { get; set; }
    }
}
