using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
#if OTHER_VERSION // namespace only in code kept out of the build
using AlraNex.DiffAndMerge.DataContracts.Utils;
#endif
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Factory;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.WeltaTro.Facade.MyUml;
using MelteBex.WeltaTro.Facade;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
#if OTHER_VERSION // Utils is a class in AlraNex.DiffAndMerge.DataContracts (055), and the namespace AlraNex.DiffAndMerge.DataContracts.Utils is kept out of the build
using DiffUtils = AlraNex.DiffAndMerge.DataContracts.Utils.Utils;
#else
using DiffUtils = AlraNex.DiffAndMerge.DataContracts.Utils;
#endif

namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    /// <summary>
    /// Represents a merge entry that contains changed elements.
    /// </summary>
    [DataContract]
    public class ChangedElementsVm : IChangeVm
    {
        #region Members

        /// <summary>List of diagrams that the represented element is a part of</summary>
        private List<string> diagramsWithElement;

        /// <summary>
        /// Gets or sets a value indicating whether the represented element has been marked as reviewed.
        /// </summary>
        private bool reviewed;

        /// <summary>
        /// Gets or sets a value indicating whether the represented element matches the current query.
        /// </summary>
        private bool matchesQuery;

        /// <summary>
        /// Gets a value indicating whether at least one of the contained elements has changes that
        /// should have no impact on the behavior of the system.
        /// </summary>
        private bool onlyGraphicalChanges;

        /// <summary>All merge entries collected for the represented element.</summary>
        [IgnoreDataMember]
        private HashSet<MergeEntry> diagramEntries;

        /// <summary>
        /// Backing field for <see cref="RepresentedElement"/>
        /// </summary>
        private string representedElement;

        /// <summary>
        /// Backing field for <see cref="IsDiagram"/>
        /// </summary>
        private bool isDiagram;

        /// <summary>
        /// Backing field for <see cref="Stereotype"/>.
        /// </summary>
        private string stereotype;

        /// <summary>
        /// Backing field for <see cref="BranchAUmlType"/>
        /// </summary>
        private string branchAUmlType;

        /// <summary>
        /// Backing field for <see cref="BranchAEaUmlType"/>
        /// </summary>
        private string branchAEaUmlType;

        /// <summary>
        /// Backing field for <see cref="BranchAName"/>
        /// </summary>
        private ReadableElementName branchAName;

        /// <summary>
        /// Backing field for <see cref="BranchAGuid"/>
        /// </summary>
        private string branchAGuid;

        /// <summary>
        /// Backing field for <see cref="BranchBUmlType"/>
        /// </summary>
        private string branchBUmlType;

        /// <summary>
        /// Backing field for <see cref="BranchBEaUmlType"/>
        /// </summary>
        private string branchBEaUmlType;

        /// <summary>
        /// Backing field for <see cref="BranchBName"/>
        /// </summary>
        private ReadableElementName branchBName;

        /// <summary>
        /// Backing field for <see cref="BranchBGuid"/>
        /// </summary>
        private string branchBGuid;

        /// <summary>Backing field for <see cref="DiffName"/></summary>
        private string diffName;

        /// <summary>Backing field for <see cref="DiffNameWithoutType"/></summary>
        private string diffNameWithoutType;

        /// <summary>Backing field for <see cref="DisplayName"/></summary>
        private string displayName;

        /// <summary>The collected merge entries that have conflicts.</summary>
        [IgnoreDataMember]
        private List<MergeEntry> diffEntries;

        /// <summary>Backing field for <see cref="ShouldDisplay"/></summary>
        private bool shouldDisplay;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangedElementsVm"/> class.
        /// </summary>
        /// <param name="mergeEntry">The represented merge entry.</param>
        /// <param name="context">The context to use.</param>
        public ChangedElementsVm(MergeEntry mergeEntry, IPreMergeContext context)
            : this(mergeEntry, context, new Dictionary<string, List<string>>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangedElementsVm"/> class.
        /// </summary>
        /// <param name="mergeEntry">The represented merge entry.</param>
        /// <param name="context">The context to use.</param>
        /// <param name="diagramsWithElement">HashSet of all Diagrams the <see cref="RepresentedElement"/> is part of</param>
        public ChangedElementsVm(MergeEntry mergeEntry, IPreMergeContext context, Dictionary<string, List<string>> diagramsWithElement)
        {
            // Order matters here. SetBranchInformations must run first because it sets IconClass,
            // IsDiagram and the branch guids that every later step reads.
            MergeEntry = mergeEntry;
            Reviewed = false;
            this.SetBranchInformations(context.ModelDataCollection[Branch.A].WeltaTroFacade, context.ModelDataCollection[Branch.B].WeltaTroFacade, context.ModelDataCollection[Branch.Base].WeltaTroFacade);

            // RepresentedElement must be set before InitializeElementsAndPropertyStrings, which
            // looks it up in the merge graph to add its property strings.
            RepresentedElement = GetRepresentedElement(mergeEntry);
            // This fills Elements and diagramEntries. InitializeDiagramsWithElement iterates
            // Elements and DetermineOnlyGraphicalChanges iterates diagramEntries, so both of those
            // calls must come after this one.
            this.InitializeElementsAndPropertyStrings(context);
            this.InitializeDiagramsWithElement(diagramsWithElement);
            this.DetermineOnlyGraphicalChanges(context);
        }

        /// <summary>
        /// Sets OnlyGraphicalChanges in one of three ways. Diagram objects and links always count
        /// as graphical. Diagrams count as graphical only if every collected entry is graphical.
        /// Any other entry is judged by the element it shows, or by itself if it shows none.
        /// </summary>
        private void DetermineOnlyGraphicalChanges(IPreMergeContext context)
        {
            // The default is true, so an element that shows something missing from the merge graph
            // still counts as graphical.
            OnlyGraphicalChanges = true;
            if (IsDiagramObject)
            {
                // Changes for diagram object are always graphical
                OnlyGraphicalChanges = true;
                return;
            }

            if (IsDiagram)
            {
                // Check all shown diagram objects for graphical changes only
                OnlyGraphicalChanges = this.diagramEntries.All(entry => IsGraphicalDiagramEntry(entry, context));
                return;
            }

            // This is recomputed from MergeEntry rather than read from RepresentedElement, with
            // the same result, because both come from GetRepresentedElement(MergeEntry).
            var representedElement = GetRepresentedElement(MergeEntry);
            if (representedElement != null)
            {
                if (context.MergeGraph.VertexDictionary.TryGetValue(representedElement, out var representedElementEntry))
                {
                    if (!IsGraphEntry(representedElementEntry))
                    {
                        OnlyGraphicalChanges = false;
                    }
                }
            }
            else
            {
                OnlyGraphicalChanges = IsGraphEntry(MergeEntry);
            }
        }

        /// <summary>
        /// An entry inside a diagram is graphical only if two things hold. The model element it
        /// shows must be graphical, or absent from the graph. The entry itself must be a node or
        /// edge, or otherwise pass IsGraphEntry.
        /// </summary>
        private bool IsGraphicalDiagramEntry(MergeEntry entry, IPreMergeContext context)
        {
            bool isDiagramObject = entry.Elements.Values.Any(e => e is IMyGraphNode || e is IMyGraphEdge);
            bool representedOnlyGraphical = true;
            var representedElement = GetRepresentedElement(entry);
            if (representedElement != null
                && context.MergeGraph.VertexDictionary.TryGetValue(representedElement, out var representedEntry)
                && !IsGraphEntry(representedEntry))
            {
                representedOnlyGraphical = false;
            }

            return representedOnlyGraphical && (isDiagramObject || IsGraphEntry(entry));
        }

        /// <summary>
        /// True if the entry holds a diagram, node or edge in any branch. It is also true if every
        /// branch state is made only of Nonexistent, Unmodified and Moved. For example,
        /// Unmodified|Moved clears the mask and counts as graphical, while any Modified bit fails
        /// it.
        /// </summary>
        private bool IsGraphEntry(MergeEntry entry)
        {
            return entry.Elements.Values.Any(e => e is IMyDiagram || e is IMyGraphNode || e is IMyGraphEdge)
                || entry.DiffState.Values.All(diffState => (diffState & ~(DiffState.Nonexistent | DiffState.Unmodified | DiffState.Moved)) == 0);
        }

        /// <summary>
        /// Merges the diagram lists of every collected element and of this element's own guid into
        /// one list without duplicates. A guid that is not a key in the map is skipped, and an
        /// empty map gives an empty list.
        /// </summary>
        private void InitializeDiagramsWithElement(
            Dictionary<string, List<string>> diagramsWithElement)
        {
            // Branch A's guid is preferred. Branch B's guid is used when the element has no guid
            // in A, for example when it was added only on B.
            var guid = string.IsNullOrEmpty(BranchAGuid) ? BranchBGuid : BranchAGuid;
            var allDiagramsWithChangedElement = new HashSet<string>();
            foreach (var element in Elements.Concat(new[] { guid }))
            {
                if (diagramsWithElement.ContainsKey(element))
                {
                    allDiagramsWithChangedElement.UnionWith(diagramsWithElement[element]);
                }
            }

            this.DiagramsWithElement = allDiagramsWithChangedElement.ToList();
        }

        /// <summary>
        /// Gets the guid of the model element shown by a diagram object or link, if any.
        /// </summary>
        /// <param name="mergeEntry">The merge entry to inspect.</param>
        /// <returns>The guid of the represented element, or null.</returns>
        internal static string GetRepresentedElement(MergeEntry mergeEntry)
        {
            // Edges are checked before nodes. The first non-null shown element wins. The result is
            // null when the entry holds no node or edge, or when none of them shows an element.
            var element = mergeEntry.Elements.Values.OfType<IMyGraphEdge>().Select(edge => edge.Element)
                .Concat(mergeEntry.Elements.Values.OfType<IMyGraphNode>().Select(node => node.Element))
                .FirstOrDefault(e => e != null);

            return element?.Identifier.Id;
        }

        /// <summary>
        /// Collects the related merge entries and initializes the property strings and the lists of changed elements.
        /// </summary>
        /// <param name="context">The context to use.</param>
        private void InitializeElementsAndPropertyStrings(IPreMergeContext context)
        {
            // CollectEntries fills allEntries with this entry and every reachable non-group entry.
            // It returns only the group entries it met, which are used for SubElementsModified.
            var allEntries = new HashSet<MergeEntry>();
            var groupEntries = CollectEntries(MergeEntry, context, allEntries);
            // Only entries that carry at least one conflict above ConflictLevel.None count as
            // conflicted. ConflictedElements, Conflicted and SubElementsConflicted are all derived
            // from this list.
            this.diffEntries = allEntries.Where(e => e.Conflicts.Any(c => c.Level >= Level.Normal)).ToList();
            this.diagramEntries = allEntries;

            // An entry gets property strings if either branch adds, deletes, modifies,
            // sub-modifies or conflicts it. The merge entry itself is always included, even when
            // unchanged, so it always has a key.
            var changedEntries = this.diagramEntries.Where(e =>
                ((e.DiffState[Branch.A] | e.DiffState[Branch.B]) & (DiffState.Modified | DiffState.Deleted | DiffState.Added | DiffState.ModifiedSub | DiffState.Moved)) != 0
                || e == MergeEntry);
            PropertyStrings = changedEntries.ToDictionary(e => e.Guid, e => ImpactedElementsQueryHelper.GetElementPropertyValues(context, e));

            // For diagrams, each node or edge whose shown model element changed, or which changed
            // itself, adds property strings for both the graph entry and the shown element. This
            // happens even if the graph entry was not among the changed entries.
            if (IsDiagram)
            {
                foreach (var entry in this.diagramEntries)
                {
                    var representedGuid = GetRepresentedElement(entry);
                    if (representedGuid != null && context.MergeGraph.VertexDictionary.TryGetValue(representedGuid, out var representedEntry))
                    {
                        // The states of all branches are OR-ed together. Only Unmodified in every
                        // branch leaves the combined value equal to Unmodified.
                        var representedState = representedEntry.DiffState.Values.Aggregate((a, b) => a | b);
                        var entryState = entry.DiffState.Values.Aggregate((a, b) => a | b);
                        if (representedState != DiffState.Unmodified || entryState != DiffState.Unmodified)
                        {
                            if (!PropertyStrings.ContainsKey(entry.Guid))
                            {
                                PropertyStrings[entry.Guid] = ImpactedElementsQueryHelper.GetElementPropertyValues(context, entry);
                            }

                            // This uses the indexer, so it overwrites a value that an earlier
                            // changed entry or diagram object already stored for the same element.
                            PropertyStrings[representedGuid] = ImpactedElementsQueryHelper.GetElementPropertyValues(context, representedEntry);
                        }
                    }
                }
            }

            // A null RepresentedElement is looked up as an empty key. Entries that show no element
            // therefore skip this block.
            if (context.MergeGraph.VertexDictionary.TryGetValue(RepresentedElement ?? string.Empty, out var representedElementEntry))
            {
                // The indexer overwrites a key the changed entries or the diagram loop above
                // already stored for the shown element.
                PropertyStrings[representedElementEntry.Guid] = ImpactedElementsQueryHelper.GetElementPropertyValues(context, representedElementEntry);
            }

            // Elements is exactly the key set of PropertyStrings. That is why it must be taken
            // after all additions above.
            Elements = PropertyStrings.Keys.ToList();
            // ConflictedElements reads diffEntries, which was set above. Except also removes
            // duplicate guids, so conflicted entries appear only in ConflictedElements and each
            // guid appears at most once per list.
            AddedOwnedElements = allEntries
                .Where(e => DiffUtils.HasFlagFast(e.DiffState[Branch.A] | e.DiffState[Branch.B], DiffState.Added))
                .Select(e => e.Guid)
                .Except(ConflictedElements)
                .ToList();
            // An entry that is both added and modified in different branches appears in both this
            // list and AddedOwnedElements.
            ModifiedOwnedElements = allEntries
                .Where(e => ((e.DiffState[Branch.A] | e.DiffState[Branch.B]) & (DiffState.Modified | DiffState.ModifiedSub)) != 0)
                .Select(e => e.Guid)
                .Except(ConflictedElements)
                .ToList();
            RemovedOwnedElements = allEntries
                .Where(e => DiffUtils.HasFlagFast(e.DiffState[Branch.A] | e.DiffState[Branch.B], DiffState.Deleted))
                .Select(e => e.Guid)
                .Except(ConflictedElements)
                .ToList();
            // Only group entries are considered here, and only those flagged SubElementModified in
            // either branch.
            SubElementsModified = groupEntries
                .Where(e => DiffUtils.HasFlagFast(e.DiffState[Branch.A] | e.DiffState[Branch.B], DiffState.SubElementModified))
                .Select(e => e.Guid)
                .ToList();

            // Sub-modified groups are not counted, so a record whose only change is in
            // SubElementsModified is not shown.
            ShouldDisplay = ConflictedElements.Count + AddedOwnedElements.Count + ModifiedOwnedElements.Count + RemovedOwnedElements.Count > 0;
        }

        /// <summary>Guid of the owner of the element in the first branch that has one.</summary>
        internal static string GetParentGuid(MergeEntry mergeEntry)
            => mergeEntry.Elements.Values.FirstOrDefault(e => e?.ParentObject != null)?.ParentObject.Identifier.Id;

        /// <summary>Adds the merge entry and the entries of its variants (<see cref="MergeEntry.Variants"/>).</summary>
        internal static void GetAllVariants(MergeEntry mergeEntry, IPreMergeContext context, HashSet<MergeEntry> variants)
        {
            variants.Add(mergeEntry);
            foreach (var id in mergeEntry.Variants ?? [])
            {
                if (context.MergeGraph.VertexDictionary.TryGetValue(id, out var variant)) variants.Add(variant);
            }
        }

        /// <summary>
        /// Collects all entries reachable from the given merge entry that are not groups.
        /// </summary>
        /// <param name="mergeEntry">The merge entry to start from.</param>
        /// <param name="context">The context to use.</param>
        /// <param name="entries">Receives the merge entry and all reachable entries that are not groups.</param>
        /// <returns>The reachable entries that are groups.</returns>
        internal static HashSet<MergeEntry> CollectEntries(MergeEntry mergeEntry, IPreMergeContext context, HashSet<MergeEntry> entries)
        {
            // This is a breadth-first expansion that repeats until a pass adds no new entry.
            // Visited entries are not expanded again, which stops the loop on cyclic graphs.
            var visited = new HashSet<MergeEntry>();
            entries.Add(mergeEntry);
            var groupEntries = new HashSet<MergeEntry>();
            int count;
            do
            {
                count = entries.Count;
                // New targets are gathered separately and merged after the foreach loop, because
                // adding to entries while enumerating it would throw.
                var newEntries = new HashSet<MergeEntry>();
                foreach (var entry in entries)
                {
                    if (visited.Contains(entry))
                    {
                        continue;
                    }

                    // Targets whose elements are all connector ends or null are dropped and never
                    // expanded.
                    var targets = context.MergeGraph.OutEdges(entry)
                        .Select(edge => edge.Target)
                        .Where(target => !target.Elements.Values.All(e => e is IMyConnectorEnd || e == null));
                    // The lookup key true means "contains no group element". A key with no matches
                    // yields an empty sequence, so both unions are safe when all targets fall on
                    // one side.
                    var targetsByNoGroup = targets.ToLookup(target => !target.Elements.Values.Any(Grouping.IsGroup), target => target);
                    newEntries.UnionWith(targetsByNoGroup[true]);
                    // Groups are recorded but never added to entries, so the search does not
                    // continue through them.
                    groupEntries.UnionWith(targetsByNoGroup[false]);
                }

                visited.UnionWith(entries);
                entries.UnionWith(newEntries);
            }
            while (entries.Count != count);

            return groupEntries;
        }

        /// <summary>
        /// Gets or sets the list of merge entries, that form the diff.
        /// </summary>
        [JsonIgnore]
        public MergeEntry MergeEntry { get; private set; }

        [DataMember]
        public string Guid
        {
            // Branch A's guid is preferred, as in InitializeDiagramsWithElement. Both guids may
            // already come from the base element when the branch element is missing.
            get { return !string.IsNullOrEmpty(this.BranchAGuid) ? this.BranchAGuid : this.BranchBGuid; }
        }

        /// <summary>
        /// Gets list of diagrams that the represented element is a part of
        /// </summary>
        [DataMember]
        public List<string> DiagramsWithElement
        {
            get
            {
                return this.diagramsWithElement;
            }

            private set
            {
                this.diagramsWithElement = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the represented element has been marked as reviewed.
        /// </summary>
        [DataMember]
        public bool Reviewed
        {
            get
            {
                return this.reviewed;
            }

            set
            {
                this.reviewed = value;
            }
        }

        [DataMember]
        public List<string> ConflictedElements
        {
            get
            {
                // This is rebuilt on each read. diffEntries must be set, so reading it before
                // InitializeElementsAndPropertyStrings has run would fail.
                return diffEntries.Select(e => e.Guid).ToList();
            }
        }

        [DataMember]
        public bool Conflicted
        {
            get
            {
                // diffEntries only holds entries with a conflict above None, so this is true
                // exactly when that list is not empty.
                return diffEntries.SelectMany(e => e.Conflicts).Any(c => c.Level >= Level.Normal);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the the any of the branches declared the element as modified.
        /// </summary>
        [IgnoreDataMember]
        public bool IsModified
        {
            get
            {
                var modifiedFlags = DiffState.Modified | DiffState.Deleted | DiffState.Added | DiffState.ModifiedSub;
                // Unlike the filter in InitializeElementsAndPropertyStrings, Conflict alone does
                // not count as modified here. GetDiffState can also turn Unmodified into
                // ModifiedSub.
                return (BranchADiffState & modifiedFlags) != 0 || (BranchBDiffState & modifiedFlags) != 0;
            }
        }

        [DataMember]
        public bool ElementConflicted
        {
            get
            {
                return MergeEntry.Conflicts.Any(c => c.Level >= Level.Normal);
            }
        }

        [DataMember]
        public bool SubElementsConflicted
        {
            get
            {
                // A conflict counts here only if it is collected from an entry and does not belong
                // to the merge entry itself.
                return diffEntries.SelectMany(e => e.Conflicts).Where(c => !MergeEntry.Conflicts.Contains(c)).Any(c => c.Level >= Level.Normal);
            }
        }

        /// <summary>Gets or sets a value indicating whether this <see cref="ChangedElementsVm"/> element is matching the current query.</summary>
        [DataMember]
        public bool MatchesQuery
        {
            get
            {
                return this.matchesQuery;
            }

            set
            {
                this.matchesQuery = value;
            }
        }

        [DataMember]
        public string IconClass { get; private set; }

        [DataMember]
        public string IconPath { get; set; }

        [DataMember]
        public bool IsIconHorizontallyFlipped { get; set; }

        /// <summary>
        /// Gets a value indicating whether at least one of the contained elements has changes that
        /// should have no impact on the behavior of the system.
        /// </summary>
        [DataMember]
        public bool OnlyGraphicalChanges
        {
            get
            {
                return this.onlyGraphicalChanges;
            }

            private set
            {
                this.onlyGraphicalChanges = value;
            }
        }

        [DataMember]
        public HashSet<string> ConnectorEnds
        {
            get
            {
                // Collects the guids of connector ends directly owned by the element in any
                // branch. A HashSet merges ends that have the same guid in several branches.
                return new HashSet<string>(
                    MergeEntry.Elements.Values.Where(e => e != null)
                    .SelectMany(d => ((d as IMyUmlElement)?.OwnedElements ?? []).Where(e => e is IMyConnectorEnd)) // all connector ends
                    .Select(e => e.Identifier.Id)); // guids
            }
        }

        /// <summary>Gets or sets the represented element</summary>
        [DataMember]
        public string RepresentedElement
        {
            get { return this.representedElement; }
            private set { this.representedElement = value; }
        }

        [DataMember]
        public string UmlType { get; private set; }

        /// <summary>
        /// Gets the changed tagged values of Branch A.
        /// </summary>
        [DataMember]
        public string ChangedTaggedValuesBranchA
        {
            get
            {
                return this.GetChangedTaggedValues(Branch.A);
            }
        }

        /// <summary>
        /// Gets the changed parameters of Branch A.
        /// </summary>
        [DataMember]
        public string ChangedParametersBranchA
        {
            get
            {
                return this.GetChangedParameters(Branch.A);
            }
        }

        /// <summary>
        /// Gets the changed parameters of Branch B.
        /// </summary>
        [DataMember]
        public string ChangedParametersBranchB
        {
            get
            {
                return this.GetChangedParameters(Branch.B);
            }
        }

        /// <summary>
        /// Gets the changed properties of Branch A.
        /// </summary>
        [DataMember]
        public string ChangedPropertiesBranchA
        {
            get
            {
                return this.GetChangedProperties(Branch.A);
            }
        }

        /// <summary>
        /// Gets the changed tagged values of Branch B.
        /// </summary>
        [DataMember]
        public string ChangedTaggedValuesBranchB
        {
            get
            {
                return this.GetChangedTaggedValues(Branch.B);
            }
        }

        /// <summary>
        /// Gets the changed properties of Branch B.
        /// </summary>
        [DataMember]
        public string ChangedPropertiesBranchB
        {
            get
            {
                return this.GetChangedProperties(Branch.B);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this mergeEntry represents a diagram
        /// </summary>
        [DataMember]
        public bool IsDiagram
        {
            get
            {
                return this.isDiagram;
            }

            private set
            {
                this.isDiagram = value;
            }
        }

        /// <summary>
        /// Gets the stereotype name, if it is present.
        /// </summary>
        [DataMember]
        public string Stereotype
        {
            get
            {
                return this.stereotype;
            }

            private set
            {
                this.stereotype = value;
            }
        }

        /// <summary>
        /// Gets the name of the UML type of the element on branch A, if the element is present.
        /// </summary>
        [DataMember]
        public string BranchAUmlType
        {
            get
            {
                return this.branchAUmlType;
            }

            private set
            {
                this.branchAUmlType = value;
            }
        }

        /// <summary>
        /// Gets the name of the UML type of the element on branch A, if the element is present.
        /// </summary>
        /// <remarks>Detailed EA types not supported via the Uml interface.</remarks>
        [DataMember]
        public string BranchAEaUmlType
        {
            get
            {
                return this.branchAEaUmlType;
            }

            private set
            {
                this.branchAEaUmlType = value;
            }
        }

        /// <summary>
        /// Gets the name of the element of branch A, if present.
        /// </summary>
        [DataMember]
        public ReadableElementName BranchAName
        {
            get
            {
                return this.branchAName;
            }

            private set
            {
                this.branchAName = value;
            }
        }

        [DataMember]
        public string BranchAGuid
        {
            get
            {
                return this.branchAGuid;
            }

            private set
            {
                this.branchAGuid = value;
            }
        }

        /// <summary>
        /// Gets the diff state of a command to easily access the information.
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public DiffState BranchADiffState { get { return GetDiffState(MergeEntry, Branch.A); } }

        [DataMember(Name = "branchAClasses")]
        public string BranchAClasses
        {
            get
            {
                // This uses the same ModifiedSub promotion as BranchADiffState, so the CSS class
                // matches the shown state.
                return HighlightHelper.GetDiffStateClass(GetDiffState(MergeEntry, Branch.A));
            }
        }

        /// <summary>
        /// Gets the name of the UML type of the element in branch B, if the element is present.
        /// </summary>
        [DataMember]
        public string BranchBUmlType
        {
            get
            {
                return this.branchBUmlType;
            }

            private set
            {
                this.branchBUmlType = value;
            }
        }

        /// <summary>
        /// Gets the name of the UML type of the element in branch B, if the element is present.
        /// </summary>
        /// <remarks>Detailed EA types not supported via the Uml interface.</remarks>
        [DataMember]
        public string BranchBEaUmlType
        {
            get
            {
                return this.branchBEaUmlType;
            }

            private set
            {
                this.branchBEaUmlType = value;
            }
        }

        /// <summary>
        /// Gets the name of the element of branch B, if present.
        /// </summary>
        [DataMember]
        public ReadableElementName BranchBName
        {
            get
            {
                return this.branchBName;
            }

            private set
            {
                this.branchBName = value;
            }
        }

        /// <summary>
        /// Gets the diff state of an element in BranchB to easily access the information .
        /// </summary>
        [DataMember]
        [JsonConverter(typeof(StringEnumConverter))]
        public DiffState BranchBDiffState { get { return GetDiffState(MergeEntry, Branch.B); } }

        [DataMember(Name = "branchBClasses")]
        public string BranchBClasses
        {
            get
            {
                return HighlightHelper.GetDiffStateClass(GetDiffState(MergeEntry, Branch.B));
            }
        }

        [DataMember]
        public string BranchBGuid
        {
            get
            {
                return this.branchBGuid;
            }

            private set
            {
                this.branchBGuid = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the element is unchanged in both branches
        /// </summary>
        [DataMember]
        public bool UnmodifiedInBoth
        {
            get { return BranchADiffState == DiffState.Unmodified && BranchBDiffState == DiffState.Unmodified; }
        }

        /// <summary>
        /// Gets the name of the element for which the diff has been declared.
        /// </summary>
        [DataMember]
        public string DiffName
        {
            get
            {
                return this.diffName;
            }

            private set
            {
                this.diffName = value;
            }
        }

        /// <summary>
        /// Gets the name of the element for which the diff has been declared without the element type.
        /// </summary>
        [DataMember]
        public string DiffNameWithoutType
        {
            get
            {
                return this.diffNameWithoutType;
            }

            private set
            {
                this.diffNameWithoutType = value;
            }
        }

        /// <summary>
        /// Gets the name of the element that shall be displayed.
        /// </summary>
        /// <remarks>This does not include the element type (e.g. the visibility).</remarks>
        [DataMember]
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }

            private set
            {
                this.displayName = value;
            }
        }

        [DataMember]
        public bool IsDiagramObject
        {
            // These two icon class names are what mark the entry as a diagram object or link.
            // OnlyGraphicalChanges relies on this test.
            get { return IconClass == "DiagramObject" || IconClass == "DiagramLink"; }
        }

        /// <summary>Gets a boolean indicating whether this record contains diff elements that should be displayed.</summary>
        [IgnoreDataMember]
        public bool ShouldDisplay
        {
            get
            {
                return this.shouldDisplay;
            }

            private set
            {
                this.shouldDisplay = value;
            }
        }

        /// <summary>
        /// Gets the first available type name to choose the icon from. The types of branch A and B are
        /// preferred over the intermediate types. Diagrams are named by their diagram type.
        /// </summary>
        /// <param name="mergeEntry">The merge entry.</param>
        /// <param name="branchAType">The type of branch A.</param>
        /// <param name="branchAIntermediateType">The intermediate UML type of branch A.</param>
        /// <param name="branchBType">The type of branch B.</param>
        /// <param name="branchBIntermediateType">The intermediate UML type of branch B.</param>
        /// <returns>The type name, or "None" if none is available.</returns>
        private static string GetAvailableIconName(MergeEntry mergeEntry, string branchAType, string branchAIntermediateType, string branchBType, string branchBIntermediateType)
        {
            // "None" counts as absent, the same as an empty or whitespace type, so the next
            // candidate is tried.
            const string NoType = "None";

            // Priority order: branch A type, branch B type, branch A intermediate type, branch B
            // intermediate type.
            if (!string.IsNullOrWhiteSpace(branchAType) && branchAType != NoType)
            {
                return GetTypeOrDiagramName(mergeEntry, Branch.A, branchAType);
            }

            if (!string.IsNullOrWhiteSpace(branchBType) && branchBType != NoType)
            {
                return GetTypeOrDiagramName(mergeEntry, Branch.B, branchBType);
            }

            if (!string.IsNullOrWhiteSpace(branchAIntermediateType) && branchAIntermediateType != NoType)
            {
                return GetTypeOrDiagramName(mergeEntry, Branch.A, branchAIntermediateType);
            }

            if (!string.IsNullOrWhiteSpace(branchBIntermediateType) && branchBIntermediateType != NoType)
            {
                return GetTypeOrDiagramName(mergeEntry, Branch.B, branchBIntermediateType);
            }

            return NoType;
        }

        /// <summary>
        /// Returns the diagram type name if the type is a diagram and the element of the branch is one, else the type itself.
        /// </summary>
        private static string GetTypeOrDiagramName(MergeEntry mergeEntry, Branch branch, string typeName)
        {
            // For example, a class diagram gives "ClassDiagram". When the branch element is not a
            // diagram, the plain "Diagram" is kept.
            if (typeName == "Diagram" && mergeEntry.Elements[branch] is IMyDiagram diagram)
            {
                return diagram.DiagramType.ToString() + "Diagram";
            }

            return typeName;
        }

        /// <summary>
        /// Initializes the UML type information, detailed EA UML type information, the readable names for
        /// the element in both branches, the name of the change and the name that shall be displayed.
        /// </summary>
        /// <remarks>If the element is conflicted, the requested information is taken from both branches.</remarks>
        /// <param name="branchAFactory">Factory of branch A</param>
        /// <param name="branchBFactory">Factory of branch B</param>
        /// <param name="baseFactory">Factory of base branch</param>
        private void SetBranchInformations(IWeltaTroFacade branchAFactory, IWeltaTroFacade branchBFactory, IWeltaTroFacade baseFactory)
        {
            var names = GetNames(MergeEntry, branchAFactory, branchBFactory, baseFactory);

            this.BranchAUmlType = names.BranchAUmlType;
            this.BranchBUmlType = names.BranchBUmlType;
            this.BranchAEaUmlType = names.BranchAEaUmlType;
            this.BranchBEaUmlType = names.BranchBEaUmlType;
            this.BranchAGuid = names.BranchAGuid;
            this.BranchBGuid = names.BranchBGuid;
            this.BranchAName = names.BranchAName;
            this.BranchBName = names.BranchBName;
            this.DiffName = names.DiffName;
            this.DiffNameWithoutType = names.DiffNameWithoutType;
            this.DisplayName = names.DisplayName;
            this.IsDiagram = names.IsDiagram;
            // IconClass must be set before the constructor calls DetermineOnlyGraphicalChanges,
            // because IsDiagramObject reads it.
            IconClass = names.IconClass;
            IsIconHorizontallyFlipped = IconUtils.IsHorizontallyFlipped(names.IconClass);
            UmlType = names.UmlType;

            // A "Diagram" UML type in either branch also marks the entry as a diagram. This covers
            // cases where GetNames found no diagram element.
            bool branchAIsDiagram = BranchAUmlType == "Diagram";
            bool branchBIsDiagram = BranchBUmlType == "Diagram";

            if (branchAIsDiagram || branchBIsDiagram)
            {
                IsDiagram = true;
            }

            // This is the default icon from the icon class. It is replaced below if the stereotype
            // has its own icon.
            this.IconPath = $"images/{IconUtils.GetIconPath(names.IconClass)}";

            IMyNamedElement elementA = MergeEntry.Elements[Branch.A] as IMyNamedElement;
            IMyNamedElement elementB = MergeEntry.Elements[Branch.B] as IMyNamedElement;
            IMyStereotype stereotypeA = elementA != null && elementA.Stereotype != null ? elementA.Stereotype : null;
            IMyStereotype stereotypeB = elementB != null && elementB.Stereotype != null ? elementB.Stereotype : null;

            if (stereotypeA != null || stereotypeB != null)
            {
                // Branch A's stereotype wins when both branches have one. An empty stereotype name
                // leaves both Stereotype and the icon unchanged.
                var stereotypeName = (stereotypeA ?? stereotypeB).Name;
                if (!string.IsNullOrEmpty(stereotypeName))
                {
                    this.Stereotype = stereotypeName;
                    if (IconUtils.HasIconForName(stereotypeName))
                    {
                        this.IconPath = $"images/{IconUtils.GetIconPath(stereotypeName)}";
                    }
                }
            }
        }

        /// <summary>Gets the element names.</summary>
        /// <param name="mergeEntry">The MergeEntry to look up names for.</param>
        /// <param name="context">The context.</param>
        /// <returns>An <see cref="ElementNames"/> object.</returns>
        public static ElementNames GetNames(MergeEntry mergeEntry, IPreMergeContext context)
        {
            return GetNames(mergeEntry, context.ModelDataCollection[Branch.A].WeltaTroFacade, context.ModelDataCollection[Branch.B].WeltaTroFacade, context.ModelDataCollection[Branch.Base].WeltaTroFacade);
        }

        /// <summary>
        /// Gets the element names.
        /// </summary>
        /// <param name="mergeEntry">The MergeEntry to look up names for.</param>
        /// <param name="branchAFactory">Factory of branch A</param>
        /// <param name="branchBFactory">Factory of branch B</param>
        /// <param name="baseFactory">Factory of base branch</param>
        /// <returns>An <see cref="ElementNames"/> object.</returns>
        public static ElementNames GetNames(MergeEntry mergeEntry, IWeltaTroFacade branchAFactory, IWeltaTroFacade branchBFactory, IWeltaTroFacade baseFactory)
        {
            ElementNames names = new ElementNames();
            bool hasA = false;
            bool hasB = false;

            string branchAName = "";
            string branchBName = "";

            // For each branch: types and names come from the branch element when present. If not,
            // they are filled from the base element, so a deleted element still has a type, name
            // and guid.
            var aNamedElement = mergeEntry.Elements[Branch.A] as IMyNamedElement;
            if (aNamedElement != null)
            {
                // Without a factory for the branch, its types stay empty and are then taken from
                // the base element, but only if a base factory exists.
                if (branchAFactory != null)
                {
                    names.BranchAEaUmlType = EaTypeHelper.GetEaType(aNamedElement).ToString();
                    names.BranchAUmlType = EaTypeHelper.GetUmlType(aNamedElement).ToString();
                    names.BranchAIntermediateUmlType = aNamedElement.UmlType.ToString();
                }

                names.BranchAName = GetElementName(aNamedElement);
                // This is the name without type. It is used as DiffNameWithoutType when this
                // branch supplies the name.
                branchAName = GetElementName(aNamedElement, false, false).DisplayName;
                names.BranchAGuid = aNamedElement.Identifier.Id;
                // hasA is only set by a real branch A name. A name taken from the base element
                // never sets it, so DiffName then falls through to B or Unnamed.
                if (!string.IsNullOrEmpty(names.BranchAName?.Name))
                {
                    hasA = true;
                }
            }

            if (string.IsNullOrEmpty(names.BranchAUmlType))
            {
                var baseElement = mergeEntry.Elements[Branch.Base] as IMyNamedElement;
                if (baseFactory != null && baseElement != null)
                {
                    names.BranchAEaUmlType = EaTypeHelper.GetEaType(baseElement).ToString();
                    names.BranchAUmlType = EaTypeHelper.GetUmlType(baseElement).ToString();
                    // If the element is missing from A, the intermediate type becomes Unknown
                    // rather than the base type. That lets GetAvailableIconName move on to other
                    // candidates.
                    names.BranchAIntermediateUmlType = aNamedElement == null ? AllUmlTypes.Unknown.ToString() : aNamedElement.UmlType.ToString();
                }
            }

            if (string.IsNullOrEmpty(names.BranchAName?.Name))
            {
                var baseElement = mergeEntry.Elements[Branch.Base] as IMyNamedElement;
                if (baseElement != null)
                {
                    names.BranchAName = GetElementName(baseElement);
                    names.BranchAGuid = baseElement.Identifier.Id;
                }
            }

            var bNamedElement = mergeEntry.Elements[Branch.B] as IMyNamedElement;
            if (bNamedElement != null)
            {
                if (branchBFactory != null)
                {
                    names.BranchBEaUmlType = EaTypeHelper.GetEaType(bNamedElement).ToString();
                    names.BranchBUmlType = EaTypeHelper.GetUmlType(bNamedElement).ToString();
                    names.BranchBIntermediateUmlType = bNamedElement.UmlType.ToString();
                }

                names.BranchBName = GetElementName(bNamedElement);
                branchBName = GetElementName(bNamedElement, false, false).DisplayName;
                names.BranchBGuid = bNamedElement.Identifier.Id;

                if (!string.IsNullOrEmpty(names.BranchBName?.Name))
                {
                    hasB = true;
                }
            }

            if (string.IsNullOrEmpty(names.BranchBUmlType))
            {
                var baseElement = mergeEntry.Elements[Branch.Base] as IMyNamedElement;
                if (baseFactory != null && baseElement != null)
                {
                    names.BranchBEaUmlType = EaTypeHelper.GetEaType(baseElement).ToString();
                    names.BranchBUmlType = EaTypeHelper.GetUmlType(baseElement).ToString();
                    names.BranchBIntermediateUmlType = bNamedElement == null ? AllUmlTypes.Unknown.ToString() : bNamedElement.UmlType.ToString();
                }
            }

            if (string.IsNullOrEmpty(names.BranchBName?.Name))
            {
                var baseElement = mergeEntry.Elements[Branch.Base] as IMyNamedElement;
                if (baseElement != null)
                {
                    names.BranchBName = GetElementName(baseElement);
                    names.BranchBGuid = baseElement.Identifier.Id;
                }
            }

            // The entry is a diagram if any branch, including the base, holds a diagram element.
            foreach (var element in mergeEntry.Elements.Values)
            {
                if (element is IMyUmlElement umlElement && umlElement.UmlType == AllUmlTypes.ea_Diagram)
                {
                    names.IsDiagram = true;
                }
            }

            // For example: if A has no name and B is named, both DiffName and DiffNameWithoutType
            // come from B. If neither is named, both are Unnamed.
            names.DiffName = hasA ? names.BranchAName.DisplayName : hasB ? names.BranchBName.DisplayName : MyUmlUtils.Unnamed;
            names.DiffNameWithoutType = hasA ? branchAName : (hasB ? branchBName : MyUmlUtils.Unnamed);
            // The icon class prefers the detailed EA types, while UmlType prefers the plain UML
            // types. Both fall back to the intermediate types.
            names.IconClass = GetAvailableIconName(mergeEntry, names.BranchAEaUmlType, names.BranchAIntermediateUmlType, names.BranchBEaUmlType, names.BranchBIntermediateUmlType);
            names.UmlType = GetAvailableIconName(mergeEntry, names.BranchAUmlType, names.BranchAIntermediateUmlType, names.BranchBUmlType, names.BranchBIntermediateUmlType);

            // If the name is known, display the element without the type added by GetElementName().
            // To make the output look cleaner we omit the type in this case (it's redundant with the icon anyway).
            AllUmlTypes umlType = EaTypeHelper.GetUmlTypeByString(names.UmlType);
            // The typed name is kept for stereotypes, profiles, unnamed elements, and entries
            // holding typed elements or instance specifications. All other entries drop the type.
            names.DisplayName = names.DiffName;
            if ((umlType != AllUmlTypes.Stereotype && umlType != AllUmlTypes.Profile
                && !names.DisplayName.StartsWith(MyUmlUtils.Unnamed, StringComparison.Ordinal)
                && !mergeEntry.Elements.Values.Any(e => e is IMyTypedElement || e is IMyInstanceSpecification)))
            {
                names.DisplayName = names.DiffNameWithoutType;
            }

            return names;
        }

        /// <summary>
        /// Gets the name to point out the element to the user.
        /// This is either the name of the concrete element, or, if it's undefined, of the
        /// element relationship/connector/whatever.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="fullQualifiedName">If set to true, add namespace to the name.</param>
        /// <param name="includeType">if set to true, include the element type in the string.</param>
        /// <returns>The name of the element.</returns>
        public static ReadableElementName GetElementName(IMyNamedElement element, bool fullQualifiedName = false, bool includeType = true)
        {
            // A null element gives an empty name with a null type instead of throwing.
            if (element == null)
            {
                return new ReadableElementName(string.Empty, null);
            }

            return MyUmlUtils.GetReadableName(element, fullQualifiedName, includeType);
        }

        /// <summary>
        /// Gets the changed tagged values.
        /// </summary>
        /// <param name="branch">The branch from which element to consider.</param>
        private string GetChangedTaggedValues(Branch branch)
        {
            // Returns an empty string unless the element exists in both the branch and the base.
            // Added or deleted elements therefore report no tagged values.
            var branchElement = MergeEntry.Elements[branch] as IMyUmlElement;
            var baseElement = MergeEntry.Elements[Branch.Base] as IMyUmlElement;

            if (branchElement != null && baseElement != null)
            {
                var ownedTaggedValuesInBranch = branchElement.OwnedTaggedValues.ToList();
                var ownedTaggedValuesInBase = baseElement.OwnedTaggedValues.ToList();
                // This is the symmetric difference by name, value and documentation. A tagged
                // value whose value changed shows up twice, once from each side, and is then
                // reduced to one name per Id below.
                var allChangedTaggedValues =
                    ownedTaggedValuesInBranch.Where(taggedValue => !ownedTaggedValuesInBase.Any(otherValue => taggedValue.Name == otherValue.Name && taggedValue.Value == otherValue.Value && taggedValue.Documentation == otherValue.Documentation)).Union(
                        ownedTaggedValuesInBase.Where(taggedValue => !ownedTaggedValuesInBranch.Any(otherValue => taggedValue.Name == otherValue.Name && taggedValue.Value == otherValue.Value && taggedValue.Documentation == otherValue.Documentation))).Distinct().ToList();

                var allChangedTaggedValueIds = new HashSet<string>();
                var taggedValueFullNames = new List<string>();
                allChangedTaggedValues.ForEach(taggedValue =>
                {
                    // Only the first tagged value per Id is kept. If the branch and base versions
                    // share an Id, the name is listed once.
                    if (!allChangedTaggedValueIds.Contains(taggedValue.Id))
                    {
                        allChangedTaggedValueIds.Add(taggedValue.Id);
                        taggedValueFullNames.Add(taggedValue.Name);
                    }
                });

                var fullNameSegments = new List<Tuple<string, string>>();
                // CreateTaggedValue is a local function declared below. It fills fullNameSegments.
                taggedValueFullNames.ForEach(CreateTaggedValue);

                var aggregatedFullNames = new List<string>();

                // Aggregate the full names by the stereotype name
                if (fullNameSegments.Count > 0)
                {
                    // Groups keep first-seen order. For example, "Req::Priority" and "Req::Owner"
                    // become "Req (Priority, Owner)".
                    var groups = fullNameSegments.GroupBy(item => item.Item1).Select(group => group);
                    var stringBuilder = new StringBuilder();
                    foreach (var group in groups)
                    {
                        stringBuilder.Clear();
                        stringBuilder.Append(group.Key).Append(" (").Append(string.Join(", ", group.Select(tuple => tuple.Item2))).Append(")");
                        aggregatedFullNames.Add(stringBuilder.ToString());
                    }
                }

                // Return the full names of the tagged values joined by comma
                return string.Join(", ", aggregatedFullNames);

                void CreateTaggedValue(string s)
                {
                    const string Separator = "::";

                    // The text is split at the first "::" only, so "A::B::C" gives stereotype "A"
                    // and name "B::C". Names without "::" are grouped under "Orphaned Tagged
                    // Values".
                    if (s.Contains(Separator))
                    {
                        var index = s.IndexOf(Separator, StringComparison.Ordinal);
                        var stereotypeName = s.Substring(0, index);
                        fullNameSegments.Add(new Tuple<string, string>(stereotypeName, s.Substring(index + Separator.Length)));
                    }
                    else
                    {
                        fullNameSegments.Add(new Tuple<string, string>("Orphaned Tagged Values", s));
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the changed parameters.
        /// </summary>
        /// <param name="branch">The branch from which element to consider.</param>
        private string GetChangedParameters(Branch branch)
        {
            // Returns an empty string unless both the branch and the base element own parameters.
            var branchElement = MergeEntry.Elements[branch] as IParameterOwner;
            var baseElement = MergeEntry.Elements[Branch.Base] as IParameterOwner;

            if (branchElement != null && baseElement != null)
            {
                var branchOwnedParameters = branchElement.OwnedParameters.ToList();
                var baseOwnedParameters = baseElement.OwnedParameters.ToList();

                // A parameter counts as changed if no parameter on the other side matches it by
                // name, default value and direction. A changed parameter lists its name once per
                // side, because Distinct works on parameter objects, not names.
                var allChangedParameterNames =
                    branchOwnedParameters
                        .Where(parameter => !baseOwnedParameters.Any(otherValue => parameter.Name == otherValue.Name && parameter.DefaultValue == otherValue.DefaultValue && parameter.Direction == otherValue.Direction))
                        .Union(
                              baseOwnedParameters.Where(parameter => !branchOwnedParameters.Any(otherValue => parameter.Name == otherValue.Name && parameter.DefaultValue == otherValue.DefaultValue && parameter.Direction == otherValue.Direction)))
                        .Distinct()
                        .Select(taggedValue => taggedValue.Name).ToList();

                // Return the names of the changed parameters
                return string.Join(", ", allChangedParameterNames);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the diff state of the merge entry in the given branch.
        /// </summary>
        /// <param name="mergeEntry">The merge entry.</param>
        /// <param name="branch">The branch.</param>
        public static DiffState GetDiffState(MergeEntry mergeEntry, Branch branch)
        {
            // If the element is modified then the element's subnodes might have also changed.
            if (branch != (Branch.A | Branch.B) && mergeEntry.DiffState[branch] == DiffState.Unmodified && mergeEntry.IsBranchModified(branch))
            {
                return DiffState.ModifiedSub;
            }

            return mergeEntry.DiffState[branch];
        }

        /// <summary>
        /// Gets the name of the changed properties.
        /// </summary>
        /// <param name="branch">The branch.</param>
        private string GetChangedProperties(Branch branch)
        {
            // Added and deleted elements list no properties, because every property would differ.
            if (MergeEntry.DiffState[branch] == DiffState.Added || MergeEntry.DiffState[branch] == DiffState.Deleted)
            {
                return string.Empty;
            }

            // Only plain properties count, and only if deleted, added, sub-modified or modified
            // in this branch.
            var changedPropertyNames = MergeEntry.PropertyMergeEntries.Values.Where(p => (p.DiffState[branch] & (DiffState.Deleted | DiffState.Added | DiffState.ModifiedSub | DiffState.Modified)) != 0)
                .Where(p => p.Id.Type == PropertyType.Property)
                .Select(p => p.Id.PropertyName)
                .Where(s => !string.IsNullOrEmpty(s))
                .Select(s => s.Substring(s.LastIndexOf('.') + 1))
                .Distinct();

            return string.Join(", ", changedPropertyNames);
        }

        [IgnoreDataMember]
        public IDictionary<string, KeyValuePair<char, string>[]> PropertyStrings
        {
            get => this.propertyStrings;
            private set => this.propertyStrings = value;
        }

        /// <summary>Backing field for <see cref="PropertyStrings"/></summary>
        private IDictionary<string, KeyValuePair<char, string>[]> propertyStrings;

        /// <summary>
        ///     Gets or sets the list of elements, that form the diff.
        /// </summary>
        [DataMember]
        public List<string> Elements
        {
            get { return this.elements; }

            set { this.elements = value; }
        }

        /// <summary>Backing field for <see cref="Elements"/></summary>
        private List<string> elements;

        /// <summary>
        ///     Gets the list of elements that were explicitly modified on both sides and as such
        ///     must really be merged as well for a correct result.
        /// </summary>
        [DataMember]
        public List<string> ModifiedOwnedElements
        {
            get { return this.modifiedOwnedElements; }

            set { this.modifiedOwnedElements = value; }
        }

        /// <summary>Backing field for <see cref="ModifiedOwnedElements"/></summary>
        private List<string> modifiedOwnedElements;

        /// <summary>
        ///     Gets the list of elements whose content has changed in any way on one branch, but
        ///     are unchanged on the other. These elements likey contain more diff details.
        /// </summary>
        [DataMember]
        public List<string> SubElementsModified
        {
            get { return this.subElementsModified; }

            set { this.subElementsModified = value; }
        }

        /// <summary>Backing field for <see cref="SubElementsModified"/></summary>
        private List<string> subElementsModified;

        /// <summary>
        ///     Gets the list of elements that are only added in the owned structure on either or
        ///     both sides and that are not contained in any of the other lists
        /// </summary>
        [DataMember]
        public List<string> AddedOwnedElements
        {
            get { return this.addedOwnedElements; }

            set { this.addedOwnedElements = value; }
        }

        /// <summary>Backing field for <see cref="AddedOwnedElements"/></summary>
        private List<string> addedOwnedElements;

        /// <summary>
        ///     Gets the list of elements that are only removed in the owned structure on either or
        ///     both sides and that are not contained in any of the other lists
        /// </summary>
        [DataMember]
        public List<string> RemovedOwnedElements
        {
            get { return this.removedOwnedElements; }

            set { this.removedOwnedElements = value; }
        }

        /// <summary>Backing field for <see cref="RemovedOwnedElements"/></summary>
        private List<string> removedOwnedElements;

        /// <summary>
        /// Gets or sets the average difference state across all branches. If the element is modified on
        /// at least one branch that is preserved here.
        /// </summary>
        [DataMember]
        public string FormattedDiffState { get; set; }

        #endregion
    }
}
