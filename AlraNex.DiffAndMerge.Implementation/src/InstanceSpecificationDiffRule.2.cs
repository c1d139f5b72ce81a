/*
 * Diff rule for InstanceSpecification elements. Diff checks Specification with CheckPropertySave
 * and then Slots and Classifiers with the enumerable helper. It feeds each call the entry returned
 * by the previous one and returns the last.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

/// <summary>
/// Compares if two elements of type InstanceSpecification have the same Classfier, Slot and Specification
/// </summary>
internal class InstanceSpecificationDiffRule : AbstractDiffRule<IMyInstanceSpecification>
{
    public InstanceSpecificationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) { }

    public override DiffEntryItem Diff(DiffEntryItem parent, IMyInstanceSpecification leftElement, IMyInstanceSpecification rightElement, ICollection<InformationEntry> information)
    {
        parent = this.CheckPropertySave(parent, "Specification", leftElement, rightElement, obj => obj.Specification, information);
        // The checks run in the order Specification, Slots, Classifiers, which differs from the
        // order in the summary. Reordering them changes which entry each later check receives.
        parent = CheckPropertySaveEnumerableIMyNamedElement(parent, "Slots", leftElement, rightElement, obj => obj.Slots, information);
        parent = CheckPropertySaveEnumerableIMyNamedElement(parent, "Classifiers", leftElement, rightElement, obj => obj.Classifiers, information);
        return parent;
    }
}
