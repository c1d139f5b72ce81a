/*
 * Compares the multiplicity settings of two versions of a model element and records them on a diff
 * entry. Diff checks IsOrdered, IsUnique, Lower and Upper in turn through the inherited
 * CheckPropertySave helper, passing it the property name and a selector for each.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Classes;

internal class MultiplicityElementDiffRule : AbstractDiffRule<IMyMultiplicityElement>
{
    public MultiplicityElementDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }
    
    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyMultiplicityElement left, IMyMultiplicityElement right, ICollection<InformationEntry> additionalInformation)
    {
        // Each call is handed the entry returned by the previous one, so the four results build up
        // on one chain and the last entry is returned.
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyMultiplicityElement.IsOrdered), left, right,elem => elem.IsOrdered, additionalInformation);
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyMultiplicityElement.IsUnique), left, right,elem => elem.IsUnique, additionalInformation);
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyMultiplicityElement.Lower), left, right,elem => elem.Lower, additionalInformation);
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyMultiplicityElement.Upper), left, right,elem => elem.Upper, additionalInformation);

        return diffEntry;
    }
}
