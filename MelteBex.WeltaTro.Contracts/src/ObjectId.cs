using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using ProtoBuf;

namespace MelteBex.WeltaTro.Contracts
{
  /// <summary>
  /// This is a value type wrapping a byte array. The default value has a null _id. That is
  /// different from Empty, which holds a single zero byte.
  /// </summary>
  [DataContract]
  [ProtoContract]
  public struct ObjectId : IComparable<ObjectId>, IEquatable<ObjectId>
  {
    #region Constants

    /// <summary>
    /// The length of an object id in bytes.
    /// </summary>
    [ProtoIgnore]
    private const int ObjectIdLength = 32; // the first 32 bytes of the SHA512 hash

    #endregion


    #region Fields

    [DataMember(Name = "i")]
    [ProtoMember(1, IsPacked = false, IsRequired = false)]
    private readonly byte[] _id;

    [ProtoIgnore]
    [ThreadStatic]
    private static HashAlgorithm _hashAlgorithm;

    [ProtoIgnore]
    [ThreadStatic]
    private static byte[] _memoryBuffer;

    #endregion


    #region Properties

    /// <summary>
    /// A singleton to be used for comparisons
    /// </summary>
    [ProtoIgnore]
    public static IComparer<ObjectId> Comparer { get; } = new ObjectIdComparer();

    /// <summary>
    /// A singleton instance of an empty ObjectId
    /// </summary>
    [ProtoIgnore]
    public static ObjectId Empty { get; } = new ObjectId(new byte[1]);


    #endregion


    #region Methods

    /// <summary>
    /// Compares this ObjectId to another ObjectId
    /// </summary>
    /// <param name="other">the other ObjectId to compare to</param>
    /// <returns></returns>
    public int CompareTo(ObjectId other)
    {
      // Ordering rules: a null id sorts before every non-null id. A shorter array sorts before a
      // longer one. Arrays of equal length are compared byte by byte.
      if (_id == null && other._id == null)
      {
        return 0;
      }
      if (_id == null)
      {
        return -1;
      }
      if (other._id == null)
      {
        return 1;
      }
      if (_id.Length != other._id.Length)
      {
        // This gives a length difference, not just -1 or 1. For example, a 1-byte Empty compared
        // with a 32-byte id returns -31.
        return _id.Length - other._id.Length;
      }

      for (int i = 0; i < _id.Length; i++)
      {
        var byteA = _id[i];
        var byteB = other._id[i];
        var compare = byteA.CompareTo(byteB);
        if (compare != 0)
        {
          return compare;
        }
      }

      return 0;
    }
    #endregion


    #region Constructors

    /// <summary>
    /// Initialize a new instance of the ObjectId struct from the specified bytes.
    /// </summary>
    /// <param name="id">The object id value.</param>
    private ObjectId(byte[] id)
    {
      _id = id;
    }


    /// <summary>
    /// Initialize a new instance of the ObjectId struct from the string.
    /// </summary>
    /// <param name="id">The object id string value.</param>
    public ObjectId(string id)
    {
      _id = ToByteArray(id);
    }

    #endregion


    #region Static methods


    /// <summary>
    /// Generates an Object Id from the specified object
    /// </summary>
    /// <param name="o">the object for which an ObjectId is to be generated</param>
    /// <returns>the generated ObjectId</returns>
    public static ObjectId Get(IObject o)
    {
      byte[] sha512hash;
      // The hash algorithm and buffer are ThreadStatic, so each thread creates its own on first
      // use and then reuses them. Both are always set together, so checking one of them covers
      // both.
      if (_hashAlgorithm == null)
      {
        _hashAlgorithm = new SHA512CryptoServiceProvider();
        _memoryBuffer = new byte[65536];
      }

      try
      {
        long finish;
        long start;
        // A MemoryStream over a fixed array cannot grow, so serializing more than 65536 bytes
        // throws. Control then moves to the catch block.
        using (var ms = new MemoryStream(_memoryBuffer))
        {
          Serializer.Serialize(ms, o);
          finish = ms.Position;
          ms.Position = 0;
          // Serializer.Serialize wrote a length prefix at the start of the buffer, so this reads
          // past it. The hash then covers only the message body, and the hash range runs from
          // start to finish.
          ProtoReader.ReadLengthPrefix(ms, true, PrefixStyle.Base128, out _);
          start = ms.Position;

          // Only the bytes written are hashed, not the whole 65536-byte buffer. The buffer is
          // reused across calls, so bytes past finish may be left over from an earlier object.
          sha512hash = _hashAlgorithm.ComputeHash(_memoryBuffer, (int)start, (int)(finish - start));
        }

        
      }
      catch (Exception) // object too large?
      {
        // Workaround: Use stream to serialize
        using var ms = new MemoryStream(); // avoid a limit on memory

        Serializer.Serialize(ms, o);
        ms.Position = 0;
        ProtoReader.ReadLengthPrefix(ms, true, PrefixStyle.Base128, out _);

        // This hashes from the stream position just past the prefix to the end of the stream. For
        // the same object it gives the same bytes as the buffered path.
        sha512hash = _hashAlgorithm.ComputeHash(ms);
      }

      // Only the first 32 of the 64 SHA-512 bytes are kept. Every generated id is therefore
      // exactly ObjectIdLength bytes long.
      var id = new byte[ObjectIdLength];
      for (int i = 0; i < ObjectIdLength; i++)
      {
        id[i] = sha512hash[i];
      }

      return new ObjectId(id);
    }
    #endregion


    #region Object Overrides

    /// <inheritdoc />
    public override bool Equals(object obj)
    {
      if (!(obj is ObjectId)) return false;
      ObjectId objectId = (ObjectId)obj;
      return Equals(objectId);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
      if (_id == null)
      {
        return 0;
      }
      int hash = 0;
      // Only the first four bytes feed the hash, placed little-endian. For example, bytes 01 02 03
      // 04 give 0x04030201. Ids that share those four bytes collide.
      for (int i = 0; i < _id.Length && i < 4; i++)
      {
        hash += _id[i] << (8 * i);
      }
      return hash;
    } 

    /// <summary>
    /// turns this object id into its string representation
    /// </summary>
    /// <returns>a string of 2*<see cref="ObjectIdLength"/> length that represents this</returns>
    public override string ToString()
    {
      if (_id == null)
      {
        return "";
      }
      // This produces two lowercase hex characters per byte, so a 32-byte id gives 64 characters.
      // Empty gives "00".
      return BitConverter.ToString(_id).Replace("-", "").ToLowerInvariant();
    }

    
    /// <summary>
    /// turns this object id into its short string representation
    /// </summary>
    /// <returns>a string of base64 content representing this</returns>
    public string ToShortString()
    {
      if (_id == null)
      {
        return "";
      }
      return Convert.ToBase64String(_id);
    }
    #endregion


    #region Operators

    /// <summary>
    /// Equality operator.
    /// </summary>
    /// <param name="a">The first ObjectId.</param>
    /// <param name="b">The second ObjectId.</param>
    /// <returns>True if the ObjectIds are equal.</returns>
    public static bool operator ==(ObjectId a, ObjectId b)
    {
      // This resolves to the object Equals overload, which boxes both values and then calls the
      // typed Equals.
      return Equals(a, b);
    }

    /// <summary>
    /// Inequality operator.
    /// </summary>
    /// <param name="a">The first ObjectId.</param>
    /// <param name="b">The second ObjectId.</param>
    /// <returns>True if the ObjectIds are not equal.</returns>
    public static bool operator !=(ObjectId a, ObjectId b)
    {
      return !(a == b);
    }


    /// <inheritdoc />
    public bool Equals(ObjectId otherOid)
    {
      if (_id == null && otherOid._id == null)
      {
        return true;
      }
      if (_id == null || otherOid._id == null)
      {
        return false;
      }
      if (_id.Length != otherOid._id.Length)
      {
        return false;
      }
      for (int i = 0; i < _id.Length; i++)
      {
        if (_id[i] != otherOid._id[i])
        {
          return false;
        }
      }
      return true;
    }

    #endregion


    #region Conversion

    /// <summary>
    /// creates an ObjectId from its hex string representation
    /// </summary>
    /// <param name="hex">the hex string to read</param>
    /// <returns>the ObjectId represented by the string</returns>
    public static ObjectId FromString(string hex)
    {
      if (String.IsNullOrEmpty(hex))
      {
        // Null or empty text maps to Empty, not to the default struct, so ToString of the result
        // is "00", not "".
        return Empty;
      }
      // Integer division drops a trailing odd character. For example, "abc" becomes a single byte,
      // 0xab.
      var bytes = new byte[hex.Length / 2];
      for (int i = 0; i < bytes.Length; i++)
      {
        bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
      }
      return new ObjectId(bytes);
    }


    /// <summary>
    /// creates an ObjectId from its base64 short string representation
    /// </summary>
    /// <param name="hex">the base64 string to read</param>
    /// <returns>the ObjectId represented by the string</returns>
    public static ObjectId FromShortString(string hex)
    {
      if (String.IsNullOrEmpty(hex))
      {
        return Empty;
      }
      var chars = hex.ToCharArray();
      return new ObjectId(Convert.FromBase64CharArray(chars, 0, chars.Length));
    }


    /// <summary>
    /// retrieve byte representation of a string.
    /// This function should be threadsafe, since it is called multiple times in the creating
    ///   of meta data for classes.
    /// </summary>
    /// <param name="oid">the oid to get the bytes from</param>
    /// <returns>byte array content of identifier.</returns>
    private static byte[] ToByteArray(string oid)
    {
      // Each even index starts one byte. With an odd-length string, the last Substring call runs
      // past the end and throws, unlike FromString.
      return Enumerable.Range(0, oid.Length)
        .Where(x => x % 2 == 0)
        .Select(x => Convert.ToByte(oid.Substring(x, 2), 16))
        .ToArray();
    }

    #endregion


    /// <summary>
    /// A comparer to be used for comparisons
    /// </summary>
    private class ObjectIdComparer : IComparer<ObjectId>
    {
      /// <inheritdoc />
      public int Compare(ObjectId x, ObjectId y)
      {
        return x.CompareTo(y);
      }
    }
  }
}
