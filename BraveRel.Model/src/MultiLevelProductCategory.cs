using System;

namespace BraveRel.Model
{
    //多级体系产品分类表 
    /// <summary>
    /// 多级体系产品分类表 实体类
    /// </summary>
    [Serializable]
    public class MultiLevelProductCategory
    {
        /// <summary>
        /// The empty constructor leaves Release false even though true is the documented default,
        /// so callers must set it.
        /// </summary>
        public MultiLevelProductCategory()
        { }

        /// <summary>
        /// Id
        /// </summary>
        public Int64 Id { get; set; }

        /// <summary>
        /// This is the Id as a string, so 64-bit values reach clients that store numbers as doubles
        /// intact.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        /// <summary>
        /// 多级体系产品分类表关联原始产品分类表的Id
        /// </summary>
        public Int64 ManuCategoryId { get; set; }

        /// <summary>
        /// This is the original category that this row shares with CustomerId.
        /// </summary>
        public string ManuCategoryIdStr
        {
            get { return ManuCategoryId.ToString(); }
        }
        /// <summary>
        /// 被授权的客户账号
        /// </summary>
        public Guid CustomerId { get; set; }

        /// <summary>
        /// 排序号 暂时不用
        /// </summary>
        public int OrderIndex { get; set; }

        /// <summary>
        /// 是否发布 暂时不用 默认为true
        /// </summary>
        public bool Release { get; set; }
    }
}
