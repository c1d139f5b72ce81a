/*
 * Diff rule for IMyReception whose constructor registers just the Signal property with the base
 * class.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;

internal class ReceptionDiffRule : AbstractDiffRule<IMyReception>
{
    public ReceptionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyReception.Signal), myModelObject => myModelObject.Signal);
    }
}
