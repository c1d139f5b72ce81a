#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.Contracts;
#endif

namespace MelteBex.WeltaTro.Converters;

/// <summary>
/// Base converter for converting UML model elements into WeltaTro elements.
/// </summary>
public partial class UmlTypeConverter<T> : ConverterBase where T : class
{
    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IOpaqueExpression and IUmlElement
    /// </summary>
    private bool Convert_OpaqueExpression_UmlElement(T element)
    {
        // Each step runs only when every step before it returned true. The first false stops the
        // chain, and the later steps, including the specific one, never run for this element.
        // Nothing here undoes what the earlier steps already did.
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_TypedElement(element)) return false;
        if (!Convert_ValueSpecification(element)) return false;

        // This specific step runs only after every step above has succeeded, so it can rely on
        // their results. Its own result becomes the result of the whole method.
        return Convert_OpaqueExpression(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IOperation and IUmlElement
    /// </summary>
    private bool Convert_Operation_UmlElement(T element)
    {
        // Operation repeats the step list of Convert_Reception_Reception in the same order. It
        // then adds Convert_OperationExt before the specific step. A change to one of these two
        // lists may need the same change in the other.
        if (!Convert_ParameterOwner(element)) return false;
        if (!Convert_TypedElement(element)) return false;
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_Feature(element)) return false;
        if (!Convert_BehavioralFeature(element)) return false;
        // Convert_OperationExt runs after the BehavioralFeature step and before Convert_Operation.
        // This gives the Operation step the extended data as its last prerequisite.
        if (!Convert_OperationExt(element)) return false;

        return Convert_Operation(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IOperationTemplateParameter and IOperationTemplateParameter
    /// </summary>
    private bool Convert_OperationTemplateParameter_OperationTemplateParameter(T element)
    {
        // This wrapper runs no shared steps. Its result is exactly that of
        // Convert_OperationTemplateParameter: true only when that step succeeds, false otherwise.
        if (Convert_OperationTemplateParameter(element)) return true;

        return false;
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IOutputPin and IUmlElement
    /// </summary>
    private bool Convert_OutputPin_UmlElement(T element)
    {
        // Convert_PinExt runs early, before the typed, named and node steps. The generic
        // Convert_Pin step runs only near the end, just before Convert_OutputPin.
        if (!Convert_MultiplicityElement(element)) return false;
        if (!Convert_PinExt(element)) return false;
        if (!Convert_TypedElement(element)) return false;
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_ActivityNode(element)) return false;
        if (!Convert_ObjectNode(element)) return false;
        if (!Convert_Pin(element)) return false;

        return Convert_OutputPin(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IPackage and IPackage
    /// </summary>
    private bool Convert_Package_Package(T element)
    {
        // These are the Package steps without the final Convert_Package.
        // Convert_Profile_UmlElement uses the same list and then calls Convert_Package as an extra
        // prerequisite.
        if (!Convert_DiagramOwner(element)) return false;
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;

        return Convert_Package(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IPackageImport and IPackageImport
    /// </summary>
    private bool Convert_PackageImport_PackageImport(T element)
    {
        // PackageImport, PackageMerge and ProtocolConformance run the same eight steps in the same
        // order. They differ only in their final specific step.
        if (!Convert_Directable(element)) return false;
        if (!Convert_Connection(element)) return false;
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_Relationship(element)) return false;
        // DirectedRelationship comes last among the shared steps, after Relationship, which runs
        // just before it.
        if (!Convert_DirectedRelationship(element)) return false;

        return Convert_PackageImport(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IPackageMerge and IPackageMerge
    /// </summary>
    private bool Convert_PackageMerge_PackageMerge(T element)
    {
        if (!Convert_Directable(element)) return false;
        if (!Convert_Connection(element)) return false;
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_Relationship(element)) return false;
        if (!Convert_DirectedRelationship(element)) return false;

        return Convert_PackageMerge(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IParameter and IParameter
    /// </summary>
    private bool Convert_Parameter_Parameter(T element)
    {
        if (!Convert_MultiplicityElement(element)) return false;
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_TypedElement(element)) return false;

        return Convert_Parameter(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IParameterSet and IParameterSet
    /// </summary>
    private bool Convert_ParameterSet_ParameterSet(T element)
    {
        // This wrapper has no shared steps and returns what Convert_ParameterSet returns.
        if (Convert_ParameterSet(element)) return true;

        return false;
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IPartDecomposition and IPartDecomposition
    /// </summary>
    private bool Convert_PartDecomposition_PartDecomposition(T element)
    {
        if (Convert_PartDecomposition(element)) return true;

        return false;
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IPort and IUmlElement
    /// </summary>
    private bool Convert_Port_UmlElement(T element)
    {
        // Port uses the full Property step list in the same order, followed by Convert_Property
        // itself. This means a Port element converts only if it would also convert as a Property.
        if (!Convert_ConnectionEnd(element)) return false;
        if (!Convert_PropertyExt(element)) return false;
        if (!Convert_ConnectableElement(element)) return false;
        if (!Convert_Feature(element)) return false;
        if (!Convert_MultiplicityElement(element)) return false;
        if (!Convert_TypedElement(element)) return false;
        if (!Convert_StructuralFeature(element)) return false;
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_DeploymentTarget(element)) return false;
        // Here Convert_Property is a prerequisite step. In Convert_Property_UmlElement it is the
        // final step.
        if (!Convert_Property(element)) return false;

        return Convert_Port(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IPrimitiveType and IUmlElement
    /// </summary>
    private bool Convert_PrimitiveType_UmlElement(T element)
    {
        // PrimitiveType runs the Classifier steps and then Convert_DataType. The DataType step
        // must succeed before Convert_PrimitiveType runs.
        if (!Convert_OperationOwner(element)) return false;
        if (!Convert_DiagramOwner(element)) return false;
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_TemplateableElement(element)) return false;
        if (!Convert_ClassifierPure(element)) return false;
        if (!Convert_Classifier(element)) return false;
        if (!Convert_DataType(element)) return false;

        return Convert_PrimitiveType(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IProfile and IUmlElement
    /// </summary>
    private bool Convert_Profile_UmlElement(T element)
    {
        // The steps before Convert_Package match Convert_Package_Package. A Profile therefore
        // converts only if it would also convert as a Package.
        if (!Convert_DiagramOwner(element)) return false;
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        // Convert_Package is a prerequisite here, so a failure in it makes the Profile conversion
        // fail.
        if (!Convert_Package(element)) return false;

        return Convert_Profile(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IProperty and IUmlElement
    /// </summary>
    private bool Convert_Property_UmlElement(T element)
    {
        // This list is shared with Convert_Port_UmlElement up to DeploymentTarget. Keep the two in
        // step when you edit either one.
        if (!Convert_ConnectionEnd(element)) return false;
        if (!Convert_PropertyExt(element)) return false;
        if (!Convert_ConnectableElement(element)) return false;
        if (!Convert_Feature(element)) return false;
        if (!Convert_MultiplicityElement(element)) return false;
        if (!Convert_TypedElement(element)) return false;
        if (!Convert_StructuralFeature(element)) return false;
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_DeploymentTarget(element)) return false;

        return Convert_Property(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IProtocolConformance and IProtocolConformance
    /// </summary>
    private bool Convert_ProtocolConformance_ProtocolConformance(T element)
    {
        if (!Convert_Directable(element)) return false;
        if (!Convert_Connection(element)) return false;
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_Relationship(element)) return false;
        if (!Convert_DirectedRelationship(element)) return false;

        return Convert_ProtocolConformance(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IProtocolStateMachine and IProtocolStateMachine
    /// </summary>
    private bool Convert_ProtocolStateMachine_ProtocolStateMachine(T element)
    {
        // This wrapper has no shared steps and returns what Convert_ProtocolStateMachine returns.
        if (Convert_ProtocolStateMachine(element)) return true;

        return false;
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IProtocolTransition and IProtocolTransition
    /// </summary>
    private bool Convert_ProtocolTransition_ProtocolTransition(T element)
    {
        // This wrapper has no shared steps and returns what Convert_ProtocolTransition returns.
        if (Convert_ProtocolTransition(element)) return true;

        return false;
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IPseudostate and IUmlElement
    /// </summary>
    private bool Convert_Pseudostate_UmlElement(T element)
    {
        // Pseudostate has only Vertex as its specific prerequisite, after the common named-element
        // steps.
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_Vertex(element)) return false;

        return Convert_Pseudostate(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IQualifierValue and IQualifierValue
    /// </summary>
    private bool Convert_QualifierValue_QualifierValue(T element)
    {
        // This wrapper has no shared steps and returns what Convert_QualifierValue returns.
        if (Convert_QualifierValue(element)) return true;

        return false;
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IRaiseExceptionAction and IRaiseExceptionAction
    /// </summary>
    private bool Convert_RaiseExceptionAction_RaiseExceptionAction(T element)
    {
        if (Convert_RaiseExceptionAction(element)) return true;

        return false;
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IReadExtentAction and IReadExtentAction
    /// </summary>
    private bool Convert_ReadExtentAction_ReadExtentAction(T element)
    {
        // ReadExtentAction, ReadIsClassifiedObjectAction and ReadSelfAction share these seven
        // action steps and differ only in the last call.
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_ActivityNode(element)) return false;
        if (!Convert_ExecutableNode(element)) return false;
        if (!Convert_Action(element)) return false;

        return Convert_ReadExtentAction(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IReadIsClassifiedObjectAction and IReadIsClassifiedObjectAction
    /// </summary>
    private bool Convert_ReadIsClassifiedObjectAction_ReadIsClassifiedObjectAction(T element)
    {
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_ActivityNode(element)) return false;
        if (!Convert_ExecutableNode(element)) return false;
        if (!Convert_Action(element)) return false;

        return Convert_ReadIsClassifiedObjectAction(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IReadLinkAction and IReadLinkAction
    /// </summary>
    private bool Convert_ReadLinkAction_ReadLinkAction(T element)
    {
        // This wrapper has no shared steps and returns what Convert_ReadLinkAction returns.
        if (Convert_ReadLinkAction(element)) return true;

        return false;
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IReadLinkObjectEndAction and IReadLinkObjectEndAction
    /// </summary>
    private bool Convert_ReadLinkObjectEndAction_ReadLinkObjectEndAction(T element)
    {
        if (Convert_ReadLinkObjectEndAction(element)) return true;

        return false;
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IReadLinkObjectEndQualifierAction and IReadLinkObjectEndQualifierAction
    /// </summary>
    private bool Convert_ReadLinkObjectEndQualifierAction_ReadLinkObjectEndQualifierAction(T element)
    {
        if (Convert_ReadLinkObjectEndQualifierAction(element)) return true;

        return false;
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IReadSelfAction and IReadSelfAction
    /// </summary>
    private bool Convert_ReadSelfAction_ReadSelfAction(T element)
    {
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_ActivityNode(element)) return false;
        if (!Convert_ExecutableNode(element)) return false;
        if (!Convert_Action(element)) return false;

        return Convert_ReadSelfAction(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IReadStructuralFeatureAction and IReadStructuralFeatureAction
    /// </summary>
    private bool Convert_ReadStructuralFeatureAction_ReadStructuralFeatureAction(T element)
    {
        // This list matches the plain action steps and adds Convert_StructuralFeatureAction before
        // the specific step.
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_ActivityNode(element)) return false;
        if (!Convert_ExecutableNode(element)) return false;
        if (!Convert_Action(element)) return false;
        if (!Convert_StructuralFeatureAction(element)) return false;

        return Convert_ReadStructuralFeatureAction(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IReadVariableAction and IReadVariableAction
    /// </summary>
    private bool Convert_ReadVariableAction_ReadVariableAction(T element)
    {
        // This list matches the plain action steps and adds Convert_VariableAction before the
        // specific step.
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_ActivityNode(element)) return false;
        if (!Convert_ExecutableNode(element)) return false;
        if (!Convert_Action(element)) return false;
        if (!Convert_VariableAction(element)) return false;

        return Convert_ReadVariableAction(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IRealization and IRealization
    /// </summary>
    private bool Convert_Realization_Realization(T element)
    {
        // Realization begins with Convert_TemplateBindingConnection, then runs the
        // directed-relationship steps. After those come Dependency and then Abstraction.
        // Abstraction must succeed before Convert_Realization runs.
        if (!Convert_TemplateBindingConnection(element)) return false;
        if (!Convert_Directable(element)) return false;
        if (!Convert_Connection(element)) return false;
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_Relationship(element)) return false;
        if (!Convert_DirectedRelationship(element)) return false;
        if (!Convert_Dependency(element)) return false;
        if (!Convert_Abstraction(element)) return false;

        return Convert_Realization(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IReception and IReception
    /// </summary>
    private bool Convert_Reception_Reception(T element)
    {
        // Reception shares its full list with Convert_Operation_UmlElement, but it has no
        // OperationExt step.
        if (!Convert_ParameterOwner(element)) return false;
        if (!Convert_TypedElement(element)) return false;
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_Feature(element)) return false;
        if (!Convert_BehavioralFeature(element)) return false;

        return Convert_Reception(element);
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IReclassifyObjectAction and IReclassifyObjectAction
    /// </summary>
    private bool Convert_ReclassifyObjectAction_ReclassifyObjectAction(T element)
    {
        // This wrapper has no shared steps and returns what Convert_ReclassifyObjectAction
        // returns.
        if (Convert_ReclassifyObjectAction(element)) return true;

        return false;
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IRedefinableTemplateSignature and IRedefinableTemplateSignature
    /// </summary>
    private bool Convert_RedefinableTemplateSignature_RedefinableTemplateSignature(T element)
    {
        if (Convert_RedefinableTemplateSignature(element)) return true;

        return false;
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IReduceAction and IReduceAction
    /// </summary>
    private bool Convert_ReduceAction_ReduceAction(T element)
    {
        if (Convert_ReduceAction(element)) return true;

        return false;
    }

    /// <summary>
    /// Converts a UML element with a fixed interface inheritance from IRegion and IUmlElement
    /// </summary>
    private bool Convert_Region_UmlElement(T element)
    {
        // Region has only VertexOwner as its specific prerequisite, after the common named-element
        // steps.
        if (!Convert_Connectable(element)) return false;
        if (!Convert_UmlElement(element)) return false;
        if (!Convert_NamedElementExt(element)) return false;
        if (!Convert_NamedElement(element)) return false;
        if (!Convert_VertexOwner(element)) return false;

        return Convert_Region(element);
    }
}
