/*
 * Holds one view usage element as plain data, with no behaviour of its own. Every reference to
 * another element is stored as an Identity value or a sequence of them rather than as a linked
 * object, alongside flags, two kind-typed fields and name strings. Nothing checks that related
 * properties agree, such as Owner against OwningNamespace or Name against DeclaredName, so whoever
 * fills the object decides what they hold. Multi-valued references start as empty sequences, so
 * readers can enumerate them without a null check unless a caller assigns null. Single-valued
 * references and strings start at their type's default value.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO;

/// <summary>
/// Implementing IDtoBase lets instances go wherever that interface is accepted. All state is public
/// get/set auto-properties, so any holder of a reference can replace any field at any time.
/// </summary>
public class DtoViewUsage : IDtoBase
{
	/// <summary>
	/// Enumerable.Empty returns a cached, shared empty sequence, and assigning a new value replaces
	/// it. The properties are typed IEnumerable, so a caller may assign a lazy LINQ query that is
	/// re-run on every enumeration. Materialise it with ToList or ToArray if repeated reads must
	/// return the same items.
	/// </summary>
	public IEnumerable<Identity> PartDefinition { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> ItemDefinition { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> OccurrenceDefinition { get; set; } = Enumerable.Empty<Identity>();
	/// <summary>
	/// IndividualDefinition has no initializer and starts at the default value of Identity.
	/// IsIndividual is a separate flag, and neither is set or checked from the other.
	/// </summary>
	public Identity IndividualDefinition { get; set; }
	public bool IsIndividual { get; set; }
	/// <summary>
	/// PortionKind and Direction start at the default value of their types. IsPortion is a separate
	/// flag, so a reader cannot infer one from another.
	/// </summary>
	public PortionKind PortionKind { get; set; }
	public bool MayTimeVary { get; set; }
	public bool IsReference { get; set; }
	public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
	public Identity OwningDefinition { get; set; }
	public Identity OwningUsage { get; set; }
	public IEnumerable<Identity> Definition { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();
	/// <summary>
	/// Each Nested list is an independent sequence. The same Identity may appear in NestedUsage and
	/// in a narrower list such as NestedPart, or in only one of them. Duplicates within a single
	/// list are also kept, because IEnumerable enforces no uniqueness.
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
	public bool IsVariation { get; set; }
	public Identity OwningType { get; set; }
	/// <summary>
	/// IsUnique and IsOrdered are stored flags only. They do not dedupe or sort Type or any other
	/// sequence here, which keep exactly the order and contents they were given.
	/// </summary>
	public bool IsUnique { get; set; }
	public bool IsOrdered { get; set; }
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
	/// <summary>
	/// The singular OwnedReferenceSubsetting and OwnedCrossSubsetting sit beside the plural
	/// OwnedSubsetting. They are set independently, so an Identity held in one is not added to the
	/// others.
	/// </summary>
	public Identity OwnedReferenceSubsetting { get; set; }
	public Identity FeatureTarget { get; set; }
	public Identity CrossFeature { get; set; }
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
	/// <summary>
	/// Multiplicity holds only an Identity reference. This object carries no lower or upper bound
	/// numbers for it.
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
	/// <summary>
	/// Derived-looking lists such as Member are not computed from Membership, OwnedMember or
	/// ImportedMembership. Setting one leaves the others unchanged, so the filler must keep them
	/// consistent if readers rely on that.
	/// </summary>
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
	/// ElementId is a plain string, while the references to other elements are Identity values. It
	/// starts as null, not empty, and its presence or uniqueness is not checked here.
	/// </summary>
	public string ElementId { get; set; }
	public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
	public Identity Owner { get; set; }
	public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
	/// <summary>
	/// AliasIds holds strings rather than Identity values, and like the other sequences it starts
	/// empty.
	/// </summary>
	public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
	/// <summary>
	/// The declared and effective name pairs and QualifiedName are independent strings, each null
	/// by default. Name is not derived from DeclaredName, nor ShortName from DeclaredShortName, so
	/// any fallback between them is up to the reader.
	/// </summary>
	public string DeclaredShortName { get; set; }
	public string DeclaredName { get; set; }
	public string ShortName { get; set; }
	public string Name { get; set; }
	public string QualifiedName { get; set; }
	public bool IsImpliedIncluded { get; set; }
	public bool IsLibraryElement { get; set; }
	/// <summary>
	/// ViewDefinition is not linked to the general Definition sequence, so an Identity may appear
	/// in both, either or neither. ViewRendering is likewise a single reference independent of
	/// NestedRendering.
	/// </summary>
	public Identity ViewDefinition { get; set; }
	public IEnumerable<Identity> SatisfiedViewpoint { get; set; } = Enumerable.Empty<Identity>();
	public IEnumerable<Identity> ExposedElement { get; set; } = Enumerable.Empty<Identity>();
	public Identity ViewRendering { get; set; }
	/// <summary>
	/// ViewCondition, like SatisfiedViewpoint and ExposedElement, starts empty. These sequences
	/// hold references only, so reaching the conditions or exposed elements themselves means
	/// resolving each Identity.
	/// </summary>
	public IEnumerable<Identity> ViewCondition { get; set; } = Enumerable.Empty<Identity>();
}
