namespace MelteBex.WeltaTro.Converters 
{ 
	public  partial class UmlTypeConverter<T> : ConverterBase where T:class
	{
		/// <summary>
		/// Runs the hooks for a TimeInterval from the most general kind to the most specific. Each
		/// hook runs only if every earlier one returned true, so a false at any step skips the rest
		/// and the whole chain returns false. With the default hooks every step returns true and
		/// the chain returns true.
		/// </summary>
		private bool ConvertTimeIntervalHierarchy(T conversionData)
		{
			if (Convert_Connectable(conversionData))
			{
				if (Convert_UmlElement(conversionData))
				{
					if (Convert_NamedElementExt(conversionData))
					{
						if (Convert_NamedElement(conversionData))
						{
							if (Convert_TypedElement(conversionData))
							{
								// The chain goes through ValueSpecification and Interval before
								// TimeInterval, so an override of either one can veto a time
								// interval without touching Convert_TimeInterval.
								if (Convert_ValueSpecification(conversionData))
								{
									if (Convert_Interval(conversionData))
									{
										return Convert_TimeInterval(conversionData);
									}
								}
							}
						}
					}
				}
			}
			// Reached only when some hook in the chain returned false. Once one returns false,
			// none of the later hooks run for this element.
			return false;
		}
		/// <summary>
		/// The same early-stop rule as the other chains, ending with Observation and then
		/// TimeObservation.
		/// </summary>
		private bool ConvertTimeObservationHierarchy(T conversionData)
		{
			if (Convert_Connectable(conversionData))
			{
				if (Convert_UmlElement(conversionData))
				{
					if (Convert_NamedElementExt(conversionData))
					{
						if (Convert_NamedElement(conversionData))
						{
							if (Convert_Observation(conversionData))
							{
								return Convert_TimeObservation(conversionData);
							}
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Connection runs before Directable here, while the Usage chain calls Directable before
		/// Connection. An override that relies on state set by the other hook will see a different
		/// order depending on the kind.
		/// </summary>
		private bool ConvertTransitionHierarchy(T conversionData)
		{
			if (Convert_Connection(conversionData))
			{
				if (Convert_Directable(conversionData))
				{
					if (Convert_Connectable(conversionData))
					{
						if (Convert_UmlElement(conversionData))
						{
							if (Convert_NamedElementExt(conversionData))
							{
								if (Convert_NamedElement(conversionData))
								{
									if (Convert_TransitionExt(conversionData))
									{
										return Convert_Transition(conversionData);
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
		/// The shortest of the named-element chains, with only the shared Connectable, UmlElement,
		/// NamedElementExt and NamedElement steps before Trigger.
		/// </summary>
		private bool ConvertTriggerHierarchy(T conversionData)
		{
			if (Convert_Connectable(conversionData))
			{
				if (Convert_UmlElement(conversionData))
				{
					if (Convert_NamedElementExt(conversionData))
					{
						if (Convert_NamedElement(conversionData))
						{
							return Convert_Trigger(conversionData);
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// This chain has no base-kind steps. Overrides of the shared hooks such as
		/// Convert_UmlElement or Convert_NamedElement never run for an UnmarshallAction.
		/// </summary>
		private bool ConvertUnmarshallActionHierarchy(T conversionData)
		{
			return Convert_UnmarshallAction(conversionData);
		}
		/// <summary>
		/// This is the longest relationship chain. It runs the Relationship, DirectedRelationship
		/// and Dependency hooks before Usage, so a Dependency override that returns false also
		/// rejects every Usage.
		/// </summary>
		private bool ConvertUsageHierarchy(T conversionData)
		{
			if (Convert_Directable(conversionData))
			{
				if (Convert_Connection(conversionData))
				{
					if (Convert_Connectable(conversionData))
					{
						if (Convert_UmlElement(conversionData))
						{
							if (Convert_NamedElementExt(conversionData))
							{
								if (Convert_NamedElement(conversionData))
								{
									if (Convert_Relationship(conversionData))
									{
										if (Convert_DirectedRelationship(conversionData))
										{
											if (Convert_Dependency(conversionData))
											{
												return Convert_Usage(conversionData);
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
		/// The three owner hooks (TriggerOwner, BehaviorOwner, DiagramOwner) run before even
		/// Connectable. A failure in any owner hook stops the chain before any element-level hook
		/// has run.
		/// </summary>
		private bool ConvertUseCaseHierarchy(T conversionData)
		{
			if (Convert_TriggerOwner(conversionData))
			{
				if (Convert_BehaviorOwner(conversionData))
				{
					if (Convert_DiagramOwner(conversionData))
					{
						if (Convert_Connectable(conversionData))
						{
							if (Convert_UmlElement(conversionData))
							{
								if (Convert_NamedElementExt(conversionData))
								{
									if (Convert_NamedElement(conversionData))
									{
										if (Convert_TemplateableElement(conversionData))
										{
											if (Convert_ClassifierPure(conversionData))
											{
												if (Convert_Classifier(conversionData))
												{
													if (Convert_BehavioredClassifier(conversionData))
													{
														return Convert_UseCase(conversionData);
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
		/// MultiplicityElement, PinExt and TypedElement run before Connectable. The pin's own steps
		/// then narrow in order: ActivityNode, ObjectNode, Pin, InputPin and finally ValuePin.
		/// </summary>
		private bool ConvertValuePinHierarchy(T conversionData)
		{
			if (Convert_MultiplicityElement(conversionData))
			{
				if (Convert_PinExt(conversionData))
				{
					if (Convert_TypedElement(conversionData))
					{
						if (Convert_Connectable(conversionData))
						{
							if (Convert_UmlElement(conversionData))
							{
								if (Convert_NamedElementExt(conversionData))
								{
									if (Convert_NamedElement(conversionData))
									{
										if (Convert_ActivityNode(conversionData))
										{
											if (Convert_ObjectNode(conversionData))
											{
												if (Convert_Pin(conversionData))
												{
													if (Convert_InputPin(conversionData))
													{
														return Convert_ValuePin(conversionData);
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
		/// This chain shares its first seven steps, from Connectable through Action, with the
		/// WriteVariableAction, WriteLinkAction, WriteStructuralFeatureAction and CallAction
		/// chains. An override of one of those shared hooks affects all of these kinds.
		/// </summary>
		private bool ConvertValueSpecificationActionHierarchy(T conversionData)
		{
			if (Convert_Connectable(conversionData))
			{
				if (Convert_UmlElement(conversionData))
				{
					if (Convert_NamedElementExt(conversionData))
					{
						if (Convert_NamedElement(conversionData))
						{
							if (Convert_ActivityNode(conversionData))
							{
								if (Convert_ExecutableNode(conversionData))
								{
									if (Convert_Action(conversionData))
									{
										return Convert_ValueSpecificationAction(conversionData);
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
		/// TypedElement runs first and MultiplicityElement runs last, just before Variable. This
		/// order differs from the ValuePin chain, where MultiplicityElement comes first.
		/// </summary>
		private bool ConvertVariableHierarchy(T conversionData)
		{
			if (Convert_TypedElement(conversionData))
			{
				if (Convert_Connectable(conversionData))
				{
					if (Convert_UmlElement(conversionData))
					{
						if (Convert_NamedElementExt(conversionData))
						{
							if (Convert_NamedElement(conversionData))
							{
								if (Convert_MultiplicityElement(conversionData))
								{
									return Convert_Variable(conversionData);
								}
							}
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// This chain has no base-kind steps, so only Convert_StartOwnedBehaviorAction decides the
		/// result.
		/// </summary>
		private bool ConvertStartOwnedBehaviorActionHierarchy(T conversionData)
		{
			return Convert_StartOwnedBehaviorAction(conversionData);
		}
		private bool ConvertWriteVariableActionHierarchy(T conversionData)
		{
			if (Convert_Connectable(conversionData))
			{
				if (Convert_UmlElement(conversionData))
				{
					if (Convert_NamedElementExt(conversionData))
					{
						if (Convert_NamedElement(conversionData))
						{
							if (Convert_ActivityNode(conversionData))
							{
								if (Convert_ExecutableNode(conversionData))
								{
									if (Convert_Action(conversionData))
									{
										if (Convert_VariableAction(conversionData))
										{
											return Convert_WriteVariableAction(conversionData);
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
		private bool ConvertWriteLinkActionHierarchy(T conversionData)
		{
			if (Convert_Connectable(conversionData))
			{
				if (Convert_UmlElement(conversionData))
				{
					if (Convert_NamedElementExt(conversionData))
					{
						if (Convert_NamedElement(conversionData))
						{
							if (Convert_ActivityNode(conversionData))
							{
								if (Convert_ExecutableNode(conversionData))
								{
									if (Convert_Action(conversionData))
									{
										if (Convert_LinkAction(conversionData))
										{
											return Convert_WriteLinkAction(conversionData);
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
		private bool ConvertWriteStructuralFeatureActionHierarchy(T conversionData)
		{
			if (Convert_Connectable(conversionData))
			{
				if (Convert_UmlElement(conversionData))
				{
					if (Convert_NamedElementExt(conversionData))
					{
						if (Convert_NamedElement(conversionData))
						{
							if (Convert_ActivityNode(conversionData))
							{
								if (Convert_ExecutableNode(conversionData))
								{
									if (Convert_Action(conversionData))
									{
										if (Convert_StructuralFeatureAction(conversionData))
										{
											return Convert_WriteStructuralFeatureAction(conversionData);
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
		/// The ObjectNode chain ends at ObjectNode and skips the MultiplicityElement and PinExt
		/// steps that the ValuePin chain runs.
		/// </summary>
		private bool ConvertObjectNodeHierarchy(T conversionData)
		{
			if (Convert_TypedElement(conversionData))
			{
				if (Convert_Connectable(conversionData))
				{
					if (Convert_UmlElement(conversionData))
					{
						if (Convert_NamedElementExt(conversionData))
						{
							if (Convert_NamedElement(conversionData))
							{
								if (Convert_ActivityNode(conversionData))
								{
									return Convert_ObjectNode(conversionData);
								}
							}
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// The EA diagram chains share the named-element prefix. Each one then adds a single
		/// generic step before its own hook: Diagram for a diagram, GraphNode for an object, and
		/// GraphEdge for a link.
		/// </summary>
		private bool ConvertEaDiagramHierarchy(T conversionData)
		{
			if (Convert_Connectable(conversionData))
			{
				if (Convert_UmlElement(conversionData))
				{
					if (Convert_NamedElementExt(conversionData))
					{
						if (Convert_NamedElement(conversionData))
						{
							if (Convert_Diagram(conversionData))
							{
								return Convert_ea_Diagram(conversionData);
							}
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// This chain has no base-kind steps, the same as HyperlinkAction and
		/// AcceptEventTimerAction below it.
		/// </summary>
		private bool ConvertEaDiagramFrameHierarchy(T conversionData)
		{
			return Convert_ea_DiagramFrame(conversionData);
		}
		private bool ConvertEaDiagramObjectHierarchy(T conversionData)
		{
			if (Convert_Connectable(conversionData))
			{
				if (Convert_UmlElement(conversionData))
				{
					if (Convert_NamedElementExt(conversionData))
					{
						if (Convert_NamedElement(conversionData))
						{
							if (Convert_GraphNode(conversionData))
							{
								return Convert_ea_DiagramObject(conversionData);
							}
						}
					}
				}
			}
			return false;
		}
		private bool ConvertEaDiagramLinkHierarchy(T conversionData)
		{
			if (Convert_Connectable(conversionData))
			{
				if (Convert_UmlElement(conversionData))
				{
					if (Convert_NamedElementExt(conversionData))
					{
						if (Convert_NamedElement(conversionData))
						{
							if (Convert_GraphEdge(conversionData))
							{
								return Convert_ea_DiagramLink(conversionData);
							}
						}
					}
				}
			}
			return false;
		}
		private bool ConvertEaHyperlinkActionHierarchy(T conversionData)
		{
			return Convert_ea_HyperlinkAction(conversionData);
		}
		private bool ConvertEaAcceptEventTimerActionHierarchy(T conversionData)
		{
			return Convert_ea_AcceptEventTimerAction(conversionData);
		}
		/// <summary>
		/// An Argument passes only through the shared named-element steps before its own hook.
		/// </summary>
		private bool ConvertArgumentHierarchy(T conversionData)
		{
			if (Convert_Connectable(conversionData))
			{
				if (Convert_UmlElement(conversionData))
				{
					if (Convert_NamedElementExt(conversionData))
					{
						if (Convert_NamedElement(conversionData))
						{
							return Convert_Argument(conversionData);
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// The hook order is Action, then InvocationAction, then CallAction.
		/// </summary>
		private bool ConvertCallActionHierarchy(T conversionData)
		{
			if (Convert_Connectable(conversionData))
			{
				if (Convert_UmlElement(conversionData))
				{
					if (Convert_NamedElementExt(conversionData))
					{
						if (Convert_NamedElement(conversionData))
						{
							if (Convert_ActivityNode(conversionData))
							{
								if (Convert_ExecutableNode(conversionData))
								{
									if (Convert_Action(conversionData))
									{
										if (Convert_InvocationAction(conversionData))
										{
											return Convert_CallAction(conversionData);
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
		/// The hooks below are the override points. Each one returns true by default, so a subclass
		/// only needs to override the kinds it handles. Returning false from a hook stops every
		/// chain that includes that kind, at the step where the hook is called.
		/// </summary>
		protected virtual bool Convert_Directable(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Connection(T conversionData)
		{
			return true;
		}
		/// <summary>
		/// Connectable, UmlElement, NamedElementExt and NamedElement appear in nearly every chain.
		/// A false from any one of them rejects almost every element kind, except the few whose
		/// chains have no base-kind steps.
		/// </summary>
		protected virtual bool Convert_Connectable(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_UmlElement(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_NamedElementExt(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_NamedElement(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Relationship(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_DirectedRelationship(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Dependency(T conversionData)
		{
			return true;
		}
		/// <summary>
		/// Many hooks from here on, such as Abstraction and AcceptEventAction, are not called by
		/// any chain in this file. They run only where other code calls them.
		/// </summary>
		protected virtual bool Convert_Abstraction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ActivityNode(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ExecutableNode(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Action(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_AcceptEventAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_MultiplicityElement(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_PinExt(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_TypedElement(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ObjectNode(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Pin(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_InputPin(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ActionInputPin(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ActivityNodeAndEdgesOwner(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ParameterOwner(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_OperationOwner(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_TriggerOwner(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_BehaviorOwner(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_DiagramOwner(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_TemplateableElement(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ClassifierPure(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Classifier(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_BehavioredClassifier(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Class(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Behavior(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Activity(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ControlNode(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_FinalNode(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ActivityFinalNode(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ActivityParameterNode(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ClassifierRepresenter(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ActivityGroup(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ActivityPartition(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Actor(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_StructuralFeatureAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_WriteStructuralFeatureAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_AddStructuralFeatureValueAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_VariableAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_WriteVariableAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_AddVariableValueAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_DeployedArtifact(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Artifact(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_TemplateBindingConnection(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Association(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_AssociationClass(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_InvocationAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_BroadcastSignalAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_CallAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_CallBehaviorAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Event(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_CallEvent(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_CallOperationAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_CentralBufferNode(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ChangeEventExt(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ChangeEvent(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Clause(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ClearStructuralFeatureAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ClearVariableAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_StructuredClassifier(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Collaboration(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_CollaborationUse(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_InteractionFragment(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_CombinedFragment(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Comment(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_CommunicationPath(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ComponentExt(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Component(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Realization(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ComponentRealization(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_StructuredActivityNode(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ConditionalNode(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Feature(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Connector(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ConnectionEnd(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_PropertyExt(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ConnectableElement(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_StructuralFeature(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_DeploymentTarget(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Property(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ConnectorEnd(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ConstraintExt(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Constraint(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Continuation(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ActivityEdge(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_ControlFlow(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_LinkAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_WriteLinkAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_CreateLinkAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_CreateLinkObjectAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_CreateObjectAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_DataStoreNode(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_DataType(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_DecisionNode(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Deployment(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_DeploymentSpecification(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_DestroyLinkAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_DestroyObjectAction(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_OccurrenceSpecification(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_MessageEnd(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_MessageOccurrenceSpecification(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_DestructionOccurrenceSpecification(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Node(T conversionData)
		{
			return true;
		}
		protected virtual bool Convert_Device(T conversionData)
		{
			return true;
		}
		/// <summary>
		/// This hook is part of the TimeInterval chain, so overriding it to return false also
		/// rejects every TimeInterval.
		/// </summary>
		protected virtual bool Convert_ValueSpecification(T conversionData)
		{
			return true;
		}

	}
}
