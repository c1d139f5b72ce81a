/*
 * Declares a rule that adds related merge entries to a view, or excludes an entry from it.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Interfaces
{
	public interface IViewDataRule
	{
		IEnumerable<MergeEntry> AlsoInclude(MergeGraph preMergeGraph, MergeEntry entry, IDictionary<string, MergeEntry> mergeEntriesList);

		bool Exclude(MergeEntry entry);
	}
}
