/*
 * Convenience overloads on IRepository that turn plain ints, strings and bools into the wrapper
 * types the interface takes, then forward the call. Ids become ID, GUID strings become Guid, and
 * tab names become OutputTab. A returnWithCollections flag becomes AnswerOptions.WithCollection,
 * so callers never build these objects themselves. Where no flag is taken, the request carries
 * AnswerOptions.Default, which leaves IncludeCollections false. The For overloads accept existing
 * objects through IEAIdObj or IIdentifiableObj and convert them with the TypeExtensions helpers.
 */
using System;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository {
    public static class RepositoryExtensions
	{
		/// <summary>
		/// Packs the three arguments into a DiagramImg and returns whatever the repository call
		/// returns; exportAsWmf defaults to false.
		/// </summary>
		public static bool PutDiagramImageToFile(this IRepository repository, string guid, string fileName, bool exportAsWmf = false)  
		{
			var diag = new DiagramImg { Guid = guid, FileName = fileName, ExportAsWmf = exportAsWmf };
			return repository.PutDiagramImageToFile(diag);
		}

		/// <summary>
		/// A call with no flag binds here rather than to the bool overload below, because C#
		/// prefers the candidate that needs no omitted optional arguments. Both versions end up
		/// with IncludeCollections false.
		/// </summary>
		public static Package GetTreeSelectedPackage(this IRepository repository)  
		{
			return repository.GetTreeSelectedPackage(AnswerOptions.Default);
		}

		public static Package GetTreeSelectedPackage(this IRepository repository, bool returnWithCollections = false)  
		{
			return repository.GetTreeSelectedPackage(AnswerOptions.WithCollection(returnWithCollections));
		}

		/// <summary>
		/// As with GetTreeSelectedPackage, a call without a flag binds here and sends
		/// AnswerOptions.Default.
		/// </summary>
		public static EAObject GetTreeSelectedObject(this IRepository repository)  
		{
			return repository.GetTreeSelectedObject(AnswerOptions.Default);
		}

		/// <summary>
		/// A one-argument call binds here instead of the overload with returnWithCollections. Both
		/// send a Guid whose Options has IncludeCollections false.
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
		/// Each chained step builds a new OutputTab that copies the previous fields.
		/// WriteOutput("Log", "x") therefore sends Name "Log", Text "x" and Id -1, matching the
		/// OutputTab default id.
		/// </summary>
		public static void WriteOutput(this IRepository repository, string tabName, string text, int id = -1)
		{
			repository.WriteOutput(OutputTab.WithName(tabName).WithText(text).WithId(id));
		}

		public static Diagram GetCurrentDiagram(this IRepository repository, bool returnWithCollections)  
		{
			return repository.GetCurrentDiagram(AnswerOptions.WithCollection(returnWithCollections));
		}
		
		/// <summary>
		/// Converts the item to a GuidItem carrying its Guid, its ObjType and the collections flag,
		/// then looks the object up by GUID.
		/// </summary>
		public static EAObject GetObjFor(this IRepository repository, IIdentifiableObj item, bool returnWithCollections = false) => repository.GetObjForGuid(item.ToGuidItem(returnWithCollections));

		/// <summary>
		/// Converts the item to an IdItem with its Id, ObjType and collections flag, then passes it
		/// to GetObjFor as an IdItem.
		/// </summary>
		public static EAObject GetObjFor(this IRepository repository, IEAIdObj item, bool returnWithCollections = false) => repository.GetObjFor(item.ToIdItem(returnWithCollections));

		public static EAObject GetObjFor(this IRepository repository, IdItem item) => repository.GetObjForId(item);

		public static Attribute GetAttributeById(this IRepository repository, int id)  
		{
			return repository.GetAttributeById(new ID(id));
		}

		public static Attribute GetAttributeByGuid(this IRepository repository, string guid)  
		{
			return repository.GetAttributeByGuid(new Guid(guid));
		}

		/// <summary>
		/// ToId and ToGuid are called without a flag here, so attribute lookups through these two
		/// overloads never request collections.
		/// </summary>
		public static Attribute GetAttributeFor(this IRepository repository, IEAIdObj item) => repository.GetAttributeById(item.ToId());

		public static Attribute GetAttributeFor(this IRepository repository, IIdentifiableObj item) => repository.GetAttributeByGuid(item.ToGuid());

		public static Connector GetConnectorById(this IRepository repository, int id)  
		{
			return repository.GetConnectorById(new ID(id));
		}

		public static Connector GetConnectorByGuid(this IRepository repository, string guid)  
		{
			return repository.GetConnectorByGuid(new Guid(guid));
		}

		/// <summary>
		/// Passes the bare Id or Guid to the int and string overloads above, which wrap it with
		/// default options.
		/// </summary>
		public static Connector GetConnectorFor(this IRepository repository, IEAIdObj item) => repository.GetConnectorById(item.Id);

		public static Connector GetConnectorFor(this IRepository repository, IIdentifiableObj item) => repository.GetConnectorByGuid(item.Guid);

		public static Element GetElementById(this IRepository repository, int id, bool returnWithCollections = false)  
		{
			return repository.GetElementById(new ID(id, AnswerOptions.WithCollection(returnWithCollections)));
		}

		public static Element GetElementByGuid(this IRepository repository, string guid, bool returnWithCollections = false)  
		{
			return repository.GetElementByGuid(new Guid(guid, AnswerOptions.WithCollection(returnWithCollections)));
		}

		/// <summary>
		/// Unlike the attribute and connector forms, the element and package For overloads pass
		/// returnWithCollections through ToId and ToGuid.
		/// </summary>
		public static Element GetElementFor(this IRepository repository, IEAIdObj item, bool returnWithCollections = false) => repository.GetElementById(item.ToId(returnWithCollections));

		public static Element GetElementFor(this IRepository repository, IIdentifiableObj item, bool returnWithCollections = false) => repository.GetElementByGuid(item.ToGuid(returnWithCollections));

		public static Method GetMethodById(this IRepository repository, int id)  
		{
			return repository.GetMethodById(new ID(id));
		}

		public static Method GetMethodByGuid(this IRepository repository, string guid)  
		{
			return repository.GetMethodByGuid(new Guid(guid));
		}

		/// <summary>
		/// Like the connector overloads, these forward the bare Id or Guid and so always use
		/// default options.
		/// </summary>
		public static Method GetMethodFor(this IRepository repository, IEAIdObj item) => repository.GetMethodById(item.Id);

		public static Method GetMethodFor(this IRepository repository, IIdentifiableObj item) => repository.GetMethodByGuid(item.Guid);

		public static Package GetPackageById(this IRepository repository, int id, bool returnWithCollections = false)  
		{
			return repository.GetPackageById(new ID(id, AnswerOptions.WithCollection(returnWithCollections)));
		}

		public static Package GetPackageByGuid(this IRepository repository, string guid, bool returnWithCollections = false)  
		{
			return repository.GetPackageByGuid(new Guid(guid, AnswerOptions.WithCollection(returnWithCollections)));
		}

		public static Package GetPackageFor(this IRepository repository, IEAIdObj item, bool returnWithCollections = false) => repository.GetPackageById(item.ToId(returnWithCollections));

		public static Package GetPackageFor(this IRepository repository, IIdentifiableObj item, bool returnWithCollections = false) => repository.GetPackageByGuid(item.ToGuid(returnWithCollections));

		/// <summary>
		/// Get the currently selected object in the EA project browser
		/// </summary>
		public static EAObject GetTreeSelectedObject(this IRepository repository, bool returnWithCollections = false) => repository.GetTreeSelectedObject(AnswerOptions.WithCollection(returnWithCollections));

        /// <summary>
        /// Get the current context item
        /// </summary>
        public static EAObject GetContextItem(this IRepository repository, bool returnWithCollections = false) => repository.GetContextItem(AnswerOptions.WithCollection(returnWithCollections));

        /// <summary>
        /// return true if there is at least one unsaved diagram open
        /// </summary>
        public static bool AnyUnsavedDiagram(this IRepository repository) => repository.AnyUnsavedDiagram();

		/// <summary>
		/// This and the diagram and package commands that follow wrap the id in an ID with default
		/// options and return nothing.
		/// </summary>
		public static void OpenDiagram(this IRepository repository, int id) {
			repository.OpenDiagram(new ID(id));
		}

		public static void CloseDiagram(this IRepository repository, int id) {
			repository.CloseDiagram(new ID(id));
		}

		public static void ReloadDiagram(this IRepository repository, int id) {
			repository.ReloadDiagram(new ID(id));
		}

		public static void SaveDiagram(this IRepository repository, int id) {
			repository.SaveDiagram(new ID(id));
		}

		public static void ReloadPackage(this IRepository repository, int id) {
			repository.ReloadPackage(new ID(id));
		}

		/// <summary>
		/// Builds the GuidItem with the collections flag left false, because only the object's
		/// identity and type are needed.
		/// </summary>
		public static void ShowInProjectView(this IRepository repository, IIdentifiableObj item) => repository.ShowInProjectView(item.ToGuidItem()); 

		public static void ClearOutput(this IRepository repository, string name) => repository.ClearOutput(OutputTab.WithName(name));

		/// <summary>
		/// Sends the GUID with the collections flag to GetObjByGuid. Unlike GetObjFor, it needs no
		/// ObjectType.
		/// </summary>
		public static EAObject GetObjByGuid(this IRepository repository, string guid, bool returnWithCollections = false) => repository.GetObjByGuid(new Guid(guid, AnswerOptions.WithCollection(returnWithCollections)));

	}
}
