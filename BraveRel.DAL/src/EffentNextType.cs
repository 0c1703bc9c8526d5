/*
 * Declares five numbered options; None, being zero, is the enum's default value.
 */
namespace BraveRel.DAL
{
    public enum EffentNextType
    {
        None = 0,

        WhenHaveContine = 1,

        WhenNoHaveContine = 2,

        ExcuteEffectRows = 3,

        SolicitationEvent = 4
    }
}
