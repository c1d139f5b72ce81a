/*
 * Compares the Effect, IsException, IsStream, DefaultValue and Direction properties of two
 * parameters through the inherited CheckPropertySave helper. Each call receives the entry returned
 * by the previous one, and the final entry is returned, so the results are recorded in this fixed
 * order.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Classes;

/// <summary>
/// Diff rule for IMyParameter.
/// </summary>
internal class ParameterDiffRule : AbstractDiffRule<IMyParameter>
{
    public ParameterDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyParameter left, IMyParameter right, ICollection<InformationEntry> additionalInformation)
    {
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyParameter.Effect), left, right, elem => elem.Effect, additionalInformation);
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyParameter.IsException), left, right, elem => elem.IsException, additionalInformation);
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyParameter.IsStream), left, right, elem => elem.IsStream, additionalInformation);
        // DefaultValue is passed as the parameter's own value, and how it is compared is decided
        // by CheckPropertySave.
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyParameter.DefaultValue), left, right, elem => elem.DefaultValue, additionalInformation);
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyParameter.Direction), left, right, elem => elem.Direction, additionalInformation);

        return diffEntry;
    }
}
