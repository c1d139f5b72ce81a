/*
 * Holds the data of one join node as a flat set of independent fields: Identity references to
 * related elements, sequences of such references, text names, flags and two enum values. Nothing
 * here computes, checks or links one field to another, so whatever fills an instance must set each
 * field, including ones whose names suggest derived values, and must keep related fields
 * consistent itself. The only logic is the field initializers: every sequence starts as an empty
 * sequence, while single Identity fields, strings, flags and enums start at their language
 * defaults. Data enters and leaves only through the property setters and getters, in any order.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Has no declared constructor, so instances are built with the implicit parameterless one and
    /// then filled through setters or an object initializer. It implements IDtoBase and declares no
    /// methods, so any behavior attached to the type comes from elsewhere.
    /// </summary>
    public class DtoJoinNode : IDtoBase
    {
        /// <summary>
        /// Starting at an empty sequence means a foreach over ActionDefinition on a fresh instance
        /// runs zero times and Count() returns 0, with no null check needed. The default applies
        /// only at construction.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> actionDefinition = System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// The setter stores the reference it is given and makes no copy. If a caller assigns a
        /// List with 2 items and later adds a third to that same list, reading ActionDefinition
        /// shows 3 items.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> ActionDefinition {
            get { return actionDefinition; }
            set { actionDefinition = value; }
        }
        
        /// <summary>
        /// Assigning null replaces the empty default, and enumerating Behavior afterwards throws
        /// NullReferenceException. The getter does not restore the empty sequence.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> behavior = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Behavior {
            get { return behavior; }
            set { behavior = value; }
        }
        
        /// <summary>
        /// If a caller assigns a deferred LINQ query, every enumeration runs it again. A Where
        /// query over a list holding 3 items, 2 of them matching, yields 2. After a matching fourth
        /// item is added to the source list, the same Parameter value yields 3.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> parameter = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Parameter {
            get { return parameter; }
            set { parameter = value; }
        }
        
        /// <summary>
        /// Items come back in whatever order the assigned sequence enumerates them, and repeats are
        /// kept because nothing removes them. Assigning the same Identity twice gives Count() of 2.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> occurrenceDefinition = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OccurrenceDefinition {
            get { return occurrenceDefinition; }
            set { occurrenceDefinition = value; }
        }
        
        /// <summary>
        /// This field has no initializer, so it holds default(Identity) until set. That differs
        /// from the sequence fields, which are never left at their default.
        /// </summary>
        private Identity individualDefinition;
        public Identity IndividualDefinition {
            get { return individualDefinition; }
            set { individualDefinition = value; }
        }
        
        /// <summary>
        /// A fresh instance reads false here. An unset flag cannot be told apart from one set to
        /// false explicitly. The same holds for every bool field in the class.
        /// </summary>
        private bool isIndividual;
        public bool IsIndividual {
            get { return isIndividual; }
            set { isIndividual = value; }
        }

        /// <summary>
        /// Starts at the enum's zero value, and the setter takes any value of the enum type,
        /// including a cast integer such as (PortionKind)99 that names no member. Nothing checks
        /// this value against IsPortion.
        /// </summary>
        private PortionKind portionKind;
        public PortionKind PortionKind {
            get { return portionKind; }
            set { portionKind = value; }
        }
        
        /// <summary>
        /// Setting OwningType only stores the reference. It does not add this node to any
        /// collection on the referenced element, and it does not change Owner, OwningNamespace or
        /// the other owning fields here.
        /// </summary>
        private Identity owningType;
        public Identity OwningType {
            get { return owningType; }
            set { owningType = value; }
        }
        

        
        /// <summary>
        /// IsUnique and IsOrdered are plain stored values. Setting IsUnique true does not remove
        /// repeats from any sequence.
        /// </summary>
        private bool isUnique;
        public bool IsUnique {
            get { return isUnique; }
            set { isUnique = value; }
        }
        
        /// <summary>
        /// Setting this true does not sort anything. Sequences still enumerate in the order their
        /// assigned source gives.
        /// </summary>
        private bool isOrdered;
        public bool IsOrdered {
            get { return isOrdered; }
            set { isOrdered = value; }
        }

        /// <summary>
        /// Because a property named Type is declared here, an unqualified Type inside this class
        /// refers to the property. Code added to the class must write System.Type to mean the
        /// reflection type.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> type = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Type {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// OwnedRedefinition and OwnedSubsetting are stored separately with no overlap rule. The
        /// same Identity may appear in both, or one may hold 3 items while the other holds none.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedRedefinition = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition {
            get { return ownedRedefinition; }
            set { ownedRedefinition = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> ownedSubsetting = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting {
            get { return ownedSubsetting; }
            set { ownedSubsetting = value; }
        }
        
        /// <summary>
        /// A single reference, stored apart from OwningMembership and OwningRelationship. Updating
        /// one of these leaves the others as they were.
        /// </summary>
        private Identity owningFeatureMembership;
        public Identity OwningFeatureMembership {
            get { return owningFeatureMembership; }
            set { owningFeatureMembership = value; }
        }
        
        /// <summary>
        /// IsComposite is not tied to IsReference, which is further down. Both can be true on the
        /// same instance because neither setter reads the other.
        /// </summary>
        private bool isComposite;
        public bool IsComposite {
            get { return isComposite; }
            set { isComposite = value; }
        }

        /// <summary>
        /// Setting IsEnd to false does not clear EndOwningType, and setting EndOwningType does not
        /// set IsEnd. A caller that changes one must update the other if the two must agree.
        /// </summary>
        private bool isEnd;
        public bool IsEnd {
            get { return isEnd; }
            set { isEnd = value; }
        }
        
        private Identity endOwningType;
        public Identity EndOwningType {
            get { return endOwningType; }
            set { endOwningType = value; }
        }
        
        /// <summary>
        /// Type is not computed from OwnedTyping. An instance may hold 2 typings here and an empty
        /// Type, unless the filler sets both.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedTyping = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedTyping {
            get { return ownedTyping; }
            set { ownedTyping = value; }
        }
        
        /// <summary>
        /// FeaturingType and OwnedTypeFeaturing are separate stores. Adding to one leaves the other
        /// unchanged.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> featuringType = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FeaturingType {
            get { return featuringType; }
            set { featuringType = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing {
            get { return ownedTypeFeaturing; }
            set { ownedTypeFeaturing = value; }
        }
        
        /// <summary>
        /// This flag changes no behavior in this class. Every property stays plain storage whether
        /// it is true or false.
        /// </summary>
        private bool isDerived;
        public bool IsDerived {
            get { return isDerived; }
            set { isDerived = value; }
        }
        
        /// <summary>
        /// ChainingFeature and OwnedFeatureChaining are kept independently. Their counts can
        /// differ, for example 3 and 0, and no code here keeps them in step.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> chainingFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ChainingFeature {
            get { return chainingFeature; }
            set { chainingFeature = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting {
            get { return ownedFeatureInverting; }
            set { ownedFeatureInverting = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining {
            get { return ownedFeatureChaining; }
            set { ownedFeatureChaining = value; }
        }
        
        /// <summary>
        /// PortionKind keeps its value when this flag is false, so a consumer must read IsPortion
        /// to know whether PortionKind means anything.
        /// </summary>
        private bool isPortion;
        public bool IsPortion {
            get { return isPortion; }
            set { isPortion = value; }
        }
        
        /// <summary>
        /// IsVariable and IsConstant are independent. Both can be stored as true, since neither
        /// setter checks the other.
        /// </summary>
        private bool isVariable;
        public bool IsVariable {
            get { return isVariable; }
            set { isVariable = value; }
        }
        
        private bool isConstant;
        public bool IsConstant {
            get { return isConstant; }
            set { isConstant = value; }
        }
        
        /// <summary>
        /// Each single-reference field here keeps its own value. Setting OwnedReferenceSubsetting
        /// does not add it to OwnedSubsetting or OwnedRelationship.
        /// </summary>
        private Identity ownedReferenceSubsetting;
        public Identity OwnedReferenceSubsetting {
            get { return ownedReferenceSubsetting; }
            set { ownedReferenceSubsetting = value; }
        }
        
        private Identity featureTarget;
        public Identity FeatureTarget {
            get { return featureTarget; }
            set { featureTarget = value; }
        }
        
        private Identity crossFeature;
        public Identity CrossFeature {
            get { return crossFeature; }
            set { crossFeature = value; }
        }
        
        /// <summary>
        /// Like PortionKind, this defaults to the enum's zero value and is stored unchecked. Input
        /// and Output are not filtered by it.
        /// </summary>
        private FeatureDirectionKind direction;
        public FeatureDirectionKind Direction {
            get { return direction; }
            set { direction = value; }
        }
        
        /// <summary>
        /// Separate from OwnedCrossSubsetting's near relation CrossFeature. Setting either one
        /// leaves the other at its previous value.
        /// </summary>
        private Identity ownedCrossSubsetting;
        public Identity OwnedCrossSubsetting {
            get { return ownedCrossSubsetting; }
            set { ownedCrossSubsetting = value; }
        }

        /// <summary>
        /// OwnedSpecialization is not a subset of OwnedRelationship by construction. A caller
        /// listing an item in one must add it to the other if both should hold it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization {
            get { return ownedSpecialization; }
            set { ownedSpecialization = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership {
            get { return ownedFeatureMembership; }
            set { ownedFeatureMembership = value; }
        }
        
        /// <summary>
        /// Feature is not computed as OwnedFeature plus InheritedFeature. All three are filled
        /// separately, so a count taken on one says nothing about the others.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Feature {
            get { return feature; }
            set { feature = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeature {
            get { return ownedFeature; }
            set { ownedFeature = value; }
        }

        /// <summary>
        /// Input and Output do not partition DirectedFeature. The same Identity may appear in
        /// Input, in Output and in DirectedFeature at once, or in only one of them.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Input {
            get { return input; }
            set { input = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Output {
            get { return output; }
            set { output = value; }
        }
        
        /// <summary>
        /// Stored only. No code here prevents creating or filling an instance whose IsAbstract is
        /// true.
        /// </summary>
        private bool isAbstract;
        public bool IsAbstract {
            get { return isAbstract; }
            set { isAbstract = value; }
        }
        
        /// <summary>
        /// InheritedMembership, Membership, OwnedMembership and ImportedMembership are four
        /// independent sequences. Membership is not built as the union of the others.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership {
            get { return inheritedMembership; }
            set { inheritedMembership = value; }
        }
        
        /// <summary>
        /// EndFeature and OwnedEndFeature are separate. Marking a feature with IsEnd elsewhere does
        /// not place it here.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> EndFeature {
            get { return endFeature; }
            set { endFeature = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature {
            get { return ownedEndFeature; }
            set { ownedEndFeature = value; }
        }
        
        /// <summary>
        /// IsSufficient and IsConjugated are plain flags, unrelated to the reference fields around
        /// them.
        /// </summary>
        private bool isSufficient;
        public bool IsSufficient {
            get { return isSufficient; }
            set { isSufficient = value; }
        }
        
        /// <summary>
        /// Setting OwnedConjugator does not set IsConjugated, so the two can disagree unless the
        /// filler sets both.
        /// </summary>
        private Identity ownedConjugator;
        public Identity OwnedConjugator {
            get { return ownedConjugator; }
            set { ownedConjugator = value; }
        }
        
        private bool isConjugated;
        public bool IsConjugated {
            get { return isConjugated; }
            set { isConjugated = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> InheritedFeature {
            get { return inheritedFeature; }
            set { inheritedFeature = value; }
        }
        
        /// <summary>
        /// A single Identity reference, not a numeric range. Bounds live in whatever element it
        /// refers to, and IsOrdered and IsUnique are not derived from it.
        /// </summary>
        private Identity multiplicity;
        public Identity Multiplicity {
            get { return multiplicity; }
            set { multiplicity = value; }
        }
        
        /// <summary>
        /// UnioningType, IntersectingType and DifferencingType are each stored as given and are not
        /// computed from the owned relationship lists next to them.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> unioningType = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> UnioningType {
            get { return unioningType; }
            set { unioningType = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting {
            get { return ownedIntersecting; }
            set { ownedIntersecting = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> intersectingType = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> IntersectingType {
            get { return intersectingType; }
            set { intersectingType = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning {
            get { return ownedUnioning; }
            set { ownedUnioning = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining {
            get { return ownedDisjoining; }
            set { ownedDisjoining = value; }
        }
        
        /// <summary>
        /// FeatureMembership and OwnedFeatureMembership are independent sequences. An Identity in
        /// one is not required to be in the other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> featureMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FeatureMembership {
            get { return featureMembership; }
            set { featureMembership = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> differencingType = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DifferencingType {
            get { return differencingType; }
            set { differencingType = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing {
            get { return ownedDifferencing; }
            set { ownedDifferencing = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> directedFeature = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DirectedFeature {
            get { return directedFeature; }
            set { directedFeature = value; }
        }
        
        /// <summary>
        /// Member and OwnedMember are filled separately. OwnedMember is not derived from Member by
        /// any code here.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Membership {
            get { return membership; }
            set { membership = value; }
        }
        
        /// <summary>
        /// Assigning OwnedImport does not change ImportedMembership. The imported memberships must
        /// be set by the filler.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedImport {
            get { return ownedImport; }
            set { ownedImport = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Member {
            get { return member; }
            set { member = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedMember {
            get { return ownedMember; }
            set { ownedMember = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership {
            get { return ownedMembership; }
            set { ownedMembership = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership {
            get { return importedMembership; }
            set { importedMembership = value; }
        }
        
        /// <summary>
        /// OwningMembership, OwningRelationship and OwningNamespace are three separate references.
        /// An instance may have any mix of them set.
        /// </summary>
        private Identity owningMembership;
        public Identity OwningMembership {
            get { return owningMembership; }
            set { owningMembership = value; }
        }
        
        private Identity owningRelationship;
        public Identity OwningRelationship {
            get { return owningRelationship; }
            set { owningRelationship = value; }
        }
        
        private Identity owningNamespace;
        public Identity OwningNamespace {
            get { return owningNamespace; }
            set { owningNamespace = value; }
        }
        
        /// <summary>
        /// Starts as null, not empty, and the setter accepts null, empty or repeated values. Two
        /// instances with the same ElementId are still distinct objects and are not merged here.
        /// </summary>
        private string elementId;
        public string ElementId {
            get { return elementId; }
            set { elementId = value; }
        }
        
        /// <summary>
        /// OwnedRelationship and OwnedElement are not kept in step. Adding a relationship here does
        /// not add its target to OwnedElement.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship {
            get { return ownedRelationship; }
            set { ownedRelationship = value; }
        }
        
        /// <summary>
        /// Owner is stored separately from OwningRelationship. A caller that moves the node must
        /// update both.
        /// </summary>
        private Identity owner;
        public Identity Owner {
            get { return owner; }
            set { owner = value; }
        }
        

        
        private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement {
            get { return ownedElement; }
            set { ownedElement = value; }
        }
        
        /// <summary>
        /// Documentation, OwnedAnnotation and TextualRepresentation hold Identity references, not
        /// text. The content lives in the referenced elements.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Documentation {
            get { return documentation; }
            set { documentation = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation {
            get { return ownedAnnotation; }
            set { ownedAnnotation = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation {
            get { return textualRepresentation; }
            set { textualRepresentation = value; }
        }
        

        /// <summary>
        /// Defaults to an empty sequence, whereas the name strings below default to null. A missing
        /// alias list reads as empty, but a missing name reads as null, so callers handle the two
        /// cases differently.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();
        public System.Collections.Generic.IEnumerable<string> AliasIds {
            get { return aliasIds; }
            set { aliasIds = value; }
        }
        
        /// <summary>
        /// DeclaredShortName and ShortName are independent. ShortName is not filled from
        /// DeclaredShortName when left unset.
        /// </summary>
        private string declaredShortName;
        public string DeclaredShortName {
            get { return declaredShortName; }
            set { declaredShortName = value; }
        }
        
        /// <summary>
        /// Name does not fall back to DeclaredName. On a fresh instance both read null, and setting
        /// one leaves the other null.
        /// </summary>
        private string declaredName;
        public string DeclaredName {
            get { return declaredName; }
            set { declaredName = value; }
        }
        
        private string shortName;
        public string ShortName {
            get { return shortName; }
            set { shortName = value; }
        }
        
        private string name;
        public string Name {
            get { return name; }
            set { name = value; }
        }
        
        /// <summary>
        /// QualifiedName is not built from OwningNamespace and Name. It holds exactly the string
        /// assigned, possibly null or empty.
        /// </summary>
        private string qualifiedName;
        public string QualifiedName {
            get { return qualifiedName; }
            set { qualifiedName = value; }
        }
        
        /// <summary>
        /// IsImpliedIncluded, IsLibraryElement and MayTimeVary are plain flags. None of them alters
        /// how any sequence is stored or read.
        /// </summary>
        private bool isImpliedIncluded;
        public bool IsImpliedIncluded {
            get { return isImpliedIncluded; }
            set { isImpliedIncluded = value; }
        }
        
        private bool isLibraryElement;
        public bool IsLibraryElement {
            get { return isLibraryElement; }
            set { isLibraryElement = value; }
        }
        
        private bool mayTimeVary;
        public bool MayTimeVary {
            get { return mayTimeVary; }
            set { mayTimeVary = value; }
        }
        
        /// <summary>
        /// Independent of IsComposite. This flag does not prevent or clear any ownership field.
        /// </summary>
        private bool isReference;
        public bool IsReference {
            get { return isReference; }
            set { isReference = value; }
        }
        
        /// <summary>
        /// Variant and VariantMembership are separate sequences, and neither depends on
        /// IsVariation. With IsVariation false they still return whatever was assigned.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> variant = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Variant {
            get { return variant; }
            set { variant = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> variantMembership = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> VariantMembership {
            get { return variantMembership; }
            set { variantMembership = value; }
        }
        
        /// <summary>
        /// Both OwningDefinition and OwningUsage may hold values at once. No setter clears the
        /// other.
        /// </summary>
        private Identity owningDefinition;
        public Identity OwningDefinition {
            get { return owningDefinition; }
            set { owningDefinition = value; }
        }
        
        private Identity owningUsage;
        public Identity OwningUsage {
            get { return owningUsage; }
            set { owningUsage = value; }
        }
        
        /// <summary>
        /// Definition is not copied from Type, and Usage is not gathered from the nested lists
        /// below. Each is filled directly.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> definition = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Definition {
            get { return definition; }
            set { definition = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> usage = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Usage {
            get { return usage; }
            set { usage = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> directedUsage = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DirectedUsage {
            get { return directedUsage; }
            set { directedUsage = value; }
        }
        
        /// <summary>
        /// NestedUsage is not the union of the Nested lists that follow. An instance may report 0
        /// nested usages while NestedPart holds 2.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedUsage = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedUsage {
            get { return nestedUsage; }
            set { nestedUsage = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedReference = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedReference {
            get { return nestedReference; }
            set { nestedReference = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedAttribute = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedAttribute {
            get { return nestedAttribute; }
            set { nestedAttribute = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedEnumeration = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedEnumeration {
            get { return nestedEnumeration; }
            set { nestedEnumeration = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedOccurrence = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedOccurrence {
            get { return nestedOccurrence; }
            set { nestedOccurrence = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedItem = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedItem {
            get { return nestedItem; }
            set { nestedItem = value; }
        }

        /// <summary>
        /// Each Nested sequence is its own field initialized to empty. Placing an Identity in
        /// NestedPart does not also place it in NestedItem, NestedOccurrence or OwnedFeature.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedPart = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedPart {
            get { return nestedPart; }
            set { nestedPart = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedPort = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedPort {
            get { return nestedPort; }
            set { nestedPort = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedConnection = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedConnection {
            get { return nestedConnection; }
            set { nestedConnection = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedFlow = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedFlow {
            get { return nestedFlow; }
            set { nestedFlow = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedInterface = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedInterface {
            get { return nestedInterface; }
            set { nestedInterface = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedAllocation = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedAllocation {
            get { return nestedAllocation; }
            set { nestedAllocation = value; }
        }
        
        /// <summary>
        /// NestedAction is unrelated to ActionDefinition at the top of the class. Filling one
        /// leaves the other empty.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedAction = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedAction {
            get { return nestedAction; }
            set { nestedAction = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedState = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedState {
            get { return nestedState; }
            set { nestedState = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedTransition = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedTransition {
            get { return nestedTransition; }
            set { nestedTransition = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedCalculation = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedCalculation {
            get { return nestedCalculation; }
            set { nestedCalculation = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedConstraint = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedConstraint {
            get { return nestedConstraint; }
            set { nestedConstraint = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedRequirement = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedRequirement {
            get { return nestedRequirement; }
            set { nestedRequirement = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedConcern = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedConcern {
            get { return nestedConcern; }
            set { nestedConcern = value; }
        }
        
        /// <summary>
        /// NestedCase and the case lists after it are stored independently. An analysis case does
        /// not appear in NestedCase unless assigned there too.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedCase = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedCase {
            get { return nestedCase; }
            set { nestedCase = value; }
        }
        



        private System.Collections.Generic.IEnumerable<Identity> nestedAnalysisCase = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedAnalysisCase {
            get { return nestedAnalysisCase; }
            set { nestedAnalysisCase = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedVerificationCase = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedVerificationCase {
            get { return nestedVerificationCase; }
            set { nestedVerificationCase = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedUseCase = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedUseCase {
            get { return nestedUseCase; }
            set { nestedUseCase = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedView = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedView {
            get { return nestedView; }
            set { nestedView = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedViewpoint = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedViewpoint {
            get { return nestedViewpoint; }
            set { nestedViewpoint = value; }
        }
        
        private System.Collections.Generic.IEnumerable<Identity> nestedRendering = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedRendering {
            get { return nestedRendering; }
            set { nestedRendering = value; }
        }
        
        /// <summary>
        /// NestedMetadata is separate from OwnedAnnotation. Annotations added there are not
        /// mirrored here.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> nestedMetadata = System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> NestedMetadata {
            get { return nestedMetadata; }
            set { nestedMetadata = value; }
        }

        /// <summary>
        /// This flag defaults to false and gates nothing. Variant and VariantMembership keep their
        /// contents whatever it holds.
        /// </summary>
        private bool isVariation;
        public bool IsVariation {
            get { return isVariation; }
            set { isVariation = value; }
        }
    }
}
