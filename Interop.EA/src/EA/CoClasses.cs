// Coclass interfaces and enums of the EA type library that the pieces here lack, declared as an
// interop assembly declares them: a coclass interface names the object EA hands out and carries
// the members of its dual interface. There is no COM here; they let the add-in code compile and
// let EA's stand-in implement them.
namespace EA
{
    public interface Repository : IDualRepository { }
    public interface Element : IDualElement { }
    public interface Package : IDualPackage { }
    public interface Diagram : IDualDiagram { }
    public interface DiagramObject : IDualDiagramObject { }
    public interface DiagramLink : IDualDiagramLink { }
    public interface Connector : IDualConnector { }
    public interface Collection : IDualCollection { }
    public interface Attribute : IDualAttribute { }
    public interface Method : IDualMethod { }
    public interface Parameter : IDualParameter { }
    public interface TaggedValue : IDualTaggedValue { }
    public interface AttributeTag : IDualAttributeTag { }
    public interface ConnectorTag : IDualConnectorTag { }
    public interface MethodTag : IDualMethodTag { }
    public interface ParamTag : IDualParamTag { }
    public interface Project : IDualProject { }
    public interface EventProperties : _EventProperties { }
    public interface EventProperty : IEventProperty { }
    public interface Stereotype : IDualStereotype { }
    public interface Requirement : IDualRequirement { }
    public interface Resource : IDualResource { }
    public interface Risk : IDualRisk { }
    public interface RoleTag : IDualRoleTag { }
    public interface Scenario : IDualScenario { }
    public interface ScenarioExtension : IDualScenarioExtension { }
    public interface ScenarioStep : IDualScenarioStep { }
    public interface SearchWindow : IDualSearchWindow { }
    public interface SecurityUser : IDualSecurityUser { }
    public interface Simulation : IDualSimulation { }
    public interface Reference : IDualReference { }
    public interface PropertiesTab : IDualPropertiesTab { }
    public interface SysMLPlotter : IDualSysMLPlotter { }
    public interface Client : IDualClient { }
    public interface ElementGrid : IDualElementGrid { }
    public interface FeatureLink : IDualFeatureLink { }
    public interface File : IDualFile { }
    public interface ModelWatcher : IModelWatcher { }
    public interface Swimlane : ISwimlane { }
    public interface CMDataNode : ICMDataNode { }
    public interface SchemaComposer : IEADualSchemaComposer { }
    public interface SchemaProfile : IEADualSchemaProfile { }
    public interface SchemaType : IEADualSchemaType { }
    public interface SchemaTypeEnum : IEADualSchemaTypeEnum { }
    public interface SchemaProperty : IEADualSchemaProperty { }
    public interface SchemaPropEnum : IEADualSchemaPropEnum { }
    public interface SchemaNamespaceEnum : IEADualSchemaNamespaceEnum { }
    public interface IEASchemaPropEnum : IEADualSchemaPropEnum { }
    public interface ModelType : IEADualModelType { }
    public interface ModelTypeEnum : IEADualModelTypeEnum { }
    public interface Chart : IDualChart { }
    public interface ChartAxis : IDualChartAxis { }
    public interface ChartSeries : IDualChartSeries { }
    public interface ChartDataValue : IDualChartDataValue { }
    public interface ChartDiagram3D : IDualChartDiagram3D { }
    public interface ChartFormatSeries : IDualChartFormatSeries { }
    public interface ChartDataLabelOptions : IChartDataLabelOptions { }

    // Objects whose members no code here calls; EA hands them out as opaque references.
    public interface SchemaNamespace { }
    public interface CodeObject { }
    public interface TypeInfoProperty { }
    public interface DiagramEditor { }
    public interface DocumentGenerator { }

    public enum EAEditionTypes
    {
        piLite = -1,
        piDesktop = 0,
        piProfessional = 1,
        piCorporate = 2,
        piBusiness = 3,
        piSystemEng = 4,
        piUltimate = 5,
    }

    public enum CreateModelType
    {
        cmEAPFromBase = 0,
        cmEAPFromSQLRepository = 1,
    }

    public enum ReloadType
    {
        rtNone = 0,
        rtEntireModel = 1,
        rtPackage = 2,
        rtElement = 3,
    }

    // Enums whose member names and values EA defines and no code here uses: they pass through as
    // the tool's numbers.
    public enum MessageFlag { }
    public enum ContextLocation { }
    public enum ChartAxisType { }
}
