/*
 * Exposes a collaboration through the facade, deriving its roles, parts and connectors by
 * filtering the elements it owns. Nothing is cached: each property builds a deferred LINQ query
 * over OwnedElements, so results reflect what is owned at the moment of enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.Components;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CompositeStructure;

internal class MyCollaboration : MyBehavioredClassifier, IMyCollaboration
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MyCollaboration"/> class.
    /// </summary>
    /// <param name="intermediateObject">The Core WeltaTro Element</param>
    /// <param name="facade">The Core WeltaTro Facade</param>
    public MyCollaboration(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public override AllUmlTypes UmlType => AllUmlTypes.Collaboration;

    /// <summary>
    /// Returns the Roles query itself, so both properties always yield the same elements.
    /// </summary>
    public IEnumerable<IMyConnectableElement> CollaborationRoles => Roles;

    public IEnumerable<IMyConnector> OwnedConnectors => OwnedElements.OfType<IMyConnector>();

    /// <summary>
    /// Keeps only owned properties with composite aggregation; a property with any other
    /// aggregation kind is left out.
    /// </summary>
    public IEnumerable<IMyProperty> Parts => OwnedElements.OfType<IMyProperty>().Where(property => property.AggregationKind == AggregationKinds.Composite);

    public IEnumerable<IMyConnectableElement> Roles => OwnedElements.OfType<IMyConnectableElement>();
}
