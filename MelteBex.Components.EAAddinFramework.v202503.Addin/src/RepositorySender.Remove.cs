using MelteBex.Components.EAAddinFramework.v202503.Contracts;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository;
using Attribute = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Attribute;

namespace MelteBex.Components.EAAddinFramework.v202503.Addin;

public partial class RepositorySender
{
  /// <summary>
  /// Each typed remove converts its object to an EAObject and sends the same RemoveObj message.
  /// </summary>
  public class RemoveFunctions : IRemoveFunctions
  {
    private readonly RepositorySender mRepository;

    public RemoveFunctions(RepositorySender repository)
    {
      this.mRepository = repository;
    }
    #region Helpers
    /// <summary>
    /// Remove EA-object from repository.
    /// </summary>
    /// <param name="removeObj">Object to remove.</param>
    /// <returns>On success, false to fail.</returns>
    public bool Object(EAObject removeObj)
    {
      // The object is sent as given; its GUID and type decide what the host deletes.
      return this.mRepository.RemoveObj(removeObj);
    }

    /// <summary>
    /// Remove EA-attribute from repository.
    /// </summary>
    /// <param name="attribute">Attribute to remove.</param>
    /// <returns>On success, false to fail.</returns>
    public bool Attribute(Attribute attribute)
    {
      // ToEAObject turns the attribute into the generic shape RemoveObj takes; the host does the
      // rest.
      return this.mRepository.RemoveObj(attribute.ToEAObject());
    }

    /// <summary>
    /// Remove EA-connector from repository.
    /// </summary>
    /// <param name="connector">Connector to remove.</param>
    /// <returns>On success, false to fail.</returns>
    public bool Connector(Connector connector)
    {
      return this.mRepository.RemoveObj(connector.ToEAObject());
    }

    /// <summary>
    /// Remove EA-diagram from repository.
    /// </summary>
    /// <param name="diagram">Diagram to remove.</param>
    /// <returns>On success, false to fail.</returns>
    public bool Diagram(Diagram diagram)
    {
      return this.mRepository.RemoveObj(diagram.ToEAObject());
    }

    /// <summary>
    /// Remove EA-element from repository.
    /// </summary>
    /// <param name="element">Element to remove.</param>
    /// <returns>On success, false to fail.</returns>
    public bool Element(Element element)
    {
      return this.mRepository.RemoveObj(element.ToEAObject());
    }

    /// <summary>
    /// Remove EA-method from repository.
    /// </summary>
    /// <param name="method">Method to remove.</param>
    /// <returns>On success, false to fail.</returns>
    public bool Method(Method method)
    {
      return this.mRepository.RemoveObj(method.ToEAObject());
    }

    /// <summary>
    /// Remove EA-package from repository.
    /// </summary>
    /// <param name="package">Package to remove.</param>
    /// <returns>On success, false to fail.</returns>
    public bool Package(Package package)
    {
      // Only the package's identifying data goes out; what happens to its contents is decided by
      // the host.
      return this.mRepository.RemoveObj(package.ToEAObject());
    }
    #endregion
  }
}
