/*
 * Compares the extended named-element properties of two elements: IsLeaf, UmlType, Alias and the
 * stereotypes. Each goes through the inherited CheckPropertySave helper, with the entry passed
 * from one call to the next.
 */
using System.Collections.Generic;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;

internal class NamedElementExtDiffRule : AbstractDiffRule<IMyNamedElementExt>
{
    public NamedElementExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyNamedElementExt left, IMyNamedElementExt right, ICollection<InformationEntry> additionalInformation)
    {
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyNamedElementExt.IsLeaf), left, right,
            elem => elem.IsLeaf, additionalInformation);
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyNamedElementExt.UmlType), left, right,
            elem => elem.UmlType, additionalInformation);
        // The primary stereotype is compared by name only, and a missing stereotype becomes an
        // empty string, so null and a stereotype with an empty name look the same.
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyNamedElementExt.Stereotype), left, right,
            elem => (elem.Stereotype == null) ? "" : elem.Stereotype.Name, additionalInformation);
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyNamedElementExt.Alias), left, right,
            elem => elem.Alias, additionalInformation);
        // The stereotype list is reduced to its names, so only the names take part in the
        // comparison.
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyNamedElementExt.Stereotypes), left, right,
            elem => elem.Stereotypes.Select(x => x.Name), additionalInformation);

        return diffEntry;
    }
}
