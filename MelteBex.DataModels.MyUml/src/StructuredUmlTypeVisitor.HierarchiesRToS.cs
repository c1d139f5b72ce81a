/*
 * Passes one element of type T through a fixed, ordered chain of Visit_ callbacks for each UML
 * kind from ReadExtentAction to StateMachine, with one private method per kind. Most chains start
 * with shared callbacks such as Visit_Connectable, Visit_UmlElement, Visit_NamedElementExt and
 * Visit_NamedElement, then move toward the kind's own callback. The nested ifs stop at the first
 * callback that returns false, so later callbacks, including the kind's own, are not called. A
 * method returns true only when every callback in its chain returned true. Some kinds call only
 * their own callback and skip the shared chain entirely.
 */
namespace MelteBex.DataModels.MyUml
{
    public partial class StructuredUmlTypeVisitor<T> where T : class
    {
		/// <summary>
		/// Calls eight callbacks in order: Connectable, UmlElement, NamedElementExt, NamedElement,
		/// ActivityNode, ExecutableNode, Action, then ReadExtentAction. For example, if
		/// Visit_ActivityNode returns false, the last three are never called and the method returns
		/// false.
		/// </summary>
		private bool VisitReadExtentActionHierarchy(T element)
		{
			if (this.Visit_Connectable(element))
			{
				if (this.Visit_UmlElement(element))
				{
					if (this.Visit_NamedElementExt(element))
					{
						if (this.Visit_NamedElement(element))
						{
							if (this.Visit_ActivityNode(element))
							{
								if (this.Visit_ExecutableNode(element))
								{
									if (this.Visit_Action(element))
									{
										// This line is reached only after all seven earlier steps
										// returned true, so the final callback's result becomes
										// the method's result.
										return this.Visit_ReadExtentAction(element);
									}
								}
							}
						}
					}
				}
			}
			// Reached when any step above returned false. The callbacks after that step were
			// skipped.
			return false;
		}

		/// <summary>
		/// Uses the same seven-step action chain as ReadExtentAction and ends with
		/// Visit_ReadIsClassifiedObjectAction, which runs only if Visit_Action returned true.
		/// </summary>
		private bool VisitReadIsClassifiedObjectActionHierarchy(T element)
		{
			if (this.Visit_Connectable(element))
			{
				if (this.Visit_UmlElement(element))
				{
					if (this.Visit_NamedElementExt(element))
					{
						if (this.Visit_NamedElement(element))
						{
							if (this.Visit_ActivityNode(element))
							{
								if (this.Visit_ExecutableNode(element))
								{
									if (this.Visit_Action(element))
									{
										return this.Visit_ReadIsClassifiedObjectAction(element);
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
		/// Calls only Visit_ReadLinkAction and returns its result unchanged. Shared callbacks such
		/// as Visit_Connectable or Visit_Action do not run for this kind.
		/// </summary>
		private bool VisitReadLinkActionHierarchy(T element)
		{
			return this.Visit_ReadLinkAction(element);
		}

		/// <summary>
		/// This is a single call: no shared-chain callback runs before
		/// Visit_ReadLinkObjectEndAction.
		/// </summary>
		private bool VisitReadLinkObjectEndActionHierarchy(T element)
		{
			return this.Visit_ReadLinkObjectEndAction(element);
		}

		/// <summary>
		/// This is a single call, so the result depends only on
		/// Visit_ReadLinkObjectEndQualifierAction.
		/// </summary>
		private bool VisitReadLinkObjectEndQualifierActionHierarchy(T element)
		{
			return this.Visit_ReadLinkObjectEndQualifierAction(element);
		}

		/// <summary>
		/// Uses the same seven-step action chain and ends with Visit_ReadSelfAction.
		/// </summary>
		private bool VisitReadSelfActionHierarchy(T element)
		{
			if (this.Visit_Connectable(element))
			{
				if (this.Visit_UmlElement(element))
				{
					if (this.Visit_NamedElementExt(element))
					{
						if (this.Visit_NamedElement(element))
						{
							if (this.Visit_ActivityNode(element))
							{
								if (this.Visit_ExecutableNode(element))
								{
									if (this.Visit_Action(element))
									{
										return this.Visit_ReadSelfAction(element);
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
		/// Makes nine calls. Visit_StructuralFeatureAction sits between Visit_Action and
		/// Visit_ReadStructuralFeatureAction, so a false from it skips only the final callback.
		/// </summary>
		private bool VisitReadStructuralFeatureActionHierarchy(T element)
		{
			if (this.Visit_Connectable(element))
			{
				if (this.Visit_UmlElement(element))
				{
					if (this.Visit_NamedElementExt(element))
					{
						if (this.Visit_NamedElement(element))
						{
							if (this.Visit_ActivityNode(element))
							{
								if (this.Visit_ExecutableNode(element))
								{
									if (this.Visit_Action(element))
									{
										if (this.Visit_StructuralFeatureAction(element))
										{
											return this.Visit_ReadStructuralFeatureAction(element);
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
		/// Makes nine calls. Visit_VariableAction is checked after Visit_Action and before
		/// Visit_ReadVariableAction.
		/// </summary>
		private bool VisitReadVariableActionHierarchy(T element)
		{
			if (this.Visit_Connectable(element))
			{
				if (this.Visit_UmlElement(element))
				{
					if (this.Visit_NamedElementExt(element))
					{
						if (this.Visit_NamedElement(element))
						{
							if (this.Visit_ActivityNode(element))
							{
								if (this.Visit_ExecutableNode(element))
								{
									if (this.Visit_Action(element))
									{
										if (this.Visit_VariableAction(element))
										{
											return this.Visit_ReadVariableAction(element);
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
		/// Makes twelve calls. Visit_TemplateBindingConnection, Visit_Directable and
		/// Visit_Connection run before the Connectable chain. Relationship, DirectedRelationship,
		/// Dependency and Abstraction then run in that order before Visit_Realization. If
		/// Visit_TemplateBindingConnection returns false, none of the other eleven callbacks are
		/// called.
		/// </summary>
		private bool VisitRealizationHierarchy(T element)
		{
			if (this.Visit_TemplateBindingConnection(element))
			{
				if (this.Visit_Directable(element))
				{
					if (this.Visit_Connection(element))
					{
						if (this.Visit_Connectable(element))
						{
							if (this.Visit_UmlElement(element))
							{
								if (this.Visit_NamedElementExt(element))
								{
									if (this.Visit_NamedElement(element))
									{
										if (this.Visit_Relationship(element))
										{
											if (this.Visit_DirectedRelationship(element))
											{
												if (this.Visit_Dependency(element))
												{
													if (this.Visit_Abstraction(element))
													{
														// Reached only after eleven true results.
														return this.Visit_Realization(element);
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
		/// Makes nine calls. Visit_ParameterOwner and Visit_TypedElement come before
		/// Visit_Connectable, and Feature and BehavioralFeature precede Visit_Reception.
		/// </summary>
		private bool VisitReceptionHierarchy(T element)
		{
			if (this.Visit_ParameterOwner(element))
			{
				if (this.Visit_TypedElement(element))
				{
					if (this.Visit_Connectable(element))
					{
						if (this.Visit_UmlElement(element))
						{
							if (this.Visit_NamedElementExt(element))
							{
								if (this.Visit_NamedElement(element))
								{
									if (this.Visit_Feature(element))
									{
										if (this.Visit_BehavioralFeature(element))
										{
											return this.Visit_Reception(element);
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
		/// This is a single call with no shared-chain callbacks.
		/// </summary>
		private bool VisitReclassifyObjectActionHierarchy(T element)
		{
			return this.Visit_ReclassifyObjectAction(element);
		}

		/// <summary>
		/// This is a single call, so only Visit_RedefinableTemplateSignature decides the result.
		/// </summary>
		private bool VisitRedefinableTemplateSignatureHierarchy(T element)
		{
			return this.Visit_RedefinableTemplateSignature(element);
		}

		/// <summary>
		/// This is a single call, so only Visit_ReduceAction decides the result.
		/// </summary>
		private bool VisitReduceActionHierarchy(T element)
		{
			return this.Visit_ReduceAction(element);
		}

		/// <summary>
		/// Makes six calls. Visit_VertexOwner runs after the four shared callbacks and before
		/// Visit_Region.
		/// </summary>
		private bool VisitRegionHierarchy(T element)
		{
			if (this.Visit_Connectable(element))
			{
				if (this.Visit_UmlElement(element))
				{
					if (this.Visit_NamedElementExt(element))
					{
						if (this.Visit_NamedElement(element))
						{
							if (this.Visit_VertexOwner(element))
							{
								return this.Visit_Region(element);
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Makes ten calls. StructuralFeatureAction and then WriteStructuralFeatureAction are
		/// checked after Action, so the read and remove variants share the first eight steps.
		/// </summary>
		private bool VisitRemoveStructuralFeatureValueActionHierarchy(T element)
		{
			if (this.Visit_Connectable(element))
			{
				if (this.Visit_UmlElement(element))
				{
					if (this.Visit_NamedElementExt(element))
					{
						if (this.Visit_NamedElement(element))
						{
							if (this.Visit_ActivityNode(element))
							{
								if (this.Visit_ExecutableNode(element))
								{
									if (this.Visit_Action(element))
									{
										if (this.Visit_StructuralFeatureAction(element))
										{
											if (this.Visit_WriteStructuralFeatureAction(element))
											{
												return this.Visit_RemoveStructuralFeatureValueAction(element);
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
		/// Makes ten calls. VariableAction and then WriteVariableAction are checked after Action
		/// and before Visit_RemoveVariableValueAction.
		/// </summary>
		private bool VisitRemoveVariableValueActionHierarchy(T element)
		{
			if (this.Visit_Connectable(element))
			{
				if (this.Visit_UmlElement(element))
				{
					if (this.Visit_NamedElementExt(element))
					{
						if (this.Visit_NamedElement(element))
						{
							if (this.Visit_ActivityNode(element))
							{
								if (this.Visit_ExecutableNode(element))
								{
									if (this.Visit_Action(element))
									{
										if (this.Visit_VariableAction(element))
										{
											if (this.Visit_WriteVariableAction(element))
											{
												return this.Visit_RemoveVariableValueAction(element);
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
		/// This is a single call to Visit_ReplyAction.
		/// </summary>
		private bool VisitReplyActionHierarchy(T element)
		{
			return this.Visit_ReplyAction(element);
		}

		/// <summary>
		/// This is a single call to Visit_SendObjectAction, with no shared callbacks.
		/// </summary>
		private bool VisitSendObjectActionHierarchy(T element)
		{
			return this.Visit_SendObjectAction(element);
		}

		/// <summary>
		/// Makes nine calls. Visit_InvocationAction follows the seven-step action chain and gates
		/// Visit_SendSignalAction.
		/// </summary>
		private bool VisitSendSignalActionHierarchy(T element)
		{
			if (this.Visit_Connectable(element))
			{
				if (this.Visit_UmlElement(element))
				{
					if (this.Visit_NamedElementExt(element))
					{
						if (this.Visit_NamedElement(element))
						{
							if (this.Visit_ActivityNode(element))
							{
								if (this.Visit_ExecutableNode(element))
								{
									if (this.Visit_Action(element))
									{
										if (this.Visit_InvocationAction(element))
										{
											return this.Visit_SendSignalAction(element);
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
		/// Makes eleven calls. Visit_ActivityNodeAndEdgesOwner and Visit_ActivityGroup run first,
		/// then the action chain, then Visit_StructuredActivityNode before Visit_SequenceNode.
		/// </summary>
		private bool VisitSequenceNodeHierarchy(T element)
		{
			if (this.Visit_ActivityNodeAndEdgesOwner(element))
			{
				if (this.Visit_ActivityGroup(element))
				{
					if (this.Visit_Connectable(element))
					{
						if (this.Visit_UmlElement(element))
						{
							if (this.Visit_NamedElementExt(element))
							{
								if (this.Visit_NamedElement(element))
								{
									if (this.Visit_ActivityNode(element))
									{
										if (this.Visit_ExecutableNode(element))
										{
											if (this.Visit_Action(element))
											{
												if (this.Visit_StructuredActivityNode(element))
												{
													return this.Visit_SequenceNode(element);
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
		/// Makes nine calls. Visit_DiagramOwner runs first, and TemplateableElement, ClassifierPure
		/// and Classifier follow the shared callbacks before Visit_Signal.
		/// </summary>
		private bool VisitSignalHierarchy(T element)
		{
			if (this.Visit_DiagramOwner(element))
			{
				if (this.Visit_Connectable(element))
				{
					if (this.Visit_UmlElement(element))
					{
						if (this.Visit_NamedElementExt(element))
						{
							if (this.Visit_NamedElement(element))
							{
								if (this.Visit_TemplateableElement(element))
								{
									if (this.Visit_ClassifierPure(element))
									{
										if (this.Visit_Classifier(element))
										{
											return this.Visit_Signal(element);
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
		/// Makes six calls. Visit_Event follows the four shared callbacks and gates
		/// Visit_SignalEvent.
		/// </summary>
		private bool VisitSignalEventHierarchy(T element)
		{
			if (this.Visit_Connectable(element))
			{
				if (this.Visit_UmlElement(element))
				{
					if (this.Visit_NamedElementExt(element))
					{
						if (this.Visit_NamedElement(element))
						{
							if (this.Visit_Event(element))
							{
								return this.Visit_SignalEvent(element);
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Makes five calls, the shortest multi-step chain here. Only the four shared callbacks
		/// precede Visit_Slot.
		/// </summary>
		private bool VisitSlotHierarchy(T element)
		{
			if (this.Visit_Connectable(element))
			{
				if (this.Visit_UmlElement(element))
				{
					if (this.Visit_NamedElementExt(element))
					{
						if (this.Visit_NamedElement(element))
						{
							return this.Visit_Slot(element);
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// This is a single call to Visit_StartClassifierBehaviorAction.
		/// </summary>
		private bool VisitStartClassifierBehaviorActionHierarchy(T element)
		{
			return this.Visit_StartClassifierBehaviorAction(element);
		}

		/// <summary>
		/// Makes ten calls. InvocationAction and then CallAction follow the action chain, so
		/// Visit_StartObjectBehaviorAction runs only after nine true results.
		/// </summary>
		private bool VisitStartObjectBehaviorActionHierarchy(T element)
		{
			if (this.Visit_Connectable(element))
			{
				if (this.Visit_UmlElement(element))
				{
					if (this.Visit_NamedElementExt(element))
					{
						if (this.Visit_NamedElement(element))
						{
							if (this.Visit_ActivityNode(element))
							{
								if (this.Visit_ExecutableNode(element))
								{
									if (this.Visit_Action(element))
									{
										if (this.Visit_InvocationAction(element))
										{
											if (this.Visit_CallAction(element))
											{
												return this.Visit_StartObjectBehaviorAction(element);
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
		/// Makes ten calls. VertexOwner, DiagramOwner and RegionOwner run first, then the shared
		/// callbacks, Vertex, StateExt and State. Any callback that records or changes state will
		/// see the callbacks in this order.
		/// </summary>
		private bool VisitStateHierarchy(T element)
		{
			if (this.Visit_VertexOwner(element))
			{
				if (this.Visit_DiagramOwner(element))
				{
					if (this.Visit_RegionOwner(element))
					{
						if (this.Visit_Connectable(element))
						{
							if (this.Visit_UmlElement(element))
							{
								if (this.Visit_NamedElementExt(element))
								{
									if (this.Visit_NamedElement(element))
									{
										if (this.Visit_Vertex(element))
										{
											if (this.Visit_StateExt(element))
											{
												return this.Visit_State(element);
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
		/// Makes six calls. Visit_InteractionFragment follows the four shared callbacks and gates
		/// Visit_StateInvariant.
		/// </summary>
		private bool VisitStateInvariantHierarchy(T element)
		{
			if (this.Visit_Connectable(element))
			{
				if (this.Visit_UmlElement(element))
				{
					if (this.Visit_NamedElementExt(element))
					{
						if (this.Visit_NamedElement(element))
						{
							if (this.Visit_InteractionFragment(element))
							{
								return this.Visit_StateInvariant(element);
							}
						}
					}
				}
			}
			return false;
		}

        /// <summary>
        /// Makes nineteen calls, the longest chain in this file. Eight owner-style callbacks run
        /// before Visit_Connectable, and here RegionOwner comes before DiagramOwner, unlike in
        /// VisitStateHierarchy. For example, if Visit_Classifier, the fifteenth call, returns
        /// false, fifteen callbacks have run, the last four are skipped, and false is returned.
        /// </summary>
        private bool VisitStateMachineHierarchy(T element)
        {
            if (this.Visit_VertexOwner(element))
            {
                if (this.Visit_RegionOwner(element))
                {
                    if (this.Visit_StateMachineExt(element))
                    {
                        if (this.Visit_ParameterOwner(element))
                        {
                            if (this.Visit_OperationOwner(element))
                            {
                                if (this.Visit_TriggerOwner(element))
                                {
                                    if (this.Visit_BehaviorOwner(element))
                                    {
                                        if (this.Visit_DiagramOwner(element))
                                        {
                                            if (this.Visit_Connectable(element))
                                            {
                                                if (this.Visit_UmlElement(element))
                                                {
                                                    if (this.Visit_NamedElementExt(element))
                                                    {
                                                        if (this.Visit_NamedElement(element))
                                                        {
                                                            if (this.Visit_TemplateableElement(element))
                                                            {
                                                                if (this.Visit_ClassifierPure(element))
                                                                {
                                                                    if (this.Visit_Classifier(element))
                                                                    {
                                                                        if (this.Visit_BehavioredClassifier(element))
                                                                        {
                                                                            if (this.Visit_Class(element))
                                                                            {
                                                                                if (this.Visit_Behavior(element))
                                                                                {
                                                                                    // Reached only after all eighteen earlier callbacks
                                                                                    // returned true.
                                                                                    return this.Visit_StateMachine(element);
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
            }
            // Returned when any of the eighteen gating callbacks returned false.
            return false;
        }
    }
}
