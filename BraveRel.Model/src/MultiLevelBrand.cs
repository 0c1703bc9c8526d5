using System;

namespace BraveRel.Model
{
    //多级体系品牌表 
    /// <summary>
    ///     多级体系品牌表 实体类
    /// </summary>
    [Serializable]
    public class MultiLevelBrand
    {
        /// <summary>
        /// The empty constructor leaves Release false, even though its comment says it defaults to
        /// true; the caller has to set it.
        /// </summary>
        public MultiLevelBrand()
        {
        }

        /// <summary>
        ///     Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// This is the Id as a string, so large 64-bit ids reach the client without losing
        /// precision.
        /// </summary>
        public string IdStr
        {
            get { return Id.ToString(); }
        }

        /// <summary>
        ///     多级体系品牌表关联原始品牌表的Id
        /// </summary>
        public long ManuBrandId { get; set; }

        /// <summary>
        /// This points back to the brand's original record; this row only grants that brand to
        /// CustomerId.
        /// </summary>
        public string ManuBrandIdStr
        {
            get { return ManuBrandId.ToString(); }
        }

        /// <summary>
        ///     被授权的客户账号
        /// </summary>
        public Guid CustomerId { get; set; }

        /// <summary>
        ///     排序号 暂时不用
        /// </summary>
        public int OrderIndex { get; set; }

        /// <summary>
        ///     是否发布 暂时不用 默认为true
        /// </summary>
        public bool Release { get; set; }
    }
}
