namespace BraveRel.Model
{
    using System;

    /// <summary>
    /// 通用在营销助手搜索中使用
    /// </summary>
    public class UniversalParamter
    {
        /// <summary>
        /// 厂家ID
        /// </summary>
        public Guid ManufacturersId { get; set; }

        /// <summary>
        /// 业务表中的ID
        /// </summary>
        public Guid QuarazoDataId { get; set; }

        /// <summary>
        /// 客户
        /// </summary>
        public Guid CustomerId { get; set; }
    }
}
