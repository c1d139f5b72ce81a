/*
 * Serves diagram-level merge queries over the active pre-merge context held by the shared Context:
 * rendering a merge entry as HTML, counting its changed child entries, deciding whether an
 * element, its diagram representation or both may be taken over from a branch, and applying that
 * take-over. Entries are found by guid in the context's merge graph through ResolveMergeEntry,
 * which throws when a non-empty guid is given but no pre-merge is active.
 * IsBranchDiffByAnyProperty is the shared test for whether an entry differs on a branch, and
 * NumChanges and IsTakeOverAllowed build on it. TakeOverDiagramChanges hands the actual change to
 * a MergeManager created for each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.Implementation.Internal.Merge;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Controllers;

public class DiagramController
{
    /// <summary>
    /// Source of the active pre-merge context; it is queried on every lookup rather than cached, so
    /// each call sees whichever context is active at that moment.
    /// </summary>
    private readonly Context _context;
    private readonly IDiagramService _diagramService;

    public DiagramController(Context context, ILoggerFactory loggerFactory)
    {
        _context = context;
        // The diagram service is built over the same context, so rendering and the lookups here
        // work on the same state.
        _diagramService = new DiagramManager(context, loggerFactory);
    }

    public string Post(Branch branch, string guid)
    {
        // Stays empty when the guid is null, empty or not in the merge graph.
        string html = string.Empty;
        MergeEntry mergeEntry = ResolveMergeEntry(guid);

        if (mergeEntry != null)
            html = _diagramService.GenerateHtml(branch, mergeEntry);

        return html;
    }

    public int NumChanges(Branch branch, string guid)
    {
        if (!TryGetActivePreMergeContext(out IPreMergeContext context))
            throw new Exception("No active pre-merge context exists.");

        int numSubelements = 0;
        MergeEntry mergeEntry = ResolveMergeEntry(guid);

        if (mergeEntry != null)
            numSubelements = context.MergeGraph.OutEdges(mergeEntry).Select(a => a.Target).Count(a => IsBranchDiffByAnyProperty(branch, a));

        return numSubelements;
    }

    public UseResponse TakeOverDiagramChanges(TakeOverDiagramChangesPostCommand command)
    {
        UseResponse response = new();
        // For Both, the branch comes from the first id's first non-existent branch; First throws
        // if IdsToTakeOver is empty, and a guid without such a branch yields NoBranch, which ends
        // the call at the next check.
        Branch branch = command.Branch == Branch.Both
            ? GetBranchWhichTheGuidHasNonExistentDiffFor(command.IdsToTakeOver.First())
            : command.Branch;

        // Any branch other than Left or Right returns the response without filling it in.
        if (branch is not (Branch.Right or Branch.Left))
            return response;

        if (!TryGetActivePreMergeContext(out IPreMergeContext context))
            throw new Exception("No active pre-merge context exists.");

        MergeManager mergeManager = new(LogManager.LoggerFactory, context, new StackDependencyResolver());

        HashSet<MergeEntry> visited = [];
        // Where and Select are deferred, so the visited set is checked when MergeEntriesAffected
        // is enumerated, not at this line.
        IEnumerable<string> processed = mergeManager.UseFromBranch(command.IdsToTakeOver.ToIdCollection(), visited, branch)
            .Where(a => !visited.Contains(a))
            .Select(b => b.Guid);

        response.MergeEntriesAffected = processed;
        response.Branch = branch;

        return response;
    }

    private Branch GetBranchWhichTheGuidHasNonExistentDiffFor(string guid)
    {
        if (guid is not null)
        {
            // Empty or unknown guids resolve to null and fall through to NoBranch.
            if (ResolveMergeEntry(guid) is { } mergeEntry && mergeEntry.DiffState.AtLeastOneBranchNonExistent())
            {
                Branch nonExistentBranch = mergeEntry.DiffState.GetFirstNonExistentBranch();
                if (nonExistentBranch != Branch.NoBranch)
                    return nonExistentBranch;
            }
        }

        return Branch.NoBranch;
    }

    /// <summary>
    /// Check if the merge is possible for the given elements.
    /// </summary>
    /// <param name="branch">The current branch.</param>
    /// <param name="elementId">The id of the element.</param>
    /// <param name="diagramRepresentationId">The id of the diagram representation.</param>
    /// <returns>If the merge is allowed for the element, the diagram representation or for both. </returns>
    public IsTakeOverAllowedResponse IsTakeOverAllowed(Branch branch, string elementId, string diagramRepresentationId)
    {
        bool isElementAllowed = IsBranchDiffByAnyProperty(branch, ResolveMergeEntry(elementId));
        bool isDiagramRepresentationAllowed = IsBranchDiffByAnyProperty(branch, ResolveMergeEntry(diagramRepresentationId));
        MergeEntry element = ResolveMergeEntry(elementId);
        // When both targets differ and the element's left or right state is existential, they may
        // only be taken over together. Example: both flags true and an existential Left state give
        // IsElementAllowed false, IsDiagramRepresentationAllowed false and IsBothAllowed true.
        bool isNewElementOrNewDiagramRepresentationNonExistential = (isElementAllowed & isDiagramRepresentationAllowed) && element is not null
            && (element.DiffState[Branch.Left].IsExistentialDiffState() || element.DiffState[Branch.Right].IsExistentialDiffState());

        return new IsTakeOverAllowedResponse
        {
            ElementId = elementId ?? "",
            DiagramRepresentationId = diagramRepresentationId ?? "",
            Branch = branch.GetName(),
            IsElementAllowed = !isNewElementOrNewDiagramRepresentationNonExistential && isElementAllowed,
            IsDiagramRepresentationAllowed = !isNewElementOrNewDiagramRepresentationNonExistential && isDiagramRepresentationAllowed,
            IsBothAllowed = isNewElementOrNewDiagramRepresentationNonExistential || (isElementAllowed && isDiagramRepresentationAllowed)
        };
    }

    /// <summary>
    /// Determines whether [is branch diff by any property] [the specified branch].
    /// </summary>
    /// <param name="branch">The branch.</param>
    /// <param name="mergeEntry">The element.</param>
    /// <returns>
    ///   <c>true</c> if [is branch diff by any property] [the specified branch]; otherwise, <c>false</c>.
    /// </returns>
    private bool IsBranchDiffByAnyProperty(Branch branch, MergeEntry mergeEntry)
    {
        // A null entry never counts as differing.
        if (mergeEntry is not null)
        {
            // For Left or Right, && binds tighter than ||: the entry differs if its global state
            // is a change corresponding to another branch, or if any property's resulting state is
            // neither NoChange nor branch.CorrespondingUsage(). Example: branch Left with a global
            // state corresponding to Right gives true.
            if (branch == Branch.Both)
            {
                if (mergeEntry.DiffState.AtLeastOneBranchNonExistent())
                {
                    Branch nonExistentBranch = mergeEntry.DiffState.GetFirstNonExistentBranch();

                    // For Both, the entry differs only when the other branch of the first
                    // non-existent one is the branch its global state corresponds to; every other
                    // Both case reaches false below.
                    if (nonExistentBranch != Branch.NoBranch)
                        return nonExistentBranch.Other() == mergeEntry.GetGlobalMergeInfo().CorrespondingBranch();
                }
            }
            else
                return mergeEntry.GetGlobalMergeInfo().CorrespondingBranch() != branch && mergeEntry.GetGlobalMergeInfo() != MergeState.NoChange || mergeEntry.PropertyMergeEntries.Values.Any(a => a.ResultingMergeState != branch.CorrespondingUsage() && a.ResultingMergeState != MergeState.NoChange);
        }

        return false;
    }

    /// <summary>
    /// Gets the active pre merge context.
    /// </summary>
    /// <param name="context">The IPreMergeContext (output).</param>
    /// <returns>True if an active pre-merge context could be found.</returns>
    private bool TryGetActivePreMergeContext(out IPreMergeContext context)
    {
        context = _context.GetActivePreMergeContext();
        return context is not null;
    }

    /// <summary>
    /// Resolves the given mergeEntryGuid.
    /// </summary>
    /// <param name="mergeEntryGuid">The guid of the mergeEntry we want to resolve.</param>
    /// <returns>The MergeEntry associated with the given Id.</returns>
    /// <exception cref="Exception">If no active pre-merge context exists.</exception>
    private MergeEntry ResolveMergeEntry(string mergeEntryGuid)
    {
        MergeEntry mergeEntry = null;

        // Null or empty guids return null without touching the context, so callers such as
        // IsTakeOverAllowed accept missing ids even when no pre-merge is active.
        if (!string.IsNullOrEmpty(mergeEntryGuid))
        {
            if (!TryGetActivePreMergeContext(out IPreMergeContext context))
                throw new Exception("No active pre-merge context exists.");

            // TryGetValue leaves mergeEntry null when the guid is not a vertex of the graph.
            context.MergeGraph.VertexDictionary.TryGetValue(mergeEntryGuid, out mergeEntry);
        }

        return mergeEntry;
    }
}
