/*
 * Abstract base for one node of a parsed document tree. It holds the node's level, project, type,
 * title, linked work item and its parent and children. Subclasses fill these in through
 * ExtractData, SetWorkItem and GetLastHtmlHierarchyLevel. Links are made by calling SetParent on
 * the child, which stores the parent and then adds the child to the parent's list with a one-based
 * position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace AlraNex.Connect.Polarion.Components.Documents
{
    [DebuggerDisplay("Id:{Id} (Level: {Level})")]
    public abstract class HierarchyItem<TWorkItem, TInputData>: IHierarchyItem<TWorkItem> where TWorkItem : class where TInputData : class
    {
        /// <summary>
        /// Matches "h" followed by one digit anywhere in the input and captures the digit, for
        /// example "2" from "h2".
        /// </summary>
        protected static Regex _regexHierarchyNode = new(@"h([0-9])");

        /// <summary>
        /// The item parsed just before this one, given at construction; it need not be the parent.
        /// </summary>
        protected IHierarchyItem<TWorkItem>? _previousParsedItem;

        /// <summary>
        /// Starts equal to _projectId; both come from the constructor argument.
        /// </summary>
        protected string _rootProjectId;
        protected bool _isExternal;
        protected string _projectId;
        /// <summary>
        /// Added to Level to give FullLevel, so Level 2 with _additionalLevel 1 gives FullLevel 3.
        /// </summary>
        protected int _additionalLevel;
        protected List<IHierarchyItem<TWorkItem>> _children;
        protected IHierarchyItem<TWorkItem>? _parent;
        protected TWorkItem? _workItem;
        protected int _level;

        public string Id { get; set; } = string.Empty;
        /// <summary>
        /// One-based position among the parent's children, assigned by AddChild.
        /// </summary>
        public int Postition { get; set; } = 1;

        public int Level { get { return _level; } }
        public int ChildLevel { get; protected set; }
        public int FullLevel { get { return Level + _additionalLevel; } }

        /// <summary>
        /// -1 means no value has been assigned yet.
        /// </summary>
        public int HtmlHierarchyLevel { get; protected set; } = -1;

        public bool IsHierarchyNode { get; protected set; }
        public bool IsDivNode { get; protected set; }
        public bool IsExternalReference { get { return _isExternal; } }

        public string ProjectId { get { return _projectId; } }

        public string Revision { get; set; } = string.Empty;

        public string PolarionTitle { get; protected set; } = string.Empty;
        public string PolarionType { get; protected set; } = string.Empty;

        public string DocumentPartType { get; protected set; } = string.Empty;

        public IEnumerable<IHierarchyItem<TWorkItem>> Children { get { return _children; } }
        public IHierarchyItem<TWorkItem>? Parent { get { return _parent; } }
        public TWorkItem? PolarionWorkItem { get { return _workItem; } }
        public IHierarchyItem<TWorkItem>? PreviousParsedItem { get { return _previousParsedItem; } }

        public HierarchyItem(string projectId, IHierarchyItem<TWorkItem>? previousParsedItem)
        {
            _rootProjectId = projectId;
            _projectId = projectId;
            _children = new List<IHierarchyItem<TWorkItem>>();
            _previousParsedItem = previousParsedItem;
        }

        public abstract void ExtractData(TInputData dataToParse);
        public abstract void SetWorkItem(TWorkItem workitem);
        public abstract int GetLastHtmlHierarchyLevel(bool ignoreTitleHeading);

        /// <summary>
        /// Position comes from IndexOf, so the third child added gets 3. If the same node is added
        /// twice, it gets the index of its first occurrence.
        /// </summary>
        public void AddChild(IHierarchyItem<TWorkItem> node)
        {
            _children.Add(node);

            node.Postition = _children.IndexOf(node) + 1;
        }

        /// <summary>
        /// ChildLevel takes this node's FullLevel before the node registers with its parent, so
        /// callers should not also call AddChild.
        /// </summary>
        public void SetParent(IHierarchyItem<TWorkItem> parentNode)
        {
            ArgumentNullException.ThrowIfNull(parentNode);

            _parent = parentNode;

            ChildLevel = FullLevel;

            _parent.AddChild(this);
        }

        /// <summary>
        /// Indents by FullLevel spaces. For example, FullLevel 2, Id "REQ-1", external project "P",
        /// revision "5", type "requirement" and title "Login" give "  - REQ-1 (Project: P,
        /// Revision: 5) requirement ('Login')".
        /// </summary>
        public virtual string PrintItemInfo(bool showDetails = false, bool printHierarchyLevel = false)
        {
            var detailsList = new List<string>
            {
                IsExternalReference? "Project: " + ProjectId : string.Empty,
                string.IsNullOrEmpty(Revision)? string.Empty : "Revision: " + Revision
            };
            // Parentheses are written only if at least one detail entry is non-empty.
            var writeDetails = (from d in detailsList where d.Length > 0 select d).Count() > 0;
            return $"{"".PadRight(FullLevel)}- {Id} {(writeDetails? "("+ string.Join(", ", detailsList) + ")":"")} {PolarionType} ('{PolarionTitle}')";
        }
    }
}
