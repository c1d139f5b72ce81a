/*
 * Describes a dependency on one model by its target identifier plus an optional hint name. The
 * data-contract and model attributes mark which properties are serialized and where their values
 * come from. Equality and hashing use only Target, so two dependencies on the same target with
 * different hint names are equal.
 */
using System;
using System.Runtime.Serialization;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace AlraNex.Packager.Repositories.Model
{
    [ModelInfo(new string[] { "HintName", "Target" }, "Target", "MPMS Dependency", "MPMS Model Dependency", true)]
    [DataContract]
    public sealed class ModelDependency : IEquatable<ModelDependency>
    {
        private Identifier? _target;
        private string? _hintName;

        [PropertySource("UPKG", "Target", false)]
        [DataMember]
        // We allow this to be null so we can accept incoming null, so there shouldn't be null anyways.
        public Identifier Target
        {
            get
            {
                return _target!;
            }
            internal set
            {
                _target = value;
            }
        }

        [PropertySource("UPKG", "HintName", false)]
        [DataMember]
        public string? HintName
        {
            get => _hintName;
            set => _hintName = value;
        }

        // Leaves the target unset, so Target returns null until it is assigned through the
        // internal setter.
        public ModelDependency()
        {
        }

        public ModelDependency(Identifier target, string? hintName = null)
        {
            ArgumentNullException.ThrowIfNull(target);
            this.Target = target;
            HintName = hintName;
        }
        
        public bool Equals(ModelDependency? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return this.Target.Equals(other.Target);
        }

        // Null, or any object that is not a ModelDependency, yields false; otherwise it defers to
        // the typed Equals.
        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is ModelDependency other && Equals(other);
        }

        public override int GetHashCode()
        {
            return Target!.GetHashCode();
        }

        // A dependency on X with no hint name prints as "X ()".
        public override string ToString()
        {
            return $"{Target} ({HintName})";
        }
    }
}
