/*
 * Wraps a string key in a serializable identifier whose text is fixed at construction, compares
 * ordinally and converts implicitly to and from string. Create and the conversion from string turn
 * null into the empty string, while converting a null Identifier to string gives null.
 */
using System.Runtime.Serialization;
using ProtoBuf;
using System;

namespace MelteBex.DataModels.WeltaTro.MetaData
{
    [Serializable]
    [DataContract(Name = "identifier", Namespace = "http://www.meltebex.com")]
    [ProtoContract]
    public sealed class Identifier : IEquatable<Identifier>, IComparable<Identifier>
    {
        /// <summary>
        /// Only this field is serialized; the cached hash is excluded, so it starts at zero and is
        /// computed again after deserialization.
        /// </summary>
        [DataMember(Name = "id")]
        [ProtoMember(1)]
        readonly string _id;
        [IgnoreDataMember]
        [ProtoIgnore]
        [NonSerialized]
        int _hashCode;

        [IgnoreDataMember]
        [ProtoIgnore]
        public string Id => _id;

        public static readonly Identifier Empty = new Identifier(string.Empty);

        private Identifier()
        {

        }

        Identifier(string id)
        {
            _id = id;
        }

        public static Identifier Create(string key)
        {
            return new Identifier(key ?? string.Empty);
        }

        public static implicit operator string(Identifier identifier)
        {
            return identifier?._id;
        }

        public static implicit operator Identifier(string str)
        {
            return Create(str);
        }

        public override string ToString()
        {
            return _id;
        }

        public override int GetHashCode()
        {
            // Zero marks the hash as not yet computed, so a real hash of zero is stored as 1 to
            // avoid recomputing it on every call.
            if (_hashCode == 0)
            {
                _hashCode = (_id ?? string.Empty).GetHashCode();
                if (_hashCode == 0) _hashCode = 1;
            }

            return _hashCode;
        }

        public override bool Equals(object obj)
        {
            // A string matches an identifier with the same text, and other objects compare through
            // their ToString, so Create("42").Equals(42) is true.
            switch (obj)
            {
                case Identifier others:
                    return Equals(others);
                case String str:
                    return string.Equals(_id, str, StringComparison.Ordinal);
                default:
                    return obj != null && string.Equals(_id, obj.ToString(), StringComparison.Ordinal);
            }
        }

        public bool Equals(Identifier other)
        {
            if (other is null) return false;
            if (ReferenceEquals(other, this)) return true;
            return string.Equals(_id, other._id, StringComparison.Ordinal);
        }

        // allow comparison with null
        public static bool operator ==(Identifier a, object b) => object.Equals(a, b);

        public static bool operator !=(Identifier a, object b) => !(a == b);

        public int CompareTo(Identifier other)
        {
            // A null other passes a null string, which CompareOrdinal orders before any string, so
            // a non-null identifier sorts after null.
            return string.CompareOrdinal(_id, other?._id);
        }
    }

    public static class IdentifierExtensions
    {
        /// <summary>
        /// A null identifier and one with null or empty text both count as empty.
        /// </summary>
        public static bool IsEmpty(this Identifier identifier)
        {
            return string.IsNullOrEmpty(identifier?.Id);
        }
    }
}
