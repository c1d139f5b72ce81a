/*
 * Diff rule for IMyGeneralizationSet objects that registers comparisons of IsCovering, IsDisjoint,
 * Powertype and Generalizations with the base rule during construction.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

internal class GeneralizationSetDiffRule : AbstractDiffRule<IMyGeneralizationSet>
{
    public GeneralizationSetDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyGeneralizationSet.IsCovering), self => self.IsCovering);
        AddPropertyDiff(nameof(IMyGeneralizationSet.IsDisjoint), self => self.IsDisjoint);
        AddPropertyDiff(nameof(IMyGeneralizationSet.Powertype), self => self.Powertype);
        // Generalizations is registered with an extra false argument, which the three
        // registrations above leave out; AddPropertyDiff decides what it changes.
        AddPropertyDiff(nameof(IMyGeneralizationSet.Generalizations), self => self.Generalizations, false);
    }
}
