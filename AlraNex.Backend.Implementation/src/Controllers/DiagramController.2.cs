using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.Implementation.Controllers
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using DiffAndMerge.Implementation.Internal.Merge;

  using AlraNex.Backend.DataContracts.Utils;
  using AlraNex.Backend.Implementation.Manager;
  using AlraNex.DiffAndMerge.DataContracts.Context;
#if OTHER_VERSION // namespace AlraNex.DiffAndMerge.DataContracts.Utils is kept out of the build (055 csproj)
  using AlraNex.DiffAndMerge.DataContracts.Utils;
#endif

  using Microsoft.Extensions.Logging;

  /// <summary>
  /// The diagram controller.
  /// </summary>
  public class DiagramController
  {
    #region Fields

    private readonly Context _context;

    private readonly DiagramManager _diagramManager;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="DiagramController"/> class.
    /// </summary>
    /// <param name="context">
    /// The context.
    /// </param>
    public DiagramController(Context context)
    {
      _context = context;
      this._diagramManager = new DiagramManager(context);
    }

    #endregion

    /// <summary>
    /// Returns an empty string when the guid is empty or unknown, rather than failing.
    /// </summary>
    public string Post(Branch branch, string guid)
    {
      var res = string.Empty;

      var me = TryGetMergeEntry(guid);

      if (me != null)
      {
        res = this._diagramManager.GenerateHtml(branch, me);
      }

      return res;
    }

    /// <summary>
    /// Counts the targets of the entry's out edges that CheckAllowedSituation accepts for the
    /// branch; an unknown guid gives 0, but a missing pre-merge context throws.
    /// </summary>
    public int NumChanges(Branch branch, string guid)
    {
      if (!TryGetPreMergeContext(out var ctx))
      {
        throw new Exception("No active pre-merge context exists.");
      }

      var numChg = 0;
      var me = TryGetMergeEntry(guid);
      if (me != null)
      {
        numChg = ctx.MergeGraph.OutEdges(me).Select(a => a.Target).Count(changeMergeEntry => CheckAllowedSituation(branch, changeMergeEntry));
      }

      return numChg;
    }

    public UseResponse TakeOverDiagramChanges(TakeOverDiagramChangesPostCommand command)
    {
      var response = new UseResponse();
      // With no branch given, only the first id decides the branch, and it is used only when that
      // entry exists in exactly one branch; otherwise the response stays empty.
      var branch = command.Branch == Branch.None ? GetSingleNonExistingBranchBasedOnDiffState(command.IdsToTakeOver.First()) : command.Branch;

      //In the case just one branch is non existing, the take-over action will be executed for that branch
      if (branch == Branch.A || branch == Branch.B)
      {
        if (!TryGetPreMergeContext(out var ctx))
        {
          throw new Exception("No active pre-merge context exists.");
        }

        var mgr = new MergeManager(LogManager.LoggerFactory, ctx, new StackDependencyResolver());
        var syncedGuids = new HashSet<MergeEntry>();
        // The query is lazy, so syncedGuids is read when the result is enumerated, not here;
        // entries added to it during the take-over are then left out.
        var me = mgr.UseFromBranch(command.IdsToTakeOver.ToIdCollection(), syncedGuids, branch, false).Where(x => !syncedGuids.Contains(x)).Select(x => x.Guid);
        response.MergeEntriesAffected = me;
        response.Branch = branch;
      }

      return response;
    }

    /// <summary>
    /// Returns a not empty branch, if there is an element with the id and it exits in only one branch, empty branch, if exits in zero or both branches
    /// </summary>
    /// <param name="idElement"></param>
    /// <returns></returns>
    private Branch GetSingleNonExistingBranchBasedOnDiffState(string idElement)
    {
      var me = TryGetMergeEntry(idElement);

      if (idElement != null && me != null && DiffHelper.AtLeastOneBranchNonExistent(me.DiffState))
      {
        var emptyBranch = DiffHelper.GetFirstNonExistentBranch(me.DiffState);

        if (emptyBranch != default(Branch))
        {
          return emptyBranch;
        }
      }

      return default(Branch);
    }

    /// <summary>
    /// Determines if the take over is allowed for the element and the diagram
    /// </summary>
    /// <param name="branch">the branch</param>
    /// <param name="elementId">the id of the element</param>
    /// <param name="diagramRepresentationId">the id of the diagram representation</param>
    /// <returns></returns>
    public IsTakeOverAllowedResponse IsTakeOverAllowed(Branch branch, string elementId, string diagramRepresentationId)
    {
      // Returns Undefined when the id is null or unknown, or when the entry exists in both
      // branches.
      bool elementIsAllowed = CheckAllowedSituation(branch, TryGetMergeEntry(elementId));
      bool diagramRepresentationIsAllowed = CheckAllowedSituation(branch, TryGetMergeEntry(diagramRepresentationId));

      var me = TryGetMergeEntry(elementId);
      // If the element is created or deleted on one side, only a combined take-over is offered, so
      // element and diagram alone are both reported as not allowed.
      var isCreation = elementIsAllowed && diagramRepresentationIsAllowed && me != null &&
                       (me.DiffState[Branch.A].IsOneOf(DiffState.New | DiffState.Removed) ||
                        me.DiffState[Branch.B].IsOneOf(DiffState.New | DiffState.Removed));

      IsTakeOverAllowedResponse response = new IsTakeOverAllowedResponse
                                               {
                                                 ElementId = elementId ?? "",
                                                 DiagramRepresentationId = diagramRepresentationId ?? "",
                                                 Branch = branch.ToString(),
                                                 IsElementAllowed = !isCreation && elementIsAllowed,
                                                 IsDiagramRepresentationAllowed = !isCreation && diagramRepresentationIsAllowed,
                                                 IsBothAllowed = isCreation || (elementIsAllowed && diagramRepresentationIsAllowed)
                                               };
      return response;
    }

    /// <summary>
    /// Gets whether a took over is allowed
    /// </summary>
    /// <param name="mergeEntry">the merge entry</param>
    /// <param name="branch">the branch</param>
    /// <returns></returns>
    private bool CheckAllowedSituation(Branch branch, MergeEntry mergeEntry)
    {
      if (mergeEntry != null)
      {
        if (branch == Branch.None)
        {
          if (DiffHelper.AtLeastOneBranchNonExistent(mergeEntry.DiffState))
          {
            var empty = DiffHelper.GetFirstNonExistentBranch(mergeEntry.DiffState);
            if (empty != default(Branch))
            {
              var target = empty.Other();
              return target == mergeEntry.GetGlobalMergeInfo().CorrespondingBranch();
            }
          }
        }
        else
        {
          return (mergeEntry.GetGlobalMergeInfo().CorrespondingBranch() != branch &&
                  mergeEntry.GetGlobalMergeInfo() != MergeState.Unknown) ||
                 (mergeEntry.PropertyMergeEntries.Values.Any(a => a.ResultingMergeState != branch.CorrespondingUsage() && a.ResultingMergeState != MergeState.Unknown));
        }
      }

      return false;
    }

    #region Methods

    private bool TryGetPreMergeContext(out IPreMergeContext ctx)
    {
      ctx = _context.GetActivePreMergeContext();

      return ctx != null;
    }

    /// <summary>
    /// A null or empty guid gives null without needing a context; any other guid needs an active
    /// pre-merge context or this throws.
    /// </summary>
    private MergeEntry TryGetMergeEntry(string guid)
    {
      MergeEntry me = null;
      if (!string.IsNullOrEmpty(guid))
      {
        if (!TryGetPreMergeContext(out var ctx))
        {
          throw new Exception("No active pre-merge context exists.");
        }

        ctx.MergeGraph.VertexDictionary.TryGetValue(guid, out me);
      }

      return me;
    }

    #endregion
  }
}
