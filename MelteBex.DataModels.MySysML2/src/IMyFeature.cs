using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing Feature.
  /// </summary>
  public interface IMyFeature : IMyType, IMyNamespace, IMySysMLElement, IModelObject
  {
    /// <summary>
    /// Owning type of the Feature.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0, IsDerived = true)]
    IMyType OwningType { get; }

    /// <summary>
    /// Is unique of the Feature.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0)]
    bool IsUnique { get; set; }

    /// <summary>
    /// Is ordered of the Feature.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0)]
    bool IsOrdered { get; set; }

    /// <summary>
    /// Type of the Features.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyType> Type { get; }

    /// <summary>
    /// Owned redefinition of the Features.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyRedefinition> OwnedRedefinition { get; }

    /// <summary>
    /// Owned subsetting of the Features.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMySubsetting> OwnedSubsetting { get; }

    /// <summary>
    /// Owning feature membership of the Feature.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0, IsDerived = true)]
    [Implementation(ImplementationType.Feature, "OwningMembership")]
    IMyFeatureMembership OwningFeatureMembership { get; }

    /// <summary>
    /// Is composite of the Feature.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0)]
    bool IsComposite { get; set; }

    /// <summary>
    /// Is end of the Feature.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0)]
    bool IsEnd { get; set; }

    /// <summary>
    /// End owning type of the Feature.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0, IsDerived = true)]
    IMyType EndOwningType { get; }

    /// <summary>
    /// Owned typing of the Features.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyFeatureTyping> OwnedTyping { get; }

    /// <summary>
    /// Featuring type of the Feature.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyType> FeaturingType { get; }

    /// <summary>
    /// Owned type featuring of the Features.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyTypeFeaturing> OwnedTypeFeaturing { get; }

    /// <summary>
    /// Is derived of the Feature.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0)]
    bool IsDerived { get; set; }

    /// <summary>
    /// Chaining feature of the Features.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyFeature> ChainingFeature { get; }

    /// <summary>
    /// Owned feature inverting of the Features.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyFeatureInverting> OwnedFeatureInverting { get; }

    /// <summary>
    /// Owned feature chaining of the Features.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyFeatureChaining> OwnedFeatureChaining { get; }

    /// <summary>
    /// Is portion of the Feature.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0)]
    bool IsPortion { get; set; }

    /// <summary>
    /// Is variable of the Feature.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0)]
    bool IsVariable { get; set; }

    /// <summary>
    /// Is constant of the Feature.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0)]
    bool IsConstant { get; set; }

    /// <summary>
    /// Owned reference subsetting of the Feature.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0, IsDerived = true)]
    IMyReferenceSubsetting OwnedReferenceSubsetting { get; }

    /// <summary>
    /// Feature target of the Feature.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 1, IsDerived = true)]
    IMyFeature FeatureTarget { get; }

    /// <summary>
    /// Cross feature of the Feature.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0, IsDerived = true)]
    IMyFeature CrossFeature { get; }

    /// <summary>
    /// Direction of the Feature.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0)]
    FeatureDirectionKind Direction { get; set; }

    /// <summary>
    /// Owned cross subsetting of the Feature.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0, IsDerived = true)]
    IMyCrossSubsetting OwnedCrossSubsetting { get; }

    // Implementation of operation = 'directionFor(Type : Type[0..1])', Derived = 'false' 
    FeatureDirectionKind DirectionFor(IMyType Type);

    // Implementation of operation = 'effectiveShortName()', Derived = 'false' 
    string EffectiveShortName();

    // Implementation of operation = 'effectiveName()', Derived = 'false' 
    string EffectiveName();

    // Implementation of operation = 'namingFeature()', Derived = 'false' 
    IMyFeature NamingFeature();

    // Implementation of operation = 'supertypes(excludeImplied : Boolean[0..1])', Derived = 'false' 
    System.Collections.Generic.IEnumerable<IMyType> Supertypes(bool ExcludeImplied);

    // Implementation of operation = 'redefines(redefinedFeature : Feature[0..1])', Derived = 'false' 
    bool Redefines(IMyFeature RedefinedFeature);

    // Implementation of operation = 'redefinesFromLibrary(libraryFeatureName : String[0..1])', Derived = 'false' 
    bool RedefinesFromLibrary(string LibraryFeatureName);

    // Implementation of operation = 'subsetsChain(first : Feature[0..1], second : Feature[0..1])', Derived = 'false' 
    bool SubsetsChain(IMyFeature First, IMyFeature Second);

    // Implementation of operation = 'isCompatibleWith(otherType : Type[0..1])', Derived = 'false' 
    bool IsCompatibleWith(IMyType OtherType);

    // Implementation of operation = 'typingFeatures()', Derived = 'false' 
    System.Collections.Generic.IEnumerable<IMyFeature> TypingFeatures();

    // Implementation of operation = 'asCartesianProduct()', Derived = 'false' 
    System.Collections.Generic.IEnumerable<IMyType> AsCartesianProduct();

    // Implementation of operation = 'isCartesianProduct()', Derived = 'false' 
    bool IsCartesianProduct();

    // Implementation of operation = 'isOwnedCrossFeature()', Derived = 'false' 
    bool IsOwnedCrossFeature();

    // Implementation of operation = 'ownedCrossFeature()', Derived = 'false' 
    IMyFeature OwnedCrossFeature();

    // Implementation of operation = 'allRedefinedFeatures()', Derived = 'false' 
    System.Collections.Generic.IEnumerable<IMyFeature> AllRedefinedFeatures();

    // Implementation of operation = 'isFeaturedWithin(Type : Type[0..1])', Derived = 'false' 
    bool IsFeaturedWithin(IMyType Type);

    // Implementation of operation = 'canAccess(feature : Feature[0..1])', Derived = 'false' 
    bool CanAccess(IMyFeature Feature);

    // Implementation of operation = 'isFeaturingType(Type : Type[0..1])', Derived = 'false' 
    bool IsFeaturingType(IMyType Type);
  }
}
