/*
 * Wraps an intermediate object as a class, adding no behaviour beyond what the classifier base
 * provides.
 */
using MelteBex.WeltaTro.Contracts;
using MelteBex.DataModels.MySysML2;

namespace MelteBex.WeltaTro.Facade.SysML2
{
  public class MyClass : MyClassifier, IMyClass
  {
    public MyClass(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }
  }
}
