// Stand-in for Alipay's SDK signature helper (Aop.Util.AlipaySignature; not served by NuGet).
// Plain stand-in with the one member BraveRel.WebService calls (AlPay/APPnotify_url.ashx.cs): it checks
// the "sign" of a notification against the seller's Alipay public key with RSA (RSA2: SHA256, else SHA1)
// over the other parameters, sorted by name, as "name=value" joined by '&'. Nothing is fetched from
// Alipay: a notification that is not signed with the key kept in AlipayConfig is not accepted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Aop.Util
{
    public class AlipaySignature
    {
        public static bool RSACheckV1(IDictionary<string, string> parameters, string publicKeyPem, string charset, string signType, bool keyFromFile)
        {
            string sign;
            if (parameters == null || !parameters.TryGetValue("sign", out sign) || string.IsNullOrEmpty(sign))
            {
                return false;
            }
            string content = string.Join("&", parameters.Where(p => p.Key != "sign" && p.Key != "sign_type" && !string.IsNullOrEmpty(p.Value))
                .OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value));
            string key = keyFromFile ? File.ReadAllText(publicKeyPem) : publicKeyPem;
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(ReadPublicKey(key));
                Encoding encoding = Encoding.GetEncoding(string.IsNullOrEmpty(charset) ? "utf-8" : charset);
                string hash = "RSA2".Equals(signType, StringComparison.OrdinalIgnoreCase) ? "SHA256" : "SHA1";
                return rsa.VerifyData(encoding.GetBytes(content), hash, Convert.FromBase64String(sign));
            }
        }

        // A public key as base64 DER (PEM lines allowed): X.509 SubjectPublicKeyInfo or PKCS#1 RSAPublicKey.
        private static RSAParameters ReadPublicKey(string key)
        {
            string base64 = string.Concat((key ?? "").Split('\n').Select(l => l.Trim()).Where(l => !l.StartsWith("-----")));
            byte[] der = Convert.FromBase64String(base64);
            int i = 0;
            Expect(der, ref i, 0x30);
            if (der[i] == 0x30)
            {
                int algLength = Expect(der, ref i, 0x30);
                i += algLength;
                Expect(der, ref i, 0x03);
                i++;
                Expect(der, ref i, 0x30);
            }
            return new RSAParameters { Modulus = ReadInteger(der, ref i), Exponent = ReadInteger(der, ref i) };
        }

        private static int Expect(byte[] der, ref int i, byte tag)
        {
            if (der[i++] != tag)
            {
                throw new CryptographicException("Alipay public key is not an RSA public key.");
            }
            int length = der[i++];
            if (length >= 0x80)
            {
                int count = length & 0x7f;
                length = 0;
                while (count-- > 0)
                {
                    length = (length << 8) | der[i++];
                }
            }
            return length;
        }

        private static byte[] ReadInteger(byte[] der, ref int i)
        {
            int length = Expect(der, ref i, 0x02);
            int start = i;
            i += length;
            while (length > 1 && der[start] == 0)
            {
                start++;
                length--;
            }
            byte[] value = new byte[length];
            Array.Copy(der, start, value, 0, length);
            return value;
        }
    }
}
