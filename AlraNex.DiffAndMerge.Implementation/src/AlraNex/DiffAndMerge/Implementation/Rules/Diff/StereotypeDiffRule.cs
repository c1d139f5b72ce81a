/*
 * Diff rule for stereotypes that checks only the Profile property of a base and branch stereotype
 * and returns the item produced by CheckPropertySave.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class StereotypeDiffRule : AbstractDiffRule<IMyStereotype>
    {
        public StereotypeDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem result, IMyStereotype baseStereotype, IMyStereotype branchStereotype, ICollection<InformationEntry> information)
        {
            // The selector reads Profile from each side, and the name string comes from nameof, so
            // it cannot drift from the selected member.
            result = CheckPropertySave(result, nameof(IMyStereotype.Profile), baseStereotype, branchStereotype, x => x.Profile, information);
            return result;
        }
    }
}
