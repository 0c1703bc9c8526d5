namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 电脑模板
    /// </summary>
    public enum FloorPcTemplate
    {
        /// <summary>
        /// 电脑模板1 上下结构
        /// </summary>
        PcTemplate1 = 1,
        /// <summary>
        /// 电脑模板2   上中下结构
        /// </summary>
        PcTemplate2 = 2,
        /// <summary>
        /// 电脑模板3 左右结构 上图1 20 上图2 23 上图3 25
        /// </summary>
        PcTemplate3 = 3,
        /// <summary>
        /// 电脑模板4 上（通用楼层6 26 通用楼层1 21）中(品牌导航 15) 下(商品分类26)
        /// </summary>
        PcTemplate4 = 4,
        /// <summary>
        /// 电脑模板5 左右结构 上图1 20 上（商品展示 24）下图3 25 上下结构
        /// </summary>
        PcTemplate5 = 5,
        /// <summary>
        /// 电脑模板6  上中（商品展示 24） 下 （18）
        /// </summary>
        PcTemplate6 = 6,
        /// <summary>
        /// 电脑模板7 上下结构
        /// </summary>
        PcTemplate7 = 7,
        /// <summary>
        /// 电脑模板8   左右结构 
        /// </summary>
        PcTemplate8 = 8,
        /// <summary>
        /// 电脑模板9 上中下结构
        /// </summary>
        PcTemplate9 = 9,
        // DAL TemplateStyleSelect
        PcStyle_0 = 1,
        PcStyle_1 = 2,
        PcStyle_2 = 3,
        PcStyle_3 = 4
    }
}
