using System;

namespace BraveRel.Model
{
    //多级体系标签表 
    /// <summary>
    /// 多级体系标签表 实体类
    /// </summary>
    [Serializable]
    public class MultiLevelLabel
    {
        /// <summary>
        /// The empty constructor leaves Release false, while its comment expects true, so callers
        /// set it themselves.
        /// </summary>
        public MultiLevelLabel()
        { }

        /// <summary>
        /// Id
        /// </summary>
        public Int64 Id { get; set; }

        /// <summary>
        /// This is the Id as a string, to avoid precision loss in clients that store numbers as
        /// doubles.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        /// <summary>
        /// 多级体系标签表关联原始标签表的Id
        /// </summary>
        public Int64 ManuLabelId { get; set; }

        /// <summary>
        /// This is the original label record, shared down to CustomerId by this row.
        /// </summary>
        public string ManuLabelIdStr
        {
            get { return ManuLabelId.ToString(); }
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
