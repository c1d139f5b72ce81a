/*
 * Describes a package: text fields, a status, its dependencies and its model package info. The
 * text fields, status, dependencies, model package info and ReadOnly are data-contract members
 * tied to UPKG property sources. Equality and hashing cover the text fields, ReadOnly and the
 * dependency set. They leave out Status, ModelPackageInfo, FilePath, TargetOverride and
 * Unresolved. The parameterless constructor fills every string with "" instead of null. The clone
 * constructor copies everything except FilePath and Unresolved.
 */
using AlraNex.Configuration.Shared;
using MelteBex.DataModels.WeltaTro.MetaData;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
#pragma warning disable 1591

namespace AlraNex.Packager.Metadata
{
	[ModelInfo(new[] { "Name", "Guid" }, null, null, "MPMS Spec Metadata", true)]
	[DataContract]
	public sealed class PackageMetadata : IEquatable<PackageMetadata>
	{
		// Ok and Unresolved carry the data-contract names "Valid" and "Invalid" rather than their
		// member names.
		[DataContract]
		public enum PackageStatus
		{
			[EnumMember(Value = "Valid")] Ok,
			[EnumMember(Value = "Invalid")] Unresolved,
			Missing,
			Incomplete,
			Unreadable
		}

		// Returns a new instance on each access, so changing one never affects another.
		public static PackageMetadata Empty => new();

		// Matches two packages on Guid and Version alone, compared ordinally and case-sensitively.
		// For example, Guid "g" with Version "1.0" does not match Guid "g" with Version "1.0.0".
		public static Func<PackageMetadata, PackageMetadata, bool> GuidVersionPredicate =>
			(p, o) => string.Equals(p.Guid, o.Guid, StringComparison.Ordinal) &&
					  string.Equals(p.Version, o.Version, StringComparison.Ordinal);

		public bool Equals(PackageMetadata other)
		{
			if (other == null)
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}
			// Dependencies are compared as sets, so order and duplicates are ignored. Status,
			// ModelPackageInfo, FilePath, TargetOverride and Unresolved play no part.
			return string.Equals(Name, other.Name) && string.Equals(Guid, other.Guid) && string.Equals(Description, other.Description) && ReadOnly == other.ReadOnly && string.Equals(Authors, other.Authors) && string.Equals(Owners, other.Owners) && string.Equals(ReleaseNotes, other.ReleaseNotes) && string.Equals(Copyright, other.Copyright) && string.Equals(Tags, other.Tags) && string.Equals(Version, other.Version) && string.Equals(OID, other.OID) && new HashSet<PackageDependency>(Dependencies).SetEquals(other.Dependencies);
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
			return Equals((PackageMetadata)obj);
		}

		public override int GetHashCode()
		{
			// Combines the strings with a multiply-by-397 and XOR. ReadOnly is left out, which
			// keeps equal objects hashing equally.
			int hashCode = (Name != null ? Name.GetHashCode() : 0);
			hashCode = (hashCode*397) ^ (Guid != null ? Guid.GetHashCode() : 0);
			hashCode = (hashCode*397) ^ (Description != null ? Description.GetHashCode() : 0);
			hashCode = (hashCode*397) ^ (Authors != null ? Authors.GetHashCode() : 0);
			hashCode = (hashCode*397) ^ (Owners != null ? Owners.GetHashCode() : 0);
			hashCode = (hashCode*397) ^ (ReleaseNotes != null ? ReleaseNotes.GetHashCode() : 0);
			hashCode = (hashCode*397) ^ (Copyright != null ? Copyright.GetHashCode() : 0);
			hashCode = (hashCode*397) ^ (Tags != null ? Tags.GetHashCode() : 0);
			hashCode = (hashCode*397) ^ (Version != null ? Version.GetHashCode() : 0);
			hashCode = (hashCode*397) ^ (OID != null ? OID.GetHashCode() : 0);
			// Items are deduplicated first, because XORing the same hash twice would cancel it
			// out. Deduplicating also matches the set comparison in Equals, and XOR keeps the
			// result independent of order.
			if(Dependencies != null) { 
				foreach(var item in new HashSet<PackageDependency>(Dependencies)) {
					hashCode ^= (item != null ? item.GetHashCode() : 0);
				}
			}
			return hashCode;
		}

		public static bool operator ==(PackageMetadata left, PackageMetadata right)
		{
			// Resolves to the static object.Equals. That handles null on either side and otherwise
			// calls the virtual Equals.
			return Equals(left, right);
		}

		public static bool operator !=(PackageMetadata left, PackageMetadata right)
		{
			return !Equals(left, right);
		}

		public PackageMetadata()
		{
			// Strings start as "" rather than null, so Equals, GetHashCode and ToString see empty
			// values on a new instance.
			Name = "";
			Guid = "";
			Description = "";
			Authors = "";
			Copyright = "";
			Owners = "";
			ReleaseNotes = "";
			Tags = "";
			Version = "";
			OID = "";
			Status = PackageStatus.Ok;
			Dependencies = new List<PackageDependency>();
			ModelPackageInfo = new ModelPackageInfo();
			ReadOnly = false;
			TargetOverride = Identifier.Empty;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="PackageMetadata" /> by cloning another instance. This will not
		/// overwrite <see cref="FilePath" />.
		/// </summary>
		/// <param name="metadataToClone">The PackageMetadata instance to clone.</param>
		public PackageMetadata(PackageMetadata metadataToClone)
		{
			ArgumentNullException.ThrowIfNull(metadataToClone, nameof(metadataToClone));

			Name = metadataToClone.Name;
			Guid = metadataToClone.Guid;
			Description = metadataToClone.Description;
			ReadOnly = metadataToClone.ReadOnly;
			Authors = metadataToClone.Authors;
			Copyright = metadataToClone.Copyright;
			Owners = metadataToClone.Owners;
			ReleaseNotes = metadataToClone.ReleaseNotes;
			Tags = metadataToClone.Tags;
			Version = metadataToClone.Version;
			OID = metadataToClone.OID;
			Status = metadataToClone.Status;

			// Copies the sequence into a new list, so a later change to the source list does not
			// show up here. The dependency objects themselves are shared, not copied.
			var dependencies = new List<PackageDependency>();
			foreach (var dependency in metadataToClone.Dependencies)
			{
				dependencies.Add(dependency);
			}

			Dependencies = dependencies;
			// Rebuilds the set from the source pairs. A null ModelPackageInfo on the source throws
			// a NullReferenceException.
			ModelPackageInfo = new ModelPackageInfo(metadataToClone.ModelPackageInfo.KeyValuePairs);
			TargetOverride = metadataToClone.TargetOverride;
		}

		[PropertySource("UPKG", "ReadOnly", false)]
		[DataMember]
		public bool ReadOnly { get; set; }

		[PropertySource("UPKG", "Name", false)]
		[DataMember]
		public string Name { get; set; }

		// The Key attribute marks Guid as the identifying field, together with Name listed in the
		// ModelInfo attribute.
		[Key]
		[PropertySource("UPKG", "Guid", false)]
		[DataMember]
		public string Guid { get; set; }

		[PropertySource("UPKG", "Description", false)]
		[DataMember]
		public string Description { get; set; }

        [PropertySource("UPKG", "Authors", false)]
		[DataMember]
		public string Authors { get; set; }

		[PropertySource("UPKG", "Owners", false)]
		[DataMember]
		public string Owners { get; set; }

		[PropertySource("UPKG", "ReleaseNotes", false)]
		[DataMember]
		public string ReleaseNotes { get; set; }

		[PropertySource("UPKG", "Copyright", false)]
		[DataMember]
		public string Copyright { get; set; }

		[PropertySource("UPKG", "Tags", false)]
		[DataMember]
		public string Tags { get; set; }

		[PropertySource("UPKG", "Version", false)]
		[DataMember]
		public string Version { get; set; }

		[PropertySource("UPKG", "OID", false)]
		[DataMember]
		public string OID { get; set; }

		[PropertySource("UPKG", "Status", false)]
		[DataMember]
		public PackageStatus Status { get; set; }

		[PropertySource("UPKG", "Dependencies", true)]
		[DataMember]
		public IEnumerable<PackageDependency> Dependencies { get; set; }

		[PropertySource("UPKG", "ModelPackageInfo", false)]
		[DataMember]
		public ModelPackageInfo ModelPackageInfo { get; set; }

		// This backing field is excluded from serialization. The clone constructor leaves it at
		// string.Empty.
		private string _folderPath = string.Empty;
		[IgnoreDataMember]
		public string FilePath
		{
			get => this._folderPath;
			set => this._folderPath = value;
		}

		[IgnoreDataMember]
		public Identifier TargetOverride { get; set; }

		// Unresolved is kept apart from Status. It can only be set from inside the assembly, and
		// it is not copied by the clone constructor or used in equality.
		private bool _unresolved;

		public bool Unresolved
		{
			get => _unresolved;
			internal set => _unresolved = value;
		}

		/// <summary>
		/// Returns the name and version of the PackageMetadata.
		/// </summary>
		/// <returns>The name and version of the PackageMetadata.</returns>
		public override string ToString()
		{
			// Only Unresolved, Incomplete and Missing add a suffix; Ok and Unreadable show the
			// plain version. For example, Name "Core", Version "1.2", Status Missing and Guid "g"
			// give "Core v1.2-MISSING [g]".
			var packageVersion = Version;
			if (Status == PackageStatus.Unresolved)
				packageVersion += "-UNRESOLVED";
			else if (Status == PackageStatus.Incomplete)
				packageVersion += "-INCOMPLETE";
			else if (Status == PackageStatus.Missing)
				packageVersion += "-MISSING";
			return $"{Name} v{packageVersion} [{Guid}]";
		}
	}
}
#pragma warning restore 1591
