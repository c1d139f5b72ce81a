/*
 * Diff rule for IMyAbstraction: the constructor forwards the logger factory to AbstractDiffRule
 * and then adds a single Mapping property diff.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class AbstractionDiffRule : AbstractDiffRule<IMyAbstraction>
{
    public AbstractionDiffRule(ILoggerFactory logger)
        : base(logger)
    {
        AddPropertyDiff("Mapping", x => x.Mapping);
    }
}
