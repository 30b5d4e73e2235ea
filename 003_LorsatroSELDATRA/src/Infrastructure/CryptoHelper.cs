/*
 * Encrypts strings with DES using a fixed key and IV, and prefixes the plaintext with a marker so
 * decryption can tell its own output from ordinary text. SafeDecrypt returns its input unchanged
 * when decryption throws or the result lacks the marker. This lets plain and encrypted values be
 * read through the same call.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Lorsatro.SELDATRA.Infrastructure
{
    public static class CryptoHelper
    {
        private const string Marker = @"#crypt#";

        private static readonly DESCryptoServiceProvider Provider;
        // DES key must be 8 ASCII (1 byte) chars long
        // DES IV key must be 8 ASCII (1 byte) chars long

        static CryptoHelper()
        {
            Provider = new DESCryptoServiceProvider
            {
                Key = Encoding.ASCII.GetBytes("KEY-HERE"),
                IV = Encoding.ASCII.GetBytes("IV--HERE")
            };
        }

        public static string Encrypt(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return Transform(Provider.CreateEncryptor(), Marker + value);
        }

        public static string SafeDecrypt(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            try
            {
                var result = Transform(Provider.CreateDecryptor(), value);
                // A value that decrypts without error but lacks the marker did not come from
                // Encrypt, so it is returned as is.
                if (!result.StartsWith(Marker))
                    return value;
                return result.Remove(0, Marker.Length);
            }
            catch (CryptographicException)
            {
                // Pas besoin de décrypter.
                return value;
            }
        }

        private static string Transform(ICryptoTransform transform, string value)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write))
            {
                // Code page 28591 (ISO-8859-1) maps each byte 0–255 to one character, so
                // ciphertext bytes survive the round trip through a string.
                var buffer = Encoding.GetEncoding(28591).GetBytes(value);
                cryptoStream.Write(buffer, 0, buffer.Length);
                cryptoStream.FlushFinalBlock();
                return Encoding.GetEncoding(28591).GetString(memoryStream.ToArray());
            }
        }
    }
}
