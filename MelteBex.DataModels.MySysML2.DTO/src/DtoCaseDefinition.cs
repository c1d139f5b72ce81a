/*
 * Holds the data of one case definition as a flat set of read/write properties, each backed by a
 * private field with nothing in between. Every collection property starts as an empty sequence,
 * while single references and strings start as null and flags start as false. No getter computes
 * anything and no setter checks, derives or updates another property. Any agreement between
 * related values, such as a member that should also appear in a broader collection, is left to the
 * code that fills the object. The class declares IDtoBase as its interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;

// ReSharper disable All

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Only the implicit parameterless constructor exists, so a new instance is usable at once.
    /// Enumerating any collection property yields zero items rather than throwing, until a caller
    /// assigns something else. No locking is done anywhere, so sharing one instance across threads
    /// that write to it needs outside coordination.
    /// </summary>
    public class DtoCaseDefinition: IDtoBase
    {
        /// <summary>
        /// The getter hands back the stored reference as is, and the setter stores whatever it is
        /// given, including null. After Calculation = null, a foreach over Calculation throws
        /// NullReferenceException instead of looping zero times. Every collection property below
        /// behaves the same way.
        /// </summary>
        public IEnumerable<Identity> Calculation
        {
            get { return calculation; }
            set { calculation = value; }
        }

        /// <summary>
        /// Enumerable.Empty returns a cached empty sequence, so fresh instances may all share one
        /// empty object. That cannot cause cross-talk, because nothing can be added to it through
        /// IEnumerable.
        /// </summary>
        private IEnumerable<Identity> calculation  = Enumerable.Empty<Identity>();
        /// <summary>
        /// Only the reference is kept, not a copy. If a caller assigns a List and later adds to it,
        /// the new items show up through Expression on this object as well.
        /// </summary>
        public IEnumerable<Identity> Expression
        {
            get { return expression; }
            set { expression = value; }
        }

        private IEnumerable<Identity> expression  = Enumerable.Empty<Identity>();
        /// <summary>
        /// There is no initializer, so Result is null until assigned. Readers must test for null
        /// before using it, unlike the collection properties, which default to empty.
        /// </summary>
        public Identity Result
        {
            get { return result; }
            set { result = value; }
        }

        private Identity result;
        /// <summary>
        /// A bool field starts as false. An instance that was never given this flag cannot be told
        /// apart from one where it was explicitly set to false.
        /// </summary>
        public Boolean IsModelLevelEvaluable
        {
            get { return isModelLevelEvaluable; }
            set { isModelLevelEvaluable = value; }
        }

        private Boolean isModelLevelEvaluable;
        /// <summary>
        /// If a deferred LINQ query is assigned here, the getter returns that same query. Each
        /// enumeration then re-runs it against its source, so two passes can see different items if
        /// the source changed in between.
        /// </summary>
        public IEnumerable<Identity> Action
        {
            get { return action; }
            set { action = value; }
        }

        private IEnumerable<Identity> action  = Enumerable.Empty<Identity>();
        /// <summary>
        /// Step is stored on its own. Nothing ties it to Action above, so setting one leaves the
        /// other untouched.
        /// </summary>
        public IEnumerable<Identity> Step
        {
            get { return step; }
            set { step = value; }
        }

        private IEnumerable<Identity> step  = Enumerable.Empty<Identity>();
        /// <summary>
        /// Parameter is not built from Input and Output, or the reverse. Each of the three holds
        /// exactly what its own setter was last given.
        /// </summary>
        public IEnumerable<Identity> Parameter
        {
            get { return parameter; }
            set { parameter = value; }
        }

        private IEnumerable<Identity> parameter  = Enumerable.Empty<Identity>();
        /// <summary>
        /// OwnedSubclassification and OwnedSpecialization are two independent lists. Filling one
        /// does not copy its entries into the other.
        /// </summary>
        public IEnumerable<Identity> OwnedSubclassification
        {
            get { return ownedSubclassification; }
            set { ownedSubclassification = value; }
        }

        private IEnumerable<Identity> ownedSubclassification  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedSpecialization
        {
            get { return ownedSpecialization; }
            set { ownedSpecialization = value; }
        }

        private IEnumerable<Identity> ownedSpecialization  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeatureMembership
        {
            get { return ownedFeatureMembership; }
            set { ownedFeatureMembership = value; }
        }

        private IEnumerable<Identity> ownedFeatureMembership  = Enumerable.Empty<Identity>();
        /// <summary>
        /// Feature is not checked to contain OwnedFeature or InheritedFeature. A caller can assign
        /// lists that overlap, repeat entries or disagree, and they are kept as given.
        /// </summary>
        public IEnumerable<Identity> Feature
        {
            get { return feature; }
            set { feature = value; }
        }

        private IEnumerable<Identity> feature  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFeature
        {
            get { return ownedFeature; }
            set { ownedFeature = value; }
        }

        private IEnumerable<Identity> ownedFeature  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Input
        {
            get { return input; }
            set { input = value; }
        }

        private IEnumerable<Identity> input  = Enumerable.Empty<Identity>();
        /// <summary>
        /// The sequence may hold duplicates or nulls. Nothing here filters them, so consumers that
        /// need distinct, non-null entries must do that themselves.
        /// </summary>
        public IEnumerable<Identity> Output
        {
            get { return output; }
            set { output = value; }
        }

        private IEnumerable<Identity> output  = Enumerable.Empty<Identity>();
        /// <summary>
        /// IsAbstract, like the other flags, has no effect on any collection or reference in this
        /// class. It is plain stored state.
        /// </summary>
        public Boolean IsAbstract
        {
            get { return isAbstract; }
            set { isAbstract = value; }
        }

        private Boolean isAbstract;
        public IEnumerable<Identity> InheritedMembership
        {
            get { return inheritedMembership; }
            set { inheritedMembership = value; }
        }

        private IEnumerable<Identity> inheritedMembership  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> EndFeature
        {
            get { return endFeature; }
            set { endFeature = value; }
        }

        private IEnumerable<Identity> endFeature  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEndFeature
        {
            get { return ownedEndFeature; }
            set { ownedEndFeature = value; }
        }

        private IEnumerable<Identity> ownedEndFeature  = Enumerable.Empty<Identity>();
        public Boolean IsSufficient
        {
            get { return isSufficient; }
            set { isSufficient = value; }
        }

        private Boolean isSufficient;
        /// <summary>
        /// OwnedConjugator and IsConjugated are separate fields. Assigning a conjugator does not
        /// set the flag to true, and setting the flag does not require a conjugator.
        /// </summary>
        public Identity OwnedConjugator
        {
            get { return ownedConjugator; }
            set { ownedConjugator = value; }
        }

        private Identity ownedConjugator;
        public Boolean IsConjugated
        {
            get { return isConjugated; }
            set { isConjugated = value; }
        }

        private Boolean isConjugated;
        public IEnumerable<Identity> InheritedFeature
        {
            get { return inheritedFeature; }
            set { inheritedFeature = value; }
        }

        private IEnumerable<Identity> inheritedFeature  = Enumerable.Empty<Identity>();
        /// <summary>
        /// Multiplicity is a single nullable reference. An unset value reads as null rather than
        /// any default object.
        /// </summary>
        public Identity Multiplicity
        {
            get { return multiplicity; }
            set { multiplicity = value; }
        }

        private Identity multiplicity;
        /// <summary>
        /// The unioning, intersecting, differencing and disjoining lists each keep their own field.
        /// No setter keeps, for example, UnioningType and OwnedUnioning in step.
        /// </summary>
        public IEnumerable<Identity> UnioningType
        {
            get { return unioningType; }
            set { unioningType = value; }
        }

        private IEnumerable<Identity> unioningType  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedIntersecting
        {
            get { return ownedIntersecting; }
            set { ownedIntersecting = value; }
        }

        private IEnumerable<Identity> ownedIntersecting  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> IntersectingType
        {
            get { return intersectingType; }
            set { intersectingType = value; }
        }

        private IEnumerable<Identity> intersectingType  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUnioning
        {
            get { return ownedUnioning; }
            set { ownedUnioning = value; }
        }

        private IEnumerable<Identity> ownedUnioning  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDisjoining
        {
            get { return ownedDisjoining; }
            set { ownedDisjoining = value; }
        }

        private IEnumerable<Identity> ownedDisjoining  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> FeatureMembership
        {
            get { return featureMembership; }
            set { featureMembership = value; }
        }

        private IEnumerable<Identity> featureMembership  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DifferencingType
        {
            get { return differencingType; }
            set { differencingType = value; }
        }

        private IEnumerable<Identity> differencingType  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedDifferencing
        {
            get { return ownedDifferencing; }
            set { ownedDifferencing = value; }
        }

        private IEnumerable<Identity> ownedDifferencing  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedFeature
        {
            get { return directedFeature; }
            set { directedFeature = value; }
        }

        private IEnumerable<Identity> directedFeature  = Enumerable.Empty<Identity>();
        /// <summary>
        /// Membership, Member, OwnedMember, OwnedMembership and ImportedMembership are all stored
        /// separately. A union of the narrower lists is not computed into the broader one.
        /// </summary>
        public IEnumerable<Identity> Membership
        {
            get { return membership; }
            set { membership = value; }
        }

        private IEnumerable<Identity> membership  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedImport
        {
            get { return ownedImport; }
            set { ownedImport = value; }
        }

        private IEnumerable<Identity> ownedImport  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Member
        {
            get { return member; }
            set { member = value; }
        }

        private IEnumerable<Identity> member  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMember
        {
            get { return ownedMember; }
            set { ownedMember = value; }
        }

        private IEnumerable<Identity> ownedMember  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedMembership
        {
            get { return ownedMembership; }
            set { ownedMembership = value; }
        }

        private IEnumerable<Identity> ownedMembership  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> ImportedMembership
        {
            get { return importedMembership; }
            set { importedMembership = value; }
        }

        private IEnumerable<Identity> importedMembership  = Enumerable.Empty<Identity>();
        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four independent
        /// single references, all null by default. Setting one does not fill in the others, so they
        /// can be null in any combination.
        /// </summary>
        public Identity OwningMembership
        {
            get { return owningMembership; }
            set { owningMembership = value; }
        }

        private Identity owningMembership;
        public Identity OwningRelationship
        {
            get { return owningRelationship; }
            set { owningRelationship = value; }
        }

        private Identity owningRelationship;
        public Identity OwningNamespace
        {
            get { return owningNamespace; }
            set { owningNamespace = value; }
        }

        private Identity owningNamespace;
        /// <summary>
        /// ElementId starts as null and is stored without checks. An empty string or a value
        /// already used by another instance is accepted, so any uniqueness rule must be enforced
        /// where instances are created or collected.
        /// </summary>
        public String ElementId
        {
            get { return elementId; }
            set { elementId = value; }
        }

        private String elementId;
        public IEnumerable<Identity> OwnedRelationship
        {
            get { return ownedRelationship; }
            set { ownedRelationship = value; }
        }

        private IEnumerable<Identity> ownedRelationship  = Enumerable.Empty<Identity>();
        public Identity Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        private Identity owner;
        /// <summary>
        /// OwnedElement is not derived from OwnedRelationship. Both lists hold just what was
        /// assigned to them.
        /// </summary>
        public IEnumerable<Identity> OwnedElement
        {
            get { return ownedElement; }
            set { ownedElement = value; }
        }

        private IEnumerable<Identity> ownedElement  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> Documentation
        {
            get { return documentation; }
            set { documentation = value; }
        }

        private IEnumerable<Identity> documentation  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnnotation
        {
            get { return ownedAnnotation; }
            set { ownedAnnotation = value; }
        }

        private IEnumerable<Identity> ownedAnnotation  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> TextualRepresentation
        {
            get { return textualRepresentation; }
            set { textualRepresentation = value; }
        }

        private IEnumerable<Identity> textualRepresentation  = Enumerable.Empty<Identity>();
        /// <summary>
        /// AliasIds holds strings, not Identity values, and starts as an empty string sequence.
        /// Null is still accepted through the setter.
        /// </summary>
        public IEnumerable<String> AliasIds
        {
            get { return aliasIds; }
            set { aliasIds = value; }
        }

        private IEnumerable<String> aliasIds  = Enumerable.Empty<String>();
        /// <summary>
        /// DeclaredShortName and ShortName are stored separately. ShortName is not worked out from
        /// DeclaredShortName, so both must be set if both are needed.
        /// </summary>
        public String DeclaredShortName
        {
            get { return declaredShortName; }
            set { declaredShortName = value; }
        }

        private String declaredShortName;
        public String DeclaredName
        {
            get { return declaredName; }
            set { declaredName = value; }
        }

        private String declaredName;
        public String ShortName
        {
            get { return shortName; }
            set { shortName = value; }
        }

        private String shortName;
        /// <summary>
        /// Name does not fall back to DeclaredName. If only DeclaredName is assigned, Name still
        /// reads as null.
        /// </summary>
        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        private String name;
        /// <summary>
        /// QualifiedName is not composed from the owning references above. It is whatever string
        /// was last assigned, or null.
        /// </summary>
        public String QualifiedName
        {
            get { return qualifiedName; }
            set { qualifiedName = value; }
        }

        private String qualifiedName;
        /// <summary>
        /// IsImpliedIncluded, IsLibraryElement and IsIndividual are independent flags. Each starts
        /// as false.
        /// </summary>
        public Boolean IsImpliedIncluded
        {
            get { return isImpliedIncluded; }
            set { isImpliedIncluded = value; }
        }

        private Boolean isImpliedIncluded;
        public Boolean IsLibraryElement
        {
            get { return isLibraryElement; }
            set { isLibraryElement = value; }
        }

        private Boolean isLibraryElement;
        public Boolean IsIndividual
        {
            get { return isIndividual; }
            set { isIndividual = value; }
        }

        private Boolean isIndividual;
        /// <summary>
        /// IsVariation does not depend on Variant or VariantMembership. A true flag with empty
        /// lists, or a false flag with filled ones, is accepted as is.
        /// </summary>
        public Boolean IsVariation
        {
            get { return isVariation; }
            set { isVariation = value; }
        }

        private Boolean isVariation;
        public IEnumerable<Identity> Variant
        {
            get { return variant; }
            set { variant = value; }
        }

        private IEnumerable<Identity> variant  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> VariantMembership
        {
            get { return variantMembership; }
            set { variantMembership = value; }
        }

        private IEnumerable<Identity> variantMembership  = Enumerable.Empty<Identity>();
        /// <summary>
        /// Usage and DirectedUsage are not filtered from each other. DirectedUsage is not computed
        /// as a subset of Usage.
        /// </summary>
        public IEnumerable<Identity> Usage
        {
            get { return usage; }
            set { usage = value; }
        }

        private IEnumerable<Identity> usage  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> DirectedUsage
        {
            get { return directedUsage; }
            set { directedUsage = value; }
        }

        private IEnumerable<Identity> directedUsage  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUsage
        {
            get { return ownedUsage; }
            set { ownedUsage = value; }
        }

        private IEnumerable<Identity> ownedUsage  = Enumerable.Empty<Identity>();
        /// <summary>
        /// From OwnedReference onward, each Owned list gets its own backing field and empty
        /// default. An instance can therefore be filled one list at a time, without touching the
        /// rest.
        /// </summary>
        public IEnumerable<Identity> OwnedReference
        {
            get { return ownedReference; }
            set { ownedReference = value; }
        }

        private IEnumerable<Identity> ownedReference  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAttribute
        {
            get { return ownedAttribute; }
            set { ownedAttribute = value; }
        }

        private IEnumerable<Identity> ownedAttribute  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedEnumeration
        {
            get { return ownedEnumeration; }
            set { ownedEnumeration = value; }
        }

        private IEnumerable<Identity> ownedEnumeration  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedOccurrence
        {
            get { return ownedOccurrence; }
            set { ownedOccurrence = value; }
        }

        private IEnumerable<Identity> ownedOccurrence  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedItem
        {
            get { return ownedItem; }
            set { ownedItem = value; }
        }

        private IEnumerable<Identity> ownedItem  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedPart
        {
            get { return ownedPart; }
            set { ownedPart = value; }
        }

        private IEnumerable<Identity> ownedPart  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedPort
        {
            get { return ownedPort; }
            set { ownedPort = value; }
        }

        private IEnumerable<Identity> ownedPort  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedConnection
        {
            get { return ownedConnection; }
            set { ownedConnection = value; }
        }

        private IEnumerable<Identity> ownedConnection  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedFlow
        {
            get { return ownedFlow; }
            set { ownedFlow = value; }
        }

        private IEnumerable<Identity> ownedFlow  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedInterface
        {
            get { return ownedInterface; }
            set { ownedInterface = value; }
        }

        private IEnumerable<Identity> ownedInterface  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAllocation
        {
            get { return ownedAllocation; }
            set { ownedAllocation = value; }
        }

        private IEnumerable<Identity> ownedAllocation  = Enumerable.Empty<Identity>();
        /// <summary>
        /// OwnedAction is unrelated to the Action property near the top. The two fields can differ
        /// freely.
        /// </summary>
        public IEnumerable<Identity> OwnedAction
        {
            get { return ownedAction; }
            set { ownedAction = value; }
        }

        private IEnumerable<Identity> ownedAction  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedState
        {
            get { return ownedState; }
            set { ownedState = value; }
        }

        private IEnumerable<Identity> ownedState  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedTransition
        {
            get { return ownedTransition; }
            set { ownedTransition = value; }
        }

        private IEnumerable<Identity> ownedTransition  = Enumerable.Empty<Identity>();
        /// <summary>
        /// OwnedCalculation is likewise kept apart from Calculation, and no setter links them.
        /// </summary>
        public IEnumerable<Identity> OwnedCalculation
        {
            get { return ownedCalculation; }
            set { ownedCalculation = value; }
        }

        private IEnumerable<Identity> ownedCalculation  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedConstraint
        {
            get { return ownedConstraint; }
            set { ownedConstraint = value; }
        }

        private IEnumerable<Identity> ownedConstraint  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRequirement
        {
            get { return ownedRequirement; }
            set { ownedRequirement = value; }
        }

        private IEnumerable<Identity> ownedRequirement  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedConcern
        {
            get { return ownedConcern; }
            set { ownedConcern = value; }
        }

        private IEnumerable<Identity> ownedConcern  = Enumerable.Empty<Identity>();
        /// <summary>
        /// The case-related lists that follow, OwnedCase, OwnedAnalysisCase, OwnedVerificationCase
        /// and OwnedUseCase, are separate. An entry placed in one is not added to OwnedCase
        /// automatically.
        /// </summary>
        public IEnumerable<Identity> OwnedCase
        {
            get { return ownedCase; }
            set { ownedCase = value; }
        }

        private IEnumerable<Identity> ownedCase  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedAnalysisCase
        {
            get { return ownedAnalysisCase; }
            set { ownedAnalysisCase = value; }
        }

        private IEnumerable<Identity> ownedAnalysisCase  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedVerificationCase
        {
            get { return ownedVerificationCase; }
            set { ownedVerificationCase = value; }
        }

        private IEnumerable<Identity> ownedVerificationCase  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedUseCase
        {
            get { return ownedUseCase; }
            set { ownedUseCase = value; }
        }

        private IEnumerable<Identity> ownedUseCase  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedView
        {
            get { return ownedView; }
            set { ownedView = value; }
        }

        private IEnumerable<Identity> ownedView  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedViewpoint
        {
            get { return ownedViewpoint; }
            set { ownedViewpoint = value; }
        }

        private IEnumerable<Identity> ownedViewpoint  = Enumerable.Empty<Identity>();
        public IEnumerable<Identity> OwnedRendering
        {
            get { return ownedRendering; }
            set { ownedRendering = value; }
        }

        private IEnumerable<Identity> ownedRendering  = Enumerable.Empty<Identity>();
        /// <summary>
        /// OwnedMetadata is the last of the Owned collections. Like the others, it defaults to
        /// empty and accepts null or any sequence.
        /// </summary>
        public IEnumerable<Identity> OwnedMetadata
        {
            get { return ownedMetadata; }
            set { ownedMetadata = value; }
        }

        private IEnumerable<Identity> ownedMetadata  = Enumerable.Empty<Identity>();
        /// <summary>
        /// ObjectiveRequirement is a single reference and starts as null. It is not looked up in
        /// OwnedRequirement or checked against it.
        /// </summary>
        public Identity ObjectiveRequirement
        {
            get { return objectiveRequirement; }
            set { objectiveRequirement = value; }
        }

        private Identity objectiveRequirement;
        /// <summary>
        /// SubjectParameter and ActorParameter are not checked to appear in Parameter.
        /// SubjectParameter is a single nullable reference, while ActorParameter below is a list
        /// that starts empty.
        /// </summary>
        public Identity SubjectParameter
        {
            get { return subjectParameter; }
            set { subjectParameter = value; }
        }

        private Identity subjectParameter;
        public IEnumerable<Identity> ActorParameter
        {
            get { return actorParameter; }
            set { actorParameter = value; }
        }

        /// <summary>
        /// ActorParameter's field closes the class. Like every collection field here, it holds a
        /// shared empty sequence until its setter replaces it.
        /// </summary>
        private IEnumerable<Identity> actorParameter  = Enumerable.Empty<Identity>();
    }
}
