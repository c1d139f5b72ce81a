/*
 * Holds a flat set of settable properties with no behavior. The properties are flags, strings, and
 * references to other elements kept as Identity values rather than live objects, so an instance
 * can be passed around or serialized without an object graph. Every sequence property starts as an
 * empty sequence, so enumerating one before it is assigned yields no items instead of failing.
 * Single Identity properties, strings and flags start at their type defaults. Nothing checks that
 * the sequences agree with each other or with the flags, so any consistency is up to the code that
 * fills the object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase, but no member here computes, validates or reads another. Properties can
    /// therefore be set in any order and read at any time without affecting each other.
    /// </summary>
    public class DtoReferenceUsage : IDtoBase
    {
        /// <summary>
        /// Starts false like every bool flag in this class; no member reads it or derives it from
        /// another.
        /// </summary>
        public bool MayTimeVary { get; set; }

        /// <summary>
        /// The sequence properties are typed as IEnumerable, which has no Add, so adding an element
        /// means assigning a whole new sequence. If a deferred LINQ query is assigned, it runs
        /// again on every enumeration and reflects later changes in its source.
        /// </summary>
        public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The single Identity properties have no initializer, so they hold the default value of
        /// Identity until set, and code reading them has to allow for that unset state.
        /// </summary>
        public Identity OwningDefinition { get; set; }

        public Identity OwningUsage { get; set; }

        /// <summary>
        /// Assigning null replaces the empty default, and the getter then returns null. The empty
        /// default only covers properties that were never assigned, not ones explicitly cleared.
        /// </summary>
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

        public bool IsVariation { get; set; }

        public Identity OwningType { get; set; }

        public bool IsUnique { get; set; }

        public bool IsOrdered { get; set; }

        /// <summary>
        /// Type and Definition are stored separately, and nothing here makes one follow from the
        /// other, so a filler has to set both.
        /// </summary>
        public IEnumerable<Identity> Type { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedRedefinition { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedSubsetting { get; set; } = Enumerable.Empty<Identity>();

        public Identity OwningFeatureMembership { get; set; }

        /// <summary>
        /// An unset flag and one explicitly set to false read the same, so these bools cannot show
        /// whether a value was ever supplied.
        /// </summary>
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
        /// Left at the default value of FeatureDirectionKind unless assigned, so an unset direction
        /// cannot be told apart from one set to that same value.
        /// </summary>
        public FeatureDirectionKind Direction { get; set; }

        public Identity OwnedCrossSubsetting { get; set; }

        public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Feature and OwnedFeature are independent lists; nothing ensures that every entry of one
        /// appears in the other.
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

        /// <summary>
        /// Member, OwnedMember and the membership lists are stored as given rather than computed,
        /// so a change to one is not reflected in the others.
        /// </summary>
        public IEnumerable<Identity> Member { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedMember { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedMembership { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> ImportedMembership { get; set; } = Enumerable.Empty<Identity>();

        public Identity OwningMembership { get; set; }

        public Identity OwningRelationship { get; set; }

        public Identity OwningNamespace { get; set; }

        /// <summary>
        /// Unlike the element references, this is a plain string with no initializer, so it is null
        /// until assigned. Nothing here requires it to be nonempty or unique.
        /// </summary>
        public string ElementId { get; set; }

        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Owner is kept apart from OwningRelationship, OwningMembership and OwningNamespace, and
        /// no member keeps them in step.
        /// </summary>
        public Identity Owner { get; set; }

        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// This is the only sequence of strings rather than Identity values; like the others it
        /// starts empty.
        /// </summary>
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();

        /// <summary>
        /// The declared and effective name pairs are independent auto properties. ShortName and
        /// Name are not computed from DeclaredShortName and DeclaredName, so each pair must be set
        /// on its own.
        /// </summary>
        public string DeclaredShortName { get; set; }

        public string DeclaredName { get; set; }

        public string ShortName { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Stored exactly as assigned, not built from OwningNamespace or Name, so it can disagree
        /// with them if only one side is updated.
        /// </summary>
        public string QualifiedName { get; set; }

        public bool IsImpliedIncluded { get; set; }

        public bool IsLibraryElement { get; set; }

        /// <summary>
        /// A stored flag like the rest, defaulting to false. The class type does not set it, so a
        /// filler that wants true must assign it.
        /// </summary>
        public bool IsReference { get; set; }
    }
}
