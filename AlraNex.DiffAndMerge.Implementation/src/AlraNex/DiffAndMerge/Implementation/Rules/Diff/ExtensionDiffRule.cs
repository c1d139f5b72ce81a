/*
 * Checks two properties of a profile extension, IsAbstract and then MetaClass, by running the base
 * and branch extension through the same helper and passing the result from one call into the next.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class ExtensionDiffRule : AbstractDiffRule<IMyExtension>
    {
        public ExtensionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        public override DiffEntryItem Diff(DiffEntryItem result, IMyExtension baseExtension, IMyExtension branchExtension, ICollection<InformationEntry> information)
        {
            result = CheckPropertySave(result, nameof(IMyExtension.IsAbstract), baseExtension, branchExtension, x => x.IsAbstract, information);
            // This call receives the item returned by the IsAbstract check rather than the
            // original argument, so both checks act on one chain of results.
            result = CheckPropertySave(result, nameof(IMyExtension.MetaClass), baseExtension, branchExtension, x => x.MetaClass, information);
            return result;
        }
    }
}
