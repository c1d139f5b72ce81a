/*
 * Represents a multiplicity; all its members come from MyFeature, and the constructor only passes
 * the intermediate object and facade to that base.
 */
namespace MelteBex.WeltaTro.Facade.SysML2;

public class MyMultiplicity : MyFeature, MelteBex.DataModels.MySysML2.IMyMultiplicity, MelteBex.DataModels.MySysML2.IMyFeature, MelteBex.DataModels.MySysML2.IMyType, MelteBex.DataModels.MySysML2.IMyNamespace, MelteBex.DataModels.MySysML2.IMySysMLElement, MelteBex.DataModels.WeltaTro.MetaData.IModelObject
{
  public MyMultiplicity(MelteBex.WeltaTro.Contracts.IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
  {
  }
}
