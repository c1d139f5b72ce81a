/*
 * Presents a connector end as a property. Its part-with-port link is stored as an optional
 * reference, and its role is not stored but derived from the connected element.
 */
using System;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CompositeStructure;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CompositeStructure;

internal class MyConnectorEnd : MyProperty, IMyConnectorEnd
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MyConnectorEnd"/> class.
    /// </summary>
    /// <param name="intermediateObject">The Core WeltaTro Element</param>
    /// <param name="facade">The Core WeltaTro Facade</param>
    public MyConnectorEnd(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public override AllUmlTypes UmlType => AllUmlTypes.ConnectorEnd;

    public IMyProperty PartWithPort
    {
        get
        {
            // Read and written under the same ConnectorEnd_partWithPort name, so a value set here
            // round-trips through the nullable lookup.
            return GetNullableSingleReference<IMyProperty>(Names.ConnectorEnd_partWithPort);
        }
        set
        {
            AddReference(Names.ConnectorEnd_partWithPort, value);
        }
    }

    public IMyConnectableElement Role
    {
        // The as-cast yields null when ConnectedElement is missing or is not a connectable
        // element. Setting Role throws NotSupportedException, so the role can change only through
        // ConnectedElement.
        get { return ConnectedElement as IMyConnectableElement; }
        set { throw new NotSupportedException(); }
    }
}
