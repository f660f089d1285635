/*
 * Encrypts and decrypts strings with DES in CBC mode with PKCS7 padding, and carries the
 * ciphertext as Base64 text. The public methods check their input, convert between strings and
 * bytes with the system default encoding, and pass the bytes to the private helpers. Each helper
 * creates a new provider on every call and uses the key's bytes as both the key and the IV.
 * Decryption only reverses encryption when the same key and the same default encoding are used on
 * both sides.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Utils
{
    /// <summary>
    /// DES加密算法
    /// 注:加密结果为Base64字符串
    /// </summary>
    public class DES
    {
        public static string encrypt(string text, string key)
        {
            // Blank text, or a key whose trimmed length is not 8 characters, returns "" rather
            // than throwing.
            if (text == null || text.Trim() == "" || key == null || key.Trim().Length != 8)
            {
                return "";
            }
            string cipher = "";
            byte[] input = null;
            byte[] output = null;
            try
            {
                input=System.Text.Encoding.Default.GetBytes(text);
                // The helper sets output through its ref parameter and either returns true or
                // throws, so the Base64 step runs whenever no exception occurred.
                if (desEncrypt(ref input, key, ref output))
                {
                    cipher = Convert.ToBase64String(output);
                }
                return cipher;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                input = null;
                output = null;
            }
        }

        public static string decrypt(string cipher, string key)
        {
            if (cipher == null || cipher.Trim()=="" || key == null || key.Trim().Length != 8)
            {
                return "";
            }
            string text = "";
            byte[] input = null;
            byte[] output = null;
            try
            {
                // The cipher is decoded from Base64 before the key is used, so malformed input
                // fails at this step.
                input = Convert.FromBase64String(cipher);
                if (desDecrypt(ref input, key, ref output))
                {
                    text = System.Text.Encoding.Default.GetString(output, 0, output.Length);
                }
                return text;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                input = null;
                output = null;
            }
        }

        private static bool desEncrypt(ref byte[] input, String key, ref byte[] output)
        {
            try
            {
                using (DESCryptoServiceProvider desCrypt = new DESCryptoServiceProvider())
                {
                    // The provider needs exactly 8 key bytes. A key whose characters encode to a
                    // different byte count throws here.
                    desCrypt.Key = System.Text.Encoding.Default.GetBytes(key);
                    // The IV is the same bytes as the key, so the same text and key always produce
                    // the same cipher.
                    desCrypt.IV = System.Text.Encoding.Default.GetBytes(key);
                    desCrypt.Mode = System.Security.Cryptography.CipherMode.CBC;
                    desCrypt.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                    using (ICryptoTransform desTransform = desCrypt.CreateEncryptor())
                    {
                        // PKCS7 pads to the 8-byte DES block. For example, a 5-byte input gives 8
                        // bytes of output, and an 8-byte input gives 16.
                        output = desTransform.TransformFinalBlock(input, 0, input.Length);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        private static bool desDecrypt(ref byte[] input, string key, ref byte[] output)
        {
            try
            {
                using (DESCryptoServiceProvider desCrypt = new DESCryptoServiceProvider())
                {
                    // This setup must match desEncrypt exactly: the key bytes serve as both key
                    // and IV, with the same mode and padding.
                    desCrypt.Key = System.Text.Encoding.Default.GetBytes(key);
                    desCrypt.IV = System.Text.Encoding.Default.GetBytes(key);
                    desCrypt.Mode = System.Security.Cryptography.CipherMode.CBC;
                    desCrypt.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                    using (ICryptoTransform desTransform = desCrypt.CreateDecryptor())
                    {
                        // A wrong key or corrupted data usually fails the padding check here, and
                        // the error is rethrown as a generic Exception.
                        output = desTransform.TransformFinalBlock(input, 0, input.Length);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }
}
