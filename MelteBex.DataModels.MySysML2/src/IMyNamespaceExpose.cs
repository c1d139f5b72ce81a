/*
 * Declares namespace expose as both a namespace import and an expose.
 */
namespace MelteBex.DataModels.MySysML2;

public interface IMyNamespaceExpose : IMyNamespaceImport, IMyExpose
{
}
