using System;
using System.Text;

namespace Utils
{
    using System.Security.Cryptography;

    /// <summary>
    /// DES加密解密
    /// </summary>
    public class DES
    {
        /// <summary>
        /// 字符串转换为DES加密
        /// </summary>
        /// <param name="text">原文</param>
        /// <param name="key">key：固定为8个字符</param>
        /// <returns>密文</returns>
        public static string encrypt(string text, string key)
        {
            if (text == null || text.Trim() == "" || key == null || key.Trim().Length != 8)
            {
                return "";
            }
            string result = "";
            byte[] original = null;
            byte[] encryptBytes = null;

            try
            {
                original = System.Text.Encoding.Default.GetBytes(text);
                desEncrypt(ref original, key, ref encryptBytes);
                result = Convert.ToBase64String(encryptBytes);
            }
            finally
            {
                original = null;
                encryptBytes = null;
            }
            return result;
        } // End public static string encrypt(string text, string key)

        /// <summary>
        /// 字符转换为DES解密
        /// </summary>
        /// <param name="cipher">密文：经Base64编码过</param>
        /// <param name="key">key：固定为8个字符</param>
        /// <returns>原文</returns>
        public static string decrypt(string cipher, string key)
        {
            if (cipher == null || cipher.Trim() == "" || key == null || key.Trim().Length != 8)
            {
                return "";
            }
            string result = "";
            byte[] encryptBytes = null;
            byte[] decryptBytes = null;

            try
            {
                encryptBytes = Convert.FromBase64String(cipher);
                desDecrypt(ref encryptBytes, key, ref decryptBytes);
                result = System.Text.Encoding.Default.GetString(decryptBytes, 0, decryptBytes.Length).TrimEnd('\0');
                return result;
            }
            finally
            {
                encryptBytes = null;
                decryptBytes = null;
            }
        } // End public static string decrypt(string cipher, string key)


        /// <summary>  
        /// DES加密算法
        /// </summary>  
        /// <param name="input">原文</param>
        /// <param name="key">key：固定为8个字符</param>
        /// <param name="output">密文</param>
        private static void desEncrypt(ref byte[] input, string key, ref byte[] output)
        {
            using (DESCryptoServiceProvider DESProvider = new DESCryptoServiceProvider())
            {
                DESProvider.Key = System.Text.Encoding.Default.GetBytes(key);
                DESProvider.IV = System.Text.Encoding.Default.GetBytes(key);
                DESProvider.Mode = CipherMode.ECB;
                DESProvider.Padding = PaddingMode.Zeros;
                using (ICryptoTransform encryptor = DESProvider.CreateEncryptor())
                {
                    output = encryptor.TransformFinalBlock(input, 0, input.Length);
                }
            }
        } // End private static void desEncrypt(ref byte[] input, string key, ref byte[] output)


        /// <summary>  
        /// DES对称解密算法
        /// </summary>  
        /// <param name="input">密文</param>
        /// <param name="key">key：固定为8个字符</param>
        /// <param name="output">原文</param>
        private static void desDecrypt(ref byte[] input, string key, ref byte[] output)
        {
            using (DESCryptoServiceProvider DESProvider = new DESCryptoServiceProvider())
            {
                DESProvider.Key = System.Text.Encoding.Default.GetBytes(key);
                DESProvider.IV = System.Text.Encoding.Default.GetBytes(key);
                DESProvider.Mode = CipherMode.ECB;
                DESProvider.Padding = PaddingMode.Zeros;
                using (ICryptoTransform encryptor = DESProvider.CreateDecryptor())
                {
                    output = encryptor.TransformFinalBlock(input, 0, input.Length);
                }
            }
        } // End private static void desDecrypt(ref byte[] input, string key, ref byte[] output)


    }
}
