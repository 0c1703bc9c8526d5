/*
 * IsSuccess is true only for a non-null result whose Error is exactly "0"; local failures use
 * "-1".
 */
using BraveRel.Yilianyun.Models;

namespace BraveRel.Yilianyun.Extensions
{
    public static class YilianyunExtensions
    {
        /// <summary>
        /// 调用是否成功
        /// </summary>
        public static bool IsSuccess<T>(this YilianyunBaseOutputModel<T> output)
        {
            return output != null && output.Error == "0";
        }
    }
}
