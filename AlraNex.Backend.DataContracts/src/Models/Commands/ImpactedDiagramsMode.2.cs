/*
 * Has two display modes; ShowDiagramsOnly is 0 and so the default.
 */
namespace AlraNex.Backend.DataContracts.Models.Commands
{
	public enum ImpactedDiagramsMode
	{
		ShowDiagramsOnly,
		ShowDiagramsWithImpactedElements,
	}
}
