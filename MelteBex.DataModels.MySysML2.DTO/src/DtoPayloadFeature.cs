#if OTHER_VERSION // namespace exists nowhere
using MelteBex.ModelTyping;
#endif
using System;
using System.Collections.Generic;
using System.Linq;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MySysML2.DTO.Support;
#endif
namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Flat record for one feature element. Every link to another element is held as an Identity
    /// rather than as the element object, so a record never carries the model graph itself.
    /// Collection properties start as empty sequences, so a fresh instance can be enumerated
    /// without null checks. String properties start as null, bool flags as false, and Direction as
    /// the enum's zero value until assigned. No code here keeps related properties consistent with
    /// each other; whoever fills the record owns that.
    /// </summary>
    public class DtoPayloadFeature : IDtoBase
    {
		// property: OwningType
		public Identity OwningType { get; set; }
		
		
		// property: IsUnique
		public bool IsUnique { get; set; }
		
		
		// property: IsOrdered
		public bool IsOrdered { get; set; }
		
		
		// property: Type
		private System.Collections.Generic.IEnumerable<Identity> type = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Every collection property below follows this shape: a backing field that starts as
		/// Enumerable.Empty, plus a plain getter and setter. Comments on this property cover the
		/// whole pattern.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> Type
		{
		   // Returns the stored sequence itself, not a snapshot. A caller that casts it back to a
		   // mutable collection changes this record's state.
		   get { return type; }
		   // Stores the reference exactly as given, with no copy and no null check. Assigning null
		   // makes the getter return null, so the empty default is lost. A List passed in stays
		   // shared, so later changes by its owner show up here. A deferred LINQ query is re-run
		   // each time the property is enumerated, which can yield different results.
		   set { type = value; }
		}
		// property: OwnedRedefinition
		private System.Collections.Generic.IEnumerable<Identity> ownedRedefinition = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Holds only the identities; the referenced elements must be resolved elsewhere.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition
		{
		   get { return ownedRedefinition; }
		   set { ownedRedefinition = value; }
		}
		// property: OwnedSubsetting
		private System.Collections.Generic.IEnumerable<Identity> ownedSubsetting = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting
		{
		   get { return ownedSubsetting; }
		   set { ownedSubsetting = value; }
		}
		// property: OwningFeatureMembership
		public Identity OwningFeatureMembership { get; set; }
		
		
		// property: IsComposite
		public bool IsComposite { get; set; }
		
		
		// property: IsEnd
		public bool IsEnd { get; set; }
		
		
		// property: EndOwningType
		public Identity EndOwningType { get; set; }
		
		
		// property: OwnedTyping
		private System.Collections.Generic.IEnumerable<Identity> ownedTyping = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Kept separate from Type. Nothing here ensures that each owned typing's target also
		/// appears in Type, so both must be filled.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> OwnedTyping
		{
		   get { return ownedTyping; }
		   set { ownedTyping = value; }
		}
		// property: FeaturingType
		private System.Collections.Generic.IEnumerable<Identity> featuringType = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Set independently of OwnedTypeFeaturing below. Neither one is derived from the other.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> FeaturingType
		{
		   get { return featuringType; }
		   set { featuringType = value; }
		}
		// property: OwnedTypeFeaturing
		private System.Collections.Generic.IEnumerable<Identity> ownedTypeFeaturing = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing
		{
		   get { return ownedTypeFeaturing; }
		   set { ownedTypeFeaturing = value; }
		}
		// property: IsDerived
		public bool IsDerived { get; set; }
		
		
		// property: ChainingFeature
		private System.Collections.Generic.IEnumerable<Identity> chainingFeature = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// The order of the chain is whatever order the assigned sequence yields. The record
		/// neither sorts nor removes duplicates, so callers that rely on order must assign an
		/// ordered sequence.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> ChainingFeature
		{
		   get { return chainingFeature; }
		   set { chainingFeature = value; }
		}
		// property: OwnedFeatureInverting
		private System.Collections.Generic.IEnumerable<Identity> ownedFeatureInverting = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting
		{
		   get { return ownedFeatureInverting; }
		   set { ownedFeatureInverting = value; }
		}
		// property: OwnedFeatureChaining
		private System.Collections.Generic.IEnumerable<Identity> ownedFeatureChaining = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining
		{
		   get { return ownedFeatureChaining; }
		   set { ownedFeatureChaining = value; }
		}
		// property: IsPortion
		public bool IsPortion { get; set; }
		
		
		// property: IsVariable
		public bool IsVariable { get; set; }
		
		
		// property: IsConstant
		public bool IsConstant { get; set; }
		
		
		// property: OwnedReferenceSubsetting
		public Identity OwnedReferenceSubsetting { get; set; }
		
		
		// property: FeatureTarget
		public Identity FeatureTarget { get; set; }
		
		
		// property: CrossFeature
		public Identity CrossFeature { get; set; }
		
		
		// property: Direction
		public FeatureDirectionKind Direction { get; set; }
		
		
		// property: OwnedCrossSubsetting
		public Identity OwnedCrossSubsetting { get; set; }
		
		
		// property: OwnedSpecialization
		private System.Collections.Generic.IEnumerable<Identity> ownedSpecialization = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Holds owned specializations of any kind, while OwnedRedefinition, OwnedSubsetting and
		/// OwnedTyping are stored separately. An identity may appear in several of these lists, and
		/// nothing removes the overlap.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization
		{
		   get { return ownedSpecialization; }
		   set { ownedSpecialization = value; }
		}
		// property: OwnedFeatureMembership
		private System.Collections.Generic.IEnumerable<Identity> ownedFeatureMembership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership
		{
		   get { return ownedFeatureMembership; }
		   set { ownedFeatureMembership = value; }
		}
		// property: Feature
		private System.Collections.Generic.IEnumerable<Identity> feature = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Feature and OwnedFeature are independent lists. Filling one does not populate the other.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> Feature
		{
		   get { return feature; }
		   set { feature = value; }
		}
		// property: OwnedFeature
		private System.Collections.Generic.IEnumerable<Identity> ownedFeature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedFeature
		{
		   get { return ownedFeature; }
		   set { ownedFeature = value; }
		}
		// property: Input
		private System.Collections.Generic.IEnumerable<Identity> input = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Input and Output are separate from Direction and DirectedFeature. Changing Direction
		/// does not move identities between these lists.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> Input
		{
		   get { return input; }
		   set { input = value; }
		}
		// property: Output
		private System.Collections.Generic.IEnumerable<Identity> output = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> Output
		{
		   get { return output; }
		   set { output = value; }
		}
		// property: IsAbstract
		public bool IsAbstract { get; set; }
		
		
		// property: InheritedMembership
		private System.Collections.Generic.IEnumerable<Identity> inheritedMembership = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Inherited entries are stored as given; nothing here computes them from the
		/// specializations.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> InheritedMembership
		{
		   get { return inheritedMembership; }
		   set { inheritedMembership = value; }
		}
		// property: EndFeature
		private System.Collections.Generic.IEnumerable<Identity> endFeature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> EndFeature
		{
		   get { return endFeature; }
		   set { endFeature = value; }
		}
		// property: OwnedEndFeature
		private System.Collections.Generic.IEnumerable<Identity> ownedEndFeature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature
		{
		   get { return ownedEndFeature; }
		   set { ownedEndFeature = value; }
		}
		// property: IsSufficient
		public bool IsSufficient { get; set; }
		
		
		// property: OwnedConjugator
		public Identity OwnedConjugator { get; set; }
		
		
		// property: IsConjugated
		public bool IsConjugated { get; set; }
		
		
		// property: InheritedFeature
		private System.Collections.Generic.IEnumerable<Identity> inheritedFeature = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Like InheritedMembership, this is a stored value, so it can drift from the rest of the
		/// record if only one side is updated.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> InheritedFeature
		{
		   get { return inheritedFeature; }
		   set { inheritedFeature = value; }
		}
		// property: Multiplicity
		public Identity Multiplicity { get; set; }
		
		
		// property: UnioningType
		private System.Collections.Generic.IEnumerable<Identity> unioningType = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// The set-operation lists (unioning, intersecting, differencing) each keep their owned
		/// relationships and their target types in separate properties. Both halves need to be
		/// assigned.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> UnioningType
		{
		   get { return unioningType; }
		   set { unioningType = value; }
		}
		// property: OwnedIntersecting
		private System.Collections.Generic.IEnumerable<Identity> ownedIntersecting = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting
		{
		   get { return ownedIntersecting; }
		   set { ownedIntersecting = value; }
		}
		// property: IntersectingType
		private System.Collections.Generic.IEnumerable<Identity> intersectingType = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> IntersectingType
		{
		   get { return intersectingType; }
		   set { intersectingType = value; }
		}
		// property: OwnedUnioning
		private System.Collections.Generic.IEnumerable<Identity> ownedUnioning = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning
		{
		   get { return ownedUnioning; }
		   set { ownedUnioning = value; }
		}
		// property: OwnedDisjoining
		private System.Collections.Generic.IEnumerable<Identity> ownedDisjoining = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining
		{
		   get { return ownedDisjoining; }
		   set { ownedDisjoining = value; }
		}
		// property: FeatureMembership
		private System.Collections.Generic.IEnumerable<Identity> featureMembership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> FeatureMembership
		{
		   get { return featureMembership; }
		   set { featureMembership = value; }
		}
		// property: DifferencingType
		private System.Collections.Generic.IEnumerable<Identity> differencingType = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// The order of differencing types is kept only as far as the assigned sequence keeps it.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> DifferencingType
		{
		   get { return differencingType; }
		   set { differencingType = value; }
		}
		// property: OwnedDifferencing
		private System.Collections.Generic.IEnumerable<Identity> ownedDifferencing = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing
		{
		   get { return ownedDifferencing; }
		   set { ownedDifferencing = value; }
		}
		// property: DirectedFeature
		private System.Collections.Generic.IEnumerable<Identity> directedFeature = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> DirectedFeature
		{
		   get { return directedFeature; }
		   set { directedFeature = value; }
		}
		// property: Membership
		private System.Collections.Generic.IEnumerable<Identity> membership = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Membership, OwnedMembership and ImportedMembership are stored separately. The record
		/// does not check that the owned and imported lists together make up Membership.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> Membership
		{
		   get { return membership; }
		   set { membership = value; }
		}
		// property: OwnedImport
		private System.Collections.Generic.IEnumerable<Identity> ownedImport = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedImport
		{
		   get { return ownedImport; }
		   set { ownedImport = value; }
		}
		// property: Member
		private System.Collections.Generic.IEnumerable<Identity> member = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Member is independent of OwnedMember and of the membership lists above.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> Member
		{
		   get { return member; }
		   set { member = value; }
		}
		// property: OwnedMember
		private System.Collections.Generic.IEnumerable<Identity> ownedMember = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedMember
		{
		   get { return ownedMember; }
		   set { ownedMember = value; }
		}
		// property: OwnedMembership
		private System.Collections.Generic.IEnumerable<Identity> ownedMembership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedMembership
		{
		   get { return ownedMembership; }
		   set { ownedMembership = value; }
		}
		// property: ImportedMembership
		private System.Collections.Generic.IEnumerable<Identity> importedMembership = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> ImportedMembership
		{
		   get { return importedMembership; }
		   set { importedMembership = value; }
		}
		// property: OwningMembership
		public Identity OwningMembership { get; set; }
		
		
		// property: OwningRelationship
		public Identity OwningRelationship { get; set; }
		
		
		// property: OwningNamespace
		public Identity OwningNamespace { get; set; }
		
		
		// property: ElementId
		public string ElementId { get; set; }
		
		
		// property: OwnedRelationship
		private System.Collections.Generic.IEnumerable<Identity> ownedRelationship = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// OwnedRelationship and OwnedElement are separate lists with no link between them.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship
		{
		   get { return ownedRelationship; }
		   set { ownedRelationship = value; }
		}
		// property: Owner
		public Identity Owner { get; set; }
		
		
		// property: OwnedElement
		private System.Collections.Generic.IEnumerable<Identity> ownedElement = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedElement
		{
		   get { return ownedElement; }
		   set { ownedElement = value; }
		}
		// property: Documentation
		private System.Collections.Generic.IEnumerable<Identity> documentation = System.Linq.Enumerable.Empty<Identity>();
		/// <summary>
		/// Documentation, OwnedAnnotation and TextualRepresentation hold identities of separate
		/// elements, not the text itself.
		/// </summary>
		public System.Collections.Generic.IEnumerable<Identity> Documentation
		{
		   get { return documentation; }
		   set { documentation = value; }
		}
		// property: OwnedAnnotation
		private System.Collections.Generic.IEnumerable<Identity> ownedAnnotation = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation
		{
		   get { return ownedAnnotation; }
		   set { ownedAnnotation = value; }
		}
		// property: TextualRepresentation
		private System.Collections.Generic.IEnumerable<Identity> textualRepresentation = System.Linq.Enumerable.Empty<Identity>();
		public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation
		{
		   get { return textualRepresentation; }
		   set { textualRepresentation = value; }
		}
		// property: AliasIds
		private System.Collections.Generic.IEnumerable<string> aliasIds = System.Linq.Enumerable.Empty<string>();
		/// <summary>
		/// Unlike the other collections, this holds plain strings rather than Identity values. It
		/// starts empty, not null; the same null and aliasing rules apply to its setter.
		/// </summary>
		public System.Collections.Generic.IEnumerable<string> AliasIds
		{
		   get { return aliasIds; }
		   // Duplicate or empty strings are stored unchanged.
		   set { aliasIds = value; }
		}
		// property: DeclaredShortName
		public string DeclaredShortName { get; set; }
		
		
		// property: DeclaredName
		public string DeclaredName { get; set; }
		
		
		// property: ShortName
		public string ShortName { get; set; }
		
		
		// property: Name
		public string Name { get; set; }
		
		
		// property: QualifiedName
		public string QualifiedName { get; set; }
		
		
		// property: IsImpliedIncluded
		public bool IsImpliedIncluded { get; set; }
		
		
		// property: IsLibraryElement
		public bool IsLibraryElement { get; set; }
		
}
}
