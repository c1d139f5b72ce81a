using Microsoft.Extensions.Logging;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.Implementation.Base;
#endif
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
#if OTHER_VERSION // namespace AlraNex.DiffAndMerge.DataContracts.Utils is kept out of the build (055 csproj)
using AlraNex.DiffAndMerge.DataContracts.Utils;
#endif
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.Implementation.Manager
{
    /// <summary>
    /// Session-scoped caches of every diagram in the active merge graph, the diagrams touched by
    /// changes, the element GUIDs shown on each diagram and the per-element change kinds, plus the
    /// tree view models built from them.
    /// </summary>
    public abstract class AbstractViewManagerCache : AbstractViewManager
    {
        private readonly ILogger _logger;
        private readonly ILogger _performanceLogger;
        private readonly object _lockObject = new object();

        protected AbstractViewManagerCache(Context context) : base(context)
        {
            _logger = context.CreateLogger<AbstractViewManagerCache>();
            _performanceLogger = context.CreateLogger("PerformanceLogger");
        }

        #region Cache Accessors

        protected List<MergeEntry> GetAllDiagrams()
        {
            return sessionHelper.GetSessionObject<List<MergeEntry>>("AllDiagrams");
        }

        protected void SetAllDiagrams(List<MergeEntry> diagrams)
        {
            sessionHelper.PutSessionObject("AllDiagrams", diagrams);
        }

        protected List<MergeEntry> GetChangedDiagrams()
        {
            return sessionHelper.GetSessionObject<List<MergeEntry>>("ViewManagerChangedDiagrams");
        }

        protected void SetChangedDiagrams(List<MergeEntry> diagrams)
        {
            sessionHelper.PutSessionObject("ViewManagerChangedDiagrams", diagrams);
        }

        protected Dictionary<MergeEntry, HashSet<string>> GetElementsOnDiagramDictionary()
        {
            return sessionHelper.GetSessionObject<Dictionary<MergeEntry, HashSet<string>>>("ElementsOnDiagram");
        }

        protected void SetElementsOnDiagramDictionary(Dictionary<MergeEntry, HashSet<string>> elementsOnDiagram)
        {
            sessionHelper.PutSessionObject("ElementsOnDiagram", elementsOnDiagram);
        }

        protected Dictionary<string, Dictionary<string, DiffState> > GetChangedOwnedElementsOnDiagramDictionary()
        {
            return sessionHelper.GetSessionObject<Dictionary<string, Dictionary<string, DiffState> >>("ChangedOwnedElementsOnDiagram");
        }

        protected void SetChangedOwnedElementsOnDiagramDictionary(Dictionary<string, Dictionary<string, DiffState> > changedOwnedElementsOnDiagram)
        {
            sessionHelper.PutSessionObject("ChangedOwnedElementsOnDiagram", changedOwnedElementsOnDiagram);
        }

        #endregion

        /// <summary>
        /// Does nothing until a build has completed, so a build that returned early leaves its
        /// empty collections in place. The locks are taken in the same order as in
        /// AddInformationForDiagram, all diagrams first and then changed diagrams.
        /// </summary>
        public override void ClearCaches()
        {
            // The cache getters are only known to hold collections here, because
            // BuildCachesInternal stores fresh ones before it sets the completion flag.
            if (!IsCachingComplete()) return;

            lock (GetAllDiagrams())
            {
                lock (GetChangedDiagrams())
                {
                    GetAllDiagrams().Clear();
                    GetChangedDiagrams().Clear();
                    GetElementsOnDiagramDictionary().Clear();
                    GetChangedOwnedElementsOnDiagramDictionary().Clear();
                    // Resetting every completion flag makes the next BuildCachesInternal run
                    // repeat the whole build rather than return at its first check.
                    SetIsCachingComplete(false);
                    SetIsTreeGenerationComplete(false);
                    SetIsChangedElementsComplete(false);
                    SetIsChangedDiagramsComplete(false);
                }
            }
        }

        /// <summary>
        /// Rebuilds all four session caches from the active pre-merge context and then regenerates
        /// the tree view models. A null or unfinished context leaves the caches empty and the
        /// completion flag false.
        /// </summary>
        protected void BuildCachesInternal(IProgress<DiffAndMergeProgress> progress)
        {
            if (IsCachingComplete()) return;
            
            lock (_lockObject)
            {
                if (IsCachingComplete()) return;

                // Fresh collections are stored before the context checks, so the getters never
                // return null after this point, even when the method returns early.
                SetAllDiagrams(new List<MergeEntry>());
                SetChangedDiagrams(new List<MergeEntry>());
                SetElementsOnDiagramDictionary(new Dictionary<MergeEntry, HashSet<string>>());
                SetChangedOwnedElementsOnDiagramDictionary(new Dictionary<string, Dictionary<string, DiffState> >());
                SetIsCachingComplete(false);

                IPreMergeContext activePreMergeContext = context.GetActivePreMergeContext();
                if (activePreMergeContext == null)
                {
                    _logger.LogWarning("activePreMergeContext is null in AbstractViewManagerCache.BuildCaches");
                    return;
                }

                // The merge graph is only read after pre-merge has completed; an incomplete
                // context leaves the empty caches and the flag unset.
                if (!activePreMergeContext.IsCompleted) return;

                var perfWatch = System.Diagnostics.Stopwatch.StartNew();

                foreach (MergeEntry mergeEntry in activePreMergeContext.MergeGraph.Vertices)
                {
                    // A merge entry counts as a diagram when any one branch holds a diagram, so
                    // diagrams added or deleted on one side are included too.
                    if (mergeEntry.Elements[Branch.Base] is IMyDiagram ||
                        mergeEntry.Elements[Branch.Left] is IMyDiagram ||
                        mergeEntry.Elements[Branch.Right] is IMyDiagram)
                    {
                        AddInformationForDiagram(mergeEntry, activePreMergeContext);
                    }
                }

                // The tree is built from every entry that is modified on Left or Right, or has a
                // non-Unchanged diff state on either side, not only from diagrams.
                HashSet<MergeEntry> allMergeEntries = new HashSet<MergeEntry>(
                    context.GetActivePreMergeContext().MergeGraph.Vertices.Where(entry =>
                        (entry.ModifiedBranches & (Branch.Left | Branch.Right)) != 0 ||
                        entry.DiffState[Branch.Left] != DiffState.Unchanged ||
                        !(entry.DiffState[Branch.Right] == DiffState.Unchanged)));
                ResetCachedMergeEntries();
                GenerateTreeVms(allMergeEntries, progress);
                // This is set only after the tree is generated, so readers never see the completed
                // flag with a half-built tree.
                SetIsCachingComplete(true);
                activePreMergeContext.ReportProgress(progress, true, false, false);
                _performanceLogger.LogInformation("VmCache,{0}", perfWatch.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Records one diagram: it adds it to all diagrams, adds it to changed diagrams when it or
        /// one of its shown elements has changed, and fills its element GUID set and its map of
        /// changed element GUID to change kind.
        /// </summary>
        private void AddInformationForDiagram(MergeEntry currenActivePreMergeContextMergeEntry, IPreMergeContext activePreMergeContext)
        {
            lock (GetAllDiagrams())
            {
                GetAllDiagrams().Add(currenActivePreMergeContextMergeEntry);
            }

            bool added = false;
            if (currenActivePreMergeContextMergeEntry.DiffState[Branch.Left] != DiffState.Unchanged ||
                currenActivePreMergeContextMergeEntry.DiffState[Branch.Right] != DiffState.Unchanged ||
                currenActivePreMergeContextMergeEntry.IsBranchModified(Branch.Left) ||
                currenActivePreMergeContextMergeEntry.IsBranchModified(Branch.Right))
            {
                lock (GetChangedDiagrams())
                {
                    GetChangedDiagrams().Add(currenActivePreMergeContextMergeEntry);
                    added = true;
                }
            }

            var changedOwnedElementsOnDiagram = GetChangedOwnedElementsOnDiagramDictionary();
            // Entries are keyed by diagram GUID. The key may already exist, so later passes over
            // the same GUID add to that entry.
            if (!changedOwnedElementsOnDiagram.ContainsKey(currenActivePreMergeContextMergeEntry.Guid))
            {
                changedOwnedElementsOnDiagram.Add(currenActivePreMergeContextMergeEntry.Guid, new Dictionary<string, DiffState>());
            }

            HashSet<string> elementGuids = new HashSet<string>();
            // Owned elements are gathered from all three branches so that shapes present on only
            // one side are still counted.
            foreach (Branch brach in new[] { Branch.Left, Branch.Right, Branch.Base })
            {
                var origNamedElem = currenActivePreMergeContextMergeEntry.Elements[brach] as IMyNamedElement;
                if (origNamedElem != null)
                {
                    var ownedElements = origNamedElem.OwnedElements.Where(e => e != null).ToList();
                    foreach (IMyNamedElement ownedElement in ownedElements)
                    {
                        // Holds the shape GUID and, for nodes and edges, the GUID of the model
                        // element it depicts, so both are looked up in the merge graph.
                        var ownedGuidSet = new List<string>();
                        ownedGuidSet.Add(ownedElement.Guid);

                        elementGuids.Add(ownedElement.Guid);
                        if (ownedElement is IMyGraphNode ownedGraphNode)
                        {
                            if (ownedGraphNode.Element != null)
                            {
                                elementGuids.Add(ownedGraphNode.Element.Guid);
                                ownedGuidSet.Add(ownedGraphNode.Element.Guid);
                            }
                        }
                        if (ownedElement is IMyGraphEdge ownedEdgeNode)
                        {
                            if (ownedEdgeNode.Element != null)
                            {
                                elementGuids.Add(ownedEdgeNode.Element.Guid);
                                ownedGuidSet.Add(ownedEdgeNode.Element.Guid);
                            }
                            
                        }

                        foreach (var ownedGuid in ownedGuidSet)
                        {
                            if (activePreMergeContext.MergeGraph.VertexDictionary.TryGetValue(ownedGuid, out MergeEntry mergeEntry))
                            {
                                // The OR of both sides' flags; a change is counted when either
                                // side differs from base.
                                DiffState diffState = mergeEntry.DiffState[Branch.Left] | mergeEntry.DiffState[Branch.Right];
                                bool aBranchChanged = (diffState & (DiffState.Moved | DiffState.Removed | DiffState.New | DiffState.Modified | DiffState.SubElementModified)) != 0;
                                // For each sub-property, this takes the diff state of the side its
                                // resulting merge state picks: Left when the result is Left,
                                // otherwise Right.
                                var subpropDiffState = mergeEntry.PropertyMergeEntries.Values.ToDictionary(m => m.Id, m => m.ResultingMergeState ==  MergeState.UseA ? m.DiffState[Branch.Left] : m.DiffState[Branch.Right]);
                                if (diffState != DiffState.Unchanged || aBranchChanged)
                                {
                                    // This takes the element from the winning side and falls back
                                    // to base when that side has no element, for example after a
                                    // deletion.
                                    IMyNamedElement elementWithChange = mergeEntry.GetGlobalMergeInfo() == MergeState.UseA
                                        ? mergeEntry.Elements[Branch.Left] as IMyNamedElement
                                        : mergeEntry.Elements[Branch.Right] as IMyNamedElement;

                                    if (elementWithChange == null)
                                    {
                                        elementWithChange = mergeEntry.Elements[Branch.Base] as IMyNamedElement;
                                    }
                  
                                    string elementGuid = mergeEntry.Guid;

                                    // For node and edge shapes, the change is recorded under the
                                    // depicted model element's GUID. A shape with no element
                                    // yields null and is skipped.
                                    if (elementWithChange is IMyGraphNode graphNode)
                                    {
                                        elementGuid = graphNode.Element?.Guid;
                                    }

                                    if (elementWithChange is IMyGraphEdge edgeNode)
                                    {
                                        elementGuid = edgeNode.Element?.Guid;
                                    }

                                    var diffKind = (DiffState)Enum.Parse(typeof(DiffState), diffState.ToString());
                                    var changedOwnedElements = changedOwnedElementsOnDiagram[currenActivePreMergeContextMergeEntry.Guid];
                                    // Only the first change kind found for an element on a diagram
                                    // is kept; later shapes or branches showing the same element
                                    // do not overwrite it.
                                    if (elementGuid != null && !changedOwnedElements.ContainsKey(elementGuid))
                                    {
                                        var hideSubProp = subpropDiffState.FirstOrDefault(s => s.Key.Name == "MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphEdge.IsHidden");
                                        var zOrderSubProp = subpropDiffState.FirstOrDefault(s => s.Key.Name == "MelteBex.DataModels.MyUml.DiagramInterchange.IMyGraphNode.ZOrder");
                                        
                                        // An IsHidden change that is a modification reads as
                                        // removed from the diagram, and an added one reads as
                                        // added. The default-pair checks catch a missing
                                        // sub-property, for which FirstOrDefault returns a pair
                                        // whose key is null.
                                        if (!object.Equals(hideSubProp, default(KeyValuePair<PropertyIdentifier, DiffState>)) && hideSubProp.Value == DiffState.Modified)
                                        {
                                            diffKind = DiffState.Removed;
                                        }
                                        else if (!object.Equals(hideSubProp, default(KeyValuePair<PropertyIdentifier, DiffState>)) && hideSubProp.Value == DiffState.New)
                                        {
                                            diffKind = DiffState.New;
                                        }
                                        else if (!object.Equals(zOrderSubProp, default(KeyValuePair<PropertyIdentifier, DiffState>)) && zOrderSubProp.Value == DiffState.Modified
                                                 && !subpropDiffState.Any(s => s.Key != zOrderSubProp.Key && (s.Value & (DiffState.Moved | DiffState.Removed | DiffState.New | DiffState.Modified | DiffState.SubElementModified)) != 0))
                                        {
                                            diffKind = DiffState.Unchanged;
                                        }
                                        else if (aBranchChanged)
                                        {
                                            diffKind = DiffState.Modified;
                                        }

                                        // An Unchanged result means nothing is recorded, which is
                                        // how ZOrder-only changes are dropped.
                                        if (diffKind != DiffState.Unchanged)
                                        {
                                            changedOwnedElements.Add(elementGuid, diffKind);
                                        }
                                    }
                                }

                                // Template signatures, template parameters and binding
                                // substitutions of the shown element are added to the diagram's
                                // element set. This only happens for entries found in the merge
                                // graph.
                                var graphNodeWithChange = mergeEntry.Elements[brach] as IMyGraphNode;
                                AddTemplates(elementGuids, graphNodeWithChange);
                                if (graphNodeWithChange != null)
                                {
                                    var element = graphNodeWithChange.Element;
                                    if (element != null)
                                    {
                                        elementGuids.Add(element.Guid);
                                    }
                                }
                                
                                var graphEdgeWithChange = mergeEntry.Elements[brach] as IMyGraphEdge;
                                AddTemplateBinding(elementGuids, graphEdgeWithChange);
                                if (graphEdgeWithChange != null)
                                {
                                    var element = graphEdgeWithChange.Element;
                                    if (element != null)
                                    {
                                        elementGuids.Add(element.Guid);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // A diagram that is unchanged itself still becomes changed when any element GUID on it
            // maps to a merge entry that changed on either side. The added flag makes sure it is
            // added at most once.
            lock (GetElementsOnDiagramDictionary())
            {
                GetElementsOnDiagramDictionary().Add(currenActivePreMergeContextMergeEntry, elementGuids);
                var objectsWithoutOwner = elementGuids.Where(g => g != null);
                foreach (string guid in objectsWithoutOwner)
                {
                    if (!added &&
                        activePreMergeContext.MergeGraph.VertexDictionary.TryGetValue(guid, out MergeEntry mergeEntry) &&
                        (mergeEntry.DiffState[Branch.Left] != DiffState.Unchanged ||
                         mergeEntry.IsBranchModified(Branch.Left) ||
                         mergeEntry.DiffState[Branch.Right] != DiffState.Unchanged ||
                         mergeEntry.IsBranchModified(Branch.Right)))
                    {
                        lock (GetChangedDiagrams())
                        {
                            GetChangedDiagrams().Add(currenActivePreMergeContextMergeEntry);
                            added = true;
                        }
                    }
                }
            }
        }
        
        private void AddTemplates(HashSet<string> elementAllGuids, IMyGraphNode nodeWithChange)
        {
            if (nodeWithChange != null)
            {
                if (nodeWithChange.Element is IMyClassifier classifier)
                {
                    var templateSignature = classifier.TemplateSignature;
                    if (templateSignature != null)
                    {
                        foreach (var ownedParameter in templateSignature.OwnedParameters)
                        {
                            elementAllGuids.Add(ownedParameter.Guid);
                        }

                        elementAllGuids.Add(templateSignature.Guid);
                    }
                }
            }
        }

        private void AddTemplateBinding(HashSet<string> ownedElementAllGuids, IMyGraphEdge nodeWithChange)
        {
            if (nodeWithChange != null)
            {
                if (nodeWithChange.Element is IMyTemplateBinding binding)
                {
                    foreach (var parameterSubstitution in binding.ParameterSubstitutions)
                    {
                        ownedElementAllGuids.Add(parameterSubstitution.Guid);
                    }
                }
            }
        }
    }
}
