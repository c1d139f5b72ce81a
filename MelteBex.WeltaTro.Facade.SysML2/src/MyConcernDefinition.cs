/*
 * Treats a concern definition as a requirement definition, inheriting all behaviour and adding no
 * members.
 */
using MelteBex.WeltaTro.Contracts;
using MelteBex.DataModels.MySysML2;

namespace MelteBex.WeltaTro.Facade.SysML2
{
  public class MyConcernDefinition : MyRequirementDefinition, IMyConcernDefinition
  {
    public MyConcernDefinition(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

  }
}
