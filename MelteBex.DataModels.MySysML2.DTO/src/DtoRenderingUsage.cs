/*
 * Holds the data for a single model element as a flat set of public get/set auto-properties, with
 * no methods and no logic. Links to other elements are stored as Identity values: single links in
 * nullable properties, groups of links in IEnumerable<Identity> sequences. Flags, two enum kinds
 * and several name strings sit alongside these links. Any caller may set any property in any
 * order, and nothing here ties one property's value to another's. Sequence properties start out
 * empty, while single links and most strings start out null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implementing IDtoBase lets instances go wherever that interface is expected. The class has
    /// only the implicit parameterless constructor, so values are filled in after construction,
    /// usually with an object initializer.
    /// </summary>
    public class DtoRenderingUsage : IDtoBase
    {
        /// <summary>
        /// Enumerable.Empty gives an empty sequence, so a freshly built object can be enumerated
        /// without a null check. That holds until a setter assigns null. A setter swaps the whole
        /// sequence. Because the type is IEnumerable, readers get no Add method. If a lazy LINQ
        /// query is assigned, it runs again on each enumeration.
        /// </summary>
        public IEnumerable<Identity> PartDefinition { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ItemDefinition { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OccurrenceDefinition { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// A null single link means there is no such reference, so readers must check for null
        /// before use. This differs from the sequence properties, which use an empty sequence
        /// rather than null.
        /// </summary>
        public Identity? IndividualDefinition { get; set; }
        /// <summary>
        /// Boolean flags start as false when they are not set. A reader cannot tell an explicit
        /// false from a flag that was never assigned.
        /// </summary>
        public bool IsIndividual { get; set; }
        /// <summary>
        /// There is no initializer here, so the property holds the enum's zero value until it is
        /// assigned.
        /// </summary>
        public PortionKind PortionKind { get; set; }
        public bool MayTimeVary { get; set; }
        public bool IsReference { get; set; }
        /// <summary>
        /// The variant links are separate sequences and are not derived from each other. Setting
        /// Variant does not fill VariantMembership.
        /// </summary>
        public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
        public Identity? OwningDefinition { get; set; }
        public Identity? OwningUsage { get; set; }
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
        /// <summary>
        /// No code connects this flag to the Variant or VariantMembership sequences. For example,
        /// IsVariation can be false while Variant holds entries, so keeping them consistent is up
        /// to the code that fills the object.
        /// </summary>
        public bool IsVariation { get; set; }
        public Identity? OwningType { get; set; }
        public bool IsUnique { get; set; }
        public bool IsOrdered { get; set; }
        /// <summary>
        /// Type and the typing, redefinition and subsetting sequences are stored just as they are
        /// given. Nothing here removes duplicates or enforces an order, even when IsOrdered or
        /// IsUnique are set.
        /// </summary>
        public IEnumerable<Identity> Type { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRedefinition { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSubsetting { get; set; } = Enumerable.Empty<Identity>();
        public Identity? OwningFeatureMembership { get; set; }
        public bool IsComposite { get; set; }
        public bool IsEnd { get; set; }
        public Identity? EndOwningType { get; set; }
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
        public Identity? OwnedReferenceSubsetting { get; set; }
        public Identity? FeatureTarget { get; set; }
        public Identity? CrossFeature { get; set; }
        /// <summary>
        /// On a non-nullable enum, default! gives the same zero value that PortionKind gets with no
        /// initializer. The ! has no effect here.
        /// </summary>
        public FeatureDirectionKind Direction { get; set; } = default!;
        public Identity? OwnedCrossSubsetting { get; set; }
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
        public Identity? OwnedConjugator { get; set; }
        public bool IsConjugated { get; set; }
        public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Multiplicity is a single optional link and not a sequence, so at most one reference is
        /// held.
        /// </summary>
        public Identity? Multiplicity { get; set; }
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
        /// <summary>
        /// Member, OwnedMember and the membership sequences are independent properties. For
        /// example, adding to OwnedMember does not change Member, so whoever fills the object must
        /// set each one.
        /// </summary>
        public IEnumerable<Identity> Member { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership { get; set; } = Enumerable.Empty<Identity>();
        public Identity? OwningMembership { get; set; }
        public Identity? OwningRelationship { get; set; }
        public Identity? OwningNamespace { get; set; }
        /// <summary>
        /// default! silences the nullability warning, but ElementId is still null at run time until
        /// it is assigned. Code that builds the object must set it before readers rely on the
        /// non-nullable annotation.
        /// </summary>
        public string ElementId { get; set; } = default!;
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity? Owner { get; set; }
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Alias ids are plain strings rather than Identity values. They start as an empty
        /// sequence.
        /// </summary>
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
        /// <summary>
        /// The name strings are stored separately and are nullable. Name and ShortName are not
        /// computed here from DeclaredName or DeclaredShortName. Each keeps whatever value it was
        /// given, and each stays null if it was never set.
        /// </summary>
        public string? DeclaredShortName { get; set; }
        public string? DeclaredName { get; set; }
        public string? ShortName { get; set; }
        public string? Name { get; set; }
        /// <summary>
        /// QualifiedName is stored as given. It is not built from Name or OwningNamespace.
        /// </summary>
        public string? QualifiedName { get; set; }
        public bool IsImpliedIncluded { get; set; }
        public bool IsLibraryElement { get; set; }
        /// <summary>
        /// RenderingDefinition is a nullable single link that follows the same null convention as
        /// OwningType and IndividualDefinition.
        /// </summary>
        public Identity? RenderingDefinition { get; set; }

    }
}
