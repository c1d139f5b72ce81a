/*
 * Holds the data of one rendering definition as a flat set of properties that other code fills in
 * and reads, with no behaviour of its own. Links to related elements are kept as Identity values,
 * either one at a time or as sequences, while names and the element id are strings and the
 * remaining flags are booleans. Every property is a plain get/set pair over a private field, so no
 * value is checked, derived or kept in step with another. Sequence properties start as empty
 * arrays, single Identity links and strings start as null, and booleans start as false.
 */
using System;
using System.Collections.Generic;
using MelteBex.DataModels.MySysML2.DTO;

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// The class declares no constructor, so instances come from the implicit parameterless
	/// constructor. Callers then assign properties one by one, in any order, since no property
	/// reads another.
	/// </summary>
	public class DtoRenderingDefinition : IDtoBase
	{
		/// <summary>
		/// Booleans rely on the language default, so IsIndividual reads false until a caller sets
		/// it.
		/// </summary>
		private bool _IsIndividual;
		public bool IsIndividual
		{
			get { return _IsIndividual; }
			set { _IsIndividual = value; }
		}
		
		/// <summary>
		/// Each instance allocates its own zero-length array here. Enumerating the property before
		/// any assignment yields nothing rather than throwing. The setter still stores null if
		/// given null, and a foreach over that value would then throw NullReferenceException.
		/// </summary>
		private IEnumerable<Identity> _OwnedSubclassification = new Identity[0];
		/// <summary>
		/// The setter keeps the reference it is handed and does not copy it. If a caller passes a
		/// List and adds to it later, the property shows the added items too.
		/// </summary>
		public IEnumerable<Identity> OwnedSubclassification
		{
			get { return _OwnedSubclassification; }
			set { _OwnedSubclassification = value; }
		}
		
		private IEnumerable<Identity> _OwnedSpecialization = new Identity[0];
		public IEnumerable<Identity> OwnedSpecialization
		{
			get { return _OwnedSpecialization; }
			set { _OwnedSpecialization = value; }
		}
		
		private IEnumerable<Identity> _OwnedFeatureMembership = new Identity[0];
		public IEnumerable<Identity> OwnedFeatureMembership
		{
			get { return _OwnedFeatureMembership; }
			set { _OwnedFeatureMembership = value; }
		}
		
		/// <summary>
		/// Feature and OwnedFeature are stored separately. Filling OwnedFeature does not add those
		/// items to Feature, so any relation between the two lists is left to whoever sets them.
		/// </summary>
		private IEnumerable<Identity> _Feature = new Identity[0];
		public IEnumerable<Identity> Feature
		{
			get { return _Feature; }
			set { _Feature = value; }
		}
		
		private IEnumerable<Identity> _OwnedFeature = new Identity[0];
		public IEnumerable<Identity> OwnedFeature
		{
			get { return _OwnedFeature; }
			set { _OwnedFeature = value; }
		}
		
		/// <summary>
		/// Input and Output are independent sequences that start empty. DirectedFeature further
		/// down is not computed from them.
		/// </summary>
		private IEnumerable<Identity> _Input = new Identity[0];
		public IEnumerable<Identity> Input
		{
			get { return _Input; }
			set { _Input = value; }
		}
		
		private IEnumerable<Identity> _Output = new Identity[0];
		public IEnumerable<Identity> Output
		{
			get { return _Output; }
			set { _Output = value; }
		}
		
		private bool _IsAbstract;
		public bool IsAbstract
		{
			get { return _IsAbstract; }
			set { _IsAbstract = value; }
		}
		
		/// <summary>
		/// InheritedMembership is a stored list, not a computed one. It stays empty until a caller
		/// assigns it, whatever the specialization lists hold.
		/// </summary>
		private IEnumerable<Identity> _InheritedMembership = new Identity[0];
		public IEnumerable<Identity> InheritedMembership
		{
			get { return _InheritedMembership; }
			set { _InheritedMembership = value; }
		}
		
		private IEnumerable<Identity> _EndFeature = new Identity[0];
		public IEnumerable<Identity> EndFeature
		{
			get { return _EndFeature; }
			set { _EndFeature = value; }
		}
		
		private IEnumerable<Identity> _OwnedEndFeature = new Identity[0];
		public IEnumerable<Identity> OwnedEndFeature
		{
			get { return _OwnedEndFeature; }
			set { _OwnedEndFeature = value; }
		}
		
		private bool _IsSufficient;
		public bool IsSufficient
		{
			get { return _IsSufficient; }
			set { _IsSufficient = value; }
		}
		
		/// <summary>
		/// A single link, unlike the sequences around it, so it starts as null rather than empty.
		/// Readers must check for null before using it.
		/// </summary>
		private Identity _OwnedConjugator;
		public Identity OwnedConjugator
		{
			get { return _OwnedConjugator; }
			set { _OwnedConjugator = value; }
		}
		
		/// <summary>
		/// IsConjugated is not derived from OwnedConjugator. A non-null OwnedConjugator with
		/// IsConjugated false is representable, and setting either one leaves the other unchanged.
		/// </summary>
		private bool _IsConjugated;
		public bool IsConjugated
		{
			get { return _IsConjugated; }
			set { _IsConjugated = value; }
		}
		
		private IEnumerable<Identity> _InheritedFeature = new Identity[0];
		public IEnumerable<Identity> InheritedFeature
		{
			get { return _InheritedFeature; }
			set { _InheritedFeature = value; }
		}
		
		/// <summary>
		/// Multiplicity also starts as null, because no default Identity is created for single
		/// links.
		/// </summary>
		private Identity _Multiplicity;
		public Identity Multiplicity
		{
			get { return _Multiplicity; }
			set { _Multiplicity = value; }
		}
		
		/// <summary>
		/// The unioning, intersecting and differencing lists each come as an "Owned" list and a
		/// "Type" list. Every pair is stored independently, and nothing keeps their lengths or
		/// contents aligned.
		/// </summary>
		private IEnumerable<Identity> _UnioningType = new Identity[0];
		public IEnumerable<Identity> UnioningType
		{
			get { return _UnioningType; }
			set { _UnioningType = value; }
		}
		
		private IEnumerable<Identity> _OwnedIntersecting = new Identity[0];
		public IEnumerable<Identity> OwnedIntersecting
		{
			get { return _OwnedIntersecting; }
			set { _OwnedIntersecting = value; }
		}
		
		private IEnumerable<Identity> _IntersectingType = new Identity[0];
		public IEnumerable<Identity> IntersectingType
		{
			get { return _IntersectingType; }
			set { _IntersectingType = value; }
		}
		
		private IEnumerable<Identity> _OwnedUnioning = new Identity[0];
		public IEnumerable<Identity> OwnedUnioning
		{
			get { return _OwnedUnioning; }
			set { _OwnedUnioning = value; }
		}
		
		private IEnumerable<Identity> _OwnedDisjoining = new Identity[0];
		public IEnumerable<Identity> OwnedDisjoining
		{
			get { return _OwnedDisjoining; }
			set { _OwnedDisjoining = value; }
		}
		
		/// <summary>
		/// FeatureMembership and OwnedFeatureMembership are two separate fields. Assigning one
		/// never changes the other.
		/// </summary>
		private IEnumerable<Identity> _FeatureMembership = new Identity[0];
		public IEnumerable<Identity> FeatureMembership
		{
			get { return _FeatureMembership; }
			set { _FeatureMembership = value; }
		}
		
		private IEnumerable<Identity> _DifferencingType = new Identity[0];
		public IEnumerable<Identity> DifferencingType
		{
			get { return _DifferencingType; }
			set { _DifferencingType = value; }
		}
		
		private IEnumerable<Identity> _OwnedDifferencing = new Identity[0];
		public IEnumerable<Identity> OwnedDifferencing
		{
			get { return _OwnedDifferencing; }
			set { _OwnedDifferencing = value; }
		}
		
		private IEnumerable<Identity> _DirectedFeature = new Identity[0];
		public IEnumerable<Identity> DirectedFeature
		{
			get { return _DirectedFeature; }
			set { _DirectedFeature = value; }
		}
		
		/// <summary>
		/// Membership, OwnedMembership, ImportedMembership and InheritedMembership are four
		/// separate stored sequences. Membership is not built as their union, so it stays empty
		/// unless a caller assigns it directly.
		/// </summary>
		private IEnumerable<Identity> _Membership = new Identity[0];
		public IEnumerable<Identity> Membership
		{
			get { return _Membership; }
			set { _Membership = value; }
		}
		
		private IEnumerable<Identity> _OwnedImport = new Identity[0];
		public IEnumerable<Identity> OwnedImport
		{
			get { return _OwnedImport; }
			set { _OwnedImport = value; }
		}
		
		/// <summary>
		/// Member and OwnedMember follow the same rule: OwnedMember is not filtered out of Member,
		/// and both start empty.
		/// </summary>
		private IEnumerable<Identity> _Member = new Identity[0];
		public IEnumerable<Identity> Member
		{
			get { return _Member; }
			set { _Member = value; }
		}
		
		private IEnumerable<Identity> _OwnedMember = new Identity[0];
		public IEnumerable<Identity> OwnedMember
		{
			get { return _OwnedMember; }
			set { _OwnedMember = value; }
		}
		
		private IEnumerable<Identity> _OwnedMembership = new Identity[0];
		public IEnumerable<Identity> OwnedMembership
		{
			get { return _OwnedMembership; }
			set { _OwnedMembership = value; }
		}
		
		private IEnumerable<Identity> _ImportedMembership = new Identity[0];
		public IEnumerable<Identity> ImportedMembership
		{
			get { return _ImportedMembership; }
			set { _ImportedMembership = value; }
		}
		
		/// <summary>
		/// OwnedRelationship and OwnedElement are not derived from the more specific owned lists
		/// above. A list such as OwnedFeatureMembership can have items while these stay empty.
		/// </summary>
		private IEnumerable<Identity> _OwnedRelationship = new Identity[0];
		public IEnumerable<Identity> OwnedRelationship
		{
			get { return _OwnedRelationship; }
			set { _OwnedRelationship = value; }
		}
		
		private IEnumerable<Identity> _OwnedElement = new Identity[0];
		public IEnumerable<Identity> OwnedElement
		{
			get { return _OwnedElement; }
			set { _OwnedElement = value; }
		}
		
		/// <summary>
		/// Documentation, OwnedAnnotation and TextualRepresentation are plain stored sequences with
		/// empty defaults, like the other Identity lists.
		/// </summary>
		private IEnumerable<Identity> _Documentation = new Identity[0];
		public IEnumerable<Identity> Documentation
		{
			get { return _Documentation; }
			set { _Documentation = value; }
		}
		
		private IEnumerable<Identity> _OwnedAnnotation = new Identity[0];
		public IEnumerable<Identity> OwnedAnnotation
		{
			get { return _OwnedAnnotation; }
			set { _OwnedAnnotation = value; }
		}
		
		private IEnumerable<Identity> _TextualRepresentation = new Identity[0];
		public IEnumerable<Identity> TextualRepresentation
		{
			get { return _TextualRepresentation; }
			set { _TextualRepresentation = value; }
		}
		
		/// <summary>
		/// AliasIds holds plain strings rather than Identity values. It starts as an empty string
		/// array, since String and string are the same type.
		/// </summary>
		private IEnumerable<string> _AliasIds = new String[0];
		public IEnumerable<string> AliasIds
		{
			get { return _AliasIds; }
			set { _AliasIds = value; }
		}
		
		/// <summary>
		/// String properties start as null, not as an empty string, so code that reads them must
		/// handle null.
		/// </summary>
		private string _DeclaredShortName;
		public string DeclaredShortName
		{
			get { return _DeclaredShortName; }
			set { _DeclaredShortName = value; }
		}
		
		private string _DeclaredName;
		public string DeclaredName
		{
			get { return _DeclaredName; }
			set { _DeclaredName = value; }
		}
		
		private string _ShortName;
		public string ShortName
		{
			get { return _ShortName; }
			set { _ShortName = value; }
		}
		
		/// <summary>
		/// Name is not computed from DeclaredName. Assigning DeclaredName "x" leaves Name null
		/// until Name itself is set, and the same holds for ShortName and DeclaredShortName.
		/// </summary>
		private string _Name;
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		
		/// <summary>
		/// QualifiedName is stored as given and is not assembled from OwningNamespace and Name. It
		/// can therefore disagree with them if callers set them inconsistently.
		/// </summary>
		private string _QualifiedName;
		public string QualifiedName
		{
			get { return _QualifiedName; }
			set { _QualifiedName = value; }
		}
		
		/// <summary>
		/// IsImpliedIncluded and IsLibraryElement default to false and are not inferred from any
		/// other property.
		/// </summary>
		private bool _IsImpliedIncluded;
		public bool IsImpliedIncluded
		{
			get { return _IsImpliedIncluded; }
			set { _IsImpliedIncluded = value; }
		}
		
		private bool _IsLibraryElement;
		public bool IsLibraryElement
		{
			get { return _IsLibraryElement; }
			set { _IsLibraryElement = value; }
		}
		
		/// <summary>
		/// IsVariation and the two variant lists below are independent. A false IsVariation with a
		/// non-empty Variant list is accepted as it stands.
		/// </summary>
		private bool _IsVariation;
		public bool IsVariation
		{
			get { return _IsVariation; }
			set { _IsVariation = value; }
		}
		
		private IEnumerable<Identity> _Variant = new Identity[0];
		public IEnumerable<Identity> Variant
		{
			get { return _Variant; }
			set { _Variant = value; }
		}
		
		private IEnumerable<Identity> _VariantMembership = new Identity[0];
		public IEnumerable<Identity> VariantMembership
		{
			get { return _VariantMembership; }
			set { _VariantMembership = value; }
		}
		
		/// <summary>
		/// Usage, DirectedUsage and OwnedUsage are separate stored lists. None of the Owned lists
		/// below, from OwnedReference through OwnedMetadata, feed into OwnedUsage.
		/// </summary>
		private IEnumerable<Identity> _Usage = new Identity[0];
		public IEnumerable<Identity> Usage
		{
			get { return _Usage; }
			set { _Usage = value; }
		}
		
		private IEnumerable<Identity> _DirectedUsage = new Identity[0];
		public IEnumerable<Identity> DirectedUsage
		{
			get { return _DirectedUsage; }
			set { _DirectedUsage = value; }
		}
		
		private IEnumerable<Identity> _OwnedUsage = new Identity[0];
		public IEnumerable<Identity> OwnedUsage
		{
			get { return _OwnedUsage; }
			set { _OwnedUsage = value; }
		}
		
		private IEnumerable<Identity> _OwnedReference = new Identity[0];
		public IEnumerable<Identity> OwnedReference
		{
			get { return _OwnedReference; }
			set { _OwnedReference = value; }
		}
		
		/// <summary>
		/// Each of the following Owned lists keeps its own empty default. Adding an item to one of
		/// them affects no other property of this object.
		/// </summary>
		private IEnumerable<Identity> _OwnedAttribute = new Identity[0];
		public IEnumerable<Identity> OwnedAttribute
		{
			get { return _OwnedAttribute; }
			set { _OwnedAttribute = value; }
		}
		
		private IEnumerable<Identity> _OwnedEnumeration = new Identity[0];
		public IEnumerable<Identity> OwnedEnumeration
		{
			get { return _OwnedEnumeration; }
			set { _OwnedEnumeration = value; }
		}
		
		private IEnumerable<Identity> _OwnedOccurrence = new Identity[0];
		public IEnumerable<Identity> OwnedOccurrence
		{
			get { return _OwnedOccurrence; }
			set { _OwnedOccurrence = value; }
		}
		
		private IEnumerable<Identity> _OwnedItem = new Identity[0];
		public IEnumerable<Identity> OwnedItem
		{
			get { return _OwnedItem; }
			set { _OwnedItem = value; }
		}
		
		private IEnumerable<Identity> _OwnedPart = new Identity[0];
		public IEnumerable<Identity> OwnedPart
		{
			get { return _OwnedPart; }
			set { _OwnedPart = value; }
		}
		
		private IEnumerable<Identity> _OwnedPort = new Identity[0];
		public IEnumerable<Identity> OwnedPort
		{
			get { return _OwnedPort; }
			set { _OwnedPort = value; }
		}
		
		private IEnumerable<Identity> _OwnedConnection = new Identity[0];
		public IEnumerable<Identity> OwnedConnection
		{
			get { return _OwnedConnection; }
			set { _OwnedConnection = value; }
		}
		
		private IEnumerable<Identity> _OwnedFlow = new Identity[0];
		public IEnumerable<Identity> OwnedFlow
		{
			get { return _OwnedFlow; }
			set { _OwnedFlow = value; }
		}
		
		private IEnumerable<Identity> _OwnedInterface = new Identity[0];
		public IEnumerable<Identity> OwnedInterface
		{
			get { return _OwnedInterface; }
			set { _OwnedInterface = value; }
		}
		
		private IEnumerable<Identity> _OwnedAllocation = new Identity[0];
		public IEnumerable<Identity> OwnedAllocation
		{
			get { return _OwnedAllocation; }
			set { _OwnedAllocation = value; }
		}
		
		private IEnumerable<Identity> _OwnedAction = new Identity[0];
		public IEnumerable<Identity> OwnedAction
		{
			get { return _OwnedAction; }
			set { _OwnedAction = value; }
		}
		
		private IEnumerable<Identity> _OwnedState = new Identity[0];
		public IEnumerable<Identity> OwnedState
		{
			get { return _OwnedState; }
			set { _OwnedState = value; }
		}
		
		private IEnumerable<Identity> _OwnedTransition = new Identity[0];
		public IEnumerable<Identity> OwnedTransition
		{
			get { return _OwnedTransition; }
			set { _OwnedTransition = value; }
		}
		
		private IEnumerable<Identity> _OwnedCalculation = new Identity[0];
		public IEnumerable<Identity> OwnedCalculation
		{
			get { return _OwnedCalculation; }
			set { _OwnedCalculation = value; }
		}
		
		private IEnumerable<Identity> _OwnedConstraint = new Identity[0];
		public IEnumerable<Identity> OwnedConstraint
		{
			get { return _OwnedConstraint; }
			set { _OwnedConstraint = value; }
		}
		
		private IEnumerable<Identity> _OwnedRequirement = new Identity[0];
		public IEnumerable<Identity> OwnedRequirement
		{
			get { return _OwnedRequirement; }
			set { _OwnedRequirement = value; }
		}
		
		private IEnumerable<Identity> _OwnedConcern = new Identity[0];
		public IEnumerable<Identity> OwnedConcern
		{
			get { return _OwnedConcern; }
			set { _OwnedConcern = value; }
		}
		
		private IEnumerable<Identity> _OwnedCase = new Identity[0];
		public IEnumerable<Identity> OwnedCase
		{
			get { return _OwnedCase; }
			set { _OwnedCase = value; }
		}
		
		private IEnumerable<Identity> _OwnedAnalysisCase = new Identity[0];
		public IEnumerable<Identity> OwnedAnalysisCase
		{
			get { return _OwnedAnalysisCase; }
			set { _OwnedAnalysisCase = value; }
		}
		
		private IEnumerable<Identity> _OwnedVerificationCase = new Identity[0];
		public IEnumerable<Identity> OwnedVerificationCase
		{
			get { return _OwnedVerificationCase; }
			set { _OwnedVerificationCase = value; }
		}
		
		private IEnumerable<Identity> _OwnedUseCase = new Identity[0];
		public IEnumerable<Identity> OwnedUseCase
		{
			get { return _OwnedUseCase; }
			set { _OwnedUseCase = value; }
		}
		
		private IEnumerable<Identity> _OwnedView = new Identity[0];
		public IEnumerable<Identity> OwnedView
		{
			get { return _OwnedView; }
			set { _OwnedView = value; }
		}
		
		private IEnumerable<Identity> _OwnedViewpoint = new Identity[0];
		public IEnumerable<Identity> OwnedViewpoint
		{
			get { return _OwnedViewpoint; }
			set { _OwnedViewpoint = value; }
		}
		
		/// <summary>
		/// OwnedRendering and Rendering, just below, are separate fields. A rendering placed in
		/// OwnedRendering does not also show up in Rendering unless a caller assigns it there.
		/// </summary>
		private IEnumerable<Identity> _OwnedRendering = new Identity[0];
		public IEnumerable<Identity> OwnedRendering
		{
			get { return _OwnedRendering; }
			set { _OwnedRendering = value; }
		}
		
		private IEnumerable<Identity> _OwnedMetadata = new Identity[0];
		public IEnumerable<Identity> OwnedMetadata
		{
			get { return _OwnedMetadata; }
			set { _OwnedMetadata = value; }
		}
		
		private IEnumerable<Identity> _Rendering = new Identity[0];
		public IEnumerable<Identity> Rendering
		{
			get { return _Rendering; }
			set { _Rendering = value; }
		}
		
		/// <summary>
		/// ElementId starts as null. The object itself never checks whether the value is unique,
		/// present or well-formed.
		/// </summary>
		private string _ElementId;
		public string ElementId
		{
			get { return _ElementId; }
			set { _ElementId = value; }
		}
		
		/// <summary>
		/// Owner, OwningMembership, OwningRelationship and OwningNamespace are four independent
		/// links, each null by default. Setting Owner does not update the owner's OwnedElement
		/// list, nor the reverse.
		/// </summary>
		private Identity _Owner;
		public Identity Owner
		{
			get { return _Owner; }
			set { _Owner = value; }
		}
		
		private Identity _OwningMembership;
		public Identity OwningMembership
		{
			get { return _OwningMembership; }
			set { _OwningMembership = value; }
		}
		
		private Identity _OwningRelationship;
		public Identity OwningRelationship
		{
			get { return _OwningRelationship; }
			set { _OwningRelationship = value; }
		}
		
		/// <summary>
		/// OwningNamespace, like the other owning links, is set directly by callers and is not
		/// derived from OwningMembership.
		/// </summary>
		private Identity _OwningNamespace;
		public Identity OwningNamespace
		{
			get { return _OwningNamespace; }
			set { _OwningNamespace = value; }
		}
	}
}
