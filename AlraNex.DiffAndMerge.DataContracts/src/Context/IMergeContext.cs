namespace AlraNex.DiffAndMerge.DataContracts.Context
{
    /// <summary>
    /// The context of the write step (see <see cref="MergeContext"/>); it adds nothing to the pre-merge context.
    /// </summary>
    public interface IMergeContext : IPreMergeContext
    {
    }
}
