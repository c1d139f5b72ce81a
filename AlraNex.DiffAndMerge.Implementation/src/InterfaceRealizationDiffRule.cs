/*
 * Hands the two properties of IMyInterfaceRealization, Contract and ImplementingClassifier, to
 * AddPropertyDiff in the constructor, each with a nameof name and a reading lambda, leaving every
 * option at its default.
 */
using MelteBex.DataModels.MyUml.Uml2.Classes;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;

internal class InterfaceRealizationDiffRule : AbstractDiffRule<IMyInterfaceRealization>
{
    public InterfaceRealizationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
        AddPropertyDiff(nameof(IMyInterfaceRealization.Contract), x => x.Contract);
        AddPropertyDiff(nameof(IMyInterfaceRealization.ImplementingClassifier), x => x.ImplementingClassifier);
    }
}
