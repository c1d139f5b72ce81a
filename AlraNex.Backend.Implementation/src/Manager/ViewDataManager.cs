/*
 * Builds and caches view data for a three-branch merge (Old, Mine, Their) and stores every result
 * in the shared context. A merge graph is grown from start elements by view rules and turned into
 * MergeEntryVm trees, each with children and a parent per branch. From the active pre-merge graph
 * and diagram membership dictionaries it also derives the lists of changed elements and changed
 * diagrams. Each progress-reporting entry point clears its completion flag, reports start and end,
 * and on an exception logs at debug level and reports a failed state instead of rethrowing. Tree
 * building is skipped while cached root view models exist, until ResetCachedMergeEntries empties
 * the cache.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using AlraNex.AbstractFunctions;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Manager.ViewDataRule;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Facade.MyUml;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;

namespace AlraNex.Backend.Implementation.Manager
{
    public class ViewDataManager : AbstractViewManagerCache
    {
        private readonly ILogger _mLogger;
        /// <summary>
        /// Timing logger; each stage writes a "Stage,milliseconds" line to it.
        /// </summary>
        private readonly ILogger _perfLogger;

        public ViewDataManager(Context context, IServiceProvider serviceProvider) : base(context, serviceProvider)
        {
            ILoggerFactory loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
            _mLogger = loggerFactory.CreateLogger<ViewDataManager>();
            _perfLogger = loggerFactory.CreateLogger("PerformanceLogger");
        }

        /// <summary>
        /// Starts from the start elements, copies all pre-merge edges, adds what each caller rule
        /// pulls in, then runs the fixed package, template and parameter enrichments in a set
        /// order.
        /// </summary>
        public override MergeGraph GenerateGraphForElements<TViewmodel>(HashSet<MergeEntry> startElements, ICollection<IViewDataRule> rules, 
                                                                        MergeGraph preMergeGraph, IDictionary<string, MergeEntry> mergeEntriesList)
        {
            MergeGraph mergeGraph = new MergeGraph();
            mergeGraph.AddVertexRange(startElements);

            // Every edge of the pre-merge graph is copied, not only the edges between start
            // elements.
            foreach (Edge edge in preMergeGraph.Edges)
            {
                mergeGraph.AddEdge(edge);
            }
            
            foreach (IViewDataRule rule in rules)
            {
                foreach (MergeEntry mergeEntry in startElements)
                {
                    // Each rule is applied to each start element; null results and entries that
                    // are already start elements are filtered out.
                    mergeGraph.AddVertexRange(rule.AlsoInclude(preMergeGraph, mergeEntry, mergeEntriesList).Where(a => a != null && !startElements.Contains(a)));
                }
            }
            
            // The vertex filters below are evaluated after this call, so they also see whatever it
            // added to mergeGraph.
            EnrichGraphWithPackages(mergeGraph, preMergeGraph);
            // An entry qualifies if any of its three branch versions is templateable; the returned
            // set is the only input of the template-binding rule, so that rule must run after this
            // one.
            HashSet<MergeEntry> templateBindingParents = EnrichGraphWithRule(mergeGraph, new TemplateableElementsViewRule(),
                new HashSet<MergeEntry>(mergeGraph.Vertices.Where(a =>
                    a.Elements[Branch.Old] is IMyTemplateableElement ||
                    a.Elements[Branch.Mine]  is IMyTemplateableElement ||
                    a.Elements[Branch.Their]  is IMyTemplateableElement)),
                preMergeGraph, mergeEntriesList);
            EnrichGraphWithRule(mergeGraph, new TemplateBindingViewRule(), templateBindingParents, preMergeGraph, mergeEntriesList);
            // Runs last, so parameter owners brought in by the template rules are included as
            // well.
            EnrichGraphWithRule(mergeGraph, new ParametersViewRule(), new HashSet<MergeEntry>(mergeGraph.Vertices.Where(a =>
                        a.Elements[Branch.Old] is IParameterOwner ||
                        a.Elements[Branch.Mine] is IParameterOwner ||
                        a.Elements[Branch.Their] is IParameterOwner)),
                    preMergeGraph, mergeEntriesList);
            
            return mergeGraph;
        }

        /// <summary>
        /// Always returns true; exceptions from the graph or view-model work surface through the
        /// await. Context data is read on the calling thread, and the rest runs on the thread pool.
        /// </summary>
        private async Task<bool> BuildRootViewModels(HashSet<MergeEntry> startElements)
        {
            IPreMergeContext preMergeContext = _context.GetActivePreMergeContext();
            IDictionary<string, MergeEntry> mergeEntriesList = _context.GetMergeEntriesList();

            await Task.Run(() =>
            {
                // Keyed by entry Guid. All view models are created in the first pass so that the
                // second pass can link children and parents regardless of vertex order.
                Dictionary<string, MergeEntryVm> mergeEntryToViewModelDictionary = new Dictionary<string, MergeEntryVm>();

                Stopwatch sw = Stopwatch.StartNew();

                MergeGraph mergeGraph = GenerateGraphForElements<MergeEntryVm>(startElements,
                    new IViewDataRule[] {new ParamatersClassViewRule()},
                    preMergeContext.MergeGraph, mergeEntriesList);
                
                foreach (MergeEntry mergeEntry in mergeGraph.Vertices)
                {
                    // If two vertices share a Guid, the later one overwrites the earlier view
                    // model.
                    mergeEntryToViewModelDictionary[mergeEntry.Guid] =
                        new MergeEntryVm(mergeEntry, preMergeContext.ModelDataCollection);
                }

                foreach (MergeEntry mergeEntry in mergeGraph.Vertices)
                {
                    IEnumerable<Edge> outEdges = mergeGraph.OutEdges(mergeEntry);
                    MergeEntryVm vm = mergeEntryToViewModelDictionary[mergeEntry.Guid];

                    // Only edge targets that have a view model become children.
                    foreach (Edge child in outEdges)
                    {
                        if (mergeEntryToViewModelDictionary.TryGetValue(child.Target.Guid, out MergeEntryVm childVm))
                        {
                            vm.Children.Add(childVm);
                        }
                    }

                    // A parent is set per branch. For example, if the Mine element's parent object
                    // is a package in the graph, Parent[Mine] becomes that package's view model,
                    // while a null Old element gives Parent[Old] = null.
                    foreach (var element in vm.MergeEntry.Elements)
                    {
                        MergeEntryVm parentVm;

                        // Null is also used when the parent object exists but was not pulled into
                        // this graph.
                        if (element.Value?.ParentObject?.Identifier.Id == null ||
                            !mergeEntryToViewModelDictionary.TryGetValue(element.Value.ParentObject.Identifier.Id, out parentVm))
                        {
                            parentVm = null;
                        }
                        vm.Parent[element.Key] = parentVm;
                    }
                }

                _context.SetMergeEntryLookup(mergeEntryToViewModelDictionary);

                // Each root is a vertex, so the first pass gave it an entry and the lookup cannot
                // miss.
                _context.SetCachedRootViewModels(mergeGraph.Roots().Select(a => mergeEntryToViewModelDictionary[a.Guid])
                    .ToList());
                _perfLogger.LogInformation("ElementGraph,{0}", sw.ElapsedMilliseconds);
            }).ConfigureAwait(false);

            return true;
        }

        /// <summary>
        /// Any cached root makes this return true without rebuilding, even for different start
        /// elements. An empty result leaves the cache empty, so the next call rebuilds.
        /// </summary>
        public async Task<bool> GenerateAndCacheMergeEntryVms(HashSet<MergeEntry> startElements)
        {
            if (_context.GetCachedRootViewModels().Any())
            {
                return true;
            }

            return await BuildRootViewModels(startElements).ConfigureAwait(false);
        }

        /// <summary>
        /// Replaces both caches with empty collections, which lets the next
        /// GenerateAndCacheMergeEntryVms call rebuild them.
        /// </summary>
        public override void ResetCachedMergeEntries()
        {
            _context.SetCachedRootViewModels(new List<MergeEntryVm>());
            _context.SetMergeEntryLookup(new Dictionary<string, MergeEntryVm>());
        }

        /// <summary>
        /// Keeps entries where some branch element is a SysML element or a group, and where Mine or
        /// Their is modified or has a diff state other than Identical.
        /// </summary>
        public override IEnumerable<MergeEntry> GetChangedElements(IEnumerable<MergeEntry> vertices)
        {
            return vertices.Where(a => a.Elements.Values.Any(e => e is IMySysMLElement || Grouping.IsGroup(e)) && (a.IsBranchModified(Branch.Mine) || a.IsBranchModified(Branch.Their) ||
                                                                                                a.DiffState[Branch.Mine] != DiffState.Identical || !(a.DiffState[Branch.Their] == DiffState.Identical)));
        }

        /// <summary>
        /// Projects each changed diagram entry from the base class through the selector.
        /// </summary>
        private IEnumerable<T> GetChangedDiagrams<T>(Func<MergeEntry, T> selector)
        {
            return GetChangedDiagrams().Select(selector);
        }

        public override Dictionary<MergeEntry, HashSet<Identifier>> GetElementsOnDiagram()
        {
            return GetElementsOnDiagramDictionary();
        }

        /// <summary>
        /// Inverts the diagram-to-elements map into element id to diagram Guids. For example, D1
        /// holding {A, B} and D2 holding {A} gives A: [D1, D2] and B: [D1].
        /// </summary>
        public override Dictionary<string, List<Identifier>> GetDiagramsWithElement()
        {
            Dictionary<string, List<Identifier>> diagramsWithElement = new Dictionary<string, List<Identifier>>();
            Dictionary<MergeEntry, HashSet<Identifier>> elementsOnDiagram = GetElementsOnDiagramDictionary();
            
            // A null map is logged and thrown. The progress-reporting GetChangedElements catches
            // it and reports failure.
            if (elementsOnDiagram == null)
            {
                _mLogger.LogError("elementsOnDiagram is null");
                throw new ApplicationException("elementsOnDiagram is null");
            }

            try
            {
                foreach (KeyValuePair<MergeEntry, HashSet<Identifier>> item in elementsOnDiagram)
                {
                    MergeEntry diagramEntry = item.Key;
                    // The foreach casts each Identifier to string, and null identifiers are
                    // skipped first.
                    foreach (string element in item.Value.Where(e => e != null))
                    {
                        if (!diagramsWithElement.ContainsKey(element))
                        {
                            diagramsWithElement.Add(element, new List<Identifier> {diagramEntry.Guid});
                            continue;
                        }

                        // Keeps each diagram at most once per element, even if the element is
                        // listed twice on the same diagram.
                        if (!diagramsWithElement[element].Contains(diagramEntry.Guid))
                        {
                            diagramsWithElement[element].Add(diagramEntry.Guid);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _mLogger.LogError(e, "Exception in GetDiagramsWithElement");
                throw;
            }
            return diagramsWithElement;
        }

        /// <summary>
        /// Reports 0/0 at the start and 1/1 at the end. On failure it reports 1/1 with the error
        /// flag set and does not rethrow.
        /// </summary>
        public override void BuildCaches(IProgress<DiffAndMergeProgress> progress)
        {
            try
            {
                progress.Report(new DiffAndMergeProgress(0, 0, true, "Building Caches.", false));
                BuildCachesInternal(progress);
                progress.Report(new DiffAndMergeProgress(1, 1, true, "Caching Finished.", false));
            }
            catch (Exception e)
            {
                _mLogger.LogDebug(e, "Exception handled while building caches.");
                progress.Report(new DiffAndMergeProgress(1, 1, true, "Caching failed.", true));
            }
        }

        public override void GenerateTreeVms(HashSet<MergeEntry> elements, IProgress<DiffAndMergeProgress> progressAction)
        {
            // The flag is cleared before the try, so a failed run leaves it false.
            SetIsTreeGenerationComplete(false);
            try
            {
                progressAction.Report(new DiffAndMergeProgress(0, 1, true, "Generating Trees.", false));
                // Blocks on the async build. A failure arrives wrapped in an AggregateException
                // and is handled by the catch below.
                _ = GenerateAndCacheMergeEntryVms(elements).Result;
                progressAction.Report(new DiffAndMergeProgress(1, 1, true, "Generating Trees Finished.", false));
                SetIsTreeGenerationComplete(true);
            }
            catch (Exception e)
            {
                _mLogger.LogDebug(e, "Exception handled while generating trees");
                progressAction.Report(new DiffAndMergeProgress(1, 1, true, "Tree generation failed.", true));
            }
        }

        public override void GetChangedElements(IProgress<DiffAndMergeProgress> progressAction)
        {
            SetIsChangedElementsComplete(false);
            // Both results are nulled first, so a failed run leaves null in the context rather
            // than stale data.
            _context.SetChangedElements(null);
            _context.SetDiagramsWithElement(null);
            try
            {
                Stopwatch sw = Stopwatch.StartNew();
                progressAction.Report(new DiffAndMergeProgress(0, 0, true, "Generating Changed Elements.", false));
                
                Dictionary<string, List<Identifier>> diagramsWithElement = GetDiagramsWithElement();
                _context.SetDiagramsWithElement(diagramsWithElement);
                
                MergeGraph mergeGraph = _context.GetActivePreMergeContext().MergeGraph;
                // Diagrams are dropped here; they are produced by GetChangedDiagrams instead.
                IEnumerable<IChangeVm> changedElementVMs = GetChangedElements(mergeGraph.Vertices).Select(a => 
                    (IChangeVm)new ChangedElementsVm(a, mergeGraph, diagramsWithElement))
                    .Where(e => !e.IsDiagram );
                // The query is lazy, so ToList runs the view-model construction inside the try.
                _context.SetChangedElements(changedElementVMs.ToList());
                SetIsChangedElementsComplete(true);
                progressAction.Report(new DiffAndMergeProgress(1, 1, true, "Generating Changed Elements Finished.", false));
                _perfLogger.LogInformation("ChangedElements,{0}", sw.ElapsedMilliseconds);
            }
            catch (Exception e)
            {
                _mLogger.LogDebug(e, "Exception handled while generating changed elements");
                progressAction.Report(new DiffAndMergeProgress(1, 1, true, "Changed elements generation failed.", true));
            }
        }
        /// <summary>
        /// Merges the diagram's owned elements in state Identical, InMergedModel or ModifiedForeign
        /// with the view model's own Elements. Owned elements come first, and duplicates are
        /// removed.
        /// </summary>
        private List<string> AddAllLeafChangedElementsFromDiagramModifiedOwnedElements(ChangedElementsVm changedDiagramElement, Dictionary<string, Dictionary<string, DiffState>> elementsOnDiagram)
        {
            List<string> result = ModifiedOwnedElements(elementsOnDiagram, changedDiagramElement.Guid, DiffState.Identical | DiffState.InMergedModel | DiffState.ModifiedForeign);
            List<string> elements = changedDiagramElement.Elements;
            return result.Concat(elements).Distinct().ToList();
        }

        /// <summary>
        /// Returns the element keys whose state shares any flag bit with the mask. An unknown
        /// diagram gives an empty list.
        /// </summary>
        private List<string> ModifiedOwnedElements(Dictionary<string, Dictionary<string, DiffState>> elementsOnDiagram, string diagramGuid, DiffState stateMarkedAsModified)
        {
            if (!elementsOnDiagram.ContainsKey(diagramGuid))
            {
                return new List<string>();
            }

            return elementsOnDiagram[diagramGuid].Where(a => (a.Value & stateMarkedAsModified) != 0).Select(a => a.Key)
                .ToList();
        }

        /// <summary>
        /// Lazily yields the Guids of elements on the diagram that resolve to merge entries with at
        /// least one conflict above ConflictLevel.None; keys missing from mergeEntriesList are
        /// dropped.
        /// </summary>
        private IEnumerable<string> GetElementsOnDiagrams(Dictionary<string, Dictionary<string, DiffState>> elementsOnDiagram, string identifier, IDictionary<string, MergeEntry> mergeEntriesList)
        {
            if (!elementsOnDiagram.ContainsKey(identifier))
            {
                return new List<string>();
            }

            return elementsOnDiagram[identifier].Select(a => mergeEntriesList.TryGetValue(a.Key, out MergeEntry mergeEntry) ? mergeEntry : null).Where(e => e != null).Where(e =>
                e.Conflicts.Any(c => c.Level != ConflictLevel.None)).Select(e => e.Guid);
        }

        public override void GetChangedDiagrams(IProgress<DiffAndMergeProgress> progressAction)
        {
            SetIsChangedDiagramsComplete(false);
            _context.SetChangedDiagrams(null);
            // Read before the try, so a failure here is not turned into a progress report.
            IDictionary<string, MergeEntry> mergeEntriesList = _context.GetMergeEntriesList();

            try
            {
                progressAction.Report(new DiffAndMergeProgress(0, 0, true, "Generating Changed Diagrams.", false));
                Stopwatch sw = Stopwatch.StartNew();
                // The selector calls GetActivePreMergeContext again for every diagram.
                IEnumerable<ChangedElementsVm> changedDiagramElements= GetChangedDiagrams(a => new ChangedElementsVm(a, _context.GetActivePreMergeContext().MergeGraph));

                Dictionary<string, Dictionary<string, DiffState>> elementsOnDiagram = GetChangedOwnedElementsOnDiagramDictionary();  //key = diagramGuid
                //        ( IDictionary[ elementGuid, DiffState ]  )    
                List<IChangedDiagramVm> changedDiagramVMs = changedDiagramElements
                    .Where(e => e.MergeEntry.Elements[Branch.Mine] != null || e.MergeEntry.Elements[Branch.Their] != null)
                    .OrderByDescending(c => c.Conflicted)
                    .ThenBy(a => a.Guid)
                    .Select(a =>
                    {
                        ChangedDiagramVm vm = new ChangedDiagramVm(a)
                        {
                            ConflictedElements =  GetElementsOnDiagrams(elementsOnDiagram, a.Guid, mergeEntriesList)
                                .Concat(a.ConflictedElements).Distinct().ToList(),
                            Elements = AddAllLeafChangedElementsFromDiagramModifiedOwnedElements(a, elementsOnDiagram),
                            ModifiedOwnedElements = ModifiedOwnedElements(elementsOnDiagram, a.Guid, DiffState.ModifiedLocally)
                        };
                        return (IChangedDiagramVm)vm;

                    }).ToList();
                // Set only after the whole list is built; on failure the context keeps the null
                // set above.
                _context.SetChangedDiagrams(changedDiagramVMs);
                SetIsChangedDiagramsComplete(true);
                progressAction.Report(new DiffAndMergeProgress(1, 1, true, "Generating Changed Diagrams Finished.", false));
                _perfLogger.LogInformation("ChangedDiagrams,{0}", sw.ElapsedMilliseconds);
            }
            catch (Exception e)
            {
                _mLogger.LogDebug(e, "Exception handled while generating changed diagrams.");
                progressAction.Report(new DiffAndMergeProgress(1, 1, true, "Changed diagrams generation failed.", true));
            }
        }
    }
}
