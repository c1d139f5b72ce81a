/*
 * Abstract base for a parsed document tree. A subclass implements Parse to fill the item list, the
 * per-project index and HeadingNode. The lookup methods read that index, keyed first by project id
 * and then by item id. PrintHierachy writes the tree to Trace by walking each item's children
 * recursively.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace AlraNex.Connect.Polarion.Components.Documents
{
    public abstract class DocumentHierarchy<THierarchy, TWorkItem, TData, TDataItem> where THierarchy : class, IHierarchyItem<TWorkItem> where TData : class where TDataItem : class
    {
        protected readonly IDocumentConfiguration _documentConfiguration;
        protected readonly string _projectId;

        protected List<THierarchy> _allItems;

        /// <summary>
        /// Outer key is a project id and inner key is an item id, so items from several projects
        /// can live in one tree.
        /// </summary>
        protected Dictionary<string, IDictionary<string, THierarchy>> _itemsByProjectId;

        public THierarchy? HeadingNode { get; protected set; }
        public IReadOnlyList<THierarchy> AllItems { get { return _allItems; } }

        public IReadOnlyDictionary<string, IDictionary<string, THierarchy>> ItemsByProjectId { get { return _itemsByProjectId; } }

        public abstract void Parse(TData data);

        public DocumentHierarchy(string projectId, IDocumentConfiguration documentConfiguration)
        {
            _documentConfiguration = documentConfiguration;
            _projectId = projectId;

            _allItems = new List<THierarchy>();
            _itemsByProjectId = new Dictionary<string, IDictionary<string, THierarchy>>();
        }

        /// <summary>
        /// Looks only in the project given to the constructor. An empty id returns false without
        /// any lookup.
        /// </summary>
        public bool TryGetItemByItemId(string id, out THierarchy? item)
        {
            item = null;

            if (string.IsNullOrEmpty(id)) return false;

            return ItemsByProjectId.TryGetValue(_projectId, out var items) && items.TryGetValue(id, out item);
        }

        /// <summary>
        /// An empty project id throws ArgumentException, but an empty item id just returns false.
        /// </summary>
        public bool TryGetItemByProjectAndItemId(string projectId, string id, out THierarchy? item)
        {
            ArgumentException.ThrowIfNullOrEmpty(projectId);

            item = null;

            if (string.IsNullOrEmpty(id)) return false;

            return ItemsByProjectId.TryGetValue(projectId, out var items) && items.TryGetValue(id, out item);
        }

        /// <summary>
        /// Starts from the heading node's children when one exists, otherwise from every item.
        /// Items with an empty Id are not written, but their children are still visited.
        /// </summary>
        public void PrintHierachy()
        {
            Trace.WriteLine(HeadingNode);

            var items = HeadingNode?.Children ?? AllItems;

            foreach (var item in items)
            {
                if (!string.IsNullOrEmpty(item.Id))
                    Trace.WriteLine(item);

                PrintHierachy(item.Children);
            }
        }

        private void PrintHierachy(IEnumerable<IHierarchyItem<TWorkItem>> items)
        {
            foreach (var item in items)
            {
                if (!string.IsNullOrEmpty(item.Id))
                    Trace.WriteLine(item);

                PrintHierachy(item.Children);
            }
        }
    }
}
