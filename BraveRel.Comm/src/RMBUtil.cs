/*
 * Spells a yuan amount in Chinese financial capitals. Convert rounds to fen and splits off the
 * sign, yuan, jiao and fen. It hands the yuan part to IntegerToChinese, which cuts it into
 * four-digit groups from the right, spells each group with GroupToChinese and appends the group
 * unit. Runs of zeros collapse to a single 零, both within a group and between groups.
 */
using System;
using System.Text;

namespace BraveRel.Comm
{
    /// <summary>
    /// 人民币金额转中文大写，如 1234.56 得 "壹仟贰佰叁拾肆元伍角陆分"，100 得 "壹佰元整"
    /// </summary>
    public static class RMBUtil
    {
        private const string Digits = "零壹贰叁肆伍陆柒捌玖";
        private static readonly string[] Units = { "", "拾", "佰", "仟" };
        private static readonly string[] Sections = { "", "万", "亿", "万亿" };

        /// <summary>
        /// 金额（元，四舍五入到分）转中文大写；负数前加"负"，0 为"零元整"
        /// </summary>
        public static string Convert(decimal amount)
        {
            // Rounding to two places first makes the fen split exact. For example, 1.005 becomes
            // 1.01, which gives yuan 1, jiao 0, fen 1 and the text "壹元零壹分".
            amount = Math.Round(amount, 2, MidpointRounding.AwayFromZero);
            StringBuilder sb = new StringBuilder();
            if (amount < 0)
            {
                sb.Append("负");
                amount = -amount;
            }
            long yuan = (long)decimal.Truncate(amount);
            int fen = (int)((amount - yuan) * 100);
            int jiao = fen / 10;
            fen = fen % 10;

            if (yuan > 0)
            {
                sb.Append(IntegerToChinese(yuan));
                sb.Append("元");
            }
            // When there are no jiao or fen the amount ends in 整, and with no yuan either the
            // whole result is "零元整".
            if (jiao == 0 && fen == 0)
            {
                if (yuan == 0)
                {
                    sb.Append("零元");
                }
                sb.Append("整");
                return sb.ToString();
            }
            // When jiao is zero, a 零 sits between yuan and fen, so 1.05 gives "壹元零伍分". An amount
            // of only fen, such as 0.05, gives just "伍分".
            if (jiao > 0)
            {
                sb.Append(Digits[jiao]).Append("角");
            }
            else if (yuan > 0)
            {
                sb.Append("零");
            }
            if (fen > 0)
            {
                sb.Append(Digits[fen]).Append("分");
            }
            return sb.ToString();
        }

        // Groups of four digits (个/万/亿/万亿); a zero run inside or between groups gives one 零.
        private static string IntegerToChinese(long value)
        {
            StringBuilder sb = new StringBuilder();
            int section = 0;
            bool needZero = false;
            while (value > 0)
            {
                int group = (int)(value % 10000);
                value /= 10000;
                if (group > 0)
                {
                    string text = GroupToChinese(group) + Sections[section];
                    if (needZero)
                    {
                        text += "零";
                    }
                    sb.Insert(0, text);
                    // The next, higher group needs a 零 before this one when this group lacks its
                    // thousands digit. For 10001, the low group 1 sets the flag and the next group
                    // becomes "壹万零", giving "壹万零壹".
                    needZero = group < 1000 && value > 0;
                }
                else if (sb.Length > 0)
                {
                    // An all-zero group between non-zero groups also forces a 零, so 100000001
                    // gives "壹亿零壹". The sb.Length check stops trailing zero groups from adding
                    // one, so 10000 gives "壹万".
                    needZero = true;
                }
                section++;
            }
            return sb.ToString();
        }

        private static string GroupToChinese(int group)
        {
            StringBuilder sb = new StringBuilder();
            bool zero = false;
            for (int i = 3; i >= 0; i--)
            {
                // Digits are read from the thousands place down. A zero after a non-zero digit
                // sets a pending 零, which is written only if another non-zero digit follows. So
                // 1010 gives "壹仟零壹拾" and 1000 gives "壹仟".
                int d = group / (int)Math.Pow(10, i) % 10;
                if (d == 0)
                {
                    zero = sb.Length > 0;
                    continue;
                }
                if (zero)
                {
                    sb.Append("零");
                    zero = false;
                }
                sb.Append(Digits[d]).Append(Units[i]);
            }
            return sb.ToString();
        }
    }
}
