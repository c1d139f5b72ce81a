using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    public enum MergeState
    {
        /// <summary>
        /// Unknown state, default if merge state is not determined
        /// </summary>
        Unknown = 0x0,
        /// <summary>
        /// Only UseA, UseB, UseBase and UseBoth map back to a Branch; the rest give None.
        /// </summary>
        UseA,
        UseB,
        UseBase,
        UseBoth,
        UserSupplied,
        Conflicted,
        UseAB,
        UseBA
    }
}
