/*
 * Keeps one certificate in a static field, and RSAEncrypt and Sign both read it, so SetCertData
 * must run before either of them. A single lock covers loading, encrypting and signing, so a
 * certificate swapped in from another thread never races a call that is using it. RsaCsharp builds
 * a throwaway public key from hex strings instead. The DES helpers turn text into Base64, and
 * SelUrl chains JSON serialization, DES and URL encoding to build a query string.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using Newtonsoft.Json;

namespace ABC.Tools
{
    /// <summary>
    /// 加密工具：证书(tdps.pfx)的 RSA 加密与签名、DES 加密、十六进制转换。
    /// </summary>
    public static class Safe
    {
        /// <summary>
        /// Guards every read and write of cert.
        /// </summary>
        private static readonly object locker = new object();
        private static X509Certificate2 cert;

        public static byte[] FromHex(string hex)
        {
            // Reads two hex digits per byte, so an odd length drops the last digit ("ABC" gives
            // the single byte 0xAB); EvenHex pads first for this reason. A non-hex character makes
            // byte.Parse throw.
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber);
            }
            return bytes;
        }

        public static void SetCertData(byte[] data, string password)
        {
            lock (locker)
            {
                // data must be PFX bytes that open with this password, or the constructor throws a
                // CryptographicException. The Exportable flag lets the private key be exported
                // later.
                cert = new X509Certificate2(data, password, X509KeyStorageFlags.Exportable);
            }
        }

        /// <summary>
        /// 用证书公钥加密（PKCS#1 v1.5），返回 Base64。
        /// </summary>
        public static string RSAEncrypt(string text)
        {
            lock (locker)
            {
                RSA rsa = cert.GetRSAPublicKey();
                // PKCS#1 v1.5 padding caps the input at the key size minus 11 bytes: a 2048-bit
                // key takes at most 256 - 11 = 245 UTF-8 bytes of text.
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), RSAEncryptionPadding.Pkcs1));
            }
        }

        /// <summary>
        /// 用证书私钥签名（SHA1withRSA），返回 Base64。
        /// </summary>
        public static string Sign(string msg)
        {
            lock (locker)
            {
                RSA rsa = cert.GetRSAPrivateKey();
                // SignData hashes the UTF-8 bytes with SHA-1 itself, so msg is passed whole and
                // not pre-hashed. The PFX must contain the private key.
                return Convert.ToBase64String(rsa.SignData(Encoding.UTF8.GetBytes(msg), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));
            }
        }

        /// <summary>
        /// 页面给出的公钥（模数、指数均为十六进制）加密数据（PKCS#1 v1.5）。
        /// </summary>
        public static byte[] RsaCsharp(string modulus, string exponent, byte[] data)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                // Only the modulus and exponent are set, which gives a public-only key; that is
                // enough for Encrypt.
                rsa.ImportParameters(new RSAParameters
                {
                    Modulus = FromHex(EvenHex(modulus)),
                    Exponent = FromHex(EvenHex(exponent))
                });
                // false selects PKCS#1 v1.5 padding rather than OAEP.
                return rsa.Encrypt(data, false);
            }
        }

        public static string EncryptDES(string text)
        {
            // The key comes from the appSettings entry "DESKEY". If the entry is missing, key is
            // null and the overload below throws.
            return EncryptDES(text, ConfigurationManager.AppSettings["DESKEY"]);
        }

        /// <summary>
        /// DES-CBC、PKCS7 填充，密钥与向量都取 8 位密钥的 ASCII 字节，返回 Base64。
        /// </summary>
        public static string EncryptDES(string text, string key)
        {
            // A key shorter than 8 characters makes Substring throw, and characters after the 8th
            // are ignored. ASCII encoding turns any non-ASCII character into '?'.
            byte[] k = Encoding.ASCII.GetBytes(key.Substring(0, 8));
            // The same 8 bytes serve as key and IV, so equal text and key always give equal
            // ciphertext.
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform enc = des.CreateEncryptor(k, k))
            {
                byte[] input = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(enc.TransformFinalBlock(input, 0, input.Length));
            }
        }

        /// <summary>
        /// 把参数(DES 加密)和时间附加到地址后：p=...&amp;t=...
        /// </summary>
        public static string SelUrl(string url, JavaScriptObject pars, DateTime time)
        {
            // The Base64 text can hold '+', '/' and '=', so it is URL-encoded before it goes into
            // the query.
            string p = HttpUtility.UrlEncode(EncryptDES(JsonConvert.SerializeObject(pars)));
            // The 24-hour format has a space and colons, which UrlEncode turns into '+' and %3a.
            string t = HttpUtility.UrlEncode(time.ToString("yyyy-MM-dd HH:mm:ss"));
            // "a/b" becomes "a/b?p=...&t=...", while "a?x=1" becomes "a?x=1&p=...&t=...".
            return url + (url.Contains("?") ? "&" : "?") + "p=" + p + "&t=" + t;
        }

        private static string EvenHex(string hex)
        {
            hex = hex.Trim();
            // Whitespace is trimmed before padding: " 10001" (5 digits) becomes "010001", giving
            // the bytes 01 00 01.
            return hex.Length % 2 == 0 ? hex : "0" + hex;
        }
    }
}
