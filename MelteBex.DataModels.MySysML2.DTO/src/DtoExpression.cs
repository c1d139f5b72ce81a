/*
 * Holds one element's data as a flat record with no logic: each public property reads and writes
 * its own private backing field, and nothing in the class computes one value from another.
 * Collection members start as empty sequences, and single-valued members start at the default of
 * their type, so a freshly constructed instance can be read before any setter runs. The class sets
 * no call order and keeps no state shared between members. Whatever assigns these properties
 * decides their contents, and the class accepts every assignment as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase, but no method bodies appear here, so every member comes from the
    /// property list below. There is no constructor, equality override or validation, so two
    /// instances with the same values are still distinct objects.
    /// </summary>
    public class DtoExpression : IDtoBase
    {
        /// <summary>
        /// Each IEnumerable field starts as Enumerable.Empty rather than null, so reading a
        /// collection that was never set yields zero items instead of failing. That only holds
        /// until a setter runs, because the setters store whatever they receive, null included.
        /// </summary>
        private IEnumerable<Identity> behavior = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> parameter = Enumerable.Empty<Identity>();
        /// <summary>
        /// Single Identity fields start at the default of Identity and are never filled in
        /// automatically, so a reader cannot tell an unset reference from one that was set to that
        /// same default value.
        /// </summary>
        private Identity owningType = default;
        /// <summary>
        /// Boolean flags default to false. Nothing in the class links one flag to another, so
        /// IsConstant and IsVariable, for example, can both be true at once.
        /// </summary>
        private Boolean isUnique = default;
        private Boolean isOrdered = default;
        private IEnumerable<Identity> type = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedRedefinition = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedSubsetting = Enumerable.Empty<Identity>();
        private Identity owningFeatureMembership = default;
        private Boolean isComposite = default;
        private Boolean isEnd = default;
        private Identity endOwningType = default;
        private IEnumerable<Identity> ownedTyping = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> featuringType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedTypeFeaturing = Enumerable.Empty<Identity>();
        private Boolean isDerived = default;
        private IEnumerable<Identity> chainingFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedFeatureInverting = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedFeatureChaining = Enumerable.Empty<Identity>();
        private Boolean isPortion = default;
        private Boolean isVariable = default;
        private Boolean isConstant = default;
        private Identity ownedReferenceSubsetting = default;
        private Identity featureTarget = default;
        private Identity crossFeature = default;
        /// <summary>
        /// Direction starts at the default of FeatureDirectionKind. Input and Output are separate
        /// lists and are not derived from Direction or from Parameter.
        /// </summary>
        private FeatureDirectionKind direction = default;
        private Identity ownedCrossSubsetting = default;
        private IEnumerable<Identity> ownedSpecialization = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedFeatureMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> feature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> input = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> output = Enumerable.Empty<Identity>();
        private Boolean isAbstract = default;
        private IEnumerable<Identity> inheritedMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> endFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedEndFeature = Enumerable.Empty<Identity>();
        private Boolean isSufficient = default;
        private Identity ownedConjugator = default;
        private Boolean isConjugated = default;
        private IEnumerable<Identity> inheritedFeature = Enumerable.Empty<Identity>();
        private Identity multiplicity = default;
        private IEnumerable<Identity> unioningType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedIntersecting = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> intersectingType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedUnioning = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedDisjoining = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> featureMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> differencingType = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedDifferencing = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> directedFeature = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> membership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedImport = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> member = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedMember = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedMembership = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> importedMembership = Enumerable.Empty<Identity>();
        private Identity owningMembership = default;
        private Identity owningRelationship = default;
        private Identity owningNamespace = default;
        /// <summary>
        /// ElementId is a String rather than an Identity, and it starts as null because default for
        /// a reference type is null. The class never generates or checks a value for it, so callers
        /// that need an id must set one themselves.
        /// </summary>
        private String elementId = default;
        private IEnumerable<Identity> ownedRelationship = Enumerable.Empty<Identity>();
        private Identity owner = default;
        private IEnumerable<Identity> ownedElement = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> documentation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> ownedAnnotation = Enumerable.Empty<Identity>();
        private IEnumerable<Identity> textualRepresentation = Enumerable.Empty<Identity>();
        /// <summary>
        /// AliasIds is the only collection of strings. Like the Identity collections, it starts
        /// empty rather than null.
        /// </summary>
        private IEnumerable<String> aliasIds = Enumerable.Empty<String>();
        /// <summary>
        /// The four name strings and QualifiedName are independent fields that all start as null.
        /// Setting DeclaredName does not change Name, and setting DeclaredShortName does not change
        /// ShortName. Any rule that relates them must be applied by the code that fills this
        /// object.
        /// </summary>
        private String declaredShortName = default;
        private String declaredName = default;
        private String shortName = default;
        private String name = default;
        private String qualifiedName = default;
        private Boolean isImpliedIncluded = default;
        private Boolean isLibraryElement = default;
        /// <summary>
        /// Function, Result and IsModelLevelEvaluable have the same plain field pattern as the
        /// members above them. The class keeps no link between Result and Output or Parameter.
        /// </summary>
        private Identity function = default;
        private Identity result = default;
        private Boolean isModelLevelEvaluable = default;

        /// <summary>
        /// Each property pairs with the field of the same camel-case name, and the properties
        /// follow the same order as the fields. Adding a member therefore needs both a field with
        /// an initial value and a matching property. Leaving out the initializer on a new
        /// collection field would make it start as null instead of empty.
        /// </summary>
        public IEnumerable<Identity> Behavior { get { return behavior; } set { behavior = value; } }
        public IEnumerable<Identity> Parameter { get { return parameter; } set { parameter = value; } }
        public Identity OwningType { get { return owningType; } set { owningType = value; } }
        public Boolean IsUnique { get { return isUnique; } set { isUnique = value; } }
        public Boolean IsOrdered { get { return isOrdered; } set { isOrdered = value; } }
        /// <summary>
        /// The setter stores the sequence reference it is given and does not copy it. Later changes
        /// to the underlying collection show through this property. If a deferred LINQ query is
        /// assigned, it is evaluated again on every enumeration.
        /// </summary>
        public IEnumerable<Identity> Type { get { return type; } set { type = value; } }
        public IEnumerable<Identity> OwnedRedefinition { get { return ownedRedefinition; } set { ownedRedefinition = value; } }
        public IEnumerable<Identity> OwnedSubsetting { get { return ownedSubsetting; } set { ownedSubsetting = value; } }
        public Identity OwningFeatureMembership { get { return owningFeatureMembership; } set { owningFeatureMembership = value; } }
        public Boolean IsComposite { get { return isComposite; } set { isComposite = value; } }
        public Boolean IsEnd { get { return isEnd; } set { isEnd = value; } }
        public Identity EndOwningType { get { return endOwningType; } set { endOwningType = value; } }
        /// <summary>
        /// OwnedTyping and Type are set independently, so nothing keeps one in step with the other.
        /// The same holds for other pairs such as Feature and OwnedFeature, or Membership and
        /// OwnedMembership.
        /// </summary>
        public IEnumerable<Identity> OwnedTyping { get { return ownedTyping; } set { ownedTyping = value; } }
        public IEnumerable<Identity> FeaturingType { get { return featuringType; } set { featuringType = value; } }
        public IEnumerable<Identity> OwnedTypeFeaturing { get { return ownedTypeFeaturing; } set { ownedTypeFeaturing = value; } }
        public Boolean IsDerived { get { return isDerived; } set { isDerived = value; } }
        public IEnumerable<Identity> ChainingFeature { get { return chainingFeature; } set { chainingFeature = value; } }
        public IEnumerable<Identity> OwnedFeatureInverting { get { return ownedFeatureInverting; } set { ownedFeatureInverting = value; } }
        public IEnumerable<Identity> OwnedFeatureChaining { get { return ownedFeatureChaining; } set { ownedFeatureChaining = value; } }
        public Boolean IsPortion { get { return isPortion; } set { isPortion = value; } }
        public Boolean IsVariable { get { return isVariable; } set { isVariable = value; } }
        public Boolean IsConstant { get { return isConstant; } set { isConstant = value; } }
        public Identity OwnedReferenceSubsetting { get { return ownedReferenceSubsetting; } set { ownedReferenceSubsetting = value; } }
        public Identity FeatureTarget { get { return featureTarget; } set { featureTarget = value; } }
        public Identity CrossFeature { get { return crossFeature; } set { crossFeature = value; } }
        /// <summary>
        /// Direction is the only member typed FeatureDirectionKind. Its getter returns the stored
        /// value unchanged, whether or not a setter has ever run.
        /// </summary>
        public FeatureDirectionKind Direction { get { return direction; } set { direction = value; } }
        public Identity OwnedCrossSubsetting { get { return ownedCrossSubsetting; } set { ownedCrossSubsetting = value; } }
        public IEnumerable<Identity> OwnedSpecialization { get { return ownedSpecialization; } set { ownedSpecialization = value; } }
        public IEnumerable<Identity> OwnedFeatureMembership { get { return ownedFeatureMembership; } set { ownedFeatureMembership = value; } }
        public IEnumerable<Identity> Feature { get { return feature; } set { feature = value; } }
        public IEnumerable<Identity> OwnedFeature { get { return ownedFeature; } set { ownedFeature = value; } }
        public IEnumerable<Identity> Input { get { return input; } set { input = value; } }
        public IEnumerable<Identity> Output { get { return output; } set { output = value; } }
        public Boolean IsAbstract { get { return isAbstract; } set { isAbstract = value; } }
        public IEnumerable<Identity> InheritedMembership { get { return inheritedMembership; } set { inheritedMembership = value; } }
        public IEnumerable<Identity> EndFeature { get { return endFeature; } set { endFeature = value; } }
        public IEnumerable<Identity> OwnedEndFeature { get { return ownedEndFeature; } set { ownedEndFeature = value; } }
        public Boolean IsSufficient { get { return isSufficient; } set { isSufficient = value; } }
        /// <summary>
        /// OwnedConjugator and IsConjugated are stored separately. Assigning an Identity here does
        /// not set IsConjugated to true.
        /// </summary>
        public Identity OwnedConjugator { get { return ownedConjugator; } set { ownedConjugator = value; } }
        public Boolean IsConjugated { get { return isConjugated; } set { isConjugated = value; } }
        /// <summary>
        /// InheritedFeature and InheritedMembership are plain stored lists. This class gathers
        /// nothing from other elements to fill them.
        /// </summary>
        public IEnumerable<Identity> InheritedFeature { get { return inheritedFeature; } set { inheritedFeature = value; } }
        public Identity Multiplicity { get { return multiplicity; } set { multiplicity = value; } }
        public IEnumerable<Identity> UnioningType { get { return unioningType; } set { unioningType = value; } }
        public IEnumerable<Identity> OwnedIntersecting { get { return ownedIntersecting; } set { ownedIntersecting = value; } }
        public IEnumerable<Identity> IntersectingType { get { return intersectingType; } set { intersectingType = value; } }
        public IEnumerable<Identity> OwnedUnioning { get { return ownedUnioning; } set { ownedUnioning = value; } }
        public IEnumerable<Identity> OwnedDisjoining { get { return ownedDisjoining; } set { ownedDisjoining = value; } }
        public IEnumerable<Identity> FeatureMembership { get { return featureMembership; } set { featureMembership = value; } }
        public IEnumerable<Identity> DifferencingType { get { return differencingType; } set { differencingType = value; } }
        public IEnumerable<Identity> OwnedDifferencing { get { return ownedDifferencing; } set { ownedDifferencing = value; } }
        public IEnumerable<Identity> DirectedFeature { get { return directedFeature; } set { directedFeature = value; } }
        public IEnumerable<Identity> Membership { get { return membership; } set { membership = value; } }
        public IEnumerable<Identity> OwnedImport { get { return ownedImport; } set { ownedImport = value; } }
        public IEnumerable<Identity> Member { get { return member; } set { member = value; } }
        public IEnumerable<Identity> OwnedMember { get { return ownedMember; } set { ownedMember = value; } }
        public IEnumerable<Identity> OwnedMembership { get { return ownedMembership; } set { ownedMembership = value; } }
        public IEnumerable<Identity> ImportedMembership { get { return importedMembership; } set { importedMembership = value; } }
        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four separate
        /// references. No setter updates the others, and no setter adds this element to any owner's
        /// collections.
        /// </summary>
        public Identity OwningMembership { get { return owningMembership; } set { owningMembership = value; } }
        public Identity OwningRelationship { get { return owningRelationship; } set { owningRelationship = value; } }
        public Identity OwningNamespace { get { return owningNamespace; } set { owningNamespace = value; } }
        /// <summary>
        /// ElementId can be reassigned at any time, since the setter has no guard against changing
        /// it after other objects have used it.
        /// </summary>
        public String ElementId { get { return elementId; } set { elementId = value; } }
        /// <summary>
        /// OwnedRelationship and OwnedElement are unrelated lists at this level. Filling one leaves
        /// the other as empty as it was before.
        /// </summary>
        public IEnumerable<Identity> OwnedRelationship { get { return ownedRelationship; } set { ownedRelationship = value; } }
        public Identity Owner { get { return owner; } set { owner = value; } }
        public IEnumerable<Identity> OwnedElement { get { return ownedElement; } set { ownedElement = value; } }
        public IEnumerable<Identity> Documentation { get { return documentation; } set { documentation = value; } }
        public IEnumerable<Identity> OwnedAnnotation { get { return ownedAnnotation; } set { ownedAnnotation = value; } }
        public IEnumerable<Identity> TextualRepresentation { get { return textualRepresentation; } set { textualRepresentation = value; } }
        /// <summary>
        /// Assigning null here replaces the empty default. After that, callers that enumerate
        /// AliasIds without a null check will fail.
        /// </summary>
        public IEnumerable<String> AliasIds { get { return aliasIds; } set { aliasIds = value; } }
        public String DeclaredShortName { get { return declaredShortName; } set { declaredShortName = value; } }
        public String DeclaredName { get { return declaredName; } set { declaredName = value; } }
        public String ShortName { get { return shortName; } set { shortName = value; } }
        /// <summary>
        /// The getter returns the stored field exactly as set, so Name is null until some caller
        /// assigns it, even when DeclaredName already has a value.
        /// </summary>
        public String Name { get { return name; } set { name = value; } }
        public String QualifiedName { get { return qualifiedName; } set { qualifiedName = value; } }
        public Boolean IsImpliedIncluded { get { return isImpliedIncluded; } set { isImpliedIncluded = value; } }
        public Boolean IsLibraryElement { get { return isLibraryElement; } set { isLibraryElement = value; } }
        public Identity Function { get { return function; } set { function = value; } }
        public Identity Result { get { return result; } set { result = value; } }
        /// <summary>
        /// IsModelLevelEvaluable is a stored flag like the others. The class does not work it out
        /// from Function, Result or any other member.
        /// </summary>
        public Boolean IsModelLevelEvaluable { get { return isModelLevelEvaluable; } set { isModelLevelEvaluable = value; } }
    }
}
