/*
 * Encrypts and decrypts message strings with AES, deriving the key by hashing a configured key
 * text. EncryptString puts a fresh random IV in front of the ciphertext and Base64-encodes both.
 * DecryptString splits the IV back out of the same layout, so the two sides need only share the
 * key text. The key is re-read from configuration on every call.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// AES加解密(通讯报文用)。密钥取自appSettings的"AESKey"，未配置时用DefaultKey；
    /// 通讯双方须使用相同的密钥。密文为Base64(16字节随机IV + AES-256-CBC/PKCS7密文)，
    /// AES密钥为密钥文本UTF-8编码的SHA-256摘要。
    /// </summary>
    public static class AESHelper
    {
        /// <summary>
        /// 密钥配置项名称
        /// </summary>
        public const string KeySettingName = "AESKey";

        /// <summary>
        /// 未配置密钥时使用的默认密钥
        /// </summary>
        public const string DefaultKey = "GalvaTix.Communication.AESKey";

        /// <summary>
        /// Hashing gives a 32-byte key whatever the length of the text, which selects AES-256.
        /// Because the key is rebuilt on each call, a changed config value takes effect at once.
        /// </summary>
        private static byte[] GetKey()
        {
            string key = ConfigFactory.GetConfigManager().GetValue(KeySettingName);
            if (string.IsNullOrEmpty(key))
            {
                key = DefaultKey;
            }
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
        }

        /// <summary>
        /// 加密字符串(opType为报文的操作类型，所有操作类型使用同一密钥)
        /// </summary>
        public static string EncryptString(string plainText, string opType)
        {
            if (plainText == null)
            {
                return null;
            }
            using (Aes aes = Aes.Create())
            {
                aes.Key = GetKey();
                // A new IV on every call means the same plaintext encrypts to different output
                // each time.
                aes.GenerateIV();
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] plain = Encoding.UTF8.GetBytes(plainText);
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    // Example: a 5-byte UTF-8 plaintext pads to one 16-byte block, so 16 bytes of
                    // IV plus 16 bytes of cipher make 32 bytes, which is 44 Base64 characters.
                    byte[] result = new byte[aes.IV.Length + cipher.Length];
                    Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
                    Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
                    return Convert.ToBase64String(result);
                }
            }
        }

        /// <summary>
        /// 解密字符串
        /// </summary>
        public static string DecryptString(string cipherText)
        {
            if (cipherText == null)
            {
                return null;
            }
            // Surrounding whitespace is trimmed first; input that is not valid Base64 throws
            // FormatException.
            byte[] data = Convert.FromBase64String(cipherText.Trim());
            using (Aes aes = Aes.Create())
            {
                aes.Key = GetKey();
                // A 128-bit block size gives the 16-byte IV that EncryptString wrote at the front.
                byte[] iv = new byte[aes.BlockSize / 8];
                // Decoded data shorter than 16 bytes makes this copy throw.
                Buffer.BlockCopy(data, 0, iv, 0, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
