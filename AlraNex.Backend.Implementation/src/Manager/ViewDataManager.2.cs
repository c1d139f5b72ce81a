/*
 * Turns merge entries from a three-way diff into cached view models and change summaries for the
 * UI. GenerateGraphForElements builds a MergeGraph from start entries, view rules and the
 * pre-merge graph. GenerateMergeEntryVms turns that graph into linked MergeEntryVm objects and
 * stores the lookup and the roots in the shared context. The progress-reporting entry points
 * (BuildCaches, GenerateTreeVms, GetChangedElements, GetChangedDiagrams) each clear a completion
 * flag, do the work, and report success or failure instead of throwing. GetChangedElements stores
 * the diagram-to-element map in the context before building change view models, because those view
 * models read it.
 */
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts;
using MelteBex.WeltaTro;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using AlraNex.Backend.Implementation.Manager.ViewDataRule;
using System.Linq; // This import is required for LINQ
using MelteBex.DataModels.MyUml.Uml2.Templates; // This import is required for IMyTemplateableElement
using AlraNex.Backend.DataContracts.Interfaces; // This import is required for IViewDataRule
using MelteBex.DataModels.MyUml.Uml2.ICommonalities; // This import is required for IParameterOwner
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facade.MyUml;

namespace AlraNex.Backend.Implementation.Manager
{
    /// <summary>
    /// Builds the view data on top of AbstractViewManagerCache and keeps its results in the shared
    /// context, not in fields of its own.
    /// </summary>
    public class ViewDataManager : AbstractViewManagerCache
    {
        /// <summary>
        /// viewDataLogger gets errors and handled exceptions. performanceLogger gets
        /// comma-separated "Step,milliseconds" lines.
        /// </summary>
        private readonly ILogger viewDataLogger, performanceLogger;

        public ViewDataManager(Context context) : base(context)
        {
            viewDataLogger = context.CreateLogger<DiffAndMergeManager>();
            performanceLogger = context.CreateLogger("PerformanceLogger");
        }

        public override MergeGraph GenerateGraphForElements<TViewmodel>(HashSet<MergeEntry> startElements, ICollection<IViewDataRule> rules, MergeGraph preMergeGraph, IDictionary<string, MergeEntry> mergeEntriesList)
        {
            var result = new MergeGraph();

            // set of elements with which the algorithm "feeds" the graph
            var workingSet = new HashSet<MergeEntry>(startElements);

            // remove elements that should be excluded
            var unwantedElements = FilterElementsShouldBeExcluded(workingSet, rules);
            // workingSet keeps the excluded entries. The rule loop below still asks AlsoInclude
            // about them, and any entry in workingSet is filtered out of the additions. So with
            // start entries {A, B} and B excluded, B stays out even if AlsoInclude(A) returns B.
            result.AddVertexRange(workingSet.Except(unwantedElements));

            // Every edge of the pre-merge graph is copied, no matter which vertices were filtered
            // out above.
            foreach (var edge in preMergeGraph.Edges)
            {
                result.AddEdge(edge);
            }

            // Walk the start elements and add the elements the rules also want to be shown
            foreach (var rule in rules)
            {
                foreach (var element in workingSet)
                {
                    // Null results and entries that any rule excludes are dropped. Start entries
                    // are dropped too, which keeps excluded start entries from coming back.
                    result.AddVertexRange(rule.AlsoInclude(preMergeGraph, element, mergeEntriesList)
                                              .Where(entry => entry != null && !workingSet.Contains(entry))
                                              .Where(entry => !ShouldBeExcluded(entry, rules)));
                }
            }

            // The order matters. Packages are added first, so the templateable set is taken from
            // the enriched vertices. The template binding rule then works only on the entries
            // returned by the template rule. The parameter owner set is built last, so owners
            // added by the template rules are included.
            EnrichGraphWithPackages(result, preMergeGraph);
            // Add additional elements (templates, template bindings, and parameters)
            var templateableEntries = EnrichGraphWithRule(result, new TemplateableElementsViewRule(), 
                new HashSet<MergeEntry>(result.Vertices.Where(mergeEntry => mergeEntry.Elements[Branch.Base] is IMyTemplateableElement
                                                                          || mergeEntry.Elements[Branch.A] is IMyTemplateableElement
                                                                          || mergeEntry.Elements[Branch.B] is IMyTemplateableElement)),
                                        preMergeGraph, mergeEntriesList);
            EnrichGraphWithRule(result, new TemplateBindingViewRule(), templateableEntries, 
                                preMergeGraph, mergeEntriesList);

            EnrichGraphWithRule(result, new ParametersViewRule(), new HashSet<MergeEntry>(result.Vertices.Where(mergeEntry => mergeEntry.Elements[Branch.Base] is IParameterOwner
                                                                                                                         || mergeEntry.Elements[Branch.A] is IParameterOwner
                                                                                                                         || mergeEntry.Elements[Branch.B] is IParameterOwner)),
                                  preMergeGraph, mergeEntriesList);
            // Return the viewmodel graph

            return result;

        }

        // return true wenn der übergebene Mergeentry ein Element ist, dass nicht auf der View angezeigt werden darf, egal ob direkter Parent oder Kind
        private bool ShouldBeExcluded(MergeEntry element, ICollection<IViewDataRule> rules)
        {
            foreach (var rule in rules)
            {
                // The first rule that excludes the entry decides the result. An empty rule
                // collection never excludes anything.
                if (rule.Exclude(element) == true)
                {
                    return true;
                }
            }
            return false;
        }

        // loop through each element and let the rules decide whether the element should be excluded
        private IEnumerable<MergeEntry> FilterElementsShouldBeExcluded(HashSet<MergeEntry> workingSet, ICollection<IViewDataRule> rules)
        {
            // A set is returned so the Except call in GenerateGraphForElements can match entries
            // quickly.
            var unwantedElements = new HashSet<MergeEntry>();

            foreach (var element in workingSet)
            {
                if (ShouldBeExcluded(element, rules) == true)
                {
                    unwantedElements.Add(element);
                }
            }
            return unwantedElements;
        }


        /// <summary>
        /// The context values are read on the calling thread before the work is moved to the thread
        /// pool. The method returns true whenever no exception is thrown.
        /// </summary>
        public async Task<bool> GenerateMergeEntryVms(HashSet<MergeEntry> startElements)
        {
            var preMergeContext = context.GetActivePreMergeContext();
            var mergeEntriesList = context.GetMergeEntriesList();

            await Task.Run(() =>
            {
                var watch = Stopwatch.StartNew();

                // EverythingViewRule is the only rule passed here, so what it excludes and adds
                // decides the whole tree.
                var elementGraph = GenerateGraphForElements<MergeEntryVm>(startElements, [new EverythingViewRule()], preMergeContext.MergeGraph, mergeEntriesList);

                // All view models are created in a first pass, keyed by Guid, so the second pass
                // can link children and parents in any order. If two vertices share a Guid, the
                // later one overwrites the earlier.
                var modelElementVmLookup = new Dictionary<string, MergeEntryVm>();

                foreach (var vertex in elementGraph.Vertices)
                {
                    modelElementVmLookup[vertex.Guid] = new MergeEntryVm(vertex, preMergeContext.ModelDataCollection);
                }

                // Now, wire up children and parents per branch
                foreach (var vertex in elementGraph.Vertices)
                {
                    var children = elementGraph.OutEdges(vertex);
                    var modelElementVm = modelElementVmLookup[vertex.Guid];

                    foreach (var child in children)
                    {
                        // Edges whose target has no view model are skipped, so only vertices of
                        // elementGraph become children.
                        if (modelElementVmLookup.TryGetValue(child.Target.Guid, out var childVm))
                        {
                            modelElementVm.Children.Add(childVm);
                        }
                    }

                    foreach (var modelElement in modelElementVm.MergeEntry.Elements)
                    {
                        MergeEntryVm parentVm = null;
                        // The null checks cover a branch that has no element and an element that
                        // has no parent. In both cases the branch's parent is set to null.
                        if (modelElement.Value?.ParentObject?.Guid != null)
                        {
                            modelElementVmLookup.TryGetValue(modelElement.Value.ParentObject.Guid, out parentVm);
                        }
                        // Every branch key of the entry gets a Parent slot, even when it is null.
                        modelElementVm.Parent[modelElement.Key] = parentVm;
                    }
                }
                // The lookup is stored before the roots. Both come from the same dictionary, so
                // the root view models are the same objects the lookup returns.
                context.SetMergeEntryLookup(modelElementVmLookup);

                // Each root is a vertex of elementGraph, so its Guid is always in the lookup after
                // the first pass.
                context.SetCachedRootViewModels(
                    elementGraph.Roots().Select(rootMergeEntry => modelElementVmLookup[rootMergeEntry.Guid]).ToList()
                );

                performanceLogger.LogInformation("ElementGraph,{0}", watch.ElapsedMilliseconds);
                
            }).ConfigureAwait(false);
            return true;
        }

        /// <summary>
        /// A non-empty root list counts as "already generated". A graph with no roots leaves the
        /// list empty, so the next call will try again.
        /// </summary>
        public async Task<bool> GenerateAndCacheMergeEntryVms(HashSet<MergeEntry> startElements)
        {
            // do not regenerate the trees if not neccessary. Might bring some performance if performance is important during the startup phase or whatever.
            // Call ResetCachedMergeEntries if a full regeneration is needed. 
            if (context.GetCachedRootViewModels().Any() == true)
            {
                return true; 
            }

            return await GenerateMergeEntryVms(startElements).ConfigureAwait(false);
        }

        /// <summary>
        /// Empty collections are stored instead of null, so the Any() check in
        /// GenerateAndCacheMergeEntryVms sees an empty cache and regenerates.
        /// </summary>
        public override void ResetCachedMergeEntries()
        {
            context.SetCachedRootViewModels(new List<MergeEntryVm>());
            context.SetMergeEntryLookup(new Dictionary<string, MergeEntryVm>());
        }

        public override IEnumerable<MergeEntry> GetChangedElements(Dictionary<string, Dictionary<string, DiffState>> changedOwnedElements, IPreMergeContext preMergeContext)
        {
            // An entry counts as changed only if at least one of its branch elements is a group,
            // and either branch is modified or has a DiffState other than Unchanged. Entries are
            // read from the pre-merge graph's vertices.
            return preMergeContext.MergeGraph.Vertices.Where(entry => entry.Elements.Values.Any(element => element.IsGroup()) && (entry.IsBranchModified(Branch.A) || entry.IsBranchModified(Branch.B)
                                                                                                                || entry.DiffState[Branch.A] != DiffState.Unchanged || !(entry.DiffState[Branch.B] == DiffState.Unchanged)));
        }

        /// <summary>
        /// Projects each entry from the parameterless GetChangedDiagrams overload. The result is
        /// lazy, so func runs only when the caller enumerates it.
        /// </summary>
        private IEnumerable<U> GetChangedDiagrams<U>(Func<MergeEntry, U> func)
        {
            return GetChangedDiagrams().Select(func);
        }

        public override Dictionary<MergeEntry, HashSet<string>> GetElementsOnDiagram()
        {
            return GetElementsOnDiagramDictionary(); 
        }

        public Dictionary<string, List<string>> GetElementGuidsOnDiagram()
        {
            // Keys become entry Guids, so two entries with the same Guid would make ToDictionary
            // throw. Null diagram Guids are removed, and repeated ones collapse to a single item.
            return GetElementsOnDiagramDictionary().ToDictionary(kv => kv.Key.Guid, 
                                                                 kv => kv.Value.Where(guid => guid != null).Select(guid => guid).Distinct().ToList());
        }

        /// <summary>
        /// Inverts the element-to-diagrams map into diagram Guid to element Guids. For example,
        /// {E1: {D1, D2}, E2: {D1}} becomes {D1: [E1, E2], D2: [E1]}. Each list keeps first-seen
        /// order and has no duplicates.
        /// </summary>
        public override Dictionary<string, List<string>> GetDiagramsWithElement()
        {
            var diagramsWithElement = new Dictionary<string, List<string>>();
            var elementsOnDiagram = GetElementsOnDiagramDictionary();
            // The null check sits outside the try, so this error is logged once and not logged
            // again by the catch below.
            if (elementsOnDiagram == null)
            {
                viewDataLogger.LogError("elementsOnDiagram is null");
                throw new ApplicationException("elementsOnDiagram is null");
            }
            try
            {
                foreach (KeyValuePair<MergeEntry, HashSet<string>> element in elementsOnDiagram)
                {
                    MergeEntry e = element.Key;
                    // Null diagram Guids are skipped, so they never become keys.
                    foreach (var dGuid in element.Value.Where(dGuid => dGuid != null))
                    {
                        if (!diagramsWithElement.ContainsKey(dGuid))
                        {
                            diagramsWithElement.Add(dGuid, [e.Guid]);
                        }
                        else if (!diagramsWithElement[dGuid].Contains(e.Guid))
                        {
                            diagramsWithElement[dGuid].Add(e.Guid);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                viewDataLogger.LogError(ex, "Exception in GetDiagramsWithElement");
                throw;
            }
            return diagramsWithElement;
        }

        public override bool BuildCaches(IProgress<DiffAndMergeProgress> progress)
        {
            try
            {
                // Exceptions never leave this method. A failure is logged at debug level, reported
                // with a final flag of true, and returned as false.
                progress.Report(new DiffAndMergeProgress(0, 0, true, "Building Caches.", false));
                BuildCachesInternal(progress);
                progress.Report(new DiffAndMergeProgress(1, 1, true, "Caching Finished.", false));
                return true;
            }
            catch (Exception e)
            {
                viewDataLogger.LogDebug(e, "Exception handled while building caches.");
                progress.Report(new DiffAndMergeProgress(1, 1, true, "Caching failed.", true));

                return false;
            }
        }

        public override bool GenerateTreeVms(HashSet<MergeEntry> elements, IProgress<DiffAndMergeProgress> progressAction)
        {
            // The flag is cleared first and set again only on success, so after a failure it stays
            // false.
            SetIsTreeGenerationComplete(false);
            try
            {
                progressAction.Report(new DiffAndMergeProgress(0, 1, true, "Generating Trees.", false));

                // This blocks on the async call. Any exception comes wrapped in an
                // AggregateException, which the general catch below handles.
                bool result = GenerateAndCacheMergeEntryVms(elements).Result;

                progressAction.Report(new DiffAndMergeProgress(1, 1, true, "Generating Trees Finished.", false));
                SetIsTreeGenerationComplete(true);
                return result;
            }
            catch (Exception e)
            {
                viewDataLogger.LogDebug(e, "Exception handled while generating trees");
                progressAction.Report(new DiffAndMergeProgress(1, 1, true, "Tree generation failed.", true));
                return false;
            }
        }

        public override bool GetChangedElements(IProgress<DiffAndMergeProgress> progressAction)
        {
            SetIsChangedElementsComplete(false);
            // Both context values are cleared before the work starts, so after a failure they stay
            // null and never hold old results.
            context.SetChangedElements(null);
            context.SetDiagramsWithElement(null);
            try
            {
                Stopwatch watch = Stopwatch.StartNew();
                progressAction.Report(new DiffAndMergeProgress(0, 0, true, "Generating Changed Elements.", false));
                var diagramsWithElement = GetDiagramsWithElement();
                // This is stored before the view models are created, and each ChangedElementsVm is
                // given this same map.
                context.SetDiagramsWithElement(diagramsWithElement);
                var preMergeContext = context.GetActivePreMergeContext();

                // The query is lazy. The ChangedElementsVm constructors run in ToList below,
                // inside the try, so their exceptions are caught here. Entries marked as diagrams
                // are left out.
                IEnumerable<IChangeVm> changedElementGuids = GetChangedElements(GetChangedOwnedElementsOnDiagramDictionary(), preMergeContext).Select(
                    mergeEntry => new ChangedElementsVm(mergeEntry, preMergeContext, diagramsWithElement)).Where(changedElementsVm => !changedElementsVm.IsDiagram);

                context.SetChangedElements(changedElementGuids.ToList());
                SetIsChangedElementsComplete(true);
                progressAction.Report(new DiffAndMergeProgress(1, 1, true, "Generating Changed Elements Finished.", false));
                performanceLogger.LogInformation("ChangedElements,{0}", watch.ElapsedMilliseconds);
                return true;
            }
            catch (Exception e)
            {
                viewDataLogger.LogDebug(e, "Exception handled while generating changed elements");
                progressAction.Report(new DiffAndMergeProgress(1, 1, true, "Changed elements generation failed.", true));
                return false;
            }
        }

        public override bool GetChangedDiagrams(IProgress<DiffAndMergeProgress> progressAction)
        {
            SetIsChangedDiagramsComplete(false);
            context.SetChangedDiagrams(null);
            // This read is outside the try, so an exception from it reaches the caller and is not
            // turned into a failed-progress report.
            var mergeEntriesList = context.GetMergeEntriesList();
            try
            {
                progressAction.Report(new DiffAndMergeProgress(0, 0, true, "Generating Changed Diagrams.", false));
                Stopwatch watch = Stopwatch.StartNew();

                IEnumerable<ChangedElementsVm> diagrams = GetChangedDiagrams(mergeEntry => new ChangedElementsVm(mergeEntry, context.GetActivePreMergeContext()));

                var elementsOnDiagram = GetChangedOwnedElementsOnDiagramDictionary();
                // Diagrams that exist only in the base branch are dropped. Conflicted diagrams
                // come first, because true sorts above false in descending order. Ties are ordered
                // by the branch A Guid, or by the branch B Guid when A's is empty. That same
                // A-then-B Guid picks the diagram's row in elementsOnDiagram for every list below.
                List<IChangeVm> changedDiagrams = diagrams.Where(diagram => (diagram.MergeEntry.Elements[Branch.A] != null) || (diagram.MergeEntry.Elements[Branch.B] != null))
                                      .OrderByDescending(diagram => diagram.Conflicted).ThenBy(diagram => !string.IsNullOrEmpty(diagram.BranchAGuid) ? diagram.BranchAGuid : diagram.BranchBGuid)
                                      .Select(diagram => new ChangedDiagramVm(diagram)
                                      {
                                          ConflictedElements = GetDiagramConflictedElements(elementsOnDiagram, 
                                                                                            !string.IsNullOrEmpty(diagram.BranchAGuid) ? diagram.BranchAGuid : diagram.BranchBGuid, mergeEntriesList).Concat(diagram.ConflictedElements).Distinct().ToList(),
                                          Elements = GetDiagramElements(diagram, elementsOnDiagram),
                                          ModifiedOwnedElements = GetDiagramAffectedElements(elementsOnDiagram, !string.IsNullOrEmpty(diagram.BranchAGuid) ? diagram.BranchAGuid : diagram.BranchBGuid, DiffState.Modified | DiffState.SubElementModified), 
                                          AddedOwnedElements = GetDiagramAffectedElements(elementsOnDiagram, !string.IsNullOrEmpty(diagram.BranchAGuid) ? diagram.BranchAGuid : diagram.BranchBGuid, DiffState.Added),
                                          RemovedOwnedElements = GetDiagramAffectedElements(elementsOnDiagram, !string.IsNullOrEmpty(diagram.BranchAGuid) ? diagram.BranchAGuid : diagram.BranchBGuid, DiffState.Removed),
                                      }).ToList<IChangeVm>();
                context.SetChangedDiagrams(changedDiagrams);
                SetIsChangedDiagramsComplete(true);
                progressAction.Report(new DiffAndMergeProgress(1, 1, true, "Generating Changed Diagrams Finished.", false));
                performanceLogger.LogInformation("ChangedDiagrams,{0}", watch.ElapsedMilliseconds);
                return true;
            }
            catch (Exception e)
            {
                viewDataLogger.LogDebug(e, "Exception handled while generating changed diagrams.");
                progressAction.Report(new DiffAndMergeProgress(1, 1, true, "Changed diagrams generation failed.", true));
                return false;
            }
        }
        /// <summary>
        /// Returns every changed owned element (added, removed, modified or sub-element modified)
        /// followed by the diagram's own elements, with duplicates removed in that order.
        /// </summary>
        private List<string> GetDiagramElements(ChangedElementsVm current, Dictionary<string, Dictionary<string, DiffState>> elementsOnDiagram)
        {
            var addedModifiedElementsGuids = GetDiagramAffectedElements(elementsOnDiagram,
                                                     string.IsNullOrEmpty(current.BranchAGuid) ? current.BranchBGuid : current.BranchAGuid,
                                                     DiffState.Added | DiffState.Removed
                                                     | DiffState.Modified | DiffState.SubElementModified).ToList();
            List<string> elementsOnDiagramGuids = current.Elements;
            var shownElements = addedModifiedElementsGuids.Concat(elementsOnDiagramGuids);
            return shownElements.Distinct().ToList();
        }
        /// <summary>
        /// DiffState is tested as a bit mask. With state Added | Removed, an element whose value is
        /// Removed gives a non-zero AND and is included, while one that is only Modified is not. A
        /// diagram Guid missing from the map gives an empty list. A null Guid makes ContainsKey
        /// throw.
        /// </summary>
        private List<string> GetDiagramAffectedElements(Dictionary<string, Dictionary<string, DiffState>> elementsOnDiagram, string diagramGuid, DiffState state)
        {
            if (!elementsOnDiagram.ContainsKey(diagramGuid))
            {
                return new List<string>();
            }
            else
            {
                return elementsOnDiagram[diagramGuid].Where(e => (e.Value & state) != 0).Select(k => k.Key).ToList();
            }
        }

        /// <summary>
        /// Keys with no merge entry are skipped. An element is returned when any of its conflicts
        /// has a Level of Normal or higher. The result is lazy and is evaluated only when
        /// GetChangedDiagrams concatenates and materializes it.
        /// </summary>
        private IEnumerable<string> GetDiagramConflictedElements(Dictionary<string, Dictionary<string, DiffState>> elementsOnDiagram, string diagramGuid, IDictionary<string,MergeEntry> mergeEntriesList)
        {
            if (!elementsOnDiagram.ContainsKey(diagramGuid))
            {
                return new List<string>();
            }

            var modifiedElements = elementsOnDiagram[diagramGuid]
                                   .Select(key =>  mergeEntriesList.TryGetValue(key.Key, out var entry) ? entry : null)
                                   .Where(entry => entry != null)
                                   .Where(entry => entry.Conflicts.Any(conflict => conflict.Level >= Level.Normal))
                                   .Select(entry => entry.Guid);

            return modifiedElements;
        }
    }
}
