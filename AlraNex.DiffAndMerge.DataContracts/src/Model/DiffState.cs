using System;

namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary>
    /// Describes the DifferenceState between two individual (or one and two) objects of the Aggregated Difference Item
    /// </summary>
    [Flags]
    public enum DiffState
    {
        // Caller names for Unmodified, Removed, New, SubElementModified, Nonexistence; declared first so that ToString keeps giving Unmodified.
        Identical = 2,
        Unchanged = 2,
        Deleted = 0x08,
        Added = 0x80,
        Created = 0x80,
        ModifiedSub = 0x10,
        ChildModified = 0x10,
        Nonexistent = 0x04,
        /// <summary>
        /// Starts at 0x01, so default(DiffState) is 0 and matches no named state.
        /// </summary>
        Unknown = 0x01,
        Unmodified = 0x02,
        Nonexistence = 0x04,
        Removed = 0x08,
        SubElementModified = 0x10,
        Modified = 0x20,
        Moved = 0x40,
        New = 0x80,
    }
}
