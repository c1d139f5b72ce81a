/*
 * Contract for a parsed document tree. It parses text content into items, looks them up by id in
 * the default project or a given project, and prints the tree.
 */
using System.Collections.Generic;

namespace AlraNex.Connect.Polarion.Components.Documents
{
    public interface IDocumentHierarchy<THierarchy, TWorkItem> where THierarchy : class, IHierarchyItem<TWorkItem>
    {
        IReadOnlyList<THierarchy> AllItems { get; }

        THierarchy? FirstNode { get; }
        IReadOnlyDictionary<string, IDictionary<string, THierarchy>> ItemsByProjectId { get; }

        void Parse(string documentContent);
        void PrintHierachy();

        bool TryGetItemByItemId(string id, out THierarchy? item);
        bool TryGetItemByProjectIdandItemId(string projectId, string id, out THierarchy? item);
    }
}
