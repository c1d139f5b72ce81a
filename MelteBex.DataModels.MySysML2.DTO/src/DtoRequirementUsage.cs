using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// A RequirementUsage that defines a requirement in a model.
    /// </summary>
    public class DtoRequirementUsage : IDtoBase
    {
        // Backing field for OccurrenceDefinition collection
        private IEnumerable<Identity> occurrenceDefinition = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OccurrenceDefinition(s) referenced by this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OccurrenceDefinition
        {
            // Starts as a shared empty sequence, so a freshly created record can be enumerated
            // without a null check. The default only holds until the first assignment: if null is
            // assigned, null is what comes back.
            get => this.occurrenceDefinition;
            // The assigned sequence is stored by reference and never copied here. A later change
            // to the caller's list shows up through this property, and a deferred LINQ query runs
            // again on every enumeration.
            set => this.occurrenceDefinition = value;
        }

        // Backing field for Behavior collection
        private IEnumerable<Identity> behavior = Enumerable.Empty<Identity>();
        /// <summary>
        /// The Behavior(s) involved in this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> Behavior
        {
            // Not derived from Type or Definition; it holds only what was assigned.
            get => this.behavior;
            set => this.behavior = value;
        }

        // Backing field for Parameter collection
        private IEnumerable<Identity> parameter = Enumerable.Empty<Identity>();
        /// <summary>
        /// The Parameter(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> Parameter
        {
            // Kept apart from Input, Output, SubjectParameter, ActorParameter and
            // StakeholderParameter; nothing in this class fills one list from another or checks
            // that they agree.
            get => this.parameter;
            set => this.parameter = value;
        }
        /// <summary>
        /// The ConstraintDefinition used by this RequirementUsage.
        /// </summary>
        public Identity ConstraintDefinition { get; set; }
        /// <summary>
        /// The Predicate used by this RequirementUsage.
        /// </summary>
        public Identity Predicate { get; set; }
        /// <summary>
        /// The IndividualDefinition used by this RequirementUsage.
        /// </summary>
        public Identity IndividualDefinition { get; set; }
        /// <summary>
        /// Indicates whether this RequirementUsage is an individual.
        /// </summary>
        public bool IsIndividual { get; set; }
        /// <summary>
        /// The PortionKind of this RequirementUsage.
        /// </summary>
        public PortionKind PortionKind { get; set; }
        /// <summary>
        /// The Function associated with this RequirementUsage.
        /// </summary>
        public Identity Function { get; set; }
        /// <summary>
        /// The Result of this RequirementUsage.
        /// </summary>
        public Identity Result { get; set; }
        /// <summary>
        /// Indicates whether this RequirementUsage is model-level evaluable.
        /// </summary>
        public bool IsModelLevelEvaluable { get; set; }
        /// <summary>
        /// The OwningType for this RequirementUsage.
        /// </summary>
        public Identity OwningType { get; set; }
        /// <summary>
        /// Indicates if this RequirementUsage is unique.
        /// </summary>
        public bool IsUnique { get; set; }
        /// <summary>
        /// Indicates if this RequirementUsage is ordered.
        /// </summary>
        public bool IsOrdered { get; set; }

        // Backing field for Type collection
        private IEnumerable<Identity> type = Enumerable.Empty<Identity>();
        /// <summary>
        /// The Type(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> Type
        {
            // Not kept in step with OwnedTyping or Definition; each property returns only what its
            // own setter received.
            get => this.type;
            set => this.type = value;
        }

        // Backing field for OwnedRedefinition collection
        private IEnumerable<Identity> ownedRedefinition = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedRedefinition(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedRedefinition
        {
            // Stored independently of OwnedSubsetting and OwnedReferenceSubsetting; this record
            // does nothing to keep them consistent.
            get => this.ownedRedefinition;
            set => this.ownedRedefinition = value;
        }

        // Backing field for OwnedSubsetting collection
        private IEnumerable<Identity> ownedSubsetting = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedSubsetting(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedSubsetting
        {
            // The single-valued OwnedReferenceSubsetting and OwnedCrossSubsetting are separate
            // properties and are not drawn from this list.
            get => this.ownedSubsetting;
            set => this.ownedSubsetting = value;
        }
        /// <summary>
        /// The OwningFeatureMembership for this RequirementUsage.
        /// </summary>
        public Identity OwningFeatureMembership { get; set; }
        /// <summary>
        /// Indicates whether this RequirementUsage is a composite.
        /// </summary>
        public bool IsComposite { get; set; }
        /// <summary>
        /// Indicates whether this RequirementUsage is an end of an association.
        /// </summary>
        public bool IsEnd { get; set; }
        /// <summary>
        /// The EndOwningType for this RequirementUsage.
        /// </summary>
        public Identity EndOwningType { get; set; }

        // Backing field for OwnedTyping collection
        private IEnumerable<Identity> ownedTyping = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedTyping(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedTyping
        {
            // Holds only the typings assigned here. Type is not updated when this changes, and
            // this is not updated when Type changes.
            get => this.ownedTyping;
            set => this.ownedTyping = value;
        }

        // Backing field for FeaturingType collection
        private IEnumerable<Identity> featuringType = Enumerable.Empty<Identity>();
        /// <summary>
        /// The FeaturingType(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> FeaturingType
        {
            // Not derived from OwnedTypeFeaturing; both are plain values filled by whoever builds
            // the record.
            get => this.featuringType;
            set => this.featuringType = value;
        }

        // Backing field for OwnedTypeFeaturing collection
        private IEnumerable<Identity> ownedTypeFeaturing = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedTypeFeaturing(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedTypeFeaturing
        {
            // Replacing this list leaves FeaturingType untouched.
            get => this.ownedTypeFeaturing;
            set => this.ownedTypeFeaturing = value;
        }
        /// <summary>
        /// Indicates whether this RequirementUsage is derived.
        /// </summary>
        public bool IsDerived { get; set; }

        // Backing field for ChainingFeature collection
        private IEnumerable<Identity> chainingFeature = Enumerable.Empty<Identity>();
        /// <summary>
        /// The ChainingFeature(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> ChainingFeature
        {
            // The order is exactly what the assigned sequence yields. Sorting or de-duplicating it
            // on the way in would change what downstream consumers read as the chain.
            get => this.chainingFeature;
            // A deferred query assigned here is re-evaluated on each read, so two reads can differ
            // if its source changes in between.
            set => this.chainingFeature = value;
        }

        // Backing field for OwnedFeatureInverting collection
        private IEnumerable<Identity> ownedFeatureInverting = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedFeatureInverting(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureInverting
        {
            // Stored independently; no single-valued counterpart is filled from it.
            get => this.ownedFeatureInverting;
            set => this.ownedFeatureInverting = value;
        }

        // Backing field for OwnedFeatureChaining collection
        private IEnumerable<Identity> ownedFeatureChaining = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedFeatureChaining(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureChaining
        {
            // Not derived from ChainingFeature; the two sequences can differ in length or order.
            get => this.ownedFeatureChaining;
            set => this.ownedFeatureChaining = value;
        }
        /// <summary>
        /// Indicates whether this RequirementUsage is a portion.
        /// </summary>
        public bool IsPortion { get; set; }
        /// <summary>
        /// Indicates whether this RequirementUsage is a variable.
        /// </summary>
        public bool IsVariable { get; set; }
        /// <summary>
        /// Indicates whether this RequirementUsage is a constant.
        /// </summary>
        public bool IsConstant { get; set; }
        /// <summary>
        /// The OwnedReferenceSubsetting for this RequirementUsage.
        /// </summary>
        public Identity OwnedReferenceSubsetting { get; set; }
        /// <summary>
        /// The FeatureTarget for this RequirementUsage.
        /// </summary>
        public Identity FeatureTarget { get; set; }
        /// <summary>
        /// The CrossFeature for this RequirementUsage.
        /// </summary>
        public Identity CrossFeature { get; set; }
        /// <summary>
        /// The Direction of this RequirementUsage.
        /// </summary>
        public FeatureDirectionKind Direction { get; set; }
        /// <summary>
        /// The OwnedCrossSubsetting for this RequirementUsage.
        /// </summary>
        public Identity OwnedCrossSubsetting { get; set; }

        // Backing field for OwnedSpecialization collection
        private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedSpecialization(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedSpecialization
        {
            // Not kept in step with OwnedTyping, OwnedSubsetting or OwnedRedefinition.
            get => this.ownedSpecialization;
            set => this.ownedSpecialization = value;
        }

        // Backing field for OwnedFeatureMembership collection
        private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedFeatureMembership(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureMembership
        {
            get => this.ownedFeatureMembership;
            set => this.ownedFeatureMembership = value;
        }

        // Backing field for Feature collection
        private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
        /// <summary>
        /// The Feature(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> Feature
        {
            // Feature and OwnedFeature are stored separately. This list is not computed from
            // OwnedFeature plus InheritedFeature, so they match only if the sender made them
            // match.
            get => this.feature;
            set => this.feature = value;
        }

        // Backing field for OwnedFeature collection
        private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedFeature(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedFeature
        {
            // Changing this list does not update Feature, FeatureMembership or
            // OwnedFeatureMembership.
            get => this.ownedFeature;
            set => this.ownedFeature = value;
        }

        // Backing field for Input collection
        private IEnumerable<Identity> input = Enumerable.Empty<Identity>();
        /// <summary>
        /// The Input(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> Input
        {
            get => this.input;
            set => this.input = value;
        }

        // Backing field for Output collection
        private IEnumerable<Identity> output = Enumerable.Empty<Identity>();
        /// <summary>
        /// The Output(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> Output
        {
            get => this.output;
            set => this.output = value;
        }
        /// <summary>
        /// Indicates whether this RequirementUsage is abstract.
        /// </summary>
        public bool IsAbstract { get; set; }

        // Backing field for InheritedMembership collection
        private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
        /// <summary>
        /// The InheritedMembership(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> InheritedMembership
        {
            // Membership, OwnedMembership, ImportedMembership and InheritedMembership are four
            // separate stores. None is built from the others.
            get => this.inheritedMembership;
            set => this.inheritedMembership = value;
        }

        // Backing field for EndFeature collection
        private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
        /// <summary>
        /// The EndFeature(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> EndFeature
        {
            // Independent of OwnedEndFeature and of the IsEnd flag; no check ties a non-empty list
            // to any flag value.
            get => this.endFeature;
            set => this.endFeature = value;
        }

        // Backing field for OwnedEndFeature collection
        private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedEndFeature(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedEndFeature
        {
            // Replacing this list leaves EndFeature as it was.
            get => this.ownedEndFeature;
            set => this.ownedEndFeature = value;
        }
        /// <summary>
        /// Indicates whether this RequirementUsage is sufficient.
        /// </summary>
        public bool IsSufficient { get; set; }
        /// <summary>
        /// The OwnedConjugator for this RequirementUsage.
        /// </summary>
        public Identity OwnedConjugator { get; set; }
        /// <summary>
        /// Indicates whether this RequirementUsage is conjugated.
        /// </summary>
        public bool IsConjugated { get; set; }

        // Backing field for InheritedFeature collection
        private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
        /// <summary>
        /// The InheritedFeature(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> InheritedFeature
        {
            // Not computed from Feature or OwnedFeature; an empty sequence here means none were
            // supplied, not that none exist in the model.
            get => this.inheritedFeature;
            set => this.inheritedFeature = value;
        }
        /// <summary>
        /// The Multiplicity for this RequirementUsage.
        /// </summary>
        public Identity Multiplicity { get; set; }

        // Backing field for UnioningType collection
        private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
        /// <summary>
        /// The UnioningType(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> UnioningType
        {
            // Unioning, intersecting and differencing lists are each stored on their own, and no
            // owned list is used to build its counterpart.
            get => this.unioningType;
            set => this.unioningType = value;
        }

        // Backing field for OwnedIntersecting collection
        private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedIntersecting(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedIntersecting
        {
            // Replacing this list does not touch IntersectingType.
            get => this.ownedIntersecting;
            set => this.ownedIntersecting = value;
        }

        // Backing field for IntersectingType collection
        private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
        /// <summary>
        /// The IntersectingType(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> IntersectingType
        {
            get => this.intersectingType;
            set => this.intersectingType = value;
        }

        // Backing field for OwnedUnioning collection
        private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedUnioning(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedUnioning
        {
            get => this.ownedUnioning;
            set => this.ownedUnioning = value;
        }

        // Backing field for OwnedDisjoining collection
        private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedDisjoining(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedDisjoining
        {
            // Stored as given, with order and duplicates preserved.
            get => this.ownedDisjoining;
            set => this.ownedDisjoining = value;
        }

        // Backing field for FeatureMembership collection
        private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
        /// <summary>
        /// The FeatureMembership(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> FeatureMembership
        {
            // Separate from OwnedFeatureMembership and from the single-valued
            // OwningFeatureMembership.
            get => this.featureMembership;
            set => this.featureMembership = value;
        }

        // Backing field for DifferencingType collection
        private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
        /// <summary>
        /// The DifferencingType(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> DifferencingType
        {
            // Order is kept as given, since the setter stores the sequence reference unchanged.
            get => this.differencingType;
            set => this.differencingType = value;
        }

        // Backing field for OwnedDifferencing collection
        private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedDifferencing(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedDifferencing
        {
            get => this.ownedDifferencing;
            set => this.ownedDifferencing = value;
        }

        // Backing field for DirectedFeature collection
        private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
        /// <summary>
        /// The DirectedFeature(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> DirectedFeature
        {
            // Not derived from Feature or from the Direction property; a feature is listed here
            // only if the sender listed it.
            get => this.directedFeature;
            set => this.directedFeature = value;
        }

        // Backing field for Membership collection
        private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
        /// <summary>
        /// The Membership(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> Membership
        {
            // Not the union of OwnedMembership, ImportedMembership and InheritedMembership; it
            // holds only what was assigned to it.
            get => this.membership;
            set => this.membership = value;
        }

        // Backing field for OwnedImport collection
        private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedImport(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedImport
        {
            // Stored as given; ImportedMembership is not recomputed when this changes.
            get => this.ownedImport;
            set => this.ownedImport = value;
        }

        // Backing field for Member collection
        private IEnumerable<Identity> member = Enumerable.Empty<Identity>();
        /// <summary>
        /// The Member(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> Member
        {
            // Member and OwnedMember are not kept in step, and neither is derived from the
            // membership lists.
            get => this.member;
            set => this.member = value;
        }

        // Backing field for OwnedMember collection
        private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedMember(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedMember
        {
            get => this.ownedMember;
            set => this.ownedMember = value;
        }

        // Backing field for OwnedMembership collection
        private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedMembership(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedMembership
        {
            // The single-valued OwningMembership is a different property and is not looked up from
            // this list.
            get => this.ownedMembership;
            set => this.ownedMembership = value;
        }

        // Backing field for ImportedMembership collection
        private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
        /// <summary>
        /// The ImportedMembership(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> ImportedMembership
        {
            // Not rebuilt from OwnedImport; the sender supplies both.
            get => this.importedMembership;
            set => this.importedMembership = value;
        }
        /// <summary>
        /// The OwningMembership for this RequirementUsage.
        /// </summary>
        public Identity OwningMembership { get; set; }
        /// <summary>
        /// The OwningRelationship for this RequirementUsage.
        /// </summary>
        public Identity OwningRelationship { get; set; }
        /// <summary>
        /// The OwningNamespace for this RequirementUsage.
        /// </summary>
        public Identity OwningNamespace { get; set; }
        /// <summary>
        /// The ElementId of this RequirementUsage.
        /// </summary>
        public string ElementId { get; set; }

        // Backing field for OwnedRelationship collection
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedRelationship(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedRelationship
        {
            // Not linked to OwnedElement or to OwningRelationship; each is filled by the sender on
            // its own.
            get => this.ownedRelationship;
            set => this.ownedRelationship = value;
        }
        /// <summary>
        /// The Owner for this RequirementUsage.
        /// </summary>
        public Identity Owner { get; set; }

        // Backing field for OwnedElement collection
        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedElement(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedElement
        {
            // Not computed from OwnedRelationship, and Owner is not checked against it.
            get => this.ownedElement;
            set => this.ownedElement = value;
        }

        // Backing field for Documentation collection
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        /// <summary>
        /// The Documentation of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> Documentation
        {
            // Holds identities of documentation elements, not their text, so reading the words
            // needs a separate lookup.
            get => this.documentation;
            set => this.documentation = value;
        }

        // Backing field for OwnedAnnotation collection
        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        /// <summary>
        /// The OwnedAnnotation(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> OwnedAnnotation
        {
            // Independent of Documentation; an element can appear in both only if the sender put
            // it in both.
            get => this.ownedAnnotation;
            set => this.ownedAnnotation = value;
        }

        // Backing field for TextualRepresentation collection
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        /// <summary>
        /// The TextualRepresentation(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> TextualRepresentation
        {
            // Holds identities only. Text lines of the requirement itself are in Text.
            get => this.textualRepresentation;
            set => this.textualRepresentation = value;
        }

        // Backing field for AliasIds collection
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();
        /// <summary>
        /// The AliasIds of this RequirementUsage.
        /// </summary>
        public IEnumerable<string> AliasIds
        {
            // Alias strings are not checked against ElementId or against each other, so
            // duplicates, empty strings and a copy of the element's own id all pass through
            // unchanged.
            get => this.aliasIds;
            // Like every collection setter here, this accepts null and stores it, so the
            // empty-sequence default is not guaranteed after assignment.
            set => this.aliasIds = value;
        }
        /// <summary>
        /// The DeclaredShortName for this RequirementUsage.
        /// </summary>
        public string DeclaredShortName { get; set; }
        /// <summary>
        /// The DeclaredName for this RequirementUsage.
        /// </summary>
        public string DeclaredName { get; set; }
        /// <summary>
        /// The ShortName for this RequirementUsage.
        /// </summary>
        public string ShortName { get; set; }
        /// <summary>
        /// The Name for this RequirementUsage.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// The QualifiedName for this RequirementUsage.
        /// </summary>
        public string QualifiedName { get; set; }
        /// <summary>
        /// Indicates whether implied elements were included for this RequirementUsage.
        /// </summary>
        public bool IsImpliedIncluded { get; set; }
        /// <summary>
        /// Indicates whether this RequirementUsage is a library element.
        /// </summary>
        public bool IsLibraryElement { get; set; }
        /// <summary>
        /// Indicates whether this RequirementUsage may change over time.
        /// </summary>
        public bool MayTimeVary { get; set; }
        /// <summary>
        /// Indicates whether this RequirementUsage is a reference.
        /// </summary>
        public bool IsReference { get; set; }

        // Backing field for Variant collection
        private IEnumerable<Identity> variant = Enumerable.Empty<Identity>();
        /// <summary>
        /// The Variant(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> Variant
        {
            // Holds only what was assigned and is not checked against IsVariation, so a non-empty
            // list with the flag false is accepted.
            get => this.variant;
            set => this.variant = value;
        }

        // Backing field for VariantMembership collection
        private IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();
        /// <summary>
        /// The VariantMembership(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> VariantMembership
        {
            // Not kept in step with Variant; replacing one leaves the other unchanged.
            get => this.variantMembership;
            set => this.variantMembership = value;
        }
        /// <summary>
        /// The OwningDefinition for this RequirementUsage.
        /// </summary>
        public Identity OwningDefinition { get; set; }
        /// <summary>
        /// The OwningUsage for this RequirementUsage.
        /// </summary>
        public Identity OwningUsage { get; set; }

        // Backing field for Definition collection
        private IEnumerable<Identity> definition = Enumerable.Empty<Identity>();
        /// <summary>
        /// The Definition(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> Definition
        {
            // Nothing links this list to the single-valued RequirementDefinition,
            // IndividualDefinition or ConstraintDefinition, so they can disagree if the sender
            // supplies conflicting values.
            get => this.definition;
            set => this.definition = value;
        }

        // Backing field for Usage collection
        private IEnumerable<Identity> usage = Enumerable.Empty<Identity>();
        /// <summary>
        /// The Usage(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> Usage
        {
            // Not the union of the Nested… lists; each of those is assigned separately.
            get => this.usage;
            set => this.usage = value;
        }

        // Backing field for DirectedUsage collection
        private IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();
        /// <summary>
        /// The DirectedUsage(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> DirectedUsage
        {
            // Independent of DirectedFeature and Usage; nothing here filters or cross-checks them.
            get => this.directedUsage;
            set => this.directedUsage = value;
        }

        // Backing field for NestedUsage collection
        private IEnumerable<Identity> nestedUsage = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedUsage(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedUsage
        {
            // Every Nested… list is a separate store. A usage that belongs to several kinds
            // appears in each list only if the sender repeats it there.
            get => this.nestedUsage;
            set => this.nestedUsage = value;
        }

        // Backing field for NestedReference collection
        private IEnumerable<Identity> nestedReference = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedReference(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedReference
        {
            get => this.nestedReference;
            set => this.nestedReference = value;
        }

        // Backing field for NestedAttribute collection
        private IEnumerable<Identity> nestedAttribute = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedAttribute(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedAttribute
        {
            get => this.nestedAttribute;
            set => this.nestedAttribute = value;
        }

        // Backing field for NestedEnumeration collection
        private IEnumerable<Identity> nestedEnumeration = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedEnumeration(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedEnumeration
        {
            get => this.nestedEnumeration;
            set => this.nestedEnumeration = value;
        }

        // Backing field for NestedOccurrence collection
        private IEnumerable<Identity> nestedOccurrence = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedOccurrence(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedOccurrence
        {
            get => this.nestedOccurrence;
            set => this.nestedOccurrence = value;
        }

        // Backing field for NestedItem collection
        private IEnumerable<Identity> nestedItem = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedItem(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedItem
        {
            get => this.nestedItem;
            set => this.nestedItem = value;
        }

        // Backing field for NestedPart collection
        private IEnumerable<Identity> nestedPart = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedPart(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedPart
        {
            get => this.nestedPart;
            set => this.nestedPart = value;
        }

        // Backing field for NestedPort collection
        private IEnumerable<Identity> nestedPort = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedPort(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedPort
        {
            get => this.nestedPort;
            set => this.nestedPort = value;
        }

        // Backing field for NestedConnection collection
        private IEnumerable<Identity> nestedConnection = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedConnection(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedConnection
        {
            get => this.nestedConnection;
            set => this.nestedConnection = value;
        }

        // Backing field for NestedFlow collection
        private IEnumerable<Identity> nestedFlow = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedFlow(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedFlow
        {
            get => this.nestedFlow;
            set => this.nestedFlow = value;
        }

        // Backing field for NestedInterface collection
        private IEnumerable<Identity> nestedInterface = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedInterface(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedInterface
        {
            get => this.nestedInterface;
            set => this.nestedInterface = value;
        }

        // Backing field for NestedAllocation collection
        private IEnumerable<Identity> nestedAllocation = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedAllocation(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedAllocation
        {
            get => this.nestedAllocation;
            set => this.nestedAllocation = value;
        }

        // Backing field for NestedAction collection
        private IEnumerable<Identity> nestedAction = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedAction(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedAction
        {
            get => this.nestedAction;
            set => this.nestedAction = value;
        }

        // Backing field for NestedState collection
        private IEnumerable<Identity> nestedState = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedState(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedState
        {
            get => this.nestedState;
            set => this.nestedState = value;
        }

        // Backing field for NestedTransition collection
        private IEnumerable<Identity> nestedTransition = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedTransition(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedTransition
        {
            get => this.nestedTransition;
            set => this.nestedTransition = value;
        }

        // Backing field for NestedCalculation collection
        private IEnumerable<Identity> nestedCalculation = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedCalculation(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedCalculation
        {
            get => this.nestedCalculation;
            set => this.nestedCalculation = value;
        }

        // Backing field for NestedConstraint collection
        private IEnumerable<Identity> nestedConstraint = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedConstraint(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedConstraint
        {
            get => this.nestedConstraint;
            set => this.nestedConstraint = value;
        }

        // Backing field for NestedRequirement collection
        private IEnumerable<Identity> nestedRequirement = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedRequirement(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedRequirement
        {
            // Unrelated in this class to RequiredConstraint and AssumedConstraint; nothing moves
            // entries between them.
            get => this.nestedRequirement;
            set => this.nestedRequirement = value;
        }

        // Backing field for NestedConcern collection
        private IEnumerable<Identity> nestedConcern = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedConcern(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedConcern
        {
            get => this.nestedConcern;
            set => this.nestedConcern = value;
        }

        // Backing field for NestedCase collection
        private IEnumerable<Identity> nestedCase = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedCase(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedCase
        {
            get => this.nestedCase;
            set => this.nestedCase = value;
        }

        // Backing field for NestedAnalysisCase collection
        private IEnumerable<Identity> nestedAnalysisCase = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedAnalysisCase(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedAnalysisCase
        {
            get => this.nestedAnalysisCase;
            set => this.nestedAnalysisCase = value;
        }

        // Backing field for NestedVerificationCase collection
        private IEnumerable<Identity> nestedVerificationCase = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedVerificationCase(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedVerificationCase
        {
            get => this.nestedVerificationCase;
            set => this.nestedVerificationCase = value;
        }

        // Backing field for NestedUseCase collection
        private IEnumerable<Identity> nestedUseCase = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedUseCase(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedUseCase
        {
            get => this.nestedUseCase;
            set => this.nestedUseCase = value;
        }

        // Backing field for NestedView collection
        private IEnumerable<Identity> nestedView = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedView(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedView
        {
            get => this.nestedView;
            set => this.nestedView = value;
        }

        // Backing field for NestedViewpoint collection
        private IEnumerable<Identity> nestedViewpoint = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedViewpoint(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedViewpoint
        {
            get => this.nestedViewpoint;
            set => this.nestedViewpoint = value;
        }

        // Backing field for NestedRendering collection
        private IEnumerable<Identity> nestedRendering = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedRendering(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedRendering
        {
            get => this.nestedRendering;
            set => this.nestedRendering = value;
        }

        // Backing field for NestedMetadata collection
        private IEnumerable<Identity> nestedMetadata = Enumerable.Empty<Identity>();
        /// <summary>
        /// The NestedMetadata(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> NestedMetadata
        {
            // Kept apart from OwnedAnnotation; nothing here copies metadata between them.
            get => this.nestedMetadata;
            set => this.nestedMetadata = value;
        }
        /// <summary>
        /// Indicates whether this RequirementUsage is a variation.
        /// </summary>
        public bool IsVariation { get; set; }
        /// <summary>
        /// The RequirementDefinition associated with this RequirementUsage.
        /// </summary>
        public Identity RequirementDefinition { get; set; }
        /// <summary>
        /// The requirement identifier for this RequirementUsage.
        /// </summary>
        public string ReqId { get; set; }

        // Backing field for Text collection
        private IEnumerable<string> text = Enumerable.Empty<string>();
        /// <summary>
        /// The Text of this RequirementUsage.
        /// </summary>
        public IEnumerable<string> Text
        {
            // Each line of text is kept exactly as assigned, in the order the source yields it.
            // Nothing here joins lines or drops empty or duplicate entries.
            get => this.text;
            // Replaces the whole text sequence; there is no append. Because the reference is kept,
            // a caller that keeps mutating its list also changes the text this record carries.
            set => this.text = value;
        }

        // Backing field for RequiredConstraint collection
        private IEnumerable<Identity> requiredConstraint = Enumerable.Empty<Identity>();
        /// <summary>
        /// The RequiredConstraint(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> RequiredConstraint
        {
            // Kept apart from AssumedConstraint and NestedConstraint. The same identity can sit in
            // more than one list, and none is de-duplicated.
            get => this.requiredConstraint;
            set => this.requiredConstraint = value;
        }

        // Backing field for AssumedConstraint collection
        private IEnumerable<Identity> assumedConstraint = Enumerable.Empty<Identity>();
        /// <summary>
        /// The AssumedConstraint(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> AssumedConstraint
        {
            // Replacing this list leaves RequiredConstraint as it was; the two are independent
            // stores.
            get => this.assumedConstraint;
            set => this.assumedConstraint = value;
        }
        /// <summary>
        /// The SubjectParameter for this RequirementUsage.
        /// </summary>
        public Identity SubjectParameter { get; set; }

        // Backing field for FramedConcern collection
        private IEnumerable<Identity> framedConcern = Enumerable.Empty<Identity>();
        /// <summary>
        /// The FramedConcern(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> FramedConcern
        {
            // Not derived from NestedConcern; each list holds only its own assigned values.
            get => this.framedConcern;
            set => this.framedConcern = value;
        }

        // Backing field for ActorParameter collection
        private IEnumerable<Identity> actorParameter = Enumerable.Empty<Identity>();
        /// <summary>
        /// The ActorParameter(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> ActorParameter
        {
            // Not derived from Parameter. An actor identity appears in both lists only if the
            // sender put it in both.
            get => this.actorParameter;
            set => this.actorParameter = value;
        }

        // Backing field for StakeholderParameter collection
        private IEnumerable<Identity> stakeholderParameter = Enumerable.Empty<Identity>();
        /// <summary>
        /// The StakeholderParameter(s) of this RequirementUsage.
        /// </summary>
        public IEnumerable<Identity> StakeholderParameter
        {
            // Independent of ActorParameter and Parameter; nothing here merges or compares them.
            get => this.stakeholderParameter;
            set => this.stakeholderParameter = value;
        }
    }
}
