using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace MelteBex.DataModels.MySysML2.DTO
{
    ///<summary>
    ///A type of requirement definition.
    ///</summary>
    public class DtoRequirementDefinition : IDtoBase
    {
        /// <summary>
        /// Every collection field starts as an empty sequence, so a new instance enumerates to
        /// nothing instead of throwing. System.Text.Json leaves a property untouched when the
        /// payload omits it, so the empty default also survives deserialization of partial JSON.
        /// The scalar Identity and string properties have no initializer and stay null until
        /// assigned. Only the public properties take part in serialization, not these private
        /// fields.
        /// </summary>
        private IEnumerable<Identity> _Variant = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _VariantMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Usage = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _DirectedUsage = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedUsage = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedReference = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedAttribute = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedEnumeration = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedOccurrence = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedItem = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedPart = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedPort = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedConnection = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedFlow = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedInterface = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedAllocation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedAction = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedState = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedTransition = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedCalculation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedConstraint = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedRequirement = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedConcern = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedCase = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedAnalysisCase = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedVerificationCase = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedUseCase = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedView = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedViewpoint = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedRendering = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedMetadata = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedSubclassification = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedSpecialization = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedFeatureMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Feature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Input = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Output = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _InheritedMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _EndFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedEndFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _InheritedFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _UnioningType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedIntersecting = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _IntersectingType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedUnioning = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedDisjoining = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _FeatureMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _DifferencingType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedDifferencing = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _DirectedFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Membership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedImport = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Member = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedMember = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _ImportedMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedRelationship = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedElement = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Documentation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _OwnedAnnotation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _TextualRepresentation = Enumerable.Empty<Identity>();
        /// <summary>
        /// AliasIds holds plain strings rather than Identity references, so it is serialized as a
        /// JSON array of strings.
        /// </summary>
        private IEnumerable<string> _AliasIds = Enumerable.Empty<string>();
        private IEnumerable<Identity> _Expression = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Step = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _Parameter = Enumerable.Empty<Identity>();
        /// <summary>
        /// Text is a sequence of strings rather than a single string, so one requirement can carry
        /// several statements. It is empty, not null, by default.
        /// </summary>
        private IEnumerable<string> _Text = Enumerable.Empty<string>();
        private IEnumerable<Identity> _ActorParameter = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _StakeholderParameter = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _AssumedConstraint = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _RequiredConstraint = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> _FramedConcern = Enumerable.Empty<Identity>();

        ///<summary>
        ///Whether this Definition represents a single individual.
        ///</summary>
        public bool IsIndividual { get; set; }

        ///<summary>
        ///Whether this Definition is a Feature's variation.
        ///</summary>
        public bool IsVariation { get; set; }

        ///<summary>
        ///The Usages that are the variants of this Definition.
        ///</summary>
        public IEnumerable<Identity> Variant
        {
            // The getter returns the stored sequence itself, not a snapshot. If a lazily evaluated
            // LINQ query was assigned, each enumeration runs it again. If a list was assigned,
            // later changes to that list show through here. The same holds for every collection
            // getter in this class.
            get { return _Variant; }
            // The value is stored as given, with no null check and no copy. Assigning null makes
            // the getter return null. A JSON null passed to the setter during deserialization does
            // the same. Code that enumerates these properties without a null check can rely on the
            // empty default only when the property was never assigned. Every other collection
            // setter here follows the same rule.
            set { _Variant = value; }
        }

        ///<summary>
        ///The ownedMemberships of this Definition that are VariantMemberships.
        ///</summary>
        public IEnumerable<Identity> VariantMembership
        {
            get { return _VariantMembership; }
            // Variant and VariantMembership are set independently. Nothing here derives one from
            // the other or checks that their counts match.
            set { _VariantMembership = value; }
        }

        ///<summary>
        ///The Usages that are features of this Definition.
        ///</summary>
        public IEnumerable<Identity> Usage
        {
            get { return _Usage; }
            set { _Usage = value; }
        }

        ///<summary>
        ///The Usages of this Definition that are directed features.
        ///</summary>
        public IEnumerable<Identity> DirectedUsage
        {
            get { return _DirectedUsage; }
            set { _DirectedUsage = value; }
        }

        ///<summary>
        ///The Usages that are ownedFeatures of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedUsage
        {
            get { return _OwnedUsage; }
            // The typed Owned* collections below (OwnedReference through OwnedMetadata) are not
            // derived from OwnedUsage. Each is assigned separately, so an element may appear in
            // several of them or in none.
            set { _OwnedUsage = value; }
        }

        ///<summary>
        ///The ReferenceUsages that are ownedUsages of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedReference
        {
            get { return _OwnedReference; }
            set { _OwnedReference = value; }
        }

        ///<summary>
        ///The AttributeUsages that are ownedUsages of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedAttribute
        {
            get { return _OwnedAttribute; }
            set { _OwnedAttribute = value; }
        }

        ///<summary>
        ///The EnumerationUsages that are ownedUsages of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedEnumeration
        {
            get { return _OwnedEnumeration; }
            set { _OwnedEnumeration = value; }
        }

        ///<summary>
        ///The OccurrenceUsages that are ownedUsages of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedOccurrence
        {
            get { return _OwnedOccurrence; }
            set { _OwnedOccurrence = value; }
        }

        ///<summary>
        ///The ItemUsages that are ownedUsages of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedItem
        {
            get { return _OwnedItem; }
            set { _OwnedItem = value; }
        }

        ///<summary>
        ///The PartUsages that are ownedUsages of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedPart
        {
            get { return _OwnedPart; }
            set { _OwnedPart = value; }
        }

        ///<summary>
        ///The PortUsages that are ownedUsages of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedPort
        {
            get { return _OwnedPort; }
            set { _OwnedPort = value; }
        }

        ///<summary>
        ///The ConnectionUsages that are ownedUsages of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedConnection
        {
            get { return _OwnedConnection; }
            set { _OwnedConnection = value; }
        }

        ///<summary>
        ///The FlowUsages that are ownedUsages of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedFlow
        {
            get { return _OwnedFlow; }
            set { _OwnedFlow = value; }
        }

        ///<summary>
        ///The InterfaceUsages that are ownedUsages of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedInterface
        {
            get { return _OwnedInterface; }
            set { _OwnedInterface = value; }
        }

        ///<summary>
        ///The AllocationUsages that are ownedUsages of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedAllocation
        {
            get { return _OwnedAllocation; }
            set { _OwnedAllocation = value; }
        }

        ///<summary>
        ///The ActionUsages that are ownedUsages of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedAction
        {
            get { return _OwnedAction; }
            set { _OwnedAction = value; }
        }

        ///<summary>
        ///The StateUsages that are ownedUsages of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedState
        {
            get { return _OwnedState; }
            set { _OwnedState = value; }
        }

        ///<summary>
        ///The TransitionUsages that are ownedUsages of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedTransition
        {
            get { return _OwnedTransition; }
            set { _OwnedTransition = value; }
        }

        ///<summary>
        ///The CalculationUsages that are ownedUsages of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedCalculation
        {
            get { return _OwnedCalculation; }
            set { _OwnedCalculation = value; }
        }

        ///<summary>
        ///The ConstraintUsages that are ownedUsages of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedConstraint
        {
            get { return _OwnedConstraint; }
            set { _OwnedConstraint = value; }
        }

        ///<summary>
        ///All ownedFeatures that are RequirementUsages (not of another kind).
        ///</summary>
        public IEnumerable<Identity> OwnedRequirement
        {
            // Like the other collections, this keeps duplicates and order exactly as assigned. It
            // does not filter out usages of another kind.
            get { return _OwnedRequirement; }
            set { _OwnedRequirement = value; }
        }

        ///<summary>
        ///All ownedFeatures that are ConcernUsages (not of another kind).
        ///</summary>
        public IEnumerable<Identity> OwnedConcern
        {
            get { return _OwnedConcern; }
            set { _OwnedConcern = value; }
        }

        ///<summary>
        ///All ownedFeatures that are CaseUsages (not of another kind).
        ///</summary>
        public IEnumerable<Identity> OwnedCase
        {
            get { return _OwnedCase; }
            set { _OwnedCase = value; }
        }

        ///<summary>
        ///All ownedFeatures that are AnalysisCaseUsages (not of another kind).
        ///</summary>
        public IEnumerable<Identity> OwnedAnalysisCase
        {
            get { return _OwnedAnalysisCase; }
            set { _OwnedAnalysisCase = value; }
        }

        ///<summary>
        ///All ownedFeatures that are VerificationCaseUsages (not of another kind).
        ///</summary>
        public IEnumerable<Identity> OwnedVerificationCase
        {
            get { return _OwnedVerificationCase; }
            set { _OwnedVerificationCase = value; }
        }

        ///<summary>
        ///All ownedFeatures that are UseCaseUsages (not of another kind).
        ///</summary>
        public IEnumerable<Identity> OwnedUseCase
        {
            get { return _OwnedUseCase; }
            set { _OwnedUseCase = value; }
        }

        ///<summary>
        ///All ownedFeatures that are ViewUsages (not of another kind).
        ///</summary>
        public IEnumerable<Identity> OwnedView
        {
            get { return _OwnedView; }
            set { _OwnedView = value; }
        }

        ///<summary>
        ///All ownedFeatures that are ViewpointUsages (not of another kind).
        ///</summary>
        public IEnumerable<Identity> OwnedViewpoint
        {
            get { return _OwnedViewpoint; }
            set { _OwnedViewpoint = value; }
        }

        ///<summary>
        ///All ownedFeatures that are RenderingUsages (not of another kind).
        ///</summary>
        public IEnumerable<Identity> OwnedRendering
        {
            get { return _OwnedRendering; }
            set { _OwnedRendering = value; }
        }

        ///<summary>
        ///All ownedFeatures that are MetadataUsages (not of another kind).
        ///</summary>
        public IEnumerable<Identity> OwnedMetadata
        {
            get { return _OwnedMetadata; }
            set { _OwnedMetadata = value; }
        }

        ///<summary>
        ///The ownedSpecializations of this Definition that are Subclassifications.
        ///</summary>
        public IEnumerable<Identity> OwnedSubclassification
        {
            // OwnedSubclassification is stored apart from OwnedSpecialization. Nothing here checks
            // that each entry also appears there.
            get { return _OwnedSubclassification; }
            set { _OwnedSubclassification = value; }
        }

        ///<summary>
        ///All ownedRelationships of a Namespace that are Specializations.
        ///</summary>
        public IEnumerable<Identity> OwnedSpecialization
        {
            get { return _OwnedSpecialization; }
            set { _OwnedSpecialization = value; }
        }

        ///<summary>
        ///All owned relationships that are FeatureMemberships.
        ///</summary>
        public IEnumerable<Identity> OwnedFeatureMembership
        {
            get { return _OwnedFeatureMembership; }
            set { _OwnedFeatureMembership = value; }
        }

        ///<summary>
        ///The Features of the featureMemberships of this Definition.
        ///</summary>
        public IEnumerable<Identity> Feature
        {
            // Feature, OwnedFeature and InheritedFeature are three independent sequences. Nothing
            // here makes OwnedFeature a subset of Feature or removes an element listed in more
            // than one.
            get { return _Feature; }
            set { _Feature = value; }
        }

        ///<summary>
        ///The Features of the ownedFeatureMemberships of this Definition.
        ///</summary>
        public IEnumerable<Identity> OwnedFeature
        {
            get { return _OwnedFeature; }
            set { _OwnedFeature = value; }
        }

        ///<summary>
        ///All Features whose direction is 'in' or 'inout' that are part of this Definition.
        ///</summary>
        public IEnumerable<Identity> Input
        {
            // An inout feature is meant to appear in both Input and Output. Nothing here adds it
            // to the other list, so each side must be filled explicitly.
            get { return _Input; }
            set { _Input = value; }
        }

        ///<summary>
        ///All Features whose direction is 'out' or 'inout' that are part of this Definition.
        ///</summary>
        public IEnumerable<Identity> Output
        {
            get { return _Output; }
            set { _Output = value; }
        }

        ///<summary>
        ///True if the Type can not be instantiated.
        ///</summary>
        public bool IsAbstract { get; set; }

        ///<summary>
        ///All Memberships inherited by this Type through specialization.
        ///</summary>
        public IEnumerable<Identity> InheritedMembership
        {
            get { return _InheritedMembership; }
            set { _InheritedMembership = value; }
        }

        ///<summary>
        ///All the Features of this Definition that are declared end.
        ///</summary>
        public IEnumerable<Identity> EndFeature
        {
            // EndFeature and OwnedEndFeature are not derived from Feature. An end feature missing
            // from Feature is stored without complaint.
            get { return _EndFeature; }
            set { _EndFeature = value; }
        }

        ///<summary>
        ///All the ownedFeatures that are declared end.
        ///</summary>
        public IEnumerable<Identity> OwnedEndFeature
        {
            get { return _OwnedEndFeature; }
            set { _OwnedEndFeature = value; }
        }

        ///<summary>
        ///True if the Type is sufficient.
        ///</summary>
        public bool IsSufficient { get; set; }

        ///<summary>
        ///The ownedRelationship of this Type that is a Conjugation.
        ///</summary>
        public Identity OwnedConjugator { get; set; }

        ///<summary>
        ///IsConjugated is true if this Type has an ownedConjugator.
        ///</summary>
        public bool IsConjugated { get; set; }

        ///<summary>
        ///The Features of the inheritedMemberships of this Type.
        ///</summary>
        public IEnumerable<Identity> InheritedFeature
        {
            get { return _InheritedFeature; }
            set { _InheritedFeature = value; }
        }

        ///<summary>
        ///The Multiplicity of this Type.
        ///</summary>
        public Identity Multiplicity { get; set; }

        ///<summary>
        ///The Types that are unioned by this Type.
        ///</summary>
        public IEnumerable<Identity> UnioningType
        {
            get { return _UnioningType; }
            set { _UnioningType = value; }
        }

        ///<summary>
        ///The ownedRelationships of this Type that are Intersectings.
        ///</summary>
        public IEnumerable<Identity> OwnedIntersecting
        {
            get { return _OwnedIntersecting; }
            set { _OwnedIntersecting = value; }
        }

        ///<summary>
        ///The Types that are intersected by this Type.
        ///</summary>
        public IEnumerable<Identity> IntersectingType
        {
            get { return _IntersectingType; }
            set { _IntersectingType = value; }
        }

        ///<summary>
        ///The ownedRelationships of this Type that are Unionings.
        ///</summary>
        public IEnumerable<Identity> OwnedUnioning
        {
            get { return _OwnedUnioning; }
            set { _OwnedUnioning = value; }
        }

        ///<summary>
        ///The ownedRelationships of this Type that are Disjoinings.
        ///</summary>
        public IEnumerable<Identity> OwnedDisjoining
        {
            get { return _OwnedDisjoining; }
            set { _OwnedDisjoining = value; }
        }

        ///<summary>
        ///All FeatureMemberships of this Type, owned or inherited.
        ///</summary>
        public IEnumerable<Identity> FeatureMembership
        {
            // FeatureMembership, OwnedFeatureMembership and InheritedMembership are assigned
            // separately. The owned-or-inherited union described above is not computed here.
            get { return _FeatureMembership; }
            set { _FeatureMembership = value; }
        }

        ///<summary>
        ///The Types that are differenced by this Type.
        ///</summary>
        public IEnumerable<Identity> DifferencingType
        {
            get { return _DifferencingType; }
            set { _DifferencingType = value; }
        }

        ///<summary>
        ///All ownedRelationships that are Differencings.
        ///</summary>
        public IEnumerable<Identity> OwnedDifferencing
        {
            get { return _OwnedDifferencing; }
            set { _OwnedDifferencing = value; }
        }

        ///<summary>
        ///Return all Features with directions that are owned or
        ///inherited by the Type.
        ///</summary>
        public IEnumerable<Identity> DirectedFeature
        {
            // DirectedFeature is stored, not computed from Input, Output or Parameter. It keeps
            // whatever sequence the caller assigns.
            get { return _DirectedFeature; }
            set { _DirectedFeature = value; }
        }

        ///<summary>
        ///All Memberships of this Namespace, owned, imported or inherited.
        ///</summary>
        public IEnumerable<Identity> Membership
        {
            // Membership is not built from OwnedMembership, ImportedMembership and
            // InheritedMembership. All four are independent, so keeping them consistent is up to
            // whoever fills the object.
            get { return _Membership; }
            set { _Membership = value; }
        }

        ///<summary>
        ///All Imports that are ownedRelationships of the Namespace.
        ///</summary>
        public IEnumerable<Identity> OwnedImport
        {
            get { return _OwnedImport; }
            set { _OwnedImport = value; }
        }

        ///<summary>
        ///All member Elements of this Namespace.
        ///</summary>
        public IEnumerable<Identity> Member
        {
            // Member and OwnedMember are independent sequences. Nothing here checks that
            // OwnedMember is contained in Member.
            get { return _Member; }
            set { _Member = value; }
        }

        ///<summary>
        ///The owned member Elements of this Namespace.
        ///</summary>
        public IEnumerable<Identity> OwnedMember
        {
            get { return _OwnedMember; }
            set { _OwnedMember = value; }
        }

        ///<summary>
        ///The ownedRelationships of this Namespace that are Memberships.
        ///</summary>
        public IEnumerable<Identity> OwnedMembership
        {
            get { return _OwnedMembership; }
            set { _OwnedMembership = value; }
        }

        ///<summary>
        ///The ownedMemberships of the target namespace of any imports of this Namespace.
        ///</summary>
        public IEnumerable<Identity> ImportedMembership
        {
            get { return _ImportedMembership; }
            set { _ImportedMembership = value; }
        }

        ///<summary>
        ///An Identity related with a Membership
        ///</summary>
        public Identity OwningMembership { get; set; }

        ///<summary>
        ///An Identity related with a Relationship
        ///</summary>
        public Identity OwningRelationship { get; set; }

        ///<summary>
        ///An Identity related with a Namespace
        ///</summary>
        public Identity OwningNamespace { get; set; }

        ///<summary>
        ///The unique id of the Element.
        ///</summary>
        public string ElementId { get; set; }

        ///<summary>
        ///The Relationships owned by this Element.
        ///</summary>
        public IEnumerable<Identity> OwnedRelationship
        {
            // OwnedRelationship and OwnedElement are plain stored sequences. Nothing here derives
            // OwnedElement from the relationships or links them to Owner.
            get { return _OwnedRelationship; }
            set { _OwnedRelationship = value; }
        }

        ///<summary>
        ///The owner of this Element.
        ///</summary>
        public Identity Owner { get; set; }

        ///<summary>
        ///The Elements owned by this Element.
        ///</summary>
        public IEnumerable<Identity> OwnedElement
        {
            get { return _OwnedElement; }
            set { _OwnedElement = value; }
        }

        ///<summary>
        ///All Documentation owned by this Element.
        ///</summary>
        public IEnumerable<Identity> Documentation
        {
            get { return _Documentation; }
            set { _Documentation = value; }
        }

        ///<summary>
        ///The Annotations owned by this Element.
        ///</summary>
        public IEnumerable<Identity> OwnedAnnotation
        {
            get { return _OwnedAnnotation; }
            set { _OwnedAnnotation = value; }
        }

        ///<summary>
        ///The ownedTextualRepresentations of this Element.
        ///</summary>
        public IEnumerable<Identity> TextualRepresentation
        {
            get { return _TextualRepresentation; }
            set { _TextualRepresentation = value; }
        }

        ///<summary>
        ///Alternative identifiers of the Element.
        ///</summary>
        public IEnumerable<string> AliasIds
        {
            // Aliases are kept exactly as assigned. Empty strings and repeated ids are neither
            // removed nor rejected.
            get { return _AliasIds; }
            set { _AliasIds = value; }
        }

        ///<summary>
        ///The unresolved short name given in the declaration.
        ///</summary>
        public string DeclaredShortName { get; set; }

        ///<summary>
        ///The given declared name of the Element.
        ///</summary>
        public string DeclaredName { get; set; }

        ///<summary>
        ///Effective short name, which falls back to declaredShortName 
		/// if no shortName is given explicitly.
        ///</summary>
        public string ShortName { get; set; }

        ///<summary>
        ///Effective name of the Element, which falls back to the effective short name if
        /// no declared name is given.
        ///</summary>
        public string Name { get; set; }

        ///<summary>
        ///The path for the Element including the names of all its containing Namespaces.
        ///</summary>
        public string QualifiedName { get; set; }

        ///<summary>
        ///True if all implied Relationships of the Element have been included.
        ///</summary>
        public bool IsImpliedIncluded { get; set; }

        ///<summary>
        ///True if the Element comes from a library model.
        ///</summary>
        public bool IsLibraryElement { get; set; }

        ///<summary>
        ///The Expressions that are steps in the calculation of the result.
        ///</summary>
        public IEnumerable<Identity> Expression
        {
            get { return _Expression; }
            set { _Expression = value; }
        }

        ///<summary>
        ///The result Parameter of the Function.
        ///</summary>
        public Identity Result { get; set; }

        ///<summary>
        ///True if the Function can be evaluated at model level.
        ///</summary>
        public bool IsModelLevelEvaluable { get; set; }

        ///<summary>
        ///The Steps that make up this Behavior.
        ///</summary>
        public IEnumerable<Identity> Step
        {
            // Step, Expression and Parameter are separate lists with no cross-checks. A step
            // listed in Expression need not appear in Step.
            get { return _Step; }
            set { _Step = value; }
        }

        ///<summary>
        ///The parameters of this Behavior, which are its directed Features.
        ///</summary>
        public IEnumerable<Identity> Parameter
        {
            get { return _Parameter; }
            set { _Parameter = value; }
        }

        ///<summary>
        ///Short human readable identifier of the requirement, e.g. REQ-1234.
        ///</summary>
        public string ReqId { get; set; }

        ///<summary>
        ///The textual requirement statement this Requirement represents.
        ///</summary>
        public IEnumerable<string> Text
        {
            // The statements are exposed in the order the assigned sequence yields them. Nothing
            // here joins, trims or drops empty entries.
            get { return _Text; }
            set { _Text = value; }
        }

        ///<summary>
        ///The subject parameter which must be a Feature whose Type conforms to
		/// the subject Type of this RequirementDefinition.
        ///</summary>
        public Identity SubjectParameter { get; set; }

        ///<summary>
        ///All of the Features that are 'actorParameters'.
        ///</summary>
        public IEnumerable<Identity> ActorParameter
        {
            // ActorParameter and StakeholderParameter are not checked against Parameter. An entry
            // may be present here and absent there.
            get { return _ActorParameter; }
            set { _ActorParameter = value; }
        }

        ///<summary>
        ///All of the Features that are stakeholderParameters.
        ///</summary>
        public IEnumerable<Identity> StakeholderParameter
        {
            get { return _StakeholderParameter; }
            set { _StakeholderParameter = value; }
        }

        ///<summary>
        ///All of the assumptions (ordered) that must be true for the Requirement
		/// to apply.
        ///</summary>
        public IEnumerable<Identity> AssumedConstraint
        {
            // The order of assumptions is whatever the assigned sequence yields. Nothing here
            // sorts or deduplicates it, so a sender that needs the order preserved must assign an
            // ordered sequence such as a list or array.
            get { return _AssumedConstraint; }
            set { _AssumedConstraint = value; }
        }

        ///<summary>
        ///All of the requirements (ordered) that must be true for the Requirement
		/// to hold.
        ///</summary>
        public IEnumerable<Identity> RequiredConstraint
        {
            // The same ordering rule as for AssumedConstraint applies. The required constraints
            // keep the order of the assigned sequence, and duplicates are not removed.
            get { return _RequiredConstraint; }
            set { _RequiredConstraint = value; }
        }

        ///<summary>
        ///The Concerns framed by this Requirement.
        ///</summary>
        public IEnumerable<Identity> FramedConcern
        {
            // FramedConcern is stored apart from OwnedConcern. Nothing here checks that a framed
            // concern is also owned, or the reverse.
            get { return _FramedConcern; }
            set { _FramedConcern = value; }
        }

    }
}
