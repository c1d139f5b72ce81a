using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing EndFeatureMembership of EndFeatureMembership.
  /// </summary>
  public interface IMyEndFeatureMembership : IMyFeatureMembership, IMyOwningMembership, IMyMembership, IMyRelationship, IMySysMLElement, IModelObject
  {
    /// <summary>
    /// Owned member feature of the EndFeatureMembership.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 1, IsDerived = true)]
    IMyFeature OwnedMemberFeature { get; }
  }
}
