using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Deployments;

/// <summary>
/// A node that reports itself as a device. Everything else, including deployments and nested nodes,
/// is inherited from the node wrapper.
/// </summary>
internal class MyDevice : MyNode, IMyDevice
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MyDevice"/> class.
    /// </summary>
    /// <param name="intermediateObject">The Core WeltaTro Element</param>
    /// <param name="facade">The Core WeltaTro Facade</param>
    public MyDevice(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    /// <summary>
    /// Overrides the node kind so tools classify this element as a device.
    /// </summary>
    public override AllUmlTypes UmlType => AllUmlTypes.Device;
}
