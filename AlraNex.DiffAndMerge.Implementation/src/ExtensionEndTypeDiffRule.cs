/*
 * Diff rule for IMyExtensionEnd objects; its constructor registers one property comparison, on
 * Type, and passes the logger factory on to the base rule.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

internal sealed class ExtensionEndTypeDiffRule : AbstractDiffRule<IMyExtensionEnd>
{
    public ExtensionEndTypeDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyExtensionEnd.Type), self => self.Type);
    }
}
