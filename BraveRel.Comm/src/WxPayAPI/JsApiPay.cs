/*
 * Turns encrypted mini-program data back into text in one static call. All three Base64 inputs are
 * decoded, the ciphertext is decrypted in a single pass, and the plain bytes are read as UTF-8.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace WxPayAPI
{
    public class JsApiPay
    {
        /// <summary>
        /// 解密小程序加密数据（如手机号）：AES-128-CBC，PKCS7；密文、session_key、iv 均为 Base64
        /// </summary>
        public static string AESDecrypt(string encryptedData, string sessionKey, string iv)
        {
            byte[] data = System.Convert.FromBase64String(encryptedData);
            using (Aes aes = Aes.Create())
            {
                // Aes accepts only 16, 24 or 32 key bytes and a 16-byte IV, so a session key or iv
                // that decodes to another length throws here.
                aes.Key = System.Convert.FromBase64String(sessionKey);
                aes.IV = System.Convert.FromBase64String(iv);
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    // TransformFinalBlock decrypts the whole buffer and strips the padding; a
                    // wrong key or iv normally fails the padding check and throws
                    // CryptographicException.
                    byte[] plain = decryptor.TransformFinalBlock(data, 0, data.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
