/*
 * Declares one enum whose two members take the implicit values 0 and 1.
 */
namespace BraveRel.WeixinSDK.Entities
{
    public enum ThirdPartyInfo
    {
        component_verify_ticket,
        unauthorized
    }
}
