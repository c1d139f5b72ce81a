using MelteBex.Components.EAAddinFramework.v202503.Contracts;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository;

namespace MelteBex.Components.EAAddinFramework.v202503.Addin;

public partial class RepositorySender
{
  /// <summary>
  /// Builds Add messages that differ only in NewObjType; the parent is given either as an object or
  /// as a GUID and type pair.
  /// </summary>
  public class AddFunctions : IAddFunctions
  {
    private readonly RepositorySender mRepository;
    public AddFunctions(RepositorySender repository)
    {
      this.mRepository = repository;
    }
    #region Helpers

    /// <summary>
    /// Add new attribute.
    /// </summary>
    /// <param name="parent">Parent object.</param>
    /// <param name="name">New name.</param>
    /// <param name="type">New type.</param>
    /// <returns>The added object or null.</returns>
    public IIdentifiableObj Attribute(IIdentifiableObj parent, string name, string type)
    {
      // Only the parent's Guid and ObjType are sent; any other parent data is ignored.
      return this.Attribute(parent.Guid, parent.ObjType, name, type);
    }

    /// <summary>
    /// Add new attribute.
    /// </summary>
    /// <param name="parentGuid">Parent GUID.</param>
    /// <param name="parentObj">Parent obj-type.</param>
    /// <param name="name">New name.</param>
    /// <param name="type">New type.</param>
    /// <returns>The added object or null.</returns>
    public IIdentifiableObj Attribute(string parentGuid, ObjectType parentObj, string name, string type)
    {
      // The answer is passed back unchecked, so a failed add reaches the caller as whatever the
      // host returned, including null.
      return mRepository.Add_New(new Add
      {
        ParentGuid = parentGuid,
        ParentObjType = parentObj,
        Name = name,
        Type = type,
        NewObjType = ObjectType.otAttribute
      });
    }

    /// <summary>
    /// Add new connector.
    /// </summary>
    /// <param name="parent">Parent object.</param>
    /// <param name="name">New name.</param>
    /// <param name="type">New type.</param>
    /// <returns>The added object or null.</returns>
    public IIdentifiableObj Connector(IIdentifiableObj parent, string name, string type)
    {
      return this.Connector(parent.Guid, parent.ObjType, name, type);
    }

    /// <summary>
    /// Add new connector.
    /// </summary>
    /// <param name="parentGuid">Parent GUID.</param>
    /// <param name="parentObj">Parent obj-type.</param>
    /// <param name="name">New name.</param>
    /// <param name="type">New type.</param>
    /// <returns>The added object or null.</returns>
    public IIdentifiableObj Connector(string parentGuid, ObjectType parentObj, string name, string type)
    {
      // This sends Add_New with the connector type, not the Add_Connector message, so it only
      // carries a parent, a name and a type.
      return mRepository.Add_New(new Add
      {
        ParentGuid = parentGuid,
        ParentObjType = parentObj,
        Name = name,
        Type = type,
        NewObjType = ObjectType.otConnector
      });
    }

    /// <summary>
    /// Add new diagram.
    /// </summary>
    /// <param name="parent">Parent object.</param>
    /// <param name="name">New name.</param>
    /// <param name="type">New type.</param>
    /// <returns>The added object or null.</returns>
    public IIdentifiableObj Diagram(IIdentifiableObj parent, string name, string type)
    {
      return this.Diagram(parent.Guid, parent.ObjType, name, type);
    }

    /// <summary>
    /// Add new diagram.
    /// </summary>
    /// <param name="parentGuid">Parent GUID.</param>
    /// <param name="parentObj">Parent obj-type.</param>
    /// <param name="name">New name.</param>
    /// <param name="type">New type.</param>
    /// <returns>The added object or null.</returns>
    public IIdentifiableObj Diagram(string parentGuid, ObjectType parentObj, string name, string type)
    {
      // Name and Type are sent as given; whether a diagram type string is valid is decided by the
      // host.
      return mRepository.Add_New(new Add
      {
        ParentGuid = parentGuid,
        ParentObjType = parentObj,
        Name = name,
        Type = type,
        NewObjType = ObjectType.otDiagram
      });
    }

    /// <summary>
    /// Add new element.
    /// </summary>
    /// <param name="parent">Parent object.</param>
    /// <param name="name">New name.</param>
    /// <param name="type">New type.</param>
    /// <returns>The added object or null.</returns>
    public IIdentifiableObj Element(IIdentifiableObj parent, string name, string type)
    {
      return this.Element(parent.Guid, parent.ObjType, name, type);
    }

    /// <summary>
    /// Add new element.
    /// </summary>
    /// <param name="parentGuid">Parent GUID.</param>
    /// <param name="parentObj">Parent obj-type.</param>
    /// <param name="name">New name.</param>
    /// <param name="type">New type.</param>
    /// <returns>The added object or null.</returns>
    public IIdentifiableObj Element(string parentGuid, ObjectType parentObj, string name, string type)
    {
      // An element needs a parent that can hold elements; that is checked by the host, not here.
      return mRepository.Add_New(new Add
      {
        ParentGuid = parentGuid,
        ParentObjType = parentObj,
        Name = name,
        Type = type,
        NewObjType = ObjectType.otElement
      });
    }

    /// <summary>
    /// Add new method.
    /// </summary>
    /// <param name="parent">Parent object.</param>
    /// <param name="name">New name.</param>
    /// <param name="type">New type.</param>
    /// <returns>The added object or null.</returns>
    public IIdentifiableObj Method(IIdentifiableObj parent, string name, string type)
    {
      return this.Method(parent.Guid, parent.ObjType, name, type);
    }

    /// <summary>
    /// Add new method.
    /// </summary>
    /// <param name="parentGuid">Parent GUID.</param>
    /// <param name="parentObj">Parent obj-type.</param>
    /// <param name="name">New name.</param>
    /// <param name="type">New type.</param>
    /// <returns>The added object or null.</returns>
    public IIdentifiableObj Method(string parentGuid, ObjectType parentObj, string name, string type)
    {
      // A method's parent type is not checked on this side; the host accepts or rejects it.
      return mRepository.Add_New(new Add
      {
        ParentGuid = parentGuid,
        ParentObjType = parentObj,
        Name = name,
        Type = type,
        NewObjType = ObjectType.otMethod
      });
    }

    /// <summary>
    /// Add new package.
    /// </summary>
    /// <param name="parent">Parent object.</param>
    /// <param name="name">New name.</param>
    /// <param name="type">New type.</param>
    /// <returns>The added object or null.</returns>
    public IIdentifiableObj Package(IIdentifiableObj parent, string name, string type)
    {
      return this.Package(parent.Guid, parent.ObjType, name, type);
    }

    /// <summary>
    /// Add new package.
    /// </summary>
    /// <param name="parentGuid">Parent GUID.</param>
    /// <param name="parentObj">Parent obj-type.</param>
    /// <param name="name">New name.</param>
    /// <param name="type">New type.</param>
    /// <returns>The added object or null.</returns>
    public IIdentifiableObj Package(string parentGuid, ObjectType parentObj, string name, string type)
    {
      // Package creation uses the same message shape, so a package type string is passed even if
      // the host does not need one.
      return mRepository.Add_New(new Add
      {
        ParentGuid = parentGuid,
        ParentObjType = parentObj,
        Name = name,
        Type = type,
        NewObjType = ObjectType.otPackage
      });
    }

    /// <summary>
    /// Add new parameter.
    /// </summary>
    /// <param name="parent">Parent object.</param>
    /// <param name="name">New name.</param>
    /// <param name="type">New type.</param>
    /// <returns>The added object or null.</returns>
    public IIdentifiableObj Parameter(IIdentifiableObj parent, string name, string type)
    {
      return this.Parameter(parent.Guid, parent.ObjType, name, type);
    }

    /// <summary>
    /// Add new parameter.
    /// </summary>
    /// <param name="parentGuid">Parent GUID.</param>
    /// <param name="parentObj">Parent obj-type.</param>
    /// <param name="name">New name.</param>
    /// <param name="type">New type.</param>
    /// <returns>The added object or null.</returns>
    public IIdentifiableObj Parameter(string parentGuid, ObjectType parentObj, string name, string type)
    {
      // The new parameter's type string is sent as given in Type.
      return mRepository.Add_New(new Add
      {
        ParentGuid = parentGuid,
        ParentObjType = parentObj,
        Name = name,
        Type = type,
        NewObjType = ObjectType.otParameter
      });
    }

    /// <summary>
    /// Add new tagged value.
    /// </summary>
    /// <param name="parent">Parent object.</param>
    /// <param name="name">New name.</param>
    /// <param name="type">New type.</param>
    /// <returns>The added object or null.</returns>
    public IIdentifiableObj TaggedValue(IIdentifiableObj parent, string name, string type)
    {
      return this.TaggedValue(parent.Guid, parent.ObjType, name, type);
    }

    /// <summary>
    /// Add new tagged value.
    /// </summary>
    /// <param name="parentGuid">Parent GUID.</param>
    /// <param name="parentObj">Parent obj-type.</param>
    /// <param name="name">New name.</param>
    /// <param name="type">New type.</param>
    /// <returns>The added object or null.</returns>
    public IIdentifiableObj TaggedValue(string parentGuid, ObjectType parentObj, string name, string type)
    {
      // For a tagged value, Type carries the second string as given; no value field is set on
      // creation.
      return mRepository.Add_New(new Add
      {
        ParentGuid = parentGuid,
        ParentObjType = parentObj,
        Name = name,
        Type = type,
        NewObjType = ObjectType.otTaggedValue
      });
    }

    #endregion
  }
}
