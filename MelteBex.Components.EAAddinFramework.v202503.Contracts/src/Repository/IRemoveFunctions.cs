/*
 * Contract for removing repository objects: one bool-returning method per kind, plus Object for a
 * general EAObject.
 */
using System;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository
{
    public interface IRemoveFunctions
    {
        bool Attribute(Attribute attribute);
        bool Connector(Connector connector);
        bool Diagram(Diagram diagram);
        bool Element(Element element);
        bool Method(Method method);
        bool Object(EAObject removeObj);
        bool Package(Package package);
    }
}
