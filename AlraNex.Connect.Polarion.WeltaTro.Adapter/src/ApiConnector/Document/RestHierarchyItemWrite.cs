/*
 * Node of a write-side work item tree that wraps an optional sort item and the project root it was
 * built for. Nodes are linked only through SetParent, which sets the parent and appends the node
 * to the parent's children with a 1-based position. Level and RootProjectId are worked out by
 * walking up the Parent chain, so they are correct only once all ancestors are linked.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Sort;
using MelteBex.WeltaTro.Contracts.Adapters;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Document
{
    [DebuggerDisplay("Id:{Id}")]
    public class RestHierarchyItemWrite
    {
        /// <summary>
        /// Key of the root this node was built for; it is the fallback Id and Key, and it is
        /// compared against root.Id to decide IsExternalProject.
        /// </summary>
        private string rootKey;
        private IItem<string> root;

        private List<RestHierarchyItemWrite> children;

        private RestHierarchyItemWrite parentItem;

        private RestPolarionItemToSort sortItem;
        /// <summary>
        /// Builds a child node; the root constructor runs first, then the sort item and its
        /// document key are stored.
        /// </summary>
        public RestHierarchyItemWrite(IItem<string> rootItem, RestPolarionItemToSort item) : this(rootItem)
        {
            sortItem = item;
            AttachedToDocument = item.DocumentKey;
        }

        /// <summary>
        /// Positions are 1-based; this default holds until AddChild assigns the real one.
        /// </summary>
        private int position = 1;

        private string revision = string.Empty;

        private KeyDocument attachedToDocument = string.Empty;
        public RestHierarchyItemWrite(IItem<string> rootItem)
        {
            rootKey = rootItem.Key;
            root = rootItem;
            children = new List<RestHierarchyItemWrite>();
        }
        public string Id
        {
            get
            {
                return sortItem?.Id ?? rootKey;
            }
        }

        public string Key
        {
            get
            {
                KeyWorkItem? polarionKey = sortItem?.PolarionKey;
                return (polarionKey.HasValue ? (string)polarionKey.Value : null) ?? rootKey;
            }
        }

        public string ItemType
        {
            get
            {
                // Requires a sort item: on a node built from the root alone, sortItem is null and
                // this getter throws, as do IsOverwritten and TaskTypeState.
                return sortItem.ItemType ?? string.Empty;
            }
        }
        public bool IsOverwritten
        {
            get
            {
                return sortItem.Overwritten;
            }
        }
        public TaskType TaskTypeState
        {
            get
            {
                return sortItem.WriteTask.CommandType;
            }
        }

        public int Postition
        {
            get
            {
                return position;
            }
            private set
            {
                position = value;
            }
        }
        public bool IsExternalProject
        {
            get
            {
                // True when the root's key differs from its id; for example, a root with key "P"
                // and id "Q" makes every node built for it external.
                return !rootKey.Equals(root.Id);
            }
        }
        public IItem<string> RootItem
        {
            get
            {
                return root;
            }
        }
        public string RootProjectId
        {
            get
            {
                // Returns the root key of the topmost ancestor, not this node's own.
                if (Parent != null)
                {
                    return Parent.RootProjectId;
                }
                return rootKey;
            }
        }

        public int Level
        {
            get
            {
                // The root is level 0, its children are level 1, and its grandchildren are level
                // 2.
                if (Parent != null)
                {
                    return Parent.Level + 1;
                }
                return 0;
            }
        }

        public string Revision
        {
            get
            {
                return revision;
            }
            private set
            {
                revision = value;
            }
        }

        public KeyDocument AttachedToDocument
        {
            get
            {
                return attachedToDocument;
            }
            private set
            {
                attachedToDocument = value;
            }
        }

        public IEnumerable<RestHierarchyItemWrite> Children
        {
            get
            {
                return children;
            }
        }

        public RestHierarchyItemWrite Parent
        {
            get
            {
                return parentItem;
            }
        }

        private void AddChild(RestHierarchyItemWrite child)
        {
            children.Add(child);
            // IndexOf finds the first match, so a newly added child gets its 1-based place; for
            // example, the third child added gets 3.
            child.Postition = children.IndexOf(child) + 1;
        }

        internal void SetParent(RestHierarchyItemWrite parent)
        {
            parentItem = parent;
            parentItem.AddChild(this);
        }
        public override string ToString()
        {
            List<string> list = new List<string>
            {
                (IsExternalProject ? "Project: " + RootProjectId : string.Empty) ?? "",
                (!string.IsNullOrEmpty(Revision) ? "Revision: " + Revision : string.Empty) ?? ""
            };
            return $"{"".PadRight(Level)}- {Id} {((list.Where((string s) => s.Length > 0).Count() > 0) ? "(" + string.Join(", ", list) + ")" : "")} )";
        }
    }
}
