/*
 * Configures diffing for IMyTimeConstraint: the constructor registers named getters for
 * Specification and FirstEvent, passing each property name as a string beside its lambda.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

internal class TimeConstraintDiffRule : AbstractDiffRule<IMyTimeConstraint>
{
    public TimeConstraintDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff("Specification", obj => obj.Specification);
        AddPropertyDiff("FirstEvent", obj => obj.FirstEvent);
    }
}
