using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace AlraNex.DiffAndMerge.Implementation.Internal.Merge;

/// <summary>
/// UseFromBranch defaults to user mode with no whitelist.
/// </summary>
public interface IDependencyResolver
{
	/// <summary>
	/// refusedEntries is optional and defaults to null.
	/// </summary>
	void PreMerge(IEnumerable<DataContracts.Model.MergeEntry> modifiedEntries, IPreMergeContext preMergeContext, PreMergeMode mode, HashSet<DataContracts.Model.MergeEntry> refusedEntries = null);
	/// <summary>
	/// Uses all elements from the branch and all their children from the base base and creates MergeEntries to take over the branch-version into the merge
	/// </summary>
	IEnumerable<DataContracts.Model.MergeEntry> UseFromBranch(IPreMergeContext preMergeContext, ICollection<Identifier> elements, Branch branch, bool recursive, IReadOnlyCollection<Identifier> whitelist = null, bool userMode = true);
}

/// <summary>
/// Passed as the mode argument of PreMerge.
/// </summary>
public enum PreMergeMode { Automatic, User }
