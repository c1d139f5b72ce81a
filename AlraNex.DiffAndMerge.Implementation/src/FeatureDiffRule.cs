using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

/// <summary>
/// Compares if two elements of type Feature have the same 'is static' value
/// </summary>
internal class FeatureDiffRule : AbstractDiffRule<IMyFeature>
{
    public FeatureDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

    /// <summary>
    /// Only IsStatic is compared. Any other differences between two features are left to other
    /// rules.
    /// </summary>
    public override DiffEntryItem Diff(DiffEntryItem parent, IMyFeature leftElement, IMyFeature rightElement, ICollection<InformationEntry> information)
    {
        // The parent node is returned as the check leaves it; nothing else is chained after it.
        parent = this.CheckPropertySave(parent, "IsStatic", leftElement, rightElement, obj => obj.IsStatic, information);
        return parent;
    }
}
