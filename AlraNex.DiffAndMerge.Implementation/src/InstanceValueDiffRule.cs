/*
 * Diff rule for IMyInstanceValue objects whose constructor registers a single comparison, on the
 * Instance property, with the base AbstractDiffRule.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

internal class InstanceValueDiffRule : AbstractDiffRule<IMyInstanceValue>
{
    public InstanceValueDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyInstanceValue.Instance), self => self.Instance);
    }
}
