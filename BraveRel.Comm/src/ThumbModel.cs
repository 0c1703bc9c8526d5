namespace BraveRel.Comm
{
    /// <summary>
    /// 缩略图规则（ImageHelper.CreateThumbnail）
    /// </summary>
    public enum ThumbModel
    {
        /// <summary>
        /// 按原长宽比压缩，居中放入缩略图
        /// </summary>
        Model1,
        /// <summary>
        /// 按原长宽比压缩，缩略图随之缩小
        /// </summary>
        Model2,
        /// <summary>
        /// 按缩略图长宽比裁剪原图中间部分
        /// </summary>
        Model3,
        /// <summary>
        /// 不缩放，取原图中间部分
        /// </summary>
        Model4,
        /// <summary>
        /// 按宽度等比压缩
        /// </summary>
        Model5
    }
}
