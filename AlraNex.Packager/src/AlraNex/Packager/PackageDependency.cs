/*
 * Describes one package dependency, a named link from a source to a target under a version
 * constraint and a dependency class, as a mutable, serializable record. Each property is a plain
 * read/write wrapper over its field and carries a DataMember name used when serializing. Equality,
 * hashing and both operators work on the same five values, so two separately built instances with
 * matching values are interchangeable as keys.
 */
using System;

using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace AlraNex.Packager
{
    [ModelInfo(new[] { nameof(PackageDependency.Name) }, "Target", null, "MPMS Dependency", false, IsPrimary = true)]
    [DataContract]
    public class PackageDependency : IEquatable<PackageDependency>
    {
        #region Fields
        private string name;
        private string source;
        private string target;
        private string versionConstraint;
        private DependencyClass dependencyClass;
        #endregion

        #region Equality implementations
        public bool Equals(PackageDependency other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Strings compare ordinally and case-sensitively, and a null matches only another
            // null.
            return string.Equals(this.Name, other.Name)
                && string.Equals(this.Source, other.Source)
                && string.Equals(this.Target, other.Target)
                && string.Equals(this.VersionConstraint, other.VersionConstraint)
                && this.DependencyClass == other.DependencyClass;
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact same runtime type, so an instance of a derived class never equals
            // a base-class instance even when all values match.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.Equals((PackageDependency)obj);
        }

        // Hashes the same five values Equals compares; because the setters are public, changing a
        // property of an instance already held in a hash set or used as a dictionary key changes
        // its hash and it can no longer be found there.
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = (this.Name != null ? this.Name.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Source != null ? this.Source.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Target != null ? this.Target.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.VersionConstraint != null ? this.VersionConstraint.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)this.DependencyClass;
                return hashCode;
            }
        }

        public static bool operator ==(PackageDependency left, PackageDependency right)
        {
            // The static object.Equals returns true for two nulls and false when only one side is
            // null before calling the virtual Equals, so neither operator throws on null operands.
            return Equals(left, right);
        }

        public static bool operator !=(PackageDependency left, PackageDependency right)
        {
            return !Equals(left, right);
        }

        #endregion
        #region Properties

        [PropertySource("UPKG", nameof(PackageDependency.Name), false)]
        [DataMember(Name = "name")]
        public string Name { get => this.name; set => this.name = value; }

        [PropertySource("UPKG", nameof(PackageDependency.Source), false)]
        [DataMember(Name = "source")]
        public string Source { get => this.source; set => this.source = value; }

        [PropertySource("UPKG", nameof(PackageDependency.Target), false)]
        [DataMember(Name = "target")]
        public string Target { get => this.target; set => this.target = value; }

        [PropertySource("UPKG", nameof(PackageDependency.VersionConstraint), false)]
        [DataMember(Name = "versionConstraint")]
        public string VersionConstraint { get => this.versionConstraint; set => this.versionConstraint = value; }

        [PropertySource("UPKG", nameof(PackageDependency.DependencyClass), false)]
        [DataMember(Name = "dependencyClass")]
        public DependencyClass DependencyClass { get => this.dependencyClass; set => this.dependencyClass = value; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override string ToString()
        {
            // A null or empty Name is shown as the literal {UNNAMED}; for example Source "a",
            // Target "b" and VersionConstraint ">=1.0" give "{UNNAMED} 'a' > 'b' (>=1.0)".
            if (string.IsNullOrEmpty(this.Name))
            {
                return $"{{UNNAMED}} '{this.Source}' > '{this.Target}' ({this.VersionConstraint})";
            }
            return $"{this.Name} '{this.Source}' > '{this.Target}' ({this.VersionConstraint})";
        }

        #endregion
    }
}
