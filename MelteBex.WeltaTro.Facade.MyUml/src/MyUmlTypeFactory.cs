// ReSharper disable RedundantNameQualifier
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Facade.MyUml
{
	/// <summary>
	/// Translates between three views of one UML element kind: its AllUmlTypes code, its facade
	/// interface, and the wrapper class that implements that interface. Enum codes are handled by
	/// the extension methods GetUmlType and GetMyUmlInterfaceType. Interface-to-class lookups go
	/// through the static table and its precomputed map. The static GetMyUmlInstanceType reads the
	/// table the other way, from a live model object back to its interface. The class has no
	/// instance fields; all its state is static, built once during type initialization and only
	/// read afterwards, so every instance gives the same answers. NoneFacadeType supplies
	/// AllUmlTypes.None as this factory's no-type value.
	/// </summary>
	public class MyUmlTypeFactory : IFacadeTypeFactory<AllUmlTypes>
	{
		/// <inheritdoc />
		public AllUmlTypes NoneFacadeType => AllUmlTypes.None;

		/// <summary>
		/// Maps each facade interface to the wrapper class that implements it, one entry per
		/// interface. The dictionary initializer calls Add, so a repeated interface key throws
		/// while the type is being initialized, and every later use of the class then fails with
		/// TypeInitializationException. Several wrappers here derive from others in the same table,
		/// which matters to the instance lookup below, where the most derived matching wrapper decides
		/// which interface is returned. An interface left out of this table has no implementation for
		/// GetFacadeImplementation and no match in GetMyUmlInstanceType.
		/// </summary>
		static readonly Dictionary<Type, Type> _interface2ImplementationTypeMapping = new Dictionary<Type, Type>
		{

			{typeof(IMyUmlElement), typeof(Uml2.MyUmlElement)},
			{typeof(IMyDiagram), typeof(DiagramInterchange.MyDiagram)},
			{typeof(IMyDirectedRelationship), typeof(Uml2.Classes.MyDirectedRelationship)},
			{typeof(IMyNamedElement), typeof(Uml2.Classes.MyNamedElement)},
			{typeof(IMyGraphEdge), typeof(DiagramInterchange.MyGraphEdge)},
			{typeof(IMyGraphNode), typeof(DiagramInterchange.MyGraphNode)},
			{typeof(IMyAcceptEventAction), typeof(Uml2.Actions.MyAcceptEventAction)},
			{typeof(IMyAction), typeof(Uml2.Actions.MyAction)},
			{typeof(IMyAddStructuralFeatureValueAction), typeof(Uml2.Actions.MyAddStructuralFeatureValueAction)},
			{typeof(IMyBroadcastSignalAction), typeof(Uml2.Actions.MyBroadcastSignalAction)},
			{typeof(IMyCallBehaviorAction), typeof(Uml2.Actions.MyCallBehaviorAction)},
			{typeof(IMyCallOperationAction), typeof(Uml2.Actions.MyCallOperationAction)},
			{typeof(IMyCentralBufferNode), typeof(Uml2.Activity.MyCentralBufferNode)},
			{typeof(IMyCreateObjectAction), typeof(Uml2.Actions.MyCreateObjectAction)},
			{typeof(IMyDestroyLinkAction), typeof(Uml2.Actions.MyDestroyLinkAction)},
			{typeof(IMyDestroyObjectAction), typeof(Uml2.Actions.MyDestroyObjectAction)},
			{typeof(IMyOpaqueAction), typeof(Uml2.Actions.MyOpaqueAction)},
			{typeof(IMySendSignalAction), typeof(Uml2.Actions.MySendSignalAction)},
			{typeof(IMyStereotype), typeof(Uml2.Profiles.MyStereotype)},
			{typeof(IMyValueSpecificationAction), typeof(Uml2.Actions.MyValueSpecificationAction)},
			{typeof(IMyWriteStructuralFeatureAction), typeof(Uml2.Actions.MyWriteStructuralFeatureAction)},
			{typeof(IMyActionInputPin), typeof(Uml2.Activity.MyActionInputPin)},
			{typeof(IMyActivity), typeof(Uml2.Activity.MyActivity)},
			{typeof(IMyActivityNode), typeof(Uml2.Activity.MyActivityNode)},
			{typeof(IMyActivityFinalNode), typeof(Uml2.Activity.MyActivityFinalNode)},
			{typeof(IMyActivityParameterNode), typeof(Uml2.Activity.MyActivityParameterNode)},
			{typeof(IMyActivityPartition), typeof(Uml2.Activity.MyActivityPartition)},
			{typeof(IMyBehavioredClassifier), typeof(Uml2.Classes.MyBehavioredClassifier)},
			{typeof(IMyClause), typeof(Uml2.Activity.MyClause)},
			{typeof(IMyClassifier), typeof(Uml2.Classes.MyClassifier)},
			{typeof(IMyCombinedFragment), typeof(Uml2.Interactions.MyCombinedFragment)},
			{typeof(IMyComment), typeof(Uml2.Classes.MyComment)},
			{typeof(IMyConditionalNode), typeof(Uml2.Activity.MyConditionalNode)},
			{typeof(IMyContinuation), typeof(Uml2.Interactions.MyContinuation)},
			{typeof(IMyControlFlow), typeof(Uml2.Activity.MyControlFlow)},
			{typeof(IMyCreateLinkAction), typeof(Uml2.Actions.MyCreateLinkAction)},
			{typeof(IMyCreateLinkObjectAction), typeof(Uml2.Actions.MyCreateLinkObjectAction)},
			{typeof(IMyDataStoreNode), typeof(Uml2.Activity.MyDataStoreNode)},
			{typeof(IMyDecisionNode), typeof(Uml2.Activity.MyDecisionNode)},
			{typeof(IMyExecutableNode), typeof(Uml2.Activity.MyExecutableNode)},
			{typeof(IMyExpansionNode), typeof(Uml2.Activity.MyExpansionNode)},
			{typeof(IMyExpansionRegion), typeof(Uml2.Activity.MyExpansionRegion)},
			{typeof(IMyExpression), typeof(Uml2.CommonBehaviors.MyExpression)},
			{typeof(IMyExtensionPoint), typeof (Uml2.UseCase.MyExtensionPoint) },
			{typeof(IMyFinalNode), typeof(Uml2.Activity.MyFinalNode)},
			{typeof(IMyFlowFinalNode), typeof(Uml2.Activity.MyFlowFinalNode)},
			{typeof(IMyForkNode), typeof(Uml2.Activity.MyForkNode)},
			{typeof(IMyInitialNode), typeof(Uml2.Activity.MyInitialNode)},
			{typeof(IMyInformationFlow), typeof(Uml2.InformationFlows.MyInformationFlow)},
			{typeof(IMyInputPin), typeof(Uml2.Activity.MyInputPin)},
			{typeof(IMyInstanceSpecification), typeof(Uml2.Classes.MyInstanceSpecification)},
			{typeof(IMyInstanceValue), typeof(Uml2.Classes.MyInstanceValue)},
			{typeof(IMyInterruptibleActivityRegion), typeof(Uml2.Activity.MyInterruptibleActivityRegion)},
			{typeof(IMyJoinNode), typeof(Uml2.Activity.MyJoinNode)},
			{typeof(IMyLifeline), typeof(Uml2.Interactions.MyLifeline)},
			{typeof(IMyLoopNode), typeof(Uml2.Activity.MyLoopNode)},
			{typeof(IMyMergeNode), typeof(Uml2.Activity.MyMergeNode)},
			{typeof(IMyObjectFlow), typeof(Uml2.Activity.MyObjectFlow)},
			{typeof(IMyObjectNode), typeof(Uml2.Activity.MyObjectNode)},
			{typeof(IMyOutputPin), typeof(Uml2.Activity.MyOutputPin)},
			{typeof(IMyPin), typeof(Uml2.Activity.MyPin)},
			{typeof(IMySequenceNode), typeof(Uml2.Activity.MySequenceNode)},
			{typeof(IMyStructuredActivityNode), typeof(Uml2.Activity.MyStructuredActivityNode)},
			{typeof(IMyValuePin), typeof(Uml2.Activity.MyValuePin)},
			{typeof(IMyAssociation), typeof(Uml2.Classes.MyAssociation)},
			{typeof(IMyAssociationClass), typeof(Uml2.Classes.MyAssociationClass)},
			{typeof(IMyClass), typeof(Uml2.Classes.MyClass)},
			{typeof(IMyConstraint), typeof(Uml2.Classes.MyConstraint)},
			{typeof(IMyDependency), typeof(Uml2.Classes.MyDependency)},
			{typeof(IMyGeneralization), typeof(Uml2.Classes.MyGeneralization)},
			{typeof(IMyGeneralizationSet), typeof(Uml2.Classes.MyGeneralizationSet)},
			{typeof(IMyInterface), typeof(Uml2.Classes.MyInterface)},
			{typeof(IMyModel), typeof(Uml2.Classes.MyModel)},
			{typeof(IMyOperation), typeof(Uml2.Classes.MyOperation)},
			{typeof(IMyPackage), typeof(Uml2.Classes.MyPackage)},
			{typeof(IMyParameter), typeof(Uml2.Classes.MyParameter)},
			{typeof(IMyProperty), typeof(Uml2.Classes.MyProperty)},
			{typeof(IMyProfile), typeof(Uml2.Profiles.MyProfile)},
			{typeof(IMyRealization), typeof(Uml2.Classes.MyRealization)},
			{typeof(IMyReception), typeof(Uml2.Classes.MyReception)},
			{typeof(IMyRelationship), typeof(Uml2.Classes.MyRelationship)},
			{typeof(IMyBehavior), typeof(Uml2.CommonBehaviors.MyBehavior)},
			{typeof(IMyCallEvent), typeof(Uml2.CommonBehaviors.MyCallEvent)},
			{typeof(IMyChangeEvent), typeof(Uml2.CommonBehaviors.MyChangeEvent)},
			{typeof(IMyEvent), typeof(Uml2.CommonBehaviors.MyEvent)},
			{typeof(IMySignal), typeof(Uml2.CommonBehaviors.MySignal)},
			{typeof(IMySignalEvent), typeof(Uml2.CommonBehaviors.MySignalEvent)},
			{typeof(IMyStateInvariant), typeof(Uml2.Interactions.MyStateInvariant)},
			{typeof(IMyTemplateBinding), typeof(Uml2.Templates.MyTemplateBinding)},
			{typeof(IMyTemplateParameter), typeof(Uml2.Templates.MyTemplateParameter)},
			{typeof(IMyTemplateParameterSubstitution), typeof(Uml2.Templates.MyTemplateParameterSubstitution)},
			{typeof(IMyTemplateSignature), typeof(Uml2.Templates.MyTemplateSignature)},
			{typeof(IMyTimeEvent), typeof(Uml2.CommonBehaviors.MyTimeEvent)},
			{typeof(IMyTrigger), typeof(Uml2.CommonBehaviors.MyTrigger)},
			{typeof(IMyComponent), typeof(Uml2.Components.MyComponent)},
			{typeof(IMyConnector), typeof(Uml2.Components.MyConnector)},
			{typeof(IMyConnectorEnd), typeof(Uml2.CompositeStructure.MyConnectorEnd)},
			{typeof(IMyPort), typeof(Uml2.CompositeStructure.MyPort)},
			{typeof(IMyMessage), typeof(Uml2.Interactions.MyMessage)},
			{typeof(ITaggedValue), typeof(ProfilesApplication.TaggedValue)},
			{typeof(IMyFinalState), typeof(Uml2.StateMachines.MyFinalState)},
			{typeof(IMyPseudostate), typeof(Uml2.StateMachines.MyPseudostate)},
			{typeof(IMyRegion), typeof(Uml2.StateMachines.MyRegion)},
			{typeof(IMySlot), typeof(Uml2.Classes.MySlot)},
			{typeof(IMyStartObjectBehaviorAction), typeof(Uml2.Actions.MyStartObjectBehaviorAction)},
			{typeof(IMyState), typeof(Uml2.StateMachines.MyState)},
			{typeof (IMyStateMachine), typeof(Uml2.StateMachines.MyStateMachine)},
			{typeof(IMyTransition), typeof(Uml2.StateMachines.MyTransition)},
			{typeof(IMyActor), typeof(Uml2.UseCase.MyActor)},
			{typeof(IMyUseCase), typeof(Uml2.UseCase.MyUseCase)},
			{typeof(IMyEnumeration), typeof(Uml2.Classes.MyEnumeration)},
			{typeof(IMyEnumerationLiteral), typeof(Uml2.Classes.MyEnumerationLiteral)},
			{typeof(IMyAddVariableValueAction), typeof(Uml2.Actions.MyAddVariableValueAction)},
			{typeof(IMyClearVariableAction), typeof(Uml2.Actions.MyClearVariableAction)},
			{typeof(IMyReadVariableAction), typeof(Uml2.Actions.MyReadVariableAction)},
			{typeof(IMyRemoveVariableValueAction), typeof(Uml2.Actions.MyRemoveVariableValueAction)},
			{typeof(IMyWriteVariableAction), typeof(Uml2.Actions.MyWriteVariableAction)},
			{typeof(IMyVariable), typeof(Uml2.Activity.MyVariable)},
			{typeof(IMyInteraction), typeof(Uml2.Interactions.MyInteraction)},
			{typeof(IMyInteractionUse), typeof(Uml2.Interactions.MyInteractionUse)},
			{typeof(IMyAbstraction), typeof(Uml2.Classes.MyAbstraction)},
			{typeof(IMyDataType), typeof(Uml2.Classes.MyDataType)},
			{typeof(IMyPrimitiveType), typeof(Uml2.Classes.MyPrimitiveType)},
			{typeof(IMyCollaboration), typeof(Uml2.CompositeStructure.MyCollaboration)},
			{typeof(IMyCollaborationUse), typeof(Uml2.CompositeStructure.MyCollaborationUse)},
			{typeof(IMyArtifact), typeof(Uml2.Deployments.MyArtifact)},
			{typeof(IMyDeployedArtifact), typeof(Uml2.Deployments.MyDeployedArtifact)},
			{typeof(IMyCommunicationPath), typeof(Uml2.Deployments.MyCommunicationPath)},
			{typeof(IMyDeployment), typeof(Uml2.Deployments.MyDeployment)},
			{typeof(IMyDevice), typeof(Uml2.Deployments.MyDevice)},
			{typeof(IMyExecutionEnvironment), typeof(Uml2.Deployments.MyExecutionEnvironment)},
			{typeof(IMyManifestation), typeof(Uml2.Deployments.MyManifestation)},
			{typeof(IMyNode), typeof(Uml2.Deployments.MyNode)},
			{typeof(IMyDeploymentSpecification), typeof(Uml2.Deployments.MyDeploymentSpecification)},
			{typeof(IMyComponentRealization), typeof(Uml2.Components.MyComponentRealization)},
			{typeof(IMyInclude), typeof(Uml2.UseCase.MyInclude)},
			{typeof(IMyInterfaceRealization), typeof(Uml2.Classes.MyInterfaceRealization)},
			{typeof(IMySubstitution), typeof(Uml2.Classes.MySubstitution)},
			{typeof(IMyUsage), typeof(Uml2.Classes.MyUsage)},
			{typeof(IMyOpaqueBehavior), typeof(Uml2.CommonBehaviors.MyOpaqueBehavior)},
			{typeof(IMyClearStructuralFeatureAction), typeof(Uml2.Actions.MyClearStructuralFeatureAction)},
			{typeof(IMyReadExtentAction), typeof(Uml2.Actions.MyReadExtentAction)},
			{typeof(IMyReadIsClassifiedObjectAction), typeof(Uml2.Actions.MyReadIsClassifiedObjectAction)},
			{typeof(IMyReadSelfAction), typeof(Uml2.Actions.MyReadSelfAction)},
			{typeof(IMyReadStructuralFeatureAction), typeof(Uml2.Actions.MyReadStructuralFeatureAction)},
			{typeof(IMyRemoveStructuralFeatureValueAction), typeof(Uml2.Actions.MyRemoveStructuralFeatureValueAction)},
			{typeof(IMyTestIdentityAction), typeof(Uml2.Actions.MyTestIdentityAction)},
			{typeof(IMyDuration), typeof(Uml2.CommonBehaviors.MyDuration)},
			{typeof(IMyDurationConstraint), typeof(Uml2.CommonBehaviors.MyDurationConstraint)},
			{typeof(IMyDurationInterval), typeof(Uml2.CommonBehaviors.MyDurationInterval)},
			{typeof(IMyDurationObservation), typeof(Uml2.CommonBehaviors.MyDurationObservation)},
			{typeof(IMyInterval), typeof(Uml2.CommonBehaviors.MyInterval)},
			{typeof(IMyIntervalConstraint), typeof(Uml2.CommonBehaviors.MyIntervalConstraint)},
			{typeof(IMyTimeConstraint), typeof(Uml2.CommonBehaviors.MyTimeConstraint)},
			{typeof(IMyTimeExpression), typeof(Uml2.CommonBehaviors.MyTimeExpression)},
			{typeof(IMyTimeInterval), typeof(Uml2.CommonBehaviors.MyTimeInterval)},
			{typeof(IMyTimeObservation), typeof(Uml2.CommonBehaviors.MyTimeObservation)},
			{typeof(IMyDestructionOccurrenceSpecification), typeof(Uml2.Interactions.MyDestructionOccurrenceSpecification)},
			{typeof(IMyExecutionOccurrenceSpecification), typeof(Uml2.Interactions.MyExecutionOccurrenceSpecification)},
			{typeof(IMyExecutionSpecification), typeof(Uml2.Interactions.MyExecutionSpecification)},
			{typeof(IMyGate), typeof(Uml2.Interactions.MyGate)},
			{typeof(IMyGeneralOrdering), typeof(Uml2.Interactions.MyGeneralOrdering)},
			{typeof(IMyInteractionConstraint), typeof(Uml2.Interactions.MyInteractionConstraint)},
			{typeof(IMyInteractionOperand), typeof(Uml2.Interactions.MyInteractionOperand)},
			{typeof(IMyMessageOccurrenceSpecification), typeof(Uml2.Interactions.MyMessageOccurrenceSpecification)},
			{typeof(IMyOccurrenceSpecification), typeof(Uml2.Interactions.MyOccurrenceSpecification)},
			{typeof(IMyExtend), typeof(Uml2.UseCase.MyExtend)},
			{typeof(IMyExtension), typeof(Uml2.Profiles.MyExtension)},
			{typeof(IMyExtensionEnd), typeof(Uml2.Profiles.MyExtensionEnd)},
			{typeof(IMyLiteralBoolean), typeof(Uml2.CommonBehaviors.MyLiteralBoolean)},
			{typeof(IMyLiteralInteger), typeof(Uml2.CommonBehaviors.MyLiteralInteger)},
			{typeof(IMyLiteralNull), typeof(Uml2.CommonBehaviors.MyLiteralNull)},
			{typeof(IMyLiteralReal), typeof(Uml2.CommonBehaviors.MyLiteralReal)},
			{typeof(IMyLiteralString), typeof(Uml2.CommonBehaviors.MyLiteralString)},
			{typeof(IMyLiteralUnlimitedNatural), typeof(Uml2.CommonBehaviors.MyLiteralUnlimitedNatural)},
			{typeof(IMyOpaqueExpression), typeof(Uml2.CommonBehaviors.MyOpaqueExpression)},
			{typeof(IMyArgument), typeof(Uml2.CommonBehaviors.MyArgument)},
			{typeof(IMyFunctionBehavior), typeof(Uml2.CommonBehaviors.MyFunctionBehavior)},
		};

		/// <summary>
		/// Built once from the table during type initialization. Static field initializers run in
		/// the order they appear in the source, so this field must stay below
		/// _interface2ImplementationTypeMapping; placed above it, GetMap would be handed a
		/// dictionary that is still null. The shown code never writes to the table after it is
		/// built. GetFacadeImplementation resolves through this map, while GetMyUmlInstanceType
		/// reads the dictionary directly, so any change to how the table is built or filled should
		/// be checked against both lookup paths.
		/// </summary>
		static readonly Func<Type, Type> FastTypeMap = FastTypeMapper.GetMap(_interface2ImplementationTypeMapping);

		/// <summary>
		/// Determines corresponding IMyInterface type of a IModelObject
		/// </summary>
		public static Type GetMyUmlInstanceType(IModelObject modelObject)
		{
			// Collects the entries whose implementation type the object is an instance of and
			// returns the key of the most derived one. Because base wrappers such as MyUmlElement,
			// MyNamedElement and MyClassifier sit in the same table, an object of a derived wrapper
			// also matches those base entries, which are skipped in favour of its own entry.
			// First() throws InvalidOperationException when no
			// implementation type matches, and a null modelObject matches nothing, since
			// IsInstanceOfType returns false for null. Each call scans the whole table.
			var matches = _interface2ImplementationTypeMapping
				.Where(t => t.Value.IsInstanceOfType(modelObject)).ToList();
			// A match survives only if no other match's implementation type derives from it. The
			// o.Value != m.Value test is needed because IsAssignableFrom returns true for a type
			// and itself; without the test every match would eliminate itself and First would
			// always throw. Example: if MyClass derives from MyClassifier, MyNamedElement and
			// MyUmlElement, a MyClass object matches all four entries. The three base entries each
			// find MyClass below them and drop out, leaving IMyClass. If two keys shared one
			// implementation type, neither could eliminate the other, and First would take
			// whichever one the dictionary enumerates first.
			return matches
				.Where(m => !matches.Any(o => o.Value != m.Value && m.Value.IsAssignableFrom(o.Value)))
				.Select(r => r.Key).First();
		}

		/// <inheritdoc />
		public AllUmlTypes GetEnumType(IIntermediateObject intermediateObject)
		{
			// The enum code is read from the intermediate object through the GetUmlType extension,
			// not from the wrapper table. This method and GetMyUmlInstanceType therefore answer
			// from different sources. A UML kind can have an enum code here without having a table
			// entry, and the two answers agree only where the extension methods and the table were
			// kept in step.
			return intermediateObject.GetUmlType();
		}

		///<inheritdoc />
		public Type GetFacadeImplementation(Type facadeInterface)
		{
			// The lookup is delegated to FastTypeMap, which GetMap built from the table. In that
			// table each interface is paired with its own wrapper: IMyClass with
			// Uml2.Classes.MyClass, and IMyNamedElement with the base wrapper MyNamedElement
			// rather than any more derived one. Only interfaces listed as keys there have a
			// registered implementation.
			return FastTypeMap(facadeInterface);
		}

		///<inheritdoc />
		public Type GetFacadeInterface(AllUmlTypes objectType)
		{
			// Goes from the enum code to the interface through the GetMyUmlInterfaceType
			// extension, again without reading the table. Passing the result on to
			// GetFacadeImplementation leads to a registered wrapper only when the returned
			// interface is also a key in _interface2ImplementationTypeMapping. A new UML kind
			// therefore needs its enum-to-interface mapping and its table entry added together.
			return objectType.GetMyUmlInterfaceType();
		}
	}
}
