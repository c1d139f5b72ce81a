/*
 * Convenience overloads on IRepository that turn plain ids, GUID strings, names and flags into the
 * request objects the repository methods take. Numeric ids are wrapped in ID and GUID strings in
 * the contract Guid class, and a returnWithCollections flag becomes AnswerOptions.WithCollection;
 * methods without that flag send AnswerOptions.Default, which also asks for no collections. The
 * For overloads take an existing object and convert it through TypeExtensions, while the
 * output-tab methods build an OutputTab by name.
 */
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository
{
    using Attribute = Types.Attribute;

    public static class RepositoryExtensions
    {
        /// <summary>
        /// Bundles the three arguments into one DiagramImg; WMF export stays off unless asked for.
        /// </summary>
        public static bool PutDiagramImageToFile(this IRepository repository, string guid, string fileName, bool exportAsWmf = false)
        {
            return repository.PutDiagramImageToFile(new DiagramImg { Guid = guid, FileName = fileName, ExportAsWmf = exportAsWmf });
        }

        /// <summary>
        /// Among these extensions, a call with no extra argument binds here rather than to the bool
        /// overload below, because C# prefers the candidate that needs no default filled in; both
        /// ask for no collections.
        /// </summary>
        public static Package GetTreeSelectedPackage(this IRepository repository)
        {
            return repository.GetTreeSelectedPackage(AnswerOptions.Default);
        }

        public static Package GetTreeSelectedPackage(this IRepository repository, bool returnWithCollections = false)
        {
            return repository.GetTreeSelectedPackage(AnswerOptions.WithCollection(returnWithCollections));
        }

        public static EAObject GetTreeSelectedObject(this IRepository repository)
        {
            return repository.GetTreeSelectedObject(AnswerOptions.Default);
        }

        /// <summary>
        /// Among these extensions, a call with only a guid binds here rather than to the overload
        /// with returnWithCollections, and new Guid(guid) gets Default options, so the result
        /// matches passing false.
        /// </summary>
        public static Element GetElementByGuid(this IRepository repository, string guid)
        {
            return repository.GetElementByGuid(new Guid(guid));
        }

        public static void EnsureOutputVisible(this IRepository repository, string tabName)
        {
            repository.EnsureOutputVisible(OutputTab.WithName(tabName));
        }

        public static void CreateOutputTab(this IRepository repository, string tabName)
        {
            repository.CreateOutputTab(OutputTab.WithName(tabName));
        }

        /// <summary>
        /// Builds the tab in three copying steps, name then text then id; the default id of -1
        /// equals OutputTab's own default, so omitting the id leaves the tab id unset.
        /// </summary>
        public static void WriteOutput(this IRepository repository, string tabName, string text, int id = -1)
        {
            repository.WriteOutput(OutputTab.WithName(tabName).WithText(text).WithId(id));
        }

        /// <summary>
        /// The flag has no default here, so callers must state whether they want collections.
        /// </summary>
        public static Diagram GetCurrentDiagram(this IRepository repository, bool returnWithCollections)
        {
            return repository.GetCurrentDiagram(AnswerOptions.WithCollection(returnWithCollections));
        }

        /// <summary>
        /// Among these overloads, an object that is both IIdentifiableObj and IEAIdObj, as every
        /// NamedElement is, matches this one and the next equally, so such a call needs a cast to
        /// pick one; this one looks up by GUID.
        /// </summary>
        public static EAObject GetObjFor(this IRepository repository, IIdentifiableObj item, bool returnWithCollections = false)
        {
            return repository.GetObjForGuid(item.ToGuidItem(returnWithCollections));
        }

        /// <summary>
        /// Converts to an IdItem and calls the IdItem overload, which C# picks over this one as the
        /// more specific match, so the call does not recurse.
        /// </summary>
        public static EAObject GetObjFor(this IRepository repository, IEAIdObj item, bool returnWithCollections = false)
        {
            return GetObjFor(repository, item.ToIdItem(returnWithCollections));
        }

        public static EAObject GetObjFor(this IRepository repository, IdItem item)
        {
            return repository.GetObjForId(item);
        }

        public static Attribute GetAttributeById(this IRepository repository, int id)
        {
            return repository.GetAttributeById(new ID(id));
        }

        public static Attribute GetAttributeByGuid(this IRepository repository, string guid)
        {
            return repository.GetAttributeByGuid(new Guid(guid));
        }

        /// <summary>
        /// Attribute lookups take no collections flag here, so ToId sends it as off.
        /// </summary>
        public static Attribute GetAttributeFor(this IRepository repository, IEAIdObj item)
        {
            return repository.GetAttributeById(item.ToId());
        }

        public static Attribute GetAttributeFor(this IRepository repository, IIdentifiableObj item)
        {
            return repository.GetAttributeByGuid(item.ToGuid());
        }

        public static Connector GetConnectorById(this IRepository repository, int id)
        {
            return repository.GetConnectorById(new ID(id));
        }

        public static Connector GetConnectorByGuid(this IRepository repository, string guid)
        {
            return repository.GetConnectorByGuid(new Guid(guid));
        }

        /// <summary>
        /// Sends only the raw Id, so the item's ObjType plays no part in the lookup.
        /// </summary>
        public static Connector GetConnectorFor(this IRepository repository, IEAIdObj item)
        {
            return repository.GetConnectorById(item.Id);
        }

        /// <summary>
        /// Likewise, sends only the GUID string.
        /// </summary>
        public static Connector GetConnectorFor(this IRepository repository, IIdentifiableObj item)
        {
            return repository.GetConnectorByGuid(item.Guid);
        }

        /// <summary>
        /// The flag goes into the ID's options, so id 42 with true becomes an ID with Value 42 and
        /// IncludeCollections true.
        /// </summary>
        public static Diagram GetDiagramById(this IRepository repository, int id, bool returnWithCollections = false)
        {
            return repository.GetDiagramById(new ID(id, AnswerOptions.WithCollection(returnWithCollections)));
        }

        public static Diagram GetDiagramByGuid(this IRepository repository, string guid, bool returnWithCollections = false)
        {
            return repository.GetDiagramByGuid(new Guid(guid, AnswerOptions.WithCollection(returnWithCollections)));
        }

        /// <summary>
        /// Accepts any IEAIdObj whatever its ObjType; only its Id and the flag reach the
        /// repository.
        /// </summary>
        public static Diagram GetDiagramFor(this IRepository repository, IEAIdObj item, bool returnWithCollections = false)
        {
            return repository.GetDiagramById(item.ToId(returnWithCollections));
        }

        public static Diagram GetDiagramFor(this IRepository repository, IIdentifiableObj item, bool returnWithCollections = false)
        {
            return repository.GetDiagramByGuid(item.ToGuid(returnWithCollections));
        }

        public static Element GetElementById(this IRepository repository, int id, bool returnWithCollections = false)
        {
            return repository.GetElementById(new ID(id, AnswerOptions.WithCollection(returnWithCollections)));
        }

        public static Element GetElementByGuid(this IRepository repository, string guid, bool returnWithCollections = false)
        {
            return repository.GetElementByGuid(new Guid(guid, AnswerOptions.WithCollection(returnWithCollections)));
        }

        public static Element GetElementFor(this IRepository repository, IEAIdObj item, bool returnWithCollections = false)
        {
            return repository.GetElementById(item.ToId(returnWithCollections));
        }

        public static Element GetElementFor(this IRepository repository, IIdentifiableObj item, bool returnWithCollections = false)
        {
            return repository.GetElementByGuid(item.ToGuid(returnWithCollections));
        }

        /// <summary>
        /// The by-id and by-guid lookups for methods send Default options.
        /// </summary>
        public static Method GetMethodById(this IRepository repository, int id)
        {
            return repository.GetMethodById(new ID(id));
        }

        public static Method GetMethodByGuid(this IRepository repository, string guid)
        {
            return repository.GetMethodByGuid(new Guid(guid));
        }

        public static Method GetMethodFor(this IRepository repository, IEAIdObj item)
        {
            return repository.GetMethodById(item.Id);
        }

        public static Method GetMethodFor(this IRepository repository, IIdentifiableObj item)
        {
            return repository.GetMethodByGuid(item.Guid);
        }

        public static Package GetPackageById(this IRepository repository, int id, bool returnWithCollections = false)
        {
            return repository.GetPackageById(new ID(id, AnswerOptions.WithCollection(returnWithCollections)));
        }

        public static Package GetPackageByGuid(this IRepository repository, string guid, bool returnWithCollections = false)
        {
            return repository.GetPackageByGuid(new Guid(guid, AnswerOptions.WithCollection(returnWithCollections)));
        }

        public static Package GetPackageFor(this IRepository repository, IEAIdObj item, bool returnWithCollections = false)
        {
            return repository.GetPackageById(item.ToId(returnWithCollections));
        }

        public static Package GetPackageFor(this IRepository repository, IIdentifiableObj item, bool returnWithCollections =  false)
        {
            return repository.GetPackageByGuid(item.ToGuid(returnWithCollections));
        }

        /// <summary>
        /// A call without arguments binds to the parameterless GetTreeSelectedObject above; passing
        /// true here asks for collections.
        /// </summary>
        public static EAObject GetTreeSelectedObject(this IRepository repository, bool returnWithCollections = false)
        {
            return repository.GetTreeSelectedObject(AnswerOptions.WithCollection(returnWithCollections));
        }

        /// <summary>
        /// Takes no identifier; only the collections flag is sent.
        /// </summary>
        public static EAObject GetContextItem(this IRepository repository, bool returnWithCollections = false)
        {
            return repository.GetContextItem(AnswerOptions.WithCollection(returnWithCollections));
        }

        /// <summary>
        /// Each diagram command wraps the id in an ID with Default options.
        /// </summary>
        public static void OpenDiagram(this IRepository repository, int id)
        {
            repository.OpenDiagram(new ID(id));
        }

        public static void CloseDiagram(this IRepository repository, int id)
        {
            repository.CloseDiagram(new ID(id));
        }

        public static void ReloadDiagram(this IRepository repository, int id)
        {
            repository.ReloadDiagram(new ID(id));
        }

        public static void SaveDiagram(this IRepository repository, int id)
        {
            repository.SaveDiagram(new ID(id));
        }

        public static void ReloadPackage(this IRepository repository, int id)
        {
            repository.ReloadPackage(new ID(id));
        }

        /// <summary>
        /// Converts with ToGuidItem, so the item's GUID and ObjType are sent with collections off.
        /// </summary>
        public static void ShowInProjectView(this IRepository repository, IIdentifiableObj item)
        {
            repository.ShowInProjectView(item.ToGuidItem());
        }

        /// <summary>
        /// Sends an OutputTab that holds only the name, with Id -1 and no text.
        /// </summary>
        public static void ClearOutput(this IRepository repository, string name)
        {
            repository.ClearOutput(OutputTab.WithName(name));
        }

        /// <summary>
        /// Returns the wrapping EAObject; read ObjCase to see which kind was filled.
        /// </summary>
        public static EAObject GetObjByGuid(this IRepository repository, string guid, bool returnWithCollections = false)
        {
            return repository.GetObjByGuid(new Guid(guid, AnswerOptions.WithCollection(returnWithCollections)));
        }
    }
}
