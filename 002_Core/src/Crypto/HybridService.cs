using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Privara.Crypto
{
    /// <summary>
    /// Encrypts and decrypts text with AES. The key is the SHA-256 of the three key parts the
    /// caller passes; a random IV is written in front of the cipher text, and the result is Base64.
    /// </summary>
    public class HybridService
    {
        private static readonly HybridService _instance = new HybridService();

        private HybridService()
        {
        }

        public static HybridService GetInstance()
        {
            return _instance;
        }

        public string EncryptText(string text, string token1, string token2, string token3)
        {
            using (Aes aes = CreateAes(token1, token2, token3))
            {
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(text);
                        cs.Write(bytes, 0, bytes.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// Throws a CryptographicException when the text was not encrypted with the same key parts.
        /// </summary>
        public string DecryptText(string encryptedText, string token1, string token2, string token3)
        {
            byte[] data = Convert.FromBase64String(encryptedText);
            using (Aes aes = CreateAes(token1, token2, token3))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (MemoryStream ms = new MemoryStream(data, iv.Length, data.Length - iv.Length))
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (StreamReader reader = new StreamReader(cs, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        private static Aes CreateAes(string token1, string token2, string token3)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha256 = SHA256.Create())
            {
                aes.Key = sha256.ComputeHash(Encoding.UTF8.GetBytes(string.Join("\n", token1, token2, token3)));
            }
            return aes;
        }
    }
}
