using System.Collections.Generic;
using MelteBex.Components.EAAddinFramework.v202503.Contracts;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository;
using Attribute = MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Attribute;

namespace MelteBex.Components.EAAddinFramework.v202503.Addin;

public partial class RepositorySender
{
  /// <summary>
  /// Typed updates become ObjUpdate, TaggedValuesUpdate or ParametersUpdate messages before they
  /// are sent.
  /// </summary>
  public class UpdateFunctions : IUpdateFunctions
  {
    private readonly RepositorySender mRepository;
    public UpdateFunctions(RepositorySender repository)
    {
      this.mRepository = repository;
    }
    #region Helpers
    /// <summary>
    /// Update EA-object to repository.
    /// </summary>
    /// <param name="updateObj">Object with updated properties.</param>
    /// <returns>False to fail, True on success.</returns>
    public bool Object(ObjUpdate updateObj)
    {
      return this.mRepository.Update_Object(updateObj);
    }

    /// <summary>
    /// Update EA-attribute to repository.
    /// </summary>
    /// <param name="attribute">Attribute with updated properties.</param>
    /// <returns>False to fail, True on success.</returns>
    public bool Attribute(Attribute attribute)
    {
      // The whole object is converted with ToUpdate, so every field it carries is sent, not only
      // the changed ones.
      return this.mRepository.Update_Object(attribute.ToUpdate());
    }

    /// <summary>
    /// Update EA-connector to repository.
    /// </summary>
    /// <param name="connector">Connector with updated properties.</param>
    /// <returns>False to fail, True on success.</returns>
    public bool Connector(Connector connector)
    {
      return this.mRepository.Update_Object(connector.ToUpdate());
    }

    /// <summary>
    /// Update EA-connector to repository.
    /// </summary>
    /// <param name="connector">Connector with updated properties.</param>
    /// <returns>False to fail, True on success.</returns>
    public bool UpdateConnector(Connector connector)
    {
      // Same request as Connector, kept under a second name.
      return this.mRepository.Update_Object(connector.ToUpdate());
    }

    /// <summary>
    /// Update EA-diagram to repository.
    /// </summary>
    /// <param name="diagram">Diagram with updated properties.</param>
    /// <returns>False to fail, True on success.</returns>
    public bool Diagram(Diagram diagram)
    {
      return this.mRepository.Update_Object(diagram.ToUpdate());
    }

    /// <summary>
    /// Update EA-element to repository.
    /// </summary>
    /// <param name="element">Element with updated properties.</param>
    /// <returns>False to fail, True on success.</returns>
    public bool Element(Element element)
    {
      return this.mRepository.Update_Object(element.ToUpdate());
    }

    /// <summary>
    /// Update EA-method to repository.
    /// </summary>
    /// <param name="method">Method with updated properties.</param>
    /// <returns>False to fail, True on success.</returns>
    public bool Method(Method method)
    {
      return this.mRepository.Update_Object(method.ToUpdate());
    }

    /// <summary>
    /// Update EA-package to repository.
    /// </summary>
    /// <param name="package">Package with updated properties.</param>
    /// <returns>False to fail, True on success.</returns>
    public bool Package(Package package)
    {
      return this.mRepository.Update_Object(package.ToUpdate());
    }

    /// <summary>
    /// Update EA-property to repository.
    /// </summary>
    /// <param name="property">Property update message.</param>
    /// <returns>False to fail, True on success.</returns>
    public bool Property(PropertyUpdate property)
    {
      return this.mRepository.Update_Property(property);
    }

    /// <summary>
    /// Update tagged values of a parent (i.e. limited to attribute, element, method and package).
    /// </summary>
    /// <param name="parentGuid">Parent guid.</param>
    /// <param name="parentObjType">Parent object type.</param>
    /// <param name="taggedValues">New tagged values.</param>
    /// <returns>True if successful, false otherwise.</returns>
    public bool TaggedValues(string parentGuid, ObjectType parentObjType, IEnumerable<TaggedValue> taggedValues)
    {
      // The whole enumeration goes out in one TaggedValuesUpdate message for one parent.
      return this.TaggedValues(taggedValues.ToUpdate(parentGuid, parentObjType));
    }

    /// <summary>
    /// Update 1 tag value of a parent (i.e. limited to attribute, element, method and package).
    /// </summary>
    /// <param name="parent">Parent object.</param>
    /// <param name="tag">Tag object.</param>
    /// <param name="tagName">Tag REAL name.</param>
    /// <param name="tagValue">Tag value.</param>
    /// <param name="tagNote">Tag note (optional).</param>
    /// <returns>True if successful; otherwise false.</returns>
    public bool TaggedValue(ITaggedObject parent, IIdentifiableObj tag, string tagName, string tagValue, string? tagNote = null)
    {
      // The tag's Guid picks which existing tag value is updated; the name and value given here
      // replace the stored ones.
      var taggedValue = new TaggedValue { Guid = tag.Guid, Name = tagName, Value = tagValue };
      // A null note leaves Notes unset, so callers can change the value without sending a note; an
      // empty string is still sent.
      if (tagNote != null)
      {
        taggedValue.Notes = tagNote;
      }
      return this.TaggedValue(parent, taggedValue);
    }

    /// <summary>
    /// Update 1 tag value of a parent (i.e. limited to attribute, element, method and package).
    /// </summary>
    /// <param name="parent">Parent object.</param>
    /// <param name="tagName">Tag name.</param>
    /// <param name="tagValue">Tag value.</param>
    /// <param name="tagNote">Tag note (optional).</param>
    /// <returns>True if successful; otherwise false.</returns>
    public bool TaggedValue(ITaggedObject parent, string tagName, string tagValue, string? tagNote = null)
    {
      return this.TaggedValue(parent.Guid, parent.ObjType, tagName, tagValue, tagNote);
    }

    /// <summary>
    /// Update 1 tag value of a parent (i.e. limited to attribute, element, method and package).
    /// </summary>
    /// <param name="parentGuid">Parent guid.</param>
    /// <param name="parentObjType">Parent object type.</param>
    /// <param name="tagName">Tag name.</param>
    /// <param name="tagValue">Tag value.</param>
    /// <param name="tagNote">Tag note (optional).</param>
    /// <returns>True if successful; otherwise false.</returns>
    public bool TaggedValue(string parentGuid, ObjectType parentObjType, string tagName, string tagValue, string? tagNote = null)
    {
      // ToTag builds a tag value without a GUID, so it is identified by name only.
      return this.TaggedValue(parentGuid, parentObjType, MessageExtensions.ToTag(tagName, tagValue, tagNote));
    }

    /// <summary>
    /// Update 1 tag value of a parent (i.e. limited to attribute, element, method and package).
    /// </summary>
    /// <param name="parent">Parent object.</param>
    /// <param name="taggedValue">Tagged value.</param>
    /// <returns>True if successful; otherwise false.</returns>
    public bool TaggedValue(ITaggedObject parent, TaggedValue taggedValue)
    {
      // A single tag value is still sent as a TaggedValuesUpdate, so every single-tag overload
      // ends in the same message.
      return this.TaggedValues(taggedValue.ToUpdate(parent.Guid, parent.ObjType));
    }

    /// <summary>
    /// Update 1 tag value of a parent (i.e. limited to attribute, element, method and package).
    /// </summary>
    /// <param name="parentGuid">Parent GUID.</param>
    /// <param name="parentObjType">Parent object type.</param>
    /// <param name="taggedValue">Tagged value.</param>
    /// <returns>True if successful, false otherwise.</returns>
    public bool TaggedValue(string parentGuid, ObjectType parentObjType, TaggedValue taggedValue)
    {
      return this.TaggedValues(taggedValue.ToUpdate(parentGuid, parentObjType));
    }

    /// <summary>
    /// Update tagged values to repository.
    /// </summary>
    /// <param name="taggedValues">Tagged values update message.</param>
    /// <returns>False to fail, True on success.</returns>
    public bool TaggedValues(TaggedValuesUpdate taggedValues)
    {
      return this.mRepository.Update_TaggedValues(taggedValues);
    }

    /// <summary>
    /// Update 1 parameter to repository.
    /// </summary>
    /// <param name="parentGuid">Parent GUID.</param>
    /// <param name="parameter">Parameter value.</param>
    /// <returns>True to success.</returns>
    public bool Parameter(string parentGuid, Parameter parameter)
    {
      // Only a parent GUID is sent with the parameter; there is no object type here, unlike tagged
      // values.
      return this.mRepository.Update_Parameters(parameter.ToUpdate(parentGuid));
    }

    /// <summary>
    /// Update parameters to repository.
    /// </summary>
    /// <param name="parentGuid">Parent GUID.</param>
    /// <param name="parameters">Parameter value.</param>
    /// <returns>True to success.</returns>
    public bool Parameter(string parentGuid, IEnumerable<Parameter> parameters)
    {
      // All given parameters go out in one message for the same parent.
      return this.mRepository.Update_Parameters(parameters.ToUpdate(parentGuid));
    }

    /// <summary>
    /// Update parameters to repository.
    /// </summary>
    /// <param name="parameters">Update parameters message.</param>
    /// <returns>False to fail, True on success.</returns>
    public bool Parameters(ParametersUpdate parameters)
    {
      return this.mRepository.Update_Parameters(parameters);
    }
    #endregion
  }
}
