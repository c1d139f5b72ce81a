/*
 * Diff rule for extension ends that checks only the Type property of the base and branch end
 * through CheckPropertySave and returns the item that helper yields.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class ExtensionEndDiffRule : AbstractDiffRule<IMyExtensionEnd>
    {
        public ExtensionEndDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem result, IMyExtensionEnd baseExtensionEnd, IMyExtensionEnd branchExtensionEnd, ICollection<InformationEntry> information)
        {
            // Base and branch ends are passed in that order, together with the same information
            // collection the caller supplied.
            result = CheckPropertySave(result, nameof(IMyExtensionEnd.Type), baseExtensionEnd, branchExtensionEnd, x => x.Type, information);
            return result;
        }
    }
}
