using System;
using BraveRel.Comm;
using BraveRel.Model.Enum;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>Rules of the Comm part that the jobs rest on: password hashes, the DES codes kept in
    /// settings and URLs, and how dates are written.</summary>
    public class CommTests
    {
        [Fact]
        public void Md5HashesAreLowerHexOfUtf8()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5encryption.MD5Str("abc"));
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5encryption.MD5Encrypt("abc", 32));
            // 16 digits are the middle of the 32.
            Assert.Equal("3cd24fb0d6963f7d", MD5encryption.MD5Encrypt("abc", 16));
        }

        [Fact]
        public void DesTextComesBackAfterUrlDecoding()
        {
            const string key = "Ab12Cd34";
            string plain = "密码Pass+word/1";
            string code = MD5encryption.DesStrEncrypt(plain, key);
            Assert.NotEqual(plain, code);
            Assert.Equal(plain, MD5encryption.GetDecryptStr(code, key));
            // A code that went through a query string has its '+' turned into ' '; it still decodes.
            Assert.Equal(plain, MD5encryption.GetDecryptStr(code.Replace("+", " "), key));
            Assert.Equal(plain, MD5encryption.IntConvertString(MD5encryption.StringConvrtInt(plain)));
        }

        [Fact]
        public void IsNumericTakesDecimalCoordinatesButNotStrayDots()
        {
            Assert.True(Utility.IsNumeric("116.40"));
            Assert.True(Utility.IsNumeric("39"));
            Assert.False(Utility.IsNumeric("1.2.3"));
            Assert.False(Utility.IsNumeric("."));
            Assert.False(Utility.IsNumeric("12a"));
        }

        [Fact]
        public void TimeToStringWrites24HourAndBlanksUnsetDates()
        {
            var t = new DateTime(2024, 3, 5, 13, 7, 9);
            Assert.Equal("2024-03-05 13:07:09", Transform.TimeToString(t, TimeTransCategory.YYYYMMDDHHMMSSZbz));
            Assert.Equal("2024-03-05", Transform.TimeToString(t, TimeTransCategory.YYYYMMDD));
            Assert.Equal("2024/03/05", Transform.TimeToString(t, TimeTransCategory.YYYYMMDD, "/"));
            // The SQL minimum date marks "not set" and is written as nothing.
            Assert.Equal("", Transform.TimeToString(TimeHelper.SqlMinTime, TimeTransCategory.YYYYMMDD));
            Assert.Equal("", Transform.TimeToString(DateTime.MinValue, TimeTransCategory.YYYYMMDD));
        }
    }
}
