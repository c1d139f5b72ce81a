/*
 * Looks up strings by numeric id in a table loaded once from an embedded resource. The resource
 * name comes from XorDecode, and the stream is passed through rfo.ugm before being read. Entries
 * are length-prefixed strings read by BinaryReader and keyed from their offsets, so callers' ids
 * must follow that derivation. SelectCode maps six fixed codes to small integers and any other
 * code to -1.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class StringTable
{
    public static string GetString(int id)
    {
        return ResourceStringTable.Instance.Lookup(id);
    }

    public static string XorDecode(int key)
    {
        char[] arr = ";\u001D\u00114/".ToCharArray();
        int index = arr.Length;
        while (--index >= 0)
        {
            arr[index] = (char)(arr[index] ^ 122 ^ key);
        }
        return new string(arr);
    }

    internal static int SelectCode(int code)
    {
        int num;
        switch (code)
        {
            case 34:
                num = 0;
                break;
            case 38:
                num = 1;
                break;
            case 42:
                num = 3;
                break;
            case 32:
                num = 2;
                break;
            case 40:
                num = 5;
                break;
            case 35:
                num = 14;
                break;
            default:
                num = -1;
                break;
        }
        return num;
    }

    private sealed class ResourceStringTable
    {
        private static readonly StringDecoder decoder;

        public static readonly ResourceStringTable Instance;

        private Dictionary<int, string> strings;

        static ResourceStringTable()
        {
            decoder = XorDecode;
            Instance = new ResourceStringTable();
        }

        private ResourceStringTable()
        {
            Stream stream = rfo.ugm(Assembly.GetExecutingAssembly().GetManifestResourceStream(decoder(0)));
            long length = stream.Length;
            BinaryReader reader = new BinaryReader(stream);
            strings = new Dictionary<int, string>();
            while (stream.Position < length)
            {
                // The key is taken from the position before the read. For example, the entry at
                // offset 0 gets (0 + 89) ^ 12485 = 12444. Distinct offsets always give distinct
                // keys, so Add never meets a duplicate.
                strings.Add(((int)stream.Position + 89) ^ 12485, reader.ReadString());
            }
        }

        public string Lookup(int id)
        {
            // An id that matches no entry offset throws KeyNotFoundException.
            return strings[id];
        }
    }

    private delegate string StringDecoder(int key);
}
