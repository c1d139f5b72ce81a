/*
 * Holds the whole state of one interface-definition element as a flat, mutable data-transfer
 * object. Every link to another element is stored as Identity values, not as references to other
 * DTO objects. Each property is a plain field-backed get/set pair with no validation, computation
 * or change notification, so readers get back exactly what a caller assigned. Collection
 * properties start as empty sequences, single Identity links start at their type's default value,
 * strings start as null and flags start as false. No property is derived from another here, so
 * whoever fills the object must keep related properties consistent, such as owned versus inherited
 * lists or declared versus effective names.
 */
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Implements IDtoBase and has no base class, no constructor and no Equals override. Instances
    /// are therefore created with the default constructor, filled through the setters (for example
    /// by an object initializer), and compared by reference unless a caller compares properties
    /// itself.
    /// </summary>
    public class DtoInterfaceDefinition : IDtoBase
    {
		/// <summary>
		/// Starting at Enumerable.Empty rather than null means every collection property of a new
		/// instance can be enumerated without a null check. Enumerable.Empty returns a cached empty
		/// sequence, so the defaults allocate nothing per instance.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> connectionEnd = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// The setter stores the given reference as is. Assigning null replaces the empty default
		/// with null, and assigning a mutable list means later changes to that list show through
		/// this getter. Every collection property below behaves the same way.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> ConnectionEnd 
		{ 
			get { return connectionEnd; }
			set { connectionEnd = value; }  
		}
		/// <summary>
		/// The bool field has no initializer, so it reads false until set; "never assigned" and
		/// "assigned false" cannot be told apart.
		/// </summary>
		private bool isSufficient;
		public bool IsSufficient 
		{ 
			get { return isSufficient; }
			set { isSufficient = value; }  
		}
		/// <summary>
		/// If a caller assigns a deferred LINQ query rather than a materialised collection, the
		/// getter returns the query itself and each enumeration runs it again, so two reads can
		/// yield different contents. Materialise with ToList or ToArray before assigning when a
		/// stable snapshot is needed.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> relatedType = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> RelatedType 
		{ 
			get { return relatedType; }
			set { relatedType = value; }  
		}
		/// <summary>
		/// This single-valued link has no initializer, unlike the collection properties, so it
		/// holds default(Identity) until assigned. Code that reads it should not assume a value was
		/// supplied.
		/// </summary>
		private Identity sourceType;
		public Identity SourceType 
		{ 
			get { return sourceType; }
			set { sourceType = value; }  
		}
		/// <summary>
		/// TargetType and SourceType are stored independently. The class does not check that
		/// SourceType also appears in RelatedType, or that TargetType entries do.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> targetType = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> TargetType 
		{ 
			get { return targetType; }
			set { targetType = value; }  
		}
		/// <summary>
		/// The order of the Identity values is whatever the assigned sequence yields. The class
		/// neither sorts nor deduplicates, so a duplicate entry survives a round trip through this
		/// property.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> associationEnd = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> AssociationEnd 
		{ 
			get { return associationEnd; }
			set { associationEnd = value; }  
		}
		/// <summary>
		/// OwnedSubclassification and OwnedSpecialization further down are separate lists. Filling
		/// one leaves the other at its empty default.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> ownedSubclassification = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedSubclassification 
		{ 
			get { return ownedSubclassification; }
			set { ownedSubclassification = value; }  
		}
		/// <summary>
		/// RelatedElement, Target, Source and OwningRelatedElement hold overlapping kinds of link
		/// but are each set on their own. Nothing here rebuilds RelatedElement from Source and
		/// Target after either changes.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> relatedElement = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> RelatedElement 
		{ 
			get { return relatedElement; }
			set { relatedElement = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> target = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Target 
		{ 
			get { return target; }
			set { target = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> source = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Source 
		{ 
			get { return source; }
			set { source = value; }  
		}
		/// <summary>
		/// This is a single owning link, as opposed to the OwnedRelatedElement list below it. If
		/// only one side of that pair is populated, the other stays at its default.
		/// </summary>
		private Identity owningRelatedElement;
		public Identity OwningRelatedElement 
		{ 
			get { return owningRelatedElement; }
			set { owningRelatedElement = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedRelatedElement = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedRelatedElement 
		{ 
			get { return ownedRelatedElement; }
			set { ownedRelatedElement = value; }  
		}
		/// <summary>
		/// IsImplied and the later IsImpliedIncluded are unrelated fields; setting one has no
		/// effect on the other.
		/// </summary>
		private bool isImplied;
		public bool IsImplied 
		{ 
			get { return isImplied; }
			set { isImplied = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization 
		{ 
			get { return ownedSpecialization; }
			set { ownedSpecialization = value; }  
		}
		/// <summary>
		/// OwnedFeatureMembership and FeatureMembership further down are independent lists, and
		/// neither is filtered from the other.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership 
		{ 
			get { return ownedFeatureMembership; }
			set { ownedFeatureMembership = value; }  
		}
		/// <summary>
		/// Feature, OwnedFeature and InheritedFeature are each stored in full. No property unions
		/// the owned and inherited lists, so Feature is only as complete as whatever populated it.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Feature 
		{ 
			get { return feature; }
			set { feature = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeature 
		{ 
			get { return ownedFeature; }
			set { ownedFeature = value; }  
		}
		/// <summary>
		/// Input and Output are separate lists. The class checks neither that they are disjoint nor
		/// that their entries also appear in DirectedFeature.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Input 
		{ 
			get { return input; }
			set { input = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Output 
		{ 
			get { return output; }
			set { output = value; }  
		}
		/// <summary>
		/// IsAbstract is a plain flag with a false default, independent of every collection on this
		/// object.
		/// </summary>
		private bool isAbstract;
		public bool IsAbstract 
		{ 
			get { return isAbstract; }
			set { isAbstract = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> InheritedMembership 
		{ 
			get { return inheritedMembership; }
			set { inheritedMembership = value; }  
		}
		/// <summary>
		/// EndFeature and OwnedEndFeature sit alongside ConnectionEnd, AssociationEnd and
		/// InterfaceEnd as five separate end lists. Each one is populated independently.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> EndFeature 
		{ 
			get { return endFeature; }
			set { endFeature = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature 
		{ 
			get { return ownedEndFeature; }
			set { ownedEndFeature = value; }  
		}
		/// <summary>
		/// OwnedConjugator and IsConjugated are stored separately. A DTO can carry a conjugator
		/// link while IsConjugated still reads false unless the flag is also set.
		/// </summary>
		private Identity ownedConjugator;
		public Identity OwnedConjugator 
		{ 
			get { return ownedConjugator; }
			set { ownedConjugator = value; }  
		}
		private bool isConjugated;
		public bool IsConjugated 
		{ 
			get { return isConjugated; }
			set { isConjugated = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> InheritedFeature 
		{ 
			get { return inheritedFeature; }
			set { inheritedFeature = value; }  
		}
		/// <summary>
		/// Multiplicity is one Identity link, not a pair of bounds. No bound values are held in
		/// this DTO.
		/// </summary>
		private Identity multiplicity;
		public Identity Multiplicity 
		{ 
			get { return multiplicity; }
			set { multiplicity = value; }  
		}
		/// <summary>
		/// UnioningType/OwnedUnioning, IntersectingType/OwnedIntersecting and
		/// DifferencingType/OwnedDifferencing form three pairs of a type list and an owned
		/// relationship list. Each half of a pair is set without reference to the other.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> unioningType = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> UnioningType 
		{ 
			get { return unioningType; }
			set { unioningType = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting 
		{ 
			get { return ownedIntersecting; }
			set { ownedIntersecting = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> intersectingType = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> IntersectingType 
		{ 
			get { return intersectingType; }
			set { intersectingType = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning 
		{ 
			get { return ownedUnioning; }
			set { ownedUnioning = value; }  
		}
		/// <summary>
		/// OwnedDisjoining has no companion type list in this class, unlike the unioning,
		/// intersecting and differencing groups.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining 
		{ 
			get { return ownedDisjoining; }
			set { ownedDisjoining = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> featureMembership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> FeatureMembership 
		{ 
			get { return featureMembership; }
			set { featureMembership = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> differencingType = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> DifferencingType 
		{ 
			get { return differencingType; }
			set { differencingType = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing 
		{ 
			get { return ownedDifferencing; }
			set { ownedDifferencing = value; }  
		}
		/// <summary>
		/// DirectedFeature is not computed from Input and Output; all three are stored as given.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> directedFeature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> DirectedFeature 
		{ 
			get { return directedFeature; }
			set { directedFeature = value; }  
		}
		/// <summary>
		/// Membership, OwnedMembership, ImportedMembership and InheritedMembership are four
		/// independent lists. Nothing checks that Membership covers the other three.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Membership 
		{ 
			get { return membership; }
			set { membership = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedImport 
		{ 
			get { return ownedImport; }
			set { ownedImport = value; }  
		}
		/// <summary>
		/// Member and OwnedMember are likewise separate. An Identity may appear in OwnedMember
		/// without appearing in Member if that is what was assigned.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Member 
		{ 
			get { return member; }
			set { member = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedMember 
		{ 
			get { return ownedMember; }
			set { ownedMember = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedMembership 
		{ 
			get { return ownedMembership; }
			set { ownedMembership = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> ImportedMembership 
		{ 
			get { return importedMembership; }
			set { importedMembership = value; }  
		}
		/// <summary>
		/// OwningMembership, OwningRelationship, OwningNamespace and Owner are four separate single
		/// links. Assigning one updates none of the others.
		/// </summary>
		private Identity owningMembership;
		public Identity OwningMembership 
		{ 
			get { return owningMembership; }
			set { owningMembership = value; }  
		}
		private Identity owningRelationship;
		public Identity OwningRelationship 
		{ 
			get { return owningRelationship; }
			set { owningRelationship = value; }  
		}
		private Identity owningNamespace;
		public Identity OwningNamespace 
		{ 
			get { return owningNamespace; }
			set { owningNamespace = value; }  
		}
		/// <summary>
		/// ElementId is a plain string with no initializer, so it is null until assigned. Nothing
		/// here enforces its uniqueness or format, and the link properties refer to elements by
		/// Identity rather than by this string.
		/// </summary>
		private string elementId;
		public string ElementId 
		{ 
			get { return elementId; }
			set { elementId = value; }  
		}
		/// <summary>
		/// OwnedRelationship, OwnedElement and the Owned* lists above are independent. The class
		/// does not make OwnedElement cover OwnedMember or any other list.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship 
		{ 
			get { return ownedRelationship; }
			set { ownedRelationship = value; }  
		}
		private Identity owner;
		public Identity Owner 
		{ 
			get { return owner; }
			set { owner = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedElement 
		{ 
			get { return ownedElement; }
			set { ownedElement = value; }  
		}
		/// <summary>
		/// Documentation, OwnedAnnotation and TextualRepresentation hold Identity links to other
		/// elements, not text. Reading any text requires resolving those identities elsewhere.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Documentation 
		{ 
			get { return documentation; }
			set { documentation = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation 
		{ 
			get { return ownedAnnotation; }
			set { ownedAnnotation = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation 
		{ 
			get { return textualRepresentation; }
			set { textualRepresentation = value; }  
		}
		/// <summary>
		/// AliasIds is the only collection here that holds strings rather than Identity values.
		/// Like the others, it starts empty rather than null.
		/// </summary>
		private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();
		public System.Collections.Generic.IEnumerable<string> AliasIds 
		{ 
			get { return aliasIds; }
			set { aliasIds = value; }  
		}
		/// <summary>
		/// DeclaredShortName and ShortName, like DeclaredName and Name below, are stored as four
		/// separate strings. A getter never falls back to its declared counterpart when its own
		/// value is null.
		/// </summary>
		private string declaredShortName;
		public string DeclaredShortName 
		{ 
			get { return declaredShortName; }
			set { declaredShortName = value; }  
		}
		private string declaredName;
		public string DeclaredName 
		{ 
			get { return declaredName; }
			set { declaredName = value; }  
		}
		private string shortName;
		public string ShortName 
		{ 
			get { return shortName; }
			set { shortName = value; }  
		}
		private string name;
		public string Name 
		{ 
			get { return name; }
			set { name = value; }  
		}
		/// <summary>
		/// QualifiedName is stored, not built from OwningNamespace and Name. It can therefore
		/// disagree with them if only some of these properties are updated.
		/// </summary>
		private string qualifiedName;
		public string QualifiedName 
		{ 
			get { return qualifiedName; }
			set { qualifiedName = value; }  
		}
		private bool isImpliedIncluded;
		public bool IsImpliedIncluded 
		{ 
			get { return isImpliedIncluded; }
			set { isImpliedIncluded = value; }  
		}
		/// <summary>
		/// IsLibraryElement, IsIndividual and IsVariation are independent flags, each false until
		/// set.
		/// </summary>
		private bool isLibraryElement;
		public bool IsLibraryElement 
		{ 
			get { return isLibraryElement; }
			set { isLibraryElement = value; }  
		}
		private bool isIndividual;
		public bool IsIndividual 
		{ 
			get { return isIndividual; }
			set { isIndividual = value; }  
		}
		private bool isVariation;
		public bool IsVariation 
		{ 
			get { return isVariation; }
			set { isVariation = value; }  
		}
		/// <summary>
		/// Variant and VariantMembership are separate lists. Neither is required to be empty when
		/// IsVariation is false, because the class does not link these properties.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> variant = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Variant 
		{ 
			get { return variant; }
			set { variant = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> variantMembership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> VariantMembership 
		{ 
			get { return variantMembership; }
			set { variantMembership = value; }  
		}
		/// <summary>
		/// Usage, DirectedUsage and OwnedUsage are each stored in full. None is derived from
		/// another or from Feature.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> usage = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Usage 
		{ 
			get { return usage; }
			set { usage = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> directedUsage = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> DirectedUsage 
		{ 
			get { return directedUsage; }
			set { directedUsage = value; }  
		}
		/// <summary>
		/// Each Owned* list from here down holds its own group of Identity links. The class does
		/// not stop one Identity from appearing in several groups, and does not require every entry
		/// to appear in OwnedUsage.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> ownedUsage = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedUsage 
		{ 
			get { return ownedUsage; }
			set { ownedUsage = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedReference = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedReference 
		{ 
			get { return ownedReference; }
			set { ownedReference = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedAttribute = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedAttribute 
		{ 
			get { return ownedAttribute; }
			set { ownedAttribute = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedEnumeration = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedEnumeration 
		{ 
			get { return ownedEnumeration; }
			set { ownedEnumeration = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedOccurrence = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedOccurrence 
		{ 
			get { return ownedOccurrence; }
			set { ownedOccurrence = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedItem = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedItem 
		{ 
			get { return ownedItem; }
			set { ownedItem = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedPart = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedPart 
		{ 
			get { return ownedPart; }
			set { ownedPart = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedPort = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedPort 
		{ 
			get { return ownedPort; }
			set { ownedPort = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedConnection = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedConnection 
		{ 
			get { return ownedConnection; }
			set { ownedConnection = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedFlow = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFlow 
		{ 
			get { return ownedFlow; }
			set { ownedFlow = value; }  
		}
		/// <summary>
		/// OwnedInterface holds links from this definition to other elements. It is unrelated to
		/// InterfaceEnd at the bottom of the class, which is a separate list.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> ownedInterface = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedInterface 
		{ 
			get { return ownedInterface; }
			set { ownedInterface = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedAllocation = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedAllocation 
		{ 
			get { return ownedAllocation; }
			set { ownedAllocation = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedAction = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedAction 
		{ 
			get { return ownedAction; }
			set { ownedAction = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedState = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedState 
		{ 
			get { return ownedState; }
			set { ownedState = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedTransition = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedTransition 
		{ 
			get { return ownedTransition; }
			set { ownedTransition = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedCalculation = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedCalculation 
		{ 
			get { return ownedCalculation; }
			set { ownedCalculation = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedConstraint = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedConstraint 
		{ 
			get { return ownedConstraint; }
			set { ownedConstraint = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedRequirement = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedRequirement 
		{ 
			get { return ownedRequirement; }
			set { ownedRequirement = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedConcern = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedConcern 
		{ 
			get { return ownedConcern; }
			set { ownedConcern = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedCase = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedCase 
		{ 
			get { return ownedCase; }
			set { ownedCase = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedAnalysisCase = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedAnalysisCase 
		{ 
			get { return ownedAnalysisCase; }
			set { ownedAnalysisCase = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedVerificationCase = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedVerificationCase 
		{ 
			get { return ownedVerificationCase; }
			set { ownedVerificationCase = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedUseCase = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedUseCase 
		{ 
			get { return ownedUseCase; }
			set { ownedUseCase = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedView = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedView 
		{ 
			get { return ownedView; }
			set { ownedView = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedViewpoint = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedViewpoint 
		{ 
			get { return ownedViewpoint; }
			set { ownedViewpoint = value; }  
		}
		private System.Collections.Generic.IEnumerable<Identity> ownedRendering = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedRendering 
		{ 
			get { return ownedRendering; }
			set { ownedRendering = value; }  
		}
		/// <summary>
		/// OwnedMetadata follows the same pattern: an empty default, a reference stored as given,
		/// and no check against OwnedAnnotation or OwnedElement.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> ownedMetadata = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedMetadata 
		{ 
			get { return ownedMetadata; }
			set { ownedMetadata = value; }  
		}
		/// <summary>
		/// InterfaceEnd is kept apart from ConnectionEnd and AssociationEnd near the top. Copying
		/// values between these end lists is left to the caller.
		/// </summary>
		private System.Collections.Generic.IEnumerable<Identity> interfaceEnd = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> InterfaceEnd 
		{ 
			get { return interfaceEnd; }
			set { interfaceEnd = value; }  
		}
	}
}
