/*
 * Declares a namespace import subtype that adds no members, so it imports memberships exactly as
 * its base namespace import does.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.SysML2
{
    public class MyNamespaceExpose : MyNamespaceImport, IMyNamespaceExpose
    {
        // Constructors
        public MyNamespaceExpose (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)  {}
    }
} // end namespace MelteBex.WeltaTro.Facade.SysML2
