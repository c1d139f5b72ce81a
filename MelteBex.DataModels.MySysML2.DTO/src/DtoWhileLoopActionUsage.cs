/*
 * Holds the property values of one while-loop action usage as a plain data object. Related model
 * elements are referenced through Identity values, not object links, and aliases through strings.
 * Every collection starts as an empty sequence, each bool as false, each string as null, and each
 * enum at its zero value, so a newly built object already reads as a complete record. The class
 * has no methods and no checks, so keeping it consistent is up to whoever fills it and whoever
 * reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// Every member is an auto-property with a public getter and setter, so any code can replace
	/// any value after construction. The property initializers run first, and object-initializer
	/// assignments then overwrite them.
	/// </summary>
	public class DtoWhileLoopActionUsage : IDtoBase
	{
		/// <summary>
		/// Single-reference properties like this one have no initializer, so they keep the default
		/// value of Identity until something assigns them.
		/// </summary>
		public Identity BodyAction { get; set; }
		/// <summary>
		/// Enumerable.Empty gives a shared, cached empty sequence, so readers can enumerate without
		/// a null check. IEnumerable has no Add method, so to change the contents a caller builds a
		/// new sequence and assigns it. That assignment replaces the reference and never merges
		/// with the old contents.
		/// </summary>
		public IEnumerable<Identity> ActionDefinition { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Behavior { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OccurrenceDefinition { get; set; } = Enumerable.Empty<Identity>();
		public Identity IndividualDefinition { get; set; }
		/// <summary>
		/// An unassigned bool reads as false, so a false value cannot tell "explicitly false" apart
		/// from "never set".
		/// </summary>
		public bool IsIndividual { get; set; }
		/// <summary>
		/// With no initializer, this property holds default(PortionKind), the enum's zero value,
		/// whether or not that value is a named member.
		/// </summary>
		public PortionKind PortionKind { get; set; }
		public Identity OwningType { get; set; }
		public bool IsUnique { get; set; }
		public bool IsOrdered { get; set; }
		/// <summary>
		/// The setter accepts any IEnumerable, including a lazy LINQ query. Such a query runs again
		/// each time it is enumerated, so its results can change if its source changes after
		/// assignment.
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
		/// Like PortionKind, Direction starts at the zero value of FeatureDirectionKind until it is
		/// assigned.
		/// </summary>
		public FeatureDirectionKind Direction { get; set; }
		public Identity OwnedCrossSubsetting { get; set; }
		public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Feature and OwnedFeature are filled independently. Nothing here checks that one contains
		/// the other or that they match any membership list.
		/// </summary>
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
		/// <summary>
		/// Multiplicity holds a single Identity reference, not a range, so any bounds live in the
		/// element it points to.
		/// </summary>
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
		/// ElementId is null until it is assigned, and this class checks neither its format nor its
		/// uniqueness.
		/// </summary>
		public string ElementId { get; set; }
		/// <summary>
		/// OwnedRelationship, Owner and OwnedElement are stored separately. Updating one does not
		/// update the others.
		/// </summary>
		public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
		public Identity Owner { get; set; }
		public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// AliasIds is the only collection here that holds strings instead of Identity values. Like
		/// the others, it defaults to an empty sequence.
		/// </summary>
		public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
		/// <summary>
		/// DeclaredShortName, DeclaredName, ShortName, Name and QualifiedName are five independent
		/// strings. Nothing here derives Name from DeclaredName or builds QualifiedName, so each
		/// one must be set explicitly or it stays null.
		/// </summary>
		public string DeclaredShortName { get; set; }
		public string DeclaredName { get; set; }
		public string ShortName { get; set; }
		public string Name { get; set; }
		public string QualifiedName { get; set; }
		public bool IsImpliedIncluded { get; set; }
		public bool IsLibraryElement { get; set; }
		public bool MayTimeVary { get; set; }
		public bool IsReference { get; set; }
		public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
		public Identity OwningDefinition { get; set; }
		public Identity OwningUsage { get; set; }
		/// <summary>
		/// Definition is a separate list from ActionDefinition, OccurrenceDefinition and Type.
		/// Assigning one leaves the others unchanged.
		/// </summary>
		public IEnumerable<Identity> Definition { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Each Nested* list is an independent sequence. An entry placed in a specific list such as
		/// NestedAction is not added to NestedUsage automatically.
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
		/// IsVariation defaults to false. Nothing here checks it against the Variant or
		/// VariantMembership lists.
		/// </summary>
		public bool IsVariation { get; set; }
		/// <summary>
		/// WhileArgument and UntilArgument are independent single references. Nothing here requires
		/// either of them, or both, to be set.
		/// </summary>
		public Identity WhileArgument { get; set; }
		public Identity UntilArgument { get; set; }
	}
}
