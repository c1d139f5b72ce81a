using System;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.DataModels.MySysML2.DTO
{
	/// <summary>
	/// Data transfer object for type Invariant (as `DtoInvariant`),
	/// This class can be used to exchange Invariant element data with this tool, including any
    /// properties inherited from Invariant.
	/// </summary>
	public class DtoInvariant : IDtoBase
	{
		/// <summary>
		/// Gets or sets the Predicate value of this DTO instance.
		/// </summary>
		public Identity Predicate{ get; set; }
		/// <summary>
		/// Gets or sets the Function value of this DTO instance.
		/// </summary>
		public Identity Function{ get; set; }
		/// <summary>
		/// Gets or sets the Result value of this DTO instance.
		/// </summary>
		public Identity Result{ get; set; }
		/// <summary>
		/// Gets or sets the IsModelLevelEvaluable value of this DTO instance.
		/// </summary>
		public bool IsModelLevelEvaluable{ get; set; }
		/// <summary>
		/// Gets or sets the Behavior value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> Behavior{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the Parameter value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> Parameter{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwningType value of this DTO instance.
		/// </summary>
		public Identity OwningType{ get; set; }
		/// <summary>
		/// Gets or sets the IsUnique value of this DTO instance.
		/// </summary>
		public bool IsUnique{ get; set; }
		/// <summary>
		/// Gets or sets the IsOrdered value of this DTO instance.
		/// </summary>
		public bool IsOrdered{ get; set; }
		/// <summary>
		/// Gets or sets the Type value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> Type{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwnedRedefinition value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedRedefinition{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwnedSubsetting value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedSubsetting{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwningFeatureMembership value of this DTO instance.
		/// </summary>
		public Identity OwningFeatureMembership{ get; set; }
		/// <summary>
		/// Gets or sets the IsComposite value of this DTO instance.
		/// </summary>
		public bool IsComposite{ get; set; }
		/// <summary>
		/// Gets or sets the IsEnd value of this DTO instance.
		/// </summary>
		public bool IsEnd{ get; set; }
		/// <summary>
		/// Gets or sets the EndOwningType value of this DTO instance.
		/// </summary>
		public Identity EndOwningType{ get; set; }
		/// <summary>
		/// Gets or sets the OwnedTyping value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedTyping{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the FeaturingType value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> FeaturingType{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwnedTypeFeaturing value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedTypeFeaturing{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the IsDerived value of this DTO instance.
		/// </summary>
		public bool IsDerived{ get; set; }
		/// <summary>
		/// Gets or sets the ChainingFeature value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> ChainingFeature{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwnedFeatureInverting value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedFeatureInverting{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwnedFeatureChaining value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedFeatureChaining{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the IsPortion value of this DTO instance.
		/// </summary>
		public bool IsPortion{ get; set; }
		/// <summary>
		/// Gets or sets the IsVariable value of this DTO instance.
		/// </summary>
		public bool IsVariable{ get; set; }
		/// <summary>
		/// Gets or sets the IsConstant value of this DTO instance.
		/// </summary>
		public bool IsConstant{ get; set; }
		/// <summary>
		/// Gets or sets the OwnedReferenceSubsetting value of this DTO instance.
		/// </summary>
		public Identity OwnedReferenceSubsetting{ get; set; }
		/// <summary>
		/// Gets or sets the FeatureTarget value of this DTO instance.
		/// </summary>
		public Identity FeatureTarget{ get; set; }
		/// <summary>
		/// Gets or sets the CrossFeature value of this DTO instance.
		/// </summary>
		public Identity CrossFeature{ get; set; }
		/// <summary>
		/// Gets or sets the Direction value of this DTO instance.
		/// </summary>
		public FeatureDirectionKind Direction{ get; set; }
		/// <summary>
		/// Gets or sets the OwnedCrossSubsetting value of this DTO instance.
		/// </summary>
		public Identity OwnedCrossSubsetting{ get; set; }
		/// <summary>
		/// Gets or sets the OwnedSpecialization value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedSpecialization{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwnedFeatureMembership value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedFeatureMembership{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the Feature value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> Feature{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwnedFeature value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedFeature{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the Input value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> Input{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the Output value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> Output{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the IsAbstract value of this DTO instance.
		/// </summary>
		public bool IsAbstract{ get; set; }
		/// <summary>
		/// Gets or sets the InheritedMembership value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> InheritedMembership{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the EndFeature value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> EndFeature{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwnedEndFeature value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedEndFeature{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the IsSufficient value of this DTO instance.
		/// </summary>
		public bool IsSufficient{ get; set; }
		/// <summary>
		/// Gets or sets the OwnedConjugator value of this DTO instance.
		/// </summary>
		public Identity OwnedConjugator{ get; set; }
		/// <summary>
		/// Gets or sets the IsConjugated value of this DTO instance.
		/// </summary>
		public bool IsConjugated{ get; set; }
		/// <summary>
		/// Gets or sets the InheritedFeature value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> InheritedFeature{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the Multiplicity value of this DTO instance.
		/// </summary>
		public Identity Multiplicity{ get; set; }
		/// <summary>
		/// Gets or sets the UnioningType value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> UnioningType{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwnedIntersecting value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedIntersecting{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the IntersectingType value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> IntersectingType{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwnedUnioning value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedUnioning{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwnedDisjoining value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedDisjoining{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the FeatureMembership value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> FeatureMembership{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the DifferencingType value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> DifferencingType{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwnedDifferencing value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedDifferencing{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the DirectedFeature value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> DirectedFeature{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the Membership value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> Membership{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwnedImport value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedImport{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the Member value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> Member{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwnedMember value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedMember{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwnedMembership value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedMembership{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the ImportedMembership value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> ImportedMembership{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the ElementId value of this DTO instance.
		/// </summary>
		public string ElementId{ get; set; }
		/// <summary>
		/// Gets or sets the OwningMembership value of this DTO instance.
		/// </summary>
		public Identity OwningMembership{ get; set; }
		/// <summary>
		/// Gets or sets the OwningRelationship value of this DTO instance.
		/// </summary>
		public Identity OwningRelationship{ get; set; }
		/// <summary>
		/// Gets or sets the OwningNamespace value of this DTO instance.
		/// </summary>
		public Identity OwningNamespace{ get; set; }
		/// <summary>
		/// Gets or sets the OwnedRelationship value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedRelationship{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the Owner value of this DTO instance.
		/// </summary>
		public Identity Owner{ get; set; }
		/// <summary>
		/// Gets or sets the OwnedElement value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedElement{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the Documentation value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> Documentation{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the OwnedAnnotation value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> OwnedAnnotation{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the TextualRepresentation value of this DTO instance.
		/// </summary>
		public IEnumerable<Identity> TextualRepresentation{ get; set; } = Enumerable.Empty<Identity>();
		/// <summary>
		/// Gets or sets the AliasIds value of this DTO instance.
		/// </summary>
		public IEnumerable<string> AliasIds{ get; set; } = Enumerable.Empty<string>();
		/// <summary>
		/// Gets or sets the DeclaredShortName value of this DTO instance.
		/// </summary>
		public string DeclaredShortName{ get; set; }
		/// <summary>
		/// Gets or sets the DeclaredName value of this DTO instance.
		/// </summary>
		public string DeclaredName{ get; set; }
		/// <summary>
		/// Gets or sets the ShortName value of this DTO instance.
		/// </summary>
		public string ShortName{ get; set; }
		/// <summary>
		/// Gets or sets the Name value of this DTO instance.
		/// </summary>
		public string Name{ get; set; }
		/// <summary>
		/// Gets or sets the QualifiedName value of this DTO instance.
		/// </summary>
		public string QualifiedName{ get; set; }
		/// <summary>
		/// Gets or sets the IsImpliedIncluded value of this DTO instance.
		/// </summary>
		public bool IsImpliedIncluded{ get; set; }
		/// <summary>
		/// Gets or sets the IsLibraryElement value of this DTO instance.
		/// </summary>
		public bool IsLibraryElement{ get; set; }
		/// <summary>
		/// Gets or sets the IsNegated value of this DTO instance.
		/// </summary>
		public bool IsNegated{ get; set; }
	} //class
} // namespace
