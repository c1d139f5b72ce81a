using System;
using System.Runtime.Serialization;
using ProtoBuf;

namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// Represents an id for a relationship or an artifact.
    /// </summary>
    [DataContract(Name = "identifier", Namespace = "http://www.meltebex.com")]
    [ProtoContract()]
    [Serializable]
    public sealed class Identifier : IEquatable<Identifier>, IComparable<Identifier>
    {
        #region private members
        /// <summary>
        /// This is the only serialized state: "id" for data contracts and field 1 for protocol
        /// buffers.
        /// </summary>
        [DataMember(Name = "id")]
        [ProtoMember(1)]
        private readonly string _id;

        /// <summary>
        /// Neither serializer writes this, because string hashes differ between processes in .NET.
        /// A deserialized instance works it out again.
        /// </summary>
        [IgnoreDataMember, ProtoIgnore]
        [NonSerialized]
        private int _hashCode;

        #endregion
        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        [IgnoreDataMember, ProtoIgnore]
        public string Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Implicits the specified string.
        /// </summary>
        /// <param name="s">The string.</param>
        /// <returns>The Identifier</returns>
        public static implicit operator Identifier(string s) { return Create(s); }

        private Identifier() { }
        private Identifier(string id)
        {
            _id = id;
        }

        /// <summary>
        /// Compares to.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// An unweighted comparison of the id's.
        /// </returns>
        public int CompareTo(Identifier other)
        {
            // Ordinal, case-sensitive order. A null other sorts before this instance, so the
            // result is positive.
            return string.CompareOrdinal(Id, other?.Id);
        }
        
        /// <summary>
        /// Gets the empty Id instance.
        /// </summary>
        /// <value>
        /// The empty.
        /// </value>
        public static Identifier Empty
        {
            get
            {
                // A new instance is built on each call, so compare with == or Equals rather than
                // by reference.
                return Create(String.Empty);
            }
        }

        /// <summary>
        /// Creates the Identifier using the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>
        /// The Identifier
        /// </returns>
        public static Identifier Create(string key)
        {
            // Null and empty keys give equal identifiers, and both equal Empty.
            if (key == null)
            {
                key = "";
            }
            return new Identifier(key);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {

            // Zero marks the hash as not yet computed, so it is worked out from _id once, on the
            // first call.
            if (_hashCode == 0)
            {
                _hashCode = (_id ?? string.Empty).GetHashCode();
                if (_hashCode == 0)
                {
                    // A real hash of zero is stored as 1, so the zero marker does not force a
                    // recompute on every call.
                    _hashCode = 1;
                }
            }
            
            return _hashCode;
        }

        /// <summary>
        /// Equalses the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// If the ids are equal.
        /// </returns>
        public override bool Equals(object obj)
        {
            var id = obj as Identifier;
            if (id == null) return false;
            // This is the same ordinal, case-sensitive test as CompareTo, so equal ids compare as
            // 0.
            return Id == id.Id;
        }
        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="id">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="id">id</paramref> parameter; otherwise, false.
        /// </returns>
        public bool Equals(Identifier id)
        {
            if (id == null) return false;
            return Id == id.Id;
        }

        /// <summary>
        /// Compares the ids of both instances.
        /// </summary>
        /// <param name="a">Id a.</param>
        /// <param name="b">Id b.</param>
        /// <returns>
        /// If the ids are equal.
        /// </returns>
        public static bool operator ==(Identifier a, Identifier b)
        {
            // This also covers both sides being null, which counts as equal.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // Casting to object keeps these null checks from calling this operator again.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }
            return a.Id == b.Id;
        }

        /// <summary>
        /// Compares the ids of both instances for inequality.
        /// </summary>
        /// <param name="a">Id a.</param>
        /// <param name="b">Id b.</param>
        /// <returns>
        /// If the ids are not equal.
        /// </returns>
        public static bool operator !=(Identifier a, Identifier b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Returns a <see cref="string"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return Id;
        }
    }
}
