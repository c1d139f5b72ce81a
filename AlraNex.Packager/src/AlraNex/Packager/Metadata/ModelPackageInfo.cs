/*
 * Holds an immutable sorted set of identifier/object-id pairs. The set is built from key/value
 * pairs, either directly or by parsing a comma-separated "id:objectId" string. Equality, ToString
 * and Parse all work on that same text form, produced by FormatPairs. Because the set is sorted,
 * the same contents always format to the same text. So two instances built from the same pairs in
 * different orders compare equal.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
#pragma warning disable 1591

namespace AlraNex.Packager.Metadata
{
	[DataContract]
	[JsonConverter(typeof(ModelPackageInfoConverter))]
	public class ModelPackageInfo : System.IEquatable<ModelPackageInfo>
	{
		/// <summary>
		/// Elements are kept in the default comparer order of IdentifierObjectIdPair. Pairs that
		/// compare equal are stored once.
		/// </summary>
		[DataMember]
		private readonly ImmutableSortedSet<IdentifierObjectIdPair> _packagePairs;

		internal IEnumerable<KeyValuePair<Identifier, ObjectId>> EaPackageAttributeVersions => KeyValuePairs;
		/// <summary>
		/// Builds fresh KeyValuePair values from the set on each enumeration. The clone constructor
		/// of PackageMetadata relies on this to copy the pairs.
		/// </summary>
		internal IEnumerable<KeyValuePair<Identifier, ObjectId>> KeyValuePairs => _packagePairs.Select(kvp => new KeyValuePair<Identifier, ObjectId>(kvp.Identifier, kvp.ObjectId));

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

			// Compares the formatted text rather than the elements, so any two instances with the
			// same id/object-id text are equal.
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

			return Equals((ModelPackageInfo)obj);
		}

		public override int GetHashCode()
		{
			// Sums only the identifier hashes, so the result does not depend on order. The
			// unchecked context lets the sum wrap on overflow instead of throwing.
			return _packagePairs.Aggregate(0, (hash, p) => unchecked(hash + p.Identifier.GetHashCode()));
		}

		public static bool operator ==(ModelPackageInfo left, ModelPackageInfo right)
		{
			return object.Equals(left, right);
		}

		public static bool operator !=(ModelPackageInfo left, ModelPackageInfo right)
		{
			return !object.Equals(left, right);
		}

		internal ModelPackageInfo()
		{
			_packagePairs = System.Collections.Immutable.ImmutableSortedSet<IdentifierObjectIdPair>.Empty;
		}

		internal ModelPackageInfo(IEnumerable<KeyValuePair<Identifier, ObjectId>> qPackagePairs)
		{
			var packages = ImmutableSortedSet<IdentifierObjectIdPair>.Empty.ToBuilder();
			// UnionWith drops input pairs that compare equal to one already added.
			packages.UnionWith(qPackagePairs.Select(p => new IdentifierObjectIdPair(p.Key, p.Value)));
			_packagePairs = packages.ToImmutable();
		}

		public override string ToString()
		{
			return FormatPairs(this);
		}

		internal static string FormatPairs(ModelPackageInfo modelPackageInfo)
		{
			// For example, pairs with ids A and B and object ids x and y give "A:x,B:y", in set
			// order.
			return string.Join(",", modelPackageInfo._packagePairs.Select(p => p.Identifier.Id + ":" + p.ObjectId.ToString()));
		}

		/// <summary>
		/// A null value gives an empty instance. Segments that do not split into exactly two parts
		/// on ':' are skipped. For example, "a:1,bad,c:2:3" keeps only "a:1".
		/// </summary>
		internal static ModelPackageInfo Parse(string value)
		{
			var pairs = new List<KeyValuePair<Identifier, ObjectId>>();
			if(value != null)
			{
				foreach (var assocs in value.Split(','))
				{
					var split = assocs.Split(':');
					if(split.Length == 2)
					{
						Identifier identifier = (Identifier)split[0];
						ObjectId objectId = ObjectId.FromString(split[1]);
						pairs.Add(new KeyValuePair<Identifier, ObjectId>(identifier, objectId));
					}
				}
			}
			return new ModelPackageInfo(pairs);
		}
	}
}
#pragma warning restore 1591
