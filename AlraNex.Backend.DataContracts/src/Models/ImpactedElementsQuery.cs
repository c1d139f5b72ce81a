/*
 * Describes the query behind a user's action in the main panel: a tree of filter expressions, sort
 * pairs, paging by index and page size, one or several keys, a mode, display flags and a raw query
 * string. The constructor makes sure DisplayFlags and Keys are never null on a new instance, while
 * Filter, Sort, Key and QueryString start null. CopyFrom builds a new query that reuses the
 * source's filter tree, sort list and display flags by reference instead of cloning them.
 */
using System;
using System.Collections.Generic;

namespace AlraNex.Backend.DataContracts.Models
{
#nullable enable

	/// <summary>
	/// Query associated with specific user's action in the main panel.
	/// </summary>
    [Serializable]
	public class ImpactedElementsQuery
	{
        /// <summary>
        /// Internal filter node for user's action.
        /// </summary>
		public class ExpressionNode
		{
			public string Expression { get; set; }
			/// <summary>
			/// Child nodes make this a recursive tree whose root is the query's Filter; LeafTerms
			/// holds values of any type.
			/// </summary>
			public List<ExpressionNode> Terms { get; set; }
			public List<object> LeafTerms { get; set; }
		}

        /// <summary>
        /// Pair for sorting.
        /// </summary>
		public class SortPair
		{
			public string Key { get; set; }
			public string Direction { get; set; }
		}

		private ExpressionNode _rootNode;
		private List<SortPair> _sorting;

		private int _index;
		private int _itemsPerPage;
		private List<string> _keys;
		private string _key;
		private QueryMode _mode;
		private DisplayFlags _displayFlags;

		private string _queryString;

        /// <summary>
        /// Constructor.
        /// </summary>
		public ImpactedElementsQuery()
		{
            // Created here so callers can read DisplayFlags and add to Keys without a null check.
            DisplayFlags = new DisplayFlags();
            Keys = new List<string>();
		}

		public ExpressionNode Filter
		{
			get { return _rootNode; }
			set { _rootNode = value; }
		}

		public List<SortPair> Sort
		{
			get { return _sorting; }
			set { _sorting = value; }
		}

		public int Index
		{
			get { return _index;  }
			set { _index = value;  }
		}

		public int ItemsPerPage
		{
			get { return _itemsPerPage; }
			set { _itemsPerPage = value; }
		}

		public List<string> Keys
		{
			get { return _keys;}
			set { _keys = value; }
		}

		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}

		public QueryMode Mode
		{
			get { return _mode; }
			set { _mode = value; }
		}

		public DisplayFlags DisplayFlags
        {
			get { return _displayFlags; }
			set { _displayFlags = value; }
		}

		public string QueryString
		{
			get { return _queryString;  }
			set { _queryString = value;  }
        }

		/// <summary>
		/// Copies only Mode, Filter, DisplayFlags, QueryString and Sort. Index and ItemsPerPage
		/// stay zero, Key stays null and Keys is a fresh empty list. A null source gives a default
		/// query instead of throwing.
		/// </summary>
		public static ImpactedElementsQuery CopyFrom(ImpactedElementsQuery query)
        {
			var newQuery = new ImpactedElementsQuery();

			if (query != null)
			{
				newQuery.Mode = query.Mode;
				// These are reference assignments, so the copy and the source share one filter
				// tree, one DisplayFlags object and one sort list; changing any of them through
				// one query shows in the other.
				newQuery.Filter = query.Filter;
				newQuery.DisplayFlags = query.DisplayFlags;
				newQuery.QueryString = query.QueryString;
				newQuery.Sort = query.Sort;
			}


			return newQuery;
		}
	}
}
