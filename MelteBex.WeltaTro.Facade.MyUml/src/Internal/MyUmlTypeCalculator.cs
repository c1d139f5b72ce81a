/*
 * Connects each model interface to the class that implements it, keeping every pair in one static
 * dictionary. From that table, type initialization builds a compiled expression-tree switch, so
 * that GetMyUmlImplementationType can map an interface to its class without hashing or reflection
 * on each call. GetMyUmlInstanceType works the other way: it scans the same table at call time,
 * finds every class the given object is an instance of, and returns the interface paired with the
 * most derived of them. Both lookups read the shared table only, and nothing changes it after type
 * initialization, so the two directions always agree.
 */
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using MelteBex.WeltaTro.Facade.MyUml.DiagramInterchange;
using MelteBex.WeltaTro.Facade.MyUml.ProfilesApplication;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Components;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CompositeStructure;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.InformationFlows;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Profiles;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Templates;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.UseCase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MelteBex.WeltaTro.Facade.MyUml.Internal
{
    /// <summary>
    /// Holds no instance state, and its methods are extension methods on Type and IModelObject for
    /// use inside this assembly only; all of its lookup data is built once by the type initializer.
    /// </summary>
    internal static class MyUmlTypeCalculator
    {
		/// <summary>
		/// Each key must appear once, because the collection initializer calls Add and a duplicate
		/// interface would throw while the type initializer runs, making the whole class unusable.
		/// GetMyUmlInstanceType returns the interface of the most derived implementation the object
		/// is an instance of, so entry order does not matter to it.
		/// </summary>
		private static readonly Dictionary<Type, Type> _interface2ImplementationTypeMapping = new Dictionary<Type, Type>()
{
{typeof(IMyDiagram),typeof(MyDiagram)},
{typeof(IMyDirectedRelationship),typeof(MyDirectedRelationship)},
{typeof(IMyNamedElement),typeof(MyNamedElement)},
{typeof(IMyGraphEdge),typeof(MyGraphEdge)},
{typeof(IMyGraphNode),typeof(MyGraphNode)},
{typeof(IMyAcceptEventAction),typeof(MyAcceptEventAction)},
{typeof(IMyAction),typeof(MyAction)},
{typeof(IMyAddStructuralFeatureValueAction),typeof(MyAddStructuralFeatureValueAction)},
{typeof(IMyBroadcastSignalAction),typeof(MyBroadcastSignalAction)},
{typeof(IMyCallBehaviorAction),typeof(MyCallBehaviorAction)},
{typeof(IMyCallOperationAction),typeof(MyCallOperationAction)},
{typeof(IMyCentralBufferNode),typeof(MyCentralBufferNode)},
{typeof(IMyCreateObjectAction),typeof(MyCreateObjectAction)},
{typeof(IMyDestroyLinkAction),typeof(MyDestroyLinkAction)},
{typeof(IMyDestroyObjectAction),typeof(MyDestroyObjectAction)},
{typeof(IMyOpaqueAction),typeof(MyOpaqueAction)},
{typeof(IMySendSignalAction),typeof(MySendSignalAction)},
{typeof(IMyStereotype),typeof(MyStereotype)},
{typeof(IMyValueSpecificationAction),typeof(MyValueSpecificationAction)},
{typeof(IMyWriteStructuralFeatureAction),typeof(MyWriteStructuralFeatureAction)},
{typeof(IMyActionInputPin),typeof(MyActionInputPin)},
{typeof(IMyActivity),typeof(MyActivity)},
{typeof(IMyActivityNode),typeof(MyActivityNode)},
{typeof(IMyActivityFinalNode),typeof(MyActivityFinalNode)},
{typeof(IMyActivityParameterNode),typeof(MyActivityParameterNode)},
{typeof(IMyActivityPartition),typeof(MyActivityPartition)},
{typeof(IMyBehavioredClassifier),typeof(MyBehavioredClassifier)},
{typeof(IMyClause),typeof(MyClause)},
{typeof(IMyClassifier),typeof(MyClassifier)},
{typeof(IMyCombinedFragment),typeof(MyCombinedFragment)},
{typeof(IMyComment),typeof(MyComment)},
{typeof(IMyConditionalNode),typeof(MyConditionalNode)},
{typeof(IMyContinuation),typeof(MyContinuation)},
{typeof(IMyControlFlow),typeof(MyControlFlow)},
{typeof(IMyCreateLinkAction),typeof(MyCreateLinkAction)},
{typeof(IMyCreateLinkObjectAction),typeof(MyCreateLinkObjectAction)},
{typeof(IMyDataStoreNode),typeof(MyDataStoreNode)},
{typeof(IMyDecisionNode),typeof(MyDecisionNode)},
{typeof(IMyExecutableNode),typeof(MyExecutableNode)},
{typeof(IMyExpansionNode),typeof(MyExpansionNode)},
{typeof(IMyExpansionRegion),typeof(MyExpansionRegion)},
{typeof(IMyExpression),typeof(MyExpression)},
{typeof(IMyExtensionPoint),typeof(MyExtensionPoint)},
{typeof(IMyFinalNode),typeof(MyFinalNode)},
{typeof(IMyFlowFinalNode),typeof(MyFlowFinalNode)},
{typeof(IMyForkNode),typeof(MyForkNode)},
{typeof(IMyInitialNode),typeof(MyInitialNode)},
{typeof(IMyInformationFlow),typeof(MyInformationFlow)},
{typeof(IMyInputPin),typeof(MyInputPin)},
{typeof(IMyInstanceSpecification),typeof(MyInstanceSpecification)},
{typeof(IMyInstanceValue),typeof(MyInstanceValue)},
{typeof(IMyInterruptibleActivityRegion),typeof(MyInterruptibleActivityRegion)},
{typeof(IMyJoinNode),typeof(MyJoinNode)},
{typeof(IMyLifeline),typeof(MyLifeline)},
{typeof(IMyLoopNode),typeof(MyLoopNode)},
{typeof(IMyMergeNode),typeof(MyMergeNode)},
{typeof(IMyObjectFlow),typeof(MyObjectFlow)},
{typeof(IMyObjectNode),typeof(MyObjectNode)},
{typeof(IMyOutputPin),typeof(MyOutputPin)},
{typeof(IMyPin),typeof(MyPin)},
{typeof(IMySequenceNode),typeof(MySequenceNode)},
{typeof(IMyStructuredActivityNode),typeof(MyStructuredActivityNode)},
{typeof(IMyValuePin),typeof(MyValuePin)},
{typeof(IMyAssociation),typeof(MyAssociation)},
{typeof(IMyAssociationClass),typeof(MyAssociationClass)},
{typeof(IMyClass),typeof(MyClass)},
{typeof(IMyConstraint),typeof(MyConstraint)},
{typeof(IMyDependency),typeof(MyDependency)},
{typeof(IMyGeneralization),typeof(MyGeneralization)},
{typeof(IMyGeneralizationSet),typeof(MyGeneralizationSet)},
{typeof(IMyInterface),typeof(MyInterface)},
{typeof(IMyModel),typeof(MyModel)},
{typeof(IMyOperation),typeof(MyOperation)},
{typeof(IMyPackage),typeof(MyPackage)},
{typeof(IMyParameter),typeof(MyParameter)},
{typeof(IMyProperty),typeof(MyProperty)},
{typeof(IMyProfile),typeof(MyProfile)},
{typeof(IMyRealization),typeof(MyRealization)},
{typeof(IMyReception),typeof(MyReception)},
{typeof(IMyRelationship),typeof(MyRelationship)},
{typeof(IMyBehavior),typeof(MyBehavior)},
{typeof(IMyCallEvent),typeof(MyCallEvent)},
{typeof(IMyChangeEvent),typeof(MyChangeEvent)},
{typeof(IMyEvent),typeof(MyEvent)},
{typeof(IMySignal),typeof(MySignal)},
{typeof(IMySignalEvent),typeof(MySignalEvent)},
{typeof(IMyStateInvariant),typeof(MyStateInvariant)},
{typeof(IMyTemplateBinding),typeof(MyTemplateBinding)},
{typeof(IMyTemplateParameter),typeof(MyTemplateParameter)},
{typeof(IMyTemplateParameterSubstitution),typeof(MyTemplateParameterSubstitution)},
{typeof(IMyTemplateSignature),typeof(MyTemplateSignature)},
{typeof(IMyTimeEvent),typeof(MyTimeEvent)},
{typeof(IMyTrigger),typeof(MyTrigger)},
{typeof(IMyComponent),typeof(MyComponent)},
{typeof(IMyConnector),typeof(MyConnector)},
{typeof(IMyConnectorEnd),typeof(MyConnectorEnd)},
{typeof(IMyPort),typeof(MyPort)},
{typeof(IMyMessage),typeof(MyMessage)},
{typeof(ITaggedValue),typeof(TaggedValue)},
{typeof(IMyFinalState),typeof(MyFinalState)},
{typeof(IMyPseudostate),typeof(MyPseudostate)},
{typeof(IMyRegion),typeof(MyRegion)},
{typeof(IMySlot),typeof(MySlot)},
{typeof(IMyStartObjectBehaviorAction),typeof(MyStartObjectBehaviorAction)},
{typeof(IMyState),typeof(MyState)},
{typeof(IMyStateMachine),typeof(MyStateMachine)},
{typeof(IMyTransition),typeof(MyTransition)},
{typeof(IMyActor),typeof(MyActor)},
{typeof(IMyUseCase),typeof(MyUseCase)},
{typeof(IMyEnumeration),typeof(MyEnumeration)},
{typeof(IMyEnumerationLiteral),typeof(MyEnumerationLiteral)},
{typeof(IMyAddVariableValueAction),typeof(MyAddVariableValueAction)},
{typeof(IMyClearVariableAction),typeof(MyClearVariableAction)},
{typeof(IMyReadVariableAction),typeof(MyReadVariableAction)},
{typeof(IMyRemoveVariableValueAction),typeof(MyRemoveVariableValueAction)},
{typeof(IMyWriteVariableAction),typeof(MyWriteVariableAction)},
{typeof(IMyVariable),typeof(MyVariable)},
{typeof(IMyInteraction),typeof(MyInteraction)},
{typeof(IMyInteractionUse),typeof(MyInteractionUse)},
{typeof(IMyAbstraction),typeof(MyAbstraction)},
{typeof(IMyDataType),typeof(MyDataType)},
{typeof(IMyPrimitiveType),typeof(MyPrimitiveType)},
{typeof(IMyCollaboration),typeof(MyCollaboration)},
{typeof(IMyCollaborationUse),typeof(MyCollaborationUse)},
{typeof(IMyArtifact),typeof(MyArtifact)},
{typeof(IMyDeployedArtifact),typeof(MyDeployedArtifact)},
{typeof(IMyCommunicationPath),typeof(MyCommunicationPath)},
{typeof(IMyDeployment),typeof(MyDeployment)},
{typeof(IMyDevice),typeof(MyDevice)},
{typeof(IMyExecutionEnvironment),typeof(MyExecutionEnvironment)},
{typeof(IMyManifestation),typeof(MyManifestation)},
{typeof(IMyNode),typeof(MyNode)},
{typeof(IMyDeploymentSpecification),typeof(MyDeploymentSpecification)},
{typeof(IMyComponentRealization),typeof(MyComponentRealization)},
{typeof(IMyInclude),typeof(MyInclude)},
{typeof(IMyInterfaceRealization),typeof(MyInterfaceRealization)},
{typeof(IMySubstitution),typeof(MySubstitution)},
{typeof(IMyUsage),typeof(MyUsage)},
{typeof(IMyOpaqueBehavior),typeof(MyOpaqueBehavior)},
{typeof(IMyClearStructuralFeatureAction),typeof(MyClearStructuralFeatureAction)},
{typeof(IMyReadExtentAction),typeof(MyReadExtentAction)},
{typeof(IMyReadIsClassifiedObjectAction),typeof(MyReadIsClassifiedObjectAction)},
{typeof(IMyReadSelfAction),typeof(MyReadSelfAction)},
{typeof(IMyReadStructuralFeatureAction),typeof(MyReadStructuralFeatureAction)},
{typeof(IMyRemoveStructuralFeatureValueAction),typeof(MyRemoveStructuralFeatureValueAction)},
{typeof(IMyTestIdentityAction),typeof(MyTestIdentityAction)},
{typeof(IMyDuration),typeof(MyDuration)},
{typeof(IMyDurationConstraint),typeof(MyDurationConstraint)},
{typeof(IMyDurationInterval),typeof(MyDurationInterval)},
{typeof(IMyDurationObservation),typeof(MyDurationObservation)},
{typeof(IMyInterval),typeof(MyInterval)},
{typeof(IMyIntervalConstraint),typeof(MyIntervalConstraint)},
{typeof(IMyTimeConstraint),typeof(MyTimeConstraint)},
{typeof(IMyTimeExpression),typeof(MyTimeExpression)},
{typeof(IMyTimeInterval),typeof(MyTimeInterval)},
{typeof(IMyTimeObservation),typeof(MyTimeObservation)},
{typeof(IMyDestructionOccurrenceSpecification),typeof(MyDestructionOccurrenceSpecification)},
{typeof(IMyExecutionOccurrenceSpecification),typeof(MyExecutionOccurrenceSpecification)},
{typeof(IMyExecutionSpecification),typeof(MyExecutionSpecification)},
{typeof(IMyGate),typeof(MyGate)},
{typeof(IMyGeneralOrdering),typeof(MyGeneralOrdering)},
{typeof(IMyInteractionConstraint),typeof(MyInteractionConstraint)},
{typeof(IMyInteractionOperand),typeof(MyInteractionOperand)},
{typeof(IMyMessageOccurrenceSpecification),typeof(MyMessageOccurrenceSpecification)},
{typeof(IMyOccurrenceSpecification),typeof(MyOccurrenceSpecification)},
{typeof(IMyExtend),typeof(MyExtend)},
{typeof(IMyExtension),typeof(MyExtension)},
{typeof(IMyExtensionEnd),typeof(MyExtensionEnd)},
{typeof(IMyLiteralBoolean),typeof(MyLiteralBoolean)},
{typeof(IMyLiteralInteger),typeof(MyLiteralInteger)},
{typeof(IMyLiteralNull),typeof(MyLiteralNull)},
{typeof(IMyLiteralReal),typeof(MyLiteralReal)},
{typeof(IMyLiteralString),typeof(MyLiteralString)},
{typeof(IMyLiteralUnlimitedNatural),typeof(MyLiteralUnlimitedNatural)},
{typeof(IMyOpaqueExpression),typeof(MyOpaqueExpression)},
{typeof(IMyArgument),typeof(MyArgument)},
{typeof(IMyFunctionBehavior),typeof(MyFunctionBehavior)}
};
		/// <summary>
		/// Static field initializers run in textual order, so this line must stay below the
		/// dictionary; if it moved above, the dictionary would still be null when GetFastTypeMapper
		/// reads it, Select would throw, and the class would fail to initialize. The delegate is
		/// compiled once here and shared by every call.
		/// </summary>
		private static readonly Func<Type, Type> FastTypeMapper = GetFastTypeMapper(_interface2ImplementationTypeMapping);
		/// <summary>
		/// Turns the map into a compiled delegate equivalent to a switch statement whose cases are
		/// the dictionary keys as constants and whose case bodies return the matching values as
		/// constants; any input that matches no key returns the default case result.
		/// </summary>
		private static Func<Type, Type> GetFastTypeMapper(Dictionary<Type, Type> typeMap)
		{
			// The single lambda parameter of type Type, which the switch tests against every case
			// constant.
			var paraExpression = Expression.Parameter(typeof(Type), "t");
			// Holds the result type of the block and of the switch; it is assigned inside the
			// Expression.Block call itself so that the same value serves both.
			Type retType;
			// The assignment in the first argument evaluates to typeof(Type), which selects the
			// Block overload that takes an explicit result type; the block's only expression is
			// the switch, so the block's value is the switch's value. A null comparison method
			// makes the switch use the equality operator on Type, and the default body,
			// default(Type), makes an unmatched input return null rather than throw. One
			// SwitchCase is created per dictionary entry, pairing each interface constant with its
			// implementation constant; keys are unique because they come from a dictionary, so no
			// two cases test the same value.
			var returnStatement = Expression.Block(
				retType = typeof(Type),
				new Expression[1] {
					Expression.Switch(
						retType,
						paraExpression,
						Expression.Default(typeof (Type)),
						null ,
						typeMap.Select(t => Expression.SwitchCase(Expression.Constant(t.Value), Expression.Constant(t.Key))).ToArray()
						)
			});

			// Wraps the block into a Func<Type, Type> whose parameter is the same
			// ParameterExpression the switch reads; passing a different parameter instance would
			// leave the switch's reference unbound, and Compile would fail.
			Expression<Func<Type, Type>> lambda = Expression.Lambda<Func<Type, Type>>(returnStatement, paraExpression);
			// Compile produces the executable delegate; this work is done once, during type
			// initialization, and not on each lookup.
			return lambda.Compile();
		}
		/// <summary>
		/// Looks up the implementation class for an interface type, for example typeof(IMyClass)
		/// gives typeof(MyClass). Only exact keys match: a class type, or an interface that is not
		/// in the table, falls to the default case and yields null, so callers must be ready for a
		/// null result.
		/// </summary>
		internal static Type GetMyUmlImplementationType(this Type interfaceType)
        {
			// Calls the compiled switch directly, so the cost of a lookup does not depend on
			// reflection, and the dictionary is not read again after initialization.
			return FastTypeMapper(interfaceType);
        }

		/// <summary>
		/// Finds the interface key whose implementation best describes the object's runtime type.
		/// If the object's class is not in the table but derives from one or more classes that are,
		/// the most derived of those base classes decides the result. A null object is an instance
		/// of no type, so it, like any object unrelated to every entry, leaves the match list
		/// empty, and First then throws InvalidOperationException.
		/// </summary>
		internal static Type GetMyUmlInstanceType(this IModelObject modelObject)
        {
			// Tests every entry with IsInstanceOfType, which also accepts subclasses. The filter
			// below then keeps only the matches whose implementation is not a base of any other
			// match. For example, if the object is a MyInitialNode and MyInitialNode derives from
			// MyActivityNode, both entries match. MyActivityNode is assignable from MyInitialNode,
			// so it is dropped, and the method returns IMyInitialNode. The scan runs on every
			// call, with no caching, and its comparison step grows with the square of the number
			// of matches.
			var matches = (from t in _interface2ImplementationTypeMapping
					where t.Value.IsInstanceOfType(modelObject)
					select t).ToList();
			// The most derived matching implementation wins, whatever the entry order.
			return matches.Where(m => !matches.Any(o => o.Value != m.Value && m.Value.IsAssignableFrom(o.Value)))
				.Select(r => r.Key).First();
        }
	}
}
