using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing ElementFilterMembership of ElementFilterMembership.
  /// </summary>
  public interface IMyElementFilterMembership : IMyOwningMembership, IMyMembership, IMyRelationship, IMySysMLElement, IModelObject
  {
    /// <summary>
    /// Condition of the ElementFilterMembership.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 1, IsDerived = true)]
    [Implementation(ImplementationType.Reference, "OwnedMemberElement")]
    IMyExpression Condition { get; }
  }
}
