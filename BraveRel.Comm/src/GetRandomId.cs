/*
 * Produces random identifiers from fresh Guid bytes: a 64-bit number, hex strings built from a
 * byte product minus the current tick count, and fixed-length codes over digit, upper-case or
 * lower-case alphabets. Every code generator goes through GenerateUniqueMethod, which picks the
 * alphabet by key and maps pairs of Guid bytes onto it.
 */
using System;

namespace BraveRel.Comm
{
    /// <summary>
    /// ******************************************
    /// 类说明：获取随机ID号
    /// 功能：生成一些唯一ID号
    /// ******************************************
    /// </summary>
    public class GetRandomId
    {
        //数字字母数组
        private static readonly string numAndLetterString = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        //数字数组
        private static readonly string numString = "0123456789";

        //小写字母数组
        private static readonly string lowerLetterString = "abcdefjhigklmnopqrstuvwxyz";

        /// <summary>
        /// 创建一个模型Id
        /// </summary>
        /// <returns></returns>
        public static long CreateModelId()
        {
            // The first 8 of the Guid's 16 bytes are read as a long, so any 64-bit value can
            // result, including negative ones.
            return BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);
        }

        /// <summary>
        /// 获现16位字符串
        /// </summary>
        /// <returns></returns>
        public static string GuidTo16String()
        {
            long i = 1;
            // Multiplies (byte + 1) over all 16 bytes. In C#'s default unchecked context the
            // product wraps around 64 bits.
            foreach (byte b in Guid.NewGuid().ToByteArray()) i *= b + 1;
            // A negative result prints as 16 hex digits, but a small positive one prints fewer, so
            // the length is not fixed.
            return string.Format("{0:x}", i - DateTime.Now.Ticks);
        }

        /// <summary>
        /// 获现16位字符串
        /// </summary>
        /// <returns></returns>
        public static string GuidTo16String1()
        {
            long i = 1;
            foreach (byte b in Guid.NewGuid().ToByteArray()) i *= b + 1;
            string sJinZhi = string.Format("{0:x}", i - DateTime.Now.Ticks);
            if (sJinZhi.Length < 16)
            {
                // A long has at most 16 hex digits, so zero-padding makes the result exactly 16
                // characters.
                sJinZhi = sJinZhi.PadLeft(16, '0');
            }
            return sJinZhi;
        }

        /// <summary>
        /// 生成随机的验证码
        /// 数字+字母混排
        /// </summary>
        /// <param name="num">长度</param>
        /// <returns></returns>
        public static string GenerateUniqueNumLetter(int num)
        {
            return GenerateUniqueMethod("numAndLetter", num);
        }

        /// <summary>
        /// 获取系统产生的数字id
        /// </summary>
        /// <param name="num">生成的id长度</param>
        /// <returns></returns>
        public static string GenerateUniqueNumber(int num)
        {
            return GenerateUniqueMethod("num", num);
        }

        /// <summary>
        /// 获取合作单位代码(首字母+4位数字)
        /// </summary>
        /// <returns></returns>
        public static string GetRandomQwdString()
        {
            // Two lower-case letters followed by four digits.
            return GenerateUniqueMethod("lowerLetter", 2) + GenerateUniqueMethod("num", 4);
        }

        private static string GenerateUniqueMethod(string text, int num)
        {
            string data = string.Empty;
            string c = string.Empty;
            int zd = 0;
            // Only these three keys set an alphabet. Any other key leaves zd at 0, and the modulo
            // below throws DivideByZeroException. A num of 0 gives "".
            switch (text)
            {
                case "numAndLetter":
                    c = numAndLetterString;
                    zd = 36;
                    break;
                case "num":
                    c = numString;
                    zd = 10;
                    break;
                case "lowerLetter":
                    c = lowerLetterString;
                    zd = 26;
                    break;
            }

            char[] s = new char[num];

            Guid g = Guid.NewGuid();
            byte[] gb = g.ToByteArray();
            // Each Guid adds 16 bytes until there are at least 2 × num bytes. num 8 needs one
            // Guid, and num 20 needs three (48 bytes).
            while (gb.Length < 2 * num)
            {
                byte[] more = Guid.NewGuid().ToByteArray();
                int old = gb.Length;
                Array.Resize(ref gb, old + more.Length);
                Array.Copy(more, 0, gb, old, more.Length);
            }
            for (int i = 0; i < num; i++)
            {
                // Byte i is paired with byte num + i of the Guid bytes, which are extended with
                // further Guids when num is larger than 8. The sum of the two bytes
                // is 0 to 510, reduced modulo the alphabet size.
                int w = (gb[i] + gb[num + i]) % zd;
                // With bytes 200 and 100 and the numAndLetter alphabet, 300 % 36 = 12 selects 'C'.
                s[i] = c[w];
            }
            // Joins the chosen characters in order into the result.
            foreach (char c1 in s)
            {
                data += c1.ToString();
            }
            return data;
        }
    }
}
