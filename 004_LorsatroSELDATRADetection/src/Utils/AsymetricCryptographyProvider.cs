namespace Lorsatro.SELDATRA.Detection.Utils
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Hybrid scheme: each message gets a fresh symmetric key, which is wrapped with the RSA key
    /// loaded from XML. The buffer layout is [RSA-wrapped key][IV][ciphertext].
    /// </summary>
    internal class AsymetricCryptographyProvider
    {
        private readonly RSA _key;

        /// <summary>
        /// The XML holds the RSA key parameters. Encrypting needs only the public part, while
        /// Decrypt(byte[]) needs the private part.
        /// </summary>
        public AsymetricCryptographyProvider(string xmlFile)
        {
            using (var reader = new StreamReader(xmlFile))
            {
                string content = reader.ReadToEnd();

                _key = RSA.Create();
                _key.FromXmlString(content);
            }
        }

        public string Decrypt(string value)
        {
            return UTF8ByteArrayToString(Decrypt(StringToUTF8ByteArray(value)));
        }

        public string DecryptAsString(byte[] value)
        {
            return UTF8ByteArrayToString(Decrypt(value));
        }

        public byte[] Encrypt(string value)
        {
            return Encrypt(StringToUTF8ByteArray(value));
        }

        /// <summary>
        /// Parses the layout written by Encrypt(byte[]). The wrapped key is KeySize/8 bytes (256
        /// bytes for a 2048-bit key), followed by the IV and then the ciphertext.
        /// </summary>
        protected byte[] Decrypt(byte[] value)
        {
            // Create one symmetric key for this session
            var symmetric = SymmetricAlgorithm.Create();

            // Create array for the encrypted symmetric key  
            var keyEncrypted = new byte[_key.KeySize >> 3];

            // Copy encrypted symmetric key from message into array
            Buffer.BlockCopy(value, 0, keyEncrypted, 0, keyEncrypted.Length);

            // Decrypt key with private key for this exchange
            var deformatter = new RSAPKCS1KeyExchangeDeformatter(_key);
            var keyDecrypted = deformatter.DecryptKeyExchange(keyEncrypted);
            // The IV length comes from a fresh default algorithm instance, so it must match the
            // default algorithm used when encrypting, or the ciphertext offset shifts.
            var ivDecrypted = new byte[symmetric.IV.Length];

            // Copy initialization vector array from message into array  
            Buffer.BlockCopy(value, keyEncrypted.Length, ivDecrypted, 0, ivDecrypted.Length);

            // Create a new decryptor using the decrypted symmetric key and
            // IV  
            var transform = symmetric.CreateDecryptor(keyDecrypted, ivDecrypted);

            // Create the final Byte array to hold decrypted message
            // and then decrypt
            var messageDecrypted =
                transform.TransformFinalBlock(
                    value,
                    keyEncrypted.Length + ivDecrypted.Length,
                    value.Length - (keyEncrypted.Length + ivDecrypted.Length));

            return messageDecrypted;
        }

        protected byte[] Encrypt(byte[] value)
        {
            // Create one symmetric key for this session 
            var symmetric = SymmetricAlgorithm.Create();

            // Get a random IV for this session   
            var encryptor = symmetric.CreateEncryptor();

            // Encrypt the message 
            var messageEncrypted = encryptor.TransformFinalBlock(value, 0, value.Length);

            // Export and encrypt the key for the receiver with 
            // receiver's public key 
            var formatter = new RSAPKCS1KeyExchangeFormatter(_key);
            // The wrapped key length equals the RSA modulus size, which is how Decrypt(byte[])
            // finds where the IV starts.
            var keyEncrypted = formatter.CreateKeyExchange(symmetric.Key);

            // Create array for both the encrypted key and IV and the  
            // encrypted message and copy data into the array 
            var encryptedBuffer = new byte[keyEncrypted.Length + symmetric.IV.Length + messageEncrypted.Length];
            // The order of these three copies defines the layout that Decrypt(byte[]) reads back.
            Buffer.BlockCopy(keyEncrypted, 0, encryptedBuffer, 0, keyEncrypted.Length);
            Buffer.BlockCopy(symmetric.IV, 0, encryptedBuffer, keyEncrypted.Length, symmetric.IV.Length);
            Buffer.BlockCopy(messageEncrypted, 0, encryptedBuffer, keyEncrypted.Length + symmetric.IV.Length, messageEncrypted.Length);

            return encryptedBuffer;
        }

        private byte[] StringToUTF8ByteArray(string pXmlString)
        {
            var encoding = new UTF8Encoding();
            var byteArray = encoding.GetBytes(pXmlString);
            return byteArray;
        }

        private string UTF8ByteArrayToString(byte[] characters)
        {
            var encoding = new UTF8Encoding();
            string constructedString = encoding.GetString(characters);
            return constructedString;
        }
    }
}
