/*
 * Describes one dependency on another weltatro resource by its target identifier and an optional
 * hint name, marked for data-contract serialization and package member mapping; two instances are
 * equal, and hash alike, whenever their targets are equal, regardless of hint names.
 */
using System;
using System.Runtime.Serialization;

using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Packager.Repositories.Model
{
    /// <summary>
    /// Represents a dependency to another weltatro resource.
    /// </summary>
    [DependencyMetadata(new string[] { "HintName", "Target" }, "Target", "MPMS Dependency", "MPMS Model Dependency", true)]
    [DataContract]
    public sealed class ModelDependency : IEquatable<ModelDependency>
    {
        private Identifier _target;
        private string _hintName;

        /// <summary>
        /// Target
        /// </summary>
        [PackageMember("UPKG", "Target")]
        [DataMember]
        public Identifier Target
        {
            get => _target;
            internal set => _target = value;
        }

        /// <summary>
        /// Hint name that may be set when the dependency was exported.
        /// </summary>
        [PackageMember("UPKG", "HintName")]
        [DataMember]
        public string HintName
        {
            get => _hintName;
            set => _hintName = value;
        }

        public ModelDependency()
        { }

        // Rejects a null target; the hint name may stay null.
        public ModelDependency(Identifier target, string hintName = null)
        {
            if (target == null)
                throw new ArgumentNullException(nameof(target));
                
            Target = target;
            HintName = hintName;
        }

        public bool Equals(ModelDependency other)
        {
            if (other == null)
                return false;

            if (this == other)
                return true;

            // Only Target decides equality, so two dependencies with the same target but different
            // hint names are equal and collapse to one entry in a HashSet.
            return Target.Equals(other.Target);
        }

        public override bool Equals(object obj)
        {
            return this == obj || (obj is ModelDependency && Equals((ModelDependency)obj));
        }

        // Hashes the target alone so that it stays consistent with Equals.
        public override int GetHashCode()
        {
            return Target.GetHashCode();
        }

        // A null hint name yields the target text followed by empty parentheses.
        public override string ToString()
        {
            return $"{Target} ({HintName})";
        }
    }
}
