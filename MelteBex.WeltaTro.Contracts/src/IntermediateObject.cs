/*
 * An immutable element of the metamodel that holds an identifier, meta info, a property bag and a
 * tag list. Each mutator builds a new instance from the old arrays, and most return the same
 * instance when nothing would change. Properties stay ordered by name then namespace, and tags by
 * name then id, so lookups can use binary search and edits can insert at the position the search
 * reports. The contract attributes and proto member numbers fix the serialized shape of the
 * object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// Represents a generic element of the WeltaTro metamodel, that could have detailed element-type information
    /// kept in the meta (of the meta) model. Is the bases for introducing custom meta model schemes.
    /// </summary>
    [Serializable]
    [DataContract(Name = "obj", Namespace = "http://www.meltebex.com")]
    [ProtoBuf.ProtoContract(UseProtoMembersOnly = true)]
    public sealed class IntermediateObject : IIntermediateObject, IIntermediateElement, IReadOnlyIntermediateObject, IEquatable<IntermediateObject>
    {
        /// <summary>
        /// Falls back to the meta info's model type while the stored value is None; a non-None
        /// stored value wins.
        /// </summary>
        [ProtoBuf.ProtoIgnore]
        [IgnoreDataMember]
        public ModelType ModelType
        {
            get
            {
                if (_modelType == ModelType.None)
                    return MetaInfo.GetModelType();
                return _modelType;
            }
        }
        [DataMember(Name = "id")]
        [ProtoBuf.ProtoMember(2, IsPacked = false, IsRequired = false)]
        public Identifier Identifier { get; private set; }
        /// <summary>
        /// Must stay sorted by name, then namespace, because every property lookup and insertion
        /// uses binary search on this array.
        /// </summary>
        [DefaultValue(null)]
        [DataMember(Name = "props")]
        [ProtoBuf.ProtoMember(1, IsPacked = false, IsRequired = false)]
        private readonly IntermediateProperty[] _propertyBag;
        /// <summary>
        /// The proto member numbers 1 to 4 are part of the wire format, so renumbering them would
        /// misread data written with the old numbers.
        /// </summary>
        [DataMember(Name = "meta")]
        [ProtoBuf.ProtoMember(3, IsPacked = false, IsRequired = false)]
        private readonly MetaInfo _metaInfo;
        /// <summary>
        /// Kept in the order the name-then-id tag searches expect; duplicate names are allowed as
        /// long as their ids differ.
        /// </summary>
        [DefaultValue(null)]
        [DataMember(Name = "tags")]
        [ProtoBuf.ProtoMember(4, IsPacked = false, IsRequired = false)]
        private readonly IIntermediateTag[] _tags;
        private ModelType _modelType;


        /// <summary>
        /// Starts with empty arrays rather than null, so searches, copies and ToString work on a
        /// fresh object.
        /// </summary>
        public IntermediateObject()
        {
            _propertyBag = [];
            _metaInfo = new MetaInfo();
            _tags = [];
        }


        /// <summary>
        /// Chains to the parameterless constructor first, so the empty bag and tag arrays are set
        /// before the meta info is replaced.
        /// </summary>
        public IntermediateObject(MetaInfo metaInfo)
            : this()
        {
            _metaInfo = metaInfo;
        }

        public IntermediateObject(MetaInfo metaInfo, Identifier identifier)
            : this(metaInfo)
        {
            Identifier = identifier;
        }

        public IntermediateObject(MetaInfo metaInfo, Identifier identifier, IntermediateProperty[] propertyBag, List<IIntermediateTag> tags)
            : this(metaInfo, identifier)
        {
            _propertyBag = propertyBag;
            // Copies the list into an array and sorts it, so the caller's list is neither kept nor
            // reordered.
            IIntermediateTag[] sortedTags = tags.ToArray();
            Array.Sort(sortedTags, IntermediateStereotypeComparer.Default);
            _tags = sortedTags;
        }

        /// <summary>
        /// Stores both arrays as given, without sorting; callers must pass them already in the
        /// order the binary searches rely on.
        /// </summary>
        public IntermediateObject(MetaInfo metaInfo, Identifier identifier, IntermediateProperty[] propertyBag, IIntermediateTag[] tags)
            : this(metaInfo, identifier)
        {
            _propertyBag = propertyBag;
            _tags = tags;
        }

        public IntermediateObjectBuilder ToBuilder()
        {
            return new IntermediateObjectBuilder(MetaInfo.ToBuilder(), Identifier, _propertyBag, _tags);
        }

        #region methods

        #region IIntermediateBase implementation

        /// <summary>
        /// Gets the meta info of the object.
        /// </summary>
        [TypeConverter(typeof(MetaInfoConverter))]
        public MetaInfo MetaInfo { get { return _metaInfo; } }
        [ProtoBuf.ProtoIgnore]
        [IgnoreDataMember]
        IReadOnlyMetaInfo IReadOnlyIntermediateObject.MetaInfo => MetaInfo;

        /// <summary>
        /// Returns the current instance when the identifier is unchanged, so callers can compare
        /// references to detect a change.
        /// </summary>
        public IIntermediateObject WithIdentifier(Identifier identifier)
        {
            if (Identifier == identifier)
                return this;
            return new IntermediateObject(MetaInfo, identifier, _propertyBag, _tags);
        }

        /// <summary>
        /// Always allocates a new object, even when the tag already has this value; the bag and tag
        /// arrays are shared with the old instance.
        /// </summary>
        public IIntermediateObject WithMetaTag(string name, string value)
        {
            return new IntermediateObject(MetaInfo.WithMetaTag(name, value), Identifier, _propertyBag, _tags);
        }

        #endregion IIntermediateBase implementation

        #region PropertyBag methods

        /// <summary>
        /// Gets the property bag of the object - that is a collection of instances of the IntermediateProperty class.
        /// </summary>
        [TypeConverter(typeof(IntermediateObjectConverter))]
        public IEnumerable<IntermediateProperty> PropertyBag => _propertyBag;

        /// <summary>
        /// A new bag that equals the current one element by element gives back this instance
        /// instead of a copy.
        /// </summary>
        private IIntermediateObject WithPropertyBag(IntermediateProperty[] value)
        {
            if (value.SequenceEqual(_propertyBag))
                return this;
            return new IntermediateObject(MetaInfo, Identifier, value, _tags);
        }

        /// <summary>
        /// Removing a property that is not present returns this instance unchanged.
        /// </summary>
        public IIntermediateObject RemoveProperty(string name, string @namespace)
        {
            // Only name and namespace are filled, so the probe works purely as a search key; the
            // comparer must order the bag the same way as the private ordinal search that
            // GetProperty uses.
            IntermediateProperty item = new IntermediateProperty(name, @namespace, null, null);
            int index = Array.BinarySearch(_propertyBag, item, IntermediatePropertyComparer.Instance);
            if (index >= 0)
            {
                // Builds the shorter array around the hit. For example, with length 3 and index 1,
                // the first copy moves element 0, and the second moves element 2 into slot 1.
                IntermediateProperty[] newBag = new IntermediateProperty[_propertyBag.Length - 1];
                if (index > 0)
                {
                    Array.Copy(_propertyBag, newBag, index);
                }
                if (index < (_propertyBag.Length - 1))
                {
                    Array.Copy(_propertyBag, index + 1, newBag, index, _propertyBag.Length - index - 1);
                }
                return WithPropertyBag(newBag);
            }
            return this;
        }

        public IIntermediateObject AddOrUpdateProperty(string name, string @namespace, string value)
        {
            return AddOrUpdateProperty(name, @namespace, value, null);
        }

        public IIntermediateObject AddOrUpdateProperty(string name, string @namespace, string value, string reference)
        {
            IntermediateProperty property = IntermediateProperty.Create(name, @namespace, value, reference);
            return AddOrUpdateProperty(property);
        }

        /// <summary>
        /// A match on name and namespace replaces the entry in place. A miss inserts the property
        /// at the position the search reports, which keeps the bag sorted.
        /// </summary>
        private IIntermediateObject AddOrUpdateProperty(IntermediateProperty property)
        {
            int index = Array.BinarySearch(_propertyBag, property, IntermediatePropertyComparer.Instance);
            if (index >= 0)
            {
                // An update is skipped only when both value and reference are unchanged; any
                // difference yields a copied bag.
                if (_propertyBag[index].Value == property.Value)
                {
                    if (_propertyBag[index].Reference == property.Reference)
                    {
                        return this;
                    }
                }
                IntermediateProperty[] newBag = new IntermediateProperty[_propertyBag.Length];
                Array.Copy(_propertyBag, newBag, _propertyBag.Length);
                newBag[index] = property;
                return WithPropertyBag(newBag);
            }
            else
            {
                IntermediateProperty[] newBag = new IntermediateProperty[_propertyBag.Length + 1];
                // A miss returns the complement of the insertion point. For example, bag names [a,
                // c] searched for b give -2, and ~(-2) = 1 places b between them.
                index = ~index;
                if (index > 0)
                {
                    Array.Copy(_propertyBag, 0, newBag, 0, index);
                }
                newBag[index] = property;
                if (index < _propertyBag.Length)
                {
                    Array.Copy(_propertyBag, index, newBag, index + 1, _propertyBag.Length - index);
                }
                return WithPropertyBag(newBag);
            }
        }

        /// <summary>
        /// A missing property yields IntermediateProperty.Empty rather than null.
        /// </summary>
        public IntermediateProperty GetProperty(string name, string @namespace)
        {
            int index = BinarySearch(_propertyBag, name, @namespace);
            if (index >= 0)
            {
                return _propertyBag[index];
            }
            return IntermediateProperty.Empty;
        }

        /// <summary>
        /// Returns the default both when the property is absent and when it exists with a null
        /// value.
        /// </summary>
        public string GetPropertyValue(string name, string @namespace, string defaultValue = null)
        {
            IntermediateProperty property = GetProperty(name, @namespace);
            if (property.Value == null)
                return defaultValue;
            return property.Value;
        }

        /// <summary>
        /// Orders first by ordinal name, then by ordinal namespace, matching the order kept in the
        /// bag.
        /// </summary>
        private static int BinarySearch(IntermediateProperty[] property, string propertyName, string nameSpace)
        {
            int lower = 0;
            int upper = property.Length - 1;
            int compare;
            while (lower <= upper)
            {
                // Written as lower plus half the distance, so the midpoint cannot overflow the int
                // range on large arrays.
                int mid = lower + ((upper - lower) >> 1);
                compare = String.CompareOrdinal(property[mid].Name, propertyName);
                if (compare == 0)
                {
                    compare = String.CompareOrdinal(property[mid].Namespace, nameSpace);
                }
                if (compare == 0)
                {
                    return mid;
                }
                else if (compare < 0)
                {
                    lower = mid + 1;
                }
                else
                {
                    upper = mid - 1;
                }
            }
            // For names [a, c] and key b, the search moves lower to 1, then upper to 0, and
            // returns ~1 = -2, which callers turn back into insertion index 1.
            return ~lower;
        }

        #endregion PropertyBag methods

        #region Tag methods

        [TypeConverter(typeof(IntermediateObjectConverter))]
        public IEnumerable<IIntermediateTag> Tags => _tags;

        /// <summary>
        /// An equal tag sequence keeps the current instance, so replacing a tag with an equal one
        /// changes nothing.
        /// </summary>
        private IIntermediateObject WithTags(IIntermediateTag[] value)
        {
            if (value.SequenceEqual(_tags))
                return this;
            return new IntermediateObject(MetaInfo, Identifier, _propertyBag, value);
        }

        public IIntermediateObject AddTag(string name, string value, string identifier)
        {
            return AddTag(IntermediateTagExt.Create(name, value, identifier, null, null));
        }

        /// <summary>
        /// Tags are matched on both name and id. A hit is replaced in a copied array, and a miss is
        /// inserted at its sorted position.
        /// </summary>
        public IIntermediateObject AddTag(IIntermediateTag tag)
        {
            var name = tag.Name;
            string id = tag.Id;
            int index = BinarySearch(_tags, name, id);
            if (index >= 0)
            {
                IIntermediateTag[] newTags = new IIntermediateTag[_tags.Length];
                Array.Copy(_tags, newTags, _tags.Length);
                newTags[index] = tag;
                return WithTags(newTags);
            }
            else
            {
                IIntermediateTag[] newTags = new IIntermediateTag[_tags.Length + 1];
                index = ~index;
                if (index > 0)
                {
                    Array.Copy(_tags, 0, newTags, 0, index);
                }
                newTags[index] = tag;
                if (index < _tags.Length)
                {
                    Array.Copy(_tags, index, newTags, index + 1, _tags.Length - index);
                }
                return WithTags(newTags);
            }
        }

        /// <summary>
        /// Looks up by name alone, so with several same-named tags only the first one is updated.
        /// </summary>
        public IIntermediateObject AddOrUpdateTag(string name, string value)
        {
            int index = BinarySearch(_tags, name);
            if (index >= 0)
            {
                // An unchanged value returns this instance without copying the array.
                if (_tags[index].Value == value)
                {
                    return this;
                }
                IIntermediateTag[] newTags = new IIntermediateTag[_tags.Length];
                Array.Copy(_tags, newTags, _tags.Length);
                newTags[index] = newTags[index].WithValue(value);
                return WithTags(newTags);
            }
            else
            {
                IIntermediateTag[] newTags = new IIntermediateTag[_tags.Length + 1];
                index = ~index;
                if (index > 0)
                {
                    Array.Copy(_tags, 0, newTags, 0, index);
                }
                if (index < _tags.Length)
                {
                    Array.Copy(_tags, index, newTags, index + 1, _tags.Length - index);
                }
                // The new slot is filled after both copies, so the shifted tail does not overwrite
                // it.
                newTags[index] = IntermediateTag.Create(name, value);
                return WithTags(newTags);
            }
        }

        /// <summary>
        /// The cast to object makes the test compare references, so only the instance held in this
        /// object matches, and an equal copy does not. Only the first such slot is changed; no
        /// match returns this instance.
        /// </summary>
        public IIntermediateObject UpdateTag(IIntermediateTag tag, string value)
        {
            IIntermediateTag[] newTags = null;
            for (var i = 0; i < _tags.Length; i++)
            {
                if ((object)tag != _tags[i])
                    continue;
                if (newTags == null)
                {
                    newTags = new IIntermediateTag[_tags.Length];
                    Array.Copy(_tags, newTags, newTags.Length);
                }
                newTags[i] = _tags[i].WithValue(value);
                break;
            }
            return newTags != null ? WithTags(newTags) : this;
        }

        /// <summary>
        /// Removes every tag with this id, whatever its name. Unlike the other tag edits, it always
        /// builds a new object, even when nothing was removed.
        /// </summary>
        public IIntermediateObject DeleteTag(string id)
        {
            var newTags = _tags.Where(x => x.Id != id).ToArray();
            return new IntermediateObject(MetaInfo, Identifier, _propertyBag, newTags);
        }

        /// <summary>
        /// Name matching is ordinal, so it is case-sensitive and culture-independent, the same as
        /// the searches.
        /// </summary>
        public IIntermediateObject DeleteTags(string name)
        {
            var newTags = _tags.Where(x => String.CompareOrdinal(x.Name, name) != 0).ToArray();
            return new IntermediateObject(MetaInfo, Identifier, _propertyBag, newTags);
        }

        /// <summary>
        /// Scans the whole array lazily with ordinal name matching; results come out in stored
        /// order.
        /// </summary>
        public IEnumerable<IIntermediateTag> GetTags(string name)
        {
            return _tags.Where(x => String.CompareOrdinal(x.Name, name) == 0);
        }

        /// <summary>
        /// Returns the first tag with this name, or IntermediateTag.Empty when none exists.
        /// </summary>
        public IIntermediateTag GetTag(string name)
        {
            int index = BinarySearch(_tags, name);
            if (index >= 0)
            {
                return _tags[index];
            }
            return IntermediateTag.Empty;
        }

        /// <summary>
        /// Unlike GetTag, a miss here returns null instead of IntermediateTag.Empty.
        /// </summary>
        public IIntermediateTag GetTagById(string name, string id)
        {
            int index = BinarySearch(_tags, name, id);
            if (index >= 0)
            {
                return _tags[index];
            }
            return null;
        }

        /// <summary>
        /// Covers a null tag as well as a tag without a value, returning the default in both cases.
        /// </summary>
        public string GetTagValue(string name, string defaultValue = null)
        {
            IIntermediateTag tag = GetTag(name);
            if (tag == null || tag.Value == null)
                return defaultValue;
            return tag.Value;
        }

        /// <summary>
        /// After a hit, walks left to the first of several equal names. For example, names [x, y,
        /// y, y] searched for y hit index 1, and the walk stops there because index 0 is x.
        /// </summary>
        private static int BinarySearch(IIntermediateTag[] tags, string tagName)
        {
            int low = 0;
            int high = tags.Length - 1;

            while (low <= high)
            {
                int mid = low + ((high - low) >> 1);
                var midVal = String.CompareOrdinal(tags[mid].Name, tagName);

                if (midVal == 0)
                {
                    while (mid > 0 && String.CompareOrdinal(tags[mid - 1].Name, tagName) == 0)
                        mid--;
                    return mid;
                }

                if (midVal < 0)
                    low = mid + 1;
                else
                    high = mid - 1;
            }
            return ~low;
        }

        /// <summary>
        /// Compares the id only when the names are equal, giving the same name-then-id order as the
        /// tag array.
        /// </summary>
        private static int BinarySearch(IIntermediateTag[] tags, string tagName, string id)
        {
            int low = 0;
            int high = tags.Length - 1;

            while (low <= high)
            {
                int mid = low + ((high - low) >> 1);
                var midVal = String.CompareOrdinal(tags[mid].Name, tagName);
                if (midVal == 0)
                {
                    midVal = String.CompareOrdinal(tags[mid].Id, id);
                }
                if (midVal == 0)
                {
                    return mid;
                }
                if (midVal < 0)
                    low = mid + 1;
                else
                    high = mid - 1;
            }
            return ~low;
        }

        #endregion Tag methods

        #endregion methods

        /// <summary>
        /// Routes through the static object Equals, which handles null operands before calling the
        /// typed Equals.
        /// </summary>
        public static bool operator ==(IntermediateObject left, IntermediateObject right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(IntermediateObject left, IntermediateObject right)
        {
            return !Equals(left, right);
        }

        public bool Equals(IntermediateObject? other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Tags and properties are compared as ordered sequences, so the same elements in a
            // different order make two objects unequal.
            return Equals(Identifier, other.Identifier)
                && Equals(_metaInfo, other._metaInfo)
                && other.Tags.SequenceEqual(Tags)
                && other.PropertyBag.SequenceEqual(PropertyBag);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            return obj is IntermediateObject other && Equals(other);
        }

        /// <summary>
        /// Hashes only the identifier. Objects that are equal share an identifier, so they share a
        /// hash, while objects differing in other members may collide.
        /// </summary>
        public override int GetHashCode()
        {
            return Identifier.GetHashCode();
        }

        /// <summary>
        /// Properties are joined with commas, and each tag is written as name=value followed by a
        /// semicolon.
        /// </summary>
        public override string ToString()
        {
            return string.Format("id={0} meta={1} [{2}[{3}]]", Identifier.Id, MetaInfo, string.Join(",", _propertyBag.Select((property) => property.ToString())), string.Join(",", _tags.Select((tag) => tag.Name + "=" + tag.Value + ";")));
        }
    }
}
