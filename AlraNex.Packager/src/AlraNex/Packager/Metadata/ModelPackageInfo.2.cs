/*
 * Holds an immutable, sorted set of identifier-to-object-id pairs and gives it value semantics
 * through a comma-and-colon text form. Both constructors put their pairs into the sorted set.
 * FormatPairs renders the set in its order, and Parse reads that text back into a new instance.
 * Equals compares the rendered text, so two instances match when their sorted pairs render the
 * same.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.Serialization;
using MelteBex.WeltaTro.Contracts;
using Newtonsoft.Json;

namespace AlraNex.Packager.Metadata
{
    [DataContract]
    [JsonConverter(typeof(ModelPackageInfoConverter))]
    public class ModelPackageInfo: System.IEquatable<ModelPackageInfo>
    {
        /// <summary>
        /// Sorted by the pair type's own ordering, so FormatPairs output and equality do not depend
        /// on the order the pairs were supplied in.
        /// </summary>
        [DataMember]
        private readonly ImmutableSortedSet<IdentifierObjectIdPair> _packagePairs;

        /// <summary>
        /// Projected again on every enumeration; the copy constructor of PackageMetadata rebuilds a
        /// new instance from these entries.
        /// </summary>
        internal IEnumerable<KeyValuePair<Identifier, ObjectId>> Entries 
            => _packagePairs.Select(p => new KeyValuePair<Identifier, ObjectId>(p.Identifier, p.ObjectId));

        public bool Equals(ModelPackageInfo other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Both sides render in set order, so the same pairs supplied in different orders give
            // identical text.
            return FormatPairs(this) == FormatPairs(other);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ModelPackageInfo) obj);
        }

        public override int GetHashCode()
        {
            // Sums identifier hashes only, in unchecked arithmetic so overflow wraps; addition
            // keeps the result independent of order.
            return _packagePairs.Aggregate(0, (hash, pair) => unchecked(hash + pair.Identifier.GetHashCode()));
        }

        public static bool operator ==(ModelPackageInfo left, ModelPackageInfo right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ModelPackageInfo left, ModelPackageInfo right)
        {
            return !Equals(left, right);
        }

        internal ModelPackageInfo()
        {
            _packagePairs = ImmutableSortedSet<IdentifierObjectIdPair>.Empty;
        }

        internal ModelPackageInfo(IEnumerable<KeyValuePair<Identifier, ObjectId>> pairs)
        {
            var pairsBuilder = ImmutableSortedSet<IdentifierObjectIdPair>.Empty.ToBuilder();
            // UnionWith keeps one entry for items the set's ordering treats as equal, so repeated
            // pairs collapse into one.
            pairsBuilder.UnionWith(pairs.Select(item => new IdentifierObjectIdPair(item.Key, item.Value)));

            _packagePairs = pairsBuilder.ToImmutable();
        }

        public override string ToString()
        {
            return FormatPairs(this);
        }

        internal static string FormatPairs(ModelPackageInfo instance)
        {
            var pairsSerializedAsText =
                instance._packagePairs.Select(pair => pair.Identifier.Id + ":" + pair.ObjectId.ToString());
            return string.Join(",", pairsSerializedAsText);
        }

        internal static ModelPackageInfo Parse(string instanceAsText)
        {
            var pairs = new List<KeyValuePair<Identifier, ObjectId>>();
            if (instanceAsText != null)
            {
                // Null or empty input yields an empty instance: "" splits into one segment with no
                // colon, which the length check then skips.
                foreach (var pairAsText in instanceAsText.Split(','))
                {
                    var pair = pairAsText.Split(':');
                    // Segments without exactly one colon are dropped silently, so an id or object
                    // id containing ':' or ',' cannot be read back from FormatPairs text.
                    if (pair.Length != 2)
                    {
                        continue;
                    }

                    Identifier id = pair[0];
                    var oid = ObjectId.FromString(pair[1]);
                    pairs.Add(new KeyValuePair<Identifier, ObjectId>(id, oid));
                }
            }

            return new ModelPackageInfo(pairs);
        }
    }
}
