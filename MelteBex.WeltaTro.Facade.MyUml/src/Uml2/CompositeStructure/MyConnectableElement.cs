using System.Collections.Generic;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CompositeStructure;

/// <summary>
/// Base for elements that connectors can attach to.
/// </summary>
internal class MyConnectableElement : MyTypedElement, IMyConnectableElement
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MyConnectableElement"/> class.
    /// </summary>
    /// <param name="intermediateObject">The Core WeltaTro Element</param>
    /// <param name="facade">The Core WeltaTro Facade</param>
    public MyConnectableElement(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    /// <summary>
    /// Ends are found by reverse lookup: they are the connector ends whose reference points at this
    /// element. The element itself stores no list of ends.
    /// </summary>
    public IEnumerable<IMyConnectorEnd> Ends => GetInReferences<IMyConnectorEnd>(Names.ConnectableElement_end);
}
