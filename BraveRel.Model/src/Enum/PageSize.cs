#region << using >>

using System.ComponentModel;

#endregion

namespace BraveRel.Model.Enum
{

    /// <summary>
    /// 页面大小
    /// </summary>
    public enum PageSize
    {
        /// <summary>
        /// A3 (297*420 毫米)
        /// </summary>
        [EnumDescription("A3 (297*420 毫米)")]
        [Description("297*420")]
        A3 = 1,

        /// <summary>
        /// A4 (210*297 毫米)
        /// </summary>
        [EnumDescription("A4 (210*297 毫米)")]
        [Description("210*297")]
        A4 = 2,

        /// <summary>
        /// 多联 整张 9.5*11 英寸 (241*280 毫米)
        /// </summary>
        [EnumDescription("多联 整张 9.5*11 英寸 (241*280 毫米)")]
        [Description("241*280")]
        Z01 = 5,

        /// <summary>
        /// 多联 二等份 9.5*11/2 英寸 (241*140 毫米)
        /// </summary>
        [EnumDescription("多联 二等份 9.5*11/2 英寸 (241*140 毫米)")]
        [Description("241*140")]
        Z02 = 6,

        /// <summary>
        /// 多联 三等份 9.5*11/3 英寸 (241*93 毫米)
        /// </summary>
        [EnumDescription("多联 三等份 9.5*11/3 英寸 (241*93 毫米)")]
        [Description("241*93")]
        Z03 = 7
    }
}
