/*
 * Compares a constraint's specification and its constrained elements. Only the constrained
 * elements are registered with the extra false argument.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

class ConstraintDiffRule : AbstractDiffRule<IMyConstraint>
{
    public ConstraintDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyConstraint.Specification), obj => obj.Specification);
        AddPropertyDiff(nameof(IMyConstraint.ConstrainedElements), obj => obj.ConstrainedElements, false);
    }
}
