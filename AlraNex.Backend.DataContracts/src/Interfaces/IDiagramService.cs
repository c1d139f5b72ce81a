/*
 * Contract that renders a diagram's merge entry, as seen from one branch, into an HTML string.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.DataContracts.Interfaces
{
    public interface IDiagramService
    {
        string GenerateHtml(Branch branch, MergeEntry diagramMergeEntry);
    }
}
