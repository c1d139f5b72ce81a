/*
 * Compares only the result of a create-link-object action, and no properties are ignored here.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using Microsoft.Extensions.Logging;

class CreateLinkObjectActionDiffRule : AbstractDiffRule<IMyCreateLinkObjectAction>
{

    public CreateLinkObjectActionDiffRule(ILoggerFactory loggerFactory)
        :base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyCreateLinkObjectAction.Result) , obj => obj.Result);
    }
}
