using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

/// <summary>
/// Diff rule for elements of type Enumeration; it compares no properties of its own
/// </summary>
internal class EnumerationDiffRule : AbstractDiffRule<IMyEnumeration>
{
    public EnumerationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

    /// <summary>
    /// The parent node is returned unchanged, so two enumerations never add entries here. Their
    /// literals are compared by a separate rule.
    /// </summary>
    public override DiffEntryItem Diff(DiffEntryItem parent, IMyEnumeration leftElement, IMyEnumeration rightElement, ICollection<InformationEntry> information)
    {
        return parent;
    }
}
