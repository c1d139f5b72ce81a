/*
 * Builds and keeps, in the user's session, view-model caches for a pre-merge comparison: the list
 * of all diagrams, the diagrams with changes, the ids shown on each diagram and, per diagram Guid,
 * the changed elements it owns with the diff state to display. BuildCachesInternal fills these
 * once per completed pre-merge context under a build lock. It calls BuildDiagram for each merge
 * graph vertex whose Theirs, Mine or Base element is a diagram, then passes the modified vertices
 * to GenerateTreeVms. ClearCaches empties the same session objects and resets every completion
 * flag so the next build starts over. The getters return the object stored under each key, so
 * callers read and lock the shared instances.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using AlraNex.Backend.DataContracts;
using AlraNex.Backend.DataContracts.Service;
using AlraNex.Configuration.Shared;
using AlraNex.Configuration.Shared.ConfigurationKeys;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.Frontend.DataContracts.Item;
using AlraNex.Frontend.DataContracts.Item.Models;
using AlraNex.ModelSourceConnector.Contract;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Manager
{
    public abstract class AbstractViewManagerCache : AbstractViewManager
    {
        private readonly ILogger _logger;
        /// <summary>
        /// A separate log category that records build durations as "VmCache,&lt;milliseconds&gt;".
        /// </summary>
        private readonly ILogger _performanceLogger;
        /// <summary>
        /// Serializes cache builds on this instance; the session collections themselves are locked
        /// one by one in BuildDiagram and ClearCaches.
        /// </summary>
        private readonly object _buildCacheLock = new object();

        protected AbstractViewManagerCache(Context context, IServiceProvider serviceProvider) : base(context, serviceProvider)
        {
            // GetRequiredService throws if no ILoggerFactory is registered, so construction fails
            // without one.
            var loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger<AbstractViewManagerCache>();
            _performanceLogger = loggerFactory.CreateLogger("PerformanceLogger");
        }

        /// <summary>
        /// The session accessors come in get/set pairs. BuildCachesInternal stores fresh empty
        /// collections through the setters before filling them, and the rest of the code reads and
        /// mutates them through the getters.
        /// </summary>
        protected List<MergeEntry> GetAllDiagrams()
        {
            return _sessionHelper.GetSessionObject<List<MergeEntry>>("AllDiagrams");
        }

        protected void SetAllDiagrams(List<MergeEntry> diagrams)
        {
            _sessionHelper.PutSessionObject("AllDiagrams", diagrams);
        }

        protected List<MergeEntry> GetChangedDiagrams()
        {
            return _sessionHelper.GetSessionObject<List<MergeEntry>>("ViewManagerChangedDiagrams");
        }

        protected void SetChangedDiagrams(List<MergeEntry> diagrams)
        {
            _sessionHelper.PutSessionObject("ViewManagerChangedDiagrams", diagrams);
        }

        /// <summary>
        /// Maps each diagram entry to the ids of everything drawn on it, including the model
        /// elements behind nodes and edges and their related template parts.
        /// </summary>
        protected Dictionary<MergeEntry, HashSet<MelteBex.DataModels.WeltaTro.MetaData.Identifier>> GetElementsOnDiagramDictionary()
        {
            return _sessionHelper.GetSessionObject<Dictionary<MergeEntry, HashSet<MelteBex.DataModels.WeltaTro.MetaData.Identifier>>>("ElementsOnDiagram");
        }

        protected void SetElementsOnDiagramDictionary(Dictionary<MergeEntry, HashSet<MelteBex.DataModels.WeltaTro.MetaData.Identifier>> elementsOnDiagram)
        {
            _sessionHelper.PutSessionObject("ElementsOnDiagram", elementsOnDiagram);
        }

        /// <summary>
        /// Keyed first by diagram Guid, then by changed element id, holding the diff state to show
        /// for that element on that diagram.
        /// </summary>
        protected Dictionary<string, Dictionary<string, DiffState>> GetChangedOwnedElementsOnDiagramDictionary()
        {
            return _sessionHelper.GetSessionObject<Dictionary<string, Dictionary<string, DiffState>>>("ChangedOwnedElementsOnDiagram");
        }

        protected void SetChangedOwnedElementsOnDiagramDictionary(Dictionary<string, Dictionary<string, DiffState>> changedOwnedElementsOnDiagram)
        {
            _sessionHelper.PutSessionObject("ChangedOwnedElementsOnDiagram", changedOwnedElementsOnDiagram);
        }

        public override void ClearCaches()
        {
            // Nothing is cleared until a build has finished, so a build that is running or that
            // stopped early keeps its collections.
            if (!IsCachingComplete())
            {
                return;
            }

            // Takes the same list locks that BuildDiagram takes, in the same order (all diagrams,
            // then changed diagrams), so clearing does not interleave with adds to those lists.
            lock (GetAllDiagrams())
            {
                lock (GetChangedDiagrams())
                {
                    GetAllDiagrams().Clear();
                    GetChangedDiagrams().Clear();
                    GetElementsOnDiagramDictionary().Clear();
                    GetChangedOwnedElementsOnDiagramDictionary().Clear();
                    // Resetting every completion flag makes the next BuildCachesInternal call
                    // rebuild instead of returning early.
                    SetIsCachingComplete(false);
                    SetIsTreeGenerationComplete(false);
                    SetIsChangedElementsComplete(false);
                    SetIsChangedDiagramsComplete(false);
                }
            }
        }

        protected void BuildCachesInternal(IProgress<DiffAndMergeProgress> progress)
        {
            // Double-checked test: the unlocked check skips the lock once caches are built. The
            // check inside the lock stops a thread that was waiting from building again after
            // another thread finished.
            if (IsCachingComplete())
            {
                return;
            }

            lock (_buildCacheLock)
            {
                if (IsCachingComplete())
                {
                    return;
                }

                // Fresh empty collections replace the session objects first, so an early return
                // below leaves empty caches rather than stale ones, with the completion flag still
                // false.
                SetAllDiagrams(new List<MergeEntry>());
                SetChangedDiagrams(new List<MergeEntry>());
                SetElementsOnDiagramDictionary(new Dictionary<MergeEntry, HashSet<MelteBex.DataModels.WeltaTro.MetaData.Identifier>>());
                SetChangedOwnedElementsOnDiagramDictionary(new Dictionary<string, Dictionary<string, DiffState>>());
                SetIsCachingComplete(false);

                var activePreMergeContext = _context.GetActivePreMergeContext();
                if (activePreMergeContext == null)
                {
                    _logger.LogWarning("activePreMergeContext is null in AbstractViewManagerCache.BuildCaches");
                    return;
                }

                // An unfinished comparison produces no cache; the flag stays false, so a later
                // call tries again.
                if (!activePreMergeContext.IsCompleted)
                {
                    return;
                }

                Stopwatch watch = Stopwatch.StartNew();
                foreach (MergeEntry me in activePreMergeContext.MergeGraph.Vertices)
                {
                    // A vertex counts as a diagram if any of its three branch versions is one, so
                    // diagrams that exist on only one side are included.
                    if (me.Elements
                            [Branch.Theirs] is MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram
                        || me.Elements[Branch.Mine] is MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram
                        || me.Elements[Branch.Base] is MelteBex.DataModels.MyUml.DiagramInterchange.IMyDiagram)
                    {
                        BuildDiagram(me, activePreMergeContext);
                    }
                }

                // Collects each vertex modified on either side, or with a diff state other than
                // Unmodified on Theirs or Mine. Only these go to tree view-model generation.
                var intresting = new HashSet<MergeEntry>(_context.GetActivePreMergeContext().MergeGraph.Vertices.Where(
                    a => a.ModifiedBranches.HasFlag(ModifiedBranches.Right) ||
                     a.ModifiedBranches.HasFlag(ModifiedBranches.Left) ||
                    a.DiffState[Branch.Theirs] != DiffState.Unmodified ||
                    a.DiffState[Branch.Mine] != DiffState.Unmodified));

                ResetCachedMergeEntries();

                GenerateTreeVms(intresting, progress);
                // Completion is set only after tree generation, so callers waiting on the lock
                // find full caches when they re-check.
                SetIsCachingComplete(true);

                activePreMergeContext.ReportProgress(progress, true, false, false);
                // The measured time covers diagram scanning and tree generation, not the setup
                // before the stopwatch starts.
                _performanceLogger.LogInformation("VmCache,{0}", watch.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Records one diagram: adds it to all diagrams and, if it or anything on it changed, to
        /// the changed list. It also gathers the ids drawn on it and the changed owned elements
        /// with their display state.
        /// </summary>
        private void BuildDiagram(MergeEntry diagram, IPreMergeContext activePreMergeContext)
        {
            lock(GetAllDiagrams())
            {
                GetAllDiagrams().Add(diagram);
            }

            // Tracks whether the diagram is already in the changed list, so the final pass adds it
            // at most once.
            bool isMineDiagChange = false;

            if (diagram.DiffState[Branch.Mine] != DiffState.Unmodified
                || diagram.DiffState[Branch.Theirs] != DiffState.Unmodified
                || diagram.IsBranchModified(Branch.Mine) || diagram.IsBranchModified(Branch.Theirs))
            {
                lock(GetChangedDiagrams())
                {
                    GetChangedDiagrams().Add(diagram);
                    isMineDiagChange = true;
                }
            }

            var allChangedOwnedElementsOnDiagram = GetChangedOwnedElementsOnDiagramDictionary();
            // Makes sure the per-diagram map exists before changes are added below; an existing
            // map is reused.
            if (!allChangedOwnedElementsOnDiagram.ContainsKey(diagram.Guid))
            {
                allChangedOwnedElementsOnDiagram.Add(diagram.Guid, new Dictionary<string, DiffState>());
            }

            var elementsOnDiagram = new HashSet<MelteBex.DataModels.WeltaTro.MetaData.Identifier>();
            // All three branch versions are scanned, so elements present on only one side are
            // still listed.
            foreach (Branch branch in new[] { Branch.Mine, Branch.Theirs, Branch.Base })
            {
                if (diagram.Elements[branch] == null)
                {
                    continue;
                }

                // Takes a snapshot of the non-null children before iterating them.
                foreach (var graphEl in diagram.Elements[branch].ChildObjects.Where(a => a != null).ToList())
                {
                    // Each child contributes its own id and, for nodes and edges, the id of the
                    // model element it shows. Each of these ids is then looked up as a merge
                    // vertex.
                    List<string> graphElIds = new List<string>();
                    graphElIds.Add(graphEl.Identifier.Id);

                    elementsOnDiagram.Add(graphEl.Identifier.Id);
                    if (graphEl is MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphNode oone && oone.Element != null)
                    {
                        elementsOnDiagram.Add(oone.Element.Identifier.Id);
                        graphElIds.Add(oone.Element.Identifier.Id);
                    }

                    if (graphEl is MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphEdge ootwo && ootwo.Element != null)
                    {
                        elementsOnDiagram.Add(ootwo.Element.Identifier.Id);
                        graphElIds.Add(ootwo.Element.Identifier.Id);
                    }

                    foreach (var graphElId in graphElIds)
                    {
                        MergeEntry me;
                        // Ids without a merge vertex stay in elementsOnDiagram but get no
                        // changed-state entry.
                        if (activePreMergeContext.MergeGraph.VertexDictionary.TryGetValue(graphElId, out me))
                        {
                            // The Mine and Theirs states are combined with bitwise OR, so a change
                            // on either side makes the result differ from Unmodified.
                            var diffState = me.DiffState[Branch.Mine] | me.DiffState[Branch.Theirs];
                            bool isTemplateModification = DiffAndMerge.DataContracts.Utils.IsOneOf(me.DiffState[Branch.Mine] | me.DiffState[Branch.Theirs], DiffState.Parameter);
                            // Each property's state is taken from the side its merge resolved to:
                            // Mine when its resulting state is Left, otherwise Theirs.
                            var propertiesDiffStates = me.PropertyMergeEntries.Values.ToDictionary(a => a.Id, a => a.ResultingMergeState == MergeState.Left ? a.DiffState[Branch.Mine] : a.DiffState[Branch.Theirs]);
                            if (diffState != DiffState.Unmodified || isTemplateModification)
                            {
                                // Picks the element version from the side the global merge
                                // resolved to. It falls back to Base when that side has none, for
                                // example when the element exists only in Base.
                                var graphElMe = me.GetGlobalMergeInfo() == MergeState.Left ? me.Elements[Branch.Mine] : me.Elements[Branch.Theirs];
                                if (graphElMe == null)
                                {
                                    graphElMe = me.Elements[Branch.Base];
                                }

                                // For nodes and edges, the key becomes the id of the model element
                                // they show, or null if there is none, which skips the entry.
                                // Other elements keep their own Guid.
                                string changedChildId = me.Guid;
                                if (graphElMe is MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphNode gn)
                                {
                                    changedChildId = gn.Element?.Identifier.Id;
                                }

                                if (graphElMe is MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphEdge ge)
                                {
                                    changedChildId = ge.Element?.Identifier.Id;
                                }

                                // ds starts as the combined state, re-parsed from its name, and
                                // the checks below may override it.
                                DiffState ds = (DiffState)Enum.Parse(typeof(DiffState), diffState.ToString());
                                var dict = allChangedOwnedElementsOnDiagram[diagram.Guid];
                                // The first change recorded for an id on a diagram wins; later
                                // children pointing at the same id are ignored.
                                if (changedChildId != null && !dict.ContainsKey(changedChildId))
                                {
                                    var hiddenProp = propertiesDiffStates.FirstOrDefault(a => a.Key.Name == "MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphEdge.IsHidden");
                                    var zorderProp = propertiesDiffStates.FirstOrDefault(a => a.Key.Name == "MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphNode.ZOrder");

                                    // Example: if IsHidden is the changed property and its state
                                    // is Modified, the element is shown as Removed. If only ZOrder
                                    // is Modified, ds becomes Unmodified and nothing is recorded,
                                    // so pure reordering is not listed.
                                    if (hiddenProp.Value == DiffState.Modified)
                                    {
                                        ds = DiffState.Removed;
                                    }
                                    else if (hiddenProp.Value == DiffState.OwnedRemove)
                                    {
                                        ds = DiffState.OwnedRemove;
                                    }
                                    else if (zorderProp.Value == DiffState.Modified && !propertiesDiffStates.Any(a => a.Key != zorderProp.Key && a.Value != DiffState.Unmodified))
                                    {
                                        ds = DiffState.Unmodified;
                                    }
                                    else if (isTemplateModification)
                                    {
                                        // A template change that none of the checks above overrode
                                        // is shown as Modified.
                                        ds = DiffState.Modified;
                                    }

                                    // Unmodified results are never stored, so the map holds only
                                    // changes meant for display.
                                    if (ds != DiffState.Unmodified)
                                    {
                                        dict.Add(changedChildId, ds);
                                    }
                                }
                            }

                            // Uses the vertex's version in the branch being scanned. When that
                            // version is a node or edge, its model element and template parts are
                            // added to the diagram's ids.
                            var gNameSpace = me.Elements[branch] as MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphNode;

                            // The helper does nothing for a null node, so a failed cast here only
                            // skips this step.
                            RetreiveTemplateParametersOfCanvasRepresentationObjects(elementsOnDiagram, gNameSpace);

                            if (gNameSpace != null && gNameSpace.Element != null)
                            {
                                elementsOnDiagram.Add(gNameSpace.Element.Identifier.Id);
                            }

                            var ifaceEdge = me.Elements[branch] as MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphEdge;

                            RetreiveParametersOfTemplateBinds(elementsOnDiagram, ifaceEdge);

                            if (ifaceEdge != null && ifaceEdge.Element != null)
                            {
                                elementsOnDiagram.Add(ifaceEdge.Element.Identifier.Id);
                            }
                        }
                    }
                }
            }

            // Add all data to the cache as last operation, because access to the cache is done from sub-threads.
            lock(GetElementsOnDiagramDictionary())
            {
                // Dictionary.Add throws on a duplicate key. Each diagram entry must therefore be
                // built once per dictionary, and BuildCachesInternal replaces the dictionary
                // before each build.
                GetElementsOnDiagramDictionary().Add(diagram, elementsOnDiagram);

                // An unchanged diagram is still marked changed when any element on it is modified
                // or has a diff state on Mine or Theirs. Once it is marked, the remaining ids are
                // skipped by the flag.
                foreach (var elem in elementsOnDiagram.Where(a => a != null))
                {
                    // Relies on the conversion from Identifier back to the string id used as the
                    // vertex dictionary key.
                    string idStr = elem;
                    MergeEntry me;
                    if (!isMineDiagChange && activePreMergeContext.MergeGraph.VertexDictionary.TryGetValue(idStr, out me))
                    {
                        if (me.DiffState[Branch.Mine] != DiffState.Unmodified
                            || me.IsBranchModified(Branch.Mine)
                            || me.DiffState[Branch.Theirs] != DiffState.Unmodified
                            || me.IsBranchModified(Branch.Theirs))
                        {
                            lock(GetChangedDiagrams())
                            {
                                GetChangedDiagrams().Add(diagram);
                                isMineDiagChange = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For a node that shows a classifier with a template signature, adds the id of every owned
        /// template parameter and of the signature itself. A null node, a non-classifier or a
        /// missing signature adds nothing.
        /// </summary>
        private void RetreiveTemplateParametersOfCanvasRepresentationObjects(HashSet<MelteBex.DataModels.WeltaTro.MetaData.Identifier> elementsOnDiagram, MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphNode gNameSpace)
        {
            if (gNameSpace != null)
            {
                var classifier = gNameSpace.Element as MelteBex.DataModels.MyUml.Uml2.Classes.IMyClassifier;

                if (classifier != null)
                {
                    var templateSignature = classifier.TemplateSignature;
                    if (templateSignature != null)
                    {
                        foreach (var templateParameter in templateSignature.OwnedParameters)
                        {
                            elementsOnDiagram.Add(templateParameter.Identifier.Id);
                        }

                        elementsOnDiagram.Add(templateSignature.Identifier.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the id of each parameter substitution of the template binding an edge shows. Other
        /// edges, and a null edge, add nothing.
        /// </summary>
        private void RetreiveParametersOfTemplateBinds(HashSet<MelteBex.DataModels.WeltaTro.MetaData.Identifier> elementsOnDiagram, MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphEdge ifaceEdge)
        {
            if (ifaceEdge != null)
            {
                var templateBinding = ifaceEdge.Element as MelteBex.DataModels.MyUml.Uml2.Templates.IMyTemplateBinding;

                if (templateBinding != null)
                {
                    foreach (var bindParam in templateBinding.ParameterSubstitutions)
                    {
                        elementsOnDiagram.Add(bindParam.Identifier.Id);
                    }
                }
            }
        }
    }
}
