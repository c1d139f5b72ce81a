using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;
// ReSharper disable CheckNamespace
using Attribute = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Attribute;
using Guid = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Guid;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository
{
   /// <summary>
   /// Provides extension methods for IRepository to simplify common operations.
   /// </summary>
   public static class RepositoryExtensions
   {
      /// <summary>
      /// Gets the currently selected Package in the Project Browser.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <returns>The selected Package, or null if none is selected.</returns>
      public static Package GetTreeSelectedPackage(this IRepository repository)
      {
         // Callers with no arguments bind here rather than to the bool overload, because C#
         // prefers the overload without optional parameters, so the plain call sends
         // AnswerOptions.Default and not WithCollection(false).
         return repository.GetTreeSelectedPackage(AnswerOptions.Default);
      }

      /// <summary>
      /// Gets the currently selected Package in the Project Browser.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="returnWithCollections">If true, the returned package will have its collections populated.</param>
      /// <returns>The selected Package, or null if none is selected.</returns>
      public static Package GetTreeSelectedPackage(this IRepository repository, bool returnWithCollections = false)
      {
         // The call resolves to the IRepository member taking AnswerOptions, not back to this
         // extension, because a bool does not convert to AnswerOptions.
         return repository.GetTreeSelectedPackage(AnswerOptions.WithCollection(returnWithCollections));
      }

      /// <summary>
      /// Gets the object currently selected in the Project Browser tree.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <returns>The selected EAObject, or null if none is selected.</returns>
      public static EAObject GetTreeSelectedObject(this IRepository repository)
      {
         // A call with no arguments picks this overload over the optional-bool one, so it always
         // sends AnswerOptions.Default.
         return repository.GetTreeSelectedObject(AnswerOptions.Default);
      }

      /// <summary>
      /// Gets an Element by its GUID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="guid">The GUID to search for.</param>
      /// <returns>The Element with the specified GUID, or null if not found.</returns>
      public static Element GetElementByGuid(this IRepository repository, string guid)
      {
         // GetElementByGuid(repo, "x") binds here rather than to the two-parameter overload, so
         // the Guid carries no AnswerOptions at all.
         return repository.GetElementByGuid(new Guid(guid));
      }

      /// <summary>
      /// Ensures the specified EA output tab is visible and brought to the front.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="tabName">The name of the output tab to ensure visibility for.</param>
      public static void EnsureOutputVisible(this IRepository repository, string tabName)
      {
         // The name is wrapped in an OutputTab so every output call reaches the repository in the
         // same request shape.
         repository.EnsureOutputVisible(OutputTab.WithName(tabName));
      }

      /// <summary>
      /// Creates a new output tab in the Enterprise Architect Messages window.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="tabName">The name of the new output tab to create.</param>
      public static void CreateOutputTab(this IRepository repository, string tabName)
      {
         repository.CreateOutputTab(OutputTab.WithName(tabName));
      }

      /// <summary>
      /// Writes text to a specified output tab in the Enterprise Architect Messages window.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="tabName">The name of the output tab to write to.</param>
      /// <param name="text">The text to write to the output tab.</param>
      /// <param name="id">Optional identifier for association with EAObject IDs (-1 by default).</param>
      public static void WriteOutput(this IRepository repository, string tabName, string text, int id = -1)
      {
         // An id of -1 is the default when the text is not tied to any EAObject; the id is passed
         // through unchanged.
         repository.WriteOutput(OutputTab.WithName(tabName).WithText(text).WithId(id));
      }

      /// <summary>
      /// Gets the currently open Diagram in Enterprise Architect.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="returnWithCollections">If true, the returned diagram will have its collections populated.</param>
      /// <returns>The currently open diagram, or null if no diagram is open.</returns>
      public static Diagram GetCurrentDiagram(this IRepository repository, bool returnWithCollections = false)
      {
         // With the default false, the diagram is requested without its collections; pass true
         // only when they are read.
         return repository.GetCurrentDiagram(AnswerOptions.WithCollection(returnWithCollections));
      }

      /// <summary>
      /// Gets an EAObject for the specified GuidItem.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="item">The GuidItem to get the object for.</param>
      /// <returns>The EAObject corresponding to the GuidItem, or null if not found.</returns>
      public static EAObject GetObjFor(this IRepository repository, GuidItem item)
      {
         // This forwards to a differently named member, GetObjForGuid, so adding an IRepository
         // member named GetObjFor would not change which method is called.
         return repository.GetObjForGuid(item);
      }

      /// <summary>
      /// Gets an EAObject for the specified IdItem.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="item">The IdItem to get the object for.</param>
      /// <returns>The EAObject corresponding to the IdItem, or null if not found.</returns>
      public static EAObject GetObjFor(this IRepository repository, IdItem item)
      {
         // This forwards to GetObjForId, which keeps the IdItem and GuidItem overloads from
         // colliding on the interface.
         return repository.GetObjForId(item);
      }

      /// <summary>
      /// Gets an Attribute by its ID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="id">The ID to search for.</param>
      /// <returns>The Attribute with the specified ID, or null if not found.</returns>
      public static Attribute GetAttributeById(this IRepository repository, int id)
      {
         // Attributes have no collections option, so the ID is built without AnswerOptions.
         return repository.GetAttributeById(new ID(id));
      }

      /// <summary>
      /// Gets an Attribute by its GUID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="guid">The GUID to search for.</param>
      /// <returns>The Attribute with the specified GUID, or null if not found.</returns>
      public static Attribute GetAttributeByGuid(this IRepository repository, string guid)
      {
         return repository.GetAttributeByGuid(new Guid(guid));
      }

      /// <summary>
      /// Gets a Connector by its ID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="id">The ID to search for.</param>
      /// <returns>The Connector with the specified ID, or null if not found.</returns>
      public static Connector GetConnectorById(this IRepository repository, int id)
      {
         return repository.GetConnectorById(new ID(id));
      }

      /// <summary>
      /// Gets a Connector by its GUID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="guid">The GUID to search for.</param>
      /// <returns>The Connector with the specified GUID, or null if not found.</returns>
      public static Connector GetConnectorByGuid(this IRepository repository, string guid)
      {
         return repository.GetConnectorByGuid(new Guid(guid));
      }

      /// <summary>
      /// Gets a Diagram by its ID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="id">The ID to search for.</param>
      /// <param name="returnWithCollections">If true, the returned diagram will have its collections populated.</param>
      /// <returns>The Diagram with the specified ID, or null if not found.</returns>
      public static Diagram GetDiagramById(this IRepository repository, int id, bool returnWithCollections = false)
      {
         // The collections flag travels inside the ID, not as a separate argument to the
         // repository.
         return repository.GetDiagramById(new ID(id, AnswerOptions.WithCollection(returnWithCollections)));
      }

      /// <summary>
      /// Gets a Diagram by its GUID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="guid">The GUID to search for.</param>
      /// <param name="returnWithCollections">If true, the returned diagram will have its collections populated.</param>
      /// <returns>The Diagram with the specified GUID, or null if not found.</returns>
      public static Diagram GetDiagramByGuid(this IRepository repository, string guid, bool returnWithCollections = false)
      {
         // The collections flag travels inside the Guid alongside the identifier string.
         return repository.GetDiagramByGuid(new Guid(guid, AnswerOptions.WithCollection(returnWithCollections)));
      }

      /// <summary>
      /// Gets an Element by its ID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="id">The ID to search for.</param>
      /// <param name="returnWithCollections">If true, the returned element will have its collections populated.</param>
      /// <returns>The Element with the specified ID, or null if not found.</returns>
      public static Element GetElementById(this IRepository repository, int id, bool returnWithCollections = false)
      {
         return repository.GetElementById(new ID(id, AnswerOptions.WithCollection(returnWithCollections)));
      }

      /// <summary>
      /// Gets an Element by its GUID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="guid">The GUID to search for.</param>
      /// <param name="returnWithCollections">If true, the returned element will have its collections populated.</param>
      /// <returns>The Element with the specified GUID, or null if not found.</returns>
      public static Element GetElementByGuid(this IRepository repository, string guid, bool returnWithCollections = false)
      {
         // This overload is only chosen when the bool is written out at the call site; otherwise
         // the one-parameter overload wins.
         return repository.GetElementByGuid(new Guid(guid, AnswerOptions.WithCollection(returnWithCollections)));
      }

      /// <summary>
      /// Gets a Method by its ID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="id">The ID to search for.</param>
      /// <returns>The Method with the specified ID, or null if not found.</returns>
      public static Method GetMethodById(this IRepository repository, int id)
      {
         return repository.GetMethodById(new ID(id));
      }

      /// <summary>
      /// Gets a Method by its GUID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="guid">The GUID to search for.</param>
      /// <returns>The Method with the specified GUID, or null if not found.</returns>
      public static Method GetMethodByGuid(this IRepository repository, string guid)
      {
         return repository.GetMethodByGuid(new Guid(guid));
      }

      /// <summary>
      /// Gets a Package by its ID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="id">The ID to search for.</param>
      /// <param name="returnWithCollections">If true, the returned package will have its collections populated.</param>
      /// <returns>The Package with the specified ID, or null if not found.</returns>
      public static Package GetPackageById(this IRepository repository, int id, bool returnWithCollections = false)
      {
         return repository.GetPackageById(new ID(id, AnswerOptions.WithCollection(returnWithCollections)));
      }

      /// <summary>
      /// Gets a Package by its GUID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="guid">The GUID to search for.</param>
      /// <param name="returnWithCollections">If true, the returned package will have its collections populated.</param>
      /// <returns>The Package with the specified GUID, or null if not found.</returns>
      public static Package GetPackageByGuid(this IRepository repository, string guid, bool returnWithCollections = false)
      {
         return repository.GetPackageByGuid(new Guid(guid, AnswerOptions.WithCollection(returnWithCollections)));
      }

      /// <summary>
      /// Gets the object currently selected in the Project Browser tree.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="returnWithCollections">If true, the returned object will have its collections populated.</param>
      /// <returns>The selected EAObject, or null if none is selected.</returns>
      public static EAObject GetTreeSelectedObject(this IRepository repository, bool returnWithCollections = false)
      {
         // This overload is reached only when a bool is passed explicitly; the parameterless call
         // uses AnswerOptions.Default.
         return repository.GetTreeSelectedObject(AnswerOptions.WithCollection(returnWithCollections));
      }

      /// <summary>
      /// Gets the Context Item, which is the element or diagram that was right-clicked
      /// to open the context menu.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="returnWithCollections">If true, the returned context item will have its collections populated.</param>
      /// <returns>The context item, or null if not available.</returns>
      public static EAObject GetContextItem(this IRepository repository, bool returnWithCollections = false)
      {
         return repository.GetContextItem(AnswerOptions.WithCollection(returnWithCollections));
      }

      /// <summary>
      /// Opens a Diagram in Enterprise Architect by its ID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="id">The ID of the diagram to open.</param>
      public static void OpenDiagram(this IRepository repository, int id)
      {
         // Diagram commands take a bare ID with no AnswerOptions, since nothing is returned.
         repository.OpenDiagram(new ID(id));
      }

      /// <summary>
      /// Closes a Diagram in Enterprise Architect by its ID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="id">The ID of the diagram to close.</param>
      public static void CloseDiagram(this IRepository repository, int id)
      {
         repository.CloseDiagram(new ID(id));
      }

      /// <summary>
      /// Reloads a Diagram in Enterprise Architect by its ID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="id">The ID of the diagram to reload.</param>
      public static void ReloadDiagram(this IRepository repository, int id)
      {
         repository.ReloadDiagram(new ID(id));
      }

      /// <summary>
      /// Saves a Diagram in Enterprise Architect by its ID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="id">The ID of the diagram to save.</param>
      public static void SaveDiagram(this IRepository repository, int id)
      {
         repository.SaveDiagram(new ID(id));
      }

      /// <summary>
      /// Reloads a Package in the Project Browser by its ID.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="id">The ID of the package to reload.</param>
      public static void ReloadPackage(this IRepository repository, int id)
      {
         repository.ReloadPackage(new ID(id));
      }

      /// <summary>
      /// Shows an object in the Project Browser, selecting and scrolling to its location.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="item">The identifiable object to show in the project view.</param>
      public static void ShowInProjectView(this IRepository repository, IIdentifiableObj item)
      {
         // The item is converted to a GuidItem, so the repository locates it by GUID whatever its
         // concrete type.
         repository.ShowInProjectView(item.ToGuidItem());
      }
      
      /// <summary>
      /// Clears text from the output window.
      /// </summary>
      /// <param name="repository">The IRepository instance to operate on.</param>
      /// <param name="name">The name of the output tab to clear.</param>
      public static void ClearOutput(this IRepository repository, string name)
      {
         repository.ClearOutput(OutputTab.WithName(name));
      }
   }
}
