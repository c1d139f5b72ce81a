/*
 * Holds the state of one calculation definition as a flat data-transfer object, where each link to
 * another model element is stored as an Identity value or a sequence of them rather than as the
 * element itself. Every sequence property starts as an empty enumerable, so readers can enumerate
 * it without a null check unless a setter has assigned null. Single references and strings start
 * at their type's default value, and the boolean flags start false through private backing fields.
 * No member checks, copies or cross-links its values, and nothing keeps related lists such as
 * Feature and OwnedFeature consistent with each other.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Exposes only settable properties and no behaviour, so the contract with IDtoBase is met
    /// purely by the members declared here.
    /// </summary>
    public class DtoCalculationDefinition : IDtoBase
    {
        /// <summary>
        /// The empty parameterless constructor relies on the property initializers below, so a new
        /// instance is usable at once and is then filled one setter at a time.
        /// </summary>
        public DtoCalculationDefinition()
        {
        }

        /// <summary>
        /// The setter stores whatever sequence it is given by reference; a lazily built query
        /// assigned here is re-run on every enumeration, so materialize it first if the source may
        /// change.
        /// </summary>
        public IEnumerable<Identity> Expression { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The null-forgiving default only silences the nullable warning: until assigned, this
        /// holds default(Identity), so readers must not assume a value is present.
        /// </summary>
        public Identity Result { get; set; } = default!;

        /// <summary>
        /// Initializing to false matches the field's default anyway; the property below reads and
        /// writes it with no extra logic.
        /// </summary>
        bool isModelLevelEvaluable = false;
        public bool IsModelLevelEvaluable
        {
            get
            {
                return isModelLevelEvaluable;
            }
            set
            {
                isModelLevelEvaluable = value;
            }
        }

        /// <summary>
        /// Each list property from here on follows the same pattern as Expression: empty until set,
        /// and replaced wholesale rather than appended to, since only a setter for the whole
        /// sequence exists.
        /// </summary>
        public IEnumerable<Identity> Action { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Step { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Parameter { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedSubclassification { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedSpecialization { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Feature { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedFeature { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Input { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Output { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Backing field for IsAbstract; like the other flags, every value assigned through the
        /// property is accepted unchanged.
        /// </summary>
        bool isAbstract = false;
        public bool IsAbstract
        {
            get
            {
                return isAbstract;
            }
            set
            {
                isAbstract = value;
            }
        }

        public IEnumerable<Identity> InheritedMembership { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> EndFeature { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedEndFeature { get; set; } = Enumerable.Empty<Identity>();

        bool isSufficient = false;
        public bool IsSufficient
        {
            get
            {
                return isSufficient;
            }
            set
            {
                isSufficient = value;
            }
        }

        /// <summary>
        /// A single reference rather than a list, so at most one Identity can be held; an
        /// unassigned one reads as the type's default, not an empty collection.
        /// </summary>
        public Identity OwnedConjugator { get; set; } = default!;

        bool isConjugated = false;
        public bool IsConjugated
        {
            get
            {
                return isConjugated;
            }
            set
            {
                isConjugated = value;
            }
        }

        public IEnumerable<Identity> InheritedFeature { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// Single-valued like OwnedConjugator, so code copying this object must handle the
        /// unassigned default separately from the list properties.
        /// </summary>
        public Identity Multiplicity { get; set; } = default!;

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

        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are set independently;
        /// nothing here derives one from another or checks that they agree.
        /// </summary>
        public Identity OwningMembership { get; set; } = default!;

        public Identity OwningRelationship { get; set; } = default!;

        public Identity OwningNamespace { get; set; } = default!;

        /// <summary>
        /// ElementId is a plain string starting as null through default!, so code using it as a
        /// lookup key must guard against an instance that was never filled.
        /// </summary>
        public string ElementId { get; set; } = default!;

        public IEnumerable<Identity> OwnedRelationship { get; set; } = Enumerable.Empty<Identity>();

        public Identity Owner { get; set; } = default!;

        public IEnumerable<Identity> OwnedElement { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Documentation { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedAnnotation { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> TextualRepresentation { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The only sequence of strings rather than Identity values; it starts empty like the
        /// others.
        /// </summary>
        public IEnumerable<string> AliasIds { get; set; } = Enumerable.Empty<string>();

        /// <summary>
        /// DeclaredShortName and DeclaredName are stored separately from ShortName and Name below,
        /// and no code here derives one pair from the other.
        /// </summary>
        public string DeclaredShortName { get; set; } = default!;

        public string DeclaredName { get; set; } = default!;

        public string ShortName { get; set; } = default!;

        /// <summary>
        /// Name is not computed from DeclaredName; if only one is set, the other stays null.
        /// </summary>
        public string Name { get; set; } = default!;

        /// <summary>
        /// QualifiedName is stored as given and is not rebuilt from Name or OwningNamespace when
        /// those change.
        /// </summary>
        public string QualifiedName { get; set; } = default!;

        /// <summary>
        /// Same plain flag pattern as isAbstract: false until a setter assigns true.
        /// </summary>
        bool isImpliedIncluded = false;
        public bool IsImpliedIncluded
        {
            get
            {
                return isImpliedIncluded;
            }
            set
            {
                isImpliedIncluded = value;
            }
        }

        bool isLibraryElement = false;
        public bool IsLibraryElement
        {
            get
            {
                return isLibraryElement;
            }
            set
            {
                isLibraryElement = value;
            }
        }

        bool isIndividual = false;
        public bool IsIndividual
        {
            get
            {
                return isIndividual;
            }
            set
            {
                isIndividual = value;
            }
        }

        bool isVariation = false;
        public bool IsVariation
        {
            get
            {
                return isVariation;
            }
            set
            {
                isVariation = value;
            }
        }

        /// <summary>
        /// Variant and VariantMembership are independent lists; setting IsVariation does not fill
        /// or clear them.
        /// </summary>
        public IEnumerable<Identity> Variant { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> VariantMembership { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> Usage { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> DirectedUsage { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedUsage { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedReference { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedAttribute { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedEnumeration { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedOccurrence { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedItem { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedPart { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedPort { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedConnection { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedFlow { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedInterface { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedAllocation { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedAction { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedState { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedTransition { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedCalculation { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedConstraint { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedRequirement { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedConcern { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedCase { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedAnalysisCase { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedVerificationCase { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedUseCase { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedView { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedViewpoint { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedRendering { get; set; } = Enumerable.Empty<Identity>();

        public IEnumerable<Identity> OwnedMetadata { get; set; } = Enumerable.Empty<Identity>();

        /// <summary>
        /// The last list property, initialized empty like the rest, so every sequence on a fresh
        /// instance enumerates to zero items.
        /// </summary>
        public IEnumerable<Identity> Calculation { get; set; } = Enumerable.Empty<Identity>();

    }
}
