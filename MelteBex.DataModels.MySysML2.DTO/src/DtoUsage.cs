#pragma warning disable 219, 1591
namespace MelteBex.DataModels.MySysML2.DTO;

/// <summary>
/// No constructor is declared, so instances come from the implicit parameterless one and are filled
/// property by property, for example through an object initializer.
/// </summary>
public class DtoUsage : IDtoBase
{
    /// <summary>
    /// Single Identity references like this one have no initializer, so each holds the default of
    /// Identity until assigned. A reader should not assume the related element is present.
    /// </summary>
    public Identity OwningType { get ; set ;  }
    
    /// <summary>
    /// These flags default to false, so an instance that was never filled reads as not unique and
    /// not ordered.
    /// </summary>
    public bool IsUnique { get ; set ;  }
    
    public bool IsOrdered { get ; set ;  }
    
    /// <summary>
    /// Every collection property starts as Enumerable.Empty, so a fresh instance enumerates as zero
    /// items instead of throwing. Assigning null through the setter removes that guarantee. The
    /// setter also accepts a lazy query, which is evaluated again on every enumeration.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Identity> Type { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedRedefinition { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedSubsetting { get ; set ; } = Enumerable.Empty<Identity>();
    
    public Identity OwningFeatureMembership { get ; set ;  }
    
    public bool IsComposite { get ; set ;  }
    
    public bool IsEnd { get ; set ;  }
    
    public Identity EndOwningType { get ; set ;  }
    
    /// <summary>
    /// OwnedTyping is stored apart from Type, and nothing in this class keeps the two in step.
    /// Filling one does not fill the other.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Identity> OwnedTyping { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> FeaturingType { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedTypeFeaturing { get ; set ; } = Enumerable.Empty<Identity>();
    
    public bool IsDerived { get ; set ;  }
    
    public System.Collections.Generic.IEnumerable<Identity> ChainingFeature { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureInverting { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureChaining { get ; set ; } = Enumerable.Empty<Identity>();
    
    public bool IsPortion { get ; set ;  }
    
    public bool IsVariable { get ; set ;  }
    
    public bool IsConstant { get ; set ;  }
    
    /// <summary>
    /// Unlike OwnedSubsetting, this is a single reference, so it can hold at most one value.
    /// </summary>
    public Identity OwnedReferenceSubsetting { get ; set ;  }
    
    public Identity FeatureTarget { get ; set ;  }
    
    public Identity CrossFeature { get ; set ;  }
    
    /// <summary>
    /// Holds the zero value of FeatureDirectionKind until assigned, so an unset direction looks the
    /// same as an explicit assignment of that value.
    /// </summary>
    public FeatureDirectionKind Direction { get ; set ;  }
    
    public Identity OwnedCrossSubsetting { get ; set ;  }
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedSpecialization { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedFeatureMembership { get ; set ; } = Enumerable.Empty<Identity>();
    
    /// <summary>
    /// Feature and OwnedFeature are independent lists. Nothing here requires the owned entries to
    /// also appear in Feature.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Identity> Feature { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedFeature { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> Input { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> Output { get ; set ; } = Enumerable.Empty<Identity>();
    
    public bool IsAbstract { get ; set ;  }
    
    public System.Collections.Generic.IEnumerable<Identity> InheritedMembership { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> EndFeature { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedEndFeature { get ; set ; } = Enumerable.Empty<Identity>();
    
    public bool IsSufficient { get ; set ;  }
    
    public Identity OwnedConjugator { get ; set ;  }
    
    public bool IsConjugated { get ; set ;  }
    
    public System.Collections.Generic.IEnumerable<Identity> InheritedFeature { get ; set ; } = Enumerable.Empty<Identity>();
    
    /// <summary>
    /// Multiplicity is a single Identity reference, not a collection, so only one multiplicity
    /// element can be recorded.
    /// </summary>
    public Identity Multiplicity { get ; set ;  }
    
    public System.Collections.Generic.IEnumerable<Identity> UnioningType { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedIntersecting { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> IntersectingType { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedUnioning { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedDisjoining { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> FeatureMembership { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> DifferencingType { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedDifferencing { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> DirectedFeature { get ; set ; } = Enumerable.Empty<Identity>();
    
    /// <summary>
    /// Membership, OwnedMembership and ImportedMembership are filled separately. Nothing here
    /// builds Membership from the other two.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Identity> Membership { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedImport { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> Member { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedMember { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedMembership { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> ImportedMembership { get ; set ; } = Enumerable.Empty<Identity>();
    
    public Identity OwningMembership { get ; set ;  }
    
    /// <summary>
    /// OwningRelationship, OwningNamespace and Owner are separate setters. This class does not
    /// check that they point to related elements.
    /// </summary>
    public Identity OwningRelationship { get ; set ;  }
    
    public Identity OwningNamespace { get ; set ;  }
    
    /// <summary>
    /// Kept as a plain string, while references to other elements use Identity. It has no
    /// initializer, so it is null until set, and nothing here checks that it is non-empty or
    /// unique.
    /// </summary>
    public string ElementId { get ; set ;  }
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedRelationship { get ; set ; } = Enumerable.Empty<Identity>();
    
    public Identity Owner { get ; set ;  }
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedElement { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> Documentation { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> OwnedAnnotation { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> TextualRepresentation { get ; set ; } = Enumerable.Empty<Identity>();
    
    /// <summary>
    /// AliasIds is the only collection of strings here. Like the Identity collections, it starts
    /// empty.
    /// </summary>
    public System.Collections.Generic.IEnumerable<string> AliasIds { get ; set ; } = Enumerable.Empty<string>();
    
    public string DeclaredShortName { get ; set ;  }
    
    /// <summary>
    /// DeclaredName, Name, DeclaredShortName, ShortName and QualifiedName each have their own
    /// setter. Nothing in this class derives Name or QualifiedName from the declared values, so
    /// each one has to be set explicitly.
    /// </summary>
    public string DeclaredName { get ; set ;  }
    
    public string ShortName { get ; set ;  }
    
    public string Name { get ; set ;  }
    
    public string QualifiedName { get ; set ;  }
    
    /// <summary>
    /// Like every bool here, this defaults to false until set.
    /// </summary>
    public bool IsImpliedIncluded { get ; set ;  }
    
    public bool IsLibraryElement { get ; set ;  }
    
    public bool MayTimeVary { get ; set ;  }
    
    /// <summary>
    /// IsReference and IsComposite are independent bools, and nothing in this class stops both from
    /// being true at once.
    /// </summary>
    public bool IsReference { get ; set ;  }
    
    /// <summary>
    /// Variant and VariantMembership are filled separately, with no check that their counts match.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Identity> Variant { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> VariantMembership { get ; set ; } = Enumerable.Empty<Identity>();
    
    public Identity OwningDefinition { get ; set ;  }
    
    /// <summary>
    /// OwningDefinition and OwningUsage may both be set or both left at their default. This class
    /// does not choose between them.
    /// </summary>
    public Identity OwningUsage { get ; set ;  }
    
    public System.Collections.Generic.IEnumerable<Identity> Definition { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> Usage { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> DirectedUsage { get ; set ; } = Enumerable.Empty<Identity>();
    
    /// <summary>
    /// Each Nested collection is its own list. The same Identity may appear in several of them, for
    /// example in both NestedUsage and NestedPart, and nothing here removes duplicates within a
    /// list or across lists.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Identity> NestedUsage { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedReference { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedAttribute { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedEnumeration { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedOccurrence { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedItem { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedPart { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedPort { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedConnection { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedFlow { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedInterface { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedAllocation { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedAction { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedState { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedTransition { get ; set ; } = Enumerable.Empty<Identity>();
    
    /// <summary>
    /// NestedCalculation, NestedConstraint and the case lists are independent. An Identity in
    /// NestedAnalysisCase is not added to NestedCase automatically.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Identity> NestedCalculation { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedConstraint { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedRequirement { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedConcern { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedCase { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedAnalysisCase { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedVerificationCase { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedUseCase { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedView { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedViewpoint { get ; set ; } = Enumerable.Empty<Identity>();
    
    public System.Collections.Generic.IEnumerable<Identity> NestedRendering { get ; set ; } = Enumerable.Empty<Identity>();
    
    /// <summary>
    /// NestedMetadata follows the same pattern as the other Nested lists: empty by default and
    /// replaced whole through its setter.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Identity> NestedMetadata { get ; set ; } = Enumerable.Empty<Identity>();
    
    /// <summary>
    /// IsVariation is a plain flag that defaults to false. Nothing here ties it to whether Variant
    /// or VariantMembership holds any entries.
    /// </summary>
    public bool IsVariation { get ; set ;  }
    
}
