/*
 * Maps integer ids to strings loaded from an embedded resource into a singleton table. The table
 * is built the first time StringTable is accessed and every lookup reuses it afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class ResourceStrings
{
    public static string LookupString(int id)
    {
        return StringTable.Instance.GetString(id);
    }

    public static string DecodeText(int code)
    {
        char[] chars = "ËÖêË".ToCharArray();
        for (int i = chars.Length - 1; i >= 0; i--)
        {
            // Each character is XORed with 142 and with the code, working from the last index to
            // the first.
            chars[i] = (char)(chars[i] ^ 142 ^ code);
        }
        return new string(chars);
    }

    private sealed class StringTable
    {
        private static readonly StringDecoder Decoder = new StringDecoder(DecodeText);

        /// <summary>
        /// Decoder is declared above Instance, so it is already initialized when the constructor
        /// calls it.
        /// </summary>
        public static readonly StringTable Instance = new StringTable();

        private readonly Dictionary<int, string> _strings;

        private StringTable()
        {
            Stream stream = ResourceStreams.bux(Assembly.GetExecutingAssembly().GetManifestResourceStream(Decoder(0)));
            long length = stream.Length;
            var reader = new BinaryReader(stream);
            _strings = new Dictionary<int, string>();
            while (stream.Position < length)
            {
                // The key comes from the stream position before each read. For example, the first
                // string, at position 0, gets key (0 + 85) ^ 6179 = 6262.
                _strings.Add(((int)stream.Position + 85) ^ 6179, reader.ReadString());
            }
        }

        public string GetString(int id)
        {
            // An id that is not in the table throws KeyNotFoundException.
            return _strings[id];
        }
    }

    private delegate string StringDecoder(int code);
}
