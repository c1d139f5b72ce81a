/*
 * Holds a flat snapshot of one element as plain settable properties, with no methods, validation
 * or computed values. References to other elements are stored as Identity values, either singly or
 * as sequences, alongside booleans, strings and one FeatureDirectionKind. Every sequence property
 * starts as an empty sequence, while single references, strings and the enum start at their type
 * defaults. A reader can therefore enumerate any collection without a null check, unless a caller
 * has assigned null. No property reads or updates another, so whoever fills the object is
 * responsible for keeping related values consistent.
 */
using System.Linq;
using System.Collections.Generic;
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// The class declares no constructor, so the implicit parameterless one runs the initializers
    /// below. It can be filled through object initializers or any code that sets public properties.
    /// </summary>
    public class DtoBindingConnectorAsUsage: IDtoBase
    {
        /// <summary>
        /// The initializer runs at construction, so a new instance yields zero items here.
        /// Assigning later replaces the whole sequence rather than adding to it. The assigned
        /// IEnumerable is stored as given, so a deferred LINQ query is re-run on each enumeration
        /// and sees later changes to its source.
        /// </summary>
        public IEnumerable<Identity> RelatedFeature { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Association { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ConnectorEnd { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// Single reference properties have no initializer, so they hold default(Identity) until
        /// set. Readers must handle that value, unlike the sequence properties, which start empty.
        /// </summary>
        public Identity SourceFeature { get; set; }
        public IEnumerable<Identity> TargetFeature { get; set; } = Enumerable.Empty<Identity>();
        public Identity DefaultFeaturingType { get; set; }
        public Identity OwningType { get; set; }
        /// <summary>
        /// Boolean flags default to false. Nothing in the class derives them from other properties,
        /// so IsUnique and IsOrdered stay whatever was assigned, regardless of how many Type
        /// entries exist.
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
        public Identity OwnedReferenceSubsetting { get; set; }
        public Identity FeatureTarget { get; set; }
        public Identity CrossFeature { get; set; }
        /// <summary>
        /// Direction is the only enum-typed property. Left unassigned, it holds the enum's zero
        /// value, so an unset direction cannot be told apart from one explicitly set to that
        /// member.
        /// </summary>
        public FeatureDirectionKind Direction { get; set; }
        public Identity OwnedCrossSubsetting { get; set; }
        public IEnumerable<Identity> RelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Target { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Source { get; set; } = Enumerable.Empty<Identity>();
        public Identity OwningRelatedElement { get; set; }
        public IEnumerable<Identity> OwnedRelatedElement { get; set; } = Enumerable.Empty<Identity>();
        public bool IsImplied { get; set; }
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
        /// Multiplicity is a single reference with no initializer, so it stays default(Identity)
        /// until assigned. Nothing here checks it against IsUnique, IsOrdered or the sequence
        /// lengths.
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
        /// <summary>
        /// OwningRelationship, OwningNamespace and Owner are set independently. No code here
        /// requires Owner to match either of the others, so a partially filled object can carry one
        /// without the rest.
        /// </summary>
        public Identity OwningRelationship { get; set; }
        public Identity OwningNamespace { get; set; }
        /// <summary>
        /// ElementId is a plain string rather than an Identity, and it is null until set. Nothing
        /// here checks its format or uniqueness, or ties it to the Identity values held in other
        /// properties.
        /// </summary>
        public string ElementId { get; set; }
        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();
        public Identity Owner { get; set; }
        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();
        /// <summary>
        /// AliasIds is the only sequence of strings rather than Identity values. Like the others it
        /// starts empty, not null.
        /// </summary>
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();
        public string DeclaredShortName { get; set; }
        /// <summary>
        /// DeclaredShortName, DeclaredName, ShortName, Name and QualifiedName are separate strings
        /// that all default to null. The class does not compute Name from DeclaredName or
        /// QualifiedName from the owner, so these values may disagree or be missing.
        /// </summary>
        public string DeclaredName { get; set; }
        public string ShortName { get; set; }
        public string Name { get; set; }
        public string QualifiedName { get; set; }
        public bool IsImpliedIncluded { get; set; }
        public bool IsLibraryElement { get; set; }
        public bool MayTimeVary { get; set; }
        public bool IsReference { get; set; }
        /// <summary>
        /// The Variant and Nested sequences below share the same empty default. Each is
        /// independent, so an Identity may appear in several of them or in none, and nothing keeps
        /// them in step with OwnedFeature, OwnedMember or Usage.
        /// </summary>
        public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();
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
        /// <summary>
        /// IsVariation defaults to false like the other flags and is not checked against Variant or
        /// VariantMembership. A true flag with empty sequences, or the reverse, is accepted as is.
        /// </summary>
        public bool IsVariation { get; set; }
    }
}
