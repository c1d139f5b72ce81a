/*
 * Contract for creating repository objects. Each of eight kinds (attribute, connector, diagram,
 * element, method, package, parameter, tagged value) has two overloads: one takes the parent as an
 * IIdentifiableObj, the other takes the parent's Guid string plus its ObjectType. Every overload
 * takes a name and a type string and returns an IIdentifiableObj.
 */
using System;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository
{
    public interface IAddFunctions
    {
        IIdentifiableObj Attribute(IIdentifiableObj parent, string name, string type);
        /// <summary>
        /// The string overloads take the parent's ObjectType explicitly, whereas in the object
        /// overloads that value is already available through the parent's ObjType.
        /// </summary>
        IIdentifiableObj Attribute(string parentGuid, ObjectType parentObj, string name, string type);
        IIdentifiableObj Connector(IIdentifiableObj parent, string name, string type);
        IIdentifiableObj Connector(string parentGuid, ObjectType parentObj, string name, string type);
        IIdentifiableObj Diagram(IIdentifiableObj parent, string name, string type);
        IIdentifiableObj Diagram(string parentGuid, ObjectType parentObj, string name, string type);
        IIdentifiableObj Element(IIdentifiableObj parent, string name, string type);
        IIdentifiableObj Element(string parentGuid, ObjectType parentObj, string name, string type);
        IIdentifiableObj Method(IIdentifiableObj parent, string name, string type);
        IIdentifiableObj Method(string parentGuid, ObjectType parentObj, string name, string type);
        IIdentifiableObj Package(IIdentifiableObj parent, string name, string type);
        IIdentifiableObj Package(string parentGuid, ObjectType parentObj, string name, string type);
        IIdentifiableObj Parameter(IIdentifiableObj parent, string name, string type);
        IIdentifiableObj Parameter(string parentGuid, ObjectType parentObj, string name, string type);
        IIdentifiableObj TaggedValue(IIdentifiableObj parent, string name, string type);
        IIdentifiableObj TaggedValue(string parentGuid, ObjectType parentObj, string name, string type);
    }
}
