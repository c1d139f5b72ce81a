#pragma warning disable CS8019 // Unnecessary using directive

using System;
using System.Collections.Generic;
using System.Linq;
#pragma warning restore CS8019 // Unnecessary using directive

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// Carries no constructor or logic, so an instance's contents are exactly what callers assign.
	/// Reading it back depends only on the property values, never on the order in which they were
	/// set.
	/// </summary>
	public class DtoForkNode : IDtoBase
	{
		/// <summary>
		/// Each IEnumerable&lt;Identity&gt; property starts as Enumerable.Empty, so a new instance
		/// yields zero items without a null check. Assigning replaces the whole sequence rather
		/// than adding to it; to append, build a new sequence, for example with Concat, and assign
		/// that. The setter takes any IEnumerable, so if a LINQ query is assigned, it is
		/// re-evaluated on each enumeration.
		/// </summary>
		public IEnumerable<Identity> ActionDefinition { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Behavior { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OccurrenceDefinition { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Single-valued references like this one have no initializer, so they hold
		/// default(Identity) until assigned. Code reading them must handle that default, unlike the
		/// collection properties, which always start non-null.
		/// </summary>
		public Identity IndividualDefinition { get; set; }
		/// <summary>
		/// Boolean flags default to false, so an instance where a flag was never set cannot be told
		/// apart from one explicitly set to false.
		/// </summary>
		public bool IsIndividual { get; set; }
		/// <summary>
		/// Enum-typed properties start at the enum's zero value, which is whichever member maps to
		/// 0, not necessarily the first one listed.
		/// </summary>
		public PortionKind PortionKind { get; set; }
		public Identity OwningType { get; set; }
		public bool IsUnique { get; set; }
		public bool IsOrdered { get; set; }
		/// <summary>
		/// This collection and the other collections in the class are independent properties;
		/// nothing here keeps them consistent with each other or with the single-valued references.
		/// </summary>
		public IEnumerable<Identity> Type { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedRedefinition { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedSubsetting { get; set; } = Enumerable.Empty<Identity>();
		public Identity OwningFeatureMembership { get; set; }
		public bool IsComposite { get; set; }
		public bool IsEnd { get; set; }
		public Identity EndOwningType { get; set; }
		public IEnumerable<Identity> OwnedTyping { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> FeaturingType { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedTypeFeaturing { get; set; } = Enumerable.Empty<Identity>();
		public bool IsDerived { get; set; }
		public IEnumerable<Identity> ChainingFeature { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedFeatureInverting { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedFeatureChaining { get; set; } = Enumerable.Empty<Identity>();
		public bool IsPortion { get; set; }
		public bool IsVariable { get; set; }
		public bool IsConstant { get; set; }
		public Identity OwnedReferenceSubsetting { get; set; }
		public Identity FeatureTarget { get; set; }
		public Identity CrossFeature { get; set; }
		/// <summary>
		/// Like PortionKind, Direction starts at the zero value of FeatureDirectionKind until a
		/// caller assigns it.
		/// </summary>
		public FeatureDirectionKind Direction { get; set; }
		public Identity OwnedCrossSubsetting { get; set; }
		public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();
		public bool IsAbstract { get; set; }
		public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();
		public bool IsSufficient { get; set; }
		public Identity OwnedConjugator { get; set; }
		public bool IsConjugated { get; set; }
		public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
		public Identity Multiplicity { get; set; }
		public IEnumerable<Identity> UnioningType { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedIntersecting { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> IntersectingType { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedUnioning { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedDisjoining { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> FeatureMembership { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> DifferencingType { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedDifferencing { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> DirectedFeature { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Membership { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedImport { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Member { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedMember { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedMembership { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> ImportedMembership { get; set; } = Enumerable.Empty<Identity>();
		public Identity OwningMembership { get; set; }
		public Identity OwningRelationship { get; set; }
		public Identity OwningNamespace { get; set; }
		/// <summary>
		/// ElementId is a plain string and is not initialized, so it is null on a new instance.
		/// Nothing here checks it for uniqueness or format, so callers that key on it must supply
		/// it themselves.
		/// </summary>
		public string ElementId { get; set; }
		public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
		public Identity Owner { get; set; }
		public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// AliasIds is the one collection of strings rather than Identity values. It also defaults
		/// to an empty sequence, so it can be enumerated before any alias is assigned.
		/// </summary>
		public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
		/// <summary>
		/// DeclaredShortName, DeclaredName, ShortName, Name and QualifiedName are independent
		/// strings that start as null. Nothing here derives any of them from the others, so setting
		/// DeclaredName leaves Name unchanged, and callers must set each one they need.
		/// </summary>
		public string DeclaredShortName { get; set; }
		public string DeclaredName { get; set; }
		public string ShortName { get; set; }
		public string Name { get; set; }
		public string QualifiedName { get; set; }
		/// <summary>
		/// Like the flags above, IsImpliedIncluded, IsLibraryElement, MayTimeVary and IsReference
		/// start false and are never set by this class.
		/// </summary>
		public bool IsImpliedIncluded { get; set; }
		public bool IsLibraryElement { get; set; }
		public bool MayTimeVary { get; set; }
		public bool IsReference { get; set; }
		/// <summary>
		/// Variant and VariantMembership follow the same empty-sequence default as the other
		/// collections and are replaced wholesale on assignment.
		/// </summary>
		public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// OwningDefinition and OwningUsage are separate single references; nothing here prevents
		/// both or neither from being set.
		/// </summary>
		public Identity OwningDefinition { get; set; }
		public Identity OwningUsage { get; set; }
		public IEnumerable<Identity> Definition { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// The Nested* collections from here down are each independent empty-by-default sequences.
		/// Nothing here filters NestedUsage into them, so each one has to be assigned separately.
		/// </summary>
		public IEnumerable<Identity> NestedUsage { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedReference { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedAttribute { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedEnumeration { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedOccurrence { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedItem { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedPart { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedPort { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedConnection { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedFlow { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedInterface { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedAllocation { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedAction { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedState { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedTransition { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedCalculation { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedConstraint { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedRequirement { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedConcern { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedCase { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedAnalysisCase { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedVerificationCase { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedUseCase { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedView { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedViewpoint { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedRendering { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> NestedMetadata { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// IsVariation is the last property and, like the other booleans, defaults to false.
		/// </summary>
		public bool IsVariation { get; set; }
	}
}
