using System;
using System.Collections.Generic;
using System.Linq;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.ModelTyping.Interactions;
#endif
using Microsoft.Extensions.Logging;
using Nito.AsyncEx;
using WeltaTroContracts = MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.WeltaTro.ModelTyping.Basics;
using MelteBex.WeltaTro.ModelTyping.Predefined;
using MelteBex.WeltaTro.Triggering;
#endif


namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Holds one succession as plain data for exchange. Every property is a bare field read or
    /// write with no validation, no change notification and no derivation, so no property is kept
    /// consistent with another. Adding to Feature does not touch OwnedFeature, and setting Source
    /// does not update RelatedElement. Whoever fills the object decides whether related lists
    /// agree.
    /// </summary>
    public class DtoSuccession: IDtoBase
    {
        /// <summary>
        /// The setter stores the caller's reference without copying. If a caller passes a list it
        /// later changes, or a deferred LINQ query, every enumeration of this property sees the
        /// current state of that source rather than a snapshot taken at assignment.
        /// </summary>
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
        /// SourceFeature holds a single reference while TargetFeature holds a sequence. Code moving
        /// values between this DTO and a model must keep that shape difference in mind.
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
        /// The boolean flags all start as false and have no initializer or check. A false value on
        /// a received DTO may mean "not set" as well as "false".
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
        /// This is stored as given, and no check ties it to the Input or Output sequences.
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
        /// The element's own identifier is a string, while its references to other elements are
        /// Identity values. This property starts as null until assigned.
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
        /// Unlike the other sequences, this one carries strings rather than Identity values. It
        /// also starts empty, but it stores null if assigned null.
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

        /// <summary>
        /// DeclaredShortName and ShortName are stored separately in the same way, and neither is
        /// copied into the other.
        /// </summary>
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

        /// <summary>
        /// DeclaredName and Name are independent fields. Assigning one leaves the other unchanged,
        /// so both must be filled if both are to be exchanged.
        /// </summary>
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
        /// QualifiedName is stored, not computed. Changing Name or OwningNamespace does not refresh
        /// it.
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
        /// Every sequence starts as an empty enumerable rather than null, so a freshly built
        /// instance can be enumerated and counted without null checks. This default holds only
        /// until the first assignment, because the setters store whatever they receive, null
        /// included.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> relatedFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> association = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> connectorEnd = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> targetFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> type = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedRedefinition = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedSubsetting = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedTyping = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> featuringType = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> chainingFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> relatedElement = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> target = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> source = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedRelatedElement = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();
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
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();

        /// <summary>
        /// The single-valued references have no initializer, so each holds the default of Identity
        /// until assigned. Unlike the sequences above, they cannot be relied on to carry a usable
        /// value on a new instance.
        /// </summary>
        private Identity sourceFeature;

        private Identity defaultFeaturingType;

        private Identity owningType;

        /// <summary>
        /// The boolean flags rely on the language default of false, so the flag fields below have
        /// no initializers.
        /// </summary>
        private bool isUnique;

        private bool isOrdered;

        private Identity owningFeatureMembership;

        private bool isComposite;

        private bool isEnd;

        private Identity endOwningType;

        private bool isDerived;

        private bool isPortion;

        private bool isVariable;

        private bool isConstant;

        private Identity ownedReferenceSubsetting;

        private Identity featureTarget;

        private Identity crossFeature;

        /// <summary>
        /// Direction has no initializer and starts at its type's default. A DTO that never had
        /// Direction set cannot be told apart from one that was set explicitly to that default.
        /// </summary>
        private FeatureDirectionKind direction;

        private Identity ownedCrossSubsetting;

        private Identity owningRelatedElement;

        private bool isImplied;

        private bool isAbstract;

        private bool isSufficient;

        private Identity ownedConjugator;

        private bool isConjugated;

        private Identity multiplicity;

        private Identity owningMembership;

        private Identity owningRelationship;

        private Identity owningNamespace;

        private string elementId;

        private Identity owner;

        /// <summary>
        /// All name fields start as null, not as empty strings. Code that formats or compares names
        /// should allow for null on any instance whose names were never assigned.
        /// </summary>
        private string declaredShortName;

        private string declaredName;

        private string shortName;

        private string name;

        private string qualifiedName;
        
        private bool isImpliedIncluded;
        
        private bool isLibraryElement;

    }
}
