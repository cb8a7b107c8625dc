/*
 * Text helpers: reversible encryption of stored values with a fixed built-in key, lowercase MD5
 * hex digests, UTF-8 Base64 and hex conversions, and whole-file reads.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 本程序保存的值（店铺密码等）的加密和解密，使用程序自己的密钥
    /// </summary>
    public static class RijndaelCrypt
    {
        /// <summary>
        /// Key and iv are fixed, so any copy of the program decrypts what another encrypted.
        /// Changing either one makes previously saved values undecryptable.
        /// </summary>
        private static readonly byte[] key = Encoding.UTF8.GetBytes("RenrafenToolBox.LocalValueKey.32");
        private static readonly byte[] iv = Encoding.UTF8.GetBytes("RenrafenToolBoxV");

        public static string EncryptTo(string text)
        {
            // Null and empty both map to an empty string, which DecryptTo also returns for empty
            // input, so blank values round-trip.
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            using (Rijndael rijndael = Rijndael.Create())
            using (ICryptoTransform encryptor = rijndael.CreateEncryptor(key, iv))
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                // With the default CBC mode and PKCS7 padding, "abc" (3 bytes) pads to one 16-byte
                // block, which gives 24 Base64 characters.
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string DecryptTo(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            using (Rijndael rijndael = Rijndael.Create())
            using (ICryptoTransform decryptor = rijndael.CreateDecryptor(key, iv))
            {
                // Text that is not Base64, or was not produced by EncryptTo, throws here or in
                // TransformFinalBlock rather than returning empty.
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }

    /// <summary>
    /// MD5 摘要（十六进制小写），用于比较升级文件
    /// </summary>
    public static class MD5Crypt
    {
        public static string Encrypt(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                // The 16 hash bytes print as "AB-CD-..." pairs; removing the dashes and lowering
                // the case gives a 32-character lowercase hex string.
                return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "").ToLower();
            }
        }

        public static string Encrypt(string text)
        {
            return Encrypt(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }
    }

    public static class Base64
    {
        public static string ToBase64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        public static string FromBase64(string text)
        {
            // Null decodes to an empty string; invalid Base64 throws FormatException.
            return Encoding.UTF8.GetString(Convert.FromBase64String(text ?? string.Empty));
        }
    }

    public static class Base16
    {
        public static string ToBase16(string text)
        {
            // Uppercase hex with two digits per UTF-8 byte: "Hi" becomes "4869".
            return BitConverter.ToString(Encoding.UTF8.GetBytes(text ?? string.Empty)).Replace("-", "");
        }

        public static string FromBase16(string text)
        {
            // Input of odd length, or with any non-hex character, fails this check; an empty
            // string passes and decodes to empty.
            if (!System.Text.RegularExpressions.Regex.IsMatch(text, "^([0-9A-Fa-f]{2})*$"))
            {
                // not Base16 (a hidden literal's placeholder): nothing is decoded
                return string.Empty;
            }
            byte[] data = new byte[text.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                // Each pair is read as one byte, so "4869" gives 0x48 and 0x69, which decode as
                // UTF-8 to "Hi".
                data[i] = Convert.ToByte(text.Substring(i * 2, 2), 16);
            }
            return Encoding.UTF8.GetString(data);
        }
    }

    public static class FileUtil
    {
        public static byte[] GetFileToByteArray(string path)
        {
            // Loads the whole file into memory at once; a missing file throws.
            return File.ReadAllBytes(path);
        }
    }
}
