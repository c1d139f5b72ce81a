/*
 * Sets up the diff rule for IMyReadVariableAction. Its constructor registers only the Result
 * property with AddPropertyDiff.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;

internal class ReadVariableActionDiffRule : AbstractDiffRule<IMyReadVariableAction>
{
    public ReadVariableActionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyReadVariableAction.Result), myModelObject => myModelObject.Result);
    }
}
