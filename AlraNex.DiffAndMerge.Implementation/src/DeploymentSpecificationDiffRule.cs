/*
 * Compares the deployment and execution locations of a deployment specification and excludes its
 * deployment property from comparison.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using Microsoft.Extensions.Logging;

class DeploymentSpecificationDiffRule : AbstractDiffRule<IMyDeploymentSpecification>
{

    /// <summary>
    /// The base constructor runs first, so the logger factory is handed over before any property is
    /// ignored or registered.
    /// </summary>
    public DeploymentSpecificationDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMyDeploymentSpecification.Deployment), "No reason defined");
        AddPropertyDiff(nameof(IMyDeploymentSpecification.DeploymentLocation), obj => obj.DeploymentLocation);
        AddPropertyDiff(nameof(IMyDeploymentSpecification.ExecutionLocation), obj => obj.ExecutionLocation);
    }
}
