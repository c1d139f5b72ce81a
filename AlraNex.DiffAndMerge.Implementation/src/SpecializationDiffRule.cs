/*
 * Configures specialization comparison to exclude the owning type along with the general and
 * specific ends. No property is registered, unlike the subclassification and redefinition rules,
 * which compare their ends.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class SpecializationDiffRule : AbstractDiffRule<IMySpecialization>
{
    public SpecializationDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMySpecialization.OwningType), "We don't diff derived properties");
        IgnoreProperty(nameof(IMySpecialization.General), "We don't diff derived properties");
        IgnoreProperty(nameof(IMySpecialization.Specific), "We don't diff derived properties");
    }
}
