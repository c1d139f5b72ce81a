/*
 * Holds the outcome of a query over change view models: the entries at three stages (original,
 * changed, paginated) plus id sets for visible, matched, represented and in-tree elements. The
 * constructor starts every collection empty so callers can add without null checks.
 */
using System.Collections.Generic;
using AlraNex.Backend.DataContracts.Models.ViewModels;

namespace AlraNex.Backend.Implementation.Controllers;

public class QueryResult
{
    public List<IChangeVm> OriginalEntries { get; set; }
    public List<IChangeVm> ChangedEntries { get; set; }
    public List<IChangeVm> PaginatedEntries { get; set; }

    public HashSet<string> VisibleEntries;
    public HashSet<string> MatchedEntries;
    public HashSet<string> RepresentedEntries;
    public HashSet<string> ElementsInTree;

    public QueryResult()
    {
        OriginalEntries = new List<IChangeVm>();
        ChangedEntries = new List<IChangeVm>();
        PaginatedEntries = new List<IChangeVm>();
        VisibleEntries = new HashSet<string>();
        MatchedEntries = new HashSet<string>();
        RepresentedEntries = new HashSet<string>();
        ElementsInTree = new HashSet<string>();
    }

    /// <summary>
    /// Unions only the visible, matched and represented id sets into this result. The entry lists
    /// and ElementsInTree are left unchanged.
    /// </summary>
    public void UnionMatchesWith(QueryResult other)
    {
        VisibleEntries.UnionWith(other.VisibleEntries);
        MatchedEntries.UnionWith(other.MatchedEntries);
        RepresentedEntries.UnionWith(other.RepresentedEntries);
    }
}
