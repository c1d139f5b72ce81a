/*
 * Diff rule for profiles that checks only their OwnedStereotypes collection, using the enumerable
 * named-element variant of the helper rather than the single-value CheckPropertySave.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class ProfileDiffRule : AbstractDiffRule<IMyProfile>
    {
        public ProfileDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }

        /// <summary>
        /// profile1 goes to the helper in the base position and profile2 in the branch position,
        /// the same order the other rules use for base and branch.
        /// </summary>
        public override DiffEntryItem Diff(DiffEntryItem result, IMyProfile profile1, IMyProfile profile2, ICollection<InformationEntry> information)
        {
            result = CheckPropertySaveEnumerableIMyNamedElement(result, nameof(IMyProfile.OwnedStereotypes), profile1, profile2, x => x.OwnedStereotypes, information);
            return result;
        }
    }
}
