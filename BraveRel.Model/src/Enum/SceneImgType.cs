/*
 * The device a scene image is made for: an all-in-one machine (AOI), an iPad or a PC.
 */
using System.ComponentModel;
namespace BraveRel.Model.Enum
{
    public enum SceneImgType
    {
        [Description("一体机")]
        AOI = 1,

        [Description("IPad")]
        IPad = 2,

        [Description("PC")]
        PC = 3
    }
}
