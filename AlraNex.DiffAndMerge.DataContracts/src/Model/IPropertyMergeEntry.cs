/*
 * Declares the state of one property in a merge: its identifier, its diff states, a merge decision
 * and a user override, two custom text values, and a Reset that takes a new override.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Service;

namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    public interface IPropertyMergeEntry
    {
        /// <summary>
        /// Get-only, unlike MergeInfo and UserOverride, which can be set directly.
        /// </summary>
        MergeState ResultingMergeState { get; }
        PropertyIdentifier Id { get; set; }
        TinyKeyValueList<DiffState> DiffState { get; }
        MergeState MergeInfo { get; set; }
        MergeState UserOverride { get; set; }
        string CustomValue { get; set; }
        string CustomNotesValue { get; set; }
        void Reset(MergeState userOverride);
    }
}
