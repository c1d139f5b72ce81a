/*
 * Compares subclassifications by both ends, the superclassifier and the subclassifier, each
 * registered with a selector. The owning classifier is excluded as derived.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class SubclassificationDiffRule : AbstractDiffRule<IMySubclassification>
{
    public SubclassificationDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMySubclassification.Superclassifier), o => o.Superclassifier);
        AddPropertyDiff(nameof(IMySubclassification.Subclassifier), o => o.Subclassifier);
        IgnoreProperty(nameof(IMySubclassification.OwningClassifier), "We don't diff derived properties");
    }
}
