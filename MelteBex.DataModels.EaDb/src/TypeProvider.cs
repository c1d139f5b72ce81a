using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using MelteBex.DataModels.EaDb.Exceptions;

namespace MelteBex.DataModels.EaDb;

public static class TypeProvider
{
    public const string KERML_NAMESPACE_PREFIX = "KerML::";   // KerML not SysML because Enterprise Architect reports the name of the imported library to KerML, too.
    public const string SYSML_NAMESPACE_PREFIX = "SysML::";

    /// <summary>
    /// Keys combine database columns with dashes. Several keys map to the same kind, and the
    /// mapping is not one-to-one. This dictionary and the next are never written after
    /// initialisation, so concurrent reads need no lock.
    /// </summary>
    private static readonly IDictionary<string, AllEaTypes> myCachedComplexTypes  = new Dictionary<string, AllEaTypes>
    {
        { "Abstraction-unspecified", AllEaTypes.Abstraction },
        { "Aggregation", AllEaTypes.Aggregation },
        { "Aggregation-Composite", AllEaTypes.Composition },
        { "Aggregation-Shared", AllEaTypes.Aggregation },
        { "Assembly", AllEaTypes.Assembly },
        { "Association", AllEaTypes.Association },
        { "Association-Directed", AllEaTypes.Association },
        { "CommunicationPath", AllEaTypes.CommunicationPath },
        { "Connector", AllEaTypes.Connector },
        { "Connector-CallAssemblyConnector", AllEaTypes.Connector },
        { "Delegate", AllEaTypes.Delegate },
        { "Dependency", AllEaTypes.Dependency },
        { "Deployment", AllEaTypes.Deployment },
        { "Extension", AllEaTypes.Extension },
        { "Generalization", AllEaTypes.Generalization },
        { "InformationFlow", AllEaTypes.InformationFlow },
        { "SysML::ControlValue", AllEaTypes.Instantiation },
        { "SysML::invoke", AllEaTypes.InterruptFlow },
        { "SysML::succession", AllEaTypes.ControlFlow },
        { "Manifest", AllEaTypes.Manifest },
        { "Nesting", AllEaTypes.Nesting },
        { "NoteLink", AllEaTypes.NoteLink },
        { "ObjectFlow", AllEaTypes.ObjectFlow },
        { "PackageImport", AllEaTypes.PackageImport },   //EA def. type is 'Package'
        { "PackageImport-<<import>>", AllEaTypes.PackageImport },
        { "PackageMerge", AllEaTypes.PackageMerge },
        { "Realisation", AllEaTypes.Realisation },
        { "Sequence", AllEaTypes.Sequence },
        { "StateFlow", AllEaTypes.StateFlow },
        { "Substitution", AllEaTypes.Substitution },
        { "TemplateBinding", AllEaTypes.TemplateBinding },
        { "Usage", AllEaTypes.Usage },
        { "UseCaseLink", AllEaTypes.UseCaseLink },
        { "UseCaseLink-<<extends>>", AllEaTypes.Extends },
        { "UseCaseLink-<<include>>", AllEaTypes.Includes }
    };

    /// <summary>
    /// Keys follow the pattern objectType-ntype-stereotype, tried as built in CalculateEaType.
    /// Spelling variants such as "Synchronisation" and "Synchronization" both need entries, because
    /// matching is exact and case-sensitive.
    /// </summary>
    private static readonly IDictionary<string, AllEaTypes> myCachedObjectTypes = new Dictionary<string, AllEaTypes>
    {
        { "Association-Shared", AllEaTypes.Association },
        { "Class-Class", AllEaTypes.Class },
        { "Class-Interface", AllEaTypes.Interface },
        { "Component-Component", AllEaTypes.Component },
        { "DataStore", AllEaTypes.DataStore },
        { "Object", AllEaTypes.Object },
        { "DataType", AllEaTypes.DataType },
        { "PrimitiveType", AllEaTypes.PrimitiveType },
        { "Enum", AllEaTypes.Enumeration },
        { "Enumeration-Enumeration", AllEaTypes.Enumeration },
        { "Enumeration", AllEaTypes.Enumeration },
        { "ValueType", AllEaTypes.ValueType },
        { "Signal", AllEaTypes.Signal },
        { "Port", AllEaTypes.Port },
        { "Part", AllEaTypes.Part },
        { "Port-ProvidedInterface", AllEaTypes.ProvidedInterface },
        { "Port-RequiredInterface", AllEaTypes.RequiredInterface },
        { "SysML::Requirement", AllEaTypes.Requirement },
        { "Change", AllEaTypes.Change },
        { "Defect", AllEaTypes.Defect },
        { "Issue", AllEaTypes.Issue },
        { "SysML::Feature", AllEaTypes.Feature },
        { "SysML::Risk", AllEaTypes.Risk },
        { "SysML::Task", AllEaTypes.Task },
        { "SysML::TestCase", AllEaTypes.Test },
        { "SysML::Block", AllEaTypes.Entity },
        { "SysML::boundaryDomain", AllEaTypes.Class },
        { "SysML::controlDomain", AllEaTypes.Class },
        { "SysML::entityDomain", AllEaTypes.Class },
        { "SysML::GUIElement", AllEaTypes.GUIElement },
        { "SysML::Screen", AllEaTypes.Screen },
        { "SysML::UMLDiagram", AllEaTypes.UMLDiagram },
        { "Text", AllEaTypes.Text },
        { "DiagramFrame", AllEaTypes.DiagramFrame },
        { "InformationItem", AllEaTypes.InformationItem },
        { "Boundary", AllEaTypes.Boundary },
        { "Note", AllEaTypes.Note },
        { "Constraint", AllEaTypes.Constraint },
        { "Artifact-Artifact", AllEaTypes.Artifact },
        { "Artifact", AllEaTypes.Artifact },
        { "Actor", AllEaTypes.Actor },
        { "Collaboration", AllEaTypes.Collaboration },
        { "Collaboration-Occurrence", AllEaTypes.CollaborationOccurrence },
        { "UseCase", AllEaTypes.UseCase },
        { "Node", AllEaTypes.Node },
        { "Node-Device", AllEaTypes.Device },
        { "Node-ExecutionEnvironment", AllEaTypes.ExecutionEnvironment },
        { "Node-DeploymentSpecification", AllEaTypes.DeploymentSpecification },
        { "State", AllEaTypes.State },
        { "State-ConnectionPointReference", AllEaTypes.StateMachine },
        { "StateNode", AllEaTypes.StateNode },
        { "StateNode-DeepHistory", AllEaTypes.DeepHistory },
        { "StateNode-ExitPoint", AllEaTypes.ExitPoint },
        { "StateNode-Exit", AllEaTypes.ExitPoint },
        { "StateNode-EntryPoint", AllEaTypes.EntryPoint },
        { "StateNode-Entry", AllEaTypes.EntryPoint },
        { "StateNode-TerminatePseudoState", AllEaTypes.Terminate },
        { "StateNode-ChoicePseudoState", AllEaTypes.Choice },
        { "StateNode-JunctionPseudoState", AllEaTypes.Junction },
        { "StateNode-SynchPseudoState", AllEaTypes.Synchronization },
        { "StateNode-ShallowHistoryPseudoState", AllEaTypes.ShallowHistory },
        { "StateNode-FinalState", AllEaTypes.FinalState },
        { "StateNode-InitialPseudoState", AllEaTypes.Initial },
        { "State-StartPoint", AllEaTypes.EntryPoint },
        { "State-EndPoint", AllEaTypes.ExitPoint },
        { "State-StateMachine", AllEaTypes.StateMachine },
        { "StateMachine", AllEaTypes.StateMachine },
        { "StateMachine-Protocol", AllEaTypes.StateMachine },
        { "StateMachine-Protocol-StartPoint", AllEaTypes.StateMachine },
        { "StateMachine-Protocol-EndPoint", AllEaTypes.StateMachine },
        { "StateMachine-StateMachine", AllEaTypes.StateMachine },
        { "Trigger", AllEaTypes.Trigger },
        { "Synchronization", AllEaTypes.Synchronization },
        { "Synchronisation", AllEaTypes.Synchronization },
        { "SyncBar", AllEaTypes.Region },
        { "Action", AllEaTypes.Action },
        { "Action-Pin", AllEaTypes.ActionPin },
        { "ObjectNode-ObjectNode", AllEaTypes.ObjectNode },
        { "ObjectNode-SequenceNode", AllEaTypes.SequenceNode },
        { "Activity", AllEaTypes.Activity },
        { "Activity-Parameter", AllEaTypes.ActivityParameter },
        { "ActivityPartition", AllEaTypes.ActivityPartition },
        { "ConditionalNode", AllEaTypes.ConditionalNode },
        { "CentralBufferNode", AllEaTypes.CentralBufferNode },
        { "Decision", AllEaTypes.Decision },
        { "Event", AllEaTypes.Event },
        { "Event-Accept", AllEaTypes.Event },
        { "Event-Send", AllEaTypes.Event },
        { "Event-Time", AllEaTypes.Event },
        { "ExceptionHandler", AllEaTypes.ExceptionHandler },
        { "ExpansionRegion", AllEaTypes.ExpansionRegion },
        { "InterruptibleActivityRegion", AllEaTypes.InterruptibleActivityRegion },
        { "MergeNode", AllEaTypes.MergeNode },
        { "LoopNode", AllEaTypes.LoopNode },
        { "ObjectNode", AllEaTypes.ObjectNode },
        { "Initial", AllEaTypes.ActivityInitial },
        { "ActivityFinal", AllEaTypes.ActivityFinal },
        { "FlowFinal", AllEaTypes.FlowFinal },
        { "StructuredActivityNode", AllEaTypes.StructuredActivityNode },
        { "Gate", AllEaTypes.Gate },
        { "MessageEndpoint", AllEaTypes.MessageEndpoint },
        { "InteractionState", AllEaTypes.InteractionState },
        { "Interaction-InteractionState", AllEaTypes.InteractionState },
        { "Interaction", AllEaTypes.Interaction },
        { "InteractionOccurrence", AllEaTypes.InteractionOccurrence },
        { "InteractionFragment", AllEaTypes.InteractionFragment },
        { "Frame", AllEaTypes.TimeLine },
        { "SeqFrame", AllEaTypes.TimeLine },
        { "TimingFrame", AllEaTypes.TimeLine },
        { "Lifeline", AllEaTypes.SequenceLifeLine },
        { "Sequence-SequenceLifeLine", AllEaTypes.SequenceLifeLine },
        { "ConstraintProperty-Constraint", AllEaTypes.ConstraintProperty },
        { "SysML::Activity-ValueType", AllEaTypes.Block },
        { "SysML::ValueType", AllEaTypes.Block },
        { "Property-ConstraintProperty", AllEaTypes.ConstraintProperty },
        { "Block-Activity", AllEaTypes.ConstraintBlock },   // Native element type: ConstraintBlock
        { "Block-FlowProperty", AllEaTypes.FlowProperty },
        { "Activity-FlowProperty", AllEaTypes.Property },
        { "TestCut", AllEaTypes.TestCut },
        { "TestSet", AllEaTypes.TestSet },
        { "TestSuite", AllEaTypes.TestSuite },
        { "ExpansionNode", AllEaTypes.ExpansionNode },
        { "ProxyConnector", AllEaTypes.ProxyConnector }
    };

    /// <summary>
    /// These process-wide caches grow with every distinct valid name seen, and entries are never
    /// removed.
    /// </summary>
    private static readonly ConcurrentDictionary<string, AllEaTypes> myTypeStringCache = new();
    private static readonly ConcurrentDictionary<string, EaTable> myTableStringCache = new();

    private static bool TryParseEaTableCached(string value, out EaTable result)
    {
        // Only successful parses are ever added, so a hit is always a valid table. A failing name
        // is parsed again on every call. A null value throws here, because ConcurrentDictionary
        // rejects null keys.
        if (myTableStringCache.TryGetValue(value, out result))
        {
            // only return cached value if it actually was cached as a correct value
            return true;
        }

        // Enum.TryParse is case-sensitive here, so "T_OBJECT" fails where "t_object" succeeds. It
        // also accepts numeric strings, so "3" parses to whatever member has that value, defined
        // or not.
        var success = Enum.TryParse(value, out result);

        if (success)
        {
            // Two threads may parse the same name at once. TryAdd lets the first one win, and both
            // store the same value, so losing that race changes nothing.
            myTableStringCache.TryAdd(value, result);
        }

        return success;
    }

    /// <summary>
    /// Mirrors TryParseEaTableCached for AllEaTypes, with the same rules: it only caches successes,
    /// it is case-sensitive, numeric strings pass, and a null value throws.
    /// </summary>
    private static bool TryParseEaTypeCached(string value, out AllEaTypes result)
    {
        if (myTypeStringCache.TryGetValue(value, out result))
        {
            // only return cached value if it actually was cached as a correct value
            return true;
        }

        var success = Enum.TryParse(value, out result);

        if (success)
        {
            myTypeStringCache.TryAdd(value, result);
        }

        return success;
    }

    /// <exception cref="TypeProviderException"/>
    public static EaTable GetEaTable(string tableString)
    {
        var result = EaTable.None;
        // Null and empty both raise the same error. Everything else must parse to an EaTable
        // member, or the call throws.
        if (!string.IsNullOrEmpty(tableString))
        {
            if (TryParseEaTableCached(tableString, out result) == false)
            {
                throw new TypeProviderException("Couldn't parse following EaTable name: " + tableString + '.');
            }
        }
        else
        {
            throw new TypeProviderException("Null or empty value of EA Table name couldn't been processed.");
        }
        return result;
    }

    /// <exception cref="TypeProviderException"/>
    public static AllEaTypes GetEaType(string eaTypeString)
    {
        var result = AllEaTypes.None;

        // Unlike CalculateEaType, this rejects empty input before any lookup, so an empty type
        // name never reaches the cache.
        if (string.IsNullOrEmpty(eaTypeString))
        {
            throw new TypeProviderException("Null or empty value of EA type name couldn't been processed.");
        }

        if (TryParseEaTypeCached(eaTypeString, out result) == false)
        {
            throw new TypeProviderException("Couldn't parse following EA type name: " + eaTypeString + '.');
        }

        return result;
    }

    /// <exception cref="TypeProviderException"/>
    public static AllEaTypes CalculateEaType(string eaTableString,
        string stereotype = "",
        string subType = "",
        string connectorType = "",
        string isConnectorEnd = "",
        string ntype = "",
        string objectType = "")
    {
        // The catch below wraps every failure, so callers only ever see TypeProviderException.
        // That includes NotImplementedException from the default branch, a TypeProviderException
        // from GetEaType (nested once more), and a NullReferenceException from a null string
        // argument.
        try
        {
            // The bool result is ignored. On a failed parse eaTable holds default(EaTable), and
            // the switch continues with that value instead of throwing here.
            TryParseEaTableCached(eaTableString, out var eaTable);
            AllEaTypes result;
            switch (eaTable)
            {
                case EaTable.t_attribute:
                    result = AllEaTypes.Attribute;
                    break;
                case EaTable.t_attributetag:
                    result = AllEaTypes.AttributeTag;
                    break;
                case EaTable.t_attributeconstraints:
                    result = AllEaTypes.AttributeConstraint;
                    break;
                case EaTable.t_connector:
                    // Any non-empty marker counts, including "0" or "false". The connector-end
                    // check wins over every type lookup.
                    if (String.IsNullOrEmpty(isConnectorEnd) == false)
                    {
                        result = AllEaTypes.ConnectorEnd;
                        break;
                    }

                    // Keys are tried from most to least specific, and the first hit wins. Example:
                    // connectorType "Association", subType "Directed", stereotype "" tries
                    // "Association-Directed-", "Association-", "Association-Directed" and
                    // "Association".
#if OTHER_VERSION // first lookup: keys of a form the table does not hold ("Connector-" prefix, trailing dash), so every connector read as None
                    if (myCachedComplexTypes.TryGetValue("Connector-" + connectorType + '-' + subType + '-' + stereotype, out result) ||
                        myCachedComplexTypes.TryGetValue("Connector-" + connectorType + "-" + stereotype, out result) ||
                        myCachedComplexTypes.TryGetValue($"Connector-{connectorType}-{subType}-", out result) ||
                        myCachedComplexTypes.TryGetValue("Connector-" + connectorType + "-", out result))
#else
                    if (myCachedComplexTypes.TryGetValue(connectorType + '-' + subType + '-' + stereotype, out result) ||
                        myCachedComplexTypes.TryGetValue(connectorType + "-" + stereotype, out result) ||
                        myCachedComplexTypes.TryGetValue($"{connectorType}-{subType}", out result) ||
                        myCachedComplexTypes.TryGetValue(connectorType, out result))
#endif
                    {
                        break;
                    }

                    // On a miss, result holds default(AllEaTypes) from the last failed
                    // TryGetValue. A connector type without a SysML or KerML prefix returns that
                    // default without an error.
                    if (connectorType.StartsWith(SYSML_NAMESPACE_PREFIX) == false &&
                        connectorType.StartsWith(KERML_NAMESPACE_PREFIX) == false)
                    {
                        break;
                    }

                    // according to Enterprise Architects XML format SysML elements start with DB_<SysML MetaModelElementName>
                    result = GetEaType(connectorType.Replace(SYSML_NAMESPACE_PREFIX, "DB_").Replace(KERML_NAMESPACE_PREFIX, "DB_"));
                    break;
                case EaTable.t_connectorconstraint:
                    result = AllEaTypes.ConnectorConstraint;
                    break;
                case EaTable.t_connectortag:
                    result = AllEaTypes.ConnectorTag;
                    break;
                case EaTable.t_diagram:
                    result = AllEaTypes.Diagram;
                    break;
                case EaTable.t_diagramlinks:
                    result = AllEaTypes.DiagramLink;
                    break;
                case EaTable.t_diagramobjects:
                    result = AllEaTypes.DiagramObject;
                    break;
                case EaTable.t_object:
                    // Same most-to-least-specific order as for connectors; without an ntype the
                    // object is of its type's own kind. Example: objectType "Class", ntype "",
                    // stereotype "" tries "Class-Class-", "Class-", "Class-Class" and "Class". The
                    // first hit wins, so adding a more specific key can change the result for
                    // existing inputs.
                    var kind = string.IsNullOrEmpty(ntype) ? objectType : ntype;
#if OTHER_VERSION // first lookup: keys of a form the table does not hold (empty ntype, trailing dash), so classes and other objects read as None
                    if (myCachedObjectTypes.TryGetValue($"{objectType}-{ntype}-{stereotype}", out result) ||
                        myCachedObjectTypes.TryGetValue(objectType + "-" + stereotype, out result) ||
                        myCachedObjectTypes.TryGetValue($"{objectType}-{ntype}-", out result) ||
                        myCachedObjectTypes.TryGetValue($"{objectType}-", out result))
#else
                    if (myCachedObjectTypes.TryGetValue($"{objectType}-{kind}-{stereotype}", out result) ||
                        myCachedObjectTypes.TryGetValue(objectType + "-" + stereotype, out result) ||
                        myCachedObjectTypes.TryGetValue($"{objectType}-{kind}", out result) ||
                        myCachedObjectTypes.TryGetValue(objectType, out result))
#endif
                    {
                        break;
                    }

                    // As for connectors, an unmatched object type without a SysML or KerML prefix
                    // returns default(AllEaTypes) instead of throwing.
                    if (objectType.StartsWith(SYSML_NAMESPACE_PREFIX) == false &&
                        objectType.StartsWith(KERML_NAMESPACE_PREFIX) == false)
                    {
                        break;
                    }

                    // according to Enterprise Architects XML format SysML elements start with DB_<SysML MetaModelElementName>
                    result = GetEaType(objectType.Replace(SYSML_NAMESPACE_PREFIX, "DB_").Replace(KERML_NAMESPACE_PREFIX, "DB_"));
                    break;
                case EaTable.t_constsysmlobjects:
                    result = AllEaTypes.ConstSysMLObjects;
                    break;
                case EaTable.t_constsysmlproperties:
                    result = AllEaTypes.ConstSysMLProperties;
                    break;
                case EaTable.t_constsysmlrelations:
                    result = AllEaTypes.ConstSysMLRelations;
                    break;
                case EaTable.t_infosysml:
                    result = AllEaTypes.InfoSysML;
                    break;
                case EaTable.t_objectconstraint:
                    result = AllEaTypes.Constraint;
                    break;
                case EaTable.t_objectproperties:
                    result = AllEaTypes.ElementTag;
                    break;
                case EaTable.t_objectsysml:
                    result = AllEaTypes.ObjectSysML;
                    break;
                case EaTable.t_elementsysml:
                    // This branch skips the object dictionary and always parses the name directly.
                    // An empty objectType therefore throws, via GetEaType, rather than returning a
                    // default.
                    if (objectType.StartsWith(SYSML_NAMESPACE_PREFIX) || objectType.StartsWith(KERML_NAMESPACE_PREFIX))
                    {
                        // according to Enterprise Architects XML format SysML elements start with DB_<SysML MetaModelElementName>
                        objectType = objectType.Replace(SYSML_NAMESPACE_PREFIX, "DB_").Replace(KERML_NAMESPACE_PREFIX, "DB_");
                    }

                    result = GetEaType(objectType);
                    break;
                case EaTable.t_operation:
                    result = AllEaTypes.Method;
                    break;
                case EaTable.t_operationtag:
                    result = AllEaTypes.MethodTag;
                    break;
                // Pre- and post-conditions share one kind, so the source table cannot be recovered
                // from the result.
                case EaTable.t_operationpres:
                case EaTable.t_operationposts:
                    result = AllEaTypes.MethodConstraint;
                    break;
                case EaTable.t_operationparams:
                    result = AllEaTypes.Parameter;
                    break;
                case EaTable.t_package:
                    result = AllEaTypes.Package;
                    break;
                case EaTable.t_taggedvalue:
                    result = AllEaTypes.TaggedValue;
                    break;
                case EaTable.t_stereotypes:
                    result = AllEaTypes.Stereotype;
                    break;
                case EaTable.t_objectfiles:
                    result = AllEaTypes.Artifact;
                    break;
                case EaTable.t_connectorsysml:
                    result = AllEaTypes.ConnectorSysML;
                    break;
                // These tables are listed explicitly, but they reach the same exception as any
                // unlisted table. That exception is then wrapped by the catch below.
                case EaTable.t_propsysml:
                case EaTable.t_roleconstraint:
                case EaTable.t_xref:
                default:
                    throw new NotImplementedException($"EaType calculation isn't implemented for the given table '{eaTableString}' and stereotype '{stereotype}' and sub type '{subType}' and connector type '{connectorType}' and connector end '{isConnectorEnd}' and n type '{ntype}' and object type '{objectType}'!");
            }

            return result;
        }
        catch (Exception ex)
        {
            throw new TypeProviderException($"Couldn't calculate the requested EA UML Type for the given table '{eaTableString}' and stereotype '{stereotype}' and sub type '{subType}' and connector type '{connectorType}' and connector end '{isConnectorEnd}' and n type '{ntype}' and object type '{objectType}'!", ex);
        }
    }
}
