using System;
using System.Collections.Generic;
using MelteBex.WeltaTro;

using System.Linq;
using MelteBex.DataModels.MySysML2;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MySysML2.Metadata.Classes;
#endif
using MelteBex.DataModels.MySysML2.DTO;
using System.Collections;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Mutable record implementing IDtoBase. Every property reads and writes its own field with no
    /// validation, no change notification and no cross-property rule. Setting one member never
    /// updates another, so pairs that describe the same fact can disagree unless whoever fills the
    /// record keeps them aligned. Examples are OwnedFeature, Feature and InheritedFeature, or Name
    /// and DeclaredName. Related elements are held as Identity values, not embedded objects, so
    /// copying or sending this record does not bring those elements with it.
    /// </summary>
    public class DtoUseCaseUsage : IDtoBase
    {
        // FIELDS for "Many" properties which require a backing store (but should never be accessed directly)

        private Identity objectiveRequirement;

        /// <summary>
        /// The case-definition, calculation-definition, function and use-case-definition fields are
        /// stored separately. Assigning one leaves the others as they were, so a reader cannot
        /// assume they point at the same element.
        /// </summary>
        private Identity caseDefinition;

        /// <summary>
        /// A single reference left unset stays at default(Identity). Whatever that value is, it is
        /// what a reader of SubjectParameter gets back until a filler assigns one.
        /// </summary>
        private Identity subjectParameter;

        /// <summary>
        /// Every collection field starts as Enumerable.Empty, so a newly constructed record
        /// enumerates each list as empty instead of failing on null. The setters do not repeat
        /// this: assigning null stores null, and enumerating that property afterwards will throw.
        /// The empty default is one shared instance, which is fine only because it cannot be
        /// modified.
        /// </summary>
        private IEnumerable<Identity> actorParameter = Enumerable.Empty<Identity>();

        /// <summary>
        /// Kept apart from caseDefinition above; neither value is derived from the other.
        /// </summary>
        private Identity calculationDefinition;

        /// <summary>
        /// Independent of calculationDefinition; setting one does not fill the other.
        /// </summary>
        private Identity function;

        private Identity result;

        /// <summary>
        /// Defaults to false. Nothing here evaluates the element, so the flag reports exactly what
        /// the filler assigned.
        /// </summary>
        private bool isModelLevelEvaluable;

        /// <summary>
        /// The setter keeps the exact sequence object it receives, not a copy. If a caller passes a
        /// List and changes it later, the record shows the change. If the caller passes a deferred
        /// LINQ query, the query runs again every time the property is enumerated, so results can
        /// differ between two reads.
        /// </summary>
        private IEnumerable<Identity> actionDefinition = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> behavior = Enumerable.Empty<Identity>();

        /// <summary>
        /// Duplicates and order are kept as supplied. Nothing removes repeated identities or sorts
        /// any list in this record.
        /// </summary>
        private IEnumerable<Identity> parameter = Enumerable.Empty<Identity>();

        /// <summary>
        /// Not cross-checked against owningNamespace, owningUsage or owner; each of these is a
        /// separate value that may disagree with the others.
        /// </summary>
        private Identity owningType;

        /// <summary>
        /// Defaults to false. No other default is applied, so a filler that skips it sends false
        /// rather than any modelling-language default.
        /// </summary>
        private bool isUnique;

        /// <summary>
        /// Defaults to false, for the same reason as isUnique; the order of the Identity lists is
        /// unaffected by this flag.
        /// </summary>
        private bool isOrdered;

        /// <summary>
        /// Not derived from ownedTyping. Adding a typing to one list does not add its type to this
        /// one.
        /// </summary>
        private IEnumerable<Identity> type = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> ownedRedefinition = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> ownedSubsetting = Enumerable.Empty<Identity>();

        /// <summary>
        /// Held independently of owningMembership and owningRelationship. All three must be set by
        /// the filler if a reader expects them to match.
        /// </summary>
        private Identity owningFeatureMembership;

        private bool isComposite;

        private bool isEnd;

        /// <summary>
        /// Not tied to isEnd. The record accepts an end-owning type while isEnd is false, and the
        /// reverse.
        /// </summary>
        private Identity endOwningType;

        /// <summary>
        /// Filled separately from the type list; the two are not reconciled.
        /// </summary>
        private IEnumerable<Identity> ownedTyping = Enumerable.Empty<Identity>();

        /// <summary>
        /// Separate from ownedTypeFeaturing; neither is computed from the other.
        /// </summary>
        private IEnumerable<Identity> featuringType = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> ownedTypeFeaturing = Enumerable.Empty<Identity>();

        private bool isDerived;

        /// <summary>
        /// Order as supplied is the only order this list has; it is kept as given and never
        /// reordered here.
        /// </summary>
        private IEnumerable<Identity> chainingFeature = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> ownedFeatureInverting = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> ownedFeatureChaining = Enumerable.Empty<Identity>();

        /// <summary>
        /// Not linked to portionKind further down. Both can be set to any combination.
        /// </summary>
        private bool isPortion;

        /// <summary>
        /// isVariable and isConstant are both plain flags. Nothing stops both being true at once.
        /// </summary>
        private bool isVariable;

        private bool isConstant;

        private Identity ownedReferenceSubsetting;

        /// <summary>
        /// Separate from chainingFeature; it is never computed from that list here.
        /// </summary>
        private Identity featureTarget;

        /// <summary>
        /// Separate from ownedCrossSubsetting; the two are not kept in step.
        /// </summary>
        private Identity crossFeature;
        /// <summary>
        /// Until assigned, this holds the zero value of FeatureDirectionKind, whichever member that
        /// maps to. Senders that mean "no direction" must make sure that zero value is what they
        /// intend.
        /// </summary>
        private FeatureDirectionKind direction;

        private Identity ownedCrossSubsetting;

        private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();

        /// <summary>
        /// Not reconciled with featureMembership or ownedMembership; each list is whatever the
        /// filler put in.
        /// </summary>
        private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();

        /// <summary>
        /// Not computed from ownedFeature or inheritedFeature. A reader that wants every feature
        /// gets only what was placed here.
        /// </summary>
        private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();

        /// <summary>
        /// Not filtered from feature by direction; it holds exactly the identities the filler
        /// assigned.
        /// </summary>
        private IEnumerable<Identity> input = Enumerable.Empty<Identity>();

        /// <summary>
        /// Same as input: stored as given, not derived from direction values.
        /// </summary>
        private IEnumerable<Identity> output = Enumerable.Empty<Identity>();

        /// <summary>
        /// Defaults to false; nothing here infers abstractness from other members.
        /// </summary>
        private bool isAbstract;

        private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();

        /// <summary>
        /// Not kept in step with ownedEndFeature or isEnd on related elements.
        /// </summary>
        private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();

        private bool isSufficient;

        /// <summary>
        /// Not linked to isConjugated; either can be set without the other.
        /// </summary>
        private Identity ownedConjugator;
        private bool isConjugated;

        /// <summary>
        /// Stored, not gathered from specializations at read time; a stale list stays stale until
        /// reassigned.
        /// </summary>
        private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();

        /// <summary>
        /// A single reference, so at most one multiplicity is carried per record.
        /// </summary>
        private Identity multiplicity;

        private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();

        /// <summary>
        /// Not the union of ownedMembership, inheritedMembership and importedMembership; the filler
        /// decides its contents.
        /// </summary>
        private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();

        /// <summary>
        /// Not derived from membership; the two lists can list different elements.
        /// </summary>
        private IEnumerable<Identity> member = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();

        private Identity owningMembership;

        private Identity owningRelationship;

        private Identity owningNamespace;

        /// <summary>
        /// A plain string, null until set, with no format check. Nothing here ties it to any
        /// Identity value in the record.
        /// </summary>
        private string elementId;

        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();

        private Identity owner;

        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();

        /// <summary>
        /// Raw strings, not Identity values, so aliases are not resolved to elements by this
        /// record. The default is empty; null is still accepted by the setter.
        /// </summary>
        private IEnumerable<string> aliasIds = Enumerable.Empty<string>();

        /// <summary>
        /// All name strings start as null, not empty. Consumers that concatenate or compare them
        /// must handle null.
        /// </summary>
        private string declaredShortName;

        private string declaredName;

        /// <summary>
        /// Not derived from declaredShortName; both are stored as given.
        /// </summary>
        private string shortName;

        /// <summary>
        /// Not derived from declaredName. Setting DeclaredName leaves Name unchanged.
        /// </summary>
        private string name;

        /// <summary>
        /// Stored as given, not rebuilt when owner or owningNamespace changes. A moved element
        /// keeps its old qualified name until this is reassigned.
        /// </summary>
        private string qualifiedName;

        private bool isImpliedIncluded;

        /// <summary>
        /// Defaults to false; the record does not inspect the owner chain to decide it.
        /// </summary>
        private bool isLibraryElement;

        private IEnumerable<Identity> occurrenceDefinition = Enumerable.Empty<Identity>();

        /// <summary>
        /// Not linked to isIndividual; either can be set alone.
        /// </summary>
        private Identity individualDefinition;

        private bool isIndividual;

        /// <summary>
        /// Holds the zero value of PortionKind until assigned, independent of isPortion.
        /// </summary>
        private PortionKind portionKind;

        private bool mayTimeVary;

        /// <summary>
        /// Defaults to false; not derived from isComposite.
        /// </summary>
        private bool isReference;

        /// <summary>
        /// Not derived from variantMembership; the two are filled separately.
        /// </summary>
        private IEnumerable<Identity> variant = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> variantMembership = Enumerable.Empty<Identity>();

        /// <summary>
        /// owningDefinition and owningUsage are independent. Both, one or neither may be set, and
        /// owningType is not updated from them.
        /// </summary>
        private Identity owningDefinition;

        private Identity owningUsage;

        /// <summary>
        /// Separate from the single caseDefinition and useCaseDefinition references; this list is
        /// not built from them.
        /// </summary>
        private IEnumerable<Identity> definition = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> usage = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> directedUsage = Enumerable.Empty<Identity>();

        /// <summary>
        /// The specific nested lists that follow are not filtered from nestedUsage. Adding a part
        /// to nestedPart does not add it here, and vice versa.
        /// </summary>
        private IEnumerable<Identity> nestedUsage = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedReference = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedAttribute = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedEnumeration = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedOccurrence = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedItem = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedPart = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedPort = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedConnection = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedFlow = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedInterface = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedAllocation = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedAction = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedState = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedTransition = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedCalculation = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedConstraint = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedRequirement = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedConcern = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedCase = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedAnalysisCase = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedVerificationCase = Enumerable.Empty<Identity>();

        /// <summary>
        /// Separate from includedUseCase; a use case listed in one is not automatically listed in
        /// the other.
        /// </summary>
        private IEnumerable<Identity> nestedUseCase = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedView = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedViewpoint = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedRendering = Enumerable.Empty<Identity>();

        private IEnumerable<Identity> nestedMetadata = Enumerable.Empty<Identity>();

        /// <summary>
        /// Not linked to variant; a record can report a variation with an empty variant list.
        /// </summary>
        private bool isVariation;

        /// <summary>
        /// Stored independently of caseDefinition, calculationDefinition and function.
        /// </summary>
        private Identity useCaseDefinition;

        /// <summary>
        /// Kept as supplied, including any duplicates or self-references; nothing here checks what
        /// the identities point to.
        /// </summary>
        private IEnumerable<Identity> includedUseCase = Enumerable.Empty<Identity>();
      

        // SELF read/write auto properties

        /// <summary>
        /// Self ObjectiveRequirement: ObjectiveRequirement
        /// </summary>
        public Identity ObjectiveRequirement { get { return this.objectiveRequirement; } set { this.objectiveRequirement = value; } }
        /// <summary>
        /// Self CaseDefinition: CaseDefinition
        /// </summary>
        public Identity CaseDefinition { get { return this.caseDefinition; } set { this.caseDefinition = value; } }
        /// <summary>
        /// Self SubjectParameter: SubjectParameter
        /// </summary>
        public Identity SubjectParameter { get { return this.subjectParameter; } set { this.subjectParameter = value; } }
        /// <summary>
        /// Self ActorParameter: IEnumerable&lt;ActorMembership&gt;
        /// </summary>
        public IEnumerable<Identity> ActorParameter { get { return this.actorParameter; } set { this.actorParameter = value; } }
        /// <summary>
        /// Self CalculationDefinition: CalculationDefinition
        /// </summary>
        public Identity CalculationDefinition { get { return this.calculationDefinition; } set { this.calculationDefinition = value; } }
        /// <summary>
        /// Self Function: Function
        /// </summary>
        public Identity Function { get { return this.function; } set { this.function = value; } }
        /// <summary>
        /// Self Result: ResultExpressionMembership
        /// </summary>
        public Identity Result { get { return this.result; } set { this.result = value; } }
        /// <summary>
        /// Self IsModelLevelEvaluable: System.Boolean
        /// </summary>
        public bool IsModelLevelEvaluable { get { return this.isModelLevelEvaluable; } set { this.isModelLevelEvaluable = value; } }
        /// <summary>
        /// Self ActionDefinition: IEnumerable&lt;ActionDefinition&gt;
        /// </summary>
        public IEnumerable<Identity> ActionDefinition { get { return this.actionDefinition; } set { this.actionDefinition = value; } }
        /// <summary>
        /// Self Behavior: IEnumerable&lt;Behavior&gt;
        /// </summary>
        public IEnumerable<Identity> Behavior { get { return this.behavior; } set { this.behavior = value; } }
        /// <summary>
        /// Self Parameter: IEnumerable&lt;Step&gt;
        /// </summary>
        public IEnumerable<Identity> Parameter { get { return this.parameter; } set { this.parameter = value; } }
        /// <summary>
        /// Self OwningType: Type
        /// </summary>
        public Identity OwningType { get { return this.owningType; } set { this.owningType = value; } }
        /// <summary>
        /// Self IsUnique: System.Boolean
        /// </summary>
        public bool IsUnique { get { return this.isUnique; } set { this.isUnique = value; } }
        /// <summary>
        /// Self IsOrdered: System.Boolean
        /// </summary>
        public bool IsOrdered { get { return this.isOrdered; } set { this.isOrdered = value; } }
        /// <summary>
        /// Self Type: IEnumerable&lt;Element&gt;
        /// </summary>
        public IEnumerable<Identity> Type { get { return this.type; } set { this.type = value; } }
        /// <summary>
        /// Self OwnedRedefinition: IEnumerable&lt;Redefinition&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedRedefinition { get { return this.ownedRedefinition; } set { this.ownedRedefinition = value; } }
        /// <summary>
        /// Self OwnedSubsetting: IEnumerable&lt;Subsetting&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedSubsetting { get { return this.ownedSubsetting; } set { this.ownedSubsetting = value; } }
        /// <summary>
        /// Self OwningFeatureMembership: FeatureMembership
        /// </summary>
        public Identity OwningFeatureMembership { get { return this.owningFeatureMembership; } set { this.owningFeatureMembership = value; } }
        /// <summary>
        /// Self IsComposite: System.Boolean
        /// </summary>
        public bool IsComposite { get { return this.isComposite; } set { this.isComposite = value; } }
        /// <summary>
        /// Self IsEnd: System.Boolean
        /// </summary>
        public bool IsEnd { get { return this.isEnd; } set { this.isEnd = value; } }
        /// <summary>
        /// Self EndOwningType: Type
        /// </summary>
        public Identity EndOwningType { get { return this.endOwningType; } set { this.endOwningType = value; } }
        /// <summary>
        /// Self OwnedTyping: IEnumerable&lt;FeatureTyping&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedTyping { get { return this.ownedTyping; } set { this.ownedTyping = value; } }
        /// <summary>
        /// Self FeaturingType: IEnumerable&lt;Type&gt;
        /// </summary>
        public IEnumerable<Identity> FeaturingType { get { return this.featuringType; } set { this.featuringType = value; } }
        /// <summary>
        /// Self OwnedTypeFeaturing: IEnumerable&lt;TypeFeaturing&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedTypeFeaturing { get { return this.ownedTypeFeaturing; } set { this.ownedTypeFeaturing = value; } }
        /// <summary>
        /// Self IsDerived: System.Boolean
        /// </summary>
        public bool IsDerived { get { return this.isDerived; } set { this.isDerived = value; } }
        /// <summary>
        /// Self ChainingFeature: IEnumerable&lt;Feature&gt;
        /// </summary>
        public IEnumerable<Identity> ChainingFeature { get { return this.chainingFeature; } set { this.chainingFeature = value; } }
        /// <summary>
        /// Self OwnedFeatureInverting: IEnumerable&lt;FeatureInverting&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureInverting { get { return this.ownedFeatureInverting; } set { this.ownedFeatureInverting = value; } }
        /// <summary>
        /// Self OwnedFeatureChaining: IEnumerable&lt;FeatureChaining&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureChaining { get { return this.ownedFeatureChaining; } set { this.ownedFeatureChaining = value; } }
        /// <summary>
        /// Self IsPortion: System.Boolean
        /// </summary>
        public bool IsPortion { get { return this.isPortion; } set { this.isPortion = value; } }
        /// <summary>
        /// Self IsVariable: System.Boolean
        /// </summary>
        public bool IsVariable { get { return this.isVariable; } set { this.isVariable = value; } }
        /// <summary>
        /// Self IsConstant: System.Boolean
        /// </summary>
        public bool IsConstant { get { return this.isConstant; } set { this.isConstant = value; } }
        /// <summary>
        /// Self OwnedReferenceSubsetting: ReferenceSubsetting
        /// </summary>
        public Identity OwnedReferenceSubsetting { get { return this.ownedReferenceSubsetting; } set { this.ownedReferenceSubsetting = value; } }
        /// <summary>
        /// Self FeatureTarget: Feature
        /// </summary>
        public Identity FeatureTarget { get { return this.featureTarget; } set { this.featureTarget = value; } }
        /// <summary>
        /// Self CrossFeature: Feature
        /// </summary>
        public Identity CrossFeature { get { return this.crossFeature; } set { this.crossFeature = value; } }
        /// <summary>
        /// Self Direction: FeatureDirectionKind
        /// </summary>
        public FeatureDirectionKind Direction { get { return this.direction; } set { this.direction = value; } }
        /// <summary>
        /// Self OwnedCrossSubsetting: CrossSubsetting
        /// </summary>
        public Identity OwnedCrossSubsetting { get { return this.ownedCrossSubsetting; } set { this.ownedCrossSubsetting = value; } }
        /// <summary>
        /// Self OwnedSpecialization: IEnumerable&lt;Specialization&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedSpecialization { get { return this.ownedSpecialization; } set { this.ownedSpecialization = value; } }
        /// <summary>
        /// Self OwnedFeatureMembership: IEnumerable&lt;FeatureMembership&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureMembership { get { return this.ownedFeatureMembership; } set { this.ownedFeatureMembership = value; } }
        /// <summary>
        /// Self Feature: IEnumerable&lt;Feature&gt;
        /// </summary>
        public IEnumerable<Identity> Feature { get { return this.feature; } set { this.feature = value; } }
        /// <summary>
        /// Self OwnedFeature: IEnumerable&lt;Feature&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedFeature { get { return this.ownedFeature; } set { this.ownedFeature = value; } }
        /// <summary>
        /// Self Input: IEnumerable&lt;Feature&gt;
        /// </summary>
        public IEnumerable<Identity> Input { get { return this.input; } set { this.input = value; } }
        /// <summary>
        /// Self Output: IEnumerable&lt;Feature&gt;
        /// </summary>
        public IEnumerable<Identity> Output { get { return this.output; } set { this.output = value; } }
        /// <summary>
        /// Self IsAbstract: System.Boolean
        /// </summary>
        public bool IsAbstract { get { return this.isAbstract; } set { this.isAbstract = value; } }
        /// <summary>
        /// Self InheritedMembership: IEnumerable&lt;Membership&gt;
        /// </summary>
        public IEnumerable<Identity> InheritedMembership { get { return this.inheritedMembership; } set { this.inheritedMembership = value; } }
        /// <summary>
        /// Self EndFeature: IEnumerable&lt;Feature&gt;
        /// </summary>
        public IEnumerable<Identity> EndFeature { get { return this.endFeature; } set { this.endFeature = value; } }
        /// <summary>
        /// Self OwnedEndFeature: IEnumerable&lt;Feature&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedEndFeature { get { return this.ownedEndFeature; } set { this.ownedEndFeature = value; } }
        /// <summary>
        /// Self IsSufficient: System.Boolean
        /// </summary>
        public bool IsSufficient { get { return this.isSufficient; } set { this.isSufficient = value; } }
        /// <summary>
        /// Self OwnedConjugator: Conjugator
        /// </summary>
        public Identity OwnedConjugator { get { return this.ownedConjugator; } set { this.ownedConjugator = value; } }
        /// <summary>
        /// Self IsConjugated: System.Boolean
        /// </summary>
        public bool IsConjugated { get { return this.isConjugated; } set { this.isConjugated = value; } }
        /// <summary>
        /// Self InheritedFeature: IEnumerable&lt;Feature&gt;
        /// </summary>
        public IEnumerable<Identity> InheritedFeature { get { return this.inheritedFeature; } set { this.inheritedFeature = value; } }
        /// <summary>
        /// Self Multiplicity: Multiplicity
        /// </summary>
        public Identity Multiplicity { get { return this.multiplicity; } set { this.multiplicity = value; } }
        /// <summary>
        /// Self UnioningType: IEnumerable&lt;UnionDefinition&gt;
        /// </summary>
        public IEnumerable<Identity> UnioningType { get { return this.unioningType; } set { this.unioningType = value; } }
        /// <summary>
        /// Self OwnedIntersecting: IEnumerable&lt;Intersecting&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedIntersecting { get { return this.ownedIntersecting; } set { this.ownedIntersecting = value; } }
        /// <summary>
        /// Self IntersectingType: IEnumerable&lt;Type&gt;
        /// </summary>
        public IEnumerable<Identity> IntersectingType { get { return this.intersectingType; } set { this.intersectingType = value; } }
        /// <summary>
        /// Self OwnedUnioning: IEnumerable&lt;Unioning&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedUnioning { get { return this.ownedUnioning; } set { this.ownedUnioning = value; } }
        /// <summary>
        /// Self OwnedDisjoining: IEnumerable&lt;Disjoining&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedDisjoining { get { return this.ownedDisjoining; } set { this.ownedDisjoining = value; } }
        /// <summary>
        /// Self FeatureMembership: IEnumerable&lt;FeatureMembership&gt;
        /// </summary>
        public IEnumerable<Identity> FeatureMembership { get { return this.featureMembership; } set { this.featureMembership = value; } }
        /// <summary>
        /// Self DifferencingType: IEnumerable&lt;DifferenceDefinition&gt;
        /// </summary>
        public IEnumerable<Identity> DifferencingType { get { return this.differencingType; } set { this.differencingType = value; } }
        /// <summary>
        /// Self OwnedDifferencing: IEnumerable&lt;Differencing&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedDifferencing { get { return this.ownedDifferencing; } set { this.ownedDifferencing = value; } }
        /// <summary>
        /// Self DirectedFeature: IEnumerable&lt;Feature&gt;
        /// </summary>
        public IEnumerable<Identity> DirectedFeature { get { return this.directedFeature; } set { this.directedFeature = value; } }
        /// <summary>
        /// Self Membership: IEnumerable&lt;Membership&gt;
        /// </summary>
        public IEnumerable<Identity> Membership { get { return this.membership; } set { this.membership = value; } }
        /// <summary>
        /// Self OwnedImport: IEnumerable&lt;Import&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedImport { get { return this.ownedImport; } set { this.ownedImport = value; } }
        /// <summary>
        /// Self Member: IEnumerable&lt;Element&gt;
        /// </summary>
        public IEnumerable<Identity> Member { get { return this.member; } set { this.member = value; } }
        /// <summary>
        /// Self OwnedMember: IEnumerable&lt;Element&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedMember { get { return this.ownedMember; } set { this.ownedMember = value; } }
        /// <summary>
        /// Self OwnedMembership: IEnumerable&lt;OwningMembership&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedMembership { get { return this.ownedMembership; } set { this.ownedMembership = value; } }
        /// <summary>
        /// Self ImportedMembership: IEnumerable&lt;Membership&gt;
        /// </summary>
        public IEnumerable<Identity> ImportedMembership { get { return this.importedMembership; } set { this.importedMembership = value; } }
        /// <summary>
        /// Self OwningMembership: OwningMembership
        /// </summary>
        public Identity OwningMembership { get { return this.owningMembership; } set { this.owningMembership = value; } }
        /// <summary>
        /// Self OwningRelationship: Relationship
        /// </summary>
        public Identity OwningRelationship { get { return this.owningRelationship; } set { this.owningRelationship = value; } }
        /// <summary>
        /// Self OwningNamespace: Namespace
        /// </summary>
        public Identity OwningNamespace { get { return this.owningNamespace; } set { this.owningNamespace = value; } }
        /// <summary>
        /// Self ElementId: String
        /// </summary>
        public string ElementId { get { return this.elementId; } set { this.elementId = value; } }
        /// <summary>
        /// Self OwnedRelationship: IEnumerable&lt;Relationship&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedRelationship { get { return this.ownedRelationship; } set { this.ownedRelationship = value; } }
        /// <summary>
        /// Self Owner: Element
        /// </summary>
        public Identity Owner { get { return this.owner; } set { this.owner = value; } }
        /// <summary>
        /// Self OwnedElement: IEnumerable&lt;Element&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedElement { get { return this.ownedElement; } set { this.ownedElement = value; } }
        /// <summary>
        /// Self Documentation: IEnumerable&lt;Documentation&gt;
        /// </summary>
        public IEnumerable<Identity> Documentation { get { return this.documentation; } set { this.documentation = value; } }
        /// <summary>
        /// Self OwnedAnnotation: IEnumerable&lt;Annotation&gt;
        /// </summary>
        public IEnumerable<Identity> OwnedAnnotation { get { return this.ownedAnnotation; } set { this.ownedAnnotation = value; } }
        /// <summary>
        /// Self TextualRepresentation: IEnumerable&lt;TextualRepresentation&gt;
        /// </summary>
        public IEnumerable<Identity> TextualRepresentation { get { return this.textualRepresentation; } set { this.textualRepresentation = value; } }
        /// <summary>
        /// Self AliasIds: IEnumerable&lt;String&gt;
        /// </summary>
        public IEnumerable<string> AliasIds { get { return this.aliasIds; } set { this.aliasIds = value; } }
        /// <summary>
        /// Self DeclaredShortName: System.String
        /// </summary>
        public string DeclaredShortName { get { return this.declaredShortName; } set { this.declaredShortName = value; } }
        /// <summary>
        /// Self DeclaredName: System.String
        /// </summary>
        public string DeclaredName { get { return this.declaredName; } set { this.declaredName = value; } }
        /// <summary>
        /// Self ShortName: System.String
        /// </summary>
        public string ShortName { get { return this.shortName; } set { this.shortName = value; } }
        /// <summary>
        /// Self Name: System.String
        /// </summary>
        public string Name { get { return this.name; } set { this.name = value; } }
        /// <summary>
        /// Self QualifiedName: System.String
        /// </summary>
        public string QualifiedName { get { return this.qualifiedName; } set { this.qualifiedName = value; } }
        /// <summary>
        /// Self IsImpliedIncluded: System.Boolean
        /// </summary>
        public bool IsImpliedIncluded { get { return this.isImpliedIncluded; } set { this.isImpliedIncluded = value; } }
        /// <summary>
        /// Self IsLibraryElement: System.Boolean
        /// </summary>
        public bool IsLibraryElement { get { return this.isLibraryElement; } set { this.isLibraryElement = value; } }
        /// <summary>
        /// Self OccurrenceDefinition: IEnumerable&lt;OccurrenceDefinition&gt;
        /// </summary>
        public IEnumerable<Identity> OccurrenceDefinition { get { return this.occurrenceDefinition; } set { this.occurrenceDefinition = value; } }
        /// <summary>
        /// Self IndividualDefinition: IndividualDefinition
        /// </summary>
        public Identity IndividualDefinition { get { return this.individualDefinition; } set { this.individualDefinition = value; } }
        /// <summary>
        /// Self IsIndividual: System.Boolean
        /// </summary>
        public bool IsIndividual { get { return this.isIndividual; } set { this.isIndividual = value; } }
        /// <summary>
        /// Self PortionKind: PortionKind
        /// </summary>
        public PortionKind PortionKind { get { return this.portionKind; } set { this.portionKind = value; } }
        /// <summary>
        /// Self MayTimeVary: System.Boolean
        /// </summary>
        public bool MayTimeVary { get { return this.mayTimeVary; } set { this.mayTimeVary = value; } }
        /// <summary>
        /// Self IsReference: System.Boolean
        /// </summary>
        public bool IsReference { get { return this.isReference; } set { this.isReference = value; } }
        /// <summary>
        /// Self Variant: IEnumerable&lt;Usage&gt;
        /// </summary>
        public IEnumerable<Identity> Variant { get { return this.variant; } set { this.variant = value; } }
        /// <summary>
        /// Self VariantMembership: IEnumerable&lt;VariantMembership&gt;
        /// </summary>
        public IEnumerable<Identity> VariantMembership { get { return this.variantMembership; } set { this.variantMembership = value; } }
        /// <summary>
        /// Self OwningDefinition: Definition
        /// </summary>
        public Identity OwningDefinition { get { return this.owningDefinition; } set { this.owningDefinition = value; } }
        /// <summary>
        /// Self OwningUsage: Usage
        /// </summary>
        public Identity OwningUsage { get { return this.owningUsage; } set { this.owningUsage = value; } }
        /// <summary>
        /// Self Definition: IEnumerable&lt;Definition&gt;
        /// </summary>
        public IEnumerable<Identity> Definition { get { return this.definition; } set { this.definition = value; } }
        /// <summary>
        /// Self Usage: IEnumerable&lt;Usage&gt;
        /// </summary>
        public IEnumerable<Identity> Usage { get { return this.usage; } set { this.usage = value; } }
        /// <summary>
        /// Self DirectedUsage: IEnumerable&lt;Usage&gt;
        /// </summary>
        public IEnumerable<Identity> DirectedUsage { get { return this.directedUsage; } set { this.directedUsage = value; } }
        /// <summary>
        /// Self NestedUsage: IEnumerable&lt;Usage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedUsage { get { return this.nestedUsage; } set { this.nestedUsage = value; } }
        /// <summary>
        /// Self NestedReference: IEnumerable&lt;ReferenceUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedReference { get { return this.nestedReference; } set { this.nestedReference = value; } }
        /// <summary>
        /// Self NestedAttribute: IEnumerable&lt;AttributeUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedAttribute { get { return this.nestedAttribute; } set { this.nestedAttribute = value; } }
        /// <summary>
        /// Self NestedEnumeration: IEnumerable&lt;EnumerationUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedEnumeration { get { return this.nestedEnumeration; } set { this.nestedEnumeration = value; } }
        /// <summary>
        /// Self NestedOccurrence: IEnumerable&lt;OccurrenceUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedOccurrence { get { return this.nestedOccurrence; } set { this.nestedOccurrence = value; } }
        /// <summary>
        /// Self NestedItem: IEnumerable&lt;ItemUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedItem { get { return this.nestedItem; } set { this.nestedItem = value; } }
        /// <summary>
        /// Self NestedPart: IEnumerable&lt;PartUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedPart { get { return this.nestedPart; } set { this.nestedPart = value; } }
        /// <summary>
        /// Self NestedPort: IEnumerable&lt;PortUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedPort { get { return this.nestedPort; } set { this.nestedPort = value; } }
        /// <summary>
        /// Self NestedConnection: IEnumerable&lt;ConnectionUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedConnection { get { return this.nestedConnection; } set { this.nestedConnection = value; } }
        /// <summary>
        /// Self NestedFlow: IEnumerable&lt;FlowUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedFlow { get { return this.nestedFlow; } set { this.nestedFlow = value; } }
        /// <summary>
        /// Self NestedInterface: IEnumerable&lt;InterfaceUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedInterface { get { return this.nestedInterface; } set { this.nestedInterface = value; } }
        /// <summary>
        /// Self NestedAllocation: IEnumerable&lt;AllocationUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedAllocation { get { return this.nestedAllocation; } set { this.nestedAllocation = value; } }
        /// <summary>
        /// Self NestedAction: IEnumerable&lt;ActionUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedAction { get { return this.nestedAction; } set { this.nestedAction = value; } }
        /// <summary>
        /// Self NestedState: IEnumerable&lt;StateUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedState { get { return this.nestedState; } set { this.nestedState = value; } }
        /// <summary>
        /// Self NestedTransition: IEnumerable&lt;TransitionUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedTransition { get { return this.nestedTransition; } set { this.nestedTransition = value; } }
        /// <summary>
        /// Self NestedCalculation: IEnumerable&lt;CalculationUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedCalculation { get { return this.nestedCalculation; } set { this.nestedCalculation = value; } }
        /// <summary>
        /// Self NestedConstraint: IEnumerable&lt;ConstraintUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedConstraint { get { return this.nestedConstraint; } set { this.nestedConstraint = value; } }
        /// <summary>
        /// Self NestedRequirement: IEnumerable&lt;RequirementUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedRequirement { get { return this.nestedRequirement; } set { this.nestedRequirement = value; } }
        /// <summary>
        /// Self NestedConcern: IEnumerable&lt;ConcernUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedConcern { get { return this.nestedConcern; } set { this.nestedConcern = value; } }
        /// <summary>
        /// Self NestedCase: IEnumerable&lt;CaseUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedCase { get { return this.nestedCase; } set { this.nestedCase = value; } }
        /// <summary>
        /// Self NestedAnalysisCase: IEnumerable&lt;AnalysisCaseUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedAnalysisCase { get { return this.nestedAnalysisCase; } set { this.nestedAnalysisCase = value; } }
        /// <summary>
        /// Self NestedVerificationCase: IEnumerable&lt;VerificationCaseUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedVerificationCase { get { return this.nestedVerificationCase; } set { this.nestedVerificationCase = value; } }
        /// <summary>
        /// Self NestedUseCase: IEnumerable&lt;UseCaseUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedUseCase { get { return this.nestedUseCase; } set { this.nestedUseCase = value; } }
        /// <summary>
        /// Self NestedView: IEnumerable&lt;ViewUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedView { get { return this.nestedView; } set { this.nestedView = value; } }
        /// <summary>
        /// Self NestedViewpoint: IEnumerable&lt;ViewpointUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedViewpoint { get { return this.nestedViewpoint; } set { this.nestedViewpoint = value; } }
        /// <summary>
        /// Self NestedRendering: IEnumerable&lt;RenderingUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedRendering { get { return this.nestedRendering; } set { this.nestedRendering = value; } }
        /// <summary>
        /// Self NestedMetadata: IEnumerable&lt;MetadataUsage&gt;
        /// </summary>
        public IEnumerable<Identity> NestedMetadata { get { return this.nestedMetadata; } set { this.nestedMetadata = value; } }
        /// <summary>
        /// Self IsVariation: System.Boolean
        /// </summary>
        public bool IsVariation { get { return this.isVariation; } set { this.isVariation = value; } }
        /// <summary>
        /// Self UseCaseDefinition: UseCaseDefinition
        /// </summary>
        public Identity UseCaseDefinition { get { return this.useCaseDefinition; } set { this.useCaseDefinition = value; } }
        /// <summary>
        /// Self IncludedUseCase: IEnumerable&lt;UseCaseUsage&gt;
        /// </summary>
        public IEnumerable<Identity> IncludedUseCase { get { return this.includedUseCase; } set { this.includedUseCase = value; } }
    }
}
