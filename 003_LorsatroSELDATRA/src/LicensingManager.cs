using System;
using System.Security.Cryptography;
using System.Text;

namespace Lorsatro.SELDATRA
{
    /// <summary>
    ///     License manager implementation.
    /// </summary>
    public class LicensingManager
    {
        string _editorName;
        string _licenseKey;
        string _softwareName;

        /// <summary>
        ///     Gets the editor name.
        /// </summary>
        /// <value>The editor name.</value>
        public string EditorName { get { return _editorName; } }

        /// <summary>
        ///     Gets the license key.
        /// </summary>
        /// <value>The license key.</value>
        public string LicenseKey { get { return _licenseKey; } }

        /// <summary>
        ///     Gets the software name.
        /// </summary>
        /// <value>The software name.</value>
        public string SoftwareName { get { return _softwareName; } }

        /// <summary>
        ///     Gets a value indicating whether this license is valid.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        internal bool IsValid { get { return CheckLicenseValidity(); } }
        
        /// <summary>
        ///     Sets the specified editor name.
        /// </summary>
        /// <param name="editorName">Name of the editor.</param>
        /// <param name="softwareName">Name of the software.</param>
        /// <param name="licenseKey">The license key.</param>
        public void Setup(string editorName, string softwareName, string licenseKey)
        {
            // Values are stored without checks; validity is recomputed on each read of IsValid.
            _editorName = editorName;
            _softwareName = softwareName;
            _licenseKey = licenseKey;
        }

        /// <summary>
        ///     Computes the encrypted key.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="encoding">The encoding.</param>
        /// <returns>System.String.</returns>
        private static string ComputeHash(string text, Encoding encoding)
        {
            // SHA-1 gives 20 bytes, which is 40 uppercase hex characters once BitConverter's
            // dashes are removed. Only the first 20 characters are kept.
            using (var provider = new SHA1CryptoServiceProvider())
            {
                var raw = encoding.GetBytes(text);
                var hash = BitConverter.ToString(provider.ComputeHash(raw)).Replace("-", "");
                return hash.Substring(0, 20);
            }
        }

        /// <summary>
        ///     Computes the key.
        /// </summary>
        /// <param name="editorName">Name of the editor.</param>
        /// <param name="softwareName">Name of the software.</param>
        /// <returns>System.String.</returns>
        internal static string ComputeKey(string editorName, string softwareName)
        {
            // The two names are joined around a fixed separator and hashed as UTF-16. Changing the
            // format or the encoding invalidates every issued key.
            var message = String.Format("{0}LorsaTro01{1}", editorName, softwareName);
            return ComputeHash(message, Encoding.Unicode);
        }

        /// <summary>
        ///     Checks the license validity.
        /// </summary>
        /// <returns><c>true</c> if license is valid, <c>false</c> otherwise.</returns>
        private bool CheckLicenseValidity()
        {
            // A null or empty part makes the licence invalid without hashing.
            if (String.IsNullOrEmpty(EditorName) || String.IsNullOrEmpty(SoftwareName) || String.IsNullOrEmpty(LicenseKey))
            {
                return false;
            }
            // The comparison is ordinal and case-sensitive, so a key typed in lowercase hex fails.
            return (LicenseKey == ComputeKey(EditorName, SoftwareName));
        }
    }
}
