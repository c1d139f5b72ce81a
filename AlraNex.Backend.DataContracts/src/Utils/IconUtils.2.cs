/*
 * Resolves a UML or EA element type name to a relative icon image path and tells whether its icon
 * should be drawn mirrored. Names found in the case-insensitive map resolve to a numbered file
 * under icons/numbered, and any other name is used as the file name under icons/named. GetIconPath
 * and FindIconByType both consult the same map, so the folder and the file name always agree. The
 * mirrored list is a separate lookup that does not affect the path.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraNex.Backend.DataContracts.Utils;

public static class IconUtils
{
	/// <summary>
	/// Keys compare without regard to case, so "class" finds the Class entry. The initializer adds
	/// entries one by one, so a new key equal to an existing one, ignoring case, throws while the
	/// type initializes and makes every method here fail. Many names share a file; for example
	/// Class, Block and CentralBufferNode all map to 5.
	/// </summary>
	private static readonly Dictionary<string, string> IconFileNameMap = new(StringComparer.InvariantCultureIgnoreCase)
	{
		{ "Abstraction", "244" },
		{ "Action", "104" },
		{ "CallOperationAction", "104" },
		{ "CallBehaviorAction", "104" },
		{ "ValueSpecificationAction", "104" },
		{ "CreateObjectAction", "104" },
		{ "ReadStructuralFeatureAction", "104" },
		{ "AddStructuralFeatureValueAction", "104" },
		{ "ReadSelfAction", "104" },
		{ "AcceptEventAction", "104" },
		{ "ActionPin", "107" },
		{ "InputPin", "107" },
		{ "OutputPin", "107" },
		{ "Activity", "21" },
		{ "ActivityDiagram", "181" },
		{ "ActivityFinal", "127" },
		{ "ActivityInitial", "126" },
		{ "Actor", "6" },
		{ "Aggregation", "173" },
		{ "ActivityParameter", "115" },
		{ "ActivityParameterNode", "115" },
		{ "ActivityPartition", "197" },
		{ "AnalysisDiagram", "189" },
		{ "Argument", "258" },
		{ "Artifact", "82" },
		{ "AssociationDirected", "62" },
		{ "Attribute", "23" },
		{ "AttributeTag", "267" },
		{ "Block", "5" },
		{ "Boundary", "120" },
		{ "CentralBufferNode", "5" },
		{ "Choice", "56" },
		{ "Class", "5" },
		{ "Clause", "231" },
		{ "Collaboration", "60" },
		{ "CollaborationDiagram", "184" },
		{ "CollaborationOccurrence", "60" },
		{ "CollaborationUse", "60" },
		{ "ConnectorTag", "267" },
		{ "Constraint", "200" },
		{ "ConstraintProperty", "118" },
		{ "ControlFlow", "62" },
		{ "CustomDiagram", "188" },
		{ "ConditionalNode", "231" },
		{ "Decision", "56" },
		{ "DecisionNode", "56" },
		{ "DeploymentSpecification", "82" },
		{ "Diagram", "188" },
		{ "ElementTag", "267" },
		{ "FlowFinal", "127" },
		{ "FlowFinalNode", "127" },
		{ "ActivityFinalNode", "127" },
		{ "FlowProperty", "118" },
		{ "LoopNode", "231" },
		{ "MessageEnd", "126" },
		{ "MessageEndPoint", "126" },
		{ "MethodTag", "267" },
		{ "OpaqueAction", "104" },
		{ "ParameterTag", "267" },
		{ "Part", "118" },
		{ "Property", "118" },
		{ "RoleTag", "267" },
		{ "StructuredActivityNode", "231" },
		{ "TaggedValue", "267" },
		{ "UMLDiagram", "82" },
		{ "Component", "10" },
		{ "ComponentDiagram", "178" },
		{ "CompositeDiagram", "182" },
		{ "CompositeStructure", "182" },
		{ "CompositeStructureDiagram", "182" },
		{ "DeepHistory", "130" },
		{ "Dependency", "148" },
		{ "Deployment", "179" },
		{ "DeploymentDiagram", "179" },
		{ "DiagramLink", "150" },
		{ "DiagramReference", "99" },
		{ "Document", "79" },
		{ "EntryPoint", "59" },
		{ "Enumeration", "247" },
		{ "Event", "198" },
		{ "ExceptionHandler", "110" },
		{ "ExecutionEnvironment", "9" },
		{ "ExitPoint", "98" },
		{ "ExpansionNode", "114" },
		{ "ChangeEvent", "198" },
		{ "ConnectorDirected", "148" },
		{ "DiagramFrame", "99" },
		{ "History", "130" },
		{ "Node", "9" },
		{ "ShallowHistory", "130" },
		{ "SignalEvent", "198" },
		{ "SendSignalAction", "198" },
		{ "Trigger", "198" },
		{ "Feature", "190" },
		{ "FinalState", "69" },
		{ "ForkJoin", "123" },
		{ "JoinNode", "123" },
		{ "ForkNode", "123" },
		{ "Fragment", "103" },
		{ "Gate", "136" },
		{ "Generalization", "62" },
		{ "InstanceSpecification", "25" },
		{ "Interaction", "102" },
		{ "CombinedFragment", "102" },
		{ "InteractionFragment", "102" },
		{ "InteractionOccurrence", "102" },
		{ "Object", "25" },
		{ "Comment", "251" },
		{ "InteractionOverviewDiagram", "187" },
		{ "InteractionState", "140" },
		{ "Interface", "112" },
		{ "InterruptFlow", "151" },
		{ "InterruptibleActivityRegion", "108" },
		{ "Issue", "52" },
		{ "Junction", "68" },
		{ "Change", "53" },
		{ "Composition", "86" },
		{ "Connector", "147" },
		{ "DataType", "230" },
		{ "NoteLink", "147" },
		{ "Extension", "62" },
		{ "Initial", "68" },
		{ "InitialNode", "68" },
		{ "InteractionUse", "102" },
		{ "LiteralString", "253" },
		{ "LogicalDiagram", "13" },
		{ "Message", "63" },
		{ "Method", "22" },
		{ "Model", "4" },
		{ "Nesting", "146" },
		{ "ObjectDiagram", "177" },
		{ "Operation", "22" },
		{ "Package", "4" },
		{ "Sequence", "63" },
		{ "SequenceMessage", "63" },
		{ "StartNode", "68" },
		{ "Pseudostate", "68" },
		{ "PackageDiagram", "176" },
		{ "PrimitiveType", "229" },
		{ "ProvidedInterface", "8" },
		{ "Realisation", "67" },
		{ "Realization", "67" },
		{ "Region", "120" },
		{ "RequiredInterface", "111" },
		{ "Requirement", "306" },
		{ "Screen", "38" },
		{ "Send", "133" },
		{ "SequenceDiagram", "12" },
		{ "SequenceNode", "21" },
		{ "Signal", "196" },
		{ "State", "21" },
		{ "Statechart", "183" },
		{ "StatechartDiagram", "183" },
		{ "StateMachine", "132" },
		{ "Substitution", "245" },
		{ "Synchronization", "124" },
		{ "Task", "239" },
		{ "ObjectNode", "107" },
		{ "DataStore", "200" },
		{ "DiagramObject", "120" },
		{ "None", "261" },
		{ "Terminate", "135" },
		{ "TestCut", "7" },
		{ "TestSet", "7" },
		{ "TestSuite", "7" },
		{ "UseCase", "7" },
		{ "UseCaseDiagram", "180" },
		{ "UseCaseLink", "246" },
		{ "ExpansionRegion", "105" },
		{ "Association", "142" },
		{ "AssociationDirectedReversed", "143" },
		{ "AggregationReversed", "173" },
		{ "CompositionReversed", "86" },
		{ "ConnectorDirectedReversed", "148" },
		{ "GeneralizationReversed", "62" },
		{ "GUIElement", "228" },
		{ "InterruptFlowReversed", "151" },
		{ "ea_DiagramFrame", "99" },
		{ "RealizationReversed", "148" },
		{ "SequenceMessageReversed", "92" },
		{ "t_document", "79" },
		{ "InformationItem", "204" }
	};

	/// <summary>
	/// Every name here also has an entry in the map, so each resolves to a numbered icon. Some
	/// share a file with their unreversed form, such as Aggregation and AggregationReversed both
	/// mapping to 173, so within this class only this list tells the two apart.
	/// </summary>
	private static readonly string[] HorizontallyFlippedIcons = new[]
	{
		"AssociationDirectedReversed",
		"AggregationReversed",
		"CompositionReversed",
		"ConnectorDirectedReversed",
		"GeneralizationReversed",
		"InterruptFlowReversed",
		"RealizationReversed"
	};

	/// <summary>
	/// Example: "usecase" yields "icons/numbered/7.png", and an unmapped "Foo" yields
	/// "icons/named/Foo.png". A null type is rejected by the dictionary lookup with an exception
	/// rather than falling back.
	/// </summary>
	public static string GetIconPath(string type)
	{
		return $"icons/{(IconFileNameMap.ContainsKey(type) ? "numbered" : "named")}/{FindIconByType(type)}";
	}
	public static bool IsHorizontallyFlipped(string type)
	{
		// A linear, case-insensitive scan that matches the map's comparison, so any spelling that
		// finds a reversed entry in the map is also reported as flipped.
		return HorizontallyFlippedIcons.Contains(type, StringComparer.InvariantCultureIgnoreCase);
	}

	public static bool HasIconForName(string name)
	{
		// False means GetIconPath falls back to the named folder; whether a file for that name
		// exists there is not checked.
		return IconFileNameMap.ContainsKey(name);
	}

	private static string FindIconByType(string type)
	{
		if (!IconFileNameMap.TryGetValue(type, out var fileName))
		{
			// The fallback keeps the type exactly as passed, including its casing, so the named
			// file must match that spelling wherever file names are case-sensitive.
			fileName = type;
		}

		return $"{fileName}.png";
	}
}
