/*
 * Time helpers with one piece of shared state. GetExactNow keeps the last issued tick count under
 * a lock, so values handed out within this process strictly increase. The other members are
 * stateless: Unix seconds, spans in seconds and a daily time-window check.
 */
using System;
using System.Data.SqlTypes;

namespace BraveRel.Comm
{
    /// <summary>
    /// 时间帮助类
    /// </summary>
    public class TimeHelper
    {
        /// <summary>
        /// 数据库最小时间（1753-01-01），表示“未设置”
        /// </summary>
        public static readonly DateTime SqlMinTime = SqlDateTime.MinValue.Value;

        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly object ExactNowLock = new object();
        private static long _lastTicks;

        /// <summary>
        /// 时间转为Unix时间戳（秒）；未指定Kind的时间按本地时间计
        /// </summary>
        public static long ConvertDateTimeInt(DateTime time)
        {
            // The cast truncates toward zero, so 1970-01-01 00:00:01.9 UTC gives 1.
            return (long)(time.ToUniversalTime() - UnixEpoch).TotalSeconds;
        }

        /// <summary>
        /// 当前时间，每次调用的Ticks都比上一次大（用作Id）
        /// </summary>
        public static DateTime GetExactNow()
        {
            lock (ExactNowLock)
            {
                long ticks = DateTime.Now.Ticks;
                // Two calls within one clock tick, or a clock set backwards, both give the
                // previous value plus one tick (100 ns). Reading 1000 twice hands out 1000 and
                // then 1001.
                if (ticks <= _lastTicks)
                {
                    ticks = _lastTicks + 1;
                }
                _lastTicks = ticks;
                return new DateTime(ticks, DateTimeKind.Local);
            }
        }

        /// <summary>
        /// 两个时间相差的秒数（endTime - beginTime）
        /// </summary>
        public static double GetSpanTimeSeconds(DateTime beginTime, DateTime endTime)
        {
            return (endTime - beginTime).TotalSeconds;
        }

        /// <summary>
        /// 当前时间是否在时间段内，格式 "HH:mm-HH:mm"（可跨零点，如 "22:00-06:00"）；
        /// 未配置时不限制（true），格式不对时为false
        /// </summary>
        public static bool IsCurDateRange(string timeRange)
        {
            if (string.IsNullOrWhiteSpace(timeRange))
            {
                return true;
            }
            string[] parts = timeRange.Split('-');
            TimeSpan begin, end;
            // A range without exactly one dash, such as "08:00", fails here and gives false rather
            // than no limit.
            if (parts.Length != 2 || !TimeSpan.TryParse(parts[0].Trim(), out begin) || !TimeSpan.TryParse(parts[1].Trim(), out end))
            {
                return false;
            }
            TimeSpan now = DateTime.Now.TimeOfDay;
            // Both ends are inclusive. When begin is later than end the window wraps past
            // midnight: for "22:00-06:00", 23:00 and 05:00 match but 12:00 does not.
            return begin <= end ? (now >= begin && now <= end) : (now >= begin || now <= end);
        }
    }
}
