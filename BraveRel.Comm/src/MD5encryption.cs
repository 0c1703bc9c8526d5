/*
 * Groups string hashing, reversible DES encryption, a digit-based XOR encoding and Base64 helpers.
 * The three MD5 routines differ only in text encoding and output form (Base64 or lowercase hex).
 * Md5Encrypt and Md5Decrypt form one DES pair with a built-in byte key and IV. DesStrEncrypt and
 * GetDecryptStr form a second pair keyed by an 8-character string, defaulting to sKey.
 * UrlParamEncrypt and UrlParamDecryptStr wrap that second pair in an extra Base64 layer. The
 * encryption and decoding methods report failure through their return value instead of throwing.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace BraveRel.Comm
{
    /// <summary>
    /// MD5加密解密
    /// </summary>
    public class MD5encryption
    {
        /// <summary>
        /// CRM用的md5
        /// </summary>
        /// <param name="strToEncrypt"></param>
        /// <returns></returns>
        public static string MD5(string strToEncrypt)
        {
            UTF8Encoding uTF8Encoder = new UTF8Encoding();
            var buffer = uTF8Encoder.GetBytes(strToEncrypt);
            System.Security.Cryptography.HashAlgorithm hashAlgorithm = System.Security.Cryptography.HashAlgorithm.Create("MD5");
            // UTF-8 bytes are hashed with MD5 and the 16-byte digest is Base64-encoded, so the
            // result is always 24 characters ending in "==".
            return Convert.ToBase64String(hashAlgorithm.ComputeHash(buffer));
        }
        /// <summary>
        /// MD5签名加密
        /// </summary>
        /// <param name="str">string 必填，加密前的值</param>
        /// <param name="code">int 加密位数（16或32）</param>
        /// <returns>string</returns>
        public static string MD5Encrypt(string str, int code)
        {
            string strEncrypt = string.Empty;
            // A code of 16 takes the middle 16 hex characters (positions 8 to 23) of the
            // 32-character hash. Any code other than 16 or 32 returns an empty string.
            if (code == 16) strEncrypt = MD5Hash(str).Substring(8, 16);
            if (code == 32) strEncrypt = MD5Hash(str);
            return strEncrypt;
        }

        /// <summary>
        /// MD5 加密
        /// </summary>
        public static string MD5Hash(string input)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // Encoding.Default is the system ANSI code page on .NET Framework. For non-ASCII input
            // this hash can therefore differ from MD5Str, which hashes UTF-8 bytes; for ASCII text
            // both give the same 32 lowercase hex characters.
            byte[] result = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(input));
            StringBuilder strBuilder = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                strBuilder.Append(result[i].ToString("x2"));
            }
            return strBuilder.ToString();
        }

        public static string MD5Str(string message)
        {
            var buffer = System.Text.UTF8Encoding.UTF8.GetBytes(message);
            var md5 = new MD5CryptoServiceProvider();
            // BitConverter gives uppercase byte pairs separated by dashes. Dropping the dashes and
            // lowering the case gives the same 32-character form as MD5Hash.
            return BitConverter.ToString(md5.ComputeHash(buffer)).Replace("-", "").ToLower();
        }
        /// <summary>
        /// Default key for the single-argument DesStrEncrypt and GetDecryptStr, and so also for the
        /// tokens TokenHelp builds. Changing it makes strings already encrypted with it
        /// undecryptable by those methods.
        /// </summary>
        private static string sKey = "CHANGEME";

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="strSource">源字符</param>
        /// <returns>加密后字符</returns>
        public static string Md5Encrypt(string strSource)
        {
            try
            {
                // Despite its name, this method encrypts with DES, and Md5Decrypt reverses it.
                // Text becomes bytes through Encoding.Default, and Md5Decrypt reads the bytes back
                // with the same encoding, so both sides must change together.
                byte[] bytIn = System.Text.Encoding.Default.GetBytes(strSource);
                // This key and IV must stay identical to the ones in Md5Decrypt, or decryption
                // fails and returns an empty string.
                byte[] bKey = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
                byte[] bIV = new byte[] { 0x08, 0x07, 0x06, 0x05, 0x04, 0x03, 0x02, 0x01 };

                DESCryptoServiceProvider objDc2 = new DESCryptoServiceProvider();
                objDc2.Key = bKey; objDc2.IV = bIV;
                ICryptoTransform objEncrypt = objDc2.CreateEncryptor();
                MemoryStream objWriteMemory = new MemoryStream();
                CryptoStream CrpObj = new CryptoStream(objWriteMemory, objEncrypt, CryptoStreamMode.Write);
                CrpObj.Write(bytIn, 0, bytIn.Length);
                // FlushFinalBlock writes the last, padded block; without it the final bytes of the
                // ciphertext would be missing.
                CrpObj.FlushFinalBlock();

                return Convert.ToBase64String(objWriteMemory.ToArray());
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// MD5解密
        /// </summary>
        /// <param name="Source">加密的原文</param>
        /// <returns>解密后的原文</returns>
        public static string Md5Decrypt(string Source)
        {
            try
            {
                // Input that is not valid Base64, or a padding error from ciphertext made with
                // another key, throws and becomes an empty string.
                byte[] bytIn = Convert.FromBase64String(Source);
                byte[] bKey = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
                byte[] bIV = new byte[] { 0x08, 0x07, 0x06, 0x05, 0x04, 0x03, 0x02, 0x01 };
                DESCryptoServiceProvider objDc2 = new DESCryptoServiceProvider();
                objDc2.Key = bKey; objDc2.IV = bIV;
                MemoryStream objWriteMemory = new MemoryStream(bytIn, 0, bytIn.Length);
                ICryptoTransform objEncrypt = objDc2.CreateDecryptor();
                StreamReader objReadCrp = new StreamReader(new CryptoStream(objWriteMemory, objEncrypt, CryptoStreamMode.Read), System.Text.Encoding.Default);
                return objReadCrp.ReadToEnd();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static string StringConvrtInt(string value)
        {
            try
            {
                string str = value;
                int key = 12345;
                // Each character becomes exactly five decimal digits: its code XORed with 12345
                // stays within 0 to 65535, and D5 pads it to five places. Example: 'A' (65) XOR
                // 12345 = 12408, so "A" encodes to "12408". Null input throws and returns an empty
                // string.
                System.Text.StringBuilder sb = new System.Text.StringBuilder(5 * str.Length);
                if (sb.ToString() != null)
                {
                    foreach (char ch in str) sb.Append((ch ^ key).ToString("D5"));
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static string IntConvertString(string value)
        {
            try
            {
                int keyCode = 12345;
                System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length / 5);
                // Digits are read in fixed groups of five and the XOR is undone: "12408" XOR 12345
                // gives 65, which is 'A'. A length that is not a multiple of five, or a group that
                // is not a number, throws and returns an empty string.
                for (int i = 0; i < value.Length; i += 5)
                {
                    int code = int.Parse(value.Substring(i, 5)) ^ keyCode;
                    sb.Append((char)code);
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// DES加密字符串
        /// </summary>
        /// <param name="pToEncrypt">待加密的字符串</param>
        /// <returns>加密后的结果</returns>
        public static string DesStrEncrypt(string pToEncrypt)
        {
            // Uses the class key sKey.
            return DesStrEncrypt(pToEncrypt, sKey);
        }
    

        public static string DesStrEncrypt(string pToEncrypt, string desKey)
        {
            try
            {
                // The ASCII bytes of desKey serve as both key and IV, so desKey must be exactly 8
                // ASCII characters. Any other length is rejected by the DES provider, and the
                // catch returns an empty string.
                using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                {
                    // Plain text is encoded as UTF-8 here, unlike Md5Encrypt.
                    byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(pToEncrypt);
                    //加密秘钥key(8个字符)
                    des.Key = System.Text.Encoding.ASCII.GetBytes(desKey);
                    //初始化向量(8个字符)
                    des.IV = System.Text.Encoding.ASCII.GetBytes(desKey);
                    MemoryStream ms = new MemoryStream();
                    //定义将数据流链接到加密转换的流
                    using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        //写入CryptoStream中的数据转换为使用DES算法和CreateEncryptor方法创建的加密转换器转换的数据
                        cs.Write(inputByteArray, 0, inputByteArray.Length);
                        cs.FlushFinalBlock();
                        cs.Close();
                    }

                    // ToArray still returns everything written, even after the CryptoStream has
                    // closed the MemoryStream.
                    var str = Convert.ToBase64String(ms.ToArray());

                    ms.Close();
                    return str;
                }
            }
            catch (Exception ex)
            {
                // Empty input still produces one padded block, so an empty result always means
                // encryption failed.
                ExceptionHandler.HandleException(ex);
                return string.Empty;
            }
        }

        public static string GetDecryptStr(string pToDecrypt)
        {
            return GetDecryptStr(pToDecrypt, sKey);
        }

        /// <summary>
        /// DES解密字符串
        /// </summary>
        /// <param name="pToDecrypt">待解密的字符串</param>
        /// <returns>解密后的结果</returns>
        public static string GetDecryptStr(string pToDecrypt, string desKey)
        {
            try
            {
                // Repairs common transport damage before decoding. URL decoding turns a Base64 '+'
                // into a space, so spaces become '+' again, and '%' and ',' are dropped.
                pToDecrypt = pToDecrypt.Trim().Replace("%", "").Replace(",", "").Replace(" ", "+");
                using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                {
                    byte[] inputByteArray = Convert.FromBase64String(pToDecrypt);
                    //加密秘钥key(8个字符)
                    des.Key = System.Text.Encoding.ASCII.GetBytes(desKey);
                    //初始化向量(8个字符)
                    des.IV = System.Text.Encoding.ASCII.GetBytes(desKey);
                    MemoryStream ms = new MemoryStream();
                    //定义将数据流链接到加密转换的流
                    using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        //写入CryptoStream中的数据转换为使用DES算法和CreateDecryptor方法创建的解密转换器转换的数据
                        cs.Write(inputByteArray, 0, inputByteArray.Length);
                        cs.FlushFinalBlock();
                        cs.Close();
                    }
                    string str = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                    ms.Close();
                    return str;
                }
            }
            catch (Exception ex)
            {
                // The cleaned input and the error message are written to LogFiles\log.log before
                // the general handler runs.
                LogHelper.Write(ex.Message + "-----" + pToDecrypt);
                ExceptionHandler.HandleException(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// 传入明文返回base64编码 
        /// </summary>
        /// <param name="encode"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string EncodeBase64(Encoding encode, string source)
        {
            // Null or empty input returns an empty string without encoding.
            string result = string.Empty;
            if (string.IsNullOrEmpty(source))
            {
                return result;
            }
            try
            {
                result = Convert.ToBase64String(encode.GetBytes(source)); //这里可以编码为Base64字符串
            }
            catch
            {
                // On an encoding error the original text is returned unchanged.
                result = source;
            }
            return result;
        }

        /// <summary>
        /// 传入明文(默认编码为utf8)返回base64编码
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string EncodeBase64(string source)
        {
            return EncodeBase64(System.Text.Encoding.UTF8, source);
        }

        public static string ToBase64String(string source)
        {
            // Uses Encoding.Default, which matches FromBase64String, not DecodeBase64(string),
            // which assumes UTF-8.
            return EncodeBase64(System.Text.Encoding.Default, source);
        }

        /// <summary>
        /// 传入参数返回base64解密
        /// </summary>
        /// <param name="encode"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string DecodeBase64(Encoding encode, string result)
        {
            string decode = string.Empty;
            if (string.IsNullOrEmpty(result))
            {
                return decode;
            }
            try
            {
                byte[] bytes = Convert.FromBase64String(result);

                decode = encode.GetString(bytes); //解码
            }
            catch
            {
                // Text that is not valid Base64, such as "abc" (its length is not a multiple of
                // four), is returned unchanged, so plain text passes through untouched.
                decode = result;
            }
            return decode;
        }

        /// <summary>
        /// 传入经Base64处理的字符串(默认Utf8)
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string DecodeBase64(string result)
        {
            return DecodeBase64(System.Text.Encoding.UTF8, result);
        }

        public static string FromBase64String(string result)
        {
            return DecodeBase64(System.Text.Encoding.Default, result);
        }



        /// <summary>
        /// 对字符串加密(对url参数进行加密，先是DES加密再转成BASE64字符串)
        /// </summary>
        /// <param name="pToEncrypt">待加密字符串</param>
        /// <param name="sKey">密匙（8位）</param>
        /// <returns>加密后字符串</returns>
        public static string UrlParamEncrypt(string pToEncrypt, string sKey)
        {
            // The DES output is already Base64, and the second layer encodes those ASCII
            // characters through Encoding.Default. The sKey parameter hides the class field, so
            // the caller's key is used. An empty DES result stays empty.
            return ToBase64String(DesStrEncrypt(pToEncrypt, sKey));
        }

        /// <summary>
        /// 对字符串解密(对url参数进行解密，先把字符串BASE64转换再DES解密)
        /// </summary>
        /// <param name="pToDecrypt">待解密字符串</param>
        /// <param name="sKey">密匙（8位）</param>
        /// <returns>解密后字符串</returns>
        public static string UrlParamDecryptStr(string pToDecrypt, string sKey)
        {
            // Layers are removed in reverse order: the outer Base64 first, then DES with the same
            // key.
            return GetDecryptStr(FromBase64String(pToDecrypt), sKey);
        }
    }
}
