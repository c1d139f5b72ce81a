/*
 * Configures diffing for IMySubstitution: the constructor registers named getters for Contract and
 * then SubstitutingClassifier, after passing the logger factory to the base.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Classes;

internal class SubstitutionDiffRule : AbstractDiffRule<IMySubstitution>
{
    public SubstitutionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff("Contract", obj => obj.Contract);
        AddPropertyDiff("SubstitutingClassifier", obj => obj.SubstitutingClassifier);
    }
}
