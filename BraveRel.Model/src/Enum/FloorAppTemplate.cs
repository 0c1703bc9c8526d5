namespace BraveRel.Model.Enum
{
    /// <summary>
    /// App模板
    /// </summary>
    public enum FloorAppTemplate
    {
        /// <summary>
        /// App模板1   上：banner右下：单格1；右：单格1   下：轮播1；         
        /// </summary>
        AppTemplate1 = 1,
        /// <summary>
        /// App模板2   上：banner   下：轮播1；滚动分类1模板通用楼层1  模板通用楼层2 模板通用楼层4 模板通用楼层5
        /// </summary>
        AppTemplate2 = 2,
        /// <summary>
        /// App模板3   上：banner 模板通用楼层1  模板通用楼层4 模板通用楼层5 模板通用楼层6  中：单格2  下：轮播1；滚动分类1
        /// </summary>
        AppTemplate3 = 3,
        /// <summary>
        /// App模板4   banner     单格2(1/2*1/2)*1 模板通用楼层1 模板通用楼层4 模板通用楼层5 拼格2
        /// </summary>
        AppTemplate4 = 4,
        /// <summary>
        /// App模板5  banner 模板通用楼层1  模板通用楼层2 模板通用楼层4 模板通用楼层5 中：单格1  下：轮播1；滚动分类1
        /// </summary>
        AppTemplate5 = 5,
        /// <summary>
        /// App模板6   上：banner右下：单格1；右：单格1   模板通用楼层1  模板通用楼层4 模板通用楼层5  下：轮播1；滚动分类1
        /// </summary>
        AppTemplate6 = 6,
        /// <summary>
        /// App模板7    上：banner 模板通用楼层1  模板通用楼层4 模板通用楼层5 中：单格1  下：商品列表
        /// </summary>
        AppTemplate7 = 7,
        /// <summary>
        /// App模板8 上：banner 横滑3大图(3*1)
        /// </summary>
        AppTemplate8 = 8,
        /// <summary>
        /// App模板9 上：banner 商品列表
        /// </summary>
        AppTemplate9 = 9,
        /// <summary>
        /// App模板10   上：banner 纯商品列表
        /// </summary>
        AppTemplate10 = 10,
        /// <summary>
        /// App模板11   上：banner 拼图4、5、6格 纯商品列表
        /// </summary>
        AppTemplate11 = 11,
        /// <summary>
        /// App模板12   banner     拼图7格
        /// </summary>
        AppTemplate12 = 12,
        /// <summary>
        /// App模板13   banner 上滑3-4块   拼图4、5、6格
        /// </summary>
        AppTemplate13 = 13,
        /// <summary>
        /// App模板14   banner     拼图10格
        /// </summary>
        AppTemplate14 = 14,
        /// <summary>
        /// App模板15   banner     拼图11格
        /// </summary>
        AppTemplate15 = 15,
        /// <summary>
        /// App模板16   banner 左右滑动3个 商品列表 拼图7格
        /// </summary>
        AppTemplate16 = 16,
        /// <summary>
        /// App模板17  banner 拼图8格
        /// </summary>
        AppTemplate17 = 17,
        /// <summary>
        /// App模板18  banner 商品滚动 拼图12格
        /// </summary>
        AppTemplate18 = 18,
        /// <summary>
        /// App模板19  banner 商品滚动 拼图4、5、6格
        /// </summary>
        AppTemplate19 = 19,
        /// <summary>
        /// App模板20  banner 上滑3-4块 拼图4、5、8格
        /// </summary>
        AppTemplate20 = 20,
        // DAL TemplateStyleSelect
        AppStyle_0 = 1,
        AppStyle_1 = 2,
        AppStyle_2 = 3,
        ForeseeStyle1 = 4
    }
}
