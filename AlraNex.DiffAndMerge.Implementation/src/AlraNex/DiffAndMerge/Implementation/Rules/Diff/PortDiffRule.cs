/*
 * Sets up a diff rule for IMyPort by registering six named selectors with AddPropertyDiff in the
 * constructor, covering three flags, two interface sets and RedefinedPort.
 */
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using Microsoft.Extensions.Logging;



namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal class PortDiffRule : AbstractDiffRule<IMyPort>
{
    public PortDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("IsBehavior", p => p.IsBehavior);
        AddPropertyDiff("IsService", p => p.IsService);
        AddPropertyDiff("IsConjugated", p => p.IsConjugated);
        // ProvidedInterfaces and RequiredInterfaces are the two registrations here that pass false
        // as the third argument.
        AddPropertyDiff("ProvidedInterfaces", p => p.ProvidedInterfaces, false);
        AddPropertyDiff("RedefinedPort", p => p.RedefinedPort);
        AddPropertyDiff("RequiredInterfaces", p => p.RequiredInterfaces, false);
    }

}
