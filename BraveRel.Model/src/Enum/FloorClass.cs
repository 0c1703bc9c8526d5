namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 楼层分类
    /// </summary>
    public enum FloorClass
    {
        /// <summary>
        /// 通页楼层
        /// </summary>
        FloorClass1 = 1,
        /// <summary>
        /// 滚动分类
        /// </summary>
        FloorClass2 = 2,
        /// <summary>
        /// 商品列表
        /// </summary>
        FloorClass3 = 3,
        /// <summary>
        /// 移动端自定义模板
        /// </summary>
        FloorClass4 = 4,
        /// <summary>
        /// 广告区
        /// </summary>
        FloorClass5 = 5,
        /// <summary>
        /// 电脑端自定义模板
        /// </summary>
        FloorClass6 = 6,
        /// <summary>
        /// 模板通用楼层
        /// </summary>
        FloorClass7 = 7,
        /// <summary>
        /// 顶部button
        /// </summary>
        FloorClass8 = 8,
        /// <summary>
        /// 热搜商品
        /// </summary>
        FloorClass9 = 9,
        /// <summary>
        /// 搜索面板
        /// </summary>
        FloorClass10 = 10,
    }
}
