/*
 * Declares producing HTML or a diagram string for one branch and one merge entry.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Interfaces;

public interface IDiagramService
{
	string GenerateHtml(Branch branch, MergeEntry diagramMergeEntry);

	string GenerateDiagram(Branch branch, MergeEntry diagramMergeEntry);
}
