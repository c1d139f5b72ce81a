using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Deployments;

/// <summary>
/// A class wrapper that adds deployment queries and nested nodes. Devices and execution
/// environments derive from it.
/// </summary>
internal class MyNode : MyClass, IMyNode
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MyNode"/> class.
    /// </summary>
    /// <param name="intermediateObject">The Core WeltaTro Element</param>
    /// <param name="facade">The Core WeltaTro Facade</param>
    public MyNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    public override AllUmlTypes UmlType => AllUmlTypes.Node;

    /// <summary>
    /// A lazily evaluated flattening of all deployed artifacts. Duplicates are kept when several
    /// deployments reference the same element.
    /// </summary>
    public IEnumerable<IMyNamedElement> DeployedElements => Deployments.SelectMany(deployment => deployment.DeployedArtifacts);

    public IEnumerable<IMyDeployment> Deployments => Connections.OfType<IMyDeployment>();

    /// <summary>
    /// Only directly owned nodes are returned, so nodes nested further down are not included.
    /// </summary>
    public IEnumerable<IMyNode> Nodes => OwnedElements.OfType<IMyNode>();
}
