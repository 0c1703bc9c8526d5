/*
 * Converts text to and from Base64 through UTF-8, treating null as empty; decoding invalid Base64
 * throws FormatException.
 */
using System;
using System.Text;

namespace BraveRel.Comm
{
    /// <summary>
    /// Base64 编码/解码（UTF-8 文本）
    /// </summary>
    public static class Base64Helper
    {
        public static string Base64Encode(string source)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(source ?? string.Empty));
        }

        public static string Base64Decode(string result)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(result ?? string.Empty));
        }
    }
}
