/*
 * Defines ITypedObject, through which the identity contracts report their kind as an ObjectType
 * value, together with the enumeration of those kinds.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public interface ITypedObject
    {
        ObjectType ObjType { get; }
    }

    /// <summary>
    /// No member has an explicit value, so otNone is 0 and each later member is one more in
    /// declaration order: otElement is 4 and otPackage is 5. Inserting or reordering members shifts
    /// the numbers of every member after that point, which changes any kind stored or sent as an
    /// integer.
    /// </summary>
    public enum ObjectType
    {
        otNone,
        otProject,
        otRepository,
        otCollection,
        otElement,
        otPackage,
        otModel,
        otConnector,
        otDiagram,
        otRequirement,
        otScenario,
        otConstraint,
        otTaggedValue,
        otFile,
        otEffort,
        otMetric,
        otIssue,
        otRisk,
        otTest,
        otDiagramObject,
        otDiagramLink,
        otResource,
        otConnectorEnd,
        otAttribute,
        otMethod,
        otParameter,
        otClient,
        otAuthor,
        otDatatype,
        otStereotype,
        otTask,
        otTerm,
        otProjectIssues,
        otAttributeConstraint,
        otAttributeTag,
        otMethodConstraint,
        otMethodTag,
        otConnectorConstraint,
        otConnectorTag,
        otProjectResource,
        otReference,
        otRoleTag,
        otCustomProperty,
        otPartition,
        otTransition,
        otEventProperty,
        otEventProperties,
        otPropertyType,
        otProperties,
        otProperty,
        otSwimlaneDef,
        otSwimlanes,
        otSwimlane,
        otModelWatcher,
        otScenarioStep,
        otScenarioExtension,
        otParamTag,
        otProjectRole,
        otDocumentGenerator,
        otMailInterface,
        otSimulation,
        otTemplateBinding,
        otTemplateParameter,
        otSearchWindow,
        otSelection,
        otContext,
        otTypeInfoProperties,
        otTypeInfoProperty
    }
}
