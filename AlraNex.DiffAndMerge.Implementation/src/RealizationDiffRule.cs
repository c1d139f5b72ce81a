/*
 * Handles component realizations, despite the shorter class name, by comparing their abstraction
 * and realizing classifier.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Components;
using Microsoft.Extensions.Logging;

class RealizationDiffRule : AbstractDiffRule<IMyComponentRealization>
{
    public RealizationDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        // Both registrations use the two-argument form.
        AddPropertyDiff(nameof(IMyComponentRealization.Abstraction) , obj => obj.Abstraction);
        AddPropertyDiff(nameof(IMyComponentRealization.RealizingClassifier), obj => obj.RealizingClassifier);
    }
}
