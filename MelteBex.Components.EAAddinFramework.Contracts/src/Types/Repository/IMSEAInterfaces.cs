using System;
using System.Collections.Generic;
using System.Linq;

using MelteBex.Components.EAAddinFramework.Contracts;
using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository
{
    /// <summary>
    /// This interface describes functions used to manipulate a repository or model.
    /// </summary>
    public interface IUpdateFunctions
    {

        /// <summary>
        /// Updates an attribute with the specified details.
        /// </summary>
        /// <param name="attribute">The attribute details to update.</param>
        /// <returns>
        /// Returns <c>true</c> if the attribute is updated successfully; otherwise, <c>false</c>.
        /// </returns>
        bool Attribute(Types.Attribute attribute);

        /// <summary>
        /// Updates the specified connector in the model.
        /// </summary>
        /// <param name="connector">The connector to update.</param>
        /// <returns>
        /// Returns <c>true</c> if the update is successful; otherwise, <c>false</c>.
        /// </returns>
        bool Connector(Connector connector);

        /// <summary>
        /// Updates the specified diagram in the model.
        /// </summary>
        /// <param name="diagram">The diagram to update.</param>
        /// <returns>
        /// Returns true if the update is successful; otherwise, false.
        /// </returns>
        bool Diagram(Diagram diagram);

        /// <summary>
        /// Updates the specified element in the model.
        /// </summary>
        /// <param name="element">The element to update.</param>
        /// <returns>
        /// Returns <c>true</c> if the update is successful; otherwise, <c>false</c>.
        /// </returns>
        bool Element(Element element);

        /// <summary>
        /// Updates the specified method in the model.
        /// </summary>
        /// <param name="method">The method to update.</param>
        /// <returns>
        /// Returns <c>true</c> if the update is successful; otherwise, <c>false</c>.
        /// </returns>
        bool Method(Method method);

        /// <summary>
        /// Updates the properties of an object.
        /// </summary>
        /// <param name="updateObj">The updated object containing the new values.</param>
        /// <returns>
        /// Returns <c>true</c> if the object was successfully updated; otherwise, <c>false</c>.
        /// </returns>
        bool Object(ObjUpdate updateObj);

        /// <summary>
        /// Updates the specified package in the model.
        /// </summary>
        /// <param name="package">The package to update.</param>
        /// <returns>
        /// Returns <c>true</c> if the update is successful; otherwise, <c>false</c>.
        /// </returns>
        bool Package(Package package);

        /// <summary>
        /// Updates a collection of parameters for the specified GUID.
        /// </summary>
        /// <param name="parentGuid">Unique identifier of the parent element</param>
        /// <param name="parameters">The collection of parameters to update.</param>
        /// <returns>
        /// Results are <c>true</c> if the parameters were updated successfully; otherwise; <c>false</c>.
        /// </returns>
        bool Parameter(string parentGuid, IEnumerable<Parameter> parameters);

        /// <summary>
        /// Updates a parameter for a given GUID.
        /// </summary>
        /// <param name="parentGuid">Unique identifier of the parent element</param>
        /// <param name="parameter">The parameter to update.</param>
        /// <returns>
        /// Returns <c>true</c> if the parameter was successfully updated; otherwise, <c>false</c>.
        /// </returns>
        bool Parameter(string parentGuid, Parameter parameter);

        /// <summary>
        /// Updates a set of parameters.
        /// </summary>
        /// <param name="parameters">The parameters to update.</param>
        /// <returns>
        /// Results are <c>true</c> if the parameters were successfully updated; otherwise; <c>false</c>.
        /// </returns>
        bool Parameters(ParametersUpdate parameters);

        /// <summary>
        /// Updates a property with the specified details.
        /// </summary>
        /// <param name="property">The property details to update.</param>
        /// <returns>
        /// Returns <c>true</c> if the property is updated successfully; otherwise, <c>false</c>.
        /// </returns>
        bool Property(PropertyUpdate property);

        /// <summary>
        /// Updates the connector with the specified values.
        /// </summary>
        /// <param name="connector">The connector with updated values.</param>
        /// <returns>
        /// Returns <c>true</c> if the connector is successfully updated; otherwise, <c>false</c>.
        /// </returns>
        bool UpdateConnector(Connector connector);

        /// <summary>
        /// Updates a tagged value for an object.
        /// </summary>
        /// <param name="parent">
        /// The tagged object to update.
        /// </param>
        /// <param name="tag">
        /// The ID object of the tag to update.
        /// </param>
        /// <param name="tagName">
        /// The name of the tagged value.
        /// </param>
        /// <param name="tagValue">
        /// The value of the tagged value.
        /// </param>
        /// <param name="tagNote">
        /// The optional note/description of the tagged value.
        /// </param>
        /// <returns>
        /// Results are <c>true</c> if the tagged value was successfully updated; otherwise; <c>false</c>.
        /// </returns>
        bool TaggedValue(ITaggedObject parent, IIdentifiableObj tag, string tagName, string tagValue, string tagNote = null);

        /// <summary>
        /// Updates the tagged value of an element.
        /// </summary>
        /// <param name="parent">
        /// The tagged object to update.
        /// </param>
        /// <param name="tagName">
        /// The name of the tagged value.
        /// </param>
        /// <param name="tagValue">
        /// The value of the tagged value.
        /// </param>
        /// <param name="tagNote">
        /// The optional note/description of the tagged value.
        /// </param>
        /// <returns>
        /// Results are <c>true</c> if the tagged value was successfully updated; otherwise; <c>false</c>.
        /// </returns>
        bool TaggedValue(ITaggedObject parent, string tagName, string tagValue, string tagNote = null);

        /// <summary>
        /// Updates the tagged value of an element.
        /// </summary>
        /// <param name="parent">
        /// The parent object of the tag, provided as typed tagged object.
        /// </param>
        /// <param name="taggedValue">
        /// The tag to update.
        /// </param>
        /// <returns>
        /// Results are <c>true</c> if the tagged value was successfully updated; otherwise; <c>false</c>.
        /// </returns>
        bool TaggedValue(ITaggedObject parent, TaggedValue taggedValue);

        /// <summary>
        /// Updates the tagged value of an element.
        /// </summary>
        /// <param name="parentGuid">
        /// The GUID of the tagged object to update.
        /// </param>
        /// <param name="parentObjType">
        /// The type of the tagged object.
        /// </param>
        /// <param name="tagName">
        /// The name of the tagged value
        /// </param>
        /// <param name="tagValue">
        /// The tagged value.
        /// </param>
        /// <param name="tagNote">
        /// The optional note/description of the tagged value.
        /// </param>
        /// <returns>
        /// Result is <c>true</c> if the tagged value was updated; otherwise; <c>false</c>.
        /// </returns>
        bool TaggedValue(string parentGuid, ObjectType parentObjType, string tagName, string tagValue, string tagNote = null);

        /// <summary>
        /// Updates the tagged value of an element.
        /// </summary>
        /// <param name="parentGuid">
        /// The GUID of the parent object to update
        /// </param>
        /// <param name="parentObjType">
        /// Type of the parent object the tag belongs to
        /// </param>
        /// <param name="taggedValue">
        /// The tag to be added
        /// </param>
        /// <returns>
        /// Result is <c>true</c> if the tagged value was updated; otherwise; <c>false</c>.
        /// </returns>
        bool TaggedValue(string parentGuid, ObjectType parentObjType, TaggedValue taggedValue);

        /// <summary>
        /// Updates a set of tagged values of an element.
        /// </summary>
        /// <param name="parentGuid">Unique identifier of the parent object to create
        /// </param>
        /// <param name="parentObjType">
        /// Type of the parent object the tag belongs to
        /// </param>
        /// <param name="taggedValues">
        /// The tags to be added
        /// </param>
        /// <returns>
        /// Result is <c>true</c> if the tagged values were updated; otherwise; <c>false</c>.
        /// </returns>
        bool TaggedValues(string parentGuid, ObjectType parentObjType, IEnumerable<TaggedValue> taggedValues);

        /// <summary>
        /// Updates a set of tagged values of an element.
        /// </summary>
        /// <param name="taggedValues">
        /// All relevant information about the tag operation
        /// </param>
        /// <returns>
        /// Result is <c>true</c> if the tagged values were updated; otherwise; <c>false</c>.
        /// </returns>
        bool TaggedValues(TaggedValuesUpdate taggedValues);

    }

    /// <summary>
    /// Represents an interface with basic add function to add objects into a repository or model.
    /// </summary>
    public interface IAddFunctions
    {

        /// <summary>
        /// Creates a new attribute for a specified parent object.
        /// </summary>
        /// <param name="parent">The parent object as a typed object with Guid.</param>
        /// <param name="name">The name of the attribute.</param>
        /// <param name="type">The type of the attribute.</param>
        /// <returns>An object that can be used to access the new attribute.</returns>
        IIdentifiableObj Attribute(IIdentifiableObj parent, string name, string type);

        /// <summary>
        /// Creates a new attribute for a specified parent object.
        /// </summary>
        /// <param name="parentGuid">The GUID of the parent object.</param>
        /// <param name="parentObj">The parent object type: An element or a connector</param>
        /// <param name="name">The name of the attribute.</param>
        /// <param name="type">The type of the attribute.</param>
        /// <returns>An object that can be used to access the new attribute.</returns>
        IIdentifiableObj Attribute(string parentGuid, ObjectType parentObj, string name, string type);
     
        /// <summary>
        /// Creates a new connector for the specified parent item.
        /// </summary>
        /// <param name="parent">
        /// The typed object specifying the source end of the new connector.
        /// </param>
        /// <param name="name">
        /// The name of the connector.
        /// </param>
        /// <param name="type">
        /// The type of the connector, provided as string.
        /// </param>
        /// <returns>
        /// An object that can be used to access the new connector.
        /// </returns>
        IIdentifiableObj Connector(IIdentifiableObj parent, string name, string type);

        /// <summary>
        /// Creates a new connector for the specified parent item.
        /// </summary>
        /// <param name="parentGuid">
        /// The GUID of the parent object (source of the connector)
        /// </param>
        /// <param name="parentObj">
        /// The type of the parent object. Possible values are otPackage, or otElement
        /// </param>
        /// <param name="name">
        /// The name of the connector
        /// </param>
        /// <param name="type">
        /// The type of the connector, provided as string
        /// </param>
        /// <returns>
        /// An object that can be used to access the new connector.
        /// </returns>
        IIdentifiableObj Connector(string parentGuid, ObjectType parentObj, string name, string type);

        /// <summary>
        /// Creates a new diagram for the specified parent item.
        /// </summary>
        /// <param name="parent">
        /// The typed object specifying the parent of the new diagram.
        /// </param>
        /// <param name="name">
        /// The name of the diagram.
        /// </param>
        /// <param name="type">
        /// The type of the diagram, provided as string.
        /// </param>
        /// <returns>
        /// An object that can be used to access the new diagram.
        /// </returns>
        IIdentifiableObj Diagram(IIdentifiableObj parent, string name, string type);

        /// <summary>
        /// Creates a new diagram for the specified parent item.
        /// </summary>
        /// <param name="parentGuid">
        /// The GUID of the parent object of the new diagram.
        /// </param>
        /// <param name="parentObj">
        /// The type of the parent object in EA terms.
        /// </param>
        /// <param name="name">
        /// The name of the diagram.
        /// </param>
        /// <param name="type">
        /// The type of the diagram, provided as string.
        /// </param>
        /// <returns>
        /// An object that can be used to access the new diagram.
        /// </returns>
        IIdentifiableObj Diagram(string parentGuid, ObjectType parentObj, string name, string type);

        /// <summary>
        /// Creates a new element within a specified parent object.
        /// </summary>
        /// <param name="parent">The parent object of the new element.</param>
        /// <param name="name">The name of the new element.</param>
        /// <param name="type">The type of the new element.</param>
        /// <returns>
        /// An object that can be used to access the new element.
        /// </returns>
        IIdentifiableObj Element(IIdentifiableObj parent, string name, string type);

        /// <summary>
        /// Creates a new element within a specified parent object.
        /// </summary>
        /// <param name="parentGuid">The GUID of the parent object.</param>
        /// <param name="parentObj">The type of the parent object.</param>
        /// <param name="name">The name of the new element.</param>
        /// <param name="type">The type of the new element.</param>
        /// <returns>
        /// An object that can be used to access the new element.
        /// </returns>
        IIdentifiableObj Element(string parentGuid, ObjectType parentObj, string name, string type);

        /// <summary>
        /// Creates a new method for the specified parent object.
        /// </summary>
        /// <param name="parent">The parent object for the new method.</param>
        /// <param name="name">The name of the new method.</param>
        /// <param name="type">The type of the new method.</param>
        /// <returns>An object that can be used to access the new method.</returns>
        IIdentifiableObj Method(IIdentifiableObj parent, string name, string type);

        /// <summary>
        /// Creates a new method for the specified parent object.
        /// </summary>
        /// <param name="parentGuid">The GUID of the parent object.</param>
        /// <param name="parentObj">
        /// The type of the parent object. Possible values are otElement
        /// </param>
        /// <param name="name">The name of the new method.</param>
        /// <param name="type">The type of the new method.</param>
        /// <returns>An object that can be used to access the new method.</returns>
        IIdentifiableObj Method(string parentGuid, ObjectType parentObj, string name, string type);

        /// <summary>
        /// Creates a new package for the specified parent object.
        /// </summary>
        /// <param name="parent">The parent object for the new package.</param>
        /// <param name="name">The name of the new package.</param>
        /// <param name="type">The type of the new package.</param>
        /// <returns>An object that can be used to access the new package.</returns>
        IIdentifiableObj Package(IIdentifiableObj parent, string name, string type);

        /// <summary>
        /// Creates a new package for the specified parent object.
        /// </summary>
        /// <param name="parentGuid">
        /// The GUID of the parent object.
        /// </param>
        /// <param name="parentObj">
        /// The type of the parent object. Possible values are otPackage, or otModel.
        /// </param>
        /// <param name="name">
        /// The name of the new package.
        /// </param>
        /// <param name="type">
        /// The type of the new package. Possible types are "Package" or "Model"
        /// </param>
        /// <returns>
        /// An object that can be used to access the new package.
        /// </returns>
        IIdentifiableObj Package(string parentGuid, ObjectType parentObj, string name, string type);

        /// <summary>
        /// Creates a new parameter for the specified parent object.
        /// </summary>
        /// <param name="parent">The parent object for the new parameter.</param>
        /// <param name="name">The name of the new parameter.</param>
        /// <param name="type">The type of the new parameter.</param>
        /// <returns>An object that can be used to access the new parameter.</returns>
        IIdentifiableObj Parameter(IIdentifiableObj parent, string name, string type);

        /// <summary>
        /// Creates a new parameter for the specified parent object.
        /// </summary>
        /// <param name="parentGuid">The GUID of the parent object.</param>
        /// <param name="parentObj">
        /// The type of the parent object. Possible values are otMethod, otNone
        /// </param>
        /// <param name="name">The name of the new parameter.</param>
        /// <param name="type">The type of the new parameter.</param>
        /// <returns>An object that can be used to access the new parameter.</returns>
        IIdentifiableObj Parameter(string parentGuid, ObjectType parentObj, string name, string type);

        /// <summary>
        /// Creates a new tagged value for the specified parent object.
        /// </summary>
        /// <param name="parent">The parent object for the new tagged value.</param>
        /// <param name="name">The name of the new tagged value.</param>
        /// <param name="type">The type of the new tagged value.</param>
        /// <returns>An object that can be used to access the new tagged value.</returns>
        IIdentifiableObj TaggedValue(IIdentifiableObj parent, string name, string type);

        /// <summary>
        /// Creates a new tagged value for the specified parent object.
        /// </summary>
        /// <param name="parentGuid">The GUID of the parent object.</param>
        /// <param name="parentObj">
        /// The type of the parent object.
        /// </param>
        /// <param name="name">The name of the new tagged value.</param>
        /// <param name="type">The type of the new tagged value.</param>
        /// <returns>An object that can be used to access the new tagged value.</returns>
        IIdentifiableObj TaggedValue(string parentGuid, ObjectType parentObj, string name, string type);
    }

    /// <summary>
    /// Represents an interface with basic remove function to remove objects from a repository or model.
    /// </summary>
    public interface IRemoveFunctions
    {

        /// <summary>
        /// Removes the specified attribute from the object.
        /// </summary>
        /// <param name="attribute">The attribute to remove.</param>
        /// <returns>
        /// Returns <c>true</c> if the attribute is successfully removed; otherwise, <c>false</c>.
        /// </returns>
        bool Attribute(Types.Attribute attribute);

        /// <summary>
        /// Removes a connector from the object.
        /// </summary>
        /// <param name="connector">The connector to remove.</param>
        /// <returns>
        /// Returns <c>true</c> if the connector was removed successfully; otherwise, <c>false</c>.
        /// </returns>
        bool Connector(Connector connector);

        /// <summary>
        /// Removes the specified diagram from the object.
        /// </summary>
        /// <param name="diagram">The diagram to be removed.</param>
        /// <returns>
        /// Returns <c>true</c> if the diagram is successfully removed; otherwise, <c>false</c>.
        /// </returns>
        bool Diagram(Diagram diagram);

        /// <summary>
        /// Removes the specified element.
        /// </summary>
        /// <param name="element">The element to be removed.</param>
        /// <returns>
        /// Returns <c>true</c> if the element is successfully removed; otherwise, <c>false</c>.
        /// </returns>
        bool Element(Element element);

        /// <summary>
        /// Removes the specified method from the object.
        /// </summary>
        /// <param name="method">The method to be removed.</param>
        /// <returns>
        /// Returns <c>true</c> if the method is successfully removed; otherwise, <c>false</c>.
        /// </returns>
        bool Method(Method method);

        /// <summary>
        /// Removes the specified EA object from the object.
        /// </summary>
        /// <param name="removeObj">The EA object to be removed.</param>
        /// <returns>
        /// Returns <c>true</c> if the EA object was removed successfully; otherwise, <c>false</c>.
        /// </returns>
        bool Object(EAObject removeObj);

        /// <summary>
        /// Removes the specified package.
        /// </summary>
        /// <param name="package">The package to be removed.</param>
        /// <returns>
        /// Returns <c>true</c> if the package is successfully removed; otherwise, <c>false</c>.
        /// </returns>
        bool Package(Package package);

    }

    /// <summary>
    /// Represents an interface with full capabilities to manage defined object in a repository.
    /// </summary>
    public interface IExtendedRepository : IRepository
    {
        /// <summary>
        /// Gets an object which serves access to all Add function of the repository
        /// </summary>
        IAddFunctions Add { get; }

        /// <summary>
        /// Gets an object which serves access to all Remove function of the repository
        /// </summary>
        IRemoveFunctions Remove { get; }

        /// <summary>
        /// Gets an object which serves access to all Update function of the repository
        /// </summary>
        IUpdateFunctions Update { get; }

        /// <summary>
        /// Gets an object which serves access to diagram functions of the repository
        /// </summary>
        IDiagramFunctions Diagram { get; }

	}

    /// <summary>
    /// Represents an interface with capabilities to manage a diagram in the currently opened repository.
    /// </summary>
    public interface IDiagramFunctions
    {
        /// <summary>
        /// Gets the connector currently selected in the current diagram.
        /// </summary>
        /// <returns>
        /// The selected connector, or <c>null</c> if no connector is selected.
        /// </returns>
        Connector GetSelectedConnector();

        /// <summary>
        /// Gets the currently selected objects.
        /// </summary>
        /// <returns>
        /// A collection of selected objects as IDs.
        /// </returns>
        IdCollection GetSelectedObjects();

        /// <summary>
        /// Sets the specified connector as the selected connector.
        /// </summary>
        /// <returns>
        /// Returns <c>true</c> if the selection is successful; otherwise, <c>false</c>.
        /// </returns>
        bool SetSelectedConnector(IEAIdObj connector);

        /// <summary>
        /// Selects a named element in the open diagram.
        /// </summary>
        /// <param name="item">
        /// The named element to select. Must be a diagram object, otherwise nothing happens.
        /// </param>
        /// <returns>
        /// Returns <c>true</c> if the element was successfully selected; otherwise, <c>false</c>.
        /// </returns>
        bool SetSelectedObject(INamedElement item);

        /// <summary>
        /// Selects the specified collection of objects in the diagram.
        /// </summary>
        /// <param name="collection">Collection of ID objects to select.</param>
        /// <returns>Returns <c>true</c> if the selection was successful; otherwise, <c>false</c>.</returns>
        bool SetSelectedObjects(IdCollection collection);

        /// <summary>
        /// Sets the selected objects based on the provided collection.
        /// </summary>
        /// <param name="items">The collection of objects to be selected.</param>
        /// <returns>
        /// Returns <c>true</c> if the selection is successfully set; otherwise, <c>false</c>.
        /// </returns>
        bool SetSelectedObjects(IEnumerable<INamedElement> items);
    }
}
