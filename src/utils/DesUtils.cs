/*
 * Encrypts and decrypts strings with DES in ECB mode, using the UTF-8 bytes of the given key, and
 * carries the ciphertext as Base64 text. ToDESDecrypt reverses ToDESEncrypt when given the same
 * key.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

////// 系统通用单元
////// 1、对称加密
namespace RalvoNo.utils
{
    /// <summary>
    /// 说明：这是一个用于Des加密的类
    /// </summary>
    public class DesUtils
    {
        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="encryptString"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static string ToDESEncrypt(string encryptString, string sKey)
        {
            try
            {
                // DES needs an 8-byte key, so sKey must encode to exactly 8 UTF-8 bytes or
                // creating the encryptor throws. The IV is set to the key, but ECB does not use
                // it.
                byte[] rgbKey = Encoding.UTF8.GetBytes(sKey);
                byte[] rgbIV = rgbKey;
                byte[] rgbs = Encoding.UTF8.GetBytes(encryptString);
                DESCryptoServiceProvider sp = new DESCryptoServiceProvider();
                sp.Mode = System.Security.Cryptography.CipherMode.ECB;

                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, sp.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(rgbs, 0, rgbs.Length);
                cStream.FlushFinalBlock();
                // With the default PKCS7 padding the output is whole 8-byte blocks; for example, a
                // 3-byte input becomes one block, which is 12 Base64 characters.
                return Convert.ToBase64String(mStream.ToArray());

            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// DES解密
        /// </summary>
        /// <param name="decryptString"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static string ToDESDecrypt(string decryptString, string sKey)
        {
            byte[] rgbKey = Encoding.UTF8.GetBytes(sKey);
            byte[] rgbIV = rgbKey;
            // Invalid Base64 throws FormatException here, and a wrong key usually surfaces as a
            // padding CryptographicException at FlushFinalBlock.
            byte[] bytes = Convert.FromBase64String(decryptString);
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            provider.Mode = CipherMode.ECB;
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, provider.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
            cStream.Write(bytes, 0, bytes.Length);
            cStream.FlushFinalBlock();
            return Encoding.UTF8.GetString(mStream.ToArray());
        }

        #region ***************** DES 加密 / 解密 密钥设置 *****************
        public static string DES_KEY = "CHANGEME";  //密钥，给定初始化值，调用加密方法时可以不传入密钥.强制改成8位.
        #endregion
    }
}
