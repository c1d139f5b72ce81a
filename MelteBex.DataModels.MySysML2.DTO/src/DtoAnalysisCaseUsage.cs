/*
 * Holds one analysis case usage as a flat set of settable properties, with no methods and no
 * validation. Each link to another model element is stored as an Identity value or a sequence of
 * them, not as an object reference. Flags, names and enum kinds are stored directly. Nothing is
 * computed between properties: Name and DeclaredName, or OwnedFeature and Feature, are separate
 * values that whoever fills the object must keep in agreement. Properties can be set in any order,
 * and instances share no state.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO;

/// <summary>
/// Implements IDtoBase with auto-implemented properties that all have public setters, so any caller
/// may overwrite any value at any time. Sequence properties start as Enumerable.Empty, so a fresh
/// instance can be enumerated without null checks. Single Identity, string, flag and enum
/// properties start at their type's default value.
/// </summary>
public class DtoAnalysisCaseUsage : IDtoBase
{
    public Identity ObjectiveRequirement { get; set; }
    public Identity CaseDefinition { get; set; }
    public Identity SubjectParameter { get; set; }
    /// <summary>
    /// Sequence properties are typed as IEnumerable, so an assigned lazy LINQ query is stored as it
    /// is and re-run on every enumeration; assign a materialized list or array when the source may
    /// change. Assigning null replaces the empty default, and a later foreach over it throws.
    /// </summary>
    public IEnumerable<Identity> ActorParameter { get; set; } = Enumerable.Empty<Identity>();
    public Identity CalculationDefinition { get; set; }
    public Identity Function { get; set; }
    public Identity Result { get; set; }
    /// <summary>
    /// Boolean flags default to false, so an unset flag cannot be told apart from one explicitly
    /// set to false.
    /// </summary>
    public bool IsModelLevelEvaluable { get; set; }
    public IEnumerable<Identity> ActionDefinition { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Behavior { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();
    public Identity OwningType { get; set; }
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
    public Identity OwnedReferenceSubsetting { get; set; }
    public Identity FeatureTarget { get; set; }
    public Identity CrossFeature { get; set; }
    /// <summary>
    /// Direction has no initializer, so an unset instance carries the enum's zero value rather than
    /// any marker that it was never assigned.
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
    /// ElementId is a plain string, unlike the Identity-typed references, and starts as null.
    /// Nothing here checks that it is present or unique.
    /// </summary>
    public string ElementId { get; set; }
    public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
    public Identity Owner { get; set; }
    public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// AliasIds is the only sequence of strings; like the Identity sequences, it starts empty
    /// rather than null.
    /// </summary>
    public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
    /// <summary>
    /// The five name strings are stored side by side with no derivation between them. Setting
    /// DeclaredName does not update Name or QualifiedName, and the code that fills this object
    /// decides each one.
    /// </summary>
    public string DeclaredShortName { get; set; }
    public string DeclaredName { get; set; }
    public string ShortName { get; set; }
    public string Name { get; set; }
    public string QualifiedName { get; set; }
    public bool IsImpliedIncluded { get; set; }
    public bool IsLibraryElement { get; set; }
    public IEnumerable<Identity> OccurrenceDefinition { get; set; } = Enumerable.Empty<Identity>();
    public Identity IndividualDefinition { get; set; }
    public bool IsIndividual { get; set; }
    /// <summary>
    /// PortionKind, like Direction, has no initializer and holds the enum's zero value until set.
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
    /// Each Nested sequence is an independent list of Identity values. None is filtered from
    /// NestedUsage or kept in step with it, so a usage listed in a narrower sequence such as
    /// NestedPart is not automatically present in the broader one.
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
    /// IsVariation is a flag like the others and is false until set. The class does not tie it to
    /// Variant or VariantMembership being non-empty.
    /// </summary>
    public bool IsVariation { get; set; }
    /// <summary>
    /// AnalysisCaseDefinition and ResultExpression are single references stored apart from
    /// CaseDefinition, CalculationDefinition and Result, so each must be set on its own even when
    /// several refer to the same element.
    /// </summary>
    public Identity AnalysisCaseDefinition { get; set; }
    public Identity ResultExpression { get; set; }
}
