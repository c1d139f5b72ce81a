/*
 * Compares the properties specific to operations on two operations, passing the diff entry through
 * each check and returning the entry from the last check.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;

/// <summary>
/// Diff rule for Operation.
/// </summary>
internal class OperationDiffRule : AbstractDiffRule<IMyOperation>
{

    public OperationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyOperation left, IMyOperation right, ICollection<InformationEntry> additionalInformation)
    {
        // Redefined operations are a collection of named elements, so they go through the
        // dedicated enumerable helper instead of CheckPropertySave.
        diffEntry = CheckPropertySaveEnumerableIMyNamedElement(diffEntry, nameof(IMyOperation.RedefinedOperations), 
                                                            left, right, elem => elem.RedefinedOperations, additionalInformation);
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyOperation.IsQuery), left, right, elem => elem.IsQuery, additionalInformation);
        // Interface and Class are handed over as the owning objects themselves; how they are
        // compared is up to CheckPropertySave.
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyOperation.Interface), left, right, elem => elem.Interface, additionalInformation);
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyOperation.Class), left, right, elem => elem.Class, additionalInformation);

        return diffEntry;
    }
}
