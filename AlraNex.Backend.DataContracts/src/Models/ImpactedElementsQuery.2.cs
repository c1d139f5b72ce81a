/*
 * Query for impacted elements, serialized under camel-case member names, combining a filter tree,
 * sort pairs, paging index and size, keys, a mode and display flags. The constructor gives every
 * instance non-null DisplayFlags and Keys, and CopyFrom builds a new query from an existing one.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models;

[DataContract]
public class ImpactedElementsQuery
{
	public ImpactedElementsQuery()
	{
		DisplayFlags = new DisplayFlags();
		Keys = new List<string>();
	}

	[DataMember(Name = "filter")]
	public ExpressionNode Filter { get; set; }

	[DataMember(Name = "sort")]
	public List<SortPair> Sort { get; set; }

	[DataMember(Name = "index")]
	public int Index { get; set; }

	[DataMember(Name = "itemsPerPage")]
	public int ItemsPerPage { get; set; }

	[DataMember(Name = "keys")]
	public List<string> Keys { get; set; }

	[DataMember(Name = "key")]
	public string Key { get; set; }

	[DataMember(Name = "mode")]
	public QueryMode Mode { get; set; }

	[DataMember(Name = "displayFlags")]
	public DisplayFlags DisplayFlags { get; set; }

	[DataMember(Name = "queryString")]
	public string QueryString { get; set; }

	/// <summary>
	/// Copies only Mode, Filter, DisplayFlags, QueryString and Sort, as shared references, so both
	/// queries point at the same objects. Index and ItemsPerPage stay 0 and Keys stays a fresh
	/// empty list. A null source yields a default query.
	/// </summary>
	public static ImpactedElementsQuery CopyFrom(ImpactedElementsQuery query)
	{
		var newQuery = new ImpactedElementsQuery();
		if (query != null)
		{
			newQuery.Mode = query.Mode;
			newQuery.Filter = query.Filter;
			newQuery.DisplayFlags = query.DisplayFlags;
			newQuery.QueryString = query.QueryString;
			newQuery.Sort = query.Sort;
		}
		return newQuery;
	}

	[DataContract]
	public class ExpressionNode
	{
		[DataMember(Name = "expression")]
		public string Expression { get; set; }

		[DataMember(Name = "terms")]
		public List<ExpressionNode> Terms { get; set; }

		[DataMember(Name = "leafTerms")]
		public List<object> LeafTerms { get; set; }
	}

	[DataContract]
	public class SortPair
	{
		[DataMember(Name = "key")]
		public string Key { get; set; }

		[DataMember (Name = "direction")]
		public string Direction { get; set; }
	}
}
