/*
 * Signing kind: 0 is new and 1 is renewal; an unset field reads as NewSigned.
 */
using System;
using System.Web;

namespace BraveRel.Model.Enum
{
    public enum WxSamllPaySignedSate
    {
        [System.ComponentModel.Description("新签")]
        NewSigned = 0,
        [System.ComponentModel.Description("续签")]
        ContinueSigned = 1
    }
}
