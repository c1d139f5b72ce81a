/*
 * Holds the data of a single feature chain expression as a flat bag of settable properties. Each
 * property sits over one private field. Links to other elements are kept as Identity values or
 * sequences of Identity, next to flags, names, a direction, an element id and an operator string.
 * No property computes a value, checks its input or changes another property, so a caller can fill
 * an instance by setting properties in any order and always reads back exactly what it stored.
 * Fields that hold sequences start as empty sequences. Single Identity, string, bool and enum
 * fields start at their type's default.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// The class has no constructor, so instances come from the implicit parameterless one. Their
    /// starting state comes only from the field initializers below; any later state comes from
    /// callers using the setters.
    /// </summary>
    public class DtoFeatureChainExpression : IDtoBase
    {
        /// <summary>
        /// Every sequence field gets Enumerable.Empty as its initializer, so a freshly created
        /// instance enumerates each collection property to nothing instead of throwing on a null
        /// reference. That guarantee lasts only until a setter is given null, because no setter
        /// checks its argument.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> argument       = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Single-reference fields like this one have no initializer. They hold default(Identity)
        /// until their setter runs, and the class never checks for that state or treats it
        /// specially.
        /// </summary>
        private Identity                                         instantiatedType;
        private Identity                                         function;
        private Identity                                         result;
        /// <summary>
        /// The bool fields have no initializers, so each one starts false. An instance whose flags
        /// were never set reports IsModelLevelEvaluable, IsUnique, IsOrdered and the others as
        /// false, and nothing distinguishes "never set" from "set to false".
        /// </summary>
        private bool                                             isModelLevelEvaluable;
        private System.Collections.Generic.IEnumerable<Identity> behavior       = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> parameter      = System.Linq.Enumerable.Empty<Identity>();
        private Identity                                         owningType;
        private bool                                             isUnique;
        private bool                                             isOrdered;
        private System.Collections.Generic.IEnumerable<Identity> type           = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedRedefinition = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedSubsetting = System.Linq.Enumerable.Empty<Identity>();
        private Identity                                         owningFeatureMembership;
        private bool                                             isComposite;
        private bool                                             isEnd;
        private Identity                                         endOwningType;
        private System.Collections.Generic.IEnumerable<Identity> ownedTyping    = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> featuringType  = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing = System.Linq.Enumerable.Empty<Identity>();
        private bool                                             isDerived;
        /// <summary>
        /// chainingFeature and ownedFeatureChaining are separate stores with no code linking them.
        /// Assigning one leaves the other as it was, so a caller that needs them to agree must set
        /// both.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> chainingFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining = System.Linq.Enumerable.Empty<Identity>();
        private bool                                             isPortion;
        private bool                                             isVariable;
        private bool                                             isConstant;
        private Identity                                         ownedReferenceSubsetting;
        private Identity                                         featureTarget;
        private Identity                                         crossFeature;
        /// <summary>
        /// The enum field starts at default(FeatureDirectionKind), the value whose underlying
        /// number is zero. It stays there until Direction is assigned.
        /// </summary>
        private FeatureDirectionKind                             direction;
        private Identity                                         ownedCrossSubsetting;
        private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();
        private bool                                             isAbstract;
        private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();
        private bool                                             isSufficient;
        private Identity                                         ownedConjugator;
        private bool                                             isConjugated;
        private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();
        private Identity                                         multiplicity;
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
        private Identity                                         owningMembership;
        private Identity                                         owningRelationship;
        private Identity                                         owningNamespace;
        /// <summary>
        /// elementId is a plain string, not an Identity, and has no initializer, so it is null on a
        /// new instance. Nothing here enforces that it is present, non-empty or unique among
        /// instances.
        /// </summary>
        private string                                           elementId;
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
        private Identity                                         owner;
        private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// aliasIds is the only sequence of strings among the fields; all the others hold Identity.
        /// Like them, it starts empty and accepts whatever sequence is assigned, duplicates
        /// included.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string>   aliasIds = System.Linq.Enumerable.Empty<string>();
        /// <summary>
        /// The four name fields and qualifiedName below are stored independently. None is built
        /// from another, so setting declaredName does not fill name and setting name does not
        /// change qualifiedName.
        /// </summary>
        private string                                           declaredShortName;
        private string                                           declaredName;
        private string                                           shortName;
        private string                                           name;
        private string                                           qualifiedName;
        private bool                                             isImpliedIncluded;
        private bool                                             isLibraryElement;
        /// <summary>
        /// The field is named operatorSymbol because operator is a reserved C# keyword and cannot
        /// be used as a plain identifier. Its public property is still named Operator.
        /// </summary>
        private string                                           operatorSymbol;
        /// <summary>
        /// targetFeature is a single Identity with no initializer, so it holds default(Identity)
        /// until TargetFeature is set.
        /// </summary>
        private Identity                                         targetFeature;

        /// <summary>
        /// The getter returns the stored reference itself, and the setter replaces it with no copy
        /// or check. If a caller assigns a List and later modifies it, those changes show through
        /// this property. If a caller assigns a deferred LINQ query, it runs again on every
        /// enumeration.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Argument
        {
            get => this.argument;
            set => this.argument = value;
        }

        public Identity InstantiatedType
        {
            get => this.instantiatedType;
            set => this.instantiatedType = value;
        }

        /// <summary>
        /// Function and Result are each stored on their own. Assigning one does not affect
        /// Argument, Parameter or any other property.
        /// </summary>
        public Identity Function
        {
            get => this.function;
            set => this.function = value;
        }

        public Identity Result
        {
            get => this.result;
            set => this.result = value;
        }

        /// <summary>
        /// Stored flag only: no code in this class reads IsModelLevelEvaluable or evaluates
        /// anything based on it.
        /// </summary>
        public bool IsModelLevelEvaluable
        {
            get => this.isModelLevelEvaluable;
            set => this.isModelLevelEvaluable = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> Behavior
        {
            get => this.behavior;
            set => this.behavior = value;
        }

        /// <summary>
        /// Parameter, Input and Output are three separate sequences with no code relating them. An
        /// element placed in one is not added to the others.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Parameter
        {
            get => this.parameter;
            set => this.parameter = value;
        }

        /// <summary>
        /// OwningType, EndOwningType and OwningNamespace are independent fields. Setting one does
        /// not fill or check the others.
        /// </summary>
        public Identity OwningType
        {
            get => this.owningType;
            set => this.owningType = value;
        }

        public bool IsUnique
        {
            get => this.isUnique;
            set => this.isUnique = value;
        }

        public bool IsOrdered
        {
            get => this.isOrdered;
            set => this.isOrdered = value;
        }

        /// <summary>
        /// Type holds a sequence of Identity. Code inside this class that writes the bare name Type
        /// resolves to this property, because member lookup finds it first.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Type
        {
            get => this.type;
            set => this.type = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition
        {
            get => this.ownedRedefinition;
            set => this.ownedRedefinition = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting
        {
            get => this.ownedSubsetting;
            set => this.ownedSubsetting = value;
        }

        public Identity OwningFeatureMembership
        {
            get => this.owningFeatureMembership;
            set => this.owningFeatureMembership = value;
        }

        public bool IsComposite
        {
            get => this.isComposite;
            set => this.isComposite = value;
        }

        public bool IsEnd
        {
            get => this.isEnd;
            set => this.isEnd = value;
        }

        public Identity EndOwningType
        {
            get => this.endOwningType;
            set => this.endOwningType = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedTyping
        {
            get => this.ownedTyping;
            set => this.ownedTyping = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> FeaturingType
        {
            get => this.featuringType;
            set => this.featuringType = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing
        {
            get => this.ownedTypeFeaturing;
            set => this.ownedTypeFeaturing = value;
        }

        /// <summary>
        /// IsDerived is a plain stored flag. It does not make any property of this class computed,
        /// and it does not stop any setter from being called.
        /// </summary>
        public bool IsDerived
        {
            get => this.isDerived;
            set => this.isDerived = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> ChainingFeature
        {
            get => this.chainingFeature;
            set => this.chainingFeature = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting
        {
            get => this.ownedFeatureInverting;
            set => this.ownedFeatureInverting = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining
        {
            get => this.ownedFeatureChaining;
            set => this.ownedFeatureChaining = value;
        }

        public bool IsPortion
        {
            get => this.isPortion;
            set => this.isPortion = value;
        }

        /// <summary>
        /// IsVariable and IsConstant are unrelated in this code, so both can be true at once or
        /// both false. Any rule tying them together must be enforced by whoever sets them.
        /// </summary>
        public bool IsVariable
        {
            get => this.isVariable;
            set => this.isVariable = value;
        }

        public bool IsConstant
        {
            get => this.isConstant;
            set => this.isConstant = value;
        }

        /// <summary>
        /// OwnedReferenceSubsetting is a single Identity, while OwnedSubsetting above is a
        /// sequence. Nothing adds this value to that sequence or keeps the two consistent.
        /// </summary>
        public Identity OwnedReferenceSubsetting
        {
            get => this.ownedReferenceSubsetting;
            set => this.ownedReferenceSubsetting = value;
        }

        public Identity FeatureTarget
        {
            get => this.featureTarget;
            set => this.featureTarget = value;
        }

        public Identity CrossFeature
        {
            get => this.crossFeature;
            set => this.crossFeature = value;
        }

        /// <summary>
        /// The setter accepts any FeatureDirectionKind value. That includes numbers cast to the
        /// enum that match no named member, since C# enums allow this and the setter performs no
        /// check.
        /// </summary>
        public FeatureDirectionKind Direction
        {
            get => this.direction;
            set => this.direction = value;
        }

        public Identity OwnedCrossSubsetting
        {
            get => this.ownedCrossSubsetting;
            set => this.ownedCrossSubsetting = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization
        {
            get => this.ownedSpecialization;
            set => this.ownedSpecialization = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership
        {
            get => this.ownedFeatureMembership;
            set => this.ownedFeatureMembership = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> Feature
        {
            get => this.feature;
            set => this.feature = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedFeature
        {
            get => this.ownedFeature;
            set => this.ownedFeature = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> Input
        {
            get => this.input;
            set => this.input = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> Output
        {
            get => this.output;
            set => this.output = value;
        }

        /// <summary>
        /// Stored flag only: setting IsAbstract true does not block creating or populating the
        /// instance.
        /// </summary>
        public bool IsAbstract
        {
            get => this.isAbstract;
            set => this.isAbstract = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership
        {
            get => this.inheritedMembership;
            set => this.inheritedMembership = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> EndFeature
        {
            get => this.endFeature;
            set => this.endFeature = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature
        {
            get => this.ownedEndFeature;
            set => this.ownedEndFeature = value;
        }

        public bool IsSufficient
        {
            get => this.isSufficient;
            set => this.isSufficient = value;
        }

        /// <summary>
        /// OwnedConjugator and IsConjugated are not linked. Assigning a conjugator does not set
        /// IsConjugated to true, and clearing the flag does not reset the conjugator.
        /// </summary>
        public Identity OwnedConjugator
        {
            get => this.ownedConjugator;
            set => this.ownedConjugator = value;
        }

        public bool IsConjugated
        {
            get => this.isConjugated;
            set => this.isConjugated = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> InheritedFeature
        {
            get => this.inheritedFeature;
            set => this.inheritedFeature = value;
        }

        /// <summary>
        /// Multiplicity is a single Identity that starts at default(Identity). The class does not
        /// check that multiplicity-related flags such as IsOrdered or IsUnique agree with it.
        /// </summary>
        public Identity Multiplicity
        {
            get => this.multiplicity;
            set => this.multiplicity = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> UnioningType
        {
            get => this.unioningType;
            set => this.unioningType = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting
        {
            get => this.ownedIntersecting;
            set => this.ownedIntersecting = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> IntersectingType
        {
            get => this.intersectingType;
            set => this.intersectingType = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning
        {
            get => this.ownedUnioning;
            set => this.ownedUnioning = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining
        {
            get => this.ownedDisjoining;
            set => this.ownedDisjoining = value;
        }

        /// <summary>
        /// FeatureMembership, OwnedFeatureMembership and InheritedMembership are distinct
        /// sequences, none computed from another. Each one returns only what was last assigned to
        /// it.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> FeatureMembership
        {
            get => this.featureMembership;
            set => this.featureMembership = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> DifferencingType
        {
            get => this.differencingType;
            set => this.differencingType = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing
        {
            get => this.ownedDifferencing;
            set => this.ownedDifferencing = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> DirectedFeature
        {
            get => this.directedFeature;
            set => this.directedFeature = value;
        }

        /// <summary>
        /// Membership, Member, OwnedMember, OwnedMembership and ImportedMembership are each
        /// assigned separately. A caller that wants Membership to cover the owned and imported
        /// entries must build and assign that combined sequence itself.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Membership
        {
            get => this.membership;
            set => this.membership = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedImport
        {
            get => this.ownedImport;
            set => this.ownedImport = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> Member
        {
            get => this.member;
            set => this.member = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedMember
        {
            get => this.ownedMember;
            set => this.ownedMember = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership
        {
            get => this.ownedMembership;
            set => this.ownedMembership = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership
        {
            get => this.importedMembership;
            set => this.importedMembership = value;
        }

        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four independent
        /// fields. Keeping them consistent with each other is the caller's job, because no setter
        /// updates the rest.
        /// </summary>
        public Identity OwningMembership
        {
            get => this.owningMembership;
            set => this.owningMembership = value;
        }

        public Identity OwningRelationship
        {
            get => this.owningRelationship;
            set => this.owningRelationship = value;
        }

        public Identity OwningNamespace
        {
            get => this.owningNamespace;
            set => this.owningNamespace = value;
        }

        /// <summary>
        /// ElementId is the only identifier held as a string on this instance. The setter stores
        /// any string, including null or empty, and does not compare it against other instances.
        /// </summary>
        public string ElementId
        {
            get => this.elementId;
            set => this.elementId = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
        {
            get => this.ownedRelationship;
            set => this.ownedRelationship = value;
        }

        public Identity Owner
        {
            get => this.owner;
            set => this.owner = value;
        }

        /// <summary>
        /// OwnedElement and OwnedRelationship are separate sequences. Adding to one in the data
        /// passed in does not change what the other returns.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement
        {
            get => this.ownedElement;
            set => this.ownedElement = value;
        }

        /// <summary>
        /// Documentation, OwnedAnnotation and TextualRepresentation each start as an empty sequence
        /// and return only what was last assigned to them. None is filtered from OwnedElement.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Documentation
        {
            get => this.documentation;
            set => this.documentation = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation
        {
            get => this.ownedAnnotation;
            set => this.ownedAnnotation = value;
        }

        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation
        {
            get => this.textualRepresentation;
            set => this.textualRepresentation = value;
        }

        /// <summary>
        /// The getter returns the same sequence reference the setter received. Consumers enumerate
        /// it as given, in its order and with any repeated ids.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> AliasIds
        {
            get => this.aliasIds;
            set => this.aliasIds = value;
        }

        public string DeclaredShortName
        {
            get => this.declaredShortName;
            set => this.declaredShortName = value;
        }

        public string DeclaredName
        {
            get => this.declaredName;
            set => this.declaredName = value;
        }

        public string ShortName
        {
            get => this.shortName;
            set => this.shortName = value;
        }

        /// <summary>
        /// Name is returned exactly as last set. It is not derived from DeclaredName, so the two
        /// can differ or one can be null while the other has a value.
        /// </summary>
        public string Name
        {
            get => this.name;
            set => this.name = value;
        }

        /// <summary>
        /// QualifiedName is stored text, not assembled from Name, ShortName or the owner chain.
        /// Renaming through Name leaves this value unchanged.
        /// </summary>
        public string QualifiedName
        {
            get => this.qualifiedName;
            set => this.qualifiedName = value;
        }

        /// <summary>
        /// IsImpliedIncluded and IsLibraryElement are plain flags. They start false and are never
        /// set by the class itself.
        /// </summary>
        public bool IsImpliedIncluded
        {
            get => this.isImpliedIncluded;
            set => this.isImpliedIncluded = value;
        }

        public bool IsLibraryElement
        {
            get => this.isLibraryElement;
            set => this.isLibraryElement = value;
        }

        /// <summary>
        /// The property is named Operator while its backing field is operatorSymbol. Code that
        /// looks members up by name, such as reflection, finds Operator as the property and
        /// operatorSymbol as the private field.
        /// </summary>
        public string Operator
        {
            get => this.operatorSymbol;
            set => this.operatorSymbol = value;
        }

        /// <summary>
        /// TargetFeature is the last single-reference property. Like the others, it returns
        /// default(Identity) until a caller assigns a value.
        /// </summary>
        public Identity TargetFeature
        {
            get => this.targetFeature;
            set => this.targetFeature = value;
        }
    }
}
