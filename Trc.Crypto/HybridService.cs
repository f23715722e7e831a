/*
 * Joins the three tokens, hashes them with SHA-256 into an AES key, and hashes that key again to
 * get the IV. It then encrypts UTF-8 text in CBC mode with PKCS7 padding and returns Base64;
 * DecryptText runs the same steps backwards. Each call builds a fresh Aes object and disposes it,
 * and the single instance from GetInstance keeps no state, so calls may come in any order.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Trc.Crypto
{
    /// <summary>
    /// Encrypts and decrypts texts with a key made from the caller's key tokens. The same text and
    /// tokens always give the same cipher text, so stored passwords can be compared encrypted.
    /// </summary>
    public class HybridService
    {
        private static readonly HybridService instance = new HybridService();

        private HybridService()
        {
        }

        public static HybridService GetInstance()
        {
            return instance;
        }

        public string EncryptText(string text, string token1, string token2, string token3)
        {
            using (Aes aes = CreateAes(token1, token2, token3))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                // A null text is encrypted as an empty string, so null and "" give the same cipher
                // text.
                byte[] plain = Encoding.UTF8.GetBytes(text ?? string.Empty);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public string DecryptText(string text, string token1, string token2, string token3)
        {
            using (Aes aes = CreateAes(token1, token2, token3))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] cipher = Convert.FromBase64String(text ?? string.Empty);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private static Aes CreateAes(string token1, string token2, string token3)
        {
            byte[] keyData = Encoding.UTF8.GetBytes(token1 + token2 + token3);
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(keyData);
                aes.Key = hash;
                byte[] iv = new byte[16];
                // The IV is the first 16 of the 32 bytes of SHA-256 over the key, so it also
                // depends only on the tokens, in the order they were joined.
                Array.Copy(sha.ComputeHash(hash), iv, 16);
                aes.IV = iv;
            }
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }
    }
}
