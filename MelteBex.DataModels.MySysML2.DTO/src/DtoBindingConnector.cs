/*
 * Holds the data of one binding connector as a flat set of settable properties, with no behavior
 * beyond storing and returning values. Each public property wraps its own private field through a
 * plain getter and setter. The object is filled by assigning properties after the empty
 * constructor, for example with an object initializer. Links to other elements are kept as
 * Identity values: a single Identity for one-valued links and IEnumerable<Identity> for
 * many-valued ones. Names and ids are strings and flags are bools. No property reads, derives or
 * checks another, so whoever fills the object must keep related values consistent.
 */
namespace MelteBex.DataModels.MySysML2.DTO {
    /// <summary>
    /// Declared as implementing IDtoBase and deriving only from object. It overrides neither Equals
    /// nor GetHashCode, so two instances holding identical values still compare unequal and hash
    /// differently. Code that deduplicates these objects or looks them up in sets or dictionaries
    /// must compare the property values it cares about itself.
    /// </summary>
    public class DtoBindingConnector : IDtoBase {
        /// <summary>
        /// The getter hands back the stored sequence object itself, not a copy. If a caller
        /// assigned a mutable list and later changes that list, the change shows here too. Two
        /// instances given the same list share it.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> RelatedFeature {
            get {
                return this.relatedFeature;
            }
            set {
                // The setter stores whatever sequence it is given as is, with no copy and no
                // validation. If the value is a deferred LINQ query, every enumeration of the
                // property runs that query again. For example, assigning list.Where(x => ...) and
                // then adding a matching item to list makes the new item appear on the next read.
                this.relatedFeature=value;
            }
        }
        /// <summary>
        /// Starts as an empty sequence, so code that reads the property before any assignment can
        /// enumerate it without a null check and gets zero items. That holds only until someone
        /// assigns null, because the setter accepts null and the getter then returns null. Every
        /// IEnumerable field in the class follows the same pattern.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Identity> relatedFeature=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Association {
            get {
                return this.association;
            }
            set {
                this.association=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> association=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ConnectorEnd {
            get {
                return this.connectorEnd;
            }
            set {
                this.connectorEnd=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> connectorEnd=System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// One of the single-valued links: unlike TargetFeature just below, it holds one Identity
        /// rather than a sequence.
        /// </summary>
        public Identity SourceFeature {
            get {
                return this.sourceFeature;
            }
            set {
                this.sourceFeature=value;
            }
        }
        /// <summary>
        /// Has no initializer, so a new instance holds the default value of Identity here until the
        /// setter runs. Every single-valued Identity field in the class behaves the same way.
        /// </summary>
        private Identity sourceFeature;
        /// <summary>
        /// Stored independently of SourceFeature, Source and Target. Setting any of them leaves the
        /// others untouched, and nothing checks whether the same Identity appears both here and in
        /// SourceFeature.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> TargetFeature {
            get {
                return this.targetFeature;
            }
            set {
                this.targetFeature=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> targetFeature=System.Linq.Enumerable.Empty<Identity>();
        public Identity DefaultFeaturingType {
            get {
                return this.defaultFeaturingType;
            }
            set {
                this.defaultFeaturingType=value;
            }
        }
        private Identity defaultFeaturingType;
        public Identity OwningType {
            get {
                return this.owningType;
            }
            set {
                this.owningType=value;
            }
        }
        private Identity owningType;
        /// <summary>
        /// Like every bool flag in the class, it is false on a newly constructed instance. A flag
        /// that was never assigned therefore cannot be told apart from one explicitly set to false.
        /// </summary>
        public bool IsUnique {
            get {
                return this.isUnique;
            }
            set {
                this.isUnique=value;
            }
        }
        private bool isUnique;
        public bool IsOrdered {
            get {
                return this.isOrdered;
            }
            set {
                this.isOrdered=value;
            }
        }
        private bool isOrdered;
        /// <summary>
        /// Because this property is named Type, the simple name Type written inside this class
        /// refers to the property. Code added here that needs System.Type must write it fully
        /// qualified.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Type {
            get {
                return this.type;
            }
            set {
                this.type=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> type=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition {
            get {
                return this.ownedRedefinition;
            }
            set {
                this.ownedRedefinition=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedRedefinition=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting {
            get {
                return this.ownedSubsetting;
            }
            set {
                this.ownedSubsetting=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedSubsetting=System.Linq.Enumerable.Empty<Identity>();
        public Identity OwningFeatureMembership {
            get {
                return this.owningFeatureMembership;
            }
            set {
                this.owningFeatureMembership=value;
            }
        }
        private Identity owningFeatureMembership;
        /// <summary>
        /// IsComposite is a plain stored flag. Nothing here changes ownership-related properties
        /// such as OwningType or Owner when it is set.
        /// </summary>
        public bool IsComposite {
            get {
                return this.isComposite;
            }
            set {
                this.isComposite=value;
            }
        }
        private bool isComposite;
        public bool IsEnd {
            get {
                return this.isEnd;
            }
            set {
                this.isEnd=value;
            }
        }
        private bool isEnd;
        /// <summary>
        /// EndOwningType is kept apart from IsEnd and OwningType. Setting IsEnd to true does not
        /// fill it, and setting it does not change IsEnd.
        /// </summary>
        public Identity EndOwningType {
            get {
                return this.endOwningType;
            }
            set {
                this.endOwningType=value;
            }
        }
        private Identity endOwningType;
        public System.Collections.Generic.IEnumerable<Identity> OwnedTyping {
            get {
                return this.ownedTyping;
            }
            set {
                this.ownedTyping=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedTyping=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FeaturingType {
            get {
                return this.featuringType;
            }
            set {
                this.featuringType=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> featuringType=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing {
            get {
                return this.ownedTypeFeaturing;
            }
            set {
                this.ownedTypeFeaturing=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing=System.Linq.Enumerable.Empty<Identity>();
        public bool IsDerived {
            get {
                return this.isDerived;
            }
            set {
                this.isDerived=value;
            }
        }
        private bool isDerived;
        /// <summary>
        /// ChainingFeature and OwnedFeatureChaining are independent sequences. Within each, the
        /// order is whatever the assigned sequence yields, because the class neither sorts nor
        /// removes duplicates.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> ChainingFeature {
            get {
                return this.chainingFeature;
            }
            set {
                this.chainingFeature=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> chainingFeature=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting {
            get {
                return this.ownedFeatureInverting;
            }
            set {
                this.ownedFeatureInverting=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining {
            get {
                return this.ownedFeatureChaining;
            }
            set {
                this.ownedFeatureChaining=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining=System.Linq.Enumerable.Empty<Identity>();
        public bool IsPortion {
            get {
                return this.isPortion;
            }
            set {
                this.isPortion=value;
            }
        }
        private bool isPortion;
        /// <summary>
        /// IsVariable and IsConstant are two unrelated bool fields. Nothing rejects an instance
        /// that has both set to true.
        /// </summary>
        public bool IsVariable {
            get {
                return this.isVariable;
            }
            set {
                this.isVariable=value;
            }
        }
        private bool isVariable;
        public bool IsConstant {
            get {
                return this.isConstant;
            }
            set {
                this.isConstant=value;
            }
        }
        private bool isConstant;
        /// <summary>
        /// OwnedReferenceSubsetting and OwnedCrossSubsetting further down each hold a single
        /// Identity, while OwnedSubsetting above is a sequence. The three are separate fields, and
        /// none is derived from another.
        /// </summary>
        public Identity OwnedReferenceSubsetting {
            get {
                return this.ownedReferenceSubsetting;
            }
            set {
                this.ownedReferenceSubsetting=value;
            }
        }
        private Identity ownedReferenceSubsetting;
        public Identity FeatureTarget {
            get {
                return this.featureTarget;
            }
            set {
                this.featureTarget=value;
            }
        }
        private Identity featureTarget;
        public Identity CrossFeature {
            get {
                return this.crossFeature;
            }
            set {
                this.crossFeature=value;
            }
        }
        private Identity crossFeature;
        /// <summary>
        /// Holds a FeatureDirectionKind value. Because the field has no initializer, it starts at
        /// that type's default value, and the setter stores any value it is handed without checks.
        /// </summary>
        public FeatureDirectionKind Direction {
            get {
                return this.direction;
            }
            set {
                this.direction=value;
            }
        }
        private FeatureDirectionKind direction;
        public Identity OwnedCrossSubsetting {
            get {
                return this.ownedCrossSubsetting;
            }
            set {
                this.ownedCrossSubsetting=value;
            }
        }
        private Identity ownedCrossSubsetting;
        /// <summary>
        /// RelatedElement, Target and Source are three separately stored sequences. The class does
        /// not build RelatedElement from Source and Target or keep them in step, so the code that
        /// fills one must fill the others consistently.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> RelatedElement {
            get {
                return this.relatedElement;
            }
            set {
                this.relatedElement=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> relatedElement=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Target {
            get {
                return this.target;
            }
            set {
                this.target=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> target=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Source {
            get {
                return this.source;
            }
            set {
                this.source=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> source=System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// OwningRelatedElement and the OwnedRelatedElement sequence below name opposite directions
        /// of ownership but are not linked. Setting one never updates the other.
        /// </summary>
        public Identity OwningRelatedElement {
            get {
                return this.owningRelatedElement;
            }
            set {
                this.owningRelatedElement=value;
            }
        }
        private Identity owningRelatedElement;
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelatedElement {
            get {
                return this.ownedRelatedElement;
            }
            set {
                this.ownedRelatedElement=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedRelatedElement=System.Linq.Enumerable.Empty<Identity>();
        public bool IsImplied {
            get {
                return this.isImplied;
            }
            set {
                this.isImplied=value;
            }
        }
        private bool isImplied;
        public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization {
            get {
                return this.ownedSpecialization;
            }
            set {
                this.ownedSpecialization=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization=System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// OwnedFeatureMembership here and FeatureMembership further down are independent
        /// sequences. Appending to one through a shared list affects the other only if both were
        /// assigned that same list object.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership {
            get {
                return this.ownedFeatureMembership;
            }
            set {
                this.ownedFeatureMembership=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership=System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Feature and OwnedFeature are stored separately, and nothing here ensures that
        /// OwnedFeature is contained in Feature. That relation holds only if the filling code
        /// guarantees it.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Feature {
            get {
                return this.feature;
            }
            set {
                this.feature=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> feature=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedFeature {
            get {
                return this.ownedFeature;
            }
            set {
                this.ownedFeature=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedFeature=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Input {
            get {
                return this.input;
            }
            set {
                this.input=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> input=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Output {
            get {
                return this.output;
            }
            set {
                this.output=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> output=System.Linq.Enumerable.Empty<Identity>();
        public bool IsAbstract {
            get {
                return this.isAbstract;
            }
            set {
                this.isAbstract=value;
            }
        }
        private bool isAbstract;
        /// <summary>
        /// InheritedMembership returns exactly the sequence that was assigned. It is not computed
        /// from OwnedSpecialization, Membership or any other property when read.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> InheritedMembership {
            get {
                return this.inheritedMembership;
            }
            set {
                this.inheritedMembership=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> inheritedMembership=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> EndFeature {
            get {
                return this.endFeature;
            }
            set {
                this.endFeature=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> endFeature=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature {
            get {
                return this.ownedEndFeature;
            }
            set {
                this.ownedEndFeature=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature=System.Linq.Enumerable.Empty<Identity>();
        public bool IsSufficient {
            get {
                return this.isSufficient;
            }
            set {
                this.isSufficient=value;
            }
        }
        private bool isSufficient;
        /// <summary>
        /// OwnedConjugator and the IsConjugated flag below are not tied together. An instance can
        /// hold IsConjugated true with OwnedConjugator unset, or the reverse.
        /// </summary>
        public Identity OwnedConjugator {
            get {
                return this.ownedConjugator;
            }
            set {
                this.ownedConjugator=value;
            }
        }
        private Identity ownedConjugator;
        public bool IsConjugated {
            get {
                return this.isConjugated;
            }
            set {
                this.isConjugated=value;
            }
        }
        private bool isConjugated;
        public System.Collections.Generic.IEnumerable<Identity> InheritedFeature {
            get {
                return this.inheritedFeature;
            }
            set {
                this.inheritedFeature=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> inheritedFeature=System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Multiplicity holds a single Identity rather than numeric bounds. This class stores no
        /// numeric multiplicity values of its own.
        /// </summary>
        public Identity Multiplicity {
            get {
                return this.multiplicity;
            }
            set {
                this.multiplicity=value;
            }
        }
        private Identity multiplicity;
        /// <summary>
        /// UnioningType, IntersectingType and DifferencingType, and their Owned counterparts, form
        /// three pairs of independent sequences. Assigning an Owned sequence does not fill the
        /// matching Type sequence.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> UnioningType {
            get {
                return this.unioningType;
            }
            set {
                this.unioningType=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> unioningType=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting {
            get {
                return this.ownedIntersecting;
            }
            set {
                this.ownedIntersecting=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> IntersectingType {
            get {
                return this.intersectingType;
            }
            set {
                this.intersectingType=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> intersectingType=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning {
            get {
                return this.ownedUnioning;
            }
            set {
                this.ownedUnioning=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedUnioning=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining {
            get {
                return this.ownedDisjoining;
            }
            set {
                this.ownedDisjoining=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> FeatureMembership {
            get {
                return this.featureMembership;
            }
            set {
                this.featureMembership=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> featureMembership=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DifferencingType {
            get {
                return this.differencingType;
            }
            set {
                this.differencingType=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> differencingType=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing {
            get {
                return this.ownedDifferencing;
            }
            set {
                this.ownedDifferencing=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> DirectedFeature {
            get {
                return this.directedFeature;
            }
            set {
                this.directedFeature=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> directedFeature=System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Membership, Member, OwnedMember, OwnedMembership and ImportedMembership are five
        /// independent sequences. Assigning Membership does not split it into owned and imported
        /// parts or fill Member.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Membership {
            get {
                return this.membership;
            }
            set {
                this.membership=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> membership=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedImport {
            get {
                return this.ownedImport;
            }
            set {
                this.ownedImport=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedImport=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Member {
            get {
                return this.member;
            }
            set {
                this.member=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> member=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedMember {
            get {
                return this.ownedMember;
            }
            set {
                this.ownedMember=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedMember=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership {
            get {
                return this.ownedMembership;
            }
            set {
                this.ownedMembership=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedMembership=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership {
            get {
                return this.importedMembership;
            }
            set {
                this.importedMembership=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> importedMembership=System.Linq.Enumerable.Empty<Identity>();
        public Identity OwningMembership {
            get {
                return this.owningMembership;
            }
            set {
                this.owningMembership=value;
            }
        }
        private Identity owningMembership;
        public Identity OwningRelationship {
            get {
                return this.owningRelationship;
            }
            set {
                this.owningRelationship=value;
            }
        }
        private Identity owningRelationship;
        public Identity OwningNamespace {
            get {
                return this.owningNamespace;
            }
            set {
                this.owningNamespace=value;
            }
        }
        private Identity owningNamespace;
        /// <summary>
        /// ElementId is a plain string with no initializer, and the constructor sets nothing. A new
        /// instance therefore has a null ElementId until it is assigned, and nothing here generates
        /// an id or checks it for uniqueness.
        /// </summary>
        public string ElementId {
            get {
                return this.elementId;
            }
            set {
                this.elementId=value;
            }
        }
        private string elementId;
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship {
            get {
                return this.ownedRelationship;
            }
            set {
                this.ownedRelationship=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedRelationship=System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// Owner, OwningNamespace, OwningRelationship and OwningMembership are each stored on their
        /// own. For example, setting OwningNamespace does not fill Owner.
        /// </summary>
        public Identity Owner {
            get {
                return this.owner;
            }
            set {
                this.owner=value;
            }
        }
        private Identity owner;
        public System.Collections.Generic.IEnumerable<Identity> OwnedElement {
            get {
                return this.ownedElement;
            }
            set {
                this.ownedElement=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedElement=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> Documentation {
            get {
                return this.documentation;
            }
            set {
                this.documentation=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> documentation=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation {
            get {
                return this.ownedAnnotation;
            }
            set {
                this.ownedAnnotation=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation=System.Linq.Enumerable.Empty<Identity>();
        public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation {
            get {
                return this.textualRepresentation;
            }
            set {
                this.textualRepresentation=value;
            }
        }
        private System.Collections.Generic.IEnumerable<Identity> textualRepresentation=System.Linq.Enumerable.Empty<Identity>();
        /// <summary>
        /// AliasIds is the only sequence of strings rather than Identity values. Like the others,
        /// it starts empty and accepts null through the setter.
        /// </summary>
        public System.Collections.Generic.IEnumerable<string> AliasIds {
            get {
                return this.aliasIds;
            }
            set {
                this.aliasIds=value;
            }
        }
        private System.Collections.Generic.IEnumerable<string> aliasIds=System.Linq.Enumerable.Empty<string>();
        public string DeclaredShortName {
            get {
                return this.declaredShortName;
            }
            set {
                this.declaredShortName=value;
            }
        }
        private string declaredShortName;
        /// <summary>
        /// DeclaredName and Name, like DeclaredShortName and ShortName, are separate fields. Name
        /// is not filled from DeclaredName, so a caller that sets only DeclaredName reads null from
        /// Name.
        /// </summary>
        public string DeclaredName {
            get {
                return this.declaredName;
            }
            set {
                this.declaredName=value;
            }
        }
        private string declaredName;
        public string ShortName {
            get {
                return this.shortName;
            }
            set {
                this.shortName=value;
            }
        }
        private string shortName;
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name=value;
            }
        }
        private string name;
        /// <summary>
        /// QualifiedName is a stored string, not assembled from Name and OwningNamespace. It can
        /// disagree with them if only one side is updated.
        /// </summary>
        public string QualifiedName {
            get {
                return this.qualifiedName;
            }
            set {
                this.qualifiedName=value;
            }
        }
        private string qualifiedName;
        public bool IsImpliedIncluded {
            get {
                return this.isImpliedIncluded;
            }
            set {
                this.isImpliedIncluded=value;
            }
        }
        private bool isImpliedIncluded;
        /// <summary>
        /// IsLibraryElement is a stored flag with no link to OwningNamespace or QualifiedName, and
        /// it stays false until set.
        /// </summary>
        public bool IsLibraryElement {
            get {
                return this.isLibraryElement;
            }
            set {
                this.isLibraryElement=value;
            }
        }
        private bool isLibraryElement;
        /// <summary>
        /// The constructor body is empty, and the field initializers have already run before it. A
        /// new instance therefore has empty sequences for every collection, null for every string,
        /// false for every flag, and default values for the Identity and FeatureDirectionKind
        /// fields. Any filling happens afterwards through the setters.
        /// </summary>
        public DtoBindingConnector() {}
    }
}
