using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace AlraNex.Packager.Configuration
{
    /// <summary>
    /// Password-based calls derive key and IV with Rfc2898DeriveBytes from a fixed salt, so the
    /// same password and text always produce the same ciphertext.
    /// </summary>
    public class Encryption
    {
        /// <summary>
        /// Key and IV lengths come from this instance's defaults, and Encrypt and Decrypt trim
        /// longer inputs to them; both sides must use the same padding and mode.
        /// </summary>
        private static SymmetricAlgorithm CreateSymmetricAlgorithm()
        {
            var alg = Rijndael.Create();
            alg.Padding = PaddingMode.PKCS7;
            alg.Mode = CipherMode.CBC;
            return alg;
        }


        /// <summary>
        /// This is the chunk size fed to the CryptoStream and the BufferedStream buffer size, not
        /// the cipher block size.
        /// </summary>
        private const int DefaultBlockSize = 8192;

        /// <summary>
        /// Encrypts the data with the given key and initialization vector.
        /// </summary>
        public static byte[] Encrypt(byte[] clearData, byte[] key, byte[] iv, SymmetricAlgorithm? alg = null)
        {
            ArgumentNullException.ThrowIfNull(clearData);

            ArgumentNullException.ThrowIfNull(key);

            ArgumentNullException.ThrowIfNull(iv);

            var ms = new MemoryStream();
            var bs = new BufferedStream(ms, DefaultBlockSize);
            try
            {
                // A caller-supplied TripleDES instance gets no padding, so its input length must
                // be a multiple of the 8-byte block or the final block throws.
                if (alg == null)
                {
                    alg = CreateSymmetricAlgorithm();
                }
                else if (alg is TripleDES)
                {
                    alg.Padding = PaddingMode.None;
                }

                // The algorithm is disposed here even when the caller supplied it, so callers must
                // not reuse that instance.
                using (alg)
                {
                    // Limit the key and iv to the lengths allowed by the implementation.
                    alg.Key = key.Take(alg.Key.Length).ToArray();
                    // Shorter key or IV arrays are not padded, and assigning a length the
                    // algorithm rejects throws CryptographicException.
                    alg.IV = iv.Take(alg.IV.Length).ToArray();

                    CryptoStream? cs = null;
                    try
                    {
                        cs = new CryptoStream(bs, alg.CreateEncryptor(), CryptoStreamMode.Write);

                        // Break the data into reasonable sized chunks and feed this chucks into the
                        // CryptoStream.
                        var oset = 0;
                        // The do-while writes at least once, so empty input still yields one
                        // padded block. Example: 20000 bytes go in as 8192, 8192 and 3616.
                        do
                        {
                            int block;
                            if (clearData.Length - oset - DefaultBlockSize > 0)
                            {
                                block = DefaultBlockSize;
                            }
                            else
                            {
                                block = clearData.Length - oset;
                            }

                            cs.Write(clearData, oset, block);
                            oset += block;
                        }
                        while (oset < clearData.Length);

                        // Without FlushFinalBlock the padded last block never reaches the stream.
                        cs.FlushFinalBlock();
                    }
                    finally
                    {
                        if (cs != null)
                        {
                            // Closing cs also disposes bs, which flushes its buffer into ms; this
                            // must happen before ms.ToArray.
                            cs.Close();
                        }
                    }

                    // MemoryStream.ToArray still works after cs has closed the stream.
                    return ms.ToArray();
                }
            }
            finally
            {
                // bs is usually already disposed through cs; disposing it again has no effect.
                bs.Dispose();
            }
        }

        /// <summary>
        /// Encrypt a string with a given password.
        /// </summary>
        /// <param name="clearText">The string to be encrypted</param>
        /// <param name="password">The password used for encryption</param>
        /// <returns>The Ciphertext as byte array</returns>
        public static byte[] EncryptToByteArray(string clearText, string password)
        {
            ArgumentNullException.ThrowIfNull(clearText);

            ArgumentNullException.ThrowIfNull(password);

            // Encrypt the clearText so the result is save to use as input for document comments
            var clearData = System.Text.Encoding.Unicode.GetBytes(clearText);

            // A salt (random value) is used to force the derived key to be unpredictable. Not using this salt, the key could be
            // computed in advance.
            using (var rfc2898 = new Rfc2898DeriveBytes(password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }))

            {
                // Successive GetBytes calls continue one derived stream, so the IV is the 16 bytes
                // after the 32 key bytes. Decrypt(string, string) must derive in the same order.
                return Encrypt(clearData, rfc2898.GetBytes(32), rfc2898.GetBytes(16), null);
            }
        }

        /// <summary>
        /// Encrypt a string with a given password.
        /// </summary>
        /// <param name="clearText">The string to be encrypted</param>
        /// <param name="password">The password used for encryption</param>
        /// <returns>The Ciphertext in Base64 String</returns>
        public static string Encrypt(string clearText, string password)
        {
            // Example: "abc" is 6 UTF-16 bytes, padded to one 16-byte block, which gives 24 Base64
            // characters.
            return System.Convert.ToBase64String(EncryptToByteArray(clearText, password));

        }

        /// <summary>
        /// Decrypt
        /// </summary>
        public static byte[] Decrypt(byte[] cipherData, byte[] key, byte[] iv, SymmetricAlgorithm? alg = null)
        {
            ArgumentNullException.ThrowIfNull(cipherData);

            ArgumentNullException.ThrowIfNull(key);

            ArgumentNullException.ThrowIfNull(iv);

            var ms = new MemoryStream();
            if (alg == null)
            {
                alg = CreateSymmetricAlgorithm();
            }
            else if (alg is TripleDES)
            {
                alg.Padding = PaddingMode.None;
            }

            try
            {
                using (alg)
                {
                    // Limit the key and iv to the lengths allowed by the implementation.
                    alg.Key = key.Take(alg.Key.Length).ToArray();
                    alg.IV = iv.Take(alg.IV.Length).ToArray();

                    CryptoStream? cs = null;
                    try
                    {
                        cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);

                        // Break the data into reasonable sized chunks and feed this chucks into the
                        // CryptoStream.
                        var oset = 0;
                        // The first chunk is min(length, 8192) and the loop stops once a computed
                        // chunk is 0, so an empty array still makes one zero-length write.
                        var block = cipherData.Length < DefaultBlockSize ? cipherData.Length : DefaultBlockSize;
                        do
                        {
                            cs.Write(cipherData, oset, block);
                            oset += block;
                            block = cipherData.Length - oset < DefaultBlockSize ? cipherData.Length - oset : DefaultBlockSize;
                        }
                        while (block != 0);

                        // FlushFinalBlock checks and strips the padding; a wrong password or
                        // altered data usually throws CryptographicException here.
                        cs.FlushFinalBlock();
                        // cs writes straight into ms, so the final block is already in ms before
                        // cs is disposed.
                        return ms.ToArray();
                    }
                    finally
                    {
                        if (cs != null)
                        {
                            cs.Dispose();
                        }
                    }
                }
            }
            finally
            {
                ms.Dispose();
            }
        }

        /// <summary>
        /// Decrypt the actual cipherText with the given password.
        /// </summary>
        /// <param name="cipherText">The encrypted in Base64 String</param>
        /// <param name="password">The Password used for encryption</param>
        /// <returns>The decrypted string</returns>
        public static string Decrypt(string cipherText, string password)
        {
            // Invalid Base64 throws FormatException before any decryption takes place.
            ArgumentNullException.ThrowIfNull(cipherText);

            ArgumentNullException.ThrowIfNull(password);

            // First convert the text input into byte array
            var cipherData = System.Convert.FromBase64String(cipherText);
            // A salt (random value) is used to force the derived key to be unpredictable. Not using this salt, the key could be
            // computed in advance.
            using (var rfc2898 = new Rfc2898DeriveBytes(password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }))
            {
                // Then decrypt the byte array (data) to get the clear text
                var clearData = Decrypt(cipherData, rfc2898.GetBytes(32), rfc2898.GetBytes(16), null);
                // This must use the same UTF-16 encoding as EncryptToByteArray, or the text comes
                // back garbled.
                return System.Text.Encoding.Unicode.GetString(clearData);
            }
        }
    }
}
