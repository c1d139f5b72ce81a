/*
 * Two layers of contract for document tree nodes. The non-generic interface exposes ids, levels,
 * position and type information. The generic interface adds the linked work item, the parent and
 * children links, and the previously parsed item.
 */
using System.Collections.Generic;

namespace AlraNex.Connect.Polarion.Components.Documents
{
    public interface IHierarchyItem
    {
        int FullLevel { get; }

        int HtmlHierarchyLevel { get; }

        string Id { get; set; }

        bool IsDivNode { get; }
        bool IsExternalReference { get; }
        bool IsHierarchyNode { get; }

        int Level { get; }
        int ChildLevel { get; }

        string PolarionTitle { get; }
        string PolarionType { get; }

        int Postition { get; set; }

        string ProjectId { get; }

        string Revision { get; }

        int GetLastHtmlHierarchyLevel(bool ignoreTitleHeading);

        string PrintItemInfo(bool showDetails = false, bool printHierarchy = false);
    }


    /// <summary>
    /// Carries the work item type, so tree links stay typed to the same kind of item.
    /// </summary>
    public interface IHierarchyItem<TWorkItem> : IHierarchyItem
    {
        void SetWorkItem(TWorkItem workitem);

        TWorkItem? PolarionWorkItem { get; }
        IEnumerable<IHierarchyItem<TWorkItem>> Children { get; }
        IHierarchyItem<TWorkItem>? Parent { get; }

        /// <summary>
        /// In HierarchyItem this also calls AddChild on the parent, so calling both adds the node
        /// twice.
        /// </summary>
        void SetParent(IHierarchyItem<TWorkItem> previousNode);

        void AddChild(IHierarchyItem<TWorkItem> node);

        IHierarchyItem<TWorkItem>? PreviousParsedItem { get; }
        string DocumentPartType { get; }
    }
}
