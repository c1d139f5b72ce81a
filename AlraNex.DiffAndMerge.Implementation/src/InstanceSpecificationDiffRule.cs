/*
 * Diff rule for IMyInstanceSpecification objects that registers comparisons of Specification,
 * Slots and Classifiers with the base rule during construction.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

internal class InstanceSpecificationDiffRule : AbstractDiffRule<IMyInstanceSpecification>
{
    public InstanceSpecificationDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyInstanceSpecification.Specification), self => self.Specification);
        // Slots and Classifiers pass false as a third argument, which the Specification
        // registration leaves out.
        AddPropertyDiff(nameof(IMyInstanceSpecification.Slots), self => self.Slots, false);
        AddPropertyDiff(nameof(IMyInstanceSpecification.Classifiers), self => self.Classifiers, false);
    }
}
