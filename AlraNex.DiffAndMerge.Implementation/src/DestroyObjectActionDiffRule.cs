/*
 * Compares a destroy-object action's two boolean flags and its target. The class is sealed, so no
 * subclass can add further properties.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using Microsoft.Extensions.Logging;

sealed class DestroyObjectActionDiffRule : AbstractDiffRule<IMyDestroyObjectAction>
{

    public DestroyObjectActionDiffRule(ILoggerFactory loggerFactory)
        :base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyDestroyObjectAction.IsDestroyLinks) , obj => obj.IsDestroyLinks);
        AddPropertyDiff(nameof(IMyDestroyObjectAction.IsDestroyOwnedObjects), obj => obj.IsDestroyOwnedObjects);
        AddPropertyDiff(nameof(IMyDestroyObjectAction.Target), obj => obj.Target);
    }
}
