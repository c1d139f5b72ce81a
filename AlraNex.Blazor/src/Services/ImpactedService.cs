using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.Backend.Implementation.Manager;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.Logging;
#endif
using AlraNex.Blazor.Models;
using AlraNex.Blazor.Models.Impacted;
using AlraNex.DiffAndMerge.DataContracts.Model;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.DiffAndMerge.DataContracts.Models;
using MelteBex.DataModels.MyUml.Profiles.UmlProfile.Uml2.Core;
#endif
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;
using System.Collections.Concurrent;
using Microsoft.JSInterop;
using static AlraNex.Backend.DataContracts.Models.ImpactedElementsQuery;
using static AlraNex.Blazor.Models.Impacted.FilterOptions;

namespace AlraNex.Blazor.Services
{
    public class ImpactedService
    {
        private readonly ILogger logger;
        private readonly BlazorAppContext blazorAppContext;
        /// <summary>
        /// This holds the guids of parents that are not reviewed but have reviewed descendants. The
        /// key and value are always the same guid.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _partlyReviewedElements = new ConcurrentDictionary<string, string>();
        private readonly WeakEvent<IChangeVm> _onShowElementUsages = new WeakEvent<IChangeVm>();

        /// <summary>
        /// The listeners are held through a WeakEvent, so a subscriber is not kept alive only by
        /// this subscription.
        /// </summary>
        public event EventHandler<IChangeVm> OnShowElementUsages
        {
            add => _onShowElementUsages.AddListener(value);
            remove => _onShowElementUsages.RemoveListener(value);
        }

        public ImpactedService(BlazorAppContext blazorAppContext)
        {
            this.blazorAppContext = blazorAppContext;
            logger = blazorAppContext.CreateLogger<ImpactedService>();

            // The partly-reviewed set is cleared whenever a session starts loading, so entries
            // from a previous session are never shown.
            blazorAppContext.RefreshService.OnSessionStartedLoading += Reset;
        }

        private void Reset(object c, EventArgs __)
        {
            _partlyReviewedElements.Clear();
        }

        public async Task MarkAsReviewed(bool reviewed, string guid)
        {
            await MarkAsReviewed(reviewed, [guid]);
        }

        public async Task MarkAsReviewed(bool reviewed, IEnumerable<string> guids)
        {
            var type = reviewed ? ClientPostCommand.CommandType.MarkAsReviewed : ClientPostCommand.CommandType.MarkAsUnreviewed;
            await ExecuteCommand(type, null, guids);
        }

        public async Task ToggleReviewed(ImpactedVm impacted)
        {
            var filterQueryManager = blazorAppContext.Context.FilterQueryManager;
            IEnumerable<string>? guids = filterQueryManager.GetQueriedElements(impacted.FilterQuery);

            // In diagram mode the guids come from the diagrams query. In Elements mode they
            // replace the element guids; otherwise they are added to them, and Union drops
            // duplicates.
            if (impacted.Mode == QueryMode.Diagram)
            {
                var entries = blazorAppContext.FilterQueryManager.GetQueriedDiagrams(blazorAppContext.ImpactedDiagrams.FilterQuery, ImpactedDiagramsMode.ShowDiagramsWithImpactedElements);

                if (blazorAppContext.ImpactedDiagramsMode == ImpactedDiagramsMode.ShowDiagramsWithImpactedElements)
                {
                    guids = entries;
                }
                else
                {
                    guids = guids.Union(entries);
                }
            }

            await ExecuteCommand(ClientPostCommand.CommandType.ToggleReviewed, impacted.Mode, guids);
        }

        private async Task ExecuteCommand(ClientPostCommand.CommandType command, QueryMode? mode, IEnumerable<string>? guids = null)
        {
            ImpactedVm impactedElements = blazorAppContext.ImpactedElements;
            ImpactedVm impactedDiagrams = blazorAppContext.ImpactedDiagrams;

            blazorAppContext.SessionFileController.Post(new ClientPostCommand()
            {
                Command = command,
                Elements = guids,
                ElementsQuery = (mode == QueryMode.Element) ? impactedElements.FilterQuery : null,
                DiagramsQuery = (mode == QueryMode.Diagram) ? impactedDiagrams.FilterQuery : null,
                ImpactedDiagramsMode = blazorAppContext.ImpactedDiagramsMode
            });

            // This order matters. RefreshPartlyReviewedElements clears the whole partly-reviewed
            // set, and RefreshUnmodifiedDiagrams then adds diagram entries to it. Swapping the two
            // calls would wipe out the diagram entries.
            RefreshPartlyReviewedElements();
            RefreshUnmodifiedDiagrams();
            await impactedElements.RefreshData();
            await impactedDiagrams.RefreshData();

            RefreshService refreshService = blazorAppContext.RefreshService;
            refreshService.RefreshImpacted();
            refreshService.RefreshTreeViewer();
            refreshService.RefreshPropertyViewer();
        }

        private void RefreshUnmodifiedDiagrams()
        {
            var diagramsToMarkReviewed = new List<string>();
            var diagramsToMarkUnreviewed = new List<string>();
            var diagramsToMarkPartlyReviewed = new List<string>();

            // A diagram that is unmodified in both branches has no review state of its own, so its
            // state comes from its modified owned elements. All() is true on an empty sequence, so
            // a diagram with no modified owned elements ends up marked reviewed.
            var diagrams = blazorAppContext.ImpactedDiagrams.Data.ChangeVms.Where(d => d != null && d.IsDiagram && d.UnmodifiedInBoth);

            foreach (IChangeVm diagram in diagrams)
            {
                if (diagram.ModifiedOwnedElements.All(IsReviewed))
                {
                    diagramsToMarkReviewed.Add(diagram.Guid);
                }
                else if (diagram.ModifiedOwnedElements.Any(IsReviewed))
                {
                    diagramsToMarkPartlyReviewed.Add(diagram.Guid);
                }
                else
                {
                    diagramsToMarkUnreviewed.Add(diagram.Guid);
                }
            }

            foreach (var d in diagramsToMarkReviewed)
            {
                _partlyReviewedElements.TryRemove(d, out _);
                blazorAppContext.SessionFileController.MarkReviewed(d);
            }
            foreach (var d in diagramsToMarkUnreviewed)
            {
                _partlyReviewedElements.TryRemove(d, out _);
                blazorAppContext.SessionFileController.MarkUnreviewed(d);
            }
            foreach (var ad in diagramsToMarkPartlyReviewed)
            {
                _partlyReviewedElements.TryAdd(ad, ad);
                // A partly reviewed diagram is still stored as unreviewed in the session. The
                // "partly" state is held only in _partlyReviewedElements.
                blazorAppContext.SessionFileController.MarkUnreviewed(ad);
            }
        }

        private void RefreshPartlyReviewedElements()
        {
            // The set is rebuilt from scratch on every call, so ancestors that are no longer above
            // any reviewed element drop out.
            _partlyReviewedElements.Clear();

            Context context = blazorAppContext.Context;
            Dictionary<string, MergeEntryVm> mergeEntryLookup = context.GetMergeEntryLookup();
            HashSet<string> reviewedElements = context.GetActiveSessionContext().ReviewedElements;

            foreach (var reviewed in reviewedElements)
            {
                if (mergeEntryLookup.TryGetValue(reviewed, out MergeEntryVm? reviewedEl))
                {
                    // This walks every ancestor, not just the direct parent. For A > B > C with
                    // only C reviewed, both B and A become partly reviewed. If A were itself
                    // reviewed, only B would.
                    for (MergeEntryVm? parent = GetParent(reviewedEl); parent != null; parent = GetParent(parent))
                    {
                        var parentKey = parent.MergeEntry.Guid;
                        if (!reviewedElements.Contains(parentKey) && !_partlyReviewedElements.ContainsKey(parentKey))
                        {
                            _partlyReviewedElements.TryAdd(parentKey, parentKey);
                        }
                    }
                }
            }
        }

        private MergeEntryVm? GetParent(MergeEntryVm? mergeEntryVm)
        {
            if (mergeEntryVm == null)
            {
                return null;
            }
            TinyKeyValueList<MergeEntryVm>? parent = mergeEntryVm.Parent;
            if (parent == null)
            {
                return null;
            }
            // Only the first non-null entry of the parent list is followed. The walk ends when an
            // entry has no parent list, or the list has no non-null entry.
            return parent.Values.Where(entry => entry != null).FirstOrDefault();
        }

        public string GetReviewCssClass(string guid)
        {
            // A reviewed guid never gets the partly-reviewed class, even if it is still in the
            // partly-reviewed set.
            if (IsReviewed(guid))
            {
                return "reviewed";
            }
            else if (IsPartlyReviewed(guid))
            {
                return "partly-reviewed";
            }
            return "";
        }

        private bool IsPartlyReviewed(string guid)
        {
            return _partlyReviewedElements.ContainsKey(guid);
        }

        public GetElementInfoResponse GetElementInfoByQuery(ImpactedElementsQuery query)
        {
            return blazorAppContext.DiffController.GetElementInfoByQuery(query);
        }

        /// <summary>
        /// Without an active session, nothing counts as reviewed.
        /// </summary>
        public bool IsReviewed(string guid)
        {
            var activeSession = blazorAppContext.Context.GetActiveSessionContext();
            return activeSession != null && activeSession.IsReviewed(guid);
        }

        public async Task UpdateFormattedDiffStates(IChangeVm element, ImpactedVm impactedVm, ChangedVmsResponse? elements = null)
        {
            string formattedDiffState = DiffHelper.FormatDiffState(element.BranchADiffState, element.BranchBDiffState);
            if (element.Conflicted)
            {
                // A conflicted element reads "Conflicted (X)", or "Conflicted, Reviewed (X)" once
                // reviewed, where X is the formatted branch states.
                formattedDiffState = $"Conflicted{(IsReviewed(element.Guid) ? ", Reviewed" : "")} ({formattedDiffState})";
            }
            // The child part is added only for more than one conflicted element. With a count of 0
            // or 1, or no list at all, only the element's own state is shown.
            if (element.ConflictedElements?.Count > 1)
            {
                List<string> resultList = [formattedDiffState];
                if (elements == null)
                {
                    // When the caller passes no prefetched response, the conflicted elements are
                    // looked up by guid with this element as the parent.
                    elements = await GetElementInfoByGuid(impactedVm, impactedVm.Page, element.Guid, element.ConflictedElements.ToArray());
                }
                // The HashSet folds identical child states into one entry. For example, three
                // children in the same state give "Child Conflicted (X)".
                var set = new HashSet<string>();
                foreach (IChangeVm c in elements.ChangeVms)
                {
                    set.Add(DiffHelper.FormatDiffState(c.BranchADiffState, c.BranchBDiffState));
                }
                string s = set.Count > 0 ? "Child Conflicted (" + string.Join(", ", set) + ")" : "Child Conflicted";
                resultList.Add(s);
                element.FormattedDiffState = string.Join(", ", resultList);
            }
            else
            {
                element.FormattedDiffState = formattedDiffState;
            }
        }

        public static string FormatElementBranchDiffState(DiffState diffState)
        {
            var list = DiffService.GetDisplayValues(diffState);
            // ParentConflicted is dropped only when it appears next to other values. When it is
            // the only flag, it is still shown on its own.
            if (list.Count >= 2)
            {
                // Remove Parent Conflicted flag
                list = DiffService.GetDisplayValues(diffState);
            }
            var result = string.Join(", ", list);
            // No display values at all, such as an empty flag set, read as "Unmodified".
            return result == "" ? "Unmodified" : result;
        }

        public string GetTooltipForConflictedIcon(IChangeVm elementOrDiagram)
        {
            string displayTypeWithStereotype = GetDisplayTypeWithStereotype(elementOrDiagram);
            // If there is no type text, the tooltip falls back to the generic word "Diagram" or
            // "Element".
            if (string.IsNullOrWhiteSpace(displayTypeWithStereotype))
            {
                displayTypeWithStereotype = elementOrDiagram.IsDiagram ? "Diagram" : "Element";
            }
            if (elementOrDiagram.ElementConflicted && elementOrDiagram.SubElementsConflicted)
            {
                return $"This {displayTypeWithStereotype} is conflicted and has conflicted children";
            }
            else if (elementOrDiagram.ElementConflicted)
            {
                return $"This {displayTypeWithStereotype} is conflicted";
            }
            else if (elementOrDiagram.SubElementsConflicted)
            {
                return $"This {displayTypeWithStereotype} has conflicted children";
            }
            return "";
        }
        public string GetDisplayTypeWithStereotype(IChangeVm changeVm)
        {
            // Diagrams show their icon class in place of a UML type. A non-blank stereotype is
            // then appended as "Type:Stereotype".
            bool isDiagram = changeVm is ChangedDiagramVm || (changeVm is ChangedElementsVm ce && ce.IsDiagram);
            string displayType = isDiagram ? changeVm.IconClass : changeVm.UmlType;
            if (changeVm is ChangedElementsVm element)
            {
                string? stereotype = element.Stereotype;
                if (!string.IsNullOrWhiteSpace(stereotype))
                {
                    displayType += ":" + stereotype;
                }
            }
            return displayType;
        }

        public string GetTooltipForNameInImpactedElements(IChangeVm changeVm)
        {
            return "Show " + GetDisplayTypeWithStereotype(changeVm) + " in other views";
        }

        public async Task<ChangedVmsResponse> GetElementInfoByGuid(ImpactedVm impacted, int page, string parentGuid, params string[] guids)
        {
            string resolvedQuery = impacted.FilterString;
            if (!string.IsNullOrWhiteSpace(impacted.FilterString))
            {
                // The second argument is true only for the impacted-elements list, so the filter
                // is resolved in element context there and in diagram context otherwise.
                resolvedQuery = blazorAppContext.FilterService.Resolve(impacted.FilterString, impacted == blazorAppContext.ImpactedElements);
                await blazorAppContext.JS.InvokeVoidAsync("AlraNex.Helper.consoleLog", "Resolving entered Filter Query to: " + resolvedQuery);
            }

            FilterOptions options = new FilterOptions()
            {
                Filter = new FilterFlags()
                {
                    NonReviewed = true,
                    OnlyConflict = false,
                    Reviewed = true,
                },
                Search = resolvedQuery,
                SortBy = "Name",
                SearchSettingsOpened = false,
                PreviouslyExecutedQuery = "",
            };

            ImpactedElementsQuery? parseResult = null;
            if (!string.IsNullOrWhiteSpace(resolvedQuery))
            {
                try
                {
                    // If the search term cannot be parsed, the warning is logged and parseResult
                    // stays null. The query is then built from the default options instead.
                    parseResult = await blazorAppContext.JS.InvokeAsync<ImpactedElementsQuery>("AlraNex.Helper.parseSearchTerm", new object[] { resolvedQuery, impacted.Mode == QueryMode.Element });
                }
                catch (Exception ex)
                {
                    logger.LogWarning(ex, ex.Message);
                }
            }

            // The page size is 50. Page 3 starts at index (3 - 1) * 50 = 100.
            int pageSize = 50;
            DiffPostCommand filter = GetFilter(pageSize, 1, options);

            // Without a parent guid, the stored FilterQuery of the view is replaced and a normal
            // paged search runs. With one, only the given guids are looked up under that parent.
            if (string.IsNullOrWhiteSpace(parentGuid))
            {
                if (parseResult == null)
                {
                    impacted.FilterQuery = ConvertCommandToQuery(impacted.Mode, filter);
                }
                else if (parseResult != null)
                {
                    impacted.FilterQuery = parseResult;
                    impacted.FilterQuery.Index = 0;
                    impacted.FilterQuery.ItemsPerPage = pageSize;
                }
                impacted.FilterQuery.Index = (page - 1) * 50;
                impacted.FilterQuery.QueryString = resolvedQuery;
                impacted.FilterQuery.Mode = impacted.Mode;

                if (impacted.Mode == QueryMode.Element)
                {
                    return blazorAppContext.DiffController.SearchImpactedElements(impacted.FilterQuery);
                }
                else
                {
                    return blazorAppContext.DiffController.SearchImpactedDiagrams(impacted.FilterQuery, blazorAppContext.ImpactedDiagramsMode);
                }
            }

            var command = new MultiElementCommand
            {
                Keys = guids.ToList(),
                Key = parentGuid,
                Count = 0,
                NoQuery = true,
            };

            var request = new CommandRequest()
            {
                Command = command,
                Query = ConvertCommandToQuery(impacted.Mode, filter)
            };

            var response = blazorAppContext.DiffController.GetElementInfo(request);
            return new ChangedVmsResponse
            {
                ChangeVms = response.Elements
            };
        }

        private static DiffPostCommand GetFilter(int count, int page, FilterOptions options, string? key = null)
        {
            var result = new DiffPostCommand();

            // Page 1 gives index 0, and page 2 with a count of 50 gives index 50.
            int index = (page - 1) * count;
            var filterList = new List<string>();
            if (options.Filter.NonReviewed)
            {
                filterList.Add(Filter.NonReviewed.ToString());
            }
            if (options.Filter.Reviewed)
            {
                filterList.Add(Filter.Reviewed.ToString());
            }
            if (!options.Filter.OnlyConflict)
            {
                filterList.Add(Filter.NonConflict.ToString());
            }
            // Conflict, Modified and Unmodified are always added. Together with NonConflict, this
            // makes the conflict predicate TRUE unless OnlyConflict is set, and makes the modified
            // predicate always TRUE.
            filterList.Add(Filter.Conflict.ToString());
            filterList.Add(Filter.Modified.ToString());
            filterList.Add(Filter.Unmodified.ToString());

            result.Index = index;
            result.Count = count;
            result.Filters = filterList;
            result.Search = options.Search;
            result.Sort = options.SortBy;
            result.Display = "Name";
            if (!string.IsNullOrEmpty(key))
            {
                result.Key = key;
            }
            return result;
        }

        private static ImpactedElementsQuery ConvertCommandToQuery(QueryMode mode, DiffPostCommand command)
        {
            return new ImpactedElementsQuery
            {
                ItemsPerPage = command.Count,
                Index = command.Index,
                Mode = mode,
                Sort = new List<ImpactedElementsQuery.SortPair>
                {
                    new ImpactedElementsQuery.SortPair
                    {
                        // Sorting is always ascending. "Type" maps to the UmlType key, and any
                        // other value sorts by Name.
                        Direction = "ASC",
                        Key = command.Sort switch
                        {
                            "Type" => "UmlType",
                            _ => "Name",
                        }
                    }
                },
                Filter = GetElementsFilter(command.Filters, command.Search, "Name")
            };
        }

        private static ExpressionNode GetElementsFilter(List<string> filters, string searchKey, string nameKey)
        {
            filters ??= [];

            ExpressionNode conflictFilter = GetBooleanPredicate(filters, Filter.Conflict, Filter.NonConflict, "ChangeType", "Conflicted", "NotConflicted");
            ExpressionNode reviewFilter = GetBooleanPredicate(filters, Filter.Reviewed, Filter.NonReviewed, "Reviewed", "True", "False");
            ExpressionNode modifiedFilter = GetBooleanPredicate(filters, Filter.Modified, Filter.Unmodified, "ChangeType", "Modified", "Unmodified");

            // The search text matches either the name or the UML type. A null search key is sent
            // as an empty string.
            ExpressionNode nameFilter = new ExpressionNode
            {
                Expression = "OR",
                LeafTerms = new List<object> { },
                Terms = new List<ExpressionNode>
                {
                    new ExpressionNode
                    {
                        Expression = "FILTER_PROPERTY_VALUE",
                        LeafTerms = new List<object>
                        {
                            nameKey,
                            searchKey ?? "",
                        },
                        Terms = new List<ExpressionNode>{ },
                    },
                    new ExpressionNode
                    {
                        Expression = "FILTER_PROPERTY_VALUE",
                        LeafTerms = new List<object>
                        {
                            "UmlType",
                            searchKey ?? "",
                        },
                        Terms = new List<ExpressionNode>{ },
                    }
                }
            };

            // The resulting tree is (name AND conflict) AND (review AND modified). All four parts
            // must hold.
            var nodeCollection = new ExpressionNode
            {
                Expression = "AND",
                LeafTerms = new List<object> { },
                Terms = new List<ExpressionNode>
                {
                    new ExpressionNode
                    {
                        Expression = "AND",
                        LeafTerms = new List<object> { },
                        Terms = new List<ExpressionNode>
                        {
                            nameFilter,
                            conflictFilter,
                        }
                    },
                    new ExpressionNode
                    {
                        Expression = "AND",
                        LeafTerms = new List<object> { },
                        Terms = new List<ExpressionNode>
                        {
                            reviewFilter,
                            modifiedFilter,
                        }
                    }
                }
            };

            return nodeCollection;
        }


        private static ExpressionNode GetBooleanPredicate(List<string> filters, Filter trueCase, Filter falseCase, string key, string trueValue, string falseValue)
        {
            // When both cases, or neither, are requested, the predicate is TRUE and the property
            // does not restrict the result.
            if (filters.Contains(trueCase.ToString()) && filters.Contains(falseCase.ToString()))
            {
                return new ExpressionNode
                {
                    Expression = "TRUE",
                    LeafTerms = new List<object> { },
                    Terms = new List<ExpressionNode> { }
                };
            }
            else if (filters.Contains(trueCase.ToString()))
            {
                return new ExpressionNode
                {
                    Expression = "FILTER_PROPERTY_VALUE",
                    LeafTerms = new List<object>
                        {
                            key,
                            trueValue
                        },
                    Terms = new List<ExpressionNode> { }
                };
            }
            else if (filters.Contains(falseCase.ToString()))
            {
                return new ExpressionNode
                {
                    Expression = "FILTER_PROPERTY_VALUE",
                    LeafTerms = new List<object>
                    {
                        key,
                        falseValue
                    },
                    Terms = new List<ExpressionNode> { }
                };
            }
            return new ExpressionNode
            {
                Expression = "TRUE",
                LeafTerms = new List<object> { },
                Terms = new List<ExpressionNode> { }
            };
        }

        public IEnumerable<string>? GetCompleteGuids(string guid, ImpactedVm impacted, bool ignoreFilter = false)
        {
            // Only the currently loaded data of the view is searched. A guid that is not on the
            // loaded page returns null, and nothing is marked.
            IChangeVm? element = impacted.Data.ChangeVms.Where(c => c.Guid == guid).FirstOrDefault();
            if (element == null)
            {
                return null;
            }

            // The filter query is copied so that setting Mode, Key and Keys below does not change
            // the view's own FilterQuery. With ignoreFilter, an empty query is used instead.
            ImpactedElementsQuery query = ignoreFilter ? new ImpactedElementsQuery() : CopyFrom(impacted.FilterQuery);
            query.Mode = impacted.Mode;
            query.Key = guid;
            query.Keys = element.Elements;

            IEnumerable<string> elementGuids = GetElementInfoByQuery(query).Elements.Select(e => e.Guid);

            // The diagram or element itself is included. Distinct keeps it from appearing twice if
            // the lookup already returned it.
            elementGuids = elementGuids.Append(guid);

            elementGuids = elementGuids.Distinct();

            return elementGuids;
        }

        public async Task<IEnumerable<string>?> MarkCompleteDiagramAsReviewed(bool reviewed, string guid, ImpactedVm impacted, bool ignoreFilter = false)
        {
            var guids = GetCompleteGuids(guid, impacted, ignoreFilter);
            if (guids != null)
            {
                await MarkAsReviewed(reviewed, guids);
            }
            return guids;
        }

        public void ShowElementUsages(IChangeVm changeVm)
        {
            try
            {
                // Exceptions from listeners are logged and not passed on to the caller.
                _onShowElementUsages?.Raise(this, changeVm);
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, ex.Message);
            }
        }

        public IEnumerable<ElementUsage> GetElementUsages(IChangeVm element)
        {
            List<ElementUsage> result = new List<ElementUsage>();

            AddLinkUsages(element, result);
            AddClassifierUsages(element, result);

            return result;
        }

        private void AddLinkUsages(IChangeVm element, List<ElementUsage> result)
        {
            foreach (ElementUsage elementUsage in GetLinkUsages(element))
            {
                result.Add(elementUsage);
            }
        }

        private IEnumerable<ElementUsage> GetLinkUsages(IChangeVm element)
        {
            foreach (string diagramGuid in element.DiagramsWithElement)
            {
                IChangeVm? diagramVm = blazorAppContext.GetChangeVm(diagramGuid);
                if (diagramVm != null)
                {
                    yield return new ElementUsage()
                    {
                        Occurrence = element,
                        Diagram = diagramVm,
                        UsageType = "Link"
                    };
                }
            }
        }

        private void AddClassifierUsages(IChangeVm element, List<ElementUsage> result)
        {
            // Both branches are scanned, so a reference that exists in only one branch is still
            // listed.
            foreach (var branch in new Branch[] { Branch.A, Branch.B })
            {
                var reader = blazorAppContext.Context.GetModelData()[branch].WeltaTroFacade;
                if (reader != null)
                {
                    // Only incoming references in these groups count as classifier usages. All
                    // other reference kinds are ignored.
                    var classifierReferences = reader.ModelView.GetInReferences(element.Guid).Where(item => item.GroupName == "Type" || item.GroupName == "Classifier" || item.GroupName == "Literal" || item.GroupName == "ClassifierBehavior");
                    foreach (var reference in classifierReferences)
                    {
                        if (reader.GetModelObject(reference.Source.Id) is IMyNamedElement referencingElement)
                        {
                            IChangeVm? diagram;
                            IChangeVm? classifierChange = blazorAppContext.GetChangeVm(referencingElement.Guid);
                            if (classifierChange != null)
                            {
                                // Only the first diagram that shows the classifier is used. The
                                // diagram may be null if that classifier appears in none.
                                diagram = blazorAppContext.GetChangeVm(classifierChange.DiagramsWithElement.FirstOrDefault());
                                // This skips a pair of diagram and classifier that was already
                                // added. Without it, a classifier found in both branches would be
                                // listed twice.
                                var contains = result.Where(u => u.Diagram?.Guid == diagram?.Guid && u.Occurrence.Guid == classifierChange.Guid).Any();
                                if (!contains)
                                {
                                    result.Add(new ElementUsage()
                                    {
                                        Occurrence = classifierChange,
                                        Diagram = diagram,
                                        UsageType = "Classifier"
                                    });
                                }
                            }
                        }
                    }
                }
            }
        }

        public enum Filter
        {
            Conflict,
            NonConflict,
            Reviewed,
            NonReviewed,
            Modified,
            Unmodified,
        }
    }
}
