/*
 * Filters change view models against a query tree and works out which element GUIDs are matched,
 * visible, shown in the tree and represented by diagrams. Each change carries PropertyStrings, a
 * map from the GUID of a concrete element (the change's own entry or a nested one) to an array of
 * rows, where each row pairs a single-char property key with a string value.
 * GetElementPropertyValues builds such a key-sorted row array for one merge entry from its diff
 * states on branches A, B and OldMine. Compile turns the query's expression tree into one delegate
 * that is evaluated for each GUID/rows pair. Each evaluation returns a FilterMatch carrying both a
 * verdict and the rows that caused it, so NOT and IGNORE can subtract matched rows.
 * GetShortPropertyName maps the long property names used in queries to the char keys stored in the
 * rows.
 */
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Properties;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.WeltaTro.MetaData;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace AlraNex.Backend.DataContracts.Utils;

/// <summary>
/// Can be used to find impacted elements for a query
/// </summary>
public static class ImpactedElementsQueryHelper
{
    /// <summary>
    /// Unions the GUID keys of every change's PropertyStrings, so nested elements count as well as
    /// main entries; a GUID shared by several changes appears once.
    /// </summary>
    private static HashSet<string> CalculateVisibles(IEnumerable<IChangeVm> changedElements)
    {
        return new HashSet<string>(changedElements.SelectMany(p => p.PropertyStrings.Keys));
    }

    /// <summary>
    /// Returns the distinct changes for which at least one GUID/rows pair matched the filter. The
    /// out sets are filled as follows: matchedElements holds GUIDs whose pair matched,
    /// visibleElements holds what should be shown, representedElements holds diagram GUIDs of
    /// matched elements, and elementsInTree is derived from the others. With no filter every change
    /// matches. The out sets may be the same instances as each other (see the elementsInTree
    /// branches), so later changes to one can show up in another.
    /// </summary>
    public static List<IChangeVm> FilterChangedElementsByQuery(
        IPreMergeContext context,
        List<IChangeVm> changedElements,
        ImpactedElementsQuery query,
        bool diagramMode,
        HashSet<string> reviewedElements,
        bool determineVisibles,
        out HashSet<string> visibleElements,
        out HashSet<string> matchedElements,
        out HashSet<string> representedElements,
        out HashSet<string> elementsInTree
    )
    {
        ArgumentNullException.ThrowIfNull(query);

        var matchedChangedElements = new List<IChangeVm>();

        matchedElements = [];

        // With no filter: if determineVisibles is set, every GUID of every pair is both visible
        // and matched; otherwise only each change's main Guid is matched and visibleElements stays
        // empty, so the diagram pass below adds nothing from it.
        if (query.Filter == null)
        {
            if (determineVisibles)
            {
                visibleElements = CalculateVisibles(changedElements);
                foreach (var guid in visibleElements)
                {
                    matchedElements.Add(guid);
                }
            }
            else
            {
                visibleElements = [];
                foreach (var changedElementsVm in changedElements)
                {
                    matchedElements.Add(changedElementsVm.Guid);
                }
            }
            // This aliases the caller's list; the Distinct call at the end builds a new list, so
            // the caller's list is never handed back itself.
            matchedChangedElements = changedElements;
        }
        else
        {
            // The tree is compiled once per call, and the resulting delegate is run for every pair
            // of every change.
            var filterCompiled = Compile(query.Filter);
            visibleElements = [];
            foreach (var changedElementsVm in changedElements)
            {
                var relevant = false;
                var isMatch = false;
                // Each pair is one concrete element GUID with its rows; the change's own entry has
                // the key equal to changedElementsVm.Guid.
                foreach (var pair in changedElementsVm.PropertyStrings)
                {
                    var filterResult = filterCompiled(
                        pair,
                        changedElementsVm,
                        reviewedElements,
                        diagramMode
                    );

                    if (filterResult.Ok)
                    {
                        // A match on the change's own entry marks it relevant, which later makes
                        // all of its keys visible. Example: change G with pairs G and H; if only H
                        // matches, visible gets {H, G}; if G matches, visible gets every key of
                        // the change.
                        if (pair.Key == changedElementsVm.Guid)
                        {
                            relevant = true;
                        }
                        isMatch = true;
                        matchedElements.Add(pair.Key);
                        if (determineVisibles)
                        {
                            // This check runs after relevant may have been set for the current
                            // pair, so a match on the main entry itself is not added here; the
                            // UnionWith below adds it together with all the other keys.
                            if (!relevant)
                            {
                                // One level inside the change, to show the "open" icon
                                visibleElements.Add(pair.Key);
                                // The change itself needs to be shown
                                visibleElements.Add(changedElementsVm.Guid);
                            }
                        }
                    }
                }

                // A change is kept if any of its pairs matched, even when only a nested element
                // matched.
                if (isMatch)
                {
                    matchedChangedElements.Add(changedElementsVm);
                }

                if (relevant && determineVisibles)
                {
                    visibleElements.UnionWith(changedElementsVm.PropertyStrings.Keys);
                }
            }
        }

        // This call adds GUIDs in place. visibleElements is passed as the set that gets diagram
        // GUIDs and diagram node/edge IDs, and matchedElements is passed as the initial match set.
        // It fills representedElements with the diagrams of the matched elements.
        AddTargetElementsVms(
            context.MergeGraph,
            query,
            diagramMode,
            visibleElements,
            matchedElements,
            out representedElements
        );

        // Without a filter the tree set is the very same instance as visibleElements, not a copy.
        if (query.Filter == null)
        {
            elementsInTree = visibleElements;
        }
        else
        {
            elementsInTree = new HashSet<string>();
            // With IncludeAllChildElements, the tree holds every GUID reachable through
            // merge-graph out-edges from any matched GUID. Otherwise it is the matchedElements
            // instance itself.
            if (query.DisplayFlags.IncludeAllChildElements)
            {
                foreach (var guid in matchedElements)
                {
                    AddAllChildren(context, guid, elementsInTree);
                }
            }
            else
            {
                elementsInTree = matchedElements;
            }
        }

        // Distinct uses the default equality of IChangeVm. In the filter branch each change is
        // added at most once; in the no-filter branch this also removes repeated entries from the
        // input.
        var distinctMatchedChangedElementVms = matchedChangedElements.Distinct().ToList();

        return distinctMatchedChangedElementVms;
    }

    /// <summary>
    /// Does a depth-first walk over merge-graph out-edges. target.Add returns false for a GUID
    /// already collected, which stops the walk on cycles and on shared children. Recursion depth
    /// grows with the length of the longest chain.
    /// </summary>
    private static void AddAllChildren(IPreMergeContext self, string guid, HashSet<string> target)
    {
        if (target.Add(guid))
        {
            foreach (var outEdge in self.MergeGraph.OutEdges(guid).Select(o => o.Target.Guid))
            {
                AddAllChildren(self, outEdge, target);
            }
        }
    }

    /// <summary>
    /// Works in two phases. First, for each GUID present in the merge graph, it takes the diagram
    /// GUID from the entry and adds it to the first set. If that GUID was in the initial match set,
    /// it records the diagram in matchedDiagramGuids, and with OnlyMatchingChildElements it also
    /// adds the diagram to the initial match set. Second, in diagram mode, it adds the IDs of
    /// diagram nodes and edges whose model element is already in the set. Collecting into temp and
    /// unioning after each loop avoids changing a HashSet while it is being enumerated.
    /// </summary>
    private static void AddTargetElementsVms(
        MergeGraph mergeGraph,
        ImpactedElementsQuery query,
        bool diagramMode,
        HashSet<string> matchedElementGuids,
        HashSet<string> initialMatchedElementGuids,
        out HashSet<string> matchedDiagramGuids
    )
    {
        var temp = new HashSet<string>();
        matchedDiagramGuids = new HashSet<string>();
        foreach (var guid in matchedElementGuids)
        {
            if (mergeGraph.VertexDictionary.TryGetValue(guid, out var entry))
            {
                // Entries without a diagram GUID contribute nothing here.
                var diag = ChangedElementsVm.ExtractDiagramGuid(entry);
                if (diag != null)
                {
                    temp.Add(diag);

                    if (initialMatchedElementGuids.Contains(guid))
                    {
                        if (query != null && query.DisplayFlags.OnlyMatchingChildElements)
                        {
                            // This writes into the initial match set, which is a different set
                            // from the one being enumerated, so it is allowed during the loop.
                            initialMatchedElementGuids.Add(diag);
                        }
                        matchedDiagramGuids.Add(diag);
                    }
                }
            }
        }
        matchedElementGuids.UnionWith(temp);

        temp.Clear();

        // By this point the set already holds the diagram GUIDs added just above, so their diagram
        // entries are scanned too.
        if (diagramMode)
        {
            foreach (var guid in matchedElementGuids)
            {
                if (mergeGraph.VertexDictionary.TryGetValue(guid, out var entry))
                {
                    // An entry's elements can include several diagrams; each one is scanned.
                    foreach (var diagram in entry.Elements.Values.OfType<IMyDiagram>())
                    {
                        temp.UnionWith(
                            diagram
                                .GraphNodes.Where(p => p.Element != null && matchedElementGuids.Contains(p.Element.Identifier.Id))
                                .Select(p => p.Identifier.Id)
                        );
                        temp.UnionWith(
                            diagram
                                .GraphEdges.Where(p =>
                                    p.Element != null && matchedElementGuids.Contains(p.Element.Identifier.Id)
                                )
                                .Select(p => p.Identifier.Id)
                        );
                    }
                }
            }
        }
        matchedElementGuids.UnionWith(temp);
    }

    /// <summary>
    /// For the given query all given changed elements are queried
    /// </summary>
    public static Dictionary<string, HashSet<string>> GetAllDistinctPropertyValues(
        IEnumerable<IChangeVm> changedElements,
        List<string> propertyNames
    )
    {
        // Maps each requested property name to the set of distinct values found under its short
        // key across all rows of all changes. Names are only inserted while iterating changes, so
        // an empty input gives an empty dictionary, while a non-empty input gives a key for every
        // name, even one with no values. Repeated names share a single set.
        var result = new Dictionary<string, HashSet<string>>();

        foreach (var item in changedElements)
        {
            var rows = item.PropertyStrings.Values;
            foreach (var name in propertyNames)
            {
                if (!result.TryGetValue(name, out var hashset))
                {
                    hashset = [];
                    result.Add(name, hashset);
                }

                var shortName = GetShortPropertyName(name);

                foreach (var row in rows)
                {
                    // The single row array is wrapped in an outer array to match SearchProperty's
                    // params signature.
                    foreach (var value in SearchProperty(shortName, [row]))
                    {
                        hashset.Add(value);
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Lazily yields the values of rows whose key equals shortName, going through the arrays in the
    /// order given; duplicates are kept.
    /// </summary>
    private static IEnumerable<string> SearchProperty(
        char shortName,
        params KeyValuePair<char, string>[][] allRows
    )
    {
        foreach (var rows in allRows)
        {
            foreach (var row in rows)
            {
                if (row.Key == shortName)
                {
                    yield return row.Value;
                }
            }
        }
    }

    /// <summary>
    /// bool.TryParse accepts "true"/"false" in any case, with surrounding whitespace, and these are
    /// mapped to "1True"/"2False", the same values used for synthetic reviewed rows. That is how a
    /// query value "true" finds reviewed elements. Null becomes an empty string, and any other
    /// string is returned unchanged.
    /// </summary>
    [NotNull]
    private static string ToLowerCsString(string value)
    {
        string unboxed = value;
        if (bool.TryParse(unboxed, out var b))
        {
            if (b)
            {
                return "1True";
            }
            return "2False";
        }
        return unboxed ?? "";
    }

    /// <summary>
    /// Recursively compiles the expression tree into a delegate. A null node, an unknown
    /// expression, or a node with too few terms or leaf terms all fall through to a delegate that
    /// always matches. Delegates built here return a FilterMatch created during that call, which
    /// lets AND/OR safely reuse the left result as their return value.
    /// </summary>
    private static Func<
        KeyValuePair<string/*guid of concrete changed element*/, KeyValuePair<char, string>[]>/*collection of all relevant attributes, like changedType, name or reviewed*/,
        IChangeVm/*main entry element, that contains the guid - this method can be used to see if the guid is the same as the main entry element*/,
        HashSet<string>/*slightly optimized reviewed elements computation, this are the guids of all reviewed elements*/,
        bool/*diagramMode => diagramguids should be considered too*/,
        FilterMatch> Compile(ImpactedElementsQuery.ExpressionNode node)
    {
        if (node == null)
        {
            return static (_, _, _, _) => new FilterMatch(true);
        }

        if (node.Expression == "FILTER_PROPERTY_VALUE")
        {
            // LeafTerms[0] is the property name and LeafTerms[1] the value to compare against;
            // fewer than two leaf terms gives the always-true fallback at the end.
            if (node.LeafTerms != null && node.LeafTerms.Count > 1)
            {
                var value = ToLowerCsString(node.LeafTerms[1]?.ToString());
                var onlyModified = false;
                var shortPropName = GetShortPropertyName(node.LeafTerms[0]?.ToString());
                // For the change type, only a full case-insensitive equality counts; other
                // properties also match on a case-insensitive substring. Example: the value
                // "Modified" does not match a ChangeType row "ModifiedA", but the name value
                // "port" does match a name row "Import".
                if (shortPropName == ShortPropertyNames.ChangeType)
                {
                    onlyModified = true;
                }
                // These arrays are built once per compile and shared by every evaluation of the
                // returned delegate.
                var memberOfTrue = new[] { KVP(ShortPropertyNames.Reviewed, "1True") };
                var memberOfFalse = new[] { KVP(ShortPropertyNames.Reviewed, "2False") };

                return (c, changedElementsVm, reviewedElements, diagramMode) =>
                {
                    // A pair is evaluated if it is the change's own entry, if diagram mode is on,
                    // or if the change is not a diagram. Outside diagram mode, nested pairs of a
                    // diagram change therefore never match here.
                    if (c.Key == changedElementsVm.Guid || diagramMode || !changedElementsVm.IsDiagram)
                    {
                        // A synthetic Reviewed row is chosen from reviewedElements and searched
                        // after the pair's own rows, so a "reviewed" query compares against
                        // "1True" or "2False". Queries for any other key skip this row because its
                        // key differs.
                        var onlyModifiedResult = reviewedElements.Contains(c.Key) ? memberOfTrue : memberOfFalse;

                        var rows = SearchProperty(shortPropName, c.Value, onlyModifiedResult)
                            .ToList()
                            .Where(filteredProp =>
                                string.Compare(
                                    filteredProp,
                                    0,
                                    value,
                                    0,
                                    int.MaxValue,
                                    StringComparison.OrdinalIgnoreCase
                                ) == 0
                                || (
                                    !onlyModified
                                    && CultureInfo.InvariantCulture.CompareInfo.IndexOf(
                                        filteredProp,
                                        value,
                                        CompareOptions.IgnoreCase
                                    ) >= 0
                                )
                            )
                            .Select(rawProp => new KeyValuePair<char, string>(shortPropName, rawProp))
                            .ToArray();
                        // Matched rows are re-keyed with shortPropName. Apart from the synthetic
                        // Reviewed row, they equal rows in c.Value, which is what lets NOT and
                        // IGNORE remove them with Except.
                        return new FilterMatch(rows.Length != 0, rows);
                    }
                    return new FilterMatch(false);
                };
            }
        }
        else if (node.Expression == "AND")
        {
            // Both sides are always evaluated; there is no short-circuit. And mutates lResult and
            // returns it. When the combined verdict is true, the rows are both sides merged by
            // key; when it is false, they are the intersection. Example: left ok with [(n,"A")]
            // and right failing with no rows gives Ok false and no rows.
            if (node.Terms != null && node.Terms.Count > 1)
            {
                var left = Compile(node.Terms[0]);
                var right = Compile(node.Terms[1]);

                return (c, changedElementsVm, reviewedElements, diagramMode) =>
                {
                    var lResult = left(c, changedElementsVm, reviewedElements, diagramMode);

                    var rResult = right(c, changedElementsVm, reviewedElements, diagramMode);
                    return lResult.And(
                        lResult.Ok && rResult.Ok,
                        rResult
                    );
                };
            }
        }
        else if (node.Expression == "OR")
        {
            // Same combination as AND, but the verdict is true if either side is ok, and then the
            // rows of both sides are merged. Example: left failing with no rows and right ok with
            // [(t,"New")] gives Ok true with [(t,"New")].
            if (node.Terms != null && node.Terms.Count > 1)
            {
                var left = Compile(node.Terms[0]);
                var right = Compile(node.Terms[1]);

                return (c, changedElementsVm, reviewedElements, diagramMode) =>
                {
                    var lResult = left(c, changedElementsVm, reviewedElements, diagramMode);

                    var rResult = right(c, changedElementsVm, reviewedElements, diagramMode);
                    return lResult.And(
                        lResult.Ok || rResult.Ok,
                        rResult
                    );
                };
            }
        }
        else if (node.Expression == "NOT")
        {
            // Inverts the verdict. The rows become the pair's rows that the term did not match,
            // and Except also drops duplicate rows. Example: rows [(n,"A"),(t,"New")] with the
            // term matching [(n,"A")] gives [(t,"New")], which an enclosing IGNORE would then work
            // on.
            if (node.Terms != null && node.Terms.Count > 0)
            {
                var term = Compile(node.Terms[0]);

                return (c, changedElementsVm, reviewedElements, diagramMode) =>
                {
                    var result = term(c, changedElementsVm, reviewedElements, diagramMode);
                    var emptyRows = c.Value.Except(result.MatchedRows()).ToArray();
                    return new FilterMatch(!result.Ok, emptyRows);
                };
            }
        }
        else if (node.Expression == "TRUE")
        {
            return (_, _, _, _) => new FilterMatch(true);
        }
        else if (node.Expression == "FALSE")
        {
            return (_, _, _, _) => new FilterMatch(false);
        }
        else if (node.Expression == "IGNORE")
        {
            if (node.Terms != null && node.Terms.Count == 1)
            {
                // Matches when any row is a ChangeIn row, or is a ChangeType row whose value
                // equals the text of New, Moved or Removed; the matched rows are returned.
                Func<KeyValuePair<string, KeyValuePair<char, string>[]>, IChangeVm, HashSet<string>, bool, FilterMatch> changedRowsFilter =
                    static (c, _, _, _) =>
                    {
                        var changedRows = c.Value
                            .Where(row =>
                                row.Key == ShortPropertyNames.ChangeIn
                                || (
                                    row.Key == ShortPropertyNames.ChangeType
                                    && (
                                        row.Value == changeNew.Value
                                        || row.Value == changeMoved.Value
                                        || row.Value == changeRemoved.Value
                                    )
                                )
                            )
                            .ToArray();
                        return new FilterMatch(changedRows.Length != 0, changedRows);
                    };
                var term = Compile(node.Terms[0]);

                // If the term matches, its matched rows are removed before changedRowsFilter runs,
                // so only change rows the term did not account for can make the pair match.
                // Example: rows [(ChangeIn,"x"),(ChangeType,"Modified")] with the term matching
                // (ChangeIn,"x") leave no qualifying row, so the result is false. If the term
                // fails, the full rows are checked.
                return (c, changedElementsVm, reviewedElements, diagramMode) =>
                {
                    var result = term(c, changedElementsVm, reviewedElements, diagramMode);
                    if (result.Ok)
                    {
                        //remove all rows matched by this node's subtree
                        var newC = new KeyValuePair<string, KeyValuePair<char, string>[]>(
                            c.Key,
                            c.Value.Except(result.MatchedRows()).ToArray()
                        );
                        return changedRowsFilter(newC, changedElementsVm, reviewedElements, diagramMode);
                    }
                    else
                    {
                        return changedRowsFilter(c, changedElementsVm, reviewedElements, diagramMode);
                    }
                };
            }
        }
        // The fallback for unknown expressions and malformed nodes: everything matches.
        return (_, _, _, _) => new FilterMatch(true);
    }

    /// <summary>
    /// Returns the values of the given short property name for the main entry of the changed element,
    /// used as sort values.
    /// </summary>
    public static IEnumerable<string> GetSortableElementPropertyValue(IChangeVm changedElementsVm, char shortKey)
    {
        //we pick the entries related to the main entry guid here
        var rows = changedElementsVm.PropertyStrings[changedElementsVm.Guid];
        // Lazily yields every value stored under shortKey in the main entry's rows; the result is
        // empty if there are none and can hold several values.
        return SearchProperty(shortKey, rows);
    }

    private static KeyValuePair<char, string> KVP(char shortKey, string value)
    {
        return new KeyValuePair<char, string>(shortKey, value);
    }

    /// <summary>
    /// Prebuilt rows under the ChangeType key. Their values are enum member names produced by
    /// nameof, which a change-type query value is compared against. The conflict markers use the
    /// ChangeType key as well, so a change-type query can match "Conflicted" or "NotConflicted".
    /// </summary>
    private static readonly KeyValuePair<char, string> notConflicted = KVP(
        ShortPropertyNames.ChangeType,
        nameof(VariationPointConflictType.NotConflicted)
    );
    private static readonly KeyValuePair<char, string> conflicted = KVP(
        ShortPropertyNames.ChangeType,
        nameof(VariationPointConflictType.Conflicted)
    );
    private static readonly KeyValuePair<char, string> changeNew = KVP(
        ShortPropertyNames.ChangeType,
        nameof(DiffStateEx.New)
    );
    private static readonly KeyValuePair<char, string> changeMoved = KVP(
        ShortPropertyNames.ChangeType,
        nameof(DiffStateEx.Moved)
    );
    private static readonly KeyValuePair<char, string> changeRemoved = KVP(
        ShortPropertyNames.ChangeType,
        nameof(DiffStateEx.Removed)
    );
    private static readonly KeyValuePair<char, string> changeModified = KVP(
        ShortPropertyNames.ChangeType,
        nameof(DiffStateEx.Modified)
    );
    private static readonly KeyValuePair<char, string> changeChildModified = KVP(
        ShortPropertyNames.ChangeType,
        nameof(ModificationType.ChildModified)
    );
    private static readonly KeyValuePair<char, string> changeUnmodified = KVP(
        ShortPropertyNames.ChangeType,
        nameof(DiffStateEx.Unmodified)
    );
    private static readonly KeyValuePair<char, string> changeNewA = KVP(
        ShortPropertyNames.ChangeType,
        nameof(DiffStateEx.NewA)
    );
    private static readonly KeyValuePair<char, string> changeNewB = KVP(
        ShortPropertyNames.ChangeType,
        nameof(DiffStateEx.NewB)
    );
    private static readonly KeyValuePair<char, string> changeRemovedA = KVP(
        ShortPropertyNames.ChangeType,
        nameof(DiffStateEx.RemovedA)
    );
    private static readonly KeyValuePair<char, string> changeRemovedB = KVP(
        ShortPropertyNames.ChangeType,
        nameof(DiffStateEx.RemovedB)
    );
    private static readonly KeyValuePair<char, string> changeMovedA = KVP(
        ShortPropertyNames.ChangeType,
        nameof(DiffStateEx.MovedA)
    );
    private static readonly KeyValuePair<char, string> changeMovedB = KVP(
        ShortPropertyNames.ChangeType,
        nameof(DiffStateEx.MovedB)
    );
    private static readonly KeyValuePair<char, string> changeModifiedA = KVP(
        ShortPropertyNames.ChangeType,
        nameof(DiffStateEx.ModifiedA)
    );
    private static readonly KeyValuePair<char, string> changeModifiedB = KVP(
        ShortPropertyNames.ChangeType,
        nameof(DiffStateEx.ModifiedB)
    );
    private static readonly KeyValuePair<char, string> changeModifiedBoth = KVP(
        ShortPropertyNames.ChangeType,
        nameof(DiffStateEx.ModifiedBoth)
    );


    /// <summary>
    /// Orders rows by key char only and ignores the value; Array.Sort and Merge use it. Subtracting
    /// two chars cannot overflow an int.
    /// </summary>
    private static readonly KeyValuePairComparer keyValueComparerVm = new();
    private class KeyValuePairComparer : IComparer<KeyValuePair<char, string>>, IEqualityComparer<KeyValuePair<char, string>>
    {
        public int Compare(KeyValuePair<char, string> x, KeyValuePair<char, string> y)
        {
            return x.Key - y.Key;
        }

        bool IEqualityComparer<KeyValuePair<char, string>>.Equals(KeyValuePair<char, string> x,
            KeyValuePair<char, string> y
        )
        {
            return x.Key == y.Key;
        }

        int IEqualityComparer<KeyValuePair<char, string>>.GetHashCode(KeyValuePair<char, string> obj)
        {
            return obj.Key;
        }
    }

    /// <summary>
    /// Pairs a verdict with the rows that produced it; rows may be null, which MatchedRows treats
    /// as empty.
    /// </summary>
    private class FilterMatch
    {
        public bool Ok { get; private set; }
        private KeyValuePair<char, string>[] rows { get; set; }

        public IEnumerable<KeyValuePair<char, string>> MatchedRows()
        {
            return rows ?? Enumerable.Empty<KeyValuePair<char, string>>();
        }

        public FilterMatch(bool ok, KeyValuePair<char, string>[] rows)
        {
            Ok = ok;
            this.rows = rows;
        }

        public FilterMatch(bool ok) : this(ok, null)
        {

        }

        /// <summary>
        /// Mutates this instance rather than creating a new one, and returns it, so a caller that
        /// kept the left result sees the combined state.
        /// </summary>
        public FilterMatch And(
            bool effective,
            FilterMatch rightMatch
        )
        {
            Ok = effective;
            rows = And(effective, rows, rightMatch.rows);
            return this;
        }

        /// <summary>
        /// Null sides count as empty. A true verdict keeps both sides merged, duplicates included.
        /// A false verdict keeps only rows equal in both key and value on both sides, distinct,
        /// using KeyValuePair's default equality rather than the key-only comparer.
        /// </summary>
        private static KeyValuePair<char, string>[] And(
            bool effective,
            KeyValuePair<char, string>[] leftMatches,
            KeyValuePair<char, string>[] rightMatches
        )
        {
            leftMatches ??= [];
            rightMatches ??= [];
            return effective
                ? Merge(leftMatches, rightMatches)
                : leftMatches.Intersect(rightMatches).ToArray();
        }

        /// <summary>
        /// A two-way merge by key. If both inputs are sorted by key the output is too, and on equal
        /// keys the element from a comes first. Example: a [(x,1),(z,2)] and b [(y,3)] give
        /// [(x,1),(y,3),(z,2)].
        /// </summary>
        private static KeyValuePair<char, string>[] Merge(
            KeyValuePair<char, string>[] a,
            KeyValuePair<char, string>[] b
        )
        {
            var result = new KeyValuePair<char, string>[a.Length + b.Length];

            var resultIt = 0;
            var indexA = 0;
            var indexB = 0;
            var lengthA = a.Length;
            var lengthB = b.Length;

            while (indexA < lengthA && indexB < lengthB)
            {
                if (keyValueComparerVm.Compare(a[indexA], b[indexB]) > 0)
                {
                    result[resultIt++] = b[indexB++];
                }
                else
                {
                    result[resultIt++] = a[indexA++];
                }
            }
            while (indexA < lengthA)
            {
                result[resultIt++] = a[indexA++];
            }
            while (indexB < lengthB)
            {
                result[resultIt++] = b[indexB++];
            }
            return result;
        }
    }

    /// <summary>
    /// Builds the searchable rows for one merge entry, in this order: variant rows or an
    /// "invariant" change-type row, name, UML type, guid, ChangeIn rows for changed properties, a
    /// conflict marker, combined change-type rows, per-branch rows, ModifiedBoth, and EA-specific
    /// rows. The result is then sorted by key. The conflicted parameter hides the static field of
    /// the same name, which is why the fields are written with the class name below.
    /// </summary>
    public static KeyValuePair<char, string>[] GetElementPropertyValues(
        MergeEntry mergeEntry,
        bool conflicted
    )
    {
        // The diff state on branch A, on branch B and on OldMine, in that order.
        var diffState0 = ChangeVmBase.GetDiffState(mergeEntry, Branch.A);
        var diffState1 = ChangeVmBase.GetDiffState(mergeEntry, Branch.B);
        var diffState2 = ChangeVmBase.GetDiffState(mergeEntry, Branch.OldMine);
        var result = new List<KeyValuePair<char, string>>();
        var elementNames = MergeEntryElementNameService.GetElementNames(mergeEntry.Elements);

        // Each variant gives a Variant row. Only an entry with no variants gets the "invariant"
        // change-type row.
        var isInvariant = true;
        foreach (var variant in mergeEntry.Variants)
        {
            isInvariant = false;
            result.Add(KVP(ShortPropertyNames.Variant, variant));
        }

        if (isInvariant)
        {
            result.Add(KVP(ShortPropertyNames.ChangeType, "invariant"));
        }

        result.Add(KVP(ShortPropertyNames.Name, elementNames.DisplayName));

        result.Add(KVP(ShortPropertyNames.UmlType, elementNames.TypeDescription));
        result.Add(KVP(ShortPropertyNames.Guid, mergeEntry.Guid));

        // ChangeIn rows are only built when A and B combined report a modified element.
        if ((diffState0 | diffState1).HasState(DiffState.ModifiedElement))
        {
            foreach (KeyValuePair<PropertyIdentifier, IPropertyMergeEntry> pr in mergeEntry.PropertyMergeEntries)
            {
                // A property qualifies if it is an association or has a non-empty property name,
                // its combined A/B state is one of the listed states, and it has a non-null name.
                if (
                    (
                        pr.Key.Type == PropertyType.Association
                        || !string.IsNullOrEmpty(pr.Key.PropertyName)
                    )
                    && (pr.Value.DiffState[Branch.A] | pr.Value.DiffState[Branch.B]).IsOneOf(
                        DiffState.NewElement
                        | DiffState.ModifiedElement
                        | DiffState.ModifiedEdgeOutDifferingTarget
                        | DiffState.RemovedElement
                    )
                    && (pr.Key.Name != null)
                )
                {
                    result.Add(KVP(ShortPropertyNames.ChangeIn, pr.Key.Name));
                }
            }
        }

        // Set by any of the combined change-type rows below; if none applies, Unmodified is added.
        // Every entry therefore carries at least one of New, Moved, Removed, Modified,
        // ChildModified or Unmodified.
        var specialForEA = false;

        if (conflicted)
        {
            result.Add(ImpactedElementsQueryHelper.conflicted);
        }
        else
        {
            result.Add(ImpactedElementsQueryHelper.notConflicted);
        }
        if (
            diffState0.HasState(DiffState.NewElement)
            || diffState1.HasState(DiffState.NewElement)
        )
        {
            result.Add(ImpactedElementsQueryHelper.changeNew);
            specialForEA = true;
        }
        if (
            diffState1.HasState(DiffState.MovedElement)
            || diffState0.HasState(DiffState.MovedElement)
        )
        {
            result.Add(ImpactedElementsQueryHelper.changeMoved);
            specialForEA = true;
        }
        if (
            diffState0.HasState(DiffState.RemovedElement)
            || diffState1.HasState(DiffState.RemovedElement)
        )
        {
            result.Add(ImpactedElementsQueryHelper.changeRemoved);
            specialForEA = true;
        }
        if (
            diffState0.HasState(DiffState.ModifiedElement)
            || diffState1.HasState(DiffState.ModifiedElement)
        )
        {
            result.Add(ImpactedElementsQueryHelper.changeModified);
            specialForEA = true;
        }
        if (
            diffState0.HasState(DiffState.ModifiedEdgeOutDifferingTarget)
            || diffState1.HasState(
                DiffState.ModifiedEdgeOutDifferingTarget
            )
        )
        {
            result.Add(ImpactedElementsQueryHelper.changeChildModified);
            specialForEA = true;
        }
        if (!specialForEA)
        {
            result.Add(ImpactedElementsQueryHelper.changeUnmodified);
        }

        // Per-branch rows let a query tell which side changed; ChildModified has no per-branch
        // counterpart.
        if (diffState0.HasState(DiffState.NewElement))
        {
            result.Add(ImpactedElementsQueryHelper.changeNewA);
        }
        if (diffState1.HasState(DiffState.NewElement))
        {
            result.Add(ImpactedElementsQueryHelper.changeNewB);
        }
        if (diffState0.HasState(DiffState.RemovedElement))
        {
            result.Add(ImpactedElementsQueryHelper.changeRemovedA);
        }
        if (diffState1.HasState(DiffState.RemovedElement))
        {
            result.Add(ImpactedElementsQueryHelper.changeRemovedB);
        }
        if (diffState0.HasState(DiffState.MovedElement))
        {
            result.Add(ImpactedElementsQueryHelper.changeMovedA);
        }
        if (diffState1.HasState(DiffState.MovedElement))
        {
            result.Add(ImpactedElementsQueryHelper.changeMovedB);
        }

        // Unlike the combined Modified row, ModifiedA and ModifiedB also count
        // ModifiedEdgeOutDifferingTarget.
        var diffStateBothModifiedA = diffState0.IsOneOf(
            DiffState.ModifiedElement | DiffState.ModifiedEdgeOutDifferingTarget
        );

        if (diffStateBothModifiedA)
        {
            result.Add(ImpactedElementsQueryHelper.changeModifiedA);
        }
        var diffStateBothModifiedB = diffState1.IsOneOf(
            DiffState.ModifiedElement | DiffState.ModifiedEdgeOutDifferingTarget
        );
        if (diffStateBothModifiedB)
        {
            result.Add(ImpactedElementsQueryHelper.changeModifiedB);
        }
        // ModifiedBoth needs both branches modified and the OldMine state to be one of the listed
        // states.
        if (diffStateBothModifiedA && diffStateBothModifiedB)
        {
            if (
                diffState2.IsOneOf(
                    DiffState.NewElement
                    | DiffState.ModifiedElement
                    | DiffState.ModifiedEdgeOutDifferingTarget
                    | DiffState.RemovedElement
                )
            )
            {
                result.Add(ImpactedElementsQueryHelper.changeModifiedBoth);
            }
        }

        // EA-specific rows are appended before sorting, so they end up interleaved by key with the
        // rest.
        result.AddRange(ImpactedElementsEaHelper.FindEaSpecificProperties(mergeEntry.Elements));

        var a = result.ToArray();
        // Sorting by key lets Merge combine row arrays in key order. Array.Sort is not stable, so
        // rows sharing a key can change their relative order.
        Array.Sort(a, keyValueComparerVm);
        return a;
    }

    /// <summary>
    /// Matches the name ordinally, ignoring case, against a fixed list. Null, empty or unlisted
    /// names give NotFound. Example: "ChangeType" gives the ChangeType key, while "change type"
    /// gives NotFound.
    /// </summary>
    public static char GetShortPropertyName(string longPropertyName)
    {
        if (!string.IsNullOrEmpty(longPropertyName))
        {
            if (
                string.Compare(
                    longPropertyName,
                    "onlyvisualmodifications",
                    StringComparison.OrdinalIgnoreCase
                ) == 0
            )
            {
                return ShortPropertyNames.OnlyVisualModifications;
            }

            if (
                string.Compare(
                    longPropertyName,
                    "changetype",
                    StringComparison.OrdinalIgnoreCase
                ) == 0
            )
            {
                return ShortPropertyNames.ChangeType;
            }

            if (
                string.Compare(
                    longPropertyName,
                    "umltype",
                    StringComparison.OrdinalIgnoreCase
                ) == 0
            )
            {
                return ShortPropertyNames.UmlType;
            }

            if (
                string.Compare(
                    longPropertyName,
                    "name",
                    StringComparison.OrdinalIgnoreCase
                ) == 0
            )
            {
                return ShortPropertyNames.Name;
            }

            if (
                string.Compare(
                    longPropertyName,
                    "reviewed",
                    StringComparison.OrdinalIgnoreCase
                ) == 0
            )
            {
                return ShortPropertyNames.Reviewed;
            }

            if (
                string.Compare(
                    longPropertyName,
                    "author",
                    StringComparison.OrdinalIgnoreCase
                ) == 0
            )
            {
                return ShortPropertyNames.Author;
            }

            if (
                string.Compare(
                    longPropertyName,
                    "alias",
                    StringComparison.OrdinalIgnoreCase
                ) == 0
            )
            {
                return ShortPropertyNames.Alias;
            }

            if (
                string.Compare(
                    longPropertyName,
                    "stereotype",
                    StringComparison.OrdinalIgnoreCase
                ) == 0
            )
            {
                return ShortPropertyNames.Stereotype;
            }

            if (
                string.Compare(
                    longPropertyName,
                    "guid",
                    StringComparison.OrdinalIgnoreCase
                ) == 0
            )
            {
                return ShortPropertyNames.Guid;
            }

            if (
                string.Compare(
                    longPropertyName,
                    "changein",
                    StringComparison.OrdinalIgnoreCase
                ) == 0
            )
            {
                return ShortPropertyNames.ChangeIn;
            }

            if (
                string.Compare(
                    longPropertyName,
                    "variant",
                    StringComparison.OrdinalIgnoreCase
                ) == 0
            )
            {
                return ShortPropertyNames.Variant;
            }

            if (
                string.Compare(
                    longPropertyName,
                    "version",
                    StringComparison.OrdinalIgnoreCase
                ) == 0
            )
            {
                return ShortPropertyNames.Version;
            }

            if (
                string.Compare(
                    longPropertyName,
                    "status",
                    StringComparison.OrdinalIgnoreCase
                ) == 0
            )
            {
                return ShortPropertyNames.Status;
            }


            if (
                string.Compare(
                    longPropertyName,
                    "diagramtype",
                    StringComparison.OrdinalIgnoreCase
                ) == 0
            )
            {
                return ShortPropertyNames.DiagramType;
            }
        }
        return ShortPropertyNames.NotFound;
    }

}
