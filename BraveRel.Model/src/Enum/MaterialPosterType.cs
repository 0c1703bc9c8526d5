namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 素材海报类型
    /// </summary>
    public enum MaterialPosterType
    {
        /// <summary>
        /// 商品海报
        /// </summary>
        ProductPoster = 1,
        /// <summary>
        /// 活动海报
        /// </summary>
        ActivityPoster = 2,

    }
}
