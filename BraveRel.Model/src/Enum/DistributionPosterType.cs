using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 分销海报类型
    /// </summary>
    public enum DistributionPosterType
    {
        /// <summary>
        /// 招募海报
        /// </summary>
        [Description("招募海报")]
        Recruit = 0,
        /// <summary>
        /// 店铺海报
        /// </summary>
        [Description("店铺海报")]
        Shop = 1,
        // BLL DistributionLibraryBll
        DistributionBuyer = 2,
        DistributionUser = 3
    }
}
