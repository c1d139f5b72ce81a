using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing Connector of ConnectorAsUsage.
  /// </summary>
  public interface IMyConnector : IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyRelationship
  {
    /// <summary>
    /// Related features of the RelatedElements.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    [Implementation(ImplementationType.Reference, "RelatedElement")]
    System.Collections.Generic.IEnumerable<IMyFeature> RelatedFeature { get; }

    /// <summary>
    /// Associations of the ConnectorAsUsage.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    [Implementation(ImplementationType.Reference, "Type")]
    System.Collections.Generic.IEnumerable<IMyAssociation> Association { get; }

    /// <summary>
    /// Features of the ConnectionEnds.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    [Implementation(ImplementationType.Subsetting, "EndFeature")]
    System.Collections.Generic.IEnumerable<IMyFeature> ConnectorEnd { get; }

    /// <summary>
    /// Feature of the SourceEnd.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0, IsDerived = true)]
    [Implementation(ImplementationType.Reference, "Source")]
    IMyFeature SourceFeature { get; }

    /// <summary>
    /// Features of the TargetEnds.
    /// </summary>
    [Constraint(UpperBound = uint.MaxValue, LowerBound = 0, IsDerived = true)]
    [Implementation(ImplementationType.Reference, "Target")]
    System.Collections.Generic.IEnumerable<IMyFeature> TargetFeature { get; }

    /// <summary>
    /// Default type of the ConnectorUsages.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0, IsDerived = true)]
    IMyType DefaultFeaturingType { get; }
  }
}
