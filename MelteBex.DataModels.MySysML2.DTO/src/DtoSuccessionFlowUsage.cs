/*
 * Holds one element's data as a flat set of settable properties. Related elements are referenced
 * through Identity values rather than held as nested objects. Each public property reads and
 * writes its own private backing field and nothing else: no property computes its value from
 * another, checks its input, or keeps two fields in step. Collection references start as empty
 * sequences, while single references, strings, flags and enums start at their type defaults, so a
 * new instance can be read before it is filled. Callers may assign properties in any order, and
 * the class keeps no state beyond its fields.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    
    /// <summary>
    /// No constructor is declared, so the compiler supplies a public parameterless one in which the
    /// field initializers run; object-initializer syntax is the natural way to fill an instance.
    /// The class derives only from object, so Equals and GetHashCode compare references: two
    /// instances carrying identical values are not equal. Implementing IDtoBase lets an instance be
    /// passed wherever that interface is accepted.
    /// </summary>
    public class DtoSuccessionFlowUsage : IDtoBase
    {
        /// <summary>
        /// Every IEnumerable&lt;Identity&gt; field in the class is initialized to Enumerable.Empty,
        /// so enumerating a property that was never assigned yields zero items instead of failing.
        /// That empty sequence offers no way to add items, so giving a property content means
        /// assigning a whole new sequence through its setter.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> flowDefinition = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> payloadType = System.Linq.Enumerable.Empty<Identity>();
            
        /// <summary>
        /// Single Identity fields like this one have no initializer and hold the default value of
        /// Identity until assigned. Unlike the collection fields, they get no ready-to-use starting
        /// value, so readers have to handle that default.
        /// </summary>
        private Identity targetInputFeature;
            
        private Identity sourceOutputFeature;
            
        private System.Collections.Generic.IEnumerable<Identity> flowEnd = System.Linq.Enumerable.Empty<Identity>();
            
        private Identity payloadFeature;
            
        private System.Collections.Generic.IEnumerable<Identity> interaction = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> relatedFeature = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> association = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> connectorEnd = System.Linq.Enumerable.Empty<Identity>();
            
        private Identity sourceFeature;
            
        private System.Collections.Generic.IEnumerable<Identity> targetFeature = System.Linq.Enumerable.Empty<Identity>();
            
        private Identity defaultFeaturingType;
            
        private Identity owningType;
            
        /// <summary>
        /// The explicit false initializer gives the same value that uninitialized bool fields such
        /// as isOrdered and isComposite receive by default, so flags with and without an
        /// initializer start out identically.
        /// </summary>
        private bool isUnique = false;
            
        /// <summary>
        /// Starts false like every bool field here, so reading false cannot show whether the sender
        /// set false or never set the flag at all.
        /// </summary>
        private bool isOrdered;
            
        private System.Collections.Generic.IEnumerable<Identity> type = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> ownedRedefinition = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> ownedSubsetting = System.Linq.Enumerable.Empty<Identity>();
            
        private Identity owningFeatureMembership;
            
        private bool isComposite;
            
        private bool isEnd;
            
        private Identity endOwningType;
            
        private System.Collections.Generic.IEnumerable<Identity> ownedTyping = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> featuringType = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing = System.Linq.Enumerable.Empty<Identity>();
            
        private bool isDerived = false;
            
        private System.Collections.Generic.IEnumerable<Identity> chainingFeature = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining = System.Linq.Enumerable.Empty<Identity>();
            
        private bool isPortion;
            
        private bool isVariable;
            
        private bool isConstant;
            
        private Identity ownedReferenceSubsetting;
            
        private Identity featureTarget;
            
        private Identity crossFeature;
            
        /// <summary>
        /// This field has no initializer, so it starts at the zero value of
        /// FeatureDirectionKind. That is whichever member is declared as zero, or an unnamed
        /// zero if none is. A DTO whose Direction was never set cannot be told apart from one
        /// explicitly set to that zero member.
        /// </summary>
        private FeatureDirectionKind direction;
            
        private Identity ownedCrossSubsetting;
            
        private System.Collections.Generic.IEnumerable<Identity> relatedElement = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> target = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> source = System.Linq.Enumerable.Empty<Identity>();
            
        private Identity owningRelatedElement;
            
        private System.Collections.Generic.IEnumerable<Identity> ownedRelatedElement = System.Linq.Enumerable.Empty<Identity>();
            
        private bool isImplied = false;
            
        private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();
            
        private bool isAbstract = false;
            
        private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();
            
        private bool isSufficient = false;
            
        private Identity ownedConjugator;
            
        private bool isConjugated = false;
            
        private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();
            
        private Identity multiplicity;
            
        private System.Collections.Generic.IEnumerable<Identity> unioningType = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> intersectingType = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> featureMembership = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> differencingType = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> directedFeature = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();
            
        private Identity owningMembership;
            
        private Identity owningRelationship;
            
        private Identity owningNamespace;
            
        /// <summary>
        /// Starts as null because string is a reference type and there is no initializer. Nothing
        /// in this class assigns it, checks it for emptiness or keeps it distinct across instances.
        /// </summary>
        private string elementId;
            
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
            
        private Identity owner;
            
        private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
            
        /// <summary>
        /// The only collection of plain strings in the class; it takes the same empty-sequence
        /// default as the Identity collections, so it enumerates as zero items until assigned.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();
            
        /// <summary>
        /// This field, declaredName, shortName, name and qualifiedName are separate strings with no
        /// initializer. Each starts null, and none is filled from another.
        /// </summary>
        private string declaredShortName;
            
        private string declaredName;
            
        private string shortName;
            
        private string name;
            
        private string qualifiedName;
            
        /// <summary>
        /// This flag, isLibraryElement, mayTimeVary and isReference have no initializer either and
        /// start false.
        /// </summary>
        private bool isImpliedIncluded;
            
        private bool isLibraryElement;
            
        private System.Collections.Generic.IEnumerable<Identity> behavior = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> parameter = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> actionDefinition = System.Linq.Enumerable.Empty<Identity>();
            
        private bool mayTimeVary;
            
        private bool isReference;
            
        private System.Collections.Generic.IEnumerable<Identity> variant = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> variantMembership = System.Linq.Enumerable.Empty<Identity>();
            
        private Identity owningDefinition;
            
        private Identity owningUsage;
            
        private System.Collections.Generic.IEnumerable<Identity> definition = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> usage = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> directedUsage = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedUsage = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedReference = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedAttribute = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedEnumeration = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedOccurrence = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedItem = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedPart = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedPort = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedConnection = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedFlow = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedInterface = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedAllocation = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedAction = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedState = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedTransition = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedCalculation = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedConstraint = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedRequirement = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedConcern = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedCase = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedAnalysisCase = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedVerificationCase = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedUseCase = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedView = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedViewpoint = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedRendering = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> nestedMetadata = System.Linq.Enumerable.Empty<Identity>();
            
        private System.Collections.Generic.IEnumerable<Identity> occurrenceDefinition = System.Linq.Enumerable.Empty<Identity>();
            
        /// <summary>
        /// The flags near the end of the field list follow the same default-false rule, so a fresh
        /// instance reports false for isVariation and isIndividual.
        /// </summary>
        private bool isVariation;
            
        private Identity individualDefinition;
            
        private bool isIndividual;
            
        /// <summary>
        /// Like direction, this field starts at the zero value of PortionKind, so "never set"
        /// and "set to the zero member" look the same to a reader.
        /// </summary>
        private PortionKind portionKind;
            
        /// <summary>
        /// Like every collection property here, the getter returns exactly the reference stored in
        /// the field, and the setter stores the given reference without copying it. If a caller
        /// assigns a List&lt;Identity&gt; and later adds to that list, the change shows through
        /// this property. Assigning null replaces the empty default, after which the getter returns
        /// null and enumerating it fails.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> FlowDefinition
        {
            get
            {
                return this.flowDefinition;
            }
            // No validation runs on assignment: duplicates, null entries and sequences of any
            // length are kept exactly as given.
            set
            {
                this.flowDefinition = value;
            }
        }
        
        /// <summary>
        /// If a deferred LINQ query is assigned, the field keeps the query itself. Each enumeration
        /// of the property then reruns it and can see different results when its source changes.
        /// Calling ToList before assignment pins the contents at that moment.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> PayloadType
        {
            get
            {
                return this.payloadType;
            }
            set
            {
                this.payloadType = value;
            }
        }
        
        /// <summary>
        /// Single-reference properties store and return one Identity as given; assigning the
        /// default value of Identity returns the property to its starting state.
        /// </summary>
        public Identity TargetInputFeature
        {
            get
            {
                return this.targetInputFeature;
            }
            set
            {
                this.targetInputFeature = value;
            }
        }
        
        /// <summary>
        /// SourceOutputFeature, TargetInputFeature and PayloadFeature are separate fields. Setting
        /// one does not touch FlowEnd or the others, so keeping them consistent is up to the
        /// caller.
        /// </summary>
        public Identity SourceOutputFeature
        {
            get
            {
                return this.sourceOutputFeature;
            }
            set
            {
                this.sourceOutputFeature = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> FlowEnd
        {
            get
            {
                return this.flowEnd;
            }
            set
            {
                this.flowEnd = value;
            }
        }
        
        public Identity PayloadFeature
        {
            get
            {
                return this.payloadFeature;
            }
            set
            {
                this.payloadFeature = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> Interaction
        {
            get
            {
                return this.interaction;
            }
            set
            {
                this.interaction = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> RelatedFeature
        {
            get
            {
                return this.relatedFeature;
            }
            set
            {
                this.relatedFeature = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> Association
        {
            get
            {
                return this.association;
            }
            set
            {
                this.association = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> ConnectorEnd
        {
            get
            {
                return this.connectorEnd;
            }
            set
            {
                this.connectorEnd = value;
            }
        }
        
        /// <summary>
        /// SourceFeature holds a single Identity while TargetFeature holds a sequence. Source and
        /// Target further down are separate fields again, and none of the four is derived from
        /// another.
        /// </summary>
        public Identity SourceFeature
        {
            get
            {
                return this.sourceFeature;
            }
            set
            {
                this.sourceFeature = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> TargetFeature
        {
            get
            {
                return this.targetFeature;
            }
            set
            {
                this.targetFeature = value;
            }
        }
        
        public Identity DefaultFeaturingType
        {
            get
            {
                return this.defaultFeaturingType;
            }
            set
            {
                this.defaultFeaturingType = value;
            }
        }
        
        /// <summary>
        /// OwningType, Owner, OwningNamespace, OwningRelationship, OwningMembership and
        /// OwningFeatureMembership are all stored separately; changing one leaves the others as
        /// they were.
        /// </summary>
        public Identity OwningType
        {
            get
            {
                return this.owningType;
            }
            set
            {
                this.owningType = value;
            }
        }
        
        /// <summary>
        /// The getter returns the stored flag directly. IsUnique and IsOrdered are not linked to
        /// each other, and neither depends on Multiplicity.
        /// </summary>
        public bool IsUnique
        {
            get
            {
                return this.isUnique;
            }
            set
            {
                this.isUnique = value;
            }
        }
        
        public bool IsOrdered
        {
            get
            {
                return this.isOrdered;
            }
            set
            {
                this.isOrdered = value;
            }
        }
        
        /// <summary>
        /// Type, OwnedTyping and Definition each keep their own sequence. Reading Type does not
        /// gather identities from OwnedTyping, and assigning OwnedTyping does not change Type.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition
        {
            get
            {
                return this.ownedRedefinition;
            }
            set
            {
                this.ownedRedefinition = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting
        {
            get
            {
                return this.ownedSubsetting;
            }
            set
            {
                this.ownedSubsetting = value;
            }
        }
        
        public Identity OwningFeatureMembership
        {
            get
            {
                return this.owningFeatureMembership;
            }
            set
            {
                this.owningFeatureMembership = value;
            }
        }
        
        public bool IsComposite
        {
            get
            {
                return this.isComposite;
            }
            set
            {
                this.isComposite = value;
            }
        }
        
        /// <summary>
        /// IsEnd and EndOwningType are independent: setting IsEnd to false does not reset
        /// EndOwningType, and assigning EndOwningType does not set IsEnd.
        /// </summary>
        public bool IsEnd
        {
            get
            {
                return this.isEnd;
            }
            set
            {
                this.isEnd = value;
            }
        }
        
        public Identity EndOwningType
        {
            get
            {
                return this.endOwningType;
            }
            set
            {
                this.endOwningType = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedTyping
        {
            get
            {
                return this.ownedTyping;
            }
            set
            {
                this.ownedTyping = value;
            }
        }
        
        /// <summary>
        /// FeaturingType, OwnedTypeFeaturing and DefaultFeaturingType are stored apart, so
        /// FeaturingType returns only what was last assigned to it, not a combination of the other
        /// two.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> FeaturingType
        {
            get
            {
                return this.featuringType;
            }
            set
            {
                this.featuringType = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing
        {
            get
            {
                return this.ownedTypeFeaturing;
            }
            set
            {
                this.ownedTypeFeaturing = value;
            }
        }
        
        /// <summary>
        /// The explicit false initializer matches the bool default. The property is a stored flag
        /// that nothing in this class sets by itself.
        /// </summary>
        public bool IsDerived
        {
            get
            {
                return this.isDerived;
            }
            set
            {
                this.isDerived = value;
            }
        }
        
        /// <summary>
        /// ChainingFeature and OwnedFeatureChaining are separate sequences with no count or order
        /// check between them; either can be empty while the other holds items.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> ChainingFeature
        {
            get
            {
                return this.chainingFeature;
            }
            set
            {
                this.chainingFeature = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting
        {
            get
            {
                return this.ownedFeatureInverting;
            }
            set
            {
                this.ownedFeatureInverting = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining
        {
            get
            {
                return this.ownedFeatureChaining;
            }
            set
            {
                this.ownedFeatureChaining = value;
            }
        }
        
        /// <summary>
        /// IsPortion and PortionKind are stored separately, so IsPortion can be false while
        /// PortionKind holds any member, and the reverse.
        /// </summary>
        public bool IsPortion
        {
            get
            {
                return this.isPortion;
            }
            set
            {
                this.isPortion = value;
            }
        }
        
        /// <summary>
        /// IsVariable, IsConstant and MayTimeVary are three independent flags, and the setters
        /// accept any combination of them without adjusting the others.
        /// </summary>
        public bool IsVariable
        {
            get
            {
                return this.isVariable;
            }
            set
            {
                this.isVariable = value;
            }
        }
        
        public bool IsConstant
        {
            get
            {
                return this.isConstant;
            }
            set
            {
                this.isConstant = value;
            }
        }
        
        public Identity OwnedReferenceSubsetting
        {
            get
            {
                return this.ownedReferenceSubsetting;
            }
            set
            {
                this.ownedReferenceSubsetting = value;
            }
        }
        
        public Identity FeatureTarget
        {
            get
            {
                return this.featureTarget;
            }
            set
            {
                this.featureTarget = value;
            }
        }
        
        public Identity CrossFeature
        {
            get
            {
                return this.crossFeature;
            }
            set
            {
                this.crossFeature = value;
            }
        }
        
        /// <summary>
        /// C# does not range-check enum assignment, so this setter stores any FeatureDirectionKind
        /// value, including an integer cast that matches no named member. A switch on Direction
        /// reaches its default branch for such values.
        /// </summary>
        public FeatureDirectionKind Direction
        {
            get
            {
                return this.direction;
            }
            set
            {
                this.direction = value;
            }
        }
        
        public Identity OwnedCrossSubsetting
        {
            get
            {
                return this.ownedCrossSubsetting;
            }
            set
            {
                this.ownedCrossSubsetting = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> RelatedElement
        {
            get
            {
                return this.relatedElement;
            }
            set
            {
                this.relatedElement = value;
            }
        }
        
        /// <summary>
        /// Target and Source hold their own sequences and are not merged into RelatedElement;
        /// reading RelatedElement returns only what was assigned to it.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Target
        {
            get
            {
                return this.target;
            }
            set
            {
                this.target = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> Source
        {
            get
            {
                return this.source;
            }
            set
            {
                this.source = value;
            }
        }
        
        public Identity OwningRelatedElement
        {
            get
            {
                return this.owningRelatedElement;
            }
            set
            {
                this.owningRelatedElement = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelatedElement
        {
            get
            {
                return this.ownedRelatedElement;
            }
            set
            {
                this.ownedRelatedElement = value;
            }
        }
        
        /// <summary>
        /// IsImplied starts false through its explicit initializer and is only a stored flag; the
        /// property infers nothing.
        /// </summary>
        public bool IsImplied
        {
            get
            {
                return this.isImplied;
            }
            set
            {
                this.isImplied = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization
        {
            get
            {
                return this.ownedSpecialization;
            }
            set
            {
                this.ownedSpecialization = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership
        {
            get
            {
                return this.ownedFeatureMembership;
            }
            set
            {
                this.ownedFeatureMembership = value;
            }
        }
        
        /// <summary>
        /// Feature and OwnedFeature are separate sequences with no subset check, so OwnedFeature
        /// may hold identities absent from Feature, and the reverse.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Feature
        {
            get
            {
                return this.feature;
            }
            set
            {
                this.feature = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeature
        {
            get
            {
                return this.ownedFeature;
            }
            set
            {
                this.ownedFeature = value;
            }
        }
        
        /// <summary>
        /// Input, Output, Parameter and DirectedFeature are stored independently, and none is
        /// filtered out of Feature or out of the others when read.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Input
        {
            get
            {
                return this.input;
            }
            set
            {
                this.input = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> Output
        {
            get
            {
                return this.output;
            }
            set
            {
                this.output = value;
            }
        }
        
        public bool IsAbstract
        {
            get
            {
                return this.isAbstract;
            }
            set
            {
                this.isAbstract = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership
        {
            get
            {
                return this.inheritedMembership;
            }
            set
            {
                this.inheritedMembership = value;
            }
        }
        
        /// <summary>
        /// EndFeature and OwnedEndFeature keep their own sequences; setting IsEnd on this instance
        /// adds nothing to either.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> EndFeature
        {
            get
            {
                return this.endFeature;
            }
            set
            {
                this.endFeature = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature
        {
            get
            {
                return this.ownedEndFeature;
            }
            set
            {
                this.ownedEndFeature = value;
            }
        }
        
        public bool IsSufficient
        {
            get
            {
                return this.isSufficient;
            }
            set
            {
                this.isSufficient = value;
            }
        }
        
        /// <summary>
        /// OwnedConjugator and IsConjugated are not tied together: assigning one leaves the other
        /// unchanged.
        /// </summary>
        public Identity OwnedConjugator
        {
            get
            {
                return this.ownedConjugator;
            }
            set
            {
                this.ownedConjugator = value;
            }
        }
        
        public bool IsConjugated
        {
            get
            {
                return this.isConjugated;
            }
            set
            {
                this.isConjugated = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> InheritedFeature
        {
            get
            {
                return this.inheritedFeature;
            }
            set
            {
                this.inheritedFeature = value;
            }
        }
        
        /// <summary>
        /// Multiplicity is one Identity reference; no bounds are stored or checked in this class.
        /// </summary>
        public Identity Multiplicity
        {
            get
            {
                return this.multiplicity;
            }
            set
            {
                this.multiplicity = value;
            }
        }
        
        /// <summary>
        /// UnioningType, IntersectingType and DifferencingType are not derived from OwnedUnioning,
        /// OwnedIntersecting and OwnedDifferencing. Each of the six returns only its own stored
        /// sequence.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> UnioningType
        {
            get
            {
                return this.unioningType;
            }
            set
            {
                this.unioningType = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting
        {
            get
            {
                return this.ownedIntersecting;
            }
            set
            {
                this.ownedIntersecting = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> IntersectingType
        {
            get
            {
                return this.intersectingType;
            }
            set
            {
                this.intersectingType = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning
        {
            get
            {
                return this.ownedUnioning;
            }
            set
            {
                this.ownedUnioning = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining
        {
            get
            {
                return this.ownedDisjoining;
            }
            set
            {
                this.ownedDisjoining = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> FeatureMembership
        {
            get
            {
                return this.featureMembership;
            }
            set
            {
                this.featureMembership = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> DifferencingType
        {
            get
            {
                return this.differencingType;
            }
            set
            {
                this.differencingType = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing
        {
            get
            {
                return this.ownedDifferencing;
            }
            set
            {
                this.ownedDifferencing = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> DirectedFeature
        {
            get
            {
                return this.directedFeature;
            }
            set
            {
                this.directedFeature = value;
            }
        }
        
        /// <summary>
        /// Membership, OwnedMembership, ImportedMembership, InheritedMembership and
        /// FeatureMembership each keep their own sequence; Membership is not assembled from the
        /// others on read.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Membership
        {
            get
            {
                return this.membership;
            }
            set
            {
                this.membership = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedImport
        {
            get
            {
                return this.ownedImport;
            }
            set
            {
                this.ownedImport = value;
            }
        }
        
        /// <summary>
        /// Member and OwnedMember follow the same rule: each returns exactly the sequence last
        /// assigned to it.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Member
        {
            get
            {
                return this.member;
            }
            set
            {
                this.member = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedMember
        {
            get
            {
                return this.ownedMember;
            }
            set
            {
                this.ownedMember = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership
        {
            get
            {
                return this.ownedMembership;
            }
            set
            {
                this.ownedMembership = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership
        {
            get
            {
                return this.importedMembership;
            }
            set
            {
                this.importedMembership = value;
            }
        }
        
        public Identity OwningMembership
        {
            get
            {
                return this.owningMembership;
            }
            set
            {
                this.owningMembership = value;
            }
        }
        
        public Identity OwningRelationship
        {
            get
            {
                return this.owningRelationship;
            }
            set
            {
                this.owningRelationship = value;
            }
        }
        
        public Identity OwningNamespace
        {
            get
            {
                return this.owningNamespace;
            }
            set
            {
                this.owningNamespace = value;
            }
        }
        
        /// <summary>
        /// ElementId is a plain string with no format, emptiness or uniqueness check, so null,
        /// empty and repeated values are all stored as given. Two instances with the same ElementId
        /// still compare unequal, because equality is by reference.
        /// </summary>
        public string ElementId
        {
            get
            {
                return this.elementId;
            }
            set
            {
                this.elementId = value;
            }
        }
        
        /// <summary>
        /// OwnedRelationship and OwnedElement are separate sequences; filling one leaves the other
        /// at its empty default.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
        {
            get
            {
                return this.ownedRelationship;
            }
            set
            {
                this.ownedRelationship = value;
            }
        }
        
        /// <summary>
        /// Owner is not derived from OwningRelationship or OwningNamespace; a reader sees only the
        /// value last assigned here.
        /// </summary>
        public Identity Owner
        {
            get
            {
                return this.owner;
            }
            set
            {
                this.owner = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement
        {
            get
            {
                return this.ownedElement;
            }
            set
            {
                this.ownedElement = value;
            }
        }
        
        /// <summary>
        /// Documentation, OwnedAnnotation and TextualRepresentation are stored apart from
        /// OwnedElement, and none of them is included in it automatically.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Documentation
        {
            get
            {
                return this.documentation;
            }
            set
            {
                this.documentation = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation
        {
            get
            {
                return this.ownedAnnotation;
            }
            set
            {
                this.ownedAnnotation = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation
        {
            get
            {
                return this.textualRepresentation;
            }
            set
            {
                this.textualRepresentation = value;
            }
        }
        
        /// <summary>
        /// Assigning null replaces the empty default, just as with the Identity collections. The
        /// strings inside are kept as given, including duplicates and null entries.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> AliasIds
        {
            get
            {
                return this.aliasIds;
            }
            set
            {
                this.aliasIds = value;
            }
        }
        
        public string DeclaredShortName
        {
            get
            {
                return this.declaredShortName;
            }
            set
            {
                this.declaredShortName = value;
            }
        }
        
        public string DeclaredName
        {
            get
            {
                return this.declaredName;
            }
            set
            {
                this.declaredName = value;
            }
        }
        
        public string ShortName
        {
            get
            {
                return this.shortName;
            }
            set
            {
                this.shortName = value;
            }
        }
        
        /// <summary>
        /// Name and ShortName are not computed from DeclaredName and DeclaredShortName; all four
        /// return only their own stored string, which may be null.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        
        /// <summary>
        /// QualifiedName is stored as given and is not rebuilt from Name or from any owner, so it
        /// stays the same if those are reassigned later.
        /// </summary>
        public string QualifiedName
        {
            get
            {
                return this.qualifiedName;
            }
            set
            {
                this.qualifiedName = value;
            }
        }
        
        /// <summary>
        /// IsImpliedIncluded and IsLibraryElement are plain stored values that start false and have
        /// no side effects when set.
        /// </summary>
        public bool IsImpliedIncluded
        {
            get
            {
                return this.isImpliedIncluded;
            }
            set
            {
                this.isImpliedIncluded = value;
            }
        }
        
        public bool IsLibraryElement
        {
            get
            {
                return this.isLibraryElement;
            }
            set
            {
                this.isLibraryElement = value;
            }
        }
        
        /// <summary>
        /// Behavior and ActionDefinition are separate sequences; assigning one does not fill or
        /// clear the other.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Behavior
        {
            get
            {
                return this.behavior;
            }
            set
            {
                this.behavior = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> Parameter
        {
            get
            {
                return this.parameter;
            }
            set
            {
                this.parameter = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> ActionDefinition
        {
            get
            {
                return this.actionDefinition;
            }
            set
            {
                this.actionDefinition = value;
            }
        }
        
        public bool MayTimeVary
        {
            get
            {
                return this.mayTimeVary;
            }
            set
            {
                this.mayTimeVary = value;
            }
        }
        
        public bool IsReference
        {
            get
            {
                return this.isReference;
            }
            set
            {
                this.isReference = value;
            }
        }
        
        /// <summary>
        /// Variant and VariantMembership are independent of IsVariation, so a false IsVariation
        /// does not clear either sequence.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Variant
        {
            get
            {
                return this.variant;
            }
            set
            {
                this.variant = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> VariantMembership
        {
            get
            {
                return this.variantMembership;
            }
            set
            {
                this.variantMembership = value;
            }
        }
        
        /// <summary>
        /// OwningDefinition and OwningUsage are separate single references; both may be set, or
        /// neither.
        /// </summary>
        public Identity OwningDefinition
        {
            get
            {
                return this.owningDefinition;
            }
            set
            {
                this.owningDefinition = value;
            }
        }
        
        public Identity OwningUsage
        {
            get
            {
                return this.owningUsage;
            }
            set
            {
                this.owningUsage = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> Definition
        {
            get
            {
                return this.definition;
            }
            set
            {
                this.definition = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> Usage
        {
            get
            {
                return this.usage;
            }
            set
            {
                this.usage = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> DirectedUsage
        {
            get
            {
                return this.directedUsage;
            }
            set
            {
                this.directedUsage = value;
            }
        }
        
        /// <summary>
        /// NestedUsage and the Nested sequences after it are separate fields. NestedUsage is not
        /// the union of the others, and no kind-specific list is filtered out of NestedUsage.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> NestedUsage
        {
            get
            {
                return this.nestedUsage;
            }
            set
            {
                this.nestedUsage = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedReference
        {
            get
            {
                return this.nestedReference;
            }
            set
            {
                this.nestedReference = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedAttribute
        {
            get
            {
                return this.nestedAttribute;
            }
            set
            {
                this.nestedAttribute = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedEnumeration
        {
            get
            {
                return this.nestedEnumeration;
            }
            set
            {
                this.nestedEnumeration = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedOccurrence
        {
            get
            {
                return this.nestedOccurrence;
            }
            set
            {
                this.nestedOccurrence = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedItem
        {
            get
            {
                return this.nestedItem;
            }
            set
            {
                this.nestedItem = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedPart
        {
            get
            {
                return this.nestedPart;
            }
            set
            {
                this.nestedPart = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedPort
        {
            get
            {
                return this.nestedPort;
            }
            set
            {
                this.nestedPort = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedConnection
        {
            get
            {
                return this.nestedConnection;
            }
            set
            {
                this.nestedConnection = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedFlow
        {
            get
            {
                return this.nestedFlow;
            }
            set
            {
                this.nestedFlow = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedInterface
        {
            get
            {
                return this.nestedInterface;
            }
            set
            {
                this.nestedInterface = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedAllocation
        {
            get
            {
                return this.nestedAllocation;
            }
            set
            {
                this.nestedAllocation = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedAction
        {
            get
            {
                return this.nestedAction;
            }
            set
            {
                this.nestedAction = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedState
        {
            get
            {
                return this.nestedState;
            }
            set
            {
                this.nestedState = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedTransition
        {
            get
            {
                return this.nestedTransition;
            }
            set
            {
                this.nestedTransition = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedCalculation
        {
            get
            {
                return this.nestedCalculation;
            }
            set
            {
                this.nestedCalculation = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedConstraint
        {
            get
            {
                return this.nestedConstraint;
            }
            set
            {
                this.nestedConstraint = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedRequirement
        {
            get
            {
                return this.nestedRequirement;
            }
            set
            {
                this.nestedRequirement = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedConcern
        {
            get
            {
                return this.nestedConcern;
            }
            set
            {
                this.nestedConcern = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedCase
        {
            get
            {
                return this.nestedCase;
            }
            set
            {
                this.nestedCase = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedAnalysisCase
        {
            get
            {
                return this.nestedAnalysisCase;
            }
            set
            {
                this.nestedAnalysisCase = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedVerificationCase
        {
            get
            {
                return this.nestedVerificationCase;
            }
            set
            {
                this.nestedVerificationCase = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedUseCase
        {
            get
            {
                return this.nestedUseCase;
            }
            set
            {
                this.nestedUseCase = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedView
        {
            get
            {
                return this.nestedView;
            }
            set
            {
                this.nestedView = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedViewpoint
        {
            get
            {
                return this.nestedViewpoint;
            }
            set
            {
                this.nestedViewpoint = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedRendering
        {
            get
            {
                return this.nestedRendering;
            }
            set
            {
                this.nestedRendering = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<Identity> NestedMetadata
        {
            get
            {
                return this.nestedMetadata;
            }
            set
            {
                this.nestedMetadata = value;
            }
        }
        
        public bool IsVariation
        {
            get
            {
                return this.isVariation;
            }
            set
            {
                this.isVariation = value;
            }
        }
        
        /// <summary>
        /// OccurrenceDefinition, IndividualDefinition and Definition are separate fields, and
        /// IsIndividual is not set just because IndividualDefinition is.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OccurrenceDefinition
        {
            get
            {
                return this.occurrenceDefinition;
            }
            set
            {
                this.occurrenceDefinition = value;
            }
        }
        
        public Identity IndividualDefinition
        {
            get
            {
                return this.individualDefinition;
            }
            set
            {
                this.individualDefinition = value;
            }
        }
        
        /// <summary>
        /// Like every flag here, IsIndividual starts false, and the setter stores any value without
        /// side effects.
        /// </summary>
        public bool IsIndividual
        {
            get
            {
                return this.isIndividual;
            }
            set
            {
                this.isIndividual = value;
            }
        }
        
        /// <summary>
        /// PortionKind returns the zero member of PortionKind until assigned, so readers
        /// cannot rely on it to tell whether the sender supplied a value.
        /// </summary>
        public PortionKind PortionKind
        {
            get
            {
                return this.portionKind;
            }
            // As with Direction, any PortionKind value is stored unchecked, including a cast
            // integer that matches no named member.
            set
            {
                this.portionKind = value;
            }
        }
    }
}
