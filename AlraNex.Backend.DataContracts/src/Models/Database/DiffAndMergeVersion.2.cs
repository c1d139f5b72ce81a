namespace AlraNex.Backend.DataContracts.Models.Database
{
    /// <summary>
    /// Identifiers for the various model versions that can be present in a three-way merge and diff instance
    /// </summary>
    public enum DiffAndMergeVersion
    {
        /// <summary>
        /// Base model (common ancestor of two models, which should be merged)
        /// </summary>
        Base = 0,
        /// <summary>
        /// Branch a, which should be merged
        /// </summary>
        BranchA = 1,
        /// <summary>
        /// Branch b, which should be merges
        /// </summary>
        BranchB = 2,
        /// <summary>
        /// Target for merge result
        /// </summary>
        Output = 3,
    }
}
