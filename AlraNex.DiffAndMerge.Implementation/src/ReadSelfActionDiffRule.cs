/*
 * Sets up the diff rule for IMyReadSelfAction, which registers only Result for comparison through
 * the base class AddPropertyDiff.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;

internal class ReadSelfActionDiffRule : AbstractDiffRule<IMyReadSelfAction>
{
    public ReadSelfActionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyReadSelfAction.Result), myModelObject => myModelObject.Result);
    }
}
