using System;

namespace MelteBex.WeltaTro.Contracts
{
    /// <summary>
    /// Constant names for references between model elements.
    /// </summary>
    public static class ReferenceConstant
    {
        /// <summary>
        /// For diagram objects (also for connectors).
        /// </summary>
        public const string DEFAULT_IMAGE = "DefaultImage";

        /// <summary>
        /// For [UML] Packages and [UML] Diagrams.
        /// </summary>
        public const string VIRTUALCONNECTORS = "VirtuallConnectors";

        /// <summary>
        /// For [UML] Packages and [UML] Diagrams.
        /// </summary>
        public const string REVERSE_UDPATE = "ReverseUpdate";

        /// <summary>
        /// For [UML] Class, [UML] Association, [UML] Attribute, [UML] Operand to Connector End, [UML] Operand to Operation.
        /// </summary>
        public const string TAGGED_VALUE_REFERENCE_REV = "TaggedValueReferenceRev";

        /// <summary>
        /// Every value in this class is a reference group name. The string value, not the constant
        /// name, is what gets stored and matched by AddReference, GetOutReferences and
        /// GetInReferences. Changing a value stops existing references from being found.
        /// </summary>
        public const string TAGGED_VALUE_REFERENCE_FWD = "TaggedValueReferenceFwd";

        /// <summary>
        /// The values here must stay distinct from one another, since two constants with the same
        /// string would merge their reference groups.
        /// </summary>
        public const string TAGGED_VALUE_REFERENCE_STRONG = "TaggedValueReferenceStrong";

        public const string TAGGED_VALUE_REFERENCE_FWD_WEAK = "TaggedValueReferenceFwdWeak";

        /// <summary>
        /// Separate group from the Fwd, Rev, Strong and FwdWeak variants. Lookups by one group name
        /// do not return the others.
        /// </summary>
        public const string TAGGED_VALUE_REFERENCE = "TaggedValueReference";

        /// <summary>
        /// For [UML] Class, [UML] Association, [UML] Attribute, [UML] Operand to Connector End, [UML] Operand to Operation.
        /// </summary>
        public const string DOPPELGANGER = "Doppelganger";

        public const string DIAGRAM_OBJECT_DEPENDENCY = "DiagramObjectDependency";

        public const string RELATED_ELEMENT = "RelatedElement";

        public const string XREF_OWNER = "XrefOwner";

        public const string CONNECTOR_DIAGRAM = "ConnectorDiagram";

        public const string ACTION_REQUEST = "ActionRequest";

        public const string ACTION_REPLY_VALUE = "ActionReplyValue";

        public const string ACTION_RETURN_INFORMATION = "ActionReturnInformation";

        public const string CHANGE_EVENT_REFERENCE = "ChangeEventReference";

        public const string TIME_EVENT_REFERENCE = "TimeEventReference";

        public const string SOURCE_CONNECTOR_END_OWNER = "SourceConnectorEndOwner";

        public const string TARGET_CONNECTOR_END_OWNER = "TargetConnectorEndOwner";

        public const string ASSOCIATION_CONNECTOR_END_OWNER = "AssociationConnectorEndOwner";

        /// <summary>
        /// For [UML] Stereotype.
        /// </summary>
        public const string STEREOTYPE_FQN = "StereotypeFqn";

        /// <summary>
        /// For [UML] Stereotype.
        /// </summary>
        public const string STEREOTYPE_EAGUID = "StereotypeEaGuid";

        public const string TAGGED_VALUE_OWNER = "TaggedValueOwner";

        public const string ALTERNATIVE_OWNER = "AlternativeOwner";

        public const string UPDATE_DIAGRAMOBJECTS = "UpdateDiagramobjects";

        public const string COMMENT_LINK = "CommentLink";

        public const string OWNER_ELEMENT = "OwnerElement";

        public const string DIAGRAM_INTEGRAL_FEATURE = "DiagramIntegralFeature";

        public const string DURATION_MIN = "DurationMin";

        public const string DURATION_MAX = "DurationMax";

        public const string EXPRESSION_MIN = "ExpressionMin";

        public const string EXPRESSION_MAX = "ExpressionMax";

        public const string OPERATION_METHOD = "OperationMethod";

        public const string CLIENT_END_OWNER = "ClientEndOwner";

        public const string SUPPLIER_END_OWNER = "SupplierEndOwner";

        public const string STEREOTYPE_INSTANCE_OWNER = "StereotypeInstanceOwner";

        public const string COLLABORATION_ASSOCIATION = "CollaborationAssociation";

        /// <summary>
        /// For UML Diagrams. Impact free.
        /// </summary>
        public const string VISUAL_DIAGRAM_OBJECT_LINK = "VisualDiagramObjectLink";

        /// <summary>
        /// Group name for references that carry a SysML-to-UML identifier mapping, kept as a string
        /// like every other group.
        /// </summary>
        public const string SYSML2UML_ID_MAPPING = "SysML2UmlIdMapping";

        public const string SYSML2_PROPERTY = "SysML2Property";
    }
}
