/*
 * Exposes two settings from the AIWoodSetting group. Each property reads the configuration again
 * on every access and converts the value through Transform; nothing is cached in this class.
 */
using System;

namespace BraveRel.Comm
{
    /// <summary>
    /// 定制商家设置：utility.config 组 AIWoodSetting（IsAIWoodSetting, AIWoodMId）；未配置时不启用、Guid.Empty
    /// </summary>
    public static class AIWoodConfig
    {
        /// <summary>是否启用</summary>
        public static bool AIWoodSetting_IsAIWoodSetting
        {
            get { return Transform.TransBool(ConfigHelper.GetConfig("utility", "AIWoodSetting", "IsAIWoodSetting")); }
        }

        /// <summary>定制商家的厂商Id</summary>
        public static Guid AIWoodSetting_AIWoodMId
        {
            get { return Transform.TransGuid(ConfigHelper.GetConfig("utility", "AIWoodSetting", "AIWoodMId")); }
        }
    }
}
