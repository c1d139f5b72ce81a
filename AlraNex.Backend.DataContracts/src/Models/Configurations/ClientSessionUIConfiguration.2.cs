using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Configurations
{
    /// <summary>
    /// Client-side state that is restored when a session dialog opens: the queued workflow steps,
    /// the filter texts, the perspective and the pre-selected elements.
    /// </summary>
    public class ClientSessionUIConfiguration
    {
        /// <summary>
        /// List of WorkflowActions that will be executed after the dialog is loaded
        /// </summary>
        [DataMember(Name = "workflowActions")]
        public List<WorkflowAction> WorkflowActions { get; set; }

        /// <summary>
        /// Text filer for the impacted elements
        /// </summary>
        [DataMember(Name = "impactedElementsFilter")]
        public string ImpactedElementsFilter { get; set; }

        /// <summary>
        /// Text filer for the impacted diagrams
        /// </summary>
        [DataMember(Name = "impactedDiagramsFilter")]
        public string ImpactedDiagramsFilter { get; set; }

        /// <summary>
        /// Pre-selected perspective. "merge" by default
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [DataMember(Name = "perspective	")]
        public PerspectiveEnum Perspective { get; set; }

        /// <summary>
        /// Automatically set all three-way comparisons (true) or all two-way comparisons (false) in the new-session dialog.
        /// </summary>
        [DataMember(Name = "newSessionDialogThreeWayComparison")]
        public Boolean NewSessionDialogThreeWayComparison { get; set; }


        /// <summary>
        /// This selecfed element will be pre-selected when the session is restored from a last state
        /// </summary>
        [DataMember(Name = "selectedImpactedElement")]
        public SelectedElement SelectedImpactedElement { get; set; }

        /// <summary>
        /// This selecfed diagram will be pre-selected when the session is restored from a last state
        /// </summary>
        [DataMember(Name = "selectedImpactedDiagram")]
        public SelectedElement SelectedImpactedDiagram { get; set; }

        /// <summary>
        /// This selecfed sub element will be pre-selected when the session is restored from a last state
        /// </summary>
        [DataMember(Name = "selectedSubElement")]
        public SelectedElement SelectedSubElement { get; set; }

        /// <summary>
        /// The workflow list starts empty rather than null, so callers can add steps or iterate
        /// without a null check. Deserialization can still replace it with whatever the payload
        /// holds.
        /// </summary>
        public ClientSessionUIConfiguration()
        {
            this.WorkflowActions = new List<WorkflowAction>();
        }
    }
}
