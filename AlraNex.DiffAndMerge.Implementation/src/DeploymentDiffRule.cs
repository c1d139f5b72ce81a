/*
 * Compares a deployment's configurations, deployed artifacts and location.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using Microsoft.Extensions.Logging;

class DeploymentDiffRule : AbstractDiffRule<IMyDeployment>
{
    public DeploymentDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyDeployment.Configurations), obj => obj.Configurations);
        // Only the artifacts collection gets the extra false argument; the configurations above
        // are registered without it.
        AddPropertyDiff(nameof(IMyDeployment.DeployedArtifacts), obj => obj.DeployedArtifacts , false);
        AddPropertyDiff(nameof(IMyDeployment.Location), obj => obj.Location);
    }
}
