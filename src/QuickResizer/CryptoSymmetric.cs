/*
 * Encrypts and decrypts strings with AES, deriving a 32-byte key from SHA-256 and a 16-byte IV
 * from MD5 of the UTF-8 key string. Both directions need the same key string, and equal inputs
 * give equal Base64 output.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace QuickResizer
{
    /// <summary>
    /// AES with key and IV derived from the key string, so the same key and text always give the
    /// same Base64 result.
    /// </summary>
    public class CryptoSymmetric
    {
        private byte[] key;
        private byte[] iv;

        public CryptoSymmetric(string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            using (SHA256 sha = SHA256.Create())
            {
                this.key = sha.ComputeHash(keyBytes);
            }
            using (MD5 md5 = MD5.Create())
            {
                this.iv = md5.ComputeHash(keyBytes);
            }
        }

        public string EncryptString(string text)
        {
            using (Aes aes = Aes.Create())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                // The default AES mode pads to whole 16-byte blocks: a 2-byte text gives 16 bytes,
                // which Base64 writes as 24 characters.
                return Convert.ToBase64String(aes.CreateEncryptor(key, iv).TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        public string DecryptString(string text)
        {
            using (Aes aes = Aes.Create())
            {
                // Text that is not valid Base64 throws here, before any decryption.
                byte[] bytes = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(aes.CreateDecryptor(key, iv).TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }
    }
}
