/*
 * Resolves numeric ids to strings from a dictionary that is filled once, from an embedded
 * resource, by a lazily created singleton. An id that is not in the table makes Lookup throw,
 * because it uses the dictionary indexer.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class StringTable
{
    public static string GetString(int id)
    {
        return ResourceTable.Instance.Lookup(id);
    }

    public static string DecodeFallback(int key)
    {
        char[] chars = "ÇÂÙÃÐ".ToCharArray();
        int index = chars.Length;
        while (--index >= 0)
        {
            // Each character is XORed with 136 and with the key, working from the last character
            // to the first.
            chars[index] = (char)(chars[index] ^ 136 ^ key);
        }
        return new string(chars);
    }

    private sealed class ResourceTable
    {
        /// <summary>
        /// Static initializers run in textual order, so Decoder is assigned before the constructor
        /// of Instance uses it.
        /// </summary>
        private static readonly StringDecoder Decoder = new StringDecoder(DecodeFallback);

        public static readonly ResourceTable Instance = new ResourceTable();

        private readonly Dictionary<int, string> strings;

        private ResourceTable()
        {
            Stream stream = ResourceStream.Unwrap(Assembly.GetExecutingAssembly().GetManifestResourceStream(Decoder(0)));
            long length = stream.Length;
            BinaryReader reader = new BinaryReader(stream);
            strings = new Dictionary<int, string>();
            while (stream.Position < length)
            {
                // The position is read before ReadString moves the stream on, so each key is the
                // start offset of its string plus 50, XORed with 14818.
                strings.Add(((int)stream.Position + 50) ^ 14818, reader.ReadString());
            }
        }

        public string Lookup(int id)
        {
            return strings[id];
        }
    }

    private delegate string StringDecoder(int key);
}
