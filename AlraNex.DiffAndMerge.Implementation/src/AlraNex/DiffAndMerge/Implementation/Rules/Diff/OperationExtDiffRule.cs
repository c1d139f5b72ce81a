/*
 * Sets up a diff rule for IMyOperationExt that registers only its Code member with
 * AddPropertyDiff.
 */
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;



namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal class OperationExtDiffRule : AbstractDiffRule<IMyOperationExt>
{
    public OperationExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("Code", p => p.Code);
    }

}
