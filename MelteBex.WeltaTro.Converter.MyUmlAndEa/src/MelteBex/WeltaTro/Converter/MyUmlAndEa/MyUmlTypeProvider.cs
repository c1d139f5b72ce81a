/*
 * Turns the element kind read from the EA-side model (AllEaTypes) into a UML kind (AllUmlTypes)
 * and records it on the element. BuildUmlType is the entry point: it calls MapEaType and writes
 * the result into the object's MetaInfo. MapEaType is one large switch, and most kinds map to a
 * fixed value, often several EA kinds to one UML kind. Connectors, constraints, notes, text,
 * information flows and anchors are refined by private helpers. Those helpers read a custom
 * property, a tag value or a meta-info tag, or look up the owner through the model reader. No
 * state is kept between calls, so the mapping depends only on the element and what the reader
 * returns.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.ModelReaders;
using System;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
	public static class MyUmlTypeProvider
	{
		/// <summary>
		/// Needs the writable builder rather than the read-only view MapEaType takes, because it
		/// stores the computed kind via MetaInfo.SetUmlType before returning that same value;
		/// callers that only need the kind without recording it can call MapEaType directly.
		/// </summary>
		internal static AllUmlTypes BuildUmlType(this IntermediateObjectBuilder intermediateObject, IModelReader modelReader, ModelReaderBase modelReaderBase )
		{
			var umlType = intermediateObject.MapEaType(modelReader, modelReaderBase);
			intermediateObject.MetaInfo.SetUmlType(umlType);
			return umlType;
		}

		/// <summary>
		/// Reads the ConnectorType custom property with an empty default, and the ?? also turns a
		/// null result into empty, so a connector with no such property lands on the default
		/// branch. The switch compares strings exactly and case-sensitively, so "Object Flow" must
		/// include its space while "ControlFlow" must not.
		/// </summary>
		private static AllUmlTypes Mapper_Connector(IReadOnlyIntermediateObject intermediateObject, IModelReader modelReader)
		{
			var type = intermediateObject.Identifier.GetCustomPropertyValue(EAIdentifier.ConnectorType, string.Empty, modelReader) ?? string.Empty;
			switch (type)
			{
				case "Object Flow":
					return AllUmlTypes.ObjectFlow;
				case "ControlFlow":
					return AllUmlTypes.ControlFlow;
				case "Dependency":
					return AllUmlTypes.Dependency;
				case "NoteLink":
					return AllUmlTypes.NoteLink;
				case "Aggregation":
					return AllUmlTypes.Aggregation;
				case "Generalization":
					return AllUmlTypes.Generalization;
				case "Instantiation":
					return AllUmlTypes.Instantiate;
				case "Usage":
					return AllUmlTypes.ConnectorProperty;
				case "Anchor":
					return AllUmlTypes.SimpleAnchorLink;
				case "Realisation":
					return AllUmlTypes.Realization;
				case "Association":
					return AllUmlTypes.Association;
				// DirectedAssociation and DirectedAggregation collapse to the same Association
				// kind as a plain Association, so direction and aggregation are not carried by the
				// returned kind; plain "Aggregation" alone maps to Aggregation.
				case "DirectedAssociation":
					return AllUmlTypes.Association;
				case "DirectedAggregation":
					return AllUmlTypes.Association;
				case "ControlFlowAnchor":
					return AllUmlTypes.ControlFlowAnchored;
				case "Connection":
					return AllUmlTypes.CompletionConnection;
				case "InternalTransition":
					return AllUmlTypes.Internal;
				case "LocalTransition":
					return AllUmlTypes.LocalTransition;
				case "MessageSend":
					return AllUmlTypes.MessageSend;
				case "RequestResponse":
					return AllUmlTypes.RequestResponse;
				case "Role":
					return AllUmlTypes.Role;
				case "Substitution":
					return AllUmlTypes.Substitution;
				case "Secondary":
					return AllUmlTypes.Secondary;
				// Any value not listed above, including the empty string from a missing property,
				// becomes DirectedRelationship.
				default:
					return AllUmlTypes.DirectedRelationship;
			}
		}

		/// <summary>
		/// Only the exact NoteType value "Boundary constraint" yields BoundaryConstraint; any other
		/// text, a different casing, the empty default or null all fall through to StateInvariant,
		/// since == on strings returns false for null rather than throwing.
		/// </summary>
		private static AllUmlTypes GetUmlConstraintType(IReadOnlyIntermediateObject intermediateObject, IModelReader modelReader)
		{
			var type = intermediateObject.Identifier.GetCustomPropertyValue(EAIdentifier.NoteType, string.Empty, modelReader);
			if (type == "Boundary constraint")
			{
				return AllUmlTypes.BoundaryConstraint;
			}

			return AllUmlTypes.StateInvariant;
		}
		/// <summary>
		/// Unlike the connector mapping this is a case-insensitive substring test, so a visual
		/// element type such as "messagecall" or "XMessageCallY" both give Duration. The empty
		/// default contains no match, so a note without the tag becomes Comment.
		/// </summary>
		internal static AllUmlTypes MapTagContainsType(IReadOnlyIntermediateObject intermediateObject)
		{
			var test = intermediateObject.GetTagValue(ToUmlConversionData.LLVisualElementType, string.Empty);
			if (test.Contains("MessageCall", StringComparison.OrdinalIgnoreCase))
			{
				return AllUmlTypes.Duration;
			}

			return AllUmlTypes.Comment;
		}

		/// <summary>
		/// Decides from the CustomDataUmlType info tag on the meta info rather than from the model
		/// reader: a State tag gives Text, StateMachine or Public gives Hyperlink. A missing or
		/// unlisted tag leaves the switch and returns DirectedRelationship.
		/// </summary>
		private static AllUmlTypes Mapper_Text(IReadOnlyMetaInfo inMetaInfo)
		{
			switch (inMetaInfo.GetInfoTag(EAIdentifier.CustomDataUmlType))
			{
				case Uml2Cst.UmlKind_State:
					return AllUmlTypes.Text;
				case Uml2Cst.UmlKind_StateMachine:
				case Uml2Cst.UmlKind_Public:
					return AllUmlTypes.Hyperlink;
			}

			return AllUmlTypes.DirectedRelationship;
		}

		/// <summary>
		/// The result depends on whether the reader reports an owner for the element's identifier.
		/// With no owner (null) it is an AnchorExtensionLink; with any owner it is the same
		/// AssociationAnchorLink that AllEaTypes.AssociationAnchor maps to directly.
		/// </summary>
		private static AllUmlTypes Mapper_Anchor(IReadOnlyIntermediateObject intermediateObject, IModelReader modelReader)
		{
			var owner = modelReader.GetOwner(intermediateObject.Identifier);
			if (owner == null)
			{
				return AllUmlTypes.AnchorExtensionLink;
			}

			return AllUmlTypes.AssociationAnchorLink;
		}

		/// <summary>
		/// Uses the same LLVisualElementType tag and case-insensitive substring test as the note
		/// mapping, matched against the sysMLItemFlow constant. A tag containing that text in any
		/// casing gives SysMLItemFlow; otherwise, including when the tag is absent, the result is a
		/// plain InformationFlow.
		/// </summary>
		private static AllUmlTypes Mapper_InformationFlow(IReadOnlyIntermediateObject intermediateObject, IModelReader modelReader)
		{
			var type = intermediateObject.GetTagValue(ToUmlConversionData.LLVisualElementType, string.Empty);
			if (type.Contains(Uml2Cst.UmlKind_sysMLItemFlow, StringComparison.OrdinalIgnoreCase))
			{
				return AllUmlTypes.SysMLItemFlow;
			}

			return AllUmlTypes.InformationFlow;
		}

		/// <summary>
		/// Pure lookup: it writes nothing, so the result is only recorded when reached through
		/// BuildUmlType. Fixed cases return immediately; the Connector, Constraint, Note, Text,
		/// InformationFlow and Anchor cases delegate to helpers that may read from modelReader or
		/// the object's tags.
		/// </summary>
		internal static AllUmlTypes MapEaType(this IReadOnlyIntermediateObject intermediateObject, IModelReader modelReader, ModelReaderBase modelReaderBase)
		{
			switch (intermediateObject.GetEaType())
			{
				// Project maps to the UML Model, whereas ProjectRoot further down and the default
				// branch both map to the UML Project kind.
				case AllEaTypes.Project: return AllUmlTypes.Model;
				case AllEaTypes.Connector:
					{
						return Mapper_Connector(intermediateObject, modelReader);
					}
				case AllEaTypes.Constraint:
					{
						return GetUmlConstraintType(intermediateObject, modelReader);
					}
				case AllEaTypes.Class: return AllUmlTypes.Class;
				case AllEaTypes.Attribute: return AllUmlTypes.Property;
				case AllEaTypes.Note: return MapTagContainsType(intermediateObject);
				case AllEaTypes.Component: return AllUmlTypes.Component;
				case AllEaTypes.Port: return AllUmlTypes.Port;
				case AllEaTypes.Object: return AllUmlTypes.Object;
				case AllEaTypes.State: return AllUmlTypes.State;
				case AllEaTypes.Interface: return AllUmlTypes.Interface;
				case AllEaTypes.Package: return AllUmlTypes.Package;
				case AllEaTypes.Method: return AllUmlTypes.Method;
				// Subsystem, Artifact and ComponentInstance all share the Component kind, so the
				// original EA kind cannot be recovered from the result.
				case AllEaTypes.Subsystem: return AllUmlTypes.Component;
				case AllEaTypes.Activity: return AllUmlTypes.Activity;
				case AllEaTypes.Collaboration: return AllUmlTypes.Collaboration;
				case AllEaTypes.Artifact: return AllUmlTypes.Component;
				// Issue, Change, Screen, Report, Risk, Task, Feature, Test and GUIElement are
				// listed explicitly as Undefined so they do not fall through to the default
				// Project kind.
				case AllEaTypes.Issue: return AllUmlTypes.Undefined;
				case AllEaTypes.PrimitiveType: return AllUmlTypes.Datatype;
				case AllEaTypes.Block: return AllUmlTypes.Block;
				case AllEaTypes.ConstraintBlock: return AllUmlTypes.ConstraintBlock;
				case AllEaTypes.Change: return AllUmlTypes.Undefined;
				case AllEaTypes.Synchronization: return AllUmlTypes.ForkJoinNode;
				case AllEaTypes.Unit: return AllUmlTypes.Datatype;
				case AllEaTypes.StructuredActivity: return AllUmlTypes.Activity;
				case AllEaTypes.ObjectNode: return AllUmlTypes.ObjectNode;
				case AllEaTypes.Interaction: return AllUmlTypes.Interaction;
				case AllEaTypes.InteractionFragment: return AllUmlTypes.CombinedFragment;
				case AllEaTypes.InteractionOccurrence: return AllUmlTypes.InteractionUse;
				case AllEaTypes.Actor: return AllUmlTypes.ActorAttached;
				case AllEaTypes.UseCase: return AllUmlTypes.UseCase;
				case AllEaTypes.Requirement: return AllUmlTypes.Requirement;
				case AllEaTypes.StateNode: return AllUmlTypes.State;
				case AllEaTypes.CallBehavior: return AllUmlTypes.Activity;
				// InitialState and EntryPoint both become Pseudostate, so the kind alone does not
				// tell them apart.
				case AllEaTypes.InitialState: return AllUmlTypes.Pseudostate;
				case AllEaTypes.FinalState: return AllUmlTypes.FinalState;
				case AllEaTypes.Sequence: return AllUmlTypes.Lifeline;
				case AllEaTypes.ActivityRegion: return AllUmlTypes.Activity;
				case AllEaTypes.Screen: return AllUmlTypes.Undefined;
				case AllEaTypes.Decision: return AllUmlTypes.DecisionNode;
				case AllEaTypes.HistoryState: return AllUmlTypes.State;
				case AllEaTypes.Event: return AllUmlTypes.Event;
				case AllEaTypes.Partition: return AllUmlTypes.ActivityPartition;
				case AllEaTypes.ExpansionRegion: return AllUmlTypes.ExpansionRegion;
				case AllEaTypes.ValueType: return AllUmlTypes.ValueType;
				case AllEaTypes.Signal: return AllUmlTypes.Signal;
				case AllEaTypes.Text: return Mapper_Text(intermediateObject.MetaInfo);
				case AllEaTypes.Action: return AllUmlTypes.Action;
				case AllEaTypes.ActionPin: return AllUmlTypes.Pin;
				case AllEaTypes.GUIElement: return AllUmlTypes.Undefined;
				case AllEaTypes.ExpansionNode: return AllUmlTypes.ExpansionNode;
				case AllEaTypes.ActivityParameter: return AllUmlTypes.ActivityParameterNode;
				case AllEaTypes.InterruptibleActivityRegion: return AllUmlTypes.InterruptibleRegion;
				case AllEaTypes.ExceptionHandler: return AllUmlTypes.CallExceptionHandler;
				case AllEaTypes.Gate: return AllUmlTypes.Gate;
				case AllEaTypes.Timeline: return AllUmlTypes.TimelineElement;
				case AllEaTypes.ExecutionOccurrence: return AllUmlTypes.ExecutionOccurrence;
				// GeneralOccurrence and MessageOccurrence both map to the GeneralOccrrence member,
				// whose spelling must match the enum as declared.
				case AllEaTypes.GeneralOccurrence: return AllUmlTypes.GeneralOccrrence;
				case AllEaTypes.Proxy: return AllUmlTypes.Proxy;
				case AllEaTypes.AcceptChannel: return AllUmlTypes.AcceptChanel;
				case AllEaTypes.PostCondition: return AllUmlTypes.Postcondition;
				case AllEaTypes.Report: return AllUmlTypes.Undefined;
				// AcceptEvent, TimeEvent and ChangeEvent all become Event, the same kind as a
				// plain Event element.
				case AllEaTypes.AcceptEvent: return AllUmlTypes.Event;
				case AllEaTypes.PreCondition: return AllUmlTypes.Precondition;
				case AllEaTypes.ExtensionPoint: return AllUmlTypes.ExtensionPoint;
				case AllEaTypes.ChangeEventDiagramLabel: return AllUmlTypes.ChangeEventDiagramLabel;
				case AllEaTypes.SourceForConnectionNode: return AllUmlTypes.SourceForConnectionNode;
				case AllEaTypes.DataStore: return AllUmlTypes.ObjectNode;
				case AllEaTypes.ExpansionRegionLabel: return AllUmlTypes.ExpansionRegionLabel;
				case AllEaTypes.DecisionBehaviorLabel: return AllUmlTypes.DecisionBehaviorLabel;
				case AllEaTypes.Risk: return AllUmlTypes.Undefined;
				case AllEaTypes.DecisionCondition: return AllUmlTypes.DecisionCondition;
				case AllEaTypes.ExpansionNodeLabel: return AllUmlTypes.ExpansionNodeLabel;
				case AllEaTypes.DestructionOccurrence: return AllUmlTypes.DestructionOccurrence;
				case AllEaTypes.MessageOccurrence: return AllUmlTypes.GeneralOccrrence;
				case AllEaTypes.InformationFlow: return Mapper_InformationFlow(intermediateObject, modelReader);
				case AllEaTypes.SubActivity: return AllUmlTypes.Activity;
				case AllEaTypes.AssociationAnchor: return AllUmlTypes.AssociationAnchorLink;
				case AllEaTypes.TimeEvent: return AllUmlTypes.Event;
				case AllEaTypes.Node: return AllUmlTypes.Node;
				case AllEaTypes.Device: return AllUmlTypes.Device;
				case AllEaTypes.ExecutionEnvironment: return AllUmlTypes.ExecutionEnvironment;
				case AllEaTypes.DeploymentSpecification: return AllUmlTypes.DeploymentSpecification;
				case AllEaTypes.Anchor: return Mapper_Anchor(intermediateObject, modelReader);
				case AllEaTypes.InformationItem: return AllUmlTypes.InformationItem;
				case AllEaTypes.Parameter: return AllUmlTypes.Parameter;
				case AllEaTypes.Reception: return AllUmlTypes.Reception;
				case AllEaTypes.DiagramNote: return AllUmlTypes.Comment;
				case AllEaTypes.ProvidedInterface: return AllUmlTypes.Interface;
				case AllEaTypes.RequiredInterface: return AllUmlTypes.RequiredInterface;
				case AllEaTypes.Assembly: return AllUmlTypes.AssemblyConnector;
				case AllEaTypes.EnumerationLiteral: return AllUmlTypes.EnumerationLiteralOrAttribute;
				case AllEaTypes.Task: return AllUmlTypes.Undefined;
				case AllEaTypes.TimeConstraint: return AllUmlTypes.TimeConstraint;
				case AllEaTypes.DurationConstraint: return AllUmlTypes.DurationConstraint;
				case AllEaTypes.Feature: return AllUmlTypes.Undefined;
				case AllEaTypes.SubmachineState: return AllUmlTypes.State;
				case AllEaTypes.Region: return AllUmlTypes.Region;
				case AllEaTypes.Trigger: return AllUmlTypes.Trigger;
				case AllEaTypes.ConnectionPointReference: return AllUmlTypes.ConnectionPointReference;
				case AllEaTypes.ProtocolStateMachine: return AllUmlTypes.ProtocolStateMachine;
				case AllEaTypes.StateMachine: return AllUmlTypes.StateMachine;
				case AllEaTypes.Behavior: return AllUmlTypes.OpaqueBehavior;
				case AllEaTypes.Continuation: return AllUmlTypes.Continuation;
				case AllEaTypes.InteractionConstraint: return AllUmlTypes.InteractionConstraint;
				case AllEaTypes.MessageEndpoint: return AllUmlTypes.MessageEnd;
				case AllEaTypes.Stereotype: return AllUmlTypes.Stereotype;
				case AllEaTypes.Test: return AllUmlTypes.Undefined;
				case AllEaTypes.TimeTrigger: return AllUmlTypes.Trigger;
				case AllEaTypes.ConditionalNode: return AllUmlTypes.ConditionalNode;
				case AllEaTypes.EntryPoint: return AllUmlTypes.Pseudostate;
				case AllEaTypes.LoopNode: return AllUmlTypes.LoopNode;
				// Three structured node kinds share one StructuredActivityNode result through
				// stacked case labels.
				case AllEaTypes.SequenceNode:
				case AllEaTypes.StructuredNode:
				case AllEaTypes.StructuredActivityNode:
					return AllUmlTypes.StructuredActivityNode;
				case AllEaTypes.ComponentInstance: return AllUmlTypes.Component;
				case AllEaTypes.InteractionOperand: return AllUmlTypes.InteractionOperand;
				// Diagrams, frames, views, namespaces, libraries and folders are all treated as
				// containers and mapped to Package.
				case AllEaTypes.Diagram:
				case AllEaTypes.DiagramFrame:
				case AllEaTypes.Model:
				case AllEaTypes.View:
				case AllEaTypes.Namespace:
				case AllEaTypes.ProfilePackage:
				case AllEaTypes.ModelLibrary:
				case AllEaTypes.Folder:
				case AllEaTypes.Library:
					return AllUmlTypes.Package;
				// Table-, record- and structure-like kinds are grouped with DataType, Entity, Unit
				// and PrimitiveType under the single Datatype kind.
				case AllEaTypes.Table:
				case AllEaTypes.Record:
				case AllEaTypes.Structure:
				case AllEaTypes.Union:
				case AllEaTypes.Typedef:
				case AllEaTypes.DataItem:
					return AllUmlTypes.Datatype;
				case AllEaTypes.Enumeration:
				case AllEaTypes.EnumerationType:
				case AllEaTypes.ValueEnumeration:
					return AllUmlTypes.Enumeration;
				case AllEaTypes.ChangeEvent: return AllUmlTypes.Event;
				// Notation, DocumentNote, Annotation, Remark, Legend and DiagramNote all become
				// Comment without the tag check that Note goes through.
				case AllEaTypes.Notation:
				case AllEaTypes.DocumentNote:
					return AllUmlTypes.Comment;
				case AllEaTypes.DataType: return AllUmlTypes.Datatype;
				case AllEaTypes.Entity: return AllUmlTypes.Datatype;
				case AllEaTypes.Annotation: return AllUmlTypes.Comment;
				case AllEaTypes.Remark: return AllUmlTypes.Comment;
				case AllEaTypes.Legend: return AllUmlTypes.Comment;
				case AllEaTypes.ProjectRoot: return AllUmlTypes.Project;
				// Any EA kind not listed above falls back to Project, the same result as
				// ProjectRoot, rather than to Undefined.
				default:
					return AllUmlTypes.Project;
			}
		}
	}
}
