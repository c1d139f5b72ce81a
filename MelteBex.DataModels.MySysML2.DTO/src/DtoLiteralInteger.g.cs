using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Holder for DtoLiteralInteger
    /// </summary>
    public class DtoLiteralInteger : IDtoBase
    {
        private Identity _function;

        /// <summary>
        /// See: Function.function
        /// </summary>
        public Identity Function
        {
            get => _function;
            set => _function = value;
        }

        private Identity _result;

        /// <summary>
        /// See: Function.result
        /// </summary>
        public Identity Result
        {
            get => _result;
            set => _result = value;
        }

        private bool _isModelLevelEvaluable;

        /// <summary>
        /// See: Function.isModelLevelEvaluable
        /// </summary>
        public bool IsModelLevelEvaluable
        {
            get => _isModelLevelEvaluable;
            set => _isModelLevelEvaluable = value;
        }

        private IEnumerable<Identity> _behavior = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.behavior
        /// </summary>
        public IEnumerable<Identity> Behavior
        {
            get => _behavior;
            set => _behavior = value;
        }

        private IEnumerable<Identity> _parameter = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.parameter
        /// </summary>
        public IEnumerable<Identity> Parameter
        {
            get => _parameter;
            set => _parameter = value;
        }

        private Identity _owningType;

        /// <summary>
        /// See: Function.owningType
        /// </summary>
        public Identity OwningType
        {
            get => _owningType;
            set => _owningType = value;
        }

        private bool _isUnique;

        /// <summary>
        /// See: Function.isUnique
        /// </summary>
        public bool IsUnique
        {
            get => _isUnique;
            set => _isUnique = value;
        }

        private bool _isOrdered;

        /// <summary>
        /// See: Function.isOrdered
        /// </summary>
        public bool IsOrdered
        {
            get => _isOrdered;
            set => _isOrdered = value;
        }

        private IEnumerable<Identity> _type = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.type
        /// </summary>
        public IEnumerable<Identity> Type
        {
            get => _type;
            set => _type = value;
        }

        private IEnumerable<Identity> _ownedRedefinition = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedRedefinition
        /// </summary>
        public IEnumerable<Identity> OwnedRedefinition
        {
            get => _ownedRedefinition;
            set => _ownedRedefinition = value;
        }

        private IEnumerable<Identity> _ownedSubsetting = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedSubsetting
        /// </summary>
        public IEnumerable<Identity> OwnedSubsetting
        {
            get => _ownedSubsetting;
            set => _ownedSubsetting = value;
        }

        private Identity _owningFeatureMembership;

        /// <summary>
        /// See: Function.owningFeatureMembership
        /// </summary>
        public Identity OwningFeatureMembership
        {
            get => _owningFeatureMembership;
            set => _owningFeatureMembership = value;
        }

        private bool _isComposite;

        /// <summary>
        /// See: Function.isComposite
        /// </summary>
        public bool IsComposite
        {
            get => _isComposite;
            set => _isComposite = value;
        }

        private bool _isEnd;

        /// <summary>
        /// See: Function.isEnd
        /// </summary>
        public bool IsEnd
        {
            get => _isEnd;
            set => _isEnd = value;
        }

        private Identity _endOwningType;

        /// <summary>
        /// See: Function.endOwningType
        /// </summary>
        public Identity EndOwningType
        {
            get => _endOwningType;
            set => _endOwningType = value;
        }

        private IEnumerable<Identity> _ownedTyping = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedTyping
        /// </summary>
        public IEnumerable<Identity> OwnedTyping
        {
            get => _ownedTyping;
            set => _ownedTyping = value;
        }

        private IEnumerable<Identity> _featuringType = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.featuringType
        /// </summary>
        public IEnumerable<Identity> FeaturingType
        {
            get => _featuringType;
            set => _featuringType = value;
        }

        private IEnumerable<Identity> _ownedTypeFeaturing = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedTypeFeaturing
        /// </summary>
        public IEnumerable<Identity> OwnedTypeFeaturing
        {
            get => _ownedTypeFeaturing;
            set => _ownedTypeFeaturing = value;
        }

        private bool _isDerived;

        /// <summary>
        /// See: Function.isDerived
        /// </summary>
        public bool IsDerived
        {
            get => _isDerived;
            set => _isDerived = value;
        }

        private IEnumerable<Identity> _chainingFeature = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.chainingFeature
        /// </summary>
        public IEnumerable<Identity> ChainingFeature
        {
            get => _chainingFeature;
            set => _chainingFeature = value;
        }

        private IEnumerable<Identity> _ownedFeatureInverting = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedFeatureInverting
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureInverting
        {
            get => _ownedFeatureInverting;
            set => _ownedFeatureInverting = value;
        }

        private IEnumerable<Identity> _ownedFeatureChaining = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedFeatureChaining
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureChaining
        {
            get => _ownedFeatureChaining;
            set => _ownedFeatureChaining = value;
        }

        private bool _isPortion;

        /// <summary>
        /// See: Function.isPortion
        /// </summary>
        public bool IsPortion
        {
            get => _isPortion;
            set => _isPortion = value;
        }

        private bool _isVariable;

        /// <summary>
        /// See: Function.isVariable
        /// </summary>
        public bool IsVariable
        {
            get => _isVariable;
            set => _isVariable = value;
        }

        private bool _isConstant;

        /// <summary>
        /// See: Function.isConstant
        /// </summary>
        public bool IsConstant
        {
            get => _isConstant;
            set => _isConstant = value;
        }

        private Identity _ownedReferenceSubsetting;

        /// <summary>
        /// See: Function.ownedReferenceSubsetting
        /// </summary>
        public Identity OwnedReferenceSubsetting
        {
            get => _ownedReferenceSubsetting;
            set => _ownedReferenceSubsetting = value;
        }

        private Identity _featureTarget;

        /// <summary>
        /// See: Function.featureTarget
        /// </summary>
        public Identity FeatureTarget
        {
            get => _featureTarget;
            set => _featureTarget = value;
        }

        private Identity _crossFeature;

        /// <summary>
        /// See: Function.crossFeature
        /// </summary>
        public Identity CrossFeature
        {
            get => _crossFeature;
            set => _crossFeature = value;
        }

        private FeatureDirectionKind _direction;

        /// <summary>
        /// See: Function.direction
        /// </summary>
        public FeatureDirectionKind Direction
        {
            get => _direction;
            set => _direction = value;
        }

        private Identity _ownedCrossSubsetting;

        /// <summary>
        /// See: Function.ownedCrossSubsetting
        /// </summary>
        public Identity OwnedCrossSubsetting
        {
            get => _ownedCrossSubsetting;
            set => _ownedCrossSubsetting = value;
        }

        private IEnumerable<Identity> _ownedSpecialization = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedSpecialization
        /// </summary>
        public IEnumerable<Identity> OwnedSpecialization
        {
            get => _ownedSpecialization;
            set => _ownedSpecialization = value;
        }

        private IEnumerable<Identity> _ownedFeatureMembership = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedFeatureMembership
        /// </summary>
        public IEnumerable<Identity> OwnedFeatureMembership
        {
            get => _ownedFeatureMembership;
            set => _ownedFeatureMembership = value;
        }

        private IEnumerable<Identity> _feature = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.feature
        /// </summary>
        public IEnumerable<Identity> Feature
        {
            get => _feature;
            set => _feature = value;
        }

        private IEnumerable<Identity> _ownedFeature = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedFeature
        /// </summary>
        public IEnumerable<Identity> OwnedFeature
        {
            get => _ownedFeature;
            set => _ownedFeature = value;
        }

        private IEnumerable<Identity> _input = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.input
        /// </summary>
        public IEnumerable<Identity> Input
        {
            get => _input;
            set => _input = value;
        }

        private IEnumerable<Identity> _output = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.output
        /// </summary>
        public IEnumerable<Identity> Output
        {
            get => _output;
            set => _output = value;
        }

        private bool _isAbstract;

        /// <summary>
        /// See: Function.isAbstract
        /// </summary>
        public bool IsAbstract
        {
            get => _isAbstract;
            set => _isAbstract = value;
        }

        private IEnumerable<Identity> _inheritedMembership = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.inheritedMembership
        /// </summary>
        public IEnumerable<Identity> InheritedMembership
        {
            get => _inheritedMembership;
            set => _inheritedMembership = value;
        }

        private IEnumerable<Identity> _endFeature = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.endFeature
        /// </summary>
        public IEnumerable<Identity> EndFeature
        {
            get => _endFeature;
            set => _endFeature = value;
        }

        private IEnumerable<Identity> _ownedEndFeature = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedEndFeature
        /// </summary>
        public IEnumerable<Identity> OwnedEndFeature
        {
            get => _ownedEndFeature;
            set => _ownedEndFeature = value;
        }

        private bool _isSufficient;

        /// <summary>
        /// See: Function.isSufficient
        /// </summary>
        public bool IsSufficient
        {
            get => _isSufficient;
            set => _isSufficient = value;
        }

        private Identity _ownedConjugator;

        /// <summary>
        /// See: Function.ownedConjugator
        /// </summary>
        public Identity OwnedConjugator
        {
            get => _ownedConjugator;
            set => _ownedConjugator = value;
        }

        private bool _isConjugated;

        /// <summary>
        /// See: Function.isConjugated
        /// </summary>
        public bool IsConjugated
        {
            get => _isConjugated;
            set => _isConjugated = value;
        }

        private IEnumerable<Identity> _inheritedFeature = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.inheritedFeature
        /// </summary>
        public IEnumerable<Identity> InheritedFeature
        {
            get => _inheritedFeature;
            set => _inheritedFeature = value;
        }

        private Identity _multiplicity;

        /// <summary>
        /// See: Function.multiplicity
        /// </summary>
        public Identity Multiplicity
        {
            get => _multiplicity;
            set => _multiplicity = value;
        }

        private IEnumerable<Identity> _unioningType = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.unioningType
        /// </summary>
        public IEnumerable<Identity> UnioningType
        {
            get => _unioningType;
            set => _unioningType = value;
        }

        private IEnumerable<Identity> _ownedIntersecting = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedIntersecting
        /// </summary>
        public IEnumerable<Identity> OwnedIntersecting
        {
            get => _ownedIntersecting;
            set => _ownedIntersecting = value;
        }

        private IEnumerable<Identity> _intersectingType = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.intersectingType
        /// </summary>
        public IEnumerable<Identity> IntersectingType
        {
            get => _intersectingType;
            set => _intersectingType = value;
        }

        private IEnumerable<Identity> _ownedUnioning = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedUnioning
        /// </summary>
        public IEnumerable<Identity> OwnedUnioning
        {
            get => _ownedUnioning;
            set => _ownedUnioning = value;
        }

        private IEnumerable<Identity> _ownedDisjoining = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedDisjoining
        /// </summary>
        public IEnumerable<Identity> OwnedDisjoining
        {
            get => _ownedDisjoining;
            set => _ownedDisjoining = value;
        }

        private IEnumerable<Identity> _featureMembership = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.featureMembership
        /// </summary>
        public IEnumerable<Identity> FeatureMembership
        {
            get => _featureMembership;
            set => _featureMembership = value;
        }

        private IEnumerable<Identity> _differencingType = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.differencingType
        /// </summary>
        public IEnumerable<Identity> DifferencingType
        {
            get => _differencingType;
            set => _differencingType = value;
        }

        private IEnumerable<Identity> _ownedDifferencing = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedDifferencing
        /// </summary>
        public IEnumerable<Identity> OwnedDifferencing
        {
            get => _ownedDifferencing;
            set => _ownedDifferencing = value;
        }

        private IEnumerable<Identity> _directedFeature = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.directedFeature
        /// </summary>
        public IEnumerable<Identity> DirectedFeature
        {
            get => _directedFeature;
            set => _directedFeature = value;
        }

        private IEnumerable<Identity> _membership = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.membership
        /// </summary>
        public IEnumerable<Identity> Membership
        {
            get => _membership;
            set => _membership = value;
        }

        private IEnumerable<Identity> _ownedImport = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedImport
        /// </summary>
        public IEnumerable<Identity> OwnedImport
        {
            get => _ownedImport;
            set => _ownedImport = value;
        }

        private IEnumerable<Identity> _member = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.member
        /// </summary>
        public IEnumerable<Identity> Member
        {
            get => _member;
            set => _member = value;
        }

        private IEnumerable<Identity> _ownedMember = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedMember
        /// </summary>
        public IEnumerable<Identity> OwnedMember
        {
            get => _ownedMember;
            set => _ownedMember = value;
        }

        private IEnumerable<Identity> _ownedMembership = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedMembership
        /// </summary>
        public IEnumerable<Identity> OwnedMembership
        {
            get => _ownedMembership;
            set => _ownedMembership = value;
        }

        private IEnumerable<Identity> _importedMembership = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.importedMembership
        /// </summary>
        public IEnumerable<Identity> ImportedMembership
        {
            get => _importedMembership;
            set => _importedMembership = value;
        }

        private Identity _owningMembership;

        /// <summary>
        /// See: Function.owningMembership
        /// </summary>
        public Identity OwningMembership
        {
            get => _owningMembership;
            set => _owningMembership = value;
        }

        private Identity _owningRelationship;

        /// <summary>
        /// See: Function.owningRelationship
        /// </summary>
        public Identity OwningRelationship
        {
            get => _owningRelationship;
            set => _owningRelationship = value;
        }

        private Identity _owningNamespace;

        /// <summary>
        /// See: Function.owningNamespace
        /// </summary>
        public Identity OwningNamespace
        {
            get => _owningNamespace;
            set => _owningNamespace = value;
        }

        private string _elementId;

        /// <summary>
        /// See: Function.elementId
        /// </summary>
        public string ElementId
        {
            get => _elementId;
            set => _elementId = value;
        }

        private IEnumerable<Identity> _ownedRelationship = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedRelationship
        /// </summary>
        public IEnumerable<Identity> OwnedRelationship
        {
            get => _ownedRelationship;
            set => _ownedRelationship = value;
        }

        private Identity _owner;

        /// <summary>
        /// See: Function.owner
        /// </summary>
        public Identity Owner
        {
            get => _owner;
            set => _owner = value;
        }

        private IEnumerable<Identity> _ownedElement = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedElement
        /// </summary>
        public IEnumerable<Identity> OwnedElement
        {
            get => _ownedElement;
            set => _ownedElement = value;
        }

        private IEnumerable<Identity> _documentation = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.documentation
        /// </summary>
        public IEnumerable<Identity> Documentation
        {
            get => _documentation;
            set => _documentation = value;
        }

        private IEnumerable<Identity> _ownedAnnotation = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.ownedAnnotation
        /// </summary>
        public IEnumerable<Identity> OwnedAnnotation
        {
            get => _ownedAnnotation;
            set => _ownedAnnotation = value;
        }

        private IEnumerable<Identity> _textualRepresentation = Enumerable.Empty<Identity>();

        /// <summary>
        /// See: Function.textualRepresentation
        /// </summary>
        public IEnumerable<Identity> TextualRepresentation
        {
            get => _textualRepresentation;
            set => _textualRepresentation = value;
        }

        private IEnumerable<string> _aliasIds = Enumerable.Empty<string>();

        /// <summary>
        /// See: Function.aliasIds
        /// </summary>
        public IEnumerable<string> AliasIds
        {
            get => _aliasIds;
            set => _aliasIds = value;
        }

        private string _declaredShortName;

        /// <summary>
        /// See: Function.declaredShortName
        /// </summary>
        public string DeclaredShortName
        {
            get => _declaredShortName;
            set => _declaredShortName = value;
        }

        private string _declaredName;

        /// <summary>
        /// See: Function.declaredName
        /// </summary>
        public string DeclaredName
        {
            get => _declaredName;
            set => _declaredName = value;
        }

        private string _shortName;

        /// <summary>
        /// See: Function.shortName
        /// </summary>
        public string ShortName
        {
            get => _shortName;
            set => _shortName = value;
        }

        private string _name;

        /// <summary>
        /// See: Function.name
        /// </summary>
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        private string _qualifiedName;

        /// <summary>
        /// See: Function.qualifiedName
        /// </summary>
        public string QualifiedName
        {
            get => _qualifiedName;
            set => _qualifiedName = value;
        }

        private bool _isImpliedIncluded;

        /// <summary>
        /// See: Function.isImpliedIncluded
        /// </summary>
        public bool IsImpliedIncluded
        {
            get => _isImpliedIncluded;
            set => _isImpliedIncluded = value;
        }

        private bool _isLibraryElement;

        /// <summary>
        /// See: Function.isLibraryElement
        /// </summary>
        public bool IsLibraryElement
        {
            get => _isLibraryElement;
            set => _isLibraryElement = value;
        }

        private int _value;

        /// <summary>
        /// See: LiteralInteger.value
        /// </summary>
        public int Value
        {
            get => _value;
            set => _value = value;
        }
    }
}
