/*
 * Holds one enumeration usage as a flat record of its own values and of references to related
 * elements, each reference carried as an Identity rather than as the related object. Every member
 * is an auto-property with a public getter and setter, and none reads or updates another. So
 * members that look derived, such as Name or Feature, hold only what the code filling the object
 * put there. Collection members start as empty sequences, while single references, flags, strings
 * and the direction start at their type defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
  /// <summary>
  /// Implements IDtoBase, so code that handles instances through that interface may depend on some
  /// of these members; check the interface before renaming or removing one.
  /// </summary>
  public class DtoEnumerationUsage : IDtoBase
  {
    /// <summary>
    /// Each many-valued reference starts as Enumerable.Empty, so reading it on a new instance
    /// yields zero items instead of a null reference. The setter still accepts null. The property
    /// stores the assigned sequence reference itself, so a caller that later changes a list it
    /// passed in changes what this object reports.
    /// </summary>
    public IEnumerable<Identity> AttributeDefinition { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// Flags like this one default to false, and nothing here checks that combinations agree;
    /// IsConstant and IsVariable, for example, can both be true at once.
    /// </summary>
    public Boolean IsReference { get; set; }
    public Boolean MayTimeVary { get; set; }
    public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// Single references are not initialised and hold the default value of Identity until set, so a
    /// consumer cannot tell an unset reference from one explicitly set to that default.
    /// </summary>
    public Identity OwningDefinition { get; set; }
    public Identity OwningUsage { get; set; }
    public IEnumerable<Identity> Definition { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();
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
    public Boolean IsVariation { get; set; }
    public Identity OwningType { get; set; }
    /// <summary>
    /// IsUnique and IsOrdered are plain stored values; they do not change how Type or any other
    /// sequence here is stored, ordered or checked for duplicates.
    /// </summary>
    public Boolean IsUnique { get; set; }
    public Boolean IsOrdered { get; set; }
    public IEnumerable<Identity> Type { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedRedefinition { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedSubsetting { get; set; } = Enumerable.Empty<Identity>();
    public Identity OwningFeatureMembership { get; set; }
    public Boolean IsComposite { get; set; }
    public Boolean IsEnd { get; set; }
    public Identity EndOwningType { get; set; }
    public IEnumerable<Identity> OwnedTyping { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> FeaturingType { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedTypeFeaturing { get; set; } = Enumerable.Empty<Identity>();
    public Boolean IsDerived { get; set; }
    public IEnumerable<Identity> ChainingFeature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFeatureInverting { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFeatureChaining { get; set; } = Enumerable.Empty<Identity>();
    public Boolean IsPortion { get; set; }
    public Boolean IsVariable { get; set; }
    public Boolean IsConstant { get; set; }
    public Identity OwnedReferenceSubsetting { get; set; }
    public Identity FeatureTarget { get; set; }
    public Identity CrossFeature { get; set; }
    /// <summary>
    /// Direction is a FeatureDirectionKind value rather than a reference and starts at that type's
    /// default; Input and Output below are kept separately, with no check that they agree with it.
    /// </summary>
    public FeatureDirectionKind Direction { get; set; }
    public Identity OwnedCrossSubsetting { get; set; }
    public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();
    public Boolean IsAbstract { get; set; }
    public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();
    public Boolean IsSufficient { get; set; }
    public Identity OwnedConjugator { get; set; }
    public Boolean IsConjugated { get; set; }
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
    /// ElementId is a plain string, unlike the Identity references, and starts as null; nothing
    /// here ties it to the Identity values that other instances hold when they point at this
    /// element.
    /// </summary>
    public String ElementId { get; set; }
    public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
    public Identity Owner { get; set; }
    public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
    /// <summary>
    /// AliasIds holds strings rather than Identity values and, like the reference collections,
    /// starts empty rather than null.
    /// </summary>
    public IEnumerable<String> AliasIds { get; set; } = Enumerable.Empty<String>();
    /// <summary>
    /// All five name strings start as null and are stored independently: setting DeclaredName does
    /// not fill Name, and QualifiedName is not built from OwningNamespace or any other member.
    /// </summary>
    public String DeclaredShortName { get; set; }
    public String DeclaredName { get; set; }
    public String ShortName { get; set; }
    public String Name { get; set; }
    public String QualifiedName { get; set; }
    public Boolean IsImpliedIncluded { get; set; }
    public Boolean IsLibraryElement { get; set; }
    /// <summary>
    /// EnumerationDefinition is a single reference kept apart from the Definition and
    /// AttributeDefinition collections above and is not kept in step with them, so it can be set
    /// while those sequences stay empty.
    /// </summary>
    public Identity EnumerationDefinition { get; set; }
  }
}
