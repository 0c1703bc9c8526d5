/*
 * Numbers the ways a time can be turned into text. Several names are aliases that reuse an earlier
 * value, so code that switches on the number cannot tell an alias from the member it copies.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 时间转字符串格式（Transform.TimeToString；Zbz 为24小时制）
    /// </summary>
    public enum TimeTransCategory
    {
        YYYYMMDDHHMMSSfff = 1,
        YYYYMMDDHHMMSS = 2,
        YYYYMMDDHHMM = 3,
        YYYYMMDDHHMMSSfffZbz = 4,
        YYYYMMDDHHMMSSZbz = 5,
        YYYYMMDDHHMMZbz = 6,
        YYYYMMDD = 7,
        YYYYMM = 8,
        MMDD = 9,
        /// <summary>
        /// DateTime, YearToSecond, yyyy_MM_dd_HH_mm_ss and YMDHMS all equal 5, the
        /// YYYYMMDDHHMMSSZbz format. Turning 5 back into a name with Enum.ToString may give any one
        /// of these names.
        /// </summary>
        DateTime = 5,
        YearToSecond = 5,
        yyyy_MM_dd_HH_mm_ss = 5,
        YMDHMS = 5,
        /// <summary>
        /// Date and yyyyMMdd_横线 equal 7, which is the YYYYMMDD format.
        /// </summary>
        Date = 7,
        yyyyMMdd_横线 = 7,
        YearMonthDayHourMinute = 6,
        DateMD = 9,
        /// <summary>
        /// From here on, each name has its own value, running 10 through 29 with no gaps.
        /// </summary>
        ChineseDate = 10,
        ChineseFullTime = 11,
        DateTimeChinese = 12,
        DateTimeTotal = 13,
        DateTimeTotalBigHour = 14,
        DateTimeTotalBigHour_unMilliSecond = 15,
        DateTimeTotalBigHour_unSecond = 16,
        DateTimeTotal_unMilliSecond = 17,
        DateTimeTotal_unSecond = 18,
        DateTimefm = 19,
        Day = 20,
        DefaultDate = 21,
        LONG = 22,
        LongDatePoint = 23,
        LongDateTime = 24,
        Month = 25,
        ShortTime = 26,
        ToMinutesShow = 27,
        UomDateTime = 28,
        YearMonthDayHourMinuteChinese = 29
    }
}
