/*
 * Diff rule for the extended stereotype element that checks only its AppliesTo property between
 * base and branch through CheckPropertySave.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class StereotypeExtDiffRule : AbstractDiffRule<IMyStereotypeExt>
    {
        public StereotypeExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem result, IMyStereotypeExt baseStereotypeExt, IMyStereotypeExt branchStereotypeExt, ICollection<InformationEntry> information)
        {
            // The helper's return value replaces the argument, so the caller receives the helper's
            // output even when it is the same item that was passed in.
            result = CheckPropertySave(result, nameof(IMyStereotypeExt.AppliesTo), baseStereotypeExt, branchStereotypeExt, x => x.AppliesTo, information);
            return result;
        }
    }
}
