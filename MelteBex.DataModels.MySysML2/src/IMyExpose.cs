using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Abstraction representing Expose of Import.
  /// </summary>
  public interface IMyExpose : IMyImport, IMyRelationship, IMySysMLElement, IModelObject
  {
    /// <summary>
    /// Visibility of the Expose.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0)]
    VisibilityKind Visibility { get; }

    /// <summary>
    /// Is import all of the Expose.
    /// </summary>
    [Constraint(UpperBound = 1, LowerBound = 0)]
    bool IsImportAll { get; set; }
  }
}
