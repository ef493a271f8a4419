using System;
using System.Security.Cryptography;
using System.Text;

namespace Slots.Common.DeviceInfo
{
    /// <summary>
    /// Encrypts the values that DefaultSecureStorage keeps in the key-value storage: AES with a key of the app's own,
    /// a fresh IV for every value, kept in front of the cipher text; the whole as Base64.
    /// </summary>
    public static class CryptoService
    {
        private const string KeySeed = "Slots.Common.DeviceInfo.SecureStorage";

        private static readonly byte[] Key = SHA256.HashData(Encoding.UTF8.GetBytes(KeySeed));

        public static string Encrypt(string value)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                var plain = Encoding.UTF8.GetBytes(value);
                var cipher = aes.EncryptCbc(plain, aes.IV);
                var result = new byte[aes.IV.Length + cipher.Length];
                Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
                Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
                return Convert.ToBase64String(result);
            }
        }

        public static string Decrypt(string value)
        {
            var data = Convert.FromBase64String(value);
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                var iv = new byte[aes.BlockSize / 8];
                Buffer.BlockCopy(data, 0, iv, 0, iv.Length);
                var plain = aes.DecryptCbc(new ReadOnlySpan<byte>(data, iv.Length, data.Length - iv.Length), iv);
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
