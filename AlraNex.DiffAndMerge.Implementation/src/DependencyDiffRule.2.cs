/*
 * Diff rule for Dependency elements. Diff runs the Client check and then the Supplier check,
 * giving each one the entry the previous step returned, and returns the last entry.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

/// <summary>
/// Compares if two elements of type Dependency have the same client and supplier
/// </summary>
internal class DependencyDiffRule : AbstractDiffRule<IMyDependency>
{
    public DependencyDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

    /// <summary>
    /// The parent is reassigned after every call; returning the original argument instead would
    /// discard any entry the checks return in its place.
    /// </summary>
    public override DiffEntryItem Diff(DiffEntryItem parent, IMyDependency leftElement, IMyDependency rightElement, ICollection<InformationEntry> information)
    {
        parent = this.CheckPropertySave(parent, "Client", leftElement, rightElement, obj => obj.Client, information);
        parent = this.CheckPropertySave(parent, "Supplier", leftElement, rightElement, obj => obj.Supplier, information);
        return parent;
    }
}
