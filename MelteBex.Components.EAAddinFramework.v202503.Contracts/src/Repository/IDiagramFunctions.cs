/*
 * Contract for diagram selection. It reads the selected connector or object IDs, and sets the
 * selection by one connector, one element, an IdCollection or a sequence of elements.
 */
using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository
{
    public interface IDiagramFunctions
    {
        Connector GetSelectedConnector();
        IdCollection GetSelectedObjects();
        bool SetSelectedConnector(IEAIdObj connector);
        bool SetSelectedObject(INamedElement item);
        bool SetSelectedObjects(IdCollection collection);
        bool SetSelectedObjects(IEnumerable<INamedElement> items);
    }
}
