using System;

namespace BraveRel.Model
{
    //产品可见权限与订货权限表 
    /// <summary>
    /// 产品可见权限与订货权限表 实体类
    /// </summary>
    [Serializable]
    public class ProductPermission
    {
        public ProductPermission()
        { }

        /// <summary>
        /// Id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 厂家Id
        /// </summary>
        public Guid ManufacturersId { get; set; }

        /// <summary>
        /// 被授权的客户账号
        /// </summary>
        public Guid CustomerId { get; set; }

        /// <summary>
        /// 受限的省市区编码地区全部记录地址
        /// </summary>
        public Int64 AreaId { get; set; }

        /// <summary>
        /// AreaId, LevelId and ProductId each name one restricted dimension of a permission row.
        /// </summary>
        public string AreaIdStr
        {
            get { return AreaId.ToString(); }
        }
        /// <summary>
        /// 受限的级别编码
        /// </summary>
        public Int64 LevelId { get; set; }

        public string LevelIdStr
        {
            get { return LevelId.ToString(); }
        }
        /// <summary>
        /// 受限的产品ID
        /// </summary>
        public Int64 ProductId { get; set; }

        public string ProductIdStr
        {
            get { return ProductId.ToString(); }
        }
        /// <summary>
        /// 权限类型 0不可见或不可订购 1可见或可订购 2差价或分配
        /// </summary>
        public int Type { get; set; }

    }
}
