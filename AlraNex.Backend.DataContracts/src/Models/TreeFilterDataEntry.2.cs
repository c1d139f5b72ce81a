using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Models;

/// <summary>
/// In-memory data entry for mapping a "filter ID" to all information that is required to identify objects relevant to
/// the filter.
///
/// Note that keeping all filter data in memory will become a problem at some point is a model has a lot of objects that
/// match a query.
/// </summary>
public class TreeFilterDataEntry
{
	/// <summary>
	/// Mapping from root directories (i.e., the model sides) to the logged activity data for it.
	/// </summary>
	public Dictionary<string, TinyKeyValueList<ulong>> ActivityData { get; }

	/// <summary>
	/// Contains the query by which the filter was constructed. Can be used to reconstruct the filter.
	/// </summary>
	public ImpactedElementsQuery ElementsQuery { get; }

	/// <summary>
	/// The same as ElementsQuery but for the diagrams view.
	/// </summary>
	public ImpactedElementsQuery DiagramsQuery { get; }

	/// <summary>
	/// A list of all object IDs whose data should be included when applying the filter.
	/// </summary>
	public IReadOnlyCollection<string> Whitelist => ActivityData.Keys;

	/// <summary>
	/// The ID of the filter.
	/// </summary>
	public string FilterId { get; }

	/// <summary>
	/// Constructs an in-memory data entry for a given tree filter.
	/// </summary>
	/// <param name="filterId">The ID of the filter.</param>
	/// <param name="activityData">The logged activity data to store for this filter.</param>
	/// <param name="elementsQuery">The query that was used to construct the filter for the elements view.</param>
	/// <param name="diagramsQuery">The query that was used to construct the filter for the diagrams view.</param>
	public TreeFilterDataEntry(string filterId, Dictionary<string, TinyKeyValueList<ulong>> activityData, ImpactedElementsQuery elementsQuery, ImpactedElementsQuery diagramsQuery)
	{
		// The dictionary and both queries are stored by reference with no copy or null check;
		// callers must not mutate them afterwards.
		FilterId = filterId;
		ActivityData = activityData;
		ElementsQuery = elementsQuery;
		DiagramsQuery = diagramsQuery;
	}
}
