/*
 * View model contract for one changed element or diagram. It exposes names, guid, per-branch diff
 * states and class strings, and conflict flags for the element itself and for its sub-elements. It
 * also lists related elements, modified owned elements and the diagrams that contain the element.
 * Only Reviewed, MatchesQuery, FormattedDiffState, Elements and ModifiedOwnedElements are
 * settable.
 */
using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    public interface IChangeVm
    {
        List<string> ConflictedElements { get; }

        ElementNames ElementNames { get;  }

        string RepresentedElement { get; }

        bool IsDiagram { get; }
        string Guid { get; }
        bool Reviewed { get; set; }
        bool MatchesQuery { get; set; }
        bool OnlyGraphicalChanges { get; }
        DiffState BranchADiffState { get; }
        string BranchAClasses { get; }
        DiffState BranchBDiffState { get; }
        string BranchBClasses { get; }
        bool UnmodifiedInBoth { get; }
        string FormattedDiffState { get; set; }
        bool Conflicted { get; }
        bool ElementConflicted { get; }
        bool SubElementsConflicted { get; }
        string IconPath { get; }
        List<string> Elements { get; set; }
        List<string> ModifiedOwnedElements { get; set; }
        List<Identifier> DiagramsWithElement { get; }

        bool IsDiagramObject { get; }

        /// <summary>
        /// Each key maps to an array of character-and-text pairs.
        /// </summary>
        IDictionary<string, KeyValuePair<char, string>[]> PropertyStrings { get; }
    }
}
