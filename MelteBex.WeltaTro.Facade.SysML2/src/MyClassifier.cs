/*
 * Adds to the type facade a view of its owned specializations narrowed to subclassifications,
 * recomputed lazily from OwnedSpecialization on each enumeration.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2
{
  public class MyClassifier : MyType, IMyClassifier
  {
    public MyClassifier(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public IEnumerable<IMySubclassification> OwnedSubclassification => OwnedSpecialization.OfType<IMySubclassification>();
  }
}
