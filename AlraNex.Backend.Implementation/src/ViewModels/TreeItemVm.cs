using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Service;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
using MelteBex.DataModels.WeltaTro.MetaData.ModelTyping;
using MelteBex.WeltaTro.Facade;

namespace AlraNex.Backend.Implementation.ViewModels;

/// <summary>
/// Implements the VM for a TreeItem of the trees
/// </summary>
public class TreeItemVm
{
    private readonly Branch _selectedBranch;
    private readonly ModelDataCollection _data;
    private readonly FilterQueryManager _queryManager;
    private readonly MergeEntryVm _entry;

    /// <summary>
    /// Creates a new VM for a tree item
    /// </summary>
    /// <param name="modelData">Model data collection of the opened models</param>
    /// <param name="mergeEntryVm">VM for access to the merge entries</param>
    /// <param name="parent">Tree item which is the parent of this tree item</param>
    /// <param name="branch">Selected Branch</param>
    /// <param name="treeWhitelist">WhitelistEntry for Tree</param>
    public TreeItemVm(
        FilterQueryManager filterQueryManager,
        ModelDataCollection modelData,
        MergeEntryVm mergeEntryVm,
        TreeItemVm parent,
        Branch branch,
        TreeFilterDataEntry treeWhitelist)
    {
        _queryManager = filterQueryManager;
        _selectedBranch = branch;
        _data = modelData;
        _entry = mergeEntryVm;
        // MergeEntry and the fields must be set before SetElementNames, which reads
        // _selectedBranch, _data and MergeEntry. Parent must be set before GetChildren, because
        // IsMoved and GetTreePath walk it.
        MergeEntry = mergeEntryVm.MergeEntry;
        Parent = parent;
        SetElementNames();
        Activity = GetActivity(treeWhitelist);
        // Only existence matters here. GetChildren may yield the same child path more than once,
        // once per branch path that matches.
        HasChildren = GetChildren(treeWhitelist).Any();
    }
    
    /// <summary>
    /// Gets if there are children in the tree item
    /// </summary>
    public bool HasChildren { get; private set; }
    
    /// <summary>
    /// Gets the activity score of the element inside of the tree item
    /// </summary>
    public ulong Activity { get; private set; }

    /// <summary>
    /// Gets the tree item which is the parent of this tree item (null if this item has no parent)
    /// </summary>
    public TreeItemVm Parent { get; private set; }

    /// <summary>
    /// Gets the merge entry of the element inside of the tree
    /// </summary>
    public MergeEntry MergeEntry { get; private set; }

    /// <summary>
    /// Gets the names of the elements. In the normal case only one element is set, but in rare cases we have a text node,
    /// and we need to show an information from its parent node
    /// </summary>
    public ElementNames ElementNames { get; private set; }
    
    private void SetElementNames()
    {
        // In the Working tree, the live object from the working model wins. Otherwise, or when it
        // is missing, the stored element is tried from the selected branch, then the other of
        // Mine/Theirs, then Base, then Mine and Theirs.
        var element = _selectedBranch == Branch.Working
                          ? GetWorkingModelObject()
                          : null;
        element ??= MergeEntry.Elements[GetSelectedBranch()]
                    ?? MergeEntry.Elements[GetOtherMineOrTheirs()]
                    ?? MergeEntry.Elements[Branch.Base]
                    ?? MergeEntry.Elements[Branch.Mine] ?? MergeEntry.Elements[Branch.Theirs];

        ElementNames = MergeEntryElementNameService.GetElementNames(element);
    }

    private Branch GetOtherMineOrTheirs()
    {
        if (GetSelectedBranch() == Branch.Mine)
        {
            return Branch.Theirs;
        }

        if (GetSelectedBranch() == Branch.Theirs)
        {
            return Branch.Mine;
        }

        // Base, and Working mapped to Base through UseBase, fall back to Working here.
        return Branch.Working;
    }

    private Branch GetSelectedBranch()
    {
        // Working has no entry of its own in the merge entry lookups. It is mapped through the
        // global merge info: UseTheirs gives Theirs, UseBase gives Base, and every other state
        // gives Mine.
        if (_selectedBranch != Branch.Working)
        {
            return _selectedBranch;
        }

        Branch selectedBranch;
        switch (MergeEntry.GetGlobalMergeInfo())
        {
            case MergeState.UseTheirs:
                selectedBranch = Branch.Theirs;
                break;
            case MergeState.UseBase:
                selectedBranch = Branch.Base;
                break;
            default:
                selectedBranch = Branch.Mine;
                break;
        }

        return selectedBranch;
    }

    private ulong GetActivity(TreeFilterDataEntry treeWhitelist)
    {
        // Elements without activity data score 0.
        if (treeWhitelist.ActivityData.TryGetValue(MergeEntry.Guid, out var activity))
        {
            return activity[_selectedBranch];
        }

        return 0;
    }

    private IEnumerable<string> GetChildren(TreeFilterDataEntry whitelistEntry)
    {
        // IsMoved is true when the element sits at this tree path in that branch, and always true
        // for the root. If no branch places it here, the item shows no children.
        if (!IsMoved(Branch.Mine) && !IsMoved(Branch.Theirs) && !IsMoved(Branch.Base) && !IsMoved(Branch.Working))
        {
            yield break;
        }

        var selfPath = GetTreePath();

        foreach (var mergeEntryVm in _entry.Children)
        {
            if (_queryManager.IsExcludedFromTrees(mergeEntryVm.MergeEntry, whitelistEntry))
            {
                continue;
            }

            // The child path is this item's path plus the child Guid, e.g. "/A/B" becomes "/A/B/C"
            // for child C.
            var childPath = $"{selfPath}/{mergeEntryVm.MergeEntry.Guid}";

            foreach (var path in mergeEntryVm.Paths.Values)
            {
                if (path == childPath)
                {
                    yield return childPath;
                }
            }

            // Working positions come from the live working model, not from the stored Paths.
            if (GetTreePath(mergeEntryVm.MergeEntry.Guid) == childPath)
            {
                yield return childPath;
            }
        }
    }

    private IWeltaTroFacade GetFacade()
    {
        // This uses the unmapped branch, so in the Working tree it reads the working model.
        return _data[_selectedBranch].WeltaTroFacade;
    }

    private IModelObject GetWorkingModelObject()
    {
        return GetFacade().GetModelObject(MergeEntry.Guid);
    }

    /// <summary>
    /// Gets the unique key to access this item in other lookups
    /// </summary>
    /// <returns>String containing the unique key</returns>
    public string GetKey()
    {
        return MergeEntry.Guid;
    }

    /// <summary>
    /// Gets the diff state of this item
    /// </summary>
    /// <returns>Diff state of this item</returns>
    public DiffState GetDiffState()
    {
        return MergeEntry.DiffState[GetSelectedBranch()];
    }

    /// <summary>
    /// Gets if the element is modified in the current selected branch
    /// </summary>
    /// <returns>True if modified</returns>
    public bool IsModified()
    {
        return MergeEntry.IsBranchModified(GetSelectedBranch());
    }

    /// <summary>
    /// Gets if the merge buttons should be visible
    /// </summary>
    /// <returns>True if merge buttons visible</returns>
    public bool IsMergeButtonVisible()
    {
        return IsVisible(_selectedBranch);
    }

    private bool IsVisible(Branch selectedBranch)
    {
        return ShouldBeShown()
               && MergeHelper.IsMergeButtonVisible(MergeEntry, selectedBranch);
    }

    /// <summary>
    /// Gets if the element is a diagram element
    /// </summary>
    /// <returns>True if diagram element</returns>
    public bool IsDiagram()
    {
        var eaType = EaTypeHelper.GetEaType(GetElement());

        return eaType == AllEaTypes.Diagram;
    }

    /// <summary>
    /// Gets if the element is a package element
    /// </summary>
    /// <returns>True if package element</returns>
    public bool IsPackage()
    {
        var eaType = EaTypeHelper.GetEaType(GetElement());

        return eaType == AllEaTypes.Package;
    }

    /// <summary>
    /// Gets if the element has conflicts
    /// </summary>
    /// <returns>True if the element has conflicts</returns>
    public bool IsConflicted()
    {
        return MergeEntry.Conflicts.Any(x => x.Level != default);
    }

    /// <summary>
    /// Gets the tooltip text
    /// </summary>
    /// <returns>Tooltip text</returns>
    public string GetTooltip()
    {
        var diffState = MergeEntry.DiffState[GetSelectedBranch()];
        if (diffState == DiffState.Modified)
        {
            var modificationMessage = MergeEntry.IsBranchModified(GetSelectedBranch()) ? "Modified" : "Unmodified";

            return modificationMessage;
        }

        // Clears the Modified bit, so a combined state prints only its remaining flag names.
        var messages = (diffState & ~DiffState.Modified).ToString();

        return messages;
    }

    private IModelObject GetElement()
    {
        if (_selectedBranch == Branch.Working)
        {
            var element = GetWorkingModelObject();

            if (element is not null)
            {
                return element;
            }
        }

        return MergeEntry.Elements[GetSelectedBranch()]
               ?? MergeEntry.Elements[GetOtherMineOrTheirs()]
               ?? MergeEntry.Elements[Branch.Base]
               ?? MergeEntry.Elements[Branch.Mine] ?? MergeEntry.Elements[Branch.Theirs];
    }

    /// <summary>
    /// Gets the decision about the element inside the merge entry
    /// </summary>
    public Branch GetEffectiveMergeDecision()
    {
        // A user override takes precedence over the computed merged branch.
        if (MergeEntry.UserOverride != MergeState.NoInfo)
        {
            return MergeEntry.UserOverride.CorrespondingBranch();
        }

        return MergeEntry.MergedBranch;
    }

    /// <summary>
    /// Gets the additional type information (i.e. the EAStereotype in case of an EA element)
    /// </summary>
    public string GetAdditionalTypeInformation()
    {
        return ElementNames.AdditionalTypeInformation;
    }
    
    /// <summary>
    /// Gets the tooltip for the icon of the element
    /// </summary>
    public string GetIconToolTip()
    {
        var toolTip = ElementNames.AdditionalTypeInformation + " " + ElementNames.TypeDescription;

        return toolTip;
    }

    /// <summary>
    /// Gets extra css classes
    /// </summary>
    public string GetExtraClasses()
    {
        // The Guid class lets the frontend address this item's node directly.
        var classNames = new List<string> { $"ltc-{MergeEntry.Guid}" };
        var treePath = PathHelper.GetGuidPath(null, null);
        // Collects the element's path in all four versions. The path that GetGuidPath returns for
        // a missing object is dropped. More than one distinct path remaining means the position
        // differs between versions. Example: Base "/A/X", Mine "/B/X" and Theirs/Working "/A/X"
        // leave 2 distinct paths.
        if (new[] { Branch.Base, Branch.Mine, Branch.Theirs, Branch.Working }.Select(x => PathHelper.GetGuidPath(_data[x].WeltaTroFacade.GetModelObject(MergeEntry.Guid), _data[x])).Distinct().Where(x => x != treePath).Count() > 1)
        {
            classNames.Add("PositionChanged");
        }

        // Diff state
        if (!ShouldBeShown())
        {
            // Items not shown at this position are styled as unchanged, whatever their diff state.
            classNames.Add(HighlightHelper.GetDiffStateClass(DiffState.GloballyUnchanged));
        }
        else if (GetDiffState() == DiffState.Modified && IsModified())
        {
            // An entry that is Modified and modified in the selected branch gets the Locked style.
            classNames.Add(HighlightHelper.GetDiffStateClass(DiffState.Locked));
        }
        else
        {
            classNames.Add(HighlightHelper.GetDiffStateClass(GetDiffState()));
        }
        
        // Conflicted
        if (MergeEntry.Conflicts.Any(x => x.Level != Level.NoConflict))
        {
            classNames.Add("conflicted");
        }
        
        // Change not trivial
        if (MergeEntry.UserOverride != MergeState.NoInfo)
        {
            // Only a user override that departs from the global merge info gets marked, and only
            // if a merge button shows in this branch or its counterpart.
            if (MergeEntry.MergeInfo != MergeEntry.GetGlobalMergeInfo())
            {
                if (IsMergeButtonVisible() || IsVisible(_selectedBranch.Other()))
                {
                    classNames.Add("user-modified");
                }
            }
        }

        return string.Join(" ", classNames);
    }

    /// <summary>
    /// Gets the current tree path
    /// </summary>
    public string GetTreePath()
    {
        // Joins the Guids along the Parent chain in reverse, so the root's Guid comes first.
        return "/" + string.Join("/", this.Traverse(x => x.Parent is null ? [] : [x.Parent]).Select(x => x.MergeEntry.Guid).Reverse());
    }

    /// <summary>
    /// Gets the title of the element for the tree
    /// </summary>
    public string GetTitle()
    {
        if (_selectedBranch == Branch.Working)
        {
            // Update the names information, since it might have changed in the meantime.
            SetElementNames();
        }

        var stringBuilder = new StringBuilder(ElementNames.DisplayName);
        if (string.IsNullOrWhiteSpace(stringBuilder.ToString()))
        {
            // Blank or whitespace names fall back to the shared unnamed label.
            stringBuilder = new StringBuilder(MyUmlUtils.Unnamed);
        }

        // Suffixes are added only for elements that exist in the working model but are not shown
        // at this position.
        if (GetWorkingModelObject() is not null && !ShouldBeShown())
        {
            if (_selectedBranch == Branch.Working)
            {
                stringBuilder.Append(" [n/a]");
            }
            else if (IsMoved(GetOtherMineOrTheirs()))
            {
                stringBuilder.Append($" [moved here in {GetOtherMineOrTheirs()}]");
            }
            else if (IsMoved(Branch.Base))
            {
                stringBuilder.Append($" [position in {Branch.Base}]");
            }
        }
        
        return stringBuilder.ToString();
    }

    private bool ShouldBeShown()
    {
        // Elements missing from the working model are always shown.
        if (GetWorkingModelObject() is not null)
        {
            if (Parent is null)
            {
                // A root item is shown when its working object has no parent or its identifier is
                // filtered out of the branch's view.
                return GetWorkingModelObject().ParentObject is null || FilterViewService.IsIdentifierFilteredOut(_data[_selectedBranch].ViewFilter, GetWorkingModelObject().Identifier);
            }

            return IsMoved(_selectedBranch);
        }

        return true;
    }

    private bool IsMoved(Branch correspondingBranch)
    {
        if (Parent is null)
        {
            return true;
        }

        if (correspondingBranch != Branch.Working)
        {
            return _entry.Paths[correspondingBranch] == GetTreePath();
        }
            
        return GetTreePath(MergeEntry.Guid) == GetTreePath();
    }

    private string GetTreePath(string correspondingMergeEntryKey)
    {
        // Always resolved against the working model, whatever branch is selected.
        var correspondingPath = PathHelper.GetGuidPath(_data[Branch.Working].WeltaTroFacade.GetModelObject(correspondingMergeEntryKey), _data[Branch.Working]);
        return correspondingPath;
    }

}
