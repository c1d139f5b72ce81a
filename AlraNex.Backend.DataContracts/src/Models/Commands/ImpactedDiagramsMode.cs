/*
 * Two modes: diagrams alone, or diagrams together with their impacted elements.
 */
namespace AlraNex.Backend.DataContracts.Models.Commands
{
    public enum ImpactedDiagramsMode
    {
        ShowDiagramsOnly,
        ShowDiagramsWithImpactedElements
    }
}
