using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// A plain mutable record. Each property reads and writes only its own backing field, so no
    /// property here is derived from another or kept in step with it. Collection properties start
    /// as empty sequences, single Identity references start at the default of Identity, strings
    /// start as null and flags start as false. No setter validates its input.
    /// </summary>
    public class DtoInteraction : IDtoBase
    {
		/// <summary>
		/// Enumerable.Empty returns a single cached empty sequence that all instances share. A new
		/// object therefore creates no collection per property, and enumerating an unset collection
		/// yields nothing rather than failing on null.
		/// </summary>
		IEnumerable<Identity> relatedType = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Identifies the specific Types that this Relationship Relates.
		/// </summary> <summary>
		/// The Types that are related by the Relationship. These are the members of the relatedType… Read More
		/// </summary>
        public IEnumerable<Identity> RelatedType
        {
            get { return relatedType; }
            // The setter stores the given reference as it is, without copying it or checking for
            // null. Assigning null makes the getter return null. If a lazy LINQ query is assigned,
            // it runs again on every enumeration. A caller that needs a fixed snapshot should
            // assign a materialized list or array.
            set { relatedType = value; }
        }
		/// <summary>
		/// This field has no initializer, so SourceType holds the default of Identity until it is
		/// assigned. The collection properties differ: they start empty.
		/// </summary>
		Identity sourceType;
		/// <summary>
		/// The Type on the source side of the Relationship. Although a Relationship has no intrinsic directionality, that Type pla…anation. Read More
		/// </summary>
        public Identity SourceType
        {
            get { return sourceType; }
            // SourceType is a single reference, while TargetType is a sequence. Both are
            // independent of RelatedType, which is not built from them.
            set { sourceType = value; }
        }
		IEnumerable<Identity> targetType = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// The Types on the target side of the Relationship. The precise meaning of the target depends on the kind of Relationsh… misleading. Read More
		/// </summary>
        public IEnumerable<Identity> TargetType
        {
            get { return targetType; }
            set { targetType = value; }
        }
		IEnumerable<Identity> associationEnd = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// The associationEnds of an Association are input Features that must always be provided to link between the other relate…e determined by an end-to-end Connector. Read More
		/// </summary>
        public IEnumerable<Identity> AssociationEnd
        {
            get { return associationEnd; }
            set { associationEnd = value; }
        }
		IEnumerable<Identity> step = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// A Step is made up of actions that are performed by participants. Each participant uses the Step that specifies them be…d as owned Features of that Behavior. Read More
		/// </summary>
        public IEnumerable<Identity> Step
        {
            get { return step; }
            // Step and Parameter are independent sequences. A parameter entry is not added to Step
            // automatically.
            set { step = value; }
        }
		IEnumerable<Identity> parameter = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// A Parameter of a Behavior is a Step that is used for passing input/output data. In a Behavior execution, the value of e…nd, in this case, can be used like any other parameter. Read More
		/// </summary>
        public IEnumerable<Identity> Parameter
        {
            get { return parameter; }
            set { parameter = value; }
        }
		IEnumerable<Identity> ownedSubclassification = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// ? OwnedSubclassification: Subclassification [0..?] {redefines ownedRelationship (this ? Subclassification)}Subclassifications owned by a Classifier hav…ies a specific Classifier that the generalizing Classifier subclasses. Read More
		/// </summary>
        public IEnumerable<Identity> OwnedSubclassification
        {
            get { return ownedSubclassification; }
            set { ownedSubclassification = value; }
        }
		IEnumerable<Identity> relatedElement = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// The Elements related by the Relationship. (This is a derived union.) Read More
		/// </summary>
        public IEnumerable<Identity> RelatedElement
        {
            get { return relatedElement; }
            set { relatedElement = value; }
        }
		IEnumerable<Identity> target = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// A Relationship has at least two related Elements. If it has more than two, then the intent of the Relationship is gen…tionship. For these cases, the source property is also provided. Read More
		/// </summary>
        public IEnumerable<Identity> Target
        {
            get { return target; }
            // Target and Source are stored as given, and RelatedElement is not their union here. A
            // consumer that needs all related elements must read RelatedElement as the producer
            // filled it.
            set { target = value; }
        }
		IEnumerable<Identity> source = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// An {ordered} list of the Elements on the source side of the Relationship. The precise meaning of the source depends on…nship, as specified for each kind of Relationship. Read More
		/// </summary>
        public IEnumerable<Identity> Source
        {
            get { return source; }
            set { source = value; }
        }
		Identity owningRelatedElement;
		/// <summary>
		/// The owningRelatedElement is the element in the relatedElement collection of a Relationship that must be the owningRelat…atedElement is simply the owner of the Relationship. Read More
		/// </summary>
        public Identity OwningRelatedElement
        {
            // OwningRelatedElement, Owner, OwningMembership, OwningRelationship and
            // OwningNamespace are five separate references. Assigning one does not set the others,
            // so each must be filled explicitly by whoever builds the record.
            get { return owningRelatedElement; }
            set { owningRelatedElement = value; }
        }
		IEnumerable<Identity> ownedRelatedElement = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// The Elements owned by this Element. (This is an opposite end derived union.)                                    …edElement union. (They are the opposite end owner of owned relationships.) Read More
		/// </summary>
        public IEnumerable<Identity> OwnedRelatedElement
        {
            get { return ownedRelatedElement; }
            // OwnedRelatedElement is held separately from RelatedElement. Adding an owned element
            // does not add it to RelatedElement.
            set { ownedRelatedElement = value; }
        }
		/// <summary>
		/// Starts as false. False is therefore also what a producer gets when it never sets the
		/// flag, and the value alone cannot tell that case apart from an explicit false. The same
		/// holds for every bool property here.
		/// </summary>
		bool isImplied;
		/// <summary>
		/// The isImplied Boolean attribute indicates whether the Specialization or Subclassification had been explicit or implicitly defined.
		/// </summary>
        public bool IsImplied
        {
            get { return isImplied; }
            // IsImplied is stored as given. It does not mark or change OwnedSpecialization or
            // OwnedSubclassification.
            set { isImplied = value; }
        }
		IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// ? OwnedSpecialization: Specialization {redefines ownedRelationship (this ? Specialization)}If there is no Specialization for this Type, then it i…ifier that this Type is constrained to inherit from. Read More
		/// </summary>
        public IEnumerable<Identity> OwnedSpecialization
        {
            get { return ownedSpecialization; }
            set { ownedSpecialization = value; }
        }
		IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// ? OwnedFeatureMembership: FeatureMembership [0..?] {subsets ownedRelationship, owns}FeatureMemberships owned by this Typ…aking up the featuring Type with the typed Feature. Read More
		/// </summary>
        public IEnumerable<Identity> OwnedFeatureMembership
        {
            get { return ownedFeatureMembership; }
            set { ownedFeatureMembership = value; }
        }
		IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// The Features of this Type. These include those defined by out direct FeatureMemberships, as well as inherited and im…d via FeatureMemberships further down in the containment tree. Read More
		/// </summary> <summary>
		/// The ownedFeatures of a Type are those Features for which it owns a FeatureMembership. Read More
		/// </summary>
        public IEnumerable<Identity> Feature
        {
            get { return feature; }
            set { feature = value; }
        }
		IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// ? OwnedFeature: Feature [0..?] {subsets feature, ownedType, ownedRelatedElement, output}                        …edFeatures of its ownedFeatureMemberships. Read More
		/// </summary>
        public IEnumerable<Identity> OwnedFeature
        {
            // OwnedFeature and Feature are separate sequences. Assigning one leaves the other
            // unchanged, so a producer that fills both has to keep the owned entries contained in
            // Feature by itself. The same applies to OwnedEndFeature versus EndFeature and to
            // InheritedFeature.
            get { return ownedFeature; }
            set { ownedFeature = value; }
        }
		IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// An {ordered} list of Steps of the Behavior of this Interaction that has directedUsages that are inputParameters. Read More
		/// </summary> <summary>
		/// An {ordered} list of Steps of the Behavior of this Interaction that have directedUsages that are inputParameters.…f the inputArguments of the Invocation of this Interaction. Read More
		/// </summary>
        public IEnumerable<Identity> Input
        {
            get { return input; }
            // The order of Input is the order in which the assigned sequence enumerates. Nothing
            // here sorts or deduplicates it, so a producer must supply the order it wants kept.
            // Output behaves the same way.
            set { input = value; }
        }
		IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// An {ordered} list of Steps of the Behavior of this Interaction that has directedUsages that are outputParameters. Read More
		/// </summary> <summary>
		/// An {ordered} list of Steps of the Behavior of this Interaction that have directedUsages that are outputParameters.…f the outputArgument of the Invocation of this Interaction. Read More
		/// </summary>
        public IEnumerable<Identity> Output
        {
            get { return output; }
            set { output = value; }
        }
		bool isAbstract;
		/// <summary>
		/// The isAbstract Boolean attribute indicates whether a Type is abstract.
		/// </summary>
        public bool IsAbstract
        {
            get { return isAbstract; }
            // IsAbstract is stored as given. Nothing in this record reads it.
            set { isAbstract = value; }
        }
		IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// A Type inherits all the Memberships of all of its supertypes. The inheritedMembership association is a subset of the… it inherits memberships from all of its supertypes. Read More
		/// </summary>
        public IEnumerable<Identity> InheritedMembership
        {
            get { return inheritedMembership; }
            set { inheritedMembership = value; }
        }
		IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// A derived list of the inheritedFeatures of a Type that are ownedEndFeatures. Read More
		/// </summary> <summary>
		/// An ownedEndFeature of a Type is an ownedFeature that is also inherited as an end Feature of…of doesn't override any inherited ownedEndFeatures. Read More
		/// </summary>
        public IEnumerable<Identity> EndFeature
        {
            get { return endFeature; }
            set { endFeature = value; }
        }
		IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// The ownedFeatures of a Classifier that are also its endFeatures. Read More
		/// </summary> <summary>
		/// An ownedEndFeature of a Classifier is an ownedFeature that is also an end Feature of that Typ…of does not override any inherited ownedEndFeatures. Read More
		/// </summary>
        public IEnumerable<Identity> OwnedEndFeature
        {
            get { return ownedEndFeature; }
            set { ownedEndFeature = value; }
        }
		bool isSufficient;
		/// <summary>
		/// The isSufficient Boolean attribute indicates whether a DataType is sufficient.
		/// </summary>
        public bool IsSufficient
        {
            get { return isSufficient; }
            // IsSufficient is stored as given and has no effect on any other property of this
            // record.
            set { isSufficient = value; }
        }
		Identity ownedConjugator;
		/// <summary>
		/// The ownedConjugator of a DataType points to the Conjugation relationship between this DataType and its conjugated DataType (if any). Read More
		/// </summary>
        public Identity OwnedConjugator
        {
            get { return ownedConjugator; }
            // OwnedConjugator and IsConjugated are stored separately. Assigning a conjugator does
            // not set the flag, and clearing the flag does not clear the conjugator.
            set { ownedConjugator = value; }
        }
		bool isConjugated;
		/// <summary>
		/// The isConjugated Boolean attribute indicates whether a DataType is conjugated.
		/// </summary>
        public bool IsConjugated
        {
            get { return isConjugated; }
            set { isConjugated = value; }
        }
		IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Features that are not redefined by an ownedFeature of a Type. Read More
		/// </summary> <summary>
		/// A Type inherits all Features from all of its supertypes. This inheritance is implicit, through the inheritedMembersh…wn by one of its supertypes or by this Type itself. Read More
		/// </summary>
        public IEnumerable<Identity> InheritedFeature
        {
            get { return inheritedFeature; }
            set { inheritedFeature = value; }
        }
		Identity multiplicity;
		/// <summary>
		/// The ownedMultiplicity of a Feature is an owned OwnedMultiplicity that bounds how many values of the type of the Featur…tion union of its ownedFeatureMemberships. Read More
		/// </summary>
        public Identity Multiplicity
        {
            get { return multiplicity; }
            // Multiplicity is a single reference with no initializer, so it holds the default of
            // Identity until assigned.
            set { multiplicity = value; }
        }
		IEnumerable<Identity> unioningType = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// ? UnioningType : Type [*] {subsets unioningElement}The unioningTypes of a UnionType are the n-ary modelling relation…in the operands of the top-level Unioning in a UnionType. Read More
		/// </summary>
        public IEnumerable<Identity> UnioningType
        {
            get { return unioningType; }
            set { unioningType = value; }
        }
		IEnumerable<Identity> ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// ? OwnedIntersecting : Intersecting [*] {redefines ownedRelationship}          …in this IntersectionType. The operand Types are the intersectingTypes of this this Intersecting. Read More
		/// </summary>
        public IEnumerable<Identity> OwnedIntersecting
        {
            get { return ownedIntersecting; }
            set { ownedIntersecting = value; }
        }
		IEnumerable<Identity> intersectingType = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// The Types for which an IntersectionType is an Intersecting, which are the intersectingTypes of the Intersecting. Read More
		/// </summary>
        public IEnumerable<Identity> IntersectingType
        {
            // IntersectingType, UnioningType and DifferencingType are not derived from
            // OwnedIntersecting, OwnedUnioning or OwnedDifferencing. Each pair must be filled
            // consistently by the producer.
            get { return intersectingType; }
            set { intersectingType = value; }
        }
		IEnumerable<Identity> ownedUnioning = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// ? OwnedUnioning : Unioning [0..2] {redefines ownedRelationship}The ownedUnionings are the two optional owned Unionings…UnionType are the intersectingTypes of  this unioning. Read More
		/// </summary>
        public IEnumerable<Identity> OwnedUnioning
        {
            // No count is checked on assignment. The setter stores a sequence of any length
            // unchanged. The same holds for OwnedDisjoining and OwnedDifferencing.
            get { return ownedUnioning; }
            set { ownedUnioning = value; }
        }
		IEnumerable<Identity> ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// ? OwnedDisjoining : Disjoining [0..2] {redefines ownedRelationship, ownedRelatedElement}The owned Disjoinings optional…ith these two Types. Each Disjoining is a member of this collection. Read More
		/// </summary>
        public IEnumerable<Identity> OwnedDisjoining
        {
            get { return ownedDisjoining; }
            set { ownedDisjoining = value; }
        }
		IEnumerable<Identity> featureMembership = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// The FeatureMemberships of a Feature relating it to a Namespace in which that Feature is a Member. Read More
		/// </summary> <summary>
		/// A Feature may be a member of multiple Namespaces through FeatureMemberships, each indicating a different relativeVis… intended declarations for a given Feature Namespace. Read More
		/// </summary>
        public IEnumerable<Identity> FeatureMembership
        {
            get { return featureMembership; }
            set { featureMembership = value; }
        }
		IEnumerable<Identity> differencingType = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// The Types whose intersection must be equal to the differencingType DifferencingType : Type [*] …ition of a DifferenceType of one Type to another killing off any overlap. Read More
		/// </summary>
        public IEnumerable<Identity> DifferencingType
        {
            get { return differencingType; }
            set { differencingType = value; }
        }
		IEnumerable<Identity> ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// ? OwnedDifferencing : Differencing [0..2] {redefines ownedRelationship}The owned Differencings optional…ith these two Types. Each Differencing is a member of this collection. Read More
		/// </summary>
        public IEnumerable<Identity> OwnedDifferencing
        {
            get { return ownedDifferencing; }
            set { ownedDifferencing = value; }
        }
		IEnumerable<Identity> directedFeature = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// The subset of the ownedFeatures of this decompositionFunction Action whose ownedFeatureMemberships are FeatureDirectionKind::inout FeatureMemberships. Read More
		/// </summary>
        public IEnumerable<Identity> DirectedFeature
        {
            // DirectedFeature is not filtered from OwnedFeature here. It holds exactly the
            // sequence assigned to it.
            get { return directedFeature; }
            set { directedFeature = value; }
        }
		System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Memberships of Elements in this Namespace. Read More
		/// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Membership
        {
            get { return membership; }
            set { membership = value; }
        }
		System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// The Memberships in this Namespace that are also Imports. Read More
		/// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedImport
        {
            get { return ownedImport; }
            set { ownedImport = value; }
        }
		System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// ? Member [0..?] {subsets relatedElement, redefines memberElement}The Elements of this Namespace that are selected by it…e same as the Elements of the visible Memberships. Read More
		/// </summary>
        public System.Collections.Generic.IEnumerable<Identity> Member
        {
            get { return member; }
            set { member = value; }
        }
		System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// ? OwnedMember: Element [0..?] {subsets ownedRelatedElement, redefines ownedMemberElement}The Elements of this Nam…le. These are all of the Elements publicly visible in this Namespace. Read More
		/// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedMember
        {
            // OwnedMember is not computed from OwnedMembership, and Member is not computed from
            // Membership. Each holds whatever sequence was last assigned.
            get { return ownedMember; }
            set { ownedMember = value; }
        }
		System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// ? OwnedMembership :Membership [0..?] {subsets ownedRelationship, owns}Memberships owned by this namespace.belonging…r namespace that owns this membership. Read More
		/// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedMembership
        {
            // Membership, OwnedMembership, ImportedMembership and InheritedMembership are four
            // independent sequences. Setting OwnedMembership does not add anything to Membership,
            // and nothing here removes duplicates between them.
            get { return ownedMembership; }
            set { ownedMembership = value; }
        }
		System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// ? ImportedMembership : Membership [0..?] {redefines ownedMembership}The imported Memberships of this Namespace, that…he same as the Elements of any visible Memberships. Read More
		/// </summary>
        public System.Collections.Generic.IEnumerable<Identity> ImportedMembership
        {
            get { return importedMembership; }
            set { importedMembership = value; }
        }
		Identity owningMembership;
		/// <summary>
		/// In addition to the owningRelatedElement, a Membership also has an owningMembership, which is the owningMembership of…t, as a Membership is an owning Membership of an Element. Read More
		/// </summary>
        public Identity OwningMembership
        {
            get { return owningMembership; }
            set { owningMembership = value; }
        }
		Identity owningRelationship;
		/// <summary>
		/// In additional to the owningRelatedElement, a Relationship also has an owningRelationship, which is the owning Membersh…hip. (A Relationship is its own owningRelatedElement.) Read More
		/// </summary>
        public Identity OwningRelationship
        {
            get { return owningRelationship; }
            set { owningRelationship = value; }
        }
		Identity owningNamespace;
		/// <summary>
		/// ? OwningNamespace: Namespace [0..1] … cannot also be the owningRelatedElement of this Membership. (A Namespace is its own owningNamespace.) Read More
		/// </summary>
        public Identity OwningNamespace
        {
            get { return owningNamespace; }
            set { owningNamespace = value; }
        }
		/// <summary>
		/// ElementId has no initializer, so it is null on a new instance. Nothing in this class
		/// requires it to be set before the object is used, and nothing checks it for uniqueness.
		/// </summary>
		string elementId;
		/// <summary>
		/// Get ElementId
		/// </summary>
        public string ElementId
        {
            get { return elementId; }
            set { elementId = value; }
        }
		System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// ? OwnedRelationship: Relationship [0..?] {subsets relatedElement, redefines ownedRelatedElement}The ownedR…se ownedRelationships of the owner of this Relationship Read More
		/// </summary>
        public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
        {
            get { return ownedRelationship; }
            // OwnedRelationship is not combined with OwnedElement or OwnedRelatedElement. Each
            // stays as assigned, and an empty sequence in one says nothing about the others.
            set { ownedRelationship = value; }
        }
		Identity owner;
		/// <summary>
		/// ? Owner : Element [0..1] {redefines owningRelatedElement} The Element that owns this Relationship.
		/// </summary>
        public Identity Owner
        {
            get { return owner; }
            set { owner = value; }
        }
		IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// r 'ownedRelatedElement' denotes the Derived union of Elements directly owned by this Element. These include any directl… and the ownedMemberships of this Namespace (if it is a Namespace).
		/// </summary>
        public IEnumerable<Identity> OwnedElement
        {
            get { return ownedElement; }
            set { ownedElement = value; }
        }
		IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
        /// The explanatory Documentation owned by an Element. Read More
        /// </summary> <summary>
        /// Documentation comments owned by this annotated Element. Read More
        /// </summary> <summary>
        /// A Comment owned that this Type uses to document itself. Read More
        /// </summary>
        public IEnumerable<Identity> Documentation
        {
            get { return documentation; }
            set { documentation = value; }
        }
		IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
        /// Annotations owned by this Element. Read More
        /// </summary> <summary>
        /// Comments owned by this Element. Read More
        /// </summary> <summary>
        /// Get OwnedAnnotation
        /// </summary>
        public IEnumerable<Identity> OwnedAnnotation
        {
            get { return ownedAnnotation; }
            set { ownedAnnotation = value; }
        }
		IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// The TextualRepresentations of this Element that give alternative expressions of the Element. Read More
		/// </summary>
        public IEnumerable<Identity> TextualRepresentation
        {
            get { return textualRepresentation; }
            // TextualRepresentation, Documentation and OwnedAnnotation are kept apart. Assigning
            // documentation does not add it to OwnedAnnotation.
            set { textualRepresentation = value; }
        }
		IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();
		/// <summary>
		/// Get AliasIds
		/// </summary>
        public IEnumerable<string> AliasIds
        {
            // AliasIds starts as an empty sequence, while the string name properties below start
            // as null. A check for "no aliases" should test for emptiness, and a check for "no
            // name" should test for null.
            get { return aliasIds; }
            set { aliasIds = value; }
        }
		string declaredShortName;
		/// <summary>
		/// DeclaredShortName : String [0..1] …a browser user interface) the declaredName of the Element should be used instead. Read More
		/// </summary>
        public string DeclaredShortName
        {
            get { return declaredShortName; }
            // DeclaredShortName and ShortName are independent. Nothing here copies one into the
            // other when it is missing.
            set { declaredShortName = value; }
        }
		string declaredName;
		/// <summary>
		/// The name of the Element, as stated in the model, if any.
		/// </summary>
        public string DeclaredName
        {
            get { return declaredName; }
            set { declaredName = value; }
        }
		string shortName;
		/// <summary>
		/// ShortName: String [0..1]…aned, the effective name of the Element should be used instead. Read More
		/// </summary>
        public string ShortName
        {
            get { return shortName; }
            set { shortName = value; }
        }
		string name;
		/// <summary>
		/// The effective name of the Element, either its declaredName or, if that is empty, a name implied by a Membeship…dName or an implicit inheritance. Read More
		/// </summary>
        public string Name
        {
            // Name is stored apart from DeclaredName and ShortName. Nothing here falls back to
            // DeclaredName when Name is empty or null. Name returns exactly what the producer
            // assigned, which may differ from DeclaredName.
            get { return name; }
            set { name = value; }
        }
		string qualifiedName;
		/// <summary>
		/// The qualifiedName of an Element is a string that provides a fully qualified path to the Element within the top level M… the :: symbol between each name in the path. Read More
		/// </summary>
        public string QualifiedName
        {
            // QualifiedName is not built from Name or from the owning elements. It is stored as
            // given and can disagree with OwningNamespace or Name if a producer sets them
            // inconsistently.
            get { return qualifiedName; }
            set { qualifiedName = value; }
        }
		bool isImpliedIncluded;
		/// <summary>
		/// The isImpliedIncluded Boolean attribute indicates whether a Namespace implicilty includes one or more member import…s, which are not explicitly represented in the model. Read More
		/// </summary>
        public bool IsImpliedIncluded
        {
            get { return isImpliedIncluded; }
            // IsImpliedIncluded only records a value. Nothing in this class adds or hides
            // memberships based on it.
            set { isImpliedIncluded = value; }
        }
		bool isLibraryElement;
		/// <summary>
		/// Get IsLibraryElement
		/// </summary>
        public bool IsLibraryElement
        {
            get { return isLibraryElement; }
            // IsLibraryElement is a stored flag. It is not inferred from QualifiedName,
            // OwningNamespace or any other property.
            set { isLibraryElement = value; }
        }
	}
}
