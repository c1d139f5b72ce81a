using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MelteBex.WeltaTro.Contracts.Extensions;
using ProtoBuf;

namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// Describes the header of a file, hold all metadata and meta tags
    /// </summary>
    [ProtoContract]
    [DataContract(Name = "meta", Namespace = "http://www.meltebex.com")]
    [Serializable]
    public sealed class MetaInfo : IEquatable<MetaInfo>, IReadOnlyMetaInfo
    {
        /// <summary>Property namespace of converted values, and the group name of ownership references.</summary>
        public const string ValueType = "MySysML";
        public const string IsOwnedBy = "owner";

        /// <summary>
        /// Must stay sorted by ordinal key order with unique keys; lookups and Equals depend on it.
        /// </summary>
        [ProtoMember(1, IsRequired = false)]
        [DataMember(Name="infos")]
        [System.ComponentModel.DefaultValue(null)]
        private readonly KeyValuePair<string, string>[] _infoBag;

        [ProtoIgnore]
        [IgnoreDataMember]
        public IEnumerable<string> Keys => _infoBag.Select(kvp => kvp.Key);

        public MetaInfo()
        {
            // An empty bag makes GetInfoTag return null and Keys yield nothing.
            _infoBag = new KeyValuePair<string, string>[] { };
        }

        /// <summary>
        /// Note: This can only be used in conjunction with <see cref="MetaInfoBuilder" />
        /// since it uses an array of sorted Key-Value-Pairs
        /// </summary>
        public MetaInfo(KeyValuePair<string, string>[] initialValues)
        {
            // The array is stored without copying or sorting, so the caller must not change it
            // afterwards.
            _infoBag = initialValues;
        }

        /// <summary>
        /// Obtains the value of a meta tag
        /// </summary>
        public string GetInfoTag(string tagName)
        {
            // A negative result means the tag is missing, so null is returned.
            var index = BinarySearch(_infoBag, tagName);
            return index >= 0 ? _infoBag[index].Value : null;
        }

        /// <summary>
        /// Creates a mutable <see cref="MetaInfoBuilder"/> instance
        /// </summary>
        public MetaInfoBuilder ToBuilder()
        {
            return new MetaInfoBuilder(_infoBag);
        }

        public bool Equals(MetaInfo other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null || other._infoBag.Length != _infoBag.Length)
            {
                return false;
            }

            // Comparing position by position is only valid because both bags are kept in the same
            // sorted order.
            for (var i = 0; i < _infoBag.Length; i++)
            {
                var thisKvp = _infoBag[i];
                var otherKvp = other._infoBag[i];

                if (thisKvp.Key != otherKvp.Key || thisKvp.Value != otherKvp.Value)
                {
                    return false;
                }
            }

            return true;
        }

        public override string ToString()
        {
            return string.Join(";", _infoBag.Select(kvp => $"{kvp.Key}={kvp.Value}"));
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines key then value with 17/31 mixing; null keys or values add nothing, and
                // unchecked lets the hash wrap on overflow.
                var hash = 17;
                foreach (var kvp in _infoBag)
                {
                    if (kvp.Key != null)
                    {
                        hash = hash * 31 + kvp.Key.GetHashCode();
                    }

                    if (kvp.Value != null)
                    {
                        hash = hash * 31 + kvp.Value.GetHashCode();
                    }
                }

                return hash;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is MetaInfo info && Equals(info);
        }

        public static bool operator ==(MetaInfo left, MetaInfo right)
        {
            // Goes through object.Equals, which handles nulls before calling the override.
            return Equals(left, right);
        }

        public static bool operator !=(MetaInfo left, MetaInfo right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Creates a copy of this instance with added or upgraded meta tag
        /// </summary>
        /// <returns>A copy of this instance with added or upgraded meta tag</returns>
        /// <param name="tagName">The key of the meta tag</param>
        /// <param name="tagValue">The value of the meta tag</param>
        public MetaInfo WithMetaTag(string tagName, string tagValue)
        {
            var index = BinarySearch(_infoBag, tagName);
            KeyValuePair<string, string>[] newBag;
            if (index >= 0)
            {
                // Key exist
                if (_infoBag[index].Value == tagValue)
                {
                    // Returning the same instance keeps equal values from causing an allocation.
                    return this; //Nothing to change
                }

                // Copy entire list and change the one in that location
                newBag = new KeyValuePair<string, string>[_infoBag.Length];
                Array.Copy(_infoBag, newBag, _infoBag.Length);
                newBag[index] = new KeyValuePair<string, string>(tagName.FromStringPool(), tagValue);
                return new MetaInfo(newBag);
            }

            //Key doesn't exist
            newBag = new KeyValuePair<string, string>[_infoBag.Length + 1];
            // Turns the complement back into the insert index; for keys a,c and tag b, search
            // returns ~1 and b is inserted at index 1.
            index = ~index;
            // from 0 to insert point
            Array.Copy(_infoBag, 0, newBag, 0, index);
            // from insert point to end with one index delay
            Array.Copy(_infoBag, index, newBag, index + 1, _infoBag.Length - index);
            // Insert to actual position
            newBag[index] = new KeyValuePair<string, string>(tagName.FromStringPool(), tagValue);
            return new MetaInfo(newBag);
        }

        /// <summary>
        /// Binary search on the sorted keys. Returns the complement of the insert position if the key is not found.
        /// </summary>
        private static int BinarySearch(KeyValuePair<string, string>[] arr, string value)
        {
            var l = 0;
            var r = arr.Length - 1;

            while (l <= r)
            {
                // Shifting avoids the overflow that l + r could reach; "-" binds tighter than
                // ">>", so this is l + (r - l) / 2.
                var m = l + (r - l >> 1);
                var c = string.CompareOrdinal(arr[m].Key, value);
                if (c == 0)
                {
                    return m;
                }

                if (c < 0)
                {
                    l = m + 1;
                }
                else //c > 0
                {
                    r = m - 1;
                }
            }

            // Complement of the insert point; always negative, with ~0 = -1 for insertion at the
            // front.
            return ~l;
        }
    }
}
