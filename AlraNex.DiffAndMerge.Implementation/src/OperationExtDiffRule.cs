/*
 * Compares only the Code property of two extended operations through the inherited
 * CheckPropertySave helper. The entry that this call returns is handed back as the result.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Classes;

/// <summary>
/// Diff rule for OperationExt class
/// </summary>
internal class OperationExtDiffRule : AbstractDiffRule<IMyOperationExt>
{
    public OperationExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyOperationExt left, IMyOperationExt right, ICollection<InformationEntry> additionalInformation)
    {
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyOperationExt.Code), left, right, elem => elem.Code, additionalInformation);

        return diffEntry;
    }
}
