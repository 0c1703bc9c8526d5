/*
 * Declares two enums whose members carry explicit integer values, starting at 1 and 0.
 */
namespace BraveRel.WeixinSDK.Entities
{
    public enum AuthorizationStatus
    {
        attented = 1,
        Cancel=2
    }

    public enum OptionName
    {
        location_report=0,
        voice_recognize=1,
        customer_service=2
    }
}
