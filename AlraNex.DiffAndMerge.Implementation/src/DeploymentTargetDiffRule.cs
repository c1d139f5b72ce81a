/*
 * Compares the deployed elements and deployments of a deployment target, with both collections
 * registered using the extra false argument.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using Microsoft.Extensions.Logging;

class DeploymentTargetDiffRule : AbstractDiffRule<IMyDeploymentTarget>
{

    public DeploymentTargetDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyDeploymentTarget.DeployedElements), obj => obj.DeployedElements, false);
        AddPropertyDiff(nameof(IMyDeploymentTarget.Deployments), obj => obj.Deployments, false);
    }
}
