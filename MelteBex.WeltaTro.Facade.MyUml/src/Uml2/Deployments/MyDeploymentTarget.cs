using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Deployments;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Deployments;

/// <summary>
/// Wraps a stored object as a deployment target. Deployments are derived from its connections, so
/// an element counts as deployed only through a deployment connection.
/// </summary>
internal class MyDeploymentTarget : MyNamedElement, IMyDeploymentTarget
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MyDeploymentTarget"/> class.
    /// </summary>
    /// <param name="intermediateObject">The Core WeltaTro Element</param>
    /// <param name="facade">The Core WeltaTro Facade</param>
    public MyDeploymentTarget(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
    {
    }

    /// <summary>
    /// Flattens every deployment's artifacts. An element reached by two deployments appears twice,
    /// because nothing removes duplicates.
    /// </summary>
    public IEnumerable<IMyNamedElement> DeployedElements => Deployments.SelectMany(deployment => deployment.DeployedArtifacts);

    /// <summary>
    /// Keeps only the connections that are deployments. Other connection kinds are silently
    /// dropped.
    /// </summary>
    public IEnumerable<IMyDeployment> Deployments => Connections.OfType<IMyDeployment>();
}
