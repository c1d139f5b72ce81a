/*
 * Offers the same argument-to-request conversions as RepositoryExtensions and adds lookups that
 * take an already identified object. An IEAIdObj is resolved through its numeric id and an
 * IIdentifiableObj through its GUID. The class also wraps diagram image export and a general
 * lookup by GUID. Each method builds a request value and makes one repository call, either
 * directly or through another method here, then returns the result unchanged. Where a
 * returnWithCollections flag is present, it becomes AnswerOptions and is passed either directly or
 * folded into the id or GUID request.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository
{
    public static class RepositoryExtensions1
    {
        /// <summary>
        /// Packs the three arguments into one DiagramImg and returns the repository's boolean
        /// answer; if exportAsWmf is omitted, the flag sent is false.
        /// </summary>
        public static bool PutDiagramImageToFile(this IRepository repository, string guid, string fileName, bool exportAsWmf = false)
        {
            var diagramImage = new DiagramImg
            {
                Guid = guid,
                FileName = fileName,
                ExportAsWmf = exportAsWmf
            };

            return repository.PutDiagramImageToFile(diagramImage);
        }
        /// <summary>
        /// A call with no flag binds to this overload rather than the next one, so it sends
        /// AnswerOptions.Default.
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
        /// Likewise, a call with a lone GUID string binds here and sends a Guid without
        /// AnswerOptions, rather than reaching the flag-taking overload below.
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

        public static void WriteOutput(this IRepository repository, string tabName, string text, int id = -1)
        {
            // Leaving id out sends -1, the same value a new OutputTab starts with.
            repository.WriteOutput(OutputTab.WithName(tabName).WithText(text).WithId(id));
        }

        /// <summary>
        /// Unlike the version in RepositoryExtensions, the flag here has no default, so callers
        /// must pass it.
        /// </summary>
        public static Diagram GetCurrentDiagram(this IRepository repository, bool returnWithCollections)
        {
            return repository.GetCurrentDiagram(AnswerOptions.WithCollection(returnWithCollections));
        }

        /// <summary>
        /// If a type implements both IIdentifiableObj and IEAIdObj, calls to this overload pair are
        /// ambiguous at compile time, so callers holding such a value must cast it to choose the
        /// GUID route or the id route.
        /// </summary>
        public static EAObject GetObjFor(this IRepository repository, IIdentifiableObj item, bool returnWithCollections = false)
        {
            // ToGuidItem folds the flag into the GuidItem; it is not passed as separate
            // AnswerOptions.
            return repository.GetObjForGuid(item.ToGuidItem(returnWithCollections));
        }

        public static EAObject GetObjFor(this IRepository repository, IEAIdObj item, bool returnWithCollections = false)
        {
            // This is the id route: the item is converted with the flag folded in, then handed to
            // whichever GetObjFor overload the converted value's type selects.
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
        /// Attribute lookups through an item ignore collections, because ToId and ToGuid are called
        /// here without a flag.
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
        /// Connector and method lookups through an item use only its raw Id or Guid and go through
        /// the int and string overloads, which build ID or Guid without AnswerOptions.
        /// </summary>
        public static Connector GetConnectorFor(this IRepository repository, IEAIdObj item)
        {
            return GetConnectorById(repository, item.Id);
        }

        public static Connector GetConnectorFor(this IRepository repository, IIdentifiableObj item)
        {
            return GetConnectorByGuid(repository, item.Guid);
        }

        public static Element GetElementById(this IRepository repository, int id, bool returnWithCollections = false)
        {
            return repository.GetElementById(new ID(id, AnswerOptions.WithCollection(returnWithCollections)));
        }

        public static Element GetElementByGuid(this IRepository repository, string guid, bool returnWithCollections = false)
        {
            return repository.GetElementByGuid(new Guid(guid, AnswerOptions.WithCollection(returnWithCollections)));
        }

        /// <summary>
        /// Element and package lookups through an item fold the flag into the request with ToId or
        /// ToGuid, rather than building ID or Guid here.
        /// </summary>
        public static Element GetElementFor(this IRepository repository, IEAIdObj item, bool returnWithCollections = false)
        {
            return repository.GetElementById(item.ToId(returnWithCollections));
        }

        public static Element GetElementFor(this IRepository repository, IIdentifiableObj item, bool returnWithCollections = false)
        {
            return repository.GetElementByGuid(item.ToGuid(returnWithCollections));
        }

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
            return GetMethodById(repository, item.Id);
        }

        public static Method GetMethodFor(this IRepository repository, IIdentifiableObj item)
        {
            return GetMethodByGuid(repository, item.Guid);
        }

        public static Package GetPackageById(this IRepository repository, int id, bool returnWithCollections = false)
        {
            // For example, GetPackageById(repo, 7) sends ID(7, WithCollection(false)), and passing
            // true sends WithCollection(true) inside the ID instead.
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

        public static Package GetPackageFor(this IRepository repository, IIdentifiableObj item, bool returnWithCollections = false)
        {
            return repository.GetPackageByGuid(item.ToGuid(returnWithCollections));
        }

        public static EAObject GetTreeSelectedObject(this IRepository repository, bool returnWithCollections = false)
        {
            return repository.GetTreeSelectedObject(AnswerOptions.WithCollection(returnWithCollections));
        }

        public static EAObject GetContextItem(this IRepository repository, bool returnWithCollections = false)
        {
            return repository.GetContextItem(AnswerOptions.WithCollection(returnWithCollections));
        }

        /// <summary>
        /// Plain forwarding with no conversion.
        /// </summary>
        public static bool AnyUnsavedDiagram(this IRepository repository)
        {
            return repository.AnyUnsavedDiagram();
        }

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
        /// Only what ToGuidItem carries from the item reaches the repository.
        /// </summary>
        public static void ShowInProjectView(this IRepository repository, IIdentifiableObj item)
        {
            repository.ShowInProjectView(item.ToGuidItem());
        }

        public static void ClearOutput(this IRepository repository, string name)
        {
            repository.ClearOutput(OutputTab.WithName(name));
        }

        /// <summary>
        /// Works like the typed lookups but returns EAObject; the flag travels inside the Guid
        /// request.
        /// </summary>
        public static EAObject GetObjByGuid(this IRepository repository, string guid, bool returnWithCollections = false)
        {
            return repository.GetObjByGuid(new Guid(guid, AnswerOptions.WithCollection(returnWithCollections)));
        }
    }
}
