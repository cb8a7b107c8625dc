/*
 * Decrypts Base64 text with Rijndael, using the UTF-8 bytes of the constructor strings as key and
 * IV. A fresh cipher object is created on every call, so an instance holds no mutable state.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 用调用者给出的密钥和向量（UTF-8 文本）解密，每个实例各用自己的密钥
    /// </summary>
    public class RijndaelCryptThreaSafe
    {
        private readonly byte[] key;
        private readonly byte[] iv;

        public RijndaelCryptThreaSafe(string key, string iv)
        {
            // The UTF-8 byte counts must be lengths Rijndael accepts, or CreateDecryptor throws.
            this.key = Encoding.UTF8.GetBytes(key);
            this.iv = Encoding.UTF8.GetBytes(iv);
        }

        public string DecryptTo(string text)
        {
            using (Rijndael rijndael = Rijndael.Create())
            using (ICryptoTransform decryptor = rijndael.CreateDecryptor(key, iv))
            {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
