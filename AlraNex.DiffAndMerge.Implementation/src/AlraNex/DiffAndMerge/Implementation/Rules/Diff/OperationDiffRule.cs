/*
 * Sets up a diff rule for IMyOperation by registering four named selectors with AddPropertyDiff
 * during construction, before any caller can use the rule.
 */
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;



namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal class OperationDiffRule : AbstractDiffRule<IMyOperation>
{
    public OperationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        // Only this registration passes false as the third argument; the other three use the
        // two-argument form.
        AddPropertyDiff("RedefinedOperations", p => p.RedefinedOperations, false);
        AddPropertyDiff("IsQuery", p => p.IsQuery);
        AddPropertyDiff("Interface", p => p.Interface);
        AddPropertyDiff("Class", p => p.Class);
    }

}
