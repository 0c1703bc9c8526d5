/*
 * Video floor kinds; HomePage and Works follow LiveBroadcast as 2 and 3.
 */
using System;

namespace BraveRel.Model.Enum
{
    public enum WechatVideoFloorType
    {
        LiveBroadcast = 1,
        HomePage,
        Works
    }
}
