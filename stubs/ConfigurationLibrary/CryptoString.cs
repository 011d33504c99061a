// Stand-in for ConfigurationLibrary.CryptoString (the save-data string encryption library): a small working
// replacement. Encrypt gives Base64 of a random IV, the AES-256-CBC ciphertext and an HMAC-SHA256 tag (first 16 bytes),
// with fixed keys of this stand-in; Decrypt checks the tag and throws CryptographicException on any value that does
// not decrypt (not Base64, too short, tampered, or made with another key).
using System;
using System.Security.Cryptography;
using System.Text;

namespace ConfigurationLibrary {
    public static class CryptoString {
        private const int TagSize = 16;
        private static readonly byte[] EncKey = SHA256.HashData(Encoding.UTF8.GetBytes("stand-in save data key / enc"));
        private static readonly byte[] MacKey = SHA256.HashData(Encoding.UTF8.GetBytes("stand-in save data key / mac"));

        public static string Encrypt(string plain) {
            using (Aes aes = Aes.Create()) {
                aes.Key = EncKey;
                aes.GenerateIV();
                byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plain ?? string.Empty), aes.IV);
                byte[] data = new byte[aes.IV.Length + cipher.Length + TagSize];
                Buffer.BlockCopy(aes.IV, 0, data, 0, aes.IV.Length);
                Buffer.BlockCopy(cipher, 0, data, aes.IV.Length, cipher.Length);
                byte[] tag = HMACSHA256.HashData(MacKey, new ReadOnlySpan<byte>(data, 0, data.Length - TagSize));
                Buffer.BlockCopy(tag, 0, data, data.Length - TagSize, TagSize);
                return Convert.ToBase64String(data);
            }
        }

        public static string Decrypt(string encrypted) {
            byte[] data;
            try {
                data = Convert.FromBase64String(encrypted ?? string.Empty);
            } catch (FormatException) {
                throw new CryptographicException("not an encrypted value");
            }
            if (data.Length < 16 + 16 + TagSize) {
                throw new CryptographicException("not an encrypted value");
            }
            int body = data.Length - TagSize;
            byte[] tag = HMACSHA256.HashData(MacKey, new ReadOnlySpan<byte>(data, 0, body));
            if (!CryptographicOperations.FixedTimeEquals(new ReadOnlySpan<byte>(tag, 0, TagSize), new ReadOnlySpan<byte>(data, body, TagSize))) {
                throw new CryptographicException("encrypted value was altered");
            }
            using (Aes aes = Aes.Create()) {
                aes.Key = EncKey;
                byte[] iv = new byte[16];
                Buffer.BlockCopy(data, 0, iv, 0, 16);
                byte[] plain = aes.DecryptCbc(new ReadOnlySpan<byte>(data, 16, body - 16), iv);
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
