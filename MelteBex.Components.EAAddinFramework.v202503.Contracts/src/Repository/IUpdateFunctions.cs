/*
 * Contract for updating repository objects, where each call reports a bool. Object, Parameters,
 * Property and TaggedValues take the same ObjUpdate, ParametersUpdate, PropertyUpdate and
 * TaggedValuesUpdate request types as IRepository's Update_ calls.
 */
using System;
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository
{
    public interface IUpdateFunctions
    {
        bool Attribute(Attribute attribute);
        bool Connector(Connector connector);
        bool Diagram(Diagram diagram);
        bool Element(Element element);
        bool Method(Method method);
        bool Object(ObjUpdate updateObj);
        bool Package(Package package);
        bool Parameter(string parentGuid, IEnumerable<Parameter> parameters);
        bool Parameter(string parentGuid, Parameter parameter);
        bool Parameters(ParametersUpdate parameters);
        bool Property(PropertyUpdate property);
        /// <summary>
        /// tagNote defaults to null in each overload that has it. A call with a parent and two
        /// strings binds to the overload without a tag argument, because this one needs an
        /// IIdentifiableObj as its second argument.
        /// </summary>
        bool TaggedValue(ITaggedObject parent, IIdentifiableObj tag, string tagName, string tagValue,
            string tagNote = null);
        bool TaggedValue(ITaggedObject parent, string tagName, string tagValue, string tagNote = null);
        bool TaggedValue(ITaggedObject parent, TaggedValue taggedValue);
        bool TaggedValue(string parentGuid, ObjectType parentObjType, string tagName, string tagValue,
            string tagNote = null);
        bool TaggedValue(string parentGuid, ObjectType parentObjType, TaggedValue taggedValue);
        bool TaggedValues(string parentGuid, ObjectType parentObjType, IEnumerable<TaggedValue> taggedValues);
        bool TaggedValues(TaggedValuesUpdate taggedValues);
        bool UpdateConnector(Connector connector);
    }
}
