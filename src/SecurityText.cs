/*
 * Encrypts and decrypts strings with DES: EncryptDES turns UTF-8 text into Base64 ciphertext and
 * DecryptDES reverses it. Both take the key from the first eight characters of the password and
 * use the shared Keys array as IV, so a string only round-trips when both calls get passwords that
 * start with the same eight characters. Either method hands its input back unchanged when it is
 * null or empty or when any step throws.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace WinCloudMusic
{
    /// <summary>
    /// SecurityText - 文本安全处理类
    /// </summary>
    public class SecurityText
    {
        #region  --------------------成员变量、构造、方法定义  SecurityText--------------------
        /// <summary>
        /// Used as the IV by both EncryptDES and DecryptDES; changing it makes strings encrypted
        /// earlier no longer decrypt.
        /// </summary>
        private static byte[] Keys = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// 构造 SecurityText 的实例
        /// </summary>
        public SecurityText()
        {
        }

        /// <summary>
        /// 字符串加密
        /// </summary>
        /// <param name="encryptString">要加密的字符串</param>
        /// <param name="encryptKey">密码</param>
        /// <returns></returns>
        public static string EncryptDES(string encryptString, string encryptKey)
        {
            if(string.IsNullOrEmpty(encryptString)) return encryptString;
            try
            {
                // DES needs an 8-byte key. A password shorter than eight characters makes
                // Substring throw, and a non-ASCII prefix encodes to more than eight bytes, which
                // CreateEncryptor rejects; in both cases the catch returns the plaintext.
                byte[] rgbKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
                byte[] rgbIV = Keys;
                byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock pads and writes the last block; without it that block would be
                // missing from mStream. For example, 5 input bytes become one 8-byte block, which
                // encodes to 12 Base64 characters.
                cStream.FlushFinalBlock();
                return Convert.ToBase64String(mStream.ToArray());
            }
            catch
            {
                return encryptString;
            }
        }

        /// <summary>
        /// 字符串解密
        /// </summary>
        /// <param name="decryptString">要解密的字符串</param>
        /// <param name="decryptKey">密码</param>
        /// <returns></returns>
        public static string DecryptDES(string decryptString, string decryptKey)
        {
            if(string.IsNullOrEmpty(decryptString)) return decryptString;
            try
            {
                byte[] rgbKey = Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
                byte[] rgbIV = Keys;
                // Text that is not valid Base64 makes this throw, so unencrypted input falls to
                // the catch and comes back as is.
                byte[] inputByteArray = Convert.FromBase64String(decryptString);
                DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                // A wrong key or altered ciphertext usually fails padding removal here, and the
                // catch then returns the input unchanged.
                cStream.FlushFinalBlock();
                return Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch
            {
                return decryptString;
            }
        }
        #endregion
    }
}
