/*
 * Stores one model element's data as a flat set of properties, with no behaviour beyond keeping
 * and returning values. Each public property is a plain getter and setter over its own private
 * field, so nothing is validated, copied or computed on the way in or out. Links to other elements
 * are kept as Identity values, either one at a time or in sequences, next to boolean flags, two
 * enum values and several name strings. A new instance starts with empty sequences, default
 * Identity and enum values, false flags and null strings. No property is tied to another, so
 * callers must keep related values consistent themselves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace MelteBex.DataModels.MySysML2.DTO;

/// <summary>
/// The class has only the implicit parameterless constructor, so an instance starts in the default
/// state described above and is filled through the public setters, for example by an object
/// initializer or by a serializer that writes through property setters.
/// </summary>
public class DtoDecisionNode : IDtoBase
{
    /// <summary>
    /// Sequence fields like this one start as Enumerable.Empty, a cached read-only empty sequence
    /// shared by every instance, so a fresh object can be enumerated without a null check; callers
    /// replace the sequence rather than add to it.
    /// </summary>
    private IEnumerable<Identity> actionDefinition = Enumerable.Empty<Identity>();
    /// <summary>
    /// The setter stores the caller's reference as it is. A list the caller keeps changing stays
    /// visible through this property, and a lazy LINQ query is re-run on every enumeration.
    /// Assigning null replaces the empty default, and the getter then returns null.
    /// </summary>
    public IEnumerable<Identity> ActionDefinition
        { get => actionDefinition; set => actionDefinition = value; }

    private IEnumerable<Identity> behavior = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Behavior
        { get => behavior; set => behavior = value; }

    /// <summary>
    /// Parameter is not linked to the Input and Output sequences further down; each is assigned
    /// separately, so filling one leaves the others as they were.
    /// </summary>
    private IEnumerable<Identity> parameter = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Parameter
        { get => parameter; set => parameter = value; }

    private IEnumerable<Identity> occurrenceDefinition = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OccurrenceDefinition
        { get => occurrenceDefinition; set => occurrenceDefinition = value; }

    /// <summary>
    /// Single Identity fields like this one have no initializer and hold default(Identity) until
    /// set. That is null if Identity is a reference type, or a zero-filled value if it is a struct.
    /// </summary>
    private Identity individualDefinition;
    public Identity IndividualDefinition
        { get => individualDefinition; set => individualDefinition = value; }

    /// <summary>
    /// Boolean flags start false. IsIndividual is not checked against IndividualDefinition, so
    /// either can be set without the other.
    /// </summary>
    private bool isIndividual;
    public bool IsIndividual
        { get => isIndividual; set => isIndividual = value; }

    /// <summary>
    /// With no initializer, this holds the enum's zero value: the member defined as 0, or an
    /// unnamed 0 if none is. C# does not range-check enums, so the setter also accepts values
    /// outside the named members.
    /// </summary>
    private PortionKind portionKind;
    public PortionKind PortionKind
        { get => portionKind; set => portionKind = value; }

    private Identity owningType;
    public Identity OwningType
        { get => owningType; set => owningType = value; }

    /// <summary>
    /// IsUnique and IsOrdered are independent flags that both start false; setting one does not
    /// change the other or any sequence in the class.
    /// </summary>
    private bool isUnique;
    public bool IsUnique
        { get => isUnique; set => isUnique = value; }

    private bool isOrdered;
    public bool IsOrdered
        { get => isOrdered; set => isOrdered = value; }

    /// <summary>
    /// Type and OwnedTyping further down are separate fields, so one is not derived from the other.
    /// </summary>
    private IEnumerable<Identity> type = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Type
        { get => type; set => type = value; }

    private IEnumerable<Identity> ownedRedefinition = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedRedefinition
        { get => ownedRedefinition; set => ownedRedefinition = value; }

    private IEnumerable<Identity> ownedSubsetting = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedSubsetting
        { get => ownedSubsetting; set => ownedSubsetting = value; }

    private Identity owningFeatureMembership;
    public Identity OwningFeatureMembership
        { get => owningFeatureMembership; set => owningFeatureMembership = value; }

    /// <summary>
    /// IsComposite and IsReference further down are stored separately, and nothing stops both from
    /// being true at once.
    /// </summary>
    private bool isComposite;
    public bool IsComposite
        { get => isComposite; set => isComposite = value; }

    /// <summary>
    /// IsEnd is not kept in step with EndOwningType; an instance can be flagged as an end with no
    /// end owning type set, or the reverse.
    /// </summary>
    private bool isEnd;
    public bool IsEnd
        { get => isEnd; set => isEnd = value; }

    private Identity endOwningType;
    public Identity EndOwningType
        { get => endOwningType; set => endOwningType = value; }

    private IEnumerable<Identity> ownedTyping = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedTyping
        { get => ownedTyping; set => ownedTyping = value; }

    private IEnumerable<Identity> featuringType = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> FeaturingType
        { get => featuringType; set => featuringType = value; }

    private IEnumerable<Identity> ownedTypeFeaturing = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedTypeFeaturing
        { get => ownedTypeFeaturing; set => ownedTypeFeaturing = value; }

    /// <summary>
    /// IsDerived only records a flag; no property in this class is computed from other values
    /// because of it.
    /// </summary>
    private bool isDerived;
    public bool IsDerived
        { get => isDerived; set => isDerived = value; }

    /// <summary>
    /// A sequence keeps whatever order and contents the assigned value yields. The class neither
    /// sorts nor removes duplicates, so two identical Identity entries stay two entries.
    /// </summary>
    private IEnumerable<Identity> chainingFeature = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> ChainingFeature
        { get => chainingFeature; set => chainingFeature = value; }

    private IEnumerable<Identity> ownedFeatureInverting = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFeatureInverting
        { get => ownedFeatureInverting; set => ownedFeatureInverting = value; }

    private IEnumerable<Identity> ownedFeatureChaining = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFeatureChaining
        { get => ownedFeatureChaining; set => ownedFeatureChaining = value; }

    /// <summary>
    /// IsPortion and PortionKind are independent: PortionKind still holds the enum's zero value
    /// when IsPortion is false, and both can be set in either order.
    /// </summary>
    private bool isPortion;
    public bool IsPortion
        { get => isPortion; set => isPortion = value; }

    /// <summary>
    /// IsVariable and IsConstant are separate flags with no check between them, so both can be true
    /// at once.
    /// </summary>
    private bool isVariable;
    public bool IsVariable
        { get => isVariable; set => isVariable = value; }

    private bool isConstant;
    public bool IsConstant
        { get => isConstant; set => isConstant = value; }

    private Identity ownedReferenceSubsetting;
    public Identity OwnedReferenceSubsetting
        { get => ownedReferenceSubsetting; set => ownedReferenceSubsetting = value; }

    private Identity featureTarget;
    public Identity FeatureTarget
        { get => featureTarget; set => featureTarget = value; }

    private Identity crossFeature;
    public Identity CrossFeature
        { get => crossFeature; set => crossFeature = value; }

    /// <summary>
    /// Direction, like PortionKind, starts at FeatureDirectionKind's zero value and accepts any
    /// value of that enum type, including unnamed ones.
    /// </summary>
    private FeatureDirectionKind direction;
    public FeatureDirectionKind Direction
        { get => direction; set => direction = value; }

    private Identity ownedCrossSubsetting;
    public Identity OwnedCrossSubsetting
        { get => ownedCrossSubsetting; set => ownedCrossSubsetting = value; }

    private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedSpecialization
        { get => ownedSpecialization; set => ownedSpecialization = value; }

    private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFeatureMembership
        { get => ownedFeatureMembership; set => ownedFeatureMembership = value; }

    /// <summary>
    /// Feature and OwnedFeature below are filled separately. An owned feature does not appear in
    /// Feature unless the caller adds it there too.
    /// </summary>
    private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Feature
        { get => feature; set => feature = value; }

    private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedFeature
        { get => ownedFeature; set => ownedFeature = value; }

    private IEnumerable<Identity> input = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Input
        { get => input; set => input = value; }

    private IEnumerable<Identity> output = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Output
        { get => output; set => output = value; }

    /// <summary>
    /// IsAbstract is only stored. Nothing in this class reads it or blocks setting other data while
    /// it is true.
    /// </summary>
    private bool isAbstract;
    public bool IsAbstract
        { get => isAbstract; set => isAbstract = value; }

    private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> InheritedMembership
        { get => inheritedMembership; set => inheritedMembership = value; }

    private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> EndFeature
        { get => endFeature; set => endFeature = value; }

    private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedEndFeature
        { get => ownedEndFeature; set => ownedEndFeature = value; }

    private bool isSufficient;
    public bool IsSufficient
        { get => isSufficient; set => isSufficient = value; }

    /// <summary>
    /// OwnedConjugator and IsConjugated below are not kept in step, so a set conjugator with
    /// IsConjugated left false is accepted as it is.
    /// </summary>
    private Identity ownedConjugator;
    public Identity OwnedConjugator
        { get => ownedConjugator; set => ownedConjugator = value; }

    private bool isConjugated;
    public bool IsConjugated
        { get => isConjugated; set => isConjugated = value; }

    private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> InheritedFeature
        { get => inheritedFeature; set => inheritedFeature = value; }

    /// <summary>
    /// Multiplicity holds a single Identity rather than a sequence, so assigning it replaces any
    /// earlier value.
    /// </summary>
    private Identity multiplicity;
    public Identity Multiplicity
        { get => multiplicity; set => multiplicity = value; }

    private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> UnioningType
        { get => unioningType; set => unioningType = value; }

    private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedIntersecting
        { get => ownedIntersecting; set => ownedIntersecting = value; }

    private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> IntersectingType
        { get => intersectingType; set => intersectingType = value; }

    private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedUnioning
        { get => ownedUnioning; set => ownedUnioning = value; }

    private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedDisjoining
        { get => ownedDisjoining; set => ownedDisjoining = value; }

    /// <summary>
    /// FeatureMembership, OwnedFeatureMembership and the general Membership sequences are separate
    /// fields; none is computed as a subset or union of another.
    /// </summary>
    private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> FeatureMembership
        { get => featureMembership; set => featureMembership = value; }

    private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> DifferencingType
        { get => differencingType; set => differencingType = value; }

    private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedDifferencing
        { get => ownedDifferencing; set => ownedDifferencing = value; }

    private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> DirectedFeature
        { get => directedFeature; set => directedFeature = value; }

    private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Membership
        { get => membership; set => membership = value; }

    private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedImport
        { get => ownedImport; set => ownedImport = value; }

    private IEnumerable<Identity> member = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Member
        { get => member; set => member = value; }

    private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedMember
        { get => ownedMember; set => ownedMember = value; }

    private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedMembership
        { get => ownedMembership; set => ownedMembership = value; }

    private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> ImportedMembership
        { get => importedMembership; set => importedMembership = value; }

    private Identity owningMembership;
    public Identity OwningMembership
        { get => owningMembership; set => owningMembership = value; }

    private Identity owningRelationship;
    public Identity OwningRelationship
        { get => owningRelationship; set => owningRelationship = value; }

    private Identity owningNamespace;
    public Identity OwningNamespace
        { get => owningNamespace; set => owningNamespace = value; }

    /// <summary>
    /// ElementId is a nullable string that stays null until set. Any value is accepted, including
    /// an empty string, and nothing here checks that ids are unique across instances.
    /// </summary>
    private string? elementId;
    public string? ElementId
        { get => elementId; set => elementId = value; }

    /// <summary>
    /// OwnedRelationship, Owner and OwnedElement below are stored separately, so setting Owner does
    /// not add this instance to that owner's data or change any ownership sequence here.
    /// </summary>
    private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedRelationship
        { get => ownedRelationship; set => ownedRelationship = value; }

    private Identity owner;
    public Identity Owner
        { get => owner; set => owner = value; }

    private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedElement
        { get => ownedElement; set => ownedElement = value; }

    private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Documentation
        { get => documentation; set => documentation = value; }

    private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> OwnedAnnotation
        { get => ownedAnnotation; set => ownedAnnotation = value; }

    private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> TextualRepresentation
        { get => textualRepresentation; set => textualRepresentation = value; }

    /// <summary>
    /// AliasIds is the only sequence of plain strings. It has the same shared empty default, and
    /// duplicate strings are kept as given.
    /// </summary>
    private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
    public IEnumerable<string> AliasIds
        { get => aliasIds; set => aliasIds = value; }

    /// <summary>
    /// The name properties are independent. Name is not derived from DeclaredName, ShortName is not
    /// derived from DeclaredShortName, and QualifiedName is not built from the owning namespace, so
    /// each must be assigned on its own.
    /// </summary>
    private string? declaredShortName;
    public string? DeclaredShortName
        { get => declaredShortName; set => declaredShortName = value; }

    private string? declaredName;
    public string? DeclaredName
        { get => declaredName; set => declaredName = value; }

    private string? shortName;
    public string? ShortName
        { get => shortName; set => shortName = value; }

    private string? name;
    public string? Name
        { get => name; set => name = value; }

    private string? qualifiedName;
    public string? QualifiedName
        { get => qualifiedName; set => qualifiedName = value; }

    /// <summary>
    /// IsImpliedIncluded, IsLibraryElement and MayTimeVary are plain stored flags that start false;
    /// no other property is read or changed when they are set.
    /// </summary>
    private bool isImpliedIncluded;
    public bool IsImpliedIncluded
        { get => isImpliedIncluded; set => isImpliedIncluded = value; }

    private bool isLibraryElement;
    public bool IsLibraryElement
        { get => isLibraryElement; set => isLibraryElement = value; }

    private bool mayTimeVary;
    public bool MayTimeVary
        { get => mayTimeVary; set => mayTimeVary = value; }

    private bool isReference;
    public bool IsReference
        { get => isReference; set => isReference = value; }

    /// <summary>
    /// Variant and VariantMembership are separate sequences; filling one leaves the other at its
    /// empty default.
    /// </summary>
    private IEnumerable<Identity> variant = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Variant
        { get => variant; set => variant = value; }

    private IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> VariantMembership
        { get => variantMembership; set => variantMembership = value; }

    /// <summary>
    /// OwningDefinition and OwningUsage can both be set or both left at the default; the class does
    /// not require exactly one of them.
    /// </summary>
    private Identity owningDefinition;
    public Identity OwningDefinition
        { get => owningDefinition; set => owningDefinition = value; }

    private Identity owningUsage;
    public Identity OwningUsage
        { get => owningUsage; set => owningUsage = value; }

    /// <summary>
    /// Definition and Usage start empty and are assigned independently of the Nested sequences that
    /// follow.
    /// </summary>
    private IEnumerable<Identity> definition = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Definition
        { get => definition; set => definition = value; }

    private IEnumerable<Identity> usage = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> Usage
        { get => usage; set => usage = value; }

    private IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> DirectedUsage
        { get => directedUsage; set => directedUsage = value; }

    /// <summary>
    /// Each Nested sequence is its own field. NestedUsage is not computed as the union of the more
    /// specific lists below, and one Identity may appear in several of them if the caller puts it
    /// there.
    /// </summary>
    private IEnumerable<Identity> nestedUsage = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedUsage
        { get => nestedUsage; set => nestedUsage = value; }

    private IEnumerable<Identity> nestedReference = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedReference
        { get => nestedReference; set => nestedReference = value; }

    private IEnumerable<Identity> nestedAttribute = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedAttribute
        { get => nestedAttribute; set => nestedAttribute = value; }

    private IEnumerable<Identity> nestedEnumeration = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedEnumeration
        { get => nestedEnumeration; set => nestedEnumeration = value; }

    private IEnumerable<Identity> nestedOccurrence = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedOccurrence
        { get => nestedOccurrence; set => nestedOccurrence = value; }

    private IEnumerable<Identity> nestedItem = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedItem
        { get => nestedItem; set => nestedItem = value; }

    private IEnumerable<Identity> nestedPart = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedPart
        { get => nestedPart; set => nestedPart = value; }

    private IEnumerable<Identity> nestedPort = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedPort
        { get => nestedPort; set => nestedPort = value; }

    private IEnumerable<Identity> nestedConnection = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedConnection
        { get => nestedConnection; set => nestedConnection = value; }

    private IEnumerable<Identity> nestedFlow = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedFlow
        { get => nestedFlow; set => nestedFlow = value; }

    private IEnumerable<Identity> nestedInterface = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedInterface
        { get => nestedInterface; set => nestedInterface = value; }

    private IEnumerable<Identity> nestedAllocation = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedAllocation
        { get => nestedAllocation; set => nestedAllocation = value; }

    /// <summary>
    /// NestedAction, NestedState and NestedTransition have the same defaults and rules as the other
    /// Nested sequences: empty at first, stored by reference when set, and never checked against
    /// each other.
    /// </summary>
    private IEnumerable<Identity> nestedAction = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedAction
        { get => nestedAction; set => nestedAction = value; }

    private IEnumerable<Identity> nestedState = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedState
        { get => nestedState; set => nestedState = value; }

    private IEnumerable<Identity> nestedTransition = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedTransition
        { get => nestedTransition; set => nestedTransition = value; }

    private IEnumerable<Identity> nestedCalculation = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedCalculation
        { get => nestedCalculation; set => nestedCalculation = value; }

    private IEnumerable<Identity> nestedConstraint = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedConstraint
        { get => nestedConstraint; set => nestedConstraint = value; }

    private IEnumerable<Identity> nestedRequirement = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedRequirement
        { get => nestedRequirement; set => nestedRequirement = value; }

    private IEnumerable<Identity> nestedConcern = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedConcern
        { get => nestedConcern; set => nestedConcern = value; }

    private IEnumerable<Identity> nestedCase = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedCase
        { get => nestedCase; set => nestedCase = value; }

    private IEnumerable<Identity> nestedAnalysisCase = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedAnalysisCase
        { get => nestedAnalysisCase; set => nestedAnalysisCase = value; }

    /// <summary>
    /// NestedVerificationCase and NestedUseCase are not checked against NestedCase or
    /// NestedAnalysisCase; each list holds exactly what was last assigned to it.
    /// </summary>
    private IEnumerable<Identity> nestedVerificationCase = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedVerificationCase
        { get => nestedVerificationCase; set => nestedVerificationCase = value; }

    private IEnumerable<Identity> nestedUseCase = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedUseCase
        { get => nestedUseCase; set => nestedUseCase = value; }

    private IEnumerable<Identity> nestedView = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedView
        { get => nestedView; set => nestedView = value; }

    private IEnumerable<Identity> nestedViewpoint = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedViewpoint
        { get => nestedViewpoint; set => nestedViewpoint = value; }

    private IEnumerable<Identity> nestedRendering = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedRendering
        { get => nestedRendering; set => nestedRendering = value; }

    /// <summary>
    /// NestedMetadata, the last sequence, also starts as the shared empty sequence and keeps the
    /// caller's reference when set.
    /// </summary>
    private IEnumerable<Identity> nestedMetadata = Enumerable.Empty<Identity>();
    public IEnumerable<Identity> NestedMetadata
        { get => nestedMetadata; set => nestedMetadata = value; }

    /// <summary>
    /// IsVariation is stored without any check against Variant or VariantMembership, so it can be
    /// true while both are empty, or false while they hold entries.
    /// </summary>
    private bool isVariation;
    public bool IsVariation
        { get => isVariation; set => isVariation = value; }

}
