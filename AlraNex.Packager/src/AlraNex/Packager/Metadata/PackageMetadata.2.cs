/*
 * Describes one package: its identifying strings, status, dependencies, the ModelPackageInfo
 * contents and some local-only settings. Data contract members are serialized, while FilePath,
 * TargetOverride and Unresolved stay out of serialization. Equality and hashing cover the
 * descriptive strings, ReadOnly and the dependency set, ignoring dependency order and repeats, but
 * not status, contents or the local settings. GuidVersionPredicate offers a narrower match on Guid
 * and Version alone. The copy constructor gives each clone its own dependency list and its own
 * ModelPackageInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Packager.Metadata
{
    [DependencyMetadata(new[] { "Name", "Guid" }, null, null, "MPMS Spec Metadata", true)]
    [DataContract]
    public sealed class PackageMetadata: System.IEquatable<PackageMetadata>
    {
        private bool _readOnly;

        private string _name;

        private string _guid;

        private string _description;

        private string _authors;

        private string _owners;

        private string _releaseNotes;

        private string _copyright;

        private string _tags;

        private string _version;

        private string _oid;

        private PackageStatus _status;

        private IEnumerable<PackageDependency> _dependencies;

        private ModelPackageInfo _packageContent;

        private Identifier _targetOverride;

        private bool _unresolved;

        // Builds a fresh instance on every access, so callers may mutate the result without
        // affecting anyone else.
        public static PackageMetadata Empty => new PackageMetadata();

        // Matches on ordinal Guid and Version only, so two instances that differ in description or
        // dependencies still match; a new delegate is built on each access.
        public static Func<PackageMetadata, PackageMetadata, bool> GuidVersionPredicate =>
            (left, right) => string.Equals(left.Guid, right.Guid, StringComparison.Ordinal) &&
                             string.Equals(left.Version, right.Version, StringComparison.Ordinal);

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

            // Strings compare ordinally; Status, ModelPackageInfo, FilePath, TargetOverride and
            // Unresolved play no part. Dependencies compare as sets, so [A, A, B] equals [B, A].
            // Both sides need non-null Dependencies, since the HashSet constructor and SetEquals
            // throw on null.
            return string.Equals(Name, other.Name) &&
                   string.Equals(Guid, other.Guid) &&
                   string.Equals(Description, other.Description) &&
                   ReadOnly == other.ReadOnly &&
                   string.Equals(Authors, other.Authors) &&
                   string.Equals(Owners, other.Owners) &&
                   string.Equals(ReleaseNotes, other.ReleaseNotes) &&
                   string.Equals(Copyright, other.Copyright) &&
                   string.Equals(Tags, other.Tags) &&
                   string.Equals(Version, other.Version) &&
                   string.Equals(OID, other.OID) &&
                   new HashSet<PackageDependency>(Dependencies)
                       .SetEquals(other.Dependencies);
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

            return Equals((PackageMetadata) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Hashes the same fields Equals compares except ReadOnly, which equal instances
                // share anyway, so equal objects still hash equally.
                var hashCode = Name != null ? Name.GetHashCode() : 0;
                hashCode = (hashCode*397) ^ (Guid != null ? Guid.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Description != null ? Description.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Authors != null ? Authors.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Owners != null ? Owners.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ReleaseNotes != null ? ReleaseNotes.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Copyright != null ? Copyright.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Tags != null ? Tags.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (Version != null ? Version.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (OID != null ? OID.GetHashCode() : 0);
                if (Dependencies != null)
                {
                    var dependencyHash = 0;
                    // Deduplicating first keeps the hash in step with SetEquals. For [A, A, B] a
                    // plain XOR would give hash(A)^hash(A)^hash(B) = hash(B), while [A, B] gives
                    // hash(A)^hash(B). Through the HashSet both give hash(A)^hash(B), and XOR also
                    // makes the order irrelevant.
                    foreach (var dependency in new HashSet<PackageDependency>(Dependencies))
                    {
                        dependencyHash ^= dependency != null ? dependency.GetHashCode() : 0;
                    }

                    hashCode = (hashCode*397) ^ dependencyHash;
                }

                return hashCode;
            }
        }

        public static bool operator ==(PackageMetadata left, PackageMetadata right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(PackageMetadata left, PackageMetadata right)
        {
            return !Equals(left, right);
        }

        public PackageMetadata()
        {
            // Every string starts empty rather than null, and Dependencies and ModelPackageInfo
            // start empty, so Equals, the copy constructor and ToString work on a fresh instance.
            Name = string.Empty;
            Guid = string.Empty;
            Description = string.Empty;
            Authors = string.Empty;
            Copyright = string.Empty;
            Owners = string.Empty;
            ReleaseNotes = string.Empty;
            Tags = string.Empty;
            Version = string.Empty;
            OID = string.Empty;
            Status = PackageStatus.Ok;
            Dependencies = new List<PackageDependency>();
            ModelPackageInfo = new ModelPackageInfo();
            ReadOnly = false;
            TargetOverride = Identifier.Empty;
        }

        public PackageMetadata(PackageMetadata metadataToClone)
        {
            if (ReferenceEquals(metadataToClone, null))
            {
                throw new ArgumentNullException(nameof(metadataToClone));
            }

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
            // Copies into a new list so later changes to the source's list do not reach the clone;
            // the PackageDependency objects themselves are shared. The source's Dependencies must
            // be non-null for the foreach.
            var dependencies = new List<PackageDependency>();
            foreach (var dependency in metadataToClone.Dependencies)
            {
                dependencies.Add(dependency);
            }

            Dependencies = dependencies;
            // deep clone
            ModelPackageInfo = new ModelPackageInfo(metadataToClone.ModelPackageInfo.Entries);
            // FilePath and Unresolved are not copied, so the clone keeps an empty FilePath and
            // Unresolved set to false.
            TargetOverride = metadataToClone.TargetOverride;
        }

        [PackageMember("UPKG", "ReadOnly", false)]
        [DataMember]
        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }
        }

        [PackageMember("UPKG", "Name", false)]
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        // Key marks Guid as the identifying property for DataAnnotations consumers.
        [Key]
        [PackageMember("UPKG", "Guid", false)]
        [DataMember]
        public string Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        [PackageMember("UPKG", "Description", false)]
        [DataMember]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [PackageMember("UPKG", "Authors", false)]
        [DataMember]
        public string Authors
        {
            get { return _authors; }
            set { _authors = value; }
        }

        [PackageMember("UPKG", "Owners", false)]
        [DataMember]
        public string Owners
        {
            get { return _owners; }
            set { _owners = value; }
        }

        [PackageMember("UPKG", "ReleaseNotes", false)]
        [DataMember]
        public string ReleaseNotes
        {
            get { return _releaseNotes; }
            set { _releaseNotes = value; }
        }

        [PackageMember("UPKG", "Copyright", false)]
        [DataMember]
        public string Copyright
        {
            get { return _copyright; }
            set { _copyright = value; }
        }

        [PackageMember("UPKG", "Tags", false)]
        [DataMember]
        public string Tags
        {
            get { return _tags; }
            set { _tags = value; }
        }

        [PackageMember("UPKG", "Version", false)]
        [DataMember]
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        [PackageMember("UPKG", "OID", false)]
        [DataMember]
        public string OID
        {
            get { return _oid; }
            set { _oid = value; }
        }

        [PackageMember("UPKG", "Status", false)]
        [DataMember]
        public PackageStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [PackageMember("UPKG", "Dependencies", true)]
        [DataMember]
        public IEnumerable<PackageDependency> Dependencies
        {
            get { return _dependencies; }
            set { _dependencies = value; }
        }

        [PackageMember("UPKG", "ModelPackageInfo", false)]
        [DataMember]
        public ModelPackageInfo ModelPackageInfo
        {
            get { return _packageContent; }
            set { _packageContent = value; }
        }

        // Not serialized and not part of Equals, GetHashCode or the copy constructor; it starts
        // empty.
        private string _filePath = string.Empty;

        [IgnoreDataMember]
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        [DataContract]
        public enum PackageStatus
        {
            /// <summary>
            /// Ok and Unresolved are serialized under the names Valid and Invalid by the data
            /// contract serializer; the other members keep their own names.
            /// </summary>
            [EnumMember(Value = "Valid")]
            Ok,

            [EnumMember(Value = "Invalid")]
            Unresolved,

            Missing,

            Incomplete,

            Unreadable
        };

        /// <summary>
        /// this is an extension as we will allow the user to manually move a set of elements fromm one package to the top level model.
        /// <see cref="Identifier.Empty"/> means that this overriding the default.
        /// </summary>
        [IgnoreDataMember]
        public Identifier TargetOverride
        {
            // Excluded from serialization, Equals and GetHashCode, but copied by the copy
            // constructor.
            get { return _targetOverride; }
            set { _targetOverride = value; }
        }

        /// <summary>
        /// Flag to indicate that no dependency resolution could be made for this package
        /// </summary>
        public bool Unresolved
        {
            // Has no DataMember attribute, so the data contract serializer skips it. It is
            // separate from Status, is not compared or cloned, and only this assembly can set it.
            get { return _unresolved; }
            internal set { _unresolved = value; }
        }

        public override string ToString()
        {
            // Example: "MyPackage v1.5.2-ALPHA-00001 [a6e09182-74b7-43b9-87b1-e0ed9d36e590]";
            var version = Version;
            // Only Unresolved, Incomplete and Missing add a suffix; Ok and Unreadable print the
            // bare version. For Name "Core", Version "2.0", Status Missing and Guid "g", the
            // result is "Core v2.0-MISSING [g]".
            if (Status == PackageStatus.Unresolved)
            {
                version += "-UNRESOLVED";
            }
            else if (Status == PackageStatus.Incomplete)
            {
                version += "-INCOMPLETE";
            }
            else if (Status == PackageStatus.Missing)
            {
                version += "-MISSING";
            }

            return $"{Name} v{version} [{Guid}]";
        }
    }
}
