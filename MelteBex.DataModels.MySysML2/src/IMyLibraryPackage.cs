/*
 * Declares a package with a settable standard flag and an operation that returns its library
 * namespace.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyLibraryPackage : IMyPackage
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        bool IsStandard { get; set; }

        IMyNamespace LibraryNamespace();
    }
}
