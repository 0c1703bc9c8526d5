/*
 * Reduces text to initial letters. Each character is encoded as GB2312; when it takes two bytes,
 * those bytes form a number that is looked up in a chain of ranges, and each range maps to one
 * uppercase letter. StringToPy runs CharToPy on every character in turn and joins the results, so
 * the output has one letter or character per input character.
 */
using System.Text;

namespace BraveRel.Comm
{
    public class ChineseToPinYin
    {
        /// <summary>
        /// 中文字符转换成拼音
        /// </summary>
        /// <param name="myStr">中文字符串</param>
        /// <returns></returns>
        public string StringToPy(string myStr)
        {
            string tempStr = "";
            // A null myStr throws at Length and an empty one returns an empty string. Each pass
            // appends exactly one CharToPy result.
            for (int i = 0; i < myStr.Length; i++)
            {
                tempStr += CharToPy(myStr.Substring(i, 1));  //一个字符一个字符地转换
            }

            return tempStr;
        }

        /// <summary> 
        /// 单字符转换成拼音 
        /// </summary> 
        /// <param name="myChar">单字符</param> 
        /// <returns>拼音,将转成大写</returns> 
        public string CharToPy(string myChar)
        {
            long cp;
            //GB2312 
            byte[] bytGB = Encoding.GetEncoding("GB2312").GetBytes(myChar);
            // A one-byte encoding, such as an ASCII letter or digit, skips the table and is
            // returned uppercased, so "a" gives "A".
            if (bytGB.Length == 1)
            {
                return (myChar.ToUpper());
            }

            // The two bytes are combined high byte first: bytes 177 and 0 give 177 * 256 + 0 =
            // 45312, which lies in 45253..45760 and returns "B".
            int i1 = (short)(bytGB[0]);
            int i2 = (short)(bytGB[1]);

            //十进制表示的汉字编码 
            cp = i1 * 256 + i2;

            // The ranges are tested in ascending order and none overlap, so at most one can match.
            // No range yields I, U or V.
            if (cp >= 45217 && cp <= 45252)
            {
                return "A";
            }

            if (cp >= 45253 && cp <= 45760)
            {
                return "B";
            }

            if (cp >= 45761 && cp <= 46317)
            {
                return "C";
            }

            if (cp >= 46318 && cp <= 46825)
            {
                return "D";
            }

            if (cp >= 46826 && cp <= 47009)
            {
                return "E";
            }

            if (cp >= 47010 && cp <= 47296)
            {
                return "F";
            }

            if (cp >= 47297 && cp <= 47613)
            {
                return "G";
            }

            if (cp >= 47614 && cp <= 48118)
            {
                return "H";
            }

            if (cp >= 48119 && cp <= 49061)
            {
                return "J";
            }

            if (cp >= 49062 && cp <= 49323)
            {
                return "K";
            }

            if (cp >= 49324 && cp <= 49895)
            {
                return "L";
            }

            if (cp >= 49896 && cp <= 50370)
            {
                return "M";
            }

            if (cp >= 50371 && cp <= 50613)
            {
                return "N";
            }

            if (cp >= 50614 && cp <= 50621)
            {
                return "O";
            }

            if (cp >= 50622 && cp <= 50905)
            {
                return "P";
            }

            if (cp >= 50906 && cp <= 51386)
            {
                return "Q";
            }

            if (cp >= 51387 && cp <= 51445)
            {
                return "R";
            }

            if (cp >= 51446 && cp <= 52217)
            {
                return "S";
            }

            if (cp >= 52218 && cp <= 52697)
            {
                return "T";
            }

            if (cp >= 52698 && cp <= 52979)
            {
                return "W";
            }

            if (cp >= 52980 && cp <= 53640)
            {
                return "X";
            }

            if (cp >= 53689 && cp <= 54480)
            {
                return "Y";
            }

            if (cp >= 54481 && cp <= 55289)
            {
                return "Z";
            }
            // A code outside every range returns the character uppercased, which leaves non-Latin
            // text unchanged. This covers codes below 45217, above 55289, or between 53640 and
            // 53689.
            return (myChar.ToUpper());

        }

    }
}
