namespace Lorsatro.SELDATRA.Detection.Utils
{
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// MD5 of a password, as lower-case hexadecimal text, before it is encrypted for the service.
    /// </summary>
    internal static class HashProvider
    {
        public static string Md5Encrypt(string value)
        {
            using (MD5 md5 = MD5.Create())
            {
                var text = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(value)))
                    text.Append(b.ToString("x2"));
                return text.ToString();
            }
        }
    }
}
