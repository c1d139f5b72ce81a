/*
 * Routes one element through a fixed chain of Visit_ callbacks, one chain for each model type from
 * AcceptEventAction to ChangeEvent. Each Hierarchy method calls its callbacks in a set order and
 * stops at the first one that returns false, so a callback runs only if every earlier one returned
 * true. The last call in each chain is the callback named after the type itself, and its result
 * becomes the method's result. The same element goes to every callback unchanged, and these
 * methods keep no state of their own between calls.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml
{
	public partial class StructuredUmlTypeVisitor<T> where T : class
	{
		/// <summary>
		/// Eight callbacks run in order, from Connectable to AcceptEventAction. For example, if
		/// Visit_ActivityNode returns false, then Visit_ExecutableNode, Visit_Action and
		/// Visit_AcceptEventAction never run and the method returns false.
		/// </summary>
		private bool VisitAcceptEventActionHierarchy(T element)
		{
			if (Visit_Connectable(element))
			{
				if (Visit_UmlElement(element))
				{
					if (Visit_NamedElementExt(element))
					{
						if (Visit_NamedElement(element))
						{
							if (Visit_ActivityNode(element))
							{
								if (Visit_ExecutableNode(element))
								{
									if (Visit_Action(element))
									{
										return Visit_AcceptEventAction(element);
									}
								}
							}
						}
					}
				}
			}
			// Reached only when one of the first seven callbacks returns false. If the last
			// callback returns false, that value comes back through the return inside the nest.
			return false;
		}

		/// <summary>
		/// A chain of one call, so the result is exactly what Visit_ActionExecutionSpecification
		/// returns. None of the shared callbacks, such as Visit_UmlElement, run for this type.
		/// </summary>
		private bool VisitActionExecutionSpecificationHierarchy(T element)
		{
			return Visit_ActionExecutionSpecification(element);
		}

		/// <summary>
		/// Twelve callbacks. MultiplicityElement, PinExt and TypedElement run before the common
		/// Connectable, UmlElement, NamedElementExt and NamedElement group. ActivityNode,
		/// ObjectNode, Pin and InputPin follow, and Visit_ActionInputPin comes last.
		/// </summary>
		private bool VisitActionInputPinHierarchy(T element)
		{
			if (Visit_MultiplicityElement(element))
			{
				if (Visit_PinExt(element))
				{
					if (Visit_TypedElement(element))
					{
						if (Visit_Connectable(element))
						{
							if (Visit_UmlElement(element))
							{
								if (Visit_NamedElementExt(element))
								{
									if (Visit_NamedElement(element))
									{
										if (Visit_ActivityNode(element))
										{
											if (Visit_ObjectNode(element))
											{
												if (Visit_Pin(element))
												{
													if (Visit_InputPin(element))
													{
														return Visit_ActionInputPin(element);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Seventeen callbacks, the deepest nest in this group. Six owner callbacks come first,
		/// then the common four, then TemplateableElement through Behavior, and Visit_Activity ends
		/// the chain. Reordering calls changes which callbacks are skipped after a false, so order
		/// edits change what a visit does.
		/// </summary>
		private bool VisitActivityHierarchy(T element)
		{
			if (Visit_ActivityNodeAndEdgesOwner(element))
			{
				if (Visit_ParameterOwner(element))
				{
					if (Visit_OperationOwner(element))
					{
						if (Visit_TriggerOwner(element))
						{
							if (Visit_BehaviorOwner(element))
							{
								if (Visit_DiagramOwner(element))
								{
									if (Visit_Connectable(element))
									{
										if (Visit_UmlElement(element))
										{
											if (Visit_NamedElementExt(element))
											{
												if (Visit_NamedElement(element))
												{
													if (Visit_TemplateableElement(element))
													{
														if (Visit_ClassifierPure(element))
														{
															if (Visit_Classifier(element))
															{
																if (Visit_BehavioredClassifier(element))
																{
																	if (Visit_Class(element))
																	{
																		if (Visit_Behavior(element))
																		{
																			return Visit_Activity(element);
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Eight callbacks. After the common four, ActivityNode, ControlNode and FinalNode run, and
		/// ActivityFinalNode is last.
		/// </summary>
		private bool VisitActivityFinalNodeHierarchy(T element)
		{
			if (Visit_Connectable(element))
			{
				if (Visit_UmlElement(element))
				{
					if (Visit_NamedElementExt(element))
					{
						if (Visit_NamedElement(element))
						{
							if (Visit_ActivityNode(element))
							{
								if (Visit_ControlNode(element))
								{
									if (Visit_FinalNode(element))
									{
										return Visit_ActivityFinalNode(element);
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Eight callbacks starting with TypedElement. This is the same shape as the
		/// CentralBufferNode chain, with only the last callback different.
		/// </summary>
		private bool VisitActivityParameterNodeHierarchy(T element)
		{
			if (Visit_TypedElement(element))
			{
				if (Visit_Connectable(element))
				{
					if (Visit_UmlElement(element))
					{
						if (Visit_NamedElementExt(element))
						{
							if (Visit_NamedElement(element))
							{
								if (Visit_ActivityNode(element))
								{
									if (Visit_ObjectNode(element))
									{
										return Visit_ActivityParameterNode(element);
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Eight callbacks. ClassifierRepresenter and ActivityNodeAndEdgesOwner run ahead of the
		/// common four. ActivityGroup then leads to ActivityPartition, and no ActivityNode callback
		/// is called.
		/// </summary>
		private bool VisitActivityPartitionHierarchy(T element)
		{
			if (Visit_ClassifierRepresenter(element))
			{
				if (Visit_ActivityNodeAndEdgesOwner(element))
				{
					if (Visit_Connectable(element))
					{
						if (Visit_UmlElement(element))
						{
							if (Visit_NamedElementExt(element))
							{
								if (Visit_NamedElement(element))
								{
									if (Visit_ActivityGroup(element))
									{
										return Visit_ActivityPartition(element);
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Twelve callbacks. Unlike the Activity chain, this one starts at TriggerOwner and has no
		/// ActivityNodeAndEdgesOwner, ParameterOwner, OperationOwner, Class or Behavior calls.
		/// </summary>
		private bool VisitActorHierarchy(T element)
		{
			if (Visit_TriggerOwner(element))
			{
				if (Visit_BehaviorOwner(element))
				{
					if (Visit_DiagramOwner(element))
					{
						if (Visit_Connectable(element))
						{
							if (Visit_UmlElement(element))
							{
								if (Visit_NamedElementExt(element))
								{
									if (Visit_NamedElement(element))
									{
										if (Visit_TemplateableElement(element))
										{
											if (Visit_ClassifierPure(element))
											{
												if (Visit_Classifier(element))
												{
													if (Visit_BehavioredClassifier(element))
													{
														return Visit_Actor(element);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Ten callbacks. After Action come StructuralFeatureAction and
		/// WriteStructuralFeatureAction, and AddStructuralFeatureValueAction is last.
		/// </summary>
		private bool VisitAddStructuralFeatureValueActionHierarchy(T element)
		{
			if (Visit_Connectable(element))
			{
				if (Visit_UmlElement(element))
				{
					if (Visit_NamedElementExt(element))
					{
						if (Visit_NamedElement(element))
						{
							if (Visit_ActivityNode(element))
							{
								if (Visit_ExecutableNode(element))
								{
									if (Visit_Action(element))
									{
										if (Visit_StructuralFeatureAction(element))
										{
											if (Visit_WriteStructuralFeatureAction(element))
											{
												return Visit_AddStructuralFeatureValueAction(element);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Ten callbacks, like the structural-feature chain, except that VariableAction and
		/// WriteVariableAction replace its two feature callbacks.
		/// </summary>
		private bool VisitAddVariableValueActionHierarchy(T element)
		{
			if (Visit_Connectable(element))
			{
				if (Visit_UmlElement(element))
				{
					if (Visit_NamedElementExt(element))
					{
						if (Visit_NamedElement(element))
						{
							if (Visit_ActivityNode(element))
							{
								if (Visit_ExecutableNode(element))
								{
									if (Visit_Action(element))
									{
										if (Visit_VariableAction(element))
										{
											if (Visit_WriteVariableAction(element))
											{
												return Visit_AddVariableValueAction(element);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// A single call, so the result is what Visit_AnyReceiveEvent returns.
		/// </summary>
		private bool VisitAnyReceiveEventHierarchy(T element)
		{
			return Visit_AnyReceiveEvent(element);
		}

		/// <summary>
		/// Eleven callbacks. DeployedArtifact runs between OperationOwner and DiagramOwner.
		/// ClassifierPure runs before Classifier, and Visit_Artifact closes the chain.
		/// </summary>
		private bool VisitArtifactHierarchy(T element)
		{
			if (Visit_OperationOwner(element))
			{
				if (Visit_DeployedArtifact(element))
				{
					if (Visit_DiagramOwner(element))
					{
						if (Visit_Connectable(element))
						{
							if (Visit_UmlElement(element))
							{
								if (Visit_NamedElementExt(element))
								{
									if (Visit_NamedElement(element))
									{
										if (Visit_TemplateableElement(element))
										{
											if (Visit_ClassifierPure(element))
											{
												if (Visit_Classifier(element))
												{
													return Visit_Artifact(element);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Nine callbacks. ClassifierPure, TemplateBindingConnection and Connection run before the
		/// common four, then Relationship, and Association is last.
		/// </summary>
		private bool VisitAssociationHierarchy(T element)
		{
			if (Visit_ClassifierPure(element))
			{
				if (Visit_TemplateBindingConnection(element))
				{
					if (Visit_Connection(element))
					{
						if (Visit_Connectable(element))
						{
							if (Visit_UmlElement(element))
							{
								if (Visit_NamedElementExt(element))
								{
									if (Visit_NamedElement(element))
									{
										if (Visit_Relationship(element))
										{
											return Visit_Association(element);
										}
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Eighteen callbacks. VisitAssociationHierarchy is not called; its callbacks are written
		/// out here, so each one runs once. In this chain Classifier runs before ClassifierPure,
		/// the reverse of the Actor and Artifact chains, so callbacks that depend on each other see
		/// a different order here.
		/// </summary>
		private bool VisitAssociationClassHierarchy(T element)
		{
			if (Visit_OperationOwner(element))
			{
				if (Visit_TriggerOwner(element))
				{
					if (Visit_BehaviorOwner(element))
					{
						if (Visit_DiagramOwner(element))
						{
							if (Visit_TemplateableElement(element))
							{
								if (Visit_Classifier(element))
								{
									if (Visit_BehavioredClassifier(element))
									{
										if (Visit_Class(element))
										{
											if (Visit_ClassifierPure(element))
											{
												if (Visit_TemplateBindingConnection(element))
												{
													if (Visit_Connection(element))
													{
														if (Visit_Connectable(element))
														{
															if (Visit_UmlElement(element))
															{
																if (Visit_NamedElementExt(element))
																{
																	if (Visit_NamedElement(element))
																	{
																		if (Visit_Relationship(element))
																		{
																			if (Visit_Association(element))
																			{
																				return Visit_AssociationClass(element);
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Reached when any of the seventeen callbacks before Visit_AssociationClass returns
			// false.
			return false;
		}

		/// <summary>
		/// A single call, so the result is what Visit_BehaviorExecutionSpecification returns.
		/// </summary>
		private bool VisitBehaviorExecutionSpecificationHierarchy(T element)
		{
			return Visit_BehaviorExecutionSpecification(element);
		}

		/// <summary>
		/// Nine callbacks. InvocationAction runs after Action and directly before
		/// BroadcastSignalAction, with no CallAction step.
		/// </summary>
		private bool VisitBroadcastSignalActionHierarchy(T element)
		{
			if (Visit_Connectable(element))
			{
				if (Visit_UmlElement(element))
				{
					if (Visit_NamedElementExt(element))
					{
						if (Visit_NamedElement(element))
						{
							if (Visit_ActivityNode(element))
							{
								if (Visit_ExecutableNode(element))
								{
									if (Visit_Action(element))
									{
										if (Visit_InvocationAction(element))
										{
											return Visit_BroadcastSignalAction(element);
										}
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Ten callbacks. InvocationAction and CallAction come before CallBehaviorAction. This
		/// matches the CallOperationAction chain in everything except the last call.
		/// </summary>
		private bool VisitCallBehaviorActionHierarchy(T element)
		{
			if (Visit_Connectable(element))
			{
				if (Visit_UmlElement(element))
				{
					if (Visit_NamedElementExt(element))
					{
						if (Visit_NamedElement(element))
						{
							if (Visit_ActivityNode(element))
							{
								if (Visit_ExecutableNode(element))
								{
									if (Visit_Action(element))
									{
										if (Visit_InvocationAction(element))
										{
											if (Visit_CallAction(element))
											{
												return Visit_CallBehaviorAction(element);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Six callbacks: the common four, then Event, then CallEvent. A false from Visit_Event
		/// means Visit_CallEvent is never reached.
		/// </summary>
		private bool VisitCallEventHierarchy(T element)
		{
			if (Visit_Connectable(element))
			{
				if (Visit_UmlElement(element))
				{
					if (Visit_NamedElementExt(element))
					{
						if (Visit_NamedElement(element))
						{
							if (Visit_Event(element))
							{
								return Visit_CallEvent(element);
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Ten callbacks. The first nine are the same as in the CallBehaviorAction chain, and
		/// Visit_CallOperationAction decides the result when all nine return true.
		/// </summary>
		private bool VisitCallOperationActionHierarchy(T element)
		{
			if (Visit_Connectable(element))
			{
				if (Visit_UmlElement(element))
				{
					if (Visit_NamedElementExt(element))
					{
						if (Visit_NamedElement(element))
						{
							if (Visit_ActivityNode(element))
							{
								if (Visit_ExecutableNode(element))
								{
									if (Visit_Action(element))
									{
										if (Visit_InvocationAction(element))
										{
											if (Visit_CallAction(element))
											{
												return Visit_CallOperationAction(element);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Eight callbacks, identical to the ActivityParameterNode chain up to ObjectNode.
		/// Visit_CentralBufferNode supplies the result.
		/// </summary>
		private bool VisitCentralBufferNodeHierarchy(T element)
		{
			if (Visit_TypedElement(element))
			{
				if (Visit_Connectable(element))
				{
					if (Visit_UmlElement(element))
					{
						if (Visit_NamedElementExt(element))
						{
							if (Visit_NamedElement(element))
							{
								if (Visit_ActivityNode(element))
								{
									if (Visit_ObjectNode(element))
									{
										return Visit_CentralBufferNode(element);
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Seven callbacks. This chain differs from the CallEvent chain by the leading
		/// ChangeEventExt call and by ending with ChangeEvent.
		/// </summary>
		private bool VisitChangeEventHierarchy(T element)
		{
			if (Visit_ChangeEventExt(element))
			{
				if (Visit_Connectable(element))
				{
					if (Visit_UmlElement(element))
					{
						if (Visit_NamedElementExt(element))
						{
							if (Visit_NamedElement(element))
							{
								if (Visit_Event(element))
								{
									return Visit_ChangeEvent(element);
								}
							}
						}
					}
				}
			}
			// Reached when ChangeEventExt, any of the common four, or Event returns false.
			// Visit_ChangeEvent is then skipped.
			return false;
		}

	}

}
