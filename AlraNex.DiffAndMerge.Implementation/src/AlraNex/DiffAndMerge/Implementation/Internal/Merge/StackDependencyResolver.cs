/*
 * Decides which branch each modified merge entry is taken from, so that elements tied by
 * references end up on a consistent branch, and then applies the choice through BulkMerger.
 * PreMerge stores the context's graph and model data in base-class fields and builds a map of
 * ResolutionEntry objects by following forward dependencies from the modified entries. It then
 * either resolves the whole map automatically or, in user mode, first marks the given entries as
 * overwritten. Resolution first gives each entangled group one branch, then walks direct
 * dependencies depth first, letting an active dependency on another branch pull an entry onto that
 * branch. UseFromBranch separately collects the forward closure of the requested elements and
 * switches each one to the chosen branch. The base-class fields and the map are shared between
 * calls and reflect the most recent call that set them.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Service;
using AlraNex.DiffAndMerge.Implementation.Rules.Merge;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using Identifier = MelteBex.DataModels.WeltaTro.MetaData.Identifier;
using MetaData = MelteBex.DataModels.WeltaTro.MetaData;

namespace AlraNex.DiffAndMerge.Implementation.Internal.Merge;

/// <summary>
/// Resolver used by the <see cref="MergeService"/> to resolve dependencies between MergeEntries.
/// </summary>
public class StackDependencyResolver : MergeResolverBase, IDependencyResolver
{
    private readonly ILogger _logger;

    /// <summary>
    /// Keyed by identifier and cleared at the start of each build; filled by several workers at
    /// once in BuildResolutionDictionary and read by every later resolution step.
    /// </summary>
    private readonly ConcurrentDictionary<Identifier, ResolutionEntry> _resolutionMap = new();

    /// <summary>
    /// Only MaxDegreeOfParallelism is read: it sets how many workers BuildResolutionDictionary
    /// starts.
    /// </summary>
    private ParallelOptions _parallelOptions = new()
    {
        MaxDegreeOfParallelism = Environment.ProcessorCount,
    };

    /// <summary>
    /// Publicly accessible constructor for <see cref="StackDependencyResolver"/>.
    /// </summary>
    public StackDependencyResolver()
    {
        _logger = LogManager.CreateLogger<StackDependencyResolver>();
    }

    /// <inheritdoc />
    public void PreMerge(IEnumerable<MergeEntry> modifiedEntries, IPreMergeContext preMergeContext, PreMergeMode mode, HashSet<MergeEntry> refusedEntries = null)
    {
        // These base-class fields must be set before BuildResolutionDictionary, whose dependency
        // lookups and LoadEntry read them.
        _vertexDictionary = preMergeContext.MergeGraph.VertexDictionary;
        _modelDataCollection = preMergeContext.ModelDataCollection;
        _mergeGraph = preMergeContext.MergeGraph;
        BuildResolutionDictionary(modifiedEntries);

        // Stays empty if mode matches neither case, so BulkMergeOperations then receives an empty
        // list.
        IEnumerable<MergeEntry> notMergedElements = Enumerable.Empty<MergeEntry>();

        switch (mode)
        {
            case PreMergeMode.Automatic:
                // Returns the merge entry of every entry in the map, including dependencies pulled
                // in while building it, not only the modified entries.
                notMergedElements = AddEntries();
                _logger.LogInformation("PreMerge finished");
                break;

            case PreMergeMode.User:
                notMergedElements = ChooseOverride(modifiedEntries);
                break;
        }

        BulkMergeOperations(notMergedElements, mode);
    }

    private void BulkMergeOperations(IEnumerable<MergeEntry> notMergedElements, PreMergeMode mode)
    {
        // Only entries whose merge branch has at least one of the Base, Mine or Theirs bits set
        // are merged; all others are dropped here.
        var notMergedElementsList = notMergedElements.Where(e => (e.GetMergeBranch() & (Branch.Base | Branch.Mine | Branch.Theirs)) != 0).ToList();
        // An element deleted along with a removed one, but which the branch it is now taken from
        // still has (e.g. a relationship that pointed at the removed element only in the other
        // branch), is merged again from that branch.
        var keptElements = new List<MergeEntry>();
        // Each result is keyed by an element whose Id is looked up in the vertex dictionary; its
        // value is converted with CorrespondingUsage and stored on that vertex.
        foreach (var usageAndResult in BulkMerger.BulkMerge(_logger, _modelDataCollection, _vertexDictionary, notMergedElementsList))
        {
            if (_vertexDictionary.TryGetValue(usageAndResult.Key.Id, out var element))
            {
                // User mode records the result as a user override, automatic mode as merge info,
                // leaving any existing UserOverride as it was.
                if (mode == PreMergeMode.User)
                {
                    element.UserOverride = usageAndResult.Value.CorrespondingUsage();
                }
                else
                {
                    element.MergeInfo = usageAndResult.Value.CorrespondingUsage();
                }

                // DiffState is indexed by the branch the element is now merged from; an element
                // removed or absent there is left out of the second pass.
                if (!element.DiffState[element.MergedBranch].IsOneOf(DiffState.Removed | DiffState.Nonexistence))
                {
                    keptElements.Add(element);
                }
            }
        }
        // The result of this second pass is not read.
        BulkMerger.BulkMerge(_logger, _modelDataCollection, _vertexDictionary, keptElements);
    }

    /// <summary>
    /// Marks each given entry that is in the map as overwritten, so ResolveDependency only writes
    /// that state back for it. Dependencies on the entry's selected branch that sit on another
    /// branch and are new or modified are marked for reevaluation towards the entry's branch and
    /// unresolved again, so the following AddEntries visits them.
    /// </summary>
    private IEnumerable<MergeEntry> ChooseOverride(IEnumerable<MergeEntry> modifiedElements)
    {
        foreach (var modifiedElement in modifiedElements)
        {
            // Looked up by Guid, the same key BuildResolutionDictionary enqueued the entries with.
            if (_resolutionMap.TryGetValue(modifiedElement.Guid, out var resolutionEntry))
            {
                resolutionEntry.MarkAsOverwritten();

                // GetResolutionEntry uses the map's indexer, so every such dependency must already
                // be in the map.
                foreach (var dependency in resolutionEntry.DirectDependencies[resolutionEntry.SelectedBranch].Select(GetResolutionEntry))
                {
                    // For example, with the entry selected from Mine, a dependency selected from
                    // Theirs that is new there is reset; one that is unmodified is left alone.
                    if (dependency.SelectedBranch != resolutionEntry.SelectedBranch && dependency.IsInState(DiffState.New | DiffState.Modified))
                    {
                        dependency.MarkForReevaluation(resolutionEntry.SelectedBranch);
                        dependency.IsResolved = false;
                    }
                }
            }
        }

        return AddEntries();
    }

    /// <inheritdoc />
    public override IEnumerable<MergeEntry> UseFromBranch(IPreMergeContext preMergeContext, ICollection<Identifier> elements, Branch branch, bool recursive, IReadOnlyCollection<Identifier> whitelist = null, bool userMode = true)
    {
        // Because this method is an iterator, these fields are set, and elements changed, only
        // once the caller enumerates the result.
        _vertexDictionary = preMergeContext.MergeGraph.VertexDictionary;
        _modelDataCollection = preMergeContext.ModelDataCollection;
        _mergeGraph = preMergeContext.MergeGraph;

        var extendedElements = elements.ToHashSet();
        // The branch's merge state, written into every element changed below.
        var usage = branch.CorrespondingUsage();

        if (recursive)
        {
            // Adds everything reached backward across Mine, Theirs and Base: targets of Cascade or
            // Entangled out-references and sources of Strong or Weak in-references.
            extendedElements.UnionWith(GetDependencies(elements));
        }

        // The forward closure includes the starting elements themselves, since every dequeued
        // identifier is added to the result.
        var transitiveDependencies = GetTransitiveDependencies(extendedElements, branch);

        foreach (var dependency in transitiveDependencies)
        {
            if (_vertexDictionary.TryGetValue(dependency, out var element))
            {
                // Already merged from the target branch: left unchanged and not yielded.
                if (element.MergedBranch == branch)
                {
                    continue;
                }

                // Only elements new or modified in their current merged branch are switched; any
                // other state is skipped.
                if (!element.DiffState[element.MergedBranch].IsOneOfFast(DiffState.New | DiffState.Modified))
                {
                    continue;
                }

                if (userMode)
                {
                    element.UserOverride = usage;
                }
                else
                {
                    // In automatic mode a previous user override is reset to Unknown along with
                    // the new merge info.
                    element.UserOverride = MergeState.Unknown;
                    element.MergeInfo = usage;
                }

                UpdatePropertyMergeEntries(element);
                yield return element;
            }
        }

        // The whitelist limits only the second loop; the dependencies above were already switched
        // and yielded.
        if (whitelist != null)
        {
            extendedElements.IntersectWith(whitelist);
        }

        // These elements are set without the branch and state checks of the first loop, so a
        // starting element can be yielded by both loops.
        foreach (var initialElement in extendedElements)
        {
            if (_vertexDictionary.TryGetValue(initialElement, out var element))
            {
                if (userMode)
                {
                    element.UserOverride = usage;
                }
                else
                {
                    element.UserOverride = MergeState.Unknown;
                    element.MergeInfo = usage;
                }

                UpdatePropertyMergeEntries(element);
                yield return element;
            }
        }
    }

    /// <summary>
    /// Breadth-first walk over backward dependencies in all three branches, returning the starting
    /// elements plus all reached ones.
    /// </summary>
    private HashSet<Identifier> GetDependencies(IEnumerable<Identifier> elements)
    {
        var visited = new HashSet<Identifier>();

        var toVisit = new Queue<Identifier>();

        foreach (var element in elements)
        {
            toVisit.Enqueue(element);
        }

        while (toVisit.Any())
        {
            var current = toVisit.Dequeue();
            visited.Add(current);

            foreach (var dep in GetDependenciesBackward(Branch.Mine, current).Union(GetDependenciesBackward(Branch.Theirs, current).Union(GetDependenciesBackward(Branch.Base, current))))
            {
                // Checking both the queue and the visited set keeps each identifier from being
                // enqueued twice.
                if (!toVisit.Contains(dep.Identifier) && !visited.Contains(dep.Identifier))
                {
                    toVisit.Enqueue(dep.Identifier);
                }
            }
        }

        return visited;
    }

    /// <summary>
    /// Same walk as GetDependencies but over forward dependencies.
    /// </summary>
    private HashSet<Identifier> GetTransitiveDependencies(IEnumerable<Identifier> elements, Branch branch)
    {
        var visited = new HashSet<Identifier>();

        var toVisit = new Queue<Identifier>();

        foreach (var element in elements)
        {
            toVisit.Enqueue(element);
        }

        while (toVisit.Any())
        {
            var current = toVisit.Dequeue();
            visited.Add(current);

            foreach (var dep in GetDependenciesForward(Branch.Mine, current).Union(GetDependenciesForward(Branch.Theirs, current).Union(GetDependenciesForward(Branch.Base, current))))
            {
                if (!toVisit.Contains(dep.Identifier) && !visited.Contains(dep.Identifier))
                {
                    toVisit.Enqueue(dep.Identifier);
                }
            }
        }

        return visited;
    }

    private IEnumerable<MergeEntry> AddEntries()
    {
        // Must run first: it sets the merge branch of each entangled group before
        // ResolveDependency walks the entries.
        ConnectEntangledGroups();
        // One entry after the other as well: an entry is marked resolved before its dependencies
        // are, so a second worker would compare with a branch that is not final yet.
        foreach (var resolutionEntry in _resolutionMap.Values)
        {
            ResolveDependency(resolutionEntry);
        }

        // A lazy projection of the map; it reflects the map as it is when enumerated.
        return _resolutionMap.Select(x => x.Value.MergeEntry);
    }

    /// <summary>
    /// Depth-first over entangled dependencies, yielding an entry before the entries reached from
    /// it; an entry without entangled dependencies is marked visited but not yielded, so such
    /// leaves are left out. The shared visited set ends cycles.
    /// </summary>
    private IEnumerable<ResolutionEntry> YieldDependencies(ResolutionEntry entry, HashSet<Identifier> visited = null)
    {
        visited ??= new HashSet<Identifier>();

        // Resolution is null for dependencies whose identifier was not in the map when links were
        // set.
        if (entry == null || visited.Contains(entry.Identifier))
        {
            yield break;
        }

        visited.Add(entry.Identifier);

        var directDependencies = entry.GetEntangledDependencies();

        if (!directDependencies.Any())
        {
            yield break;
        }

        yield return entry;

        foreach (var directDependency in directDependencies)
        {
            foreach (var subDependency in YieldDependencies(directDependency.Resolution, visited))
            {
                yield return subDependency;
            }

            visited.Add(entry.Identifier);
        }
    }

    /// <summary>
    /// For each group, members are ordered by ResolutionState and then by State(), and the last
    /// member in that order supplies the branch that every member is given.
    /// </summary>
    private void ConnectEntangledGroups()
    {
        var visited = new ConcurrentDictionary<Identifier, bool>();

        // One entry after the other, so that each group is set once, by the entry that reaches it
        // first, and never by two workers at the same time.
        foreach (var resolutionEntry in _resolutionMap.Values)
        {
            if (visited.TryGetValue(resolutionEntry.Identifier, out _))
            {
                continue;
            }

            visited.TryAdd(resolutionEntry.Identifier, true);

            var dependencies = YieldDependencies(resolutionEntry).OrderBy(x => x.ResolutionState)
                                                                 .ThenBy(x => x.State()).ToList();

            // An entry without entangled dependencies yields nothing and keeps its branch.
            if (!dependencies.Any())
            {
                continue;
            }

            var branchSource = dependencies.Last();

            foreach (var dependency in dependencies)
            {
                // Marking every member keeps a later member of the same group from starting the
                // group again.
                visited.TryAdd(dependency.Identifier, true);
                dependency.SetMergeBranch(branchSource.SelectedBranch);
            }
        }
    }

    /// <summary>
    /// Starts from the given entries and, through a shared queue, adds each direct dependency on
    /// any branch, so the map ends up holding the forward closure of the modified entries.
    /// </summary>
    private void BuildResolutionDictionary(IEnumerable<MergeEntry> entries)
    {
        _resolutionMap.Clear();

        var entriesToResolve = new ConcurrentQueue<Identifier>();

        foreach (var entry in entries)
        {
            entriesToResolve.Enqueue(entry.Guid);
        }

        // Starts MaxDegreeOfParallelism workers that all drain the same queue; the loop index is
        // ignored.
        Parallel.For(0, _parallelOptions.MaxDegreeOfParallelism, _ =>
        {
            while (entriesToResolve.TryDequeue(out var identifier))
            {
                // ContainsKey only skips identifiers already added; if two workers load the same
                // identifier, TryAdd keeps the first entry.
                if (_resolutionMap.ContainsKey(identifier))
                {
                    continue;
                }

                var currentResEntry = LoadEntry(identifier);
                _resolutionMap.TryAdd(currentResEntry.Identifier, currentResEntry);

                // Unmodified entries stay in the map but get no dependency lists, and their
                // dependencies are not followed.
                if (currentResEntry.IsInState(DiffState.Unmodified))
                {
                    continue;
                }

                // Indirect dependencies are the backward ones, direct dependencies the forward
                // ones, each stored per branch.
                currentResEntry.IndirectDependencies.Add(Branch.Mine, GetDependenciesBackward(Branch.Mine, currentResEntry.Identifier));
                currentResEntry.IndirectDependencies.Add(Branch.Theirs, GetDependenciesBackward(Branch.Theirs, currentResEntry.Identifier));
                currentResEntry.IndirectDependencies.Add(Branch.Base, GetDependenciesBackward(Branch.Base, currentResEntry.Identifier));

                currentResEntry.DirectDependencies.Add(Branch.Mine, GetDependenciesForward(Branch.Mine, currentResEntry.Identifier));
                currentResEntry.DirectDependencies.Add(Branch.Theirs, GetDependenciesForward(Branch.Theirs, currentResEntry.Identifier));
                currentResEntry.DirectDependencies.Add(Branch.Base, GetDependenciesForward(Branch.Base, currentResEntry.Identifier));

                foreach (var dep in currentResEntry.DirectDependencies.AllBranches())
                {
                    if (!_resolutionMap.ContainsKey(dep.Identifier))
                    {
                        entriesToResolve.Enqueue(dep.Identifier);
                    }
                }
            }
        });

        // Runs after all workers finish, so each Dependency is linked to its map entry; links stay
        // null for identifiers not in the map, which indirect ones need not be.
        Parallel.ForEach(_resolutionMap, pair =>
        {
            foreach (var dependency in pair.Value.DirectDependencies.AllBranches().Union(pair.Value.IndirectDependencies.AllBranches()))
            {
                if (_resolutionMap.TryGetValue(dependency.Identifier, out var resolution))
                {
                    dependency.Resolution = resolution;
                }
            }
        });
    }

    /// <summary>
    /// Forward dependencies in a branch are the sources of Cascade or Entangled in-references,
    /// except the Represents group, and the targets of Strong or Weak out-references.
    /// </summary>
    private IEnumerable<Dependency> GetDependenciesForward(Branch branch, MetaData.Identifier identifier)
    {
        var model = GetModelView(branch);

        return model.GetInReferences(identifier)
                    .Where(x => x.GroupName != "Represents" && x.Constraints.IsOneOfFast(ReferenceConstraints.Cascade | ReferenceConstraints.Entangled))
                    .Select(x => new Dependency(x.Source, x.Constraints, x.GroupName)).Union(model.GetOutReferences(identifier)
                                                                                                  .Where(x => x.Constraints.IsOneOfFast(ReferenceConstraints.Strong | ReferenceConstraints.Weak))
                                                                                                  .Select(x => new Dependency(x.Target, x.Constraints, x.GroupName)));
    }

    /// <summary>
    /// The mirror of the forward set: targets of Cascade or Entangled out-references and sources of
    /// Strong or Weak in-references, with no group excluded.
    /// </summary>
    private IEnumerable<Dependency> GetDependenciesBackward(Branch branch, MetaData.Identifier identifier)
    {
        var model = GetModelView(branch);

        return model.GetOutReferences(identifier)
                    .Where(x => x.Constraints.IsOneOfFast(ReferenceConstraints.Cascade | ReferenceConstraints.Entangled))
                    .Select(x => new Dependency(x.Target, x.Constraints, x.GroupName)).Union(model.GetInReferences(identifier)
                                                                                                  .Where(x => x.Constraints.IsOneOfFast(ReferenceConstraints.Strong | ReferenceConstraints.Weak))
                                                                                                  .Select(x => new Dependency(x.Source, x.Constraints, x.GroupName)));
    }

    /// <summary>
    /// An identifier missing from the vertex dictionary, or mapped to null, gets an entry built
    /// from the identifier alone, without Load.
    /// </summary>
    private ResolutionEntry LoadEntry(MetaData.Identifier identifier)
    {
        if (_vertexDictionary.TryGetValue(identifier.Id, out var mergeEntry) && mergeEntry != null)
        {
            return new ResolutionEntry(mergeEntry).Load();
        }

        return new ResolutionEntry(identifier);
    }

    /// <summary>
    /// Returns at once for null or resolved entries, which ends recursion on cycles; an unresolved
    /// entry resolves its direct dependencies first, then decides its own branch.
    /// </summary>
    private void ResolveDependency(ResolutionEntry resEntry)
    {
        if (resEntry == null || resEntry.IsResolved)
        {
            return;
        }

        resEntry.IsResolved = true;

        switch (resEntry.ResolutionState)
        {
            case Resolution.Unresolved:
                foreach (var dependency in resEntry.DirectDependencies.AllBranches())
                {
                    ResolveDependency(dependency.Resolution);
                }

                ResolveEntangledGroups(resEntry);
                break;

            // Entries already in one of these states only have that state written back and keep
            // their branch.
            case Resolution.Unnecessary:
            case Resolution.Overwritten:
            case Resolution.Resolved:
                UpdateState(resEntry, resEntry.ResolutionState);
                break;
        }
    }

    /// <summary>
    /// The entry always ends Resolved through ResolveStatus; a conflicted dependency reached from
    /// it adds an error conflict but does not change that.
    /// </summary>
    private void ResolveEntangledGroups(ResolutionEntry resEntry)
    {
        var resolution = ResolveStatus(resEntry);
        var failedDependency = FindConflictedSubDependency(resEntry);

        if (failedDependency != null)
        {
            resEntry.AddConflict(new ConflictEntry(Level.Error, "Depending element is conflicted", failedDependency.GetConflictDescription(), new GenericMergeRule()));
        }

        UpdateState(resEntry, resolution);
    }

    private Resolution ResolveStatus(ResolutionEntry resEntry)
    {
        // Dependencies are checked from the highest ResolutionState down. The first active one on
        // a different branch pulls this entry onto its branch; for a removed entry these are what needs it, not what it refers to.
        foreach (var dependency in (resEntry.IsInState(DiffState.Removed) ? resEntry.IndirectDependencies : resEntry.DirectDependencies).AllBranches().Where(x => x.Resolution != null).OrderByDescending(x => x.Resolution.ResolutionState).ToList())
        {
            // For example, an entry selected from Mine with a dependency selected from Theirs that
            // is new there is moved to Theirs; an unmodified dependency would be passed over.
            if (resEntry.SelectedBranch != dependency.Resolution.SelectedBranch && IsActive(dependency.Resolution))
            {
                // A conflict message is added only when the entry itself is removed.
                if (resEntry.IsInState(DiffState.Removed))
                {
                    resEntry.AddConflict(new ConflictEntry(Level.Error, "Dependency Removed",
                                                           $"Conflict: Dependency removed in {dependency.Resolution.SelectedBranch}, element {resEntry.State()} in {resEntry.SelectedBranch}",
                                                           new GenericMergeRule()));
                }

                resEntry.SetMergeBranch(dependency.Resolution.SelectedBranch);
                return Resolution.Resolved;
            }
        }

        // No active dependency on another branch: the entry keeps its selected branch.
        resEntry.SetMergeBranch(resEntry.SelectedBranch);
        return Resolution.Resolved;
    }

    /// <summary>
    /// Active means new or modified in the entry's state.
    /// </summary>
    private bool IsActive(ResolutionEntry resEntry) => resEntry.State().IsOneOfFast(DiffState.New | DiffState.Modified);

    private void UpdateState(ResolutionEntry resEntry, Resolution resolution)
    {
        resEntry.ResolutionState = resolution;
    }

    private IModelView GetModelView(Branch branch)
    {
        // Each branch's model view comes from that branch's item in the model data collection.
        return _modelDataCollection[branch].WeltaTroFacade.ModelView;
    }

    /// <summary>
    /// Breadth-first over direct dependencies, each followed on its own selected branch, returning
    /// the first conflicted entry found or null. The map's indexer requires every reached
    /// identifier to be in the map.
    /// </summary>
    private ResolutionEntry FindConflictedSubDependency(ResolutionEntry resEntry)
    {
        var queue = new Queue<MetaData.Identifier>();
        var visited = new List<MetaData.Identifier>();

        foreach (var entangledDependency in resEntry.DirectDependencies[resEntry.SelectedBranch])
        {
            queue.Enqueue(entangledDependency.Identifier);
        }

        while (queue.Any())
        {
            var current = _resolutionMap[queue.Dequeue()];

            visited.Add(current.Identifier);

            if (current.IsConflicted())
            {
                return current;
            }

            foreach (var entangledDependency in current.DirectDependencies[current.SelectedBranch])
            {
                if (!visited.Contains(entangledDependency.Identifier))
                {
                    queue.Enqueue(entangledDependency.Identifier);
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Looks up by the identifier's Id and requires the entry to exist in the map.
    /// </summary>
    private ResolutionEntry GetResolutionEntry(Dependency dependency)
        => _resolutionMap[dependency.Identifier.Id];
}
