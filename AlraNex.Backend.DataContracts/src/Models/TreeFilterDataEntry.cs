/*
 * Bundles one filter's result: its id, a map from key to activity data, and the queries used for
 * elements and for diagrams. Every value is fixed at construction and exposed through getters
 * only, but the dictionary and the queries are shared references, so edits made through them or by
 * the caller that passed them in show up here.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Models
{
    /// <summary>
    /// Class for managing and returning filtered data.
    /// </summary>
    public class TreeFilterDataEntry
    {
        private readonly Dictionary<string, TinyKeyValueList<ulong>> _activityData;
        private readonly ImpactedElementsQuery _elementsQuery;
        private readonly ImpactedElementsQuery _diagramsQuery;
        private readonly string _filterId;

        public TreeFilterDataEntry(string filterId, Dictionary<string, TinyKeyValueList<ulong>> activityData, ImpactedElementsQuery elementsQuery, ImpactedElementsQuery diagramsQuery)
        {
            _filterId = filterId;
            _activityData = activityData;
            _elementsQuery = elementsQuery;
            _diagramsQuery = diagramsQuery;
        }

        public Dictionary<string, TinyKeyValueList<ulong>> ActivityData
        {
            get { return _activityData; }
        }

        public ImpactedElementsQuery ElementsQuery
        {
            get { return _elementsQuery; }
        }

        public ImpactedElementsQuery DiagramsQuery
        {
            get { return _diagramsQuery; }
        }

        public IReadOnlyCollection<string> Whitelist
        {
            // A live view of the dictionary's keys, not a copy: adding or removing ActivityData
            // entries changes it. Reading it throws NullReferenceException if activityData was
            // null.
            get { return ActivityData.Keys; }
        }

        public string FilterId
        {
            get { return _filterId; }
        }
    }
}
