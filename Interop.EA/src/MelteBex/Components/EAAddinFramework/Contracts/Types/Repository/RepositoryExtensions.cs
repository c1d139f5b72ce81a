/*
 * Turns plain arguments into the request objects that IRepository expects. Int ids become ID, GUID
 * strings become Guid, tab names become OutputTab, and a returnWithCollections flag becomes
 * AnswerOptions. Each method makes exactly one repository call and returns its result unchanged,
 * with no checks and no state. Where an overload without the flag sits beside one with an optional
 * flag, the overload the compiler binds decides which AnswerOptions, if any, are sent.
 */
using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository
{
    public static class RepositoryExtensions
    {
        /// <summary>
        /// A call that passes no flag binds here rather than to the overload below, because C#
        /// prefers the candidate that needs no omitted optional argument; such a call sends
        /// AnswerOptions.Default.
        /// </summary>
        public static Package GetTreeSelectedPackage(this IRepository repository)
        {
            return repository.GetTreeSelectedPackage(AnswerOptions.Default);
        }

        /// <summary>
        /// This overload is reached only with an explicit flag: GetTreeSelectedPackage(true) sends
        /// WithCollection(true).
        /// </summary>
        public static Package GetTreeSelectedPackage(this IRepository repository, bool returnWithCollections = false)
        {
            return repository.GetTreeSelectedPackage(AnswerOptions.WithCollection(returnWithCollections));
        }

        /// <summary>
        /// The same binding rule applies: a call without the flag lands here and sends
        /// AnswerOptions.Default, not the flag-taking overload further down.
        /// </summary>
        public static EAObject GetTreeSelectedObject(this IRepository repository)
        {
            return repository.GetTreeSelectedObject(AnswerOptions.Default);
        }

        /// <summary>
        /// A call with only a GUID string binds here rather than to the flag-taking overload below,
        /// so it sends a Guid without AnswerOptions.
        /// </summary>
        public static Element GetElementByGuid(this IRepository repository, string guid)
        {
            // Guid here is the contracts request type, not System.Guid: System is not imported,
            // and the two-argument form below takes AnswerOptions.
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
        /// If id is omitted the tab carries -1, matching OutputTab's own default. For example,
        /// WriteOutput(repo, "Log", "done") builds a tab named Log through the chained With calls,
        /// with that text and id -1.
        /// </summary>
        public static void WriteOutput(this IRepository repository, string tabName, string text, int id = -1)
        {
            repository.WriteOutput(OutputTab.WithName(tabName).WithText(text).WithId(id));
        }

        public static Diagram GetCurrentDiagram(this IRepository repository, bool returnWithCollections = false)
        {
            return repository.GetCurrentDiagram(AnswerOptions.WithCollection(returnWithCollections));
        }

        /// <summary>
        /// These two overloads are chosen by argument type: a GuidItem goes to GetObjForGuid and an
        /// IdItem goes to GetObjForId.
        /// </summary>
        public static EAObject GetObjFor(this IRepository repository, GuidItem item)
        {
            return repository.GetObjForGuid(item);
        }

        public static EAObject GetObjFor(this IRepository repository, IdItem item)
        {
            return repository.GetObjForId(item);
        }

        /// <summary>
        /// The attribute, connector and method lookups wrap the id or GUID without AnswerOptions,
        /// unlike the element and package lookups.
        /// </summary>
        public static Attribute GetAttributeById(this IRepository repository, int id)
        {
            return repository.GetAttributeById(new ID(id));
        }

        public static Attribute GetAttributeByGuid(this IRepository repository, string guid)
        {
            return repository.GetAttributeByGuid(new Guid(guid));
        }

        public static Connector GetConnectorById(this IRepository repository, int id)
        {
            return repository.GetConnectorById(new ID(id));
        }

        public static Connector GetConnectorByGuid(this IRepository repository, string guid)
        {
            return repository.GetConnectorByGuid(new Guid(guid));
        }

        public static Element GetElementById(this IRepository repository, int id, bool returnWithCollections = false)
        {
            // The flag travels inside the ID; for example, GetElementById(repo, 42, true) sends
            // ID(42, WithCollection(true)).
            return repository.GetElementById(new ID(id, AnswerOptions.WithCollection(returnWithCollections)));
        }

        public static Element GetElementByGuid(this IRepository repository, string guid, bool returnWithCollections = false)
        {
            return repository.GetElementByGuid(new Guid(guid, AnswerOptions.WithCollection(returnWithCollections)));
        }

        public static Method GetMethodById(this IRepository repository, int id)
        {
            return repository.GetMethodById(new ID(id));
        }

        public static Method GetMethodByGuid(this IRepository repository, string guid)
        {
            return repository.GetMethodByGuid(new Guid(guid));
        }

        public static Package GetPackageById(this IRepository repository, int id, bool returnWithCollections = false)
        {
            // With the flag omitted this sends WithCollection(false), not AnswerOptions.Default.
            return repository.GetPackageById(new ID(id, AnswerOptions.WithCollection(returnWithCollections)));
        }

        public static Package GetPackageByGuid(this IRepository repository, string guid, bool returnWithCollections = false)
        {
            return repository.GetPackageByGuid(new Guid(guid, AnswerOptions.WithCollection(returnWithCollections)));
        }

        public static EAObject GetTreeSelectedObject(this IRepository repository, bool returnWithCollections = false)
        {
            return repository.GetTreeSelectedObject(AnswerOptions.WithCollection(returnWithCollections));
        }

        public static EAObject GetContextItem(this IRepository repository, bool returnWithCollections = false)
        {
            return repository.GetContextItem(AnswerOptions.WithCollection(returnWithCollections));
        }

        public static void OpenDiagram(this IRepository repository, int id)
        {
            repository.OpenDiagram(new ID(id));
        }

        /// <summary>
        /// No conversion takes place; the call is only forwarded.
        /// </summary>
        public static bool AnyUnsavedDiagram(this IRepository repository)
        {
            return repository.AnyUnsavedDiagram();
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
        /// The item is reduced to a GuidItem, so only what ToGuidItem carries reaches the
        /// repository.
        /// </summary>
        public static void ShowInProjectView(this IRepository repository, IIdentifiableObj item)
        {
            repository.ShowInProjectView(item.ToGuidItem());
        }

        public static void ClearOutput(this IRepository repository, string name)
        {
            repository.ClearOutput(OutputTab.WithName(name));
        }
    }
}
