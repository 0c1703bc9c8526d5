/*
 * Lists the four payment scenes, numbered 0 to 3 in order.
 */
namespace BraveRel.Model.Enum
{
    public enum PaySence
    {
        PC = 0,
        App = 1,
        WebPage = 2,
        WxSamll = 3
    }
}
