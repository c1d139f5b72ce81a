using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    /// <summary>
    /// A namespace with specializations, features and memberships; almost every member is derived
    /// and read-only.
    /// </summary>
    public interface IMyType : IMyNamespace
    {
        /// <summary>
        /// Derived by filtering OwnedRelationship, so it adds no storage and has no setter.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        [Implementation(ImplementationType.Navigation, "OwnedRelationship")]
        IEnumerable<IMySpecialization> OwnedSpecialization { get; }
        /// <summary>
        /// Derived and read-only; an empty sequence means the type has none.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyFeatureMembership> OwnedFeatureMembership { get; }
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyFeature> Feature { get; }
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyFeature> OwnedFeature { get; }
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyFeature> Input { get; }
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyFeature> Output { get; }
        /// <summary>
        /// One of only two stored, settable flags on this type; the other is IsSufficient.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = false)]
        bool IsAbstract { get; set; }
        /// <summary>
        /// Read-only view; the InheritedMemberships method below takes exclusion sets.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyMembership> InheritedMembership { get; }
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyFeature> EndFeature { get; }
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        IEnumerable<IMyFeature> OwnedEndFeature { get; }
        /// <summary>
        /// Stored flag that is settable, unlike the derived members around it.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1)]
        bool IsSufficient { get; set; }
        /// <summary>
        /// Excluded names namespaces to skip; IsRecursive and IncludeAll widen the result.
        /// </summary>
        IEnumerable<IMyMembership> VisibleMemberships(IEnumerable<IMyNamespace> Excluded, bool IsRecursive, bool IncludeAll);
        
        
        /// <summary>
        /// All of the inherited Memberships of this Type, given a set of ExcludedNamespaces and ExcludedTypes. Types from which Memberships are inherited may be excluded from inheritance. If excludeImplied is <c>true</c>, then implicit Specialization Relationships are excluded from inheritance.
        /// </summary>
        IEnumerable<IMyMembership> InheritedMemberships(IEnumerable<IMyNamespace> ExcludedNamespaces, IEnumerable<IMyType> ExcludedTypes, bool ExcludeImplied);
        
        
        /// <summary>
        /// All of the inheritable Memberships of the Type, given a set of ExcludedNamespaces and ExcludedTypes. Namespaces and Types that are not inheritable can be excluded from the results. If excludeImplied is <c>true</c>, then implicit Specialization Relationships are excluded.
        /// </summary>
        IEnumerable<IMyMembership> InheritableMemberships(IEnumerable<IMyNamespace> ExcludedNamespaces, IEnumerable<IMyType> ExcludedTypes, bool ExcludeImplied);
        
        
        /// <summary>
        /// The non-private Memberships of the Type, given a set of ExcludedNamespaces and ExcludedTypes. The result is the set of inheritable Memberships that are imported with non-private visibility into the Namespaces from which the inheritedMemberships are (transitively, via generalization) inherited.
        /// </summary>
        IEnumerable<IMyMembership> NonPrivateMemberships(IEnumerable<IMyNamespace> ExcludedNamespaces, IEnumerable<IMyType> ExcludedTypes, bool ExcludeImplied);
        
        
        /// <summary>
        /// Remove from a set of Memberships any whose memberElement redefines another element in the set.
        /// </summary>
        IEnumerable<IMyMembership> RemoveRedefinedFeatures(IEnumerable<IMyMembership> Memberships);
        
        /// <summary>
        /// The result shall be the empty set if membership is not a FeatureMembership or if its memberElement is unowned. Otherwise the result shall be all of the redefinedFeatures of the memberElement of membership together with all the redefinedFeatures of those redefinedFeatures recursively.
        /// </summary>
        IEnumerable<IMyFeature> AllRedefinedFeaturesOf(IMyMembership Membership);
        
        
        /// <summary>
        /// The direction of any input or output parameter of this Type that subsets a given Feature.
        /// </summary>
        FeatureDirectionKind DirectionOf(IMyFeature Feature);
        
        /// <summary>
        /// The direction of an input or output parameter of this Type that subsets a given Feature, given a set of Types to exclude in the search. If the Feature has a direction, then excluded is irrelevant (parameters can only have one direction).
        /// </summary>
        FeatureDirectionKind DirectionOfExcluding(IMyFeature Feature, IEnumerable<IMyType> Excluded);
        
        /// <summary>
        /// The immediate supertypes of this Type. If excludeImplied is <c>true</c>, then only generalizing Types from explicit Specialization Relationships are included.
        /// </summary>
        IEnumerable<IMyType> Supertypes(bool ExcludeImplied);
        
        /// <summary>
        /// No exclusion argument, unlike Supertypes; it is read-only and computed on each call.
        /// </summary>
        IEnumerable<IMyType> AllSupertypes();
        /// <summary>
        /// A check against one given supertype.
        /// </summary>
        bool Specializes(IMyType Supertype);
        /// <summary>
        /// The library type is passed by name as a string, not by reference.
        /// </summary>
        bool SpecializesFromLibrary(string LibraryTypeName);
        /// <summary>
        /// Returns a bool comparing this type with another.
        /// </summary>
        bool IsCompatibleWith(IMyType OtherType);
        /// <summary>
        /// A method that yields a sequence, beside the single derived Multiplicity below.
        /// </summary>
        IEnumerable<IMyMultiplicity> Multiplicities();
		[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
		IEnumerable<IMyFeature> InheritedFeature { get; }
		/// <summary>
		/// At most one conjugator; null when the type is not conjugated.
		/// </summary>
		[Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
		IMyConjugation OwnedConjugator { get; }

		/// <summary>
		/// Derived, and cannot be set.
		/// </summary>
		[Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
		bool IsConjugated { get; }
		/// <summary>
		/// At most one multiplicity is exposed here, while the Multiplicities method above returns
		/// a sequence.
		/// </summary>
		[Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
		IMyMultiplicity Multiplicity { get; }
		/// <summary>
		/// Each unioning, intersecting and differencing sequence may be empty; they are read-only.
		/// </summary>
		[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
		IEnumerable<IMyType> UnioningType { get; }
		[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
		IEnumerable<IMyIntersecting> OwnedIntersecting { get; }
		[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
		IEnumerable<IMyType> IntersectingType { get; }

		[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
		IEnumerable<IMyUnioning> OwnedUnioning { get; }

		[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
		IEnumerable<IMyDisjoining> OwnedDisjoining { get; }
		/// <summary>
		/// Differs from OwnedFeatureMembership above, which holds only the owned memberships.
		/// </summary>
		[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
		IEnumerable<IMyFeatureMembership> FeatureMembership { get; }
		[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
		IEnumerable<IMyType> DifferencingType { get; }
		[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
		IEnumerable<IMyDifferencing> OwnedDifferencing { get; }
		/// <summary>
		/// Derived and may be empty.
		/// </summary>
		[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
		IEnumerable<IMyFeature> DirectedFeature { get; }
	}
}
