/*
 * Exposes an operator expression's operator string, read from and written to the intermediate
 * object's property store.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
  public class MyCollectExpression : MyOperatorExpression, IMyCollectExpression
  {
    public MyCollectExpression(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public string Operator
    {
      get => IntermediateObject.GetPropertyValue<string>(MetaData.CollectExpression, MetaData.CollectExpression_Operator);
      // The setter stores AddOrUpdateProperty's return value back into IntermediateObject, so
      // later reads go through the returned object.
      set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(MetaData.CollectExpression, MetaData.CollectExpression_Operator, value.ToInvariantString());
    }
  }
}
