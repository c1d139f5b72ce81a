/*
 * Diff rule for IMyArgument whose constructor adds property diffs for ValueSpecification and
 * Parameter, each read through its own selector lambda.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using Microsoft.Extensions.Logging;

internal class ArgumentDiffRule : AbstractDiffRule<IMyArgument>
{
    public ArgumentDiffRule(ILoggerFactory logger)
        : base(logger)
    {
        AddPropertyDiff("ValueSpecification", x => x.ValueSpecification);
        AddPropertyDiff("Parameter", x => x.Parameter);
    }
}
