/*
 * A test double for the packager's diff-and-merge interaction: it does no comparison or merge, but
 * records the repository, object ids and filter of each call and returns a preset merge result.
 */
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.Packager.Metadata;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;

#nullable enable
namespace AlraNex.Packager.Test;

public class PackagerAlraNexInteractionMock : IPackagerAlraNexInteraction
{
    /// <summary>
    /// Each Compare or Merge call appends one record in call order; the alias strings and the
    /// connection info are not recorded.
    /// </summary>
    public List<PackagerAlraNexMockInvocation> MergeInvocations = new();
    public List<PackagerAlraNexMockInvocation> CompareInvocations = new();

    /// <summary>
    /// Returned unchanged by every Merge call; set it before the code under test runs to simulate
    /// another outcome.
    /// </summary>
    public MergeResult MergeResult = MergeResult.Successful;

    public void Compare(IIntermediateRepository repository, ObjectId @base, ObjectId mine, string mineAlias, ObjectId theirs, string theirsAlias,
        List<MelteBex.DataModels.WeltaTro.MetaData.Identifier> filter)
    {
        CompareInvocations.Add(new PackagerAlraNexMockInvocation(repository, @base, mine, theirs, filter));
    }

    public MergeResult Merge(IIntermediateRepository repository, ObjectId @base, ObjectId mine, string mineAlias, ObjectId theirs, string theirsAlias,
        List<MelteBex.DataModels.WeltaTro.MetaData.Identifier> filter, MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration.ConnectionInfo connectionInfo)
    {
        MergeInvocations.Add(new PackagerAlraNexMockInvocation(repository, @base, mine, theirs, filter));
        return MergeResult;
    }

    public void Reset()
    {
        MergeInvocations.Clear();
    }
}
