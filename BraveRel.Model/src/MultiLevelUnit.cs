using System;

namespace BraveRel.Model
{
    //多级体系 产品规格单位表 
    /// <summary>
    /// 多级体系 产品规格单位表 实体类
    /// </summary>
    [Serializable]
    public class MultiLevelUnit
    {
        /// <summary>
        /// The empty constructor leaves Release false even though true is the documented default,
        /// so callers must set it.
        /// </summary>
        public MultiLevelUnit()
        { }

        /// <summary>
        /// Id
        /// </summary>
        public Int64 Id { get; set; }

        /// <summary>
        /// This is the Id as a string, to keep 64-bit precision for clients that store numbers as
        /// doubles.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }
        /// <summary>
        /// 多级体系产品规格单位表关联原始产品规格单位表的Id
        /// </summary>
        public Int64 ManuUnitId { get; set; }

        /// <summary>
        /// This is the original unit record that this row grants to CustomerId.
        /// </summary>
        public string ManuUnitIdStr
        {
            get { return ManuUnitId.ToString(); }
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
