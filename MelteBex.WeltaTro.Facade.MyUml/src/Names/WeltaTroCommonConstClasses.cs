using MelteBex.DataModels.MyUml.Constants;

namespace MelteBex.WeltaTro.Facade.MyUml
{
    /// <summary>
    /// Property, tag and reference names written and read by the facade extensions. Names that stand
    /// for the same stored item share one value (e.g. a connector's sequence number is read and
    /// written under several of them).
    /// </summary>
    internal static class WeltaTroCommonConstClasses
    {
        // Tagged values are stored under their plain name, so they are looked up without profile.
        public const string PropTagValue = "";
        public const string PropSemanticStruct = "";

        public const string PropInfoTag = nameof(MyUmlExtBagName.PropertyKind);
        public const string PropExtensionElementType = nameof(MyUmlBagNamespace.MyUmlExt);

        public const string PropTrigger = "triggerId";
        public const string PropSourceElement = nameof(MyUmlReference.Source);
        public const string PropTargetElement = nameof(MyUmlReference.Target);
        public const string PropParentElement = nameof(MyUmlReference.Owner);
        public const string PropInformationFlowConveyed = "lconveyingClassifiers";
        public const string PropInformationFlowRealization = "abstraction";
        public const string PropRedefinedPropertyOfProperty = nameof(MyUmlReference.RedefinedProperty);
        public const string PropSubset = nameof(MyUmlReference.SubsettedProperty);
        public const string PropExtensionOwningDiagram = "Diagram";
        public const string DiagramPropCollaborationUse = "target";

        public const string AttributeExtensionElementType = "ExtensionElementType";
        public const string AttributeExtensionElementValue = "ExtensionElementValue";
        public const string SourceExtensionElementType = "ConnectorEnd";
        public const string MessageExtensionElementType = "Message";

        public const string AttributeDiagram = "Diagram";
        public const string AttributeSource = "Source";
        public const string AttributeTarget = "Target";
        public const string AttributeMessageLabel = "Label";
        public const string AttributeExtensionElementLabel = "Label";
        public const string AttributeVisibility = "Visibility";
        public const string AttributeMessageSort = "MessageSort";

        public const string PropWaypoints = "Waypoints";
        public const string WaypointValueFormat = "{0},{1};";

        // Sequence number of a connector on a sequence diagram.
        public const string ProReverseEngTypeVlaAndVertPositioning = "SequenceNumber";
        public const string ProVerticalPositioningNumIncr1 = "SequenceNumber";
        public const string AttributeColumn = "SequenceNumber";

        // Text carrying the vertical offset of a message arrow.
        public const string MermaidNameArrowBreakLine = "Mermaid_Name_Arrow_Break_Line";
        public const string ProReverseEngMsgPositioningTagItems = "Mermaid_Name_Arrow_Break_Line";
        public const string SuffixNameVertPosOriginal = "Mermaid_Name_Arrow_Break_Line";

        // Formats of the offset placed into (or replacing the number in) the arrow text.
        public const string cvrt_pos_cmp = "{0}";
        public const string cvrt_pos_var_alpha = "{0}";
    }
}
