using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts;
using System.Linq.Expressions;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Properties;
#if OTHER_VERSION // namespace only in code kept out of the build
using AlraNex.DiffAndMerge.DataContracts.Utils;
#endif
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Classes;

namespace AlraNex.Backend.DataContracts.Utils
{
    /// <summary>
    /// Filters changed elements by a query tree and derives the short-keyed property values the
    /// filter matches against. Each value is a pair of a one-character property key and a string
    /// value.
    /// </summary>
    public static class ImpactedElementsQueryHelper
    {
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_NotConflicted = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "NotConflicted");
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_Conflicted = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "Conflicted");
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_New = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "New");
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_Moved = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "Moved");
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_Removed = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "Removed");
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_Modified = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "Modified");
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_ChildModified = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "ChildModified");
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_Unmodified = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "Unmodified");
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_New_A = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "NewA");
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_New_B = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "NewB");
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_Removed_A = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "RemovedA");
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_Removed_B = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "RemovedB");
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_Moved_A = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "MovedA");
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_Moved_B = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "MovedB");
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_Modified_A = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "ModifiedA");
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_Modified_B = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "ModifiedB");
        private static readonly KeyValuePair<char, string> s_diffStatePropertyValue_ChangeType_Modified_Both = CreatePropertyValuePair(ShortPropertyNames.ChangeType, "ModifiedBoth");
        private static readonly KeyValuePairComparer s_valueComparer = new KeyValuePairComparer(); 

        private static class ShortPropertyNames
        {
            public static readonly char OnlyVisualModifications = 'V';
            public static readonly char ChangeType = 'C';
            public static readonly char UmlType = 'U';
            public static readonly char Name = 'N';
            public static readonly char Reviewed = 'R';
            public static readonly char Author = 'A';
            public static readonly char Alias = 'L';
            public static readonly char Stereotype = 'S';
            public static readonly char Guid = 'G';
            public static readonly char ChangedIn = 'T';
            public static readonly char Variant = 'Y';
            public static readonly char Unknown = 'X';
        }

        /// <summary>
        /// Compares and equates pairs by key only and ignores the value. Sorting with it groups
        /// values of the same property, but the order within a group is not fixed.
        /// </summary>
        private class KeyValuePairComparer : IComparer<KeyValuePair<char, string>>, IEqualityComparer<KeyValuePair<char, string>>
        {
            public int Compare(KeyValuePair<char, string> a, KeyValuePair<char, string> b)
            {
                // Both keys are chars, so the difference always fits in an int. For example, 'A' -
                // 'C' gives -2, which sorts Author before ChangeType.
                return a.Key - b.Key;
            }

            public bool Equals(KeyValuePair<char, string> a, KeyValuePair<char, string> b)
            {
                return a.Key == b.Key;
            }

            /// <summary>
            /// Hashes the key alone so that it agrees with Equals, which also looks only at the
            /// key.
            /// </summary>
            public int GetHashCode(KeyValuePair<char, string> a)
            {
                return a.Key;
            }
        }

        /// <summary>
        /// Collects every key of every element's property bag, so the result holds the element's
        /// own guid plus every other guid its change is recorded under.
        /// </summary>
        private static HashSet<string> ElementGuids(IEnumerable<IChangeVm> a) {
            return new HashSet<string>(a.SelectMany(change => change.PropertyStrings.Keys));
        }

        /// <summary>
        /// Works out the filtered elements and four guid sets. The sets are visible (shown at all),
        /// matched (hit by the filter), represented (parents standing in for matched children) and
        /// in tree. The visible and matched sets are changed again by RecordNonChangeElements after
        /// they are first filled.
        /// </summary>
        public static List<IChangeVm> FilterChangedElementsByQuery(IPreMergeContext context, List<IChangeVm> changedElements, ImpactedElementsQuery query, bool diagramMode, HashSet<string> reviewedElements, 
            bool determineVisibles, out HashSet<string> visibleElements, out HashSet<string> matchedElements, out HashSet<string> representedElements, out HashSet<string> elementsInTree)
        {
            var filteredChangedElements = new List<IChangeVm>();
            matchedElements = new HashSet<string>();

            if (query == null) {
                throw new ArgumentNullException("query");
            }

            if (query.Filter == null)
            {
                if (determineVisibles)
                {
                    // With no filter, every bag key is visible and matched, but only when
                    // visibility is requested.
                    visibleElements = ElementGuids(changedElements);
                    foreach (var guid in visibleElements)
                    {
                        matchedElements.Add(guid);
                    }
                }
                else
                {
                    // Without visibility, only the elements' own guids count as matched, not the
                    // other bag keys.
                    visibleElements = new HashSet<string>();

                    foreach (var changedElement in changedElements)
                    {
                        matchedElements.Add(changedElement.Guid);
                    }
                }
                
                // This shares the caller's list rather than copying it. The Distinct call at the
                // end returns a separate list.
                filteredChangedElements = changedElements;
            }
            else
            {
                var predicate = BuildFilterPredicate(query.Filter);

                visibleElements = new HashSet<string>();

                foreach (var changedElement in changedElements)
                {
                    var guidMatched = false;
                    var isMatching = false;

                    // Every bag of an element is tested on its own. One matching bag is enough to
                    // keep the element.
                    foreach (var propertyValueBag in changedElement.PropertyStrings) {
                        if (predicate(propertyValueBag, changedElement, reviewedElements, diagramMode).IsMatching) {
                            if (propertyValueBag.Key == changedElement.Guid)
                            {
                                guidMatched = true;
                            }

                            isMatching = true;
                            
                            matchedElements.Add(propertyValueBag.Key);
                            // A bag matched before the element's own guid is added on its own
                            // along with the owner. Once the own guid has matched, later bags are
                            // skipped here because the whole bag set is added below.
                            if (determineVisibles && !guidMatched)
                            {
                                visibleElements.Add(propertyValueBag.Key);
                                visibleElements.Add(changedElement.Guid);
                            }
                        }
                    }

                    if (isMatching)
                    {
                        filteredChangedElements.Add(changedElement);
                    }

                    // A match on the element's own guid makes all of its bag keys visible.
                    if (guidMatched && determineVisibles)
                    {
                        visibleElements.UnionWith(changedElement.PropertyStrings.Keys);
                    }
                }
            }

            // Runs after matching because it adds parents, and in diagram mode diagram symbols, to
            // the visible set. It can also promote parents into the matched set.
            RecordNonChangeElements(context.MergeGraph, query, diagramMode, visibleElements, matchedElements, out representedElements);

            if (query.Filter == null)
            {
                // This is the same set instance as visibleElements, not a copy.
                elementsInTree = visibleElements;
            } else
            {
                elementsInTree = new HashSet<string>();
                if (query.DisplayFlags.IncludeAllChildElements)
                {
                    foreach (var guid in matchedElements)
                    {
                        // The matched set is complete here, including any parents promoted by
                        // RecordNonChangeElements.
                        IncludeChildrenRecursive(context, guid, elementsInTree);
                    }
                }
                else
                {
                    // This is the same instance as matchedElements.
                    elementsInTree = matchedElements;
                }
            }

            return filteredChangedElements.Distinct().ToList();
        }

        /// <summary>
        /// Adds the guid and everything reachable through out-edges of the merge graph. An element
        /// already in the set stops the descent, which also keeps cycles from recursing forever.
        /// </summary>
        private static void IncludeChildrenRecursive(IPreMergeContext context, string guid, HashSet<string> elements)
        {
            if (!elements.Add(guid)) return;
            
            var outEdges = context.MergeGraph.OutEdges(guid);

            foreach (var target in outEdges.Select(i => i.Target.Guid))
            {
                IncludeChildrenRecursive(context, target, elements);
            }
        }

        /// <summary>
        /// Grows determinedElements in two passes: first the parents, then the diagram symbols of
        /// the grown set. Parents of matched elements become represented, and they also become
        /// matched when only matching child elements are to be shown.
        /// </summary>
        private static void RecordNonChangeElements(MergeGraph mergeGraph, ImpactedElementsQuery query, bool diagramMode, HashSet<string> determinedElements, HashSet<string> matchedElements, out HashSet<string> representeadElements)
        {
            var additionalElements = new HashSet<string>();

            // additional elements: parents of determined elements
            representeadElements = new HashSet<string>();

            foreach (var guid in determinedElements)
            {
                if (mergeGraph.VertexDictionary.TryGetValue(guid, out var mergeEntry))
                {
                    var parentGuid = ChangedElementsVm.GetParentGuid(mergeEntry);
                    if (parentGuid != null)
                    {
                        additionalElements.Add(parentGuid);

                        if (matchedElements.Contains(guid))
                        {
                            if (query != null && query.DisplayFlags.OnlyMatchingChildElements) {
                                matchedElements.Add(parentGuid);
                            }
                            representeadElements.Add(parentGuid);
                        }
                    }
                }
            }

            // Parents are merged in only after the loop because the loop enumerates this same set.
            determinedElements.UnionWith(additionalElements);

            // additional elements: diagrams where determined elements are contained
            additionalElements.Clear();

            // This pass reads the set that already includes the parents, so symbols of those
            // parents are picked up too.
            if (diagramMode)
            {
                foreach (var guid in determinedElements)
                {
                    if (mergeGraph.VertexDictionary.TryGetValue(guid, out var mergeEntry))
                    {
                        foreach (var diagram in mergeEntry.Elements.Values.OfType<IMyDiagram>())
                        {
                            // Keeps the guids of the diagram nodes and edges themselves, not those
                            // of the elements they show. Symbols with no element are skipped.
                            additionalElements.UnionWith(diagram.GraphNodes
                                                                .Where(it => it.Element != null && determinedElements.Contains(it.Element.Identifier.Id))
                                                                .Select(it => it.Identifier.Id));
                            
                            additionalElements.UnionWith(diagram.GraphEdges
                                                                .Where(it => it.Element != null && determinedElements.Contains(it.Element.Identifier.Id))
                                                                .Select(it => it.Identifier.Id));
                        }
                    }
                }
            }

            determinedElements.UnionWith(additionalElements);
        }

        /// <summary>
        /// Lists, per requested property name, the distinct values found in all bags of all
        /// elements. Every requested name gets an entry, even one with no values. An unknown name
        /// maps to the key X, which no derived pair uses, so its set stays empty.
        /// </summary>
        public static Dictionary<string, HashSet<string>> GetAllDistinctPropertyValues(IEnumerable<IChangeVm> changedElements, List<string> propertyNames, bool diagramMode, HashSet<string> reviewedElements)
        {
            var allValues = new Dictionary<string, HashSet<string>>();

            foreach (var changedElement in changedElements)
            {
                var propertyValues = changedElement.PropertyStrings.Values;

                foreach (var propertyName in propertyNames)
                {
                    if (!allValues.TryGetValue(propertyName, out var distinctValues))
                    {
                        distinctValues = new HashSet<string>();
                        allValues.Add(propertyName, distinctValues);
                    }

                    var charName = GetShortPropertyName(propertyName);

                    foreach (var propertyValuePairs in propertyValues)
                    {
                        foreach (var str in GetAppliedSortableElementPropertyValues(charName, new[] { propertyValuePairs }))
                        {
                            distinctValues.Add(str);
                        }
                    }
                }
            }

            return allValues;
        }

        /// <summary>
        /// Maps a boolean text to the Reviewed value form, so "true" gives "1True" and "False"
        /// gives "2False". The digit prefix makes True sort before False. Null becomes an empty
        /// string, and any other text is kept as is.
        /// </summary>
        [NotNull]
        private static string CleanupStringValue(string str) {
            var maybeMatchedValue = str;
            if (bool.TryParse(maybeMatchedValue, out var result)) {
                return result ? "1True" : "2False";
            }
            return maybeMatchedValue ?? "";
        }

        /// <summary>
        /// Turns the query node into a predicate over one property bag (owner guid plus sorted
        /// pairs). The predicate returns whether the bag matches and which pairs caused it. A null
        /// node, an unknown expression, or a node with too few terms matches everything.
        /// </summary>
        private static Func<KeyValuePair<string, KeyValuePair<char, string>[]>, IChangeVm, HashSet<string>, bool, FilterMatchResult> BuildFilterPredicate(ImpactedElementsQuery.ExpressionNode filter)
        {
            if (filter == null)
            {
                return (ch, ce, re, mode) => new FilterMatchResult(true);
            }

            if (filter.Expression == "FILTER_PROPERTY_VALUE")
            {
                // Term 0 is the property name and term 1 is the value searched for.
                if (filter.LeafTerms != null && filter.LeafTerms.Count > 1)
                {
                    var maybeMatchedValue = CleanupStringValue(filter.LeafTerms[1]?.ToString());

                    var isNameProperty = false;
                    var propertyName = GetShortPropertyName(filter.LeafTerms[0]?.ToString());
                    // Change type values must equal the searched text. Other properties also match
                    // on a substring, so "odif" finds the name "Modified", but as a change type
                    // "Modified" does not match "ModifiedA".
                    if (propertyName == ShortPropertyNames.ChangeType) 
                    {
                        isNameProperty = true;
                    }

                    // The reviewed state is not stored in the bag. It is added per call from the
                    // reviewed guid set as a second array, using the same "1True"/"2False" form as
                    // CleanupStringValue.
                    KeyValuePair<char, string>[] reviewedPropertyIfElementReviewed = new KeyValuePair<char, string>[] { new KeyValuePair<char, string>(ShortPropertyNames.Reviewed, "1True") };
                    KeyValuePair<char, string>[] reviewedPropertyIfNotReviewed = new KeyValuePair<char, string>[] { new KeyValuePair<char, string>(ShortPropertyNames.Reviewed, "2False") };

                    return (propertyValueBag, changeVm, reviewedElementGuids, diagramMode) =>
                    {
                        // handle diagram elements appearing on their own as normal element and in VP diagram represented by symbols
                        // suppress them if only diagrams are shown in elementsvisualizer and this diagram element is the symbol on the vp diagram
                        // 
                        // since the change is in the form of the containing guid != this guid. It effects this guid not represented via a graph
                        // element on a diagram so it must be one of those elements to be suppressed. the if statement checks this
                        if (propertyValueBag.Key == changeVm.Guid || diagramMode || !changeVm.IsDiagram)
                        {
                            var reviewProperty = reviewedElementGuids.Contains(propertyValueBag.Key) ? reviewedPropertyIfElementReviewed : reviewedPropertyIfNotReviewed;

                            var affectedElements = GetAppliedSortableElementPropertyValues(propertyName, propertyValueBag.Value, reviewProperty);
                            // Comparing up to Int32.MaxValue characters compares the whole
                            // strings, ignoring case. The matched values are returned keyed by the
                            // property, so NOT and IGNORE can remove them later.
                            var properties = affectedElements.Where(str => string.Compare(str, 0, maybeMatchedValue, 0, Int32.MaxValue, StringComparison.OrdinalIgnoreCase) == 0 || (!isNameProperty && CultureInfo.InvariantCulture.CompareInfo.IndexOf(str, maybeMatchedValue, 0, CompareOptions.IgnoreCase) >= 0)).Select(str => new KeyValuePair<char, string>(propertyName, str)).ToArray();
                            return new FilterMatchResult(properties.Length > 0, properties);
                        }

                        // A bag stored under a guid other than the owner's is skipped only when
                        // the owner is a diagram and diagram mode is off.
                        return new FilterMatchResult(false);
                    };
                }
            }
            else if (filter.Expression == "AND")
            {
                if (filter.Terms != null && filter.Terms.Count > 1)
                {
                    var leftTerm = BuildFilterPredicate(filter.Terms[0]);
                    var rightTerm = BuildFilterPredicate(filter.Terms[1]);
                    return (ch, ce, re, mode) =>
                    {
                        var leftTermResult = leftTerm(ch, ce, re, mode);
                        var rightTermResult = rightTerm(ch, ce, re, mode);
                        // Both sides are always evaluated so that their matched pairs can be
                        // combined. The left result object is changed in place and returned.
                        return leftTermResult.Combine(leftTermResult.IsMatching && rightTermResult.IsMatching, rightTermResult);
                    };
                }
            }
            else if (filter.Expression == "OR")
            {
                if (filter.Terms != null && filter.Terms.Count > 1)
                {
                    var leftTerm = BuildFilterPredicate(filter.Terms[0]);
                    var rightTerm = BuildFilterPredicate(filter.Terms[1]);
                    return (ch, ce, re, mode) =>
                    {
                        var leftTermResult = leftTerm(ch, ce, re, mode);
                        var rightTermResult = rightTerm(ch, ce, re, mode);
                        return leftTermResult.Combine(leftTermResult.IsMatching || rightTermResult.IsMatching, rightTermResult);
                    };
                }
            }
            else if (filter.Expression == "NOT")
            {
                // Only the first term is used. The pairs left over are all the bag's pairs that
                // the sub-term did not report.
                if (filter.Terms != null && filter.Terms.Count > 0) {
                    var subTerm = BuildFilterPredicate(filter.Terms[0]);
                    return (ch, ce, re, mode) => {
                        var subResult = subTerm(ch, ce, re, mode);    
                        return new FilterMatchResult(!subResult.IsMatching, ch.Value.Except(subResult.FilteredValues()).ToArray());     
                    };
                }
            }
            else if (filter.Expression == "TRUE")
    		{
                return (ch, ce, re, mode) => new FilterMatchResult(true);    
            }
            else if (filter.Expression == "FALSE")
            {
                return (ch, ce, re, mode) => new FilterMatchResult(false);
            }
            else if (filter.Expression == "IGNORE")
            {
                // IGNORE matches when, after removing the pairs the sub-term matched, the bag
                // still has a ChangedIn pair or a change type of New, Moved or Removed. For
                // example, a bag with New plus one ChangedIn, where the sub-term matches that
                // ChangedIn, still matches because of New.
                if (filter.Terms != null && filter.Terms.Count == 1)
                {
                    bool HasChangeTypeFilter(KeyValuePair<char, string> kv) => kv.Key == ShortPropertyNames.ChangedIn || (kv.Key == ShortPropertyNames.ChangeType && (kv.Value == s_diffStatePropertyValue_ChangeType_New.Value || kv.Value == s_diffStatePropertyValue_ChangeType_Moved.Value || kv.Value == s_diffStatePropertyValue_ChangeType_Removed.Value));

                    Func<KeyValuePair<string, KeyValuePair<char, string>[]>, IChangeVm, HashSet<string>, bool, FilterMatchResult> predicate = (ch, ce, re, mode) =>
                    {
                        var changeValues = ch.Value.Where(HasChangeTypeFilter).ToArray();
                        return new FilterMatchResult(changeValues.Length > 0, changeValues);
                    };

                    var subTerm = BuildFilterPredicate(filter.Terms[0]);
                    return (ch, ce, re, mode) =>
                    {
                        var subResult = subTerm(ch, ce, re, mode);
                        if (subResult.IsMatching) {
                            // Except compares whole pairs with default equality, so only the exact
                            // key and value pairs the sub-term reported are dropped.
                            var valueBagWithoutIgnored = new KeyValuePair<string, KeyValuePair<char, string>[]>(ch.Key, ch.Value.Except(subResult.FilteredValues()).ToArray());
                            return predicate(valueBagWithoutIgnored, ce, re, mode);
                        }

                        return predicate(ch, ce, re, mode);
                    };
                }
            }

            return (ch, ce, re, mode) => new FilterMatchResult(true);
        }

        /// <summary>
        /// Reads only the bag stored under the element's own guid.
        /// </summary>
        public static IEnumerable<string> GetSortableElementPropertyValue(IChangeVm changedElementsVm, char shortKey)
        {
            var elementsPropertyValue = changedElementsVm.PropertyStrings[changedElementsVm.Guid];

            return GetAppliedSortableElementPropertyValues(shortKey, [elementsPropertyValue]);
        }

        /// <summary>
        /// Yields the values of every pair with the given key, across all arrays in order.
        /// </summary>
        private static IEnumerable<string> GetAppliedSortableElementPropertyValues(char shortKey, params KeyValuePair<char, string>[][] arrays)
        {    
            foreach (var elementsPropertyValue in arrays)
            {
                var curIndex = 0;
                while (curIndex < elementsPropertyValue.Length)
                {
                    if (elementsPropertyValue[curIndex].Key == shortKey)
                    {
                        yield return elementsPropertyValue[curIndex].Value;
                    }
                    curIndex++;
                }
            }
        }

        private static KeyValuePair<char, string> CreatePropertyValuePair(char key, string value) {
            return new KeyValuePair<char, string>(key, value);
        }

        /// <summary>
        /// This object is changed by Combine, so each instance should be used as one expression's
        /// result only.
        /// </summary>
        private sealed class FilterMatchResult {
            public bool IsMatching { get; private set; }

            private KeyValuePair<char, string>[] FilteredValueArray { get; set; }
            
            public IEnumerable<KeyValuePair<char, string>> FilteredValues() {
                return FilteredValueArray ?? Enumerable.Empty<KeyValuePair<char, string>>();
            }

            public FilterMatchResult(bool isMatching, KeyValuePair<char, string>[] filteredValues) {
                IsMatching = isMatching;
                FilteredValueArray = filteredValues;
            }

            public FilterMatchResult(bool isMatching) : this(isMatching, null) { }

            /// <summary>Combines this result with another one and stores the combined state in this result.</summary>
            /// <param name="isMatching">the result of the combined expression</param>
            /// <param name="andResult">the other result whose filtered values are combined with the values of this result</param>
            /// <returns>this object</returns>
            public FilterMatchResult Combine(bool isMatching, FilterMatchResult andResult) {
                IsMatching = isMatching;
                FilteredValueArray = CombineNames(isMatching, FilteredValueArray, andResult.FilteredValueArray);
                return this;
            }

            /// <summary>
            /// A matching result keeps the pairs of both sides. A non-matching one keeps only the
            /// pairs present on both sides, compared as whole pairs. A missing array counts as
            /// empty.
            /// </summary>
            private static KeyValuePair<char, string>[] CombineNames(bool and, KeyValuePair<char, string>[] left, KeyValuePair<char, string>[] right) {
                if (left == null) {                    
                    left = Array.Empty<KeyValuePair<char, string>>(); 
                }
                if (right == null) {
                    right = Array.Empty<KeyValuePair<char, string>>();
                } 
                
                if (and) {
                    return MergeSortedArrays(left, right);
                }
                return left.Intersect(right).ToArray();
            }

            /// <summary>
            /// Assumes both inputs are sorted by key. It keeps duplicates, so the output length is
            /// always the sum of both lengths. For example, keys [A,N] and [C] give [A,C,N].
            /// </summary>
            private static KeyValuePair<char, string>[] MergeSortedArrays(KeyValuePair<char, string>[] left, KeyValuePair<char, string>[] right) {
                var result = new KeyValuePair<char, string>[left.Length + right.Length];
                int resultIndex = 0, leftIndex = 0, rightIndex = 0, leftLength = left.Length, rghtLength = right.Length;
                // On equal keys the left pair goes first.
                while (leftIndex < leftLength && rightIndex < rghtLength) {
                    if (s_valueComparer.Compare(left[leftIndex], right[rightIndex]) <= 0)
                        result[resultIndex++] = left[leftIndex++];
                    else
                        result[resultIndex++] = right[rightIndex++];
                }

                for (; leftIndex < leftLength; leftIndex++) result[resultIndex++] = left[leftIndex];
                for (; rightIndex < rghtLength; rightIndex++) result[resultIndex++] = right[rightIndex];

                return result;
            }
        }

        /// <summary>
        /// Yields the names of properties whose state on A or B is deleted, new, modified or child
        /// modified. Only element properties or properties with a property name are considered, and
        /// null names are skipped.
        /// </summary>
        private static IEnumerable<string> GetAllAssigneesForChangedProperties(MergeEntry mergeEntry)
        {
            foreach (var mergeEntryPropertyMergeEntry in mergeEntry.PropertyMergeEntries)
            {
                if (mergeEntryPropertyMergeEntry.Key.Type == PropertyType.Property ||
                    !string.IsNullOrEmpty(mergeEntryPropertyMergeEntry.Key.PropertyName))
                {
                    var diffsToCheck = mergeEntryPropertyMergeEntry.Value.DiffState[Branch.A] | mergeEntryPropertyMergeEntry.Value.DiffState[Branch.B];
                    if ((diffsToCheck & (DiffState.Deleted | DiffState.New | DiffState.Modified | DiffState.ChildModified)) != 0)
                    {
                        if (mergeEntryPropertyMergeEntry.Key.Name != null)
                            yield return mergeEntryPropertyMergeEntry.Key.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the sorted pair array used as a property bag for one merge entry. It always has
        /// at least one variant, a name, a UML type, a guid and a conflict state. The result is
        /// sorted by key only, because the merge and the filter rely on grouping by key.
        /// </summary>
        public static KeyValuePair<char, string>[] GetElementPropertyValues(IPreMergeContext context, MergeEntry mergeEntry)
        {
            var diffStateA = ChangedElementsVm.GetDiffState(mergeEntry, Branch.A);
            var diffStateB = ChangedElementsVm.GetDiffState(mergeEntry, Branch.B);
            var untransformedDiffState = ChangedElementsVm.GetDiffState(mergeEntry, Branch.Base);

            var allVariants = new HashSet<MergeEntry>();
            ChangedElementsVm.GetAllVariants(mergeEntry, context, allVariants);

            // A conflict on any variant of the element marks the element as conflicted.
            bool hasConflict = allVariants.Where(it => it.Conflicts.Any(conflict => conflict.Level >= Level.Normal)).SelectMany(it => it.Conflicts).Any(it => it.Level >= Level.Normal);

            var result = new List<KeyValuePair<char, string>>();
            var elementNames = ChangedElementsVm.GetNames(mergeEntry, context);

            // An entry with no variants gets the single variant "invariant" so that variant
            // filters still have a value to match.
            bool emptyVariants = true;
            foreach (var variantName in mergeEntry.Variants) {
                emptyVariants = false;

                result.Add(CreatePropertyValuePair(ShortPropertyNames.Variant, variantName));
            }
            if (emptyVariants) {
                result.Add(CreatePropertyValuePair(ShortPropertyNames.Variant, "invariant"));
            }
            result.Add(CreatePropertyValuePair(ShortPropertyNames.Name, elementNames.DisplayName));
            result.Add(CreatePropertyValuePair(ShortPropertyNames.UmlType, elementNames.UmlType));
            result.Add(CreatePropertyValuePair(ShortPropertyNames.Guid, mergeEntry.Guid));
            // Changed-in names are listed only for modified entries, not for child-modified ones.
            if ((diffStateA | diffStateB).HasFlagFast(DiffState.Modified)) {
                var allChangedProperties = GetAllAssigneesForChangedProperties(mergeEntry);
                foreach (var changedPropertyName in allChangedProperties) {
                    result.Add(CreatePropertyValuePair(ShortPropertyNames.ChangedIn, changedPropertyName));
                }
            }

            bool hasChangeType = false;

            // Exactly one of Conflicted or NotConflicted is always present.
            if (hasConflict)
            {
                result.Add(s_diffStatePropertyValue_ChangeType_Conflicted);
            }
            else {
                result.Add(s_diffStatePropertyValue_ChangeType_NotConflicted);
            }
            
            if (diffStateA.HasFlagFast(DiffState.New) || diffStateB.HasFlagFast(DiffState.New))
            {
                result.Add(s_diffStatePropertyValue_ChangeType_New);
                hasChangeType = true;
            }

            if (diffStateB.HasFlagFast(DiffState.Moved) || diffStateA.HasFlagFast(DiffState.Moved))
            {
                result.Add(s_diffStatePropertyValue_ChangeType_Moved);
                hasChangeType = true;
            }

            if (diffStateB.HasFlagFast(DiffState.Deleted) || diffStateA.HasFlagFast(DiffState.Deleted))
            {
                result.Add(s_diffStatePropertyValue_ChangeType_Removed);
                hasChangeType = true;
            }

            if (diffStateA.HasFlagFast(DiffState.Modified) || diffStateB.HasFlagFast(DiffState.Modified))
            {
                result.Add(s_diffStatePropertyValue_ChangeType_Modified);
                hasChangeType = true;
            }

            if (diffStateA.HasFlagFast(DiffState.ChildModified) || diffStateB.HasFlagFast(DiffState.ChildModified))
            {
                result.Add(s_diffStatePropertyValue_ChangeType_ChildModified);
                hasChangeType = true;
            }

            // Unmodified is added only when none of New, Moved, Removed, Modified or ChildModified
            // applies to either branch.
            if (!hasChangeType) {
                result.Add(s_diffStatePropertyValue_ChangeType_Unmodified);
            }

            if (diffStateA.HasFlagFast(DiffState.New))
            {
                result.Add(s_diffStatePropertyValue_ChangeType_New_A);
            }

            if (diffStateB.HasFlagFast(DiffState.New)) {
                result.Add(s_diffStatePropertyValue_ChangeType_New_B);
            }

            if (diffStateA.HasFlagFast(DiffState.Deleted)) {
                result.Add(s_diffStatePropertyValue_ChangeType_Removed_A);
            }

            if (diffStateB.HasFlagFast(DiffState.Deleted)) {
                result.Add(s_diffStatePropertyValue_ChangeType_Removed_B);
            }

            if (diffStateA.HasFlagFast(DiffState.Moved)) {
                result.Add(s_diffStatePropertyValue_ChangeType_Moved_A);
            }

            if (diffStateB.HasFlagFast(DiffState.Moved)) {
                result.Add(s_diffStatePropertyValue_ChangeType_Moved_B);
            }

            // Here ChildModified also counts as modified for the per-branch ModifiedA and
            // ModifiedB values.
            var modifiedAInTransformedChangeTypes = diffStateA.HasFlagFast(DiffState.Modified) || diffStateA.HasFlagFast(DiffState.ChildModified);
            if (modifiedAInTransformedChangeTypes) {
                result.Add(s_diffStatePropertyValue_ChangeType_Modified_A);
            } 

            var modifiedBInTransformedChangeTypes = diffStateB.HasFlagFast(DiffState.Modified) || diffStateB.HasFlagFast(DiffState.ChildModified);
            if (modifiedBInTransformedChangeTypes) {
                result.Add(s_diffStatePropertyValue_ChangeType_Modified_B);
            }

            // ModifiedBoth needs a change on both branches and also a change in the Old state.
            if (modifiedAInTransformedChangeTypes && modifiedBInTransformedChangeTypes) {
                if (untransformedDiffState.HasFlagFast(DiffState.Modified) ||
                    untransformedDiffState.HasFlagFast(DiffState.Deleted) ||
                    untransformedDiffState.HasFlagFast(DiffState.New) ||
                    untransformedDiffState.HasFlagFast(DiffState.ChildModified)) {
                        result.Add(s_diffStatePropertyValue_ChangeType_Modified_Both);
                }
            }

            // The set drops the same author, alias or stereotype when it is found on several
            // branches.
            var stereotypes = new HashSet<KeyValuePair<char, string>>();

            foreach (var kv in mergeEntry.Elements) 
            {
                if (kv.Value is not IMyNamedElement element) continue;
                switch (kv.Key) 
                {
                    case Branch.A: 
                    case Branch.B: 
                    case Branch.Merged:            
                    {
                        // Only the first value of the author tagged value is used. Empty values
                        // are skipped.
                        var author = element.GetTaggedValueByName("EA Specifics 1.0::Author").Select(e => e.Value).FirstOrDefault();
                        if (!string.IsNullOrEmpty(author)) {
                            stereotypes.Add(CreatePropertyValuePair(ShortPropertyNames.Author, author));
                        }

                        var alias = element.Alias;
                        if (!string.IsNullOrEmpty(alias)) {
                            stereotypes.Add(CreatePropertyValuePair(ShortPropertyNames.Alias, alias));
                        }

                        foreach (var st in element.Stereotypes) {
                            if (!string.IsNullOrEmpty(st.Name)) {
                                stereotypes.Add(CreatePropertyValuePair(ShortPropertyNames.Stereotype, st.Name));
                            }
                        }
                        break;
                    }
                }
            }

            result.AddRange(stereotypes);

            var resultValue = result.ToArray();

            // Array.Sort is not stable, so pairs with the same key may be in any order afterwards.
            Array.Sort(resultValue, s_valueComparer);

            return resultValue;
        }

        /// <summary>
        /// Maps a property name to its one-character key, ignoring case. Null, empty or unknown
        /// names give Unknown. Changed-in is matched by the spelling "changein".
        /// </summary>
        public static char GetShortPropertyName(string longPropertyName)
        {
            if (!string.IsNullOrEmpty(longPropertyName))
            {
                if (string.Compare(longPropertyName, "onlyvisualmodifications", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return ShortPropertyNames.OnlyVisualModifications;
                }

                if (string.Compare(longPropertyName, "changetype", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return ShortPropertyNames.ChangeType;
                }

                if (string.Compare(longPropertyName, "umltype", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return ShortPropertyNames.UmlType;
                }

                if (string.Compare(longPropertyName, "name", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return ShortPropertyNames.Name;
                }

                if (string.Compare(longPropertyName, "reviewed", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return ShortPropertyNames.Reviewed;
                }

                if (string.Compare(longPropertyName, "author", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return ShortPropertyNames.Author;
                }

                if (string.Compare(longPropertyName, "alias", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return ShortPropertyNames.Alias;
                }

                if (string.Compare(longPropertyName, "stereotype", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return ShortPropertyNames.Stereotype;
                }

                if (string.Compare(longPropertyName, "guid", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return ShortPropertyNames.Guid;
                }

                if (string.Compare(longPropertyName, "changein", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return ShortPropertyNames.ChangedIn;
                }

                if (string.Compare(longPropertyName, "variant", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return ShortPropertyNames.Variant;
                }
            }

            return ShortPropertyNames.Unknown;
        }
    }
}
