/*
 * Per-session UI state: the recorded take commands, element and diagram filters, the perspective,
 * and which impacted element, diagram and sub-element is selected and expanded.
 */
using System.Collections.Generic;
using AlraNex.Backend.DataContracts.Models.Commands;

namespace AlraNex.Backend.DataContracts.Models.Configurations
{
    public class ClientSessionUIConfiguration
    {
        public ClientSessionUIConfiguration()
        {
            // Starts with an empty list so callers can append without a null check; the setter can
            // still replace it.
            TakeCommands = new List<TakeCommand>();
        }

        public List<TakeCommand> TakeCommands { get; set; }
        public string ImpactedElementsFilter { get; set; }
        public string ImpactedDiagramsFilter { get; set; }
        public PerspectiveEnum Perspective { get; set; }
        public bool NewSessionDialogThreeWayComparison { get; set; }
        public SelectedElement SelectedImpactedElement { get; set; }
        public SelectedElement SelectedImpactedDiagram { get; set; }
        public SelectedElement SelectedSubElement { get; set; }
    }
}
