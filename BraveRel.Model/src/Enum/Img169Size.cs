/*
 * Width and height pixel constants for five 16:9 image sizes; each _W/_H pair keeps the ratio,
 * e.g. 80×45.
 */
namespace BraveRel.Model.Enum
{
    public enum Img169Size
    {
        S_169_W = 80,//80*45
        S_169_H = 45,

        M_169_W = 240,//240*135
        M_169_H = 135,

        L_169_W = 400,//400*225
        L_169_H = 225,

        XL_169_W =560,//560*315
        XL_169_H = 315,

        XXL_169_W=720,//720*405
        XXL_169_H =405
    }
}
