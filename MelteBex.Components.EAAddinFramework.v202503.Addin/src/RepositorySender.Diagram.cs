using System.Collections.Generic;
using MelteBex.Components.EAAddinFramework.v202503.Contracts;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository;

namespace MelteBex.Components.EAAddinFramework.v202503.Addin;

public partial class RepositorySender
{
  /// <summary>
  /// Thin wrappers that turn model objects into ID requests for the current diagram's selection.
  /// </summary>
  public class DiagramFunctions : IDiagramFunctions
  {
    /// <summary>
    /// Held as the interface, so any IRepository can back these helpers, not only RepositorySender.
    /// </summary>
    private readonly IRepository mRepository;

    public DiagramFunctions(IRepository repository)
    {
      this.mRepository = repository;
    }

    #region Helpers
    /// <summary>
    /// Get the selected connector in the EA-diagram.
    /// </summary>
    /// <returns>Selected connector.</returns>
    public Connector GetSelectedConnector()
    {
      return this.mRepository.Diagram_GetSelectedConnector();
    }

    /// <summary>
    /// Set the selected connector.
    /// </summary>
    /// <param name="connector">Connector; only ID needed.</param>
    /// <returns>True if no connector is found or the objects were selected; otherwise false.</returns>
    public bool SetSelectedConnector(IEAIdObj connector)
    {
      // Only the connector's ID is sent, through ToId; its other fields are ignored.
      return this.mRepository.Diagram_SetSelectedConnector(connector.ToId());
    }

    /// <summary>
    /// Get selected elements from the EA-diagram.
    /// </summary>
    /// <returns>Collection of selected elements.</returns>
    public IdCollection GetSelectedObjects()
    {
      return this.mRepository.Diagram_GetSelectedObjects();
    }

    /// <summary>
    /// Set the selected elements.
    /// </summary>
    /// <param name="items">Items to select; only ID:s needed.</param>
    /// <returns>True if no objects are found or the objects were selected; otherwise false.</returns>
    public bool SetSelectedObjects(IEnumerable<INamedElement> items)
    {
      // Reduces the items to an ID collection, so only their IDs reach the host.
      return this.SetSelectedObjects(items.ToIdCollection());
    }

    /// <summary>
    /// Set a single object to select in diagram.
    /// </summary>
    /// <param name="item">Item to be selected.</param>
    /// <returns>True if objects can be selected, false otherwise.</returns>
    public bool SetSelectedObject(INamedElement item)
    {
      // A one-item array goes through the collection path, so single and multiple selection behave
      // the same.
      return this.SetSelectedObjects(new[] { item });
    }

    /// <summary>
    /// Set the objects to select in diagram.
    /// </summary>
    /// <param name="collection">Items to be selected.</param>
    /// <returns>True if objects can be selected, false otherwise.</returns>
    public bool SetSelectedObjects(IdCollection collection)
    {
      return this.mRepository.Diagram_SetSelectedObjects(collection);
    }
    #endregion
  }
}
