using System.ComponentModel;

namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 二维码来源类型
    /// </summary>
    public enum MaterialQRSourceType
    {
        /// <summary>
        /// 商品
        /// </summary>
        [Description("商品")]
        Product =1,
        /// <summary>
        /// 商品分类
        /// </summary>
        [Description("商品分类")]
        ProductCategory = 2,
        /// <summary>
        /// 促销
        /// </summary>
        [Description("促销")]
        Promotion =3,
        /// <summary>
        /// 预售列表
        /// </summary>
        [Description("预售列表")]
        SalesPresell=4,
    }
}
