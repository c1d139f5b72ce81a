/*
 * Turns string keys into fixed identifier strings by hashing them with MD5. GetGuid and
 * GetCaseInsensitiveGuid write each key into a shared buffer, prefixed by its decimal length,
 * lowercasing the key first in the case-insensitive form. The 16-byte hash becomes a Guid in "N"
 * format. If anything throws, FallbackGuid hashes a StringBuilder encoding instead and returns "D"
 * format. GetTaggedValueGuid appends a short hash-derived suffix to a caller's prefix. Both
 * hashing paths that use the shared fields call EnsureInitialized before touching them.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// Helper class to generate a Guid from a set of string arguments/keys
    /// </summary>
    public static class GuidGenerator
    {
        /// <summary>
        /// ThreadStatic fields start null on every thread, so each thread builds its own hasher and
        /// buffer in EnsureInitialized rather than sharing one instance across threads.
        /// </summary>
        [ThreadStatic]
        private static System.Security.Cryptography.MD5 hashAlgorithm;

        [ThreadStatic]
        private static byte[] buffer;
        /// <summary>
        /// Generate a Guid from a number of keys
        /// </summary>
        /// <param name="keys">an array of string parameters</param>
        /// <returns>A Guid generated based on the input keys</returns>
        public static string GetCaseInsensitiveGuid(params string[] keys)
        {
            return GetGuid(true, keys);
        }

        public static string GetGuid(params string[] keys)
        {
            var guid = GetGuid(false, keys);
            return guid;
        }

        private static void EnsureInitialized()
        {
            if (hashAlgorithm == null || buffer == null)
            {
                hashAlgorithm = System.Security.Cryptography.MD5.Create();
                // If the encoded keys outgrow these 1024 bytes, the writes throw, and GetGuid's
                // catch hands the keys to FallbackGuid.
                buffer = new byte[1024];
            }
        }

        private static string GetGuid(bool caseInsensitive, params string[] keys)
        {
            // original implementation based on:
            // http://stackoverflow.com/questions/25180935/how-fast-is-md5-provider-create-md52-update-v-computehashv-in-c-sharp/25182117#25182117
            EnsureInitialized();
            try
            {
                int bufferSize = 0;
                foreach (string key in keys)
                {
                    if (key == null)
                    {
                        // A null key is written as "00", while an empty key is written as "0", so
                        // the two give different bytes.
                        buffer[bufferSize++] = (byte)'0';
                        buffer[bufferSize++] = (byte)'0';
                        continue;
                    }

                    var length = key.Length;
                    if (length == 0)
                    {
                        buffer[bufferSize++] = (byte)'0';
                    }
                    else
                    {
                        // Digits come out least significant first and are then reversed. For
                        // length 123 the loop writes '3','2','1', which becomes "123".
                        var digitsStart = bufferSize;
                        while (length != 0)
                        {
                            buffer[bufferSize++] = (byte)('0' + (length % 10));
                            length /= 10;
                        }

                        int digitCount = bufferSize - digitsStart;
                        if (digitCount > 1)
                            System.Array.Reverse(buffer, digitsStart, bufferSize - digitsStart);
                    }

                    // The length prefix keeps key boundaries apart. ("ab","c") encodes as "2ab1c"
                    // and ("a","bc") as "1a2bc".
                    var keyText = caseInsensitive ? key.ToLowerInvariant() : key;
                    bufferSize += Encoding.UTF8.GetBytes(keyText, 0, keyText.Length, buffer, (bufferSize));
                }

                var hash = hashAlgorithm.ComputeHash(buffer, 0, bufferSize);
                // MD5 yields exactly the 16 bytes the Guid constructor needs. "N" prints them as
                // 32 hex digits without hyphens.
                var guid = new Guid(hash);
                return guid.ToString("N");
            }
            catch
            {
                // The fallback result uses "D" format with hyphens, and it writes null as "null;".
                return FallbackGuid(caseInsensitive, keys);
            }
        }

        private static string FallbackGuid(bool caseInsensitive, params string[] keys)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string key in keys)
            {
                if (key == null)
                {
                    sb.Append("null;");
                    continue;
                }

                sb.Append(key.Length);
                if (caseInsensitive)
                    sb.Append(key.ToLowerInvariant());
                else
                    sb.Append(key);
            }

            // A new MD5 instance is created here, so this path does not use the per-thread fields.
            var hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()));
            var guid = new Guid(hash);
            return guid.ToString("D");
        }

        /// <summary>
        /// Generate a Guid from the functionality identifier of a specific owner.
        /// </summary>
        /// <param name="guidPrefix">A prefix for the constant part of the generated guid</param>
        /// <param name="intendedOwnerIdentifier">The identifier for the owner of the intended functionality (will <b>not</b> appear in the identifier - use e.g. <code>Type.GetType().ToRuntimeTypeHandle().Value</code>)</param>
        /// <returns>A Guid generated based on the input keys</returns>
        public static string GetTaggedValueGuid(string guidPrefix, string intendedOwnerIdentifier)
        {
            if (!string.IsNullOrEmpty(guidPrefix))
            {
                EnsureInitialized();
                var uniqueInfix = hashAlgorithm.ComputeHash(Encoding.UTF8.GetBytes(intendedOwnerIdentifier));
                // XORs adjacent byte pairs, folding the 16-byte hash into the 8 bytes the Guid
                // constructor accepts.
                var foldedHash = new byte[] { (byte)(uniqueInfix[0] ^ uniqueInfix[1]), (byte)(uniqueInfix[2] ^ uniqueInfix[3]), (byte)(uniqueInfix[4] ^ uniqueInfix[5]), (byte)(uniqueInfix[6] ^ uniqueInfix[7]) ,(byte)(uniqueInfix[8] ^ uniqueInfix[9]), (byte)(uniqueInfix[10] ^ uniqueInfix[11]), (byte)(uniqueInfix[12] ^ uniqueInfix[13]), (byte)(uniqueInfix[14] ^ uniqueInfix[15]) };
                Guid infixGuid = new Guid(0, 0, 0, foldedHash);
                // The zero fields fill hex characters 0–15, so Substring(19) keeps the last 13 hex
                // digits, all taken from the folded bytes.
                var infix = infixGuid.ToString("N").Substring(19);
                return guidPrefix + infix;
            }

            // A null or empty prefix returns null without hashing the owner identifier.
            return null;
        }

    }
}
