/*
 * Makes no AddPropertyDiff call for IMyLinkAction and only excludes InputValues, passing a reason
 * string to IgnoreProperty.
 */
using MelteBex.DataModels.MyUml.Uml2.Actions;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;

internal class LinkActionDiffRule : AbstractDiffRule<IMyLinkAction>
{
    public LinkActionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
        IgnoreProperty(nameof(IMyLinkAction.InputValues), "Handled by structure");
    }
}
