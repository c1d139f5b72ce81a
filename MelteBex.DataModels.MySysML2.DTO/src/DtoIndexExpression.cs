using System;
using System.Collections.Generic;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.Core;
using MySysML2WebApiClient.Model;
#endif

namespace MelteBex.DataModels.MySysML2.DTO;

/// <summary>
/// Plain data holder with no logic. Every property is settable, and nothing here checks that
/// references point to existing elements or that the flags agree with each other.
/// </summary>
public class DtoIndexExpression : IDtoBase
{

    /// <summary>
    /// List properties start as empty sequences, so readers can enumerate them without a null check
    /// unless something assigns null. Because they are typed as IEnumerable, nothing can be
    /// appended through them, so replace the whole sequence to change the contents.
    /// </summary>
    public IEnumerable<Identity> Argument { get; set; } = [];

    /// <summary>
    /// Single references have no initializer and hold their type's default until assigned, so
    /// readers must expect an unset reference.
    /// </summary>
    public Identity InstantiatedType { get; set; }

    public Identity Function { get; set; }

    public Identity Result { get; set; }

    /// <summary>
    /// Flags default to false, so a record built without setting a flag looks the same as one that
    /// set it to false.
    /// </summary>
    public bool IsModelLevelEvaluable { get; set; }

    public IEnumerable<Identity> Behavior { get; set; } = [];

    public IEnumerable<Identity> Parameter { get; set; } = [];

    public Identity OwningType { get; set; }

    public bool IsUnique { get; set; }

    public bool IsOrdered { get; set; }

    public IEnumerable<Identity> Type { get; set; } = [];

    public IEnumerable<Identity> OwnedRedefinition { get; set; } = [];

    public IEnumerable<Identity> OwnedSubsetting { get; set; } = [];

    public Identity OwningFeatureMembership { get; set; }

    public bool IsComposite { get; set; }

    public bool IsEnd { get; set; }

    public Identity EndOwningType { get; set; }

    public IEnumerable<Identity> OwnedTyping { get; set; } = [];

    public IEnumerable<Identity> FeaturingType { get; set; } = [];

    public IEnumerable<Identity> OwnedTypeFeaturing { get; set; } = [];

    public bool IsDerived { get; set; }

    public IEnumerable<Identity> ChainingFeature { get; set; } = [];

    public IEnumerable<Identity> OwnedFeatureInverting { get; set; } = [];

    public IEnumerable<Identity> OwnedFeatureChaining { get; set; } = [];

    public bool IsPortion { get; set; }

    public bool IsVariable { get; set; }

    public bool IsConstant { get; set; }

    public Identity OwnedReferenceSubsetting { get; set; }

    public Identity FeatureTarget { get; set; }

    public Identity CrossFeature { get; set; }

    /// <summary>
    /// Until assigned, this holds the enum's zero value.
    /// </summary>
    public FeatureDirectionKind Direction { get; set; }

    public Identity OwnedCrossSubsetting { get; set; }

    public IEnumerable<Identity> OwnedSpecialization { get; set; } = [];

    public IEnumerable<Identity> OwnedFeatureMembership { get; set; } = [];

    public IEnumerable<Identity> Feature { get; set; } = [];

    public IEnumerable<Identity> OwnedFeature { get; set; } = [];

    public IEnumerable<Identity> Input { get; set; } = [];

    public IEnumerable<Identity> Output { get; set; } = [];

    public bool IsAbstract { get; set; }

    public IEnumerable<Identity> InheritedMembership { get; set; } = [];

    public IEnumerable<Identity> EndFeature { get; set; } = [];

    public IEnumerable<Identity> OwnedEndFeature { get; set; } = [];

    public bool IsSufficient { get; set; }

    public Identity OwnedConjugator { get; set; }

    public bool IsConjugated { get; set; }

    public IEnumerable<Identity> InheritedFeature { get; set; } = [];

    public Identity Multiplicity { get; set; }

    public IEnumerable<Identity> UnioningType { get; set; } = [];

    public IEnumerable<Identity> OwnedIntersecting { get; set; } = [];

    public IEnumerable<Identity> IntersectingType { get; set; } = [];

    public IEnumerable<Identity> OwnedUnioning { get; set; } = [];

    public IEnumerable<Identity> OwnedDisjoining { get; set; } = [];

    public IEnumerable<Identity> FeatureMembership { get; set; } = [];

    public IEnumerable<Identity> DifferencingType { get; set; } = [];

    public IEnumerable<Identity> OwnedDifferencing { get; set; } = [];

    public IEnumerable<Identity> DirectedFeature { get; set; } = [];

    public IEnumerable<Identity> Membership { get; set; } = [];

    public IEnumerable<Identity> OwnedImport { get; set; } = [];

    public IEnumerable<Identity> Member { get; set; } = [];

    public IEnumerable<Identity> OwnedMember { get; set; } = [];

    public IEnumerable<Identity> OwnedMembership { get; set; } = [];

    public IEnumerable<Identity> ImportedMembership { get; set; } = [];

    public Identity OwningMembership { get; set; }

    public Identity OwningRelationship { get; set; }

    public Identity OwningNamespace { get; set; }

    /// <summary>
    /// The identifier is a plain string rather than an Identity, and it is null until set.
    /// </summary>
    public string ElementId { get; set; }

    public IEnumerable<Identity> OwnedRelationship { get; set; } = [];

    public Identity Owner { get; set; }

    public IEnumerable<Identity> OwnedElement { get; set; } = [];

    public IEnumerable<Identity> Documentation { get; set; } = [];

    public IEnumerable<Identity> OwnedAnnotation { get; set; } = [];

    public IEnumerable<Identity> TextualRepresentation { get; set; } = [];

    /// <summary>
    /// Aliases are kept as raw id strings, not as Identity references.
    /// </summary>
    public IEnumerable<string> AliasIds { get; set; } = [];

    public string DeclaredShortName { get; set; }

    public string DeclaredName { get; set; }

    public string ShortName { get; set; }

    public string Name { get; set; }

    public string QualifiedName { get; set; }

    public bool IsImpliedIncluded { get; set; }

    public bool IsLibraryElement { get; set; }

    /// <summary>
    /// This is null until set.
    /// </summary>
    public string Operator { get; set; }
}
