/*
 * Builds, at construction, the single compared property of component extension objects.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Components;
using Microsoft.Extensions.Logging;

class ComponentExtDiffRule : AbstractDiffRule<IMyComponentExt>
{
    public ComponentExtDiffRule(ILoggerFactory loggerFactory)
        :base(loggerFactory)
    {
        // The third argument false sets this apart from the two-argument registrations elsewhere.
        AddPropertyDiff(nameof(IMyComponentExt.Classifiers), obj => obj.Classifiers, false);
    }
}
