/*
 * Holds one constraint usage as a flat record of plain properties: element references as Identity
 * values, sequences of them as IEnumerable<Identity>, plus flags, enum kinds and name strings. No
 * property carries logic or validation, and none is linked to another, so whatever fills an
 * instance decides whether it is consistent, and whatever reads it cannot assume that it is.
 * Sequence properties start as empty sequences, while single references, strings, bools and enums
 * start at their type defaults. An instance is made with the empty constructor and then filled one
 * property at a time.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// Implements IDtoBase. Every member below is an auto-property, so reading one returns exactly
	/// what was last assigned, and setting one changes no other property.
	/// </summary>
	public class DtoConstraintUsage : IDtoBase
	{
		/// <summary>
		/// Single references like this one have no initializer, so an unset one holds the default
		/// value of Identity; readers must treat that default as meaning not set.
		/// </summary>
		public Identity Predicate { get; set; }
		/// <summary>
		/// Each sequence property starts as Enumerable.Empty, so a fresh instance can be enumerated
		/// without null checks. The setter still accepts null, and after that the guarantee is
		/// gone. An assigned LINQ query is stored as it is and runs again on every enumeration.
		/// </summary>
		public IEnumerable<Identity> OccurrenceDefinition { get; set; } = Enumerable.Empty<Identity>();
		public Identity IndividualDefinition { get; set; }
		/// <summary>
		/// Booleans start false, so a flag that was never assigned reads the same as one that was
		/// explicitly set to false.
		/// </summary>
		public bool IsIndividual { get; set; }
		/// <summary>
		/// Enum properties such as this one and Direction hold the enum's zero value until they are
		/// assigned.
		/// </summary>
		public PortionKind PortionKind { get; set; }
		public Identity Function { get; set; }
		public Identity Result { get; set; }
		public bool IsModelLevelEvaluable { get; set; }
		public IEnumerable<Identity> Behavior { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
		public Identity OwningType { get; set; }
		public bool IsUnique { get; set; }
		public bool IsOrdered { get; set; }
		/// <summary>
		/// Type, OwnedTyping and Definition are separate sequences; nothing here keeps them in
		/// step, and filling one leaves the others empty.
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
		/// Multiplicity is a single reference rather than a sequence, so an element can carry at
		/// most one value here.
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
		/// ElementId is a plain string, not an Identity, and starts null; nothing here makes sure
		/// it is set, non-empty or unique.
		/// </summary>
		public string ElementId { get; set; }
		public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
		public Identity Owner { get; set; }
		public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// AliasIds is the only sequence of strings rather than Identity values; like the others,
		/// it starts empty.
		/// </summary>
		public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
		/// <summary>
		/// The declared and effective name pairs (DeclaredShortName and ShortName, DeclaredName and
		/// Name) are stored independently, and the class never derives one from the other, so each
		/// must be assigned on its own.
		/// </summary>
		public string DeclaredShortName { get; set; }
		public string DeclaredName { get; set; }
		public string ShortName { get; set; }
		public string Name { get; set; }
		/// <summary>
		/// QualifiedName is kept exactly as given and is never rebuilt from Name or
		/// OwningNamespace, so it can go stale if those change.
		/// </summary>
		public string QualifiedName { get; set; }
		public bool IsImpliedIncluded { get; set; }
		public bool IsLibraryElement { get; set; }
		public bool MayTimeVary { get; set; }
		public bool IsReference { get; set; }
		public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// OwningDefinition and OwningUsage are independent single references; nothing stops both
		/// from being set or both from being left unset.
		/// </summary>
		public Identity OwningDefinition { get; set; }
		public Identity OwningUsage { get; set; }
		public IEnumerable<Identity> Definition { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();
		public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// The Nested sequences are separate properties with no check that they agree with
		/// NestedUsage, OwnedFeature or one another. Each one defaults to empty on its own.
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
		/// <summary>
		/// ConstraintDefinition is a single reference, separate from the Definition sequence;
		/// setting one does not update the other.
		/// </summary>
		public Identity ConstraintDefinition { get; set; }

		/// <summary>
		/// Takes no arguments and does nothing. The property initializers have already run before
		/// this body, so a new instance holds empty sequences and default scalars.
		/// </summary>
		public DtoConstraintUsage()
		{
		}
	}
}
