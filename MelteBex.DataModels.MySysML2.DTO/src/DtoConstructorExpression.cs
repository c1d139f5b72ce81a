/*
 * Holds a flat, mutable snapshot of one model element's values for transfer, with no behaviour
 * beyond storing and returning them. Each public property reads and writes only its own private
 * backing field, so there is no shared state between members and no order in which setters must be
 * called. Links to other elements are kept as Identity values rather than object references, so
 * the element graph cannot be walked from here; a caller must resolve each Identity itself.
 * Sequence fields start as empty sequences, while other fields start at their language defaults
 * until assigned.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase and declares no constructor, so C# supplies a public parameterless one;
    /// instances are normally built empty and then filled through the setters or an object
    /// initializer. The class does not override Equals or GetHashCode, so two instances with the
    /// same ElementId and identical field values still compare unequal under default reference
    /// equality.
    /// </summary>
    public class DtoConstructorExpression : IDtoBase
    {
        /// <summary>
        /// Every IEnumerable&lt;Identity&gt; field in this class follows the same pattern: it
        /// starts as Enumerable.Empty, so a freshly constructed instance enumerates to zero items
        /// and Count() returns 0 without a null check. The setter stores whatever reference it is
        /// given, null included, so the empty default only holds until the first assignment;
        /// enumerating after a null was assigned throws NullReferenceException.
        /// </summary>
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> argument = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        /// <summary>
        /// Every single-reference Identity field in this class follows the same pattern: it has no
        /// initializer and holds the default value of Identity until a setter runs. Code reading
        /// these properties must therefore handle the unset case itself, because nothing here
        /// supplies a placeholder.
        /// </summary>
        private MelteBex.DataModels.MySysML2.DTO.Identity instantiatedType;
        private MelteBex.DataModels.MySysML2.DTO.Identity function;
        private MelteBex.DataModels.MySysML2.DTO.Identity result;
        /// <summary>
        /// Every bool field in this class starts as false, because none is initialized. A plain
        /// bool cannot tell "never set" from "explicitly set to false", so a consumer sees the same
        /// value for a missing flag and a false one.
        /// </summary>
        private bool isModelLevelEvaluable;
        /// <summary>
        /// The setter keeps the caller's sequence object rather than a copy. If a List is passed
        /// and the caller later adds to it, Behavior shows the added item. If a deferred LINQ query
        /// is passed, the query runs again on each enumeration, and its results can differ between
        /// reads.
        /// </summary>
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> behavior = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> parameter = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private MelteBex.DataModels.MySysML2.DTO.Identity owningType;
        /// <summary>
        /// IsUnique and IsOrdered are stored independently; assigning one never changes the other,
        /// and all four true/false combinations can be held.
        /// </summary>
        private bool isUnique;
        private bool isOrdered;
        /// <summary>
        /// Inside this class the simple name Type binds to the property declared below rather than
        /// to System.Type, because C# member lookup finds class members first. Code added here that
        /// means the framework type must write System.Type, as the fully qualified names throughout
        /// this file already do.
        /// </summary>
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> type = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedRedefinition = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedSubsetting = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        /// <summary>
        /// This single owner-side reference is not kept in step with any owned-side sequence on
        /// this or another instance. For example, setting OwningFeatureMembership does not add this
        /// element to any OwnedFeatureMembership list, so whoever fills the DTO must keep both
        /// sides consistent.
        /// </summary>
        private MelteBex.DataModels.MySysML2.DTO.Identity owningFeatureMembership;
        /// <summary>
        /// IsComposite and IsEnd are independent flags. Setting IsEnd to true does not fill
        /// EndOwningType, and assigning EndOwningType does not set IsEnd.
        /// </summary>
        private bool isComposite;
        private bool isEnd;
        private MelteBex.DataModels.MySysML2.DTO.Identity endOwningType;
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedTyping = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> featuringType = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedTypeFeaturing = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        /// <summary>
        /// No member computes IsDerived or any other flag from the other fields. Each flag reports
        /// exactly the last value assigned, or false if it was never assigned.
        /// </summary>
        private bool isDerived;
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> chainingFeature = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedFeatureInverting = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedFeatureChaining = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        /// <summary>
        /// IsPortion, IsVariable and IsConstant are not checked against one another. For example,
        /// both IsVariable and IsConstant can be true at once, and the object keeps that
        /// combination unchanged.
        /// </summary>
        private bool isPortion;
        private bool isVariable;
        private bool isConstant;
        private MelteBex.DataModels.MySysML2.DTO.Identity ownedReferenceSubsetting;
        private MelteBex.DataModels.MySysML2.DTO.Identity featureTarget;
        private MelteBex.DataModels.MySysML2.DTO.Identity crossFeature;
        /// <summary>
        /// This is the only enum-typed field, and it starts as the FeatureDirectionKind value whose
        /// underlying number is zero. C# enums are not range-checked, so the setter also accepts an
        /// integer cast to FeatureDirectionKind that matches no declared member, and stores it
        /// unchanged.
        /// </summary>
        private MelteBex.DataModels.MySysML2.DTO.FeatureDirectionKind direction;
        private MelteBex.DataModels.MySysML2.DTO.Identity ownedCrossSubsetting;
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedSpecialization = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        /// <summary>
        /// Feature and OwnedFeature are filled separately. Nothing here checks that each
        /// OwnedFeature entry also appears in Feature, removes duplicates, or keeps the order
        /// consistent. An Identity listed twice stays listed twice, exactly as the caller supplied
        /// it.
        /// </summary>
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> feature = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedFeature = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> input = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> output = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private bool isAbstract;
        /// <summary>
        /// InheritedMembership is stored as given and is not derived here from OwnedSpecialization
        /// or any other field. Changing the specialization lists later leaves this sequence
        /// unchanged until it is reassigned.
        /// </summary>
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> inheritedMembership = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> endFeature = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedEndFeature = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private bool isSufficient;
        private MelteBex.DataModels.MySysML2.DTO.Identity ownedConjugator;
        private bool isConjugated;
        /// <summary>
        /// InheritedFeature, like InheritedMembership, holds only the sequence last assigned. No
        /// member combines it with OwnedFeature to compute Feature, so the three sequences can
        /// disagree.
        /// </summary>
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> inheritedFeature = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        /// <summary>
        /// Multiplicity holds a single Identity, not a sequence, so it has no empty-sequence
        /// default and holds the default value of Identity until set.
        /// </summary>
        private MelteBex.DataModels.MySysML2.DTO.Identity multiplicity;
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> unioningType = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedIntersecting = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> intersectingType = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedUnioning = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedDisjoining = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        /// <summary>
        /// The membership-related sequences from here on (FeatureMembership, Membership,
        /// OwnedMembership, ImportedMembership and their neighbours) are unrelated storage slots.
        /// Assigning one does not filter, merge or union it into another, even where one list would
        /// be expected to contain the other.
        /// </summary>
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> featureMembership = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> differencingType = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedDifferencing = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> directedFeature = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> membership = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedImport = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> member = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedMember = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedMembership = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> importedMembership = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        /// <summary>
        /// OwningMembership, OwningRelationship, OwningNamespace and Owner are four separate single
        /// references with no coupling. Setting Owner leaves the other three unchanged, and all
        /// four can point at different Identity values or stay unset together.
        /// </summary>
        private MelteBex.DataModels.MySysML2.DTO.Identity owningMembership;
        private MelteBex.DataModels.MySysML2.DTO.Identity owningRelationship;
        private MelteBex.DataModels.MySysML2.DTO.Identity owningNamespace;
        /// <summary>
        /// ElementId is a plain string and starts as null. Nothing here generates, trims or
        /// validates it, so a new instance has no id until a caller assigns one, and an empty or
        /// whitespace string is stored as is.
        /// </summary>
        private string elementId;
        /// <summary>
        /// OwnedRelationship and OwnedElement are kept apart. No member derives OwnedElement from
        /// the relationships, so filling one leaves the other as its empty default.
        /// </summary>
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedRelationship = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private MelteBex.DataModels.MySysML2.DTO.Identity owner;
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedElement = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        /// <summary>
        /// Documentation, OwnedAnnotation and TextualRepresentation hold Identity references only,
        /// not any text content. To read the text behind them, a caller must resolve each Identity
        /// itself.
        /// </summary>
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> documentation = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ownedAnnotation = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        private System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> textualRepresentation = System.Linq.Enumerable.Empty<MelteBex.DataModels.MySysML2.DTO.Identity>();
        /// <summary>
        /// AliasIds is the only sequence of plain strings rather than Identity values. It starts
        /// empty, and the setter keeps the caller's sequence as given, so duplicate, null or empty
        /// strings in it are preserved.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();
        /// <summary>
        /// DeclaredShortName, DeclaredName, ShortName, Name and QualifiedName are five independent
        /// strings, all null until assigned. None is computed from another. For example, setting
        /// DeclaredName to "Engine" leaves Name null, and setting Name does not build QualifiedName
        /// from OwningNamespace. Each must be supplied separately.
        /// </summary>
        private string declaredShortName;
        private string declaredName;
        private string shortName;
        private string name;
        /// <summary>
        /// QualifiedName is stored verbatim with no parsing or separator handling. A value that
        /// does not match the element's name or owning namespace is kept without complaint.
        /// </summary>
        private string qualifiedName;
        /// <summary>
        /// IsImpliedIncluded and IsLibraryElement, like every other flag here, start false and
        /// change only through their setters.
        /// </summary>
        private bool isImpliedIncluded;
        /// <summary>
        /// None of the getters or setters takes a lock, and no field is volatile. If one thread
        /// writes an instance while another reads it, any synchronization has to come from the
        /// calling code.
        /// </summary>
        private bool isLibraryElement;
        /// <summary>Gets or sets the Argument.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Argument { get => this.argument; set => this.argument = value; }
        /// <summary>Gets or sets the InstantiatedType.</summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity InstantiatedType { get => this.instantiatedType; set => this.instantiatedType = value; }
        /// <summary>Gets or sets the Function.</summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity Function { get => this.function; set => this.function = value; }
        /// <summary>Gets or sets the Result.</summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity Result { get => this.result; set => this.result = value; }
        /// <summary>Gets or sets the IsModelLevelEvaluable.</summary>
        public bool IsModelLevelEvaluable { get => this.isModelLevelEvaluable; set => this.isModelLevelEvaluable = value; }
        /// <summary>Gets or sets the Behavior.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Behavior { get => this.behavior; set => this.behavior = value; }
        /// <summary>Gets or sets the Parameter.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Parameter { get => this.parameter; set => this.parameter = value; }
        /// <summary>Gets or sets the OwningType.</summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity OwningType { get => this.owningType; set => this.owningType = value; }
        /// <summary>Gets or sets the IsUnique.</summary>
        public bool IsUnique { get => this.isUnique; set => this.isUnique = value; }
        /// <summary>Gets or sets the IsOrdered.</summary>
        public bool IsOrdered { get => this.isOrdered; set => this.isOrdered = value; }
        /// <summary>Gets or sets the Type.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Type { get => this.type; set => this.type = value; }
        /// <summary>Gets or sets the OwnedRedefinition.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedRedefinition { get => this.ownedRedefinition; set => this.ownedRedefinition = value; }
        /// <summary>Gets or sets the OwnedSubsetting.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedSubsetting { get => this.ownedSubsetting; set => this.ownedSubsetting = value; }
        /// <summary>Gets or sets the OwningFeatureMembership.</summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity OwningFeatureMembership { get => this.owningFeatureMembership; set => this.owningFeatureMembership = value; }
        /// <summary>Gets or sets the IsComposite.</summary>
        public bool IsComposite { get => this.isComposite; set => this.isComposite = value; }
        /// <summary>Gets or sets the IsEnd.</summary>
        public bool IsEnd { get => this.isEnd; set => this.isEnd = value; }
        /// <summary>Gets or sets the EndOwningType.</summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity EndOwningType { get => this.endOwningType; set => this.endOwningType = value; }
        /// <summary>Gets or sets the OwnedTyping.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedTyping { get => this.ownedTyping; set => this.ownedTyping = value; }
        /// <summary>Gets or sets the FeaturingType.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> FeaturingType { get => this.featuringType; set => this.featuringType = value; }
        /// <summary>Gets or sets the OwnedTypeFeaturing.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedTypeFeaturing { get => this.ownedTypeFeaturing; set => this.ownedTypeFeaturing = value; }
        /// <summary>Gets or sets the IsDerived.</summary>
        public bool IsDerived { get => this.isDerived; set => this.isDerived = value; }
        /// <summary>Gets or sets the ChainingFeature.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ChainingFeature { get => this.chainingFeature; set => this.chainingFeature = value; }
        /// <summary>Gets or sets the OwnedFeatureInverting.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedFeatureInverting { get => this.ownedFeatureInverting; set => this.ownedFeatureInverting = value; }
        /// <summary>Gets or sets the OwnedFeatureChaining.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedFeatureChaining { get => this.ownedFeatureChaining; set => this.ownedFeatureChaining = value; }
        /// <summary>Gets or sets the IsPortion.</summary>
        public bool IsPortion { get => this.isPortion; set => this.isPortion = value; }
        /// <summary>Gets or sets the IsVariable.</summary>
        public bool IsVariable { get => this.isVariable; set => this.isVariable = value; }
        /// <summary>Gets or sets the IsConstant.</summary>
        public bool IsConstant { get => this.isConstant; set => this.isConstant = value; }
        /// <summary>Gets or sets the OwnedReferenceSubsetting.</summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity OwnedReferenceSubsetting { get => this.ownedReferenceSubsetting; set => this.ownedReferenceSubsetting = value; }
        /// <summary>Gets or sets the FeatureTarget.</summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity FeatureTarget { get => this.featureTarget; set => this.featureTarget = value; }
        /// <summary>Gets or sets the CrossFeature.</summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity CrossFeature { get => this.crossFeature; set => this.crossFeature = value; }
        /// <summary>Gets or sets the Direction.</summary>
        public MelteBex.DataModels.MySysML2.DTO.FeatureDirectionKind Direction { get => this.direction; set => this.direction = value; }
        /// <summary>Gets or sets the OwnedCrossSubsetting.</summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity OwnedCrossSubsetting { get => this.ownedCrossSubsetting; set => this.ownedCrossSubsetting = value; }
        /// <summary>Gets or sets the OwnedSpecialization.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedSpecialization { get => this.ownedSpecialization; set => this.ownedSpecialization = value; }
        /// <summary>Gets or sets the OwnedFeatureMembership.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedFeatureMembership { get => this.ownedFeatureMembership; set => this.ownedFeatureMembership = value; }
        /// <summary>Gets or sets the Feature.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Feature { get => this.feature; set => this.feature = value; }
        /// <summary>Gets or sets the OwnedFeature.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedFeature { get => this.ownedFeature; set => this.ownedFeature = value; }
        /// <summary>Gets or sets the Input.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Input { get => this.input; set => this.input = value; }
        /// <summary>Gets or sets the Output.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Output { get => this.output; set => this.output = value; }
        /// <summary>Gets or sets the IsAbstract.</summary>
        public bool IsAbstract { get => this.isAbstract; set => this.isAbstract = value; }
        /// <summary>Gets or sets the InheritedMembership.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> InheritedMembership { get => this.inheritedMembership; set => this.inheritedMembership = value; }
        /// <summary>Gets or sets the EndFeature.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> EndFeature { get => this.endFeature; set => this.endFeature = value; }
        /// <summary>Gets or sets the OwnedEndFeature.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedEndFeature { get => this.ownedEndFeature; set => this.ownedEndFeature = value; }
        /// <summary>Gets or sets the IsSufficient.</summary>
        public bool IsSufficient { get => this.isSufficient; set => this.isSufficient = value; }
        /// <summary>Gets or sets the OwnedConjugator.</summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity OwnedConjugator { get => this.ownedConjugator; set => this.ownedConjugator = value; }
        /// <summary>Gets or sets the IsConjugated.</summary>
        public bool IsConjugated { get => this.isConjugated; set => this.isConjugated = value; }
        /// <summary>Gets or sets the InheritedFeature.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> InheritedFeature { get => this.inheritedFeature; set => this.inheritedFeature = value; }
        /// <summary>Gets or sets the Multiplicity.</summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity Multiplicity { get => this.multiplicity; set => this.multiplicity = value; }
        /// <summary>Gets or sets the UnioningType.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> UnioningType { get => this.unioningType; set => this.unioningType = value; }
        /// <summary>Gets or sets the OwnedIntersecting.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedIntersecting { get => this.ownedIntersecting; set => this.ownedIntersecting = value; }
        /// <summary>Gets or sets the IntersectingType.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> IntersectingType { get => this.intersectingType; set => this.intersectingType = value; }
        /// <summary>Gets or sets the OwnedUnioning.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedUnioning { get => this.ownedUnioning; set => this.ownedUnioning = value; }
        /// <summary>Gets or sets the OwnedDisjoining.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedDisjoining { get => this.ownedDisjoining; set => this.ownedDisjoining = value; }
        /// <summary>Gets or sets the FeatureMembership.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> FeatureMembership { get => this.featureMembership; set => this.featureMembership = value; }
        /// <summary>Gets or sets the DifferencingType.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> DifferencingType { get => this.differencingType; set => this.differencingType = value; }
        /// <summary>Gets or sets the OwnedDifferencing.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedDifferencing { get => this.ownedDifferencing; set => this.ownedDifferencing = value; }
        /// <summary>Gets or sets the DirectedFeature.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> DirectedFeature { get => this.directedFeature; set => this.directedFeature = value; }
        /// <summary>Gets or sets the Membership.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Membership { get => this.membership; set => this.membership = value; }
        /// <summary>Gets or sets the OwnedImport.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedImport { get => this.ownedImport; set => this.ownedImport = value; }
        /// <summary>Gets or sets the Member.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Member { get => this.member; set => this.member = value; }
        /// <summary>Gets or sets the OwnedMember.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedMember { get => this.ownedMember; set => this.ownedMember = value; }
        /// <summary>Gets or sets the OwnedMembership.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedMembership { get => this.ownedMembership; set => this.ownedMembership = value; }
        /// <summary>Gets or sets the ImportedMembership.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> ImportedMembership { get => this.importedMembership; set => this.importedMembership = value; }
        /// <summary>Gets or sets the OwningMembership.</summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity OwningMembership { get => this.owningMembership; set => this.owningMembership = value; }
        /// <summary>Gets or sets the OwningRelationship.</summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity OwningRelationship { get => this.owningRelationship; set => this.owningRelationship = value; }
        /// <summary>Gets or sets the OwningNamespace.</summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity OwningNamespace { get => this.owningNamespace; set => this.owningNamespace = value; }
        /// <summary>Gets or sets the ElementId.</summary>
        public string ElementId { get => this.elementId; set => this.elementId = value; }
        /// <summary>Gets or sets the OwnedRelationship.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedRelationship { get => this.ownedRelationship; set => this.ownedRelationship = value; }
        /// <summary>Gets or sets the Owner.</summary>
        public MelteBex.DataModels.MySysML2.DTO.Identity Owner { get => this.owner; set => this.owner = value; }
        /// <summary>Gets or sets the OwnedElement.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedElement { get => this.ownedElement; set => this.ownedElement = value; }
        /// <summary>Gets or sets the Documentation.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> Documentation { get => this.documentation; set => this.documentation = value; }
        /// <summary>Gets or sets the OwnedAnnotation.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> OwnedAnnotation { get => this.ownedAnnotation; set => this.ownedAnnotation = value; }
        /// <summary>Gets or sets the TextualRepresentation.</summary>
        public System.Collections.Generic.IEnumerable<MelteBex.DataModels.MySysML2.DTO.Identity> TextualRepresentation { get => this.textualRepresentation; set => this.textualRepresentation = value; }
        /// <summary>Gets or sets the AliasIds.</summary>
        public System.Collections.Generic.IEnumerable<string> AliasIds { get => this.aliasIds; set => this.aliasIds = value; }
        /// <summary>Gets or sets the DeclaredShortName.</summary>
        public string DeclaredShortName { get => this.declaredShortName; set => this.declaredShortName = value; }
        /// <summary>Gets or sets the DeclaredName.</summary>
        public string DeclaredName { get => this.declaredName; set => this.declaredName = value; }
        /// <summary>Gets or sets the ShortName.</summary>
        public string ShortName { get => this.shortName; set => this.shortName = value; }
        /// <summary>Gets or sets the Name.</summary>
        public string Name { get => this.name; set => this.name = value; }
        /// <summary>Gets or sets the QualifiedName.</summary>
        public string QualifiedName { get => this.qualifiedName; set => this.qualifiedName = value; }
        /// <summary>Gets or sets the IsImpliedIncluded.</summary>
        public bool IsImpliedIncluded { get => this.isImpliedIncluded; set => this.isImpliedIncluded = value; }
        /// <summary>Gets or sets the IsLibraryElement.</summary>
        public bool IsLibraryElement { get => this.isLibraryElement; set => this.isLibraryElement = value; }
    }
}
