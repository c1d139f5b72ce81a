using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing Documentation of Documentation.
  /// </summary>
  public interface IMyDocumentation : IMyComment, IMyAnnotatingElement, IMySysMLElement, IModelObject
  {
    /// <summary>
    /// DocumentedElement of the Documentation.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 1, IsDerived = true)]
    IMySysMLElement DocumentedElement { get; }
  }
}
