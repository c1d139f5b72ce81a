/*
 * Declares building the view data: caches, tree view models, and lists of changed elements and
 * diagrams, along with Is...Complete queries that report on them. Most of the builders take a
 * progress reporter and return a bool.
 */
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Interfaces
{
	public interface IViewDataService
	{
		bool IsCachingComplete();
		bool IsTreeGenerationComplete();
		bool IsChangedElementsComplete();
		bool IsChangedDiagramsComplete();

		/// <summary>
		/// TViewmodel appears in no parameter, so it cannot be inferred and a caller must name it
		/// explicitly; it must be a reference type.
		/// </summary>
		MergeGraph GenerateGraphForElements<TViewmodel>(
			HashSet<MergeEntry> startElements,
			ICollection<IViewDataRule> rules,
			MergeGraph preMergeGraph,
			IDictionary<string, MergeEntry> mergeEntriesList)
			where TViewmodel : class;

		void ResetCachedMergeEntries();

		bool GenerateTreeVms(HashSet<MergeEntry> elements, IProgress<DiffAndMergeProgress> progressAction);

		bool GetChangedElements(IProgress<DiffAndMergeProgress> progressAction);

		bool GetChangedDiagrams(IProgress<DiffAndMergeProgress> progressAction);

		/// <summary>
		/// Unlike the overload that takes progress and returns a bool, this one returns the entries
		/// directly, working from a nested string-keyed map of diff states and a pre-merge context.
		/// </summary>
		IEnumerable<MergeEntry> GetChangedElements(Dictionary<string, Dictionary<string, DiffState>> changedOwnedElements, IPreMergeContext preMergeContext);

		Dictionary<string, List<string>> GetDiagramsWithElement();

		Dictionary<MergeEntry, HashSet<string>> GetElementsOnDiagram();

		bool BuildCaches(IProgress<DiffAndMergeProgress> progress);

		void ClearCaches();
	}
}
