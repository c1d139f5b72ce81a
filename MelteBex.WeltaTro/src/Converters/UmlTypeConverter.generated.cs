#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.Model;
#endif
using MelteBex.WeltaTro.Converters;
namespace MelteBex.WeltaTro.Converters
{
	public partial class UmlTypeConverter<T> : ConverterBase where T : class
	{
		/// <summary>
		/// Runs every conversion step for a ClearStructuralFeatureAction, most general first and
		/// the type's own step last; the first step that returns false ends the chain and the
		/// method returns false, so later steps never see an element that failed an earlier one.
		/// </summary>
		private bool ClearStructuralFeatureActionFunc(T element)
		{
			if (Convert_Connectable(element))
			{
				if (Convert_UmlElement(element))
				{
					if (Convert_NamedElementExt(element))
					{
						if (Convert_NamedElement(element))
						{
							if (Convert_ActivityNode(element))
							{
								if (Convert_ExecutableNode(element))
								{
									if (Convert_Action(element))
									{
										if (Convert_StructuralFeatureAction(element))
										{
											// Only this last step decides the result once all
											// earlier steps have passed; a true from the earlier
											// steps alone is not enough.
											return Convert_ClearStructuralFeatureAction(element);
										}
									}
								}
							}
						}
					}
				}
			}
			// Reached whenever any step returns false, so a partly converted element still reports
			// failure and the caller cannot tell which step stopped it.
			return false;
		}
		
		/// <summary>
		/// Same chain as ClearStructuralFeatureActionFunc up to Convert_Action, then the
		/// variable-action steps instead of the structural-feature ones.
		/// </summary>
		private bool ClearVariableActionFunc(T element)
		{
			if (Convert_Connectable(element))
			{
				if (Convert_UmlElement(element))
				{
					if (Convert_NamedElementExt(element))
					{
						if (Convert_NamedElement(element))
						{
							if (Convert_ActivityNode(element))
							{
								if (Convert_ExecutableNode(element))
								{
									if (Convert_Action(element))
									{
										if (Convert_VariableAction(element))
										{
											return Convert_ClearVariableAction(element);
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
		/// Classifier chain: the owner steps (triggers, behaviors, diagrams) run before the shared
		/// Connectable/UmlElement/NamedElement steps, unlike the action chains, which start with
		/// Connectable.
		/// </summary>
		private bool CollaborationFunc(T element)
		{
			if (Convert_StructuredClassifier(element))
			{
				if (Convert_TriggerOwner(element))
				{
					if (Convert_BehaviorOwner(element))
					{
						if (Convert_DiagramOwner(element))
						{
							if (Convert_Connectable(element))
							{
								if (Convert_UmlElement(element))
								{
									if (Convert_NamedElementExt(element))
									{
										if (Convert_NamedElement(element))
										{
											if (Convert_TemplateableElement(element))
											{
												if (Convert_ClassifierPure(element))
												{
													if (Convert_Classifier(element))
													{
														if (Convert_BehavioredClassifier(element))
														{
															return Convert_Collaboration(element);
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
		/// Only the four shared base steps run before the type's own step; no classifier or
		/// relationship steps are part of this chain.
		/// </summary>
		private bool CollaborationUseFunc(T element)
		{
			if (Convert_Connectable(element))
			{
				if (Convert_UmlElement(element))
				{
					if (Convert_NamedElementExt(element))
					{
						if (Convert_NamedElement(element))
						{
							return Convert_CollaborationUse(element);
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Fragment chain: the shared base steps, then InteractionFragment, then CombinedFragment;
		/// ContinuationFunc follows the same shape.
		/// </summary>
		private bool CombinedFragmentFunc(T element)
		{
			if (Convert_Connectable(element))
			{
				if (Convert_UmlElement(element))
				{
					if (Convert_NamedElementExt(element))
					{
						if (Convert_NamedElement(element))
						{
							if (Convert_InteractionFragment(element))
							{
								return Convert_CombinedFragment(element);
							}
						}
					}
				}
			}
			return false;
		}
		
		private bool CommentFunc(T element)
		{
			if (Convert_Connectable(element))
			{
				if (Convert_UmlElement(element))
				{
					if (Convert_NamedElementExt(element))
					{
						if (Convert_NamedElement(element))
						{
							return Convert_Comment(element);
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// ClassifierPure runs first here, ahead of the connection and relationship steps, so a
		/// CommunicationPath is converted as a classifier before it is converted as an association.
		/// </summary>
		private bool CommunicationPathFunc(T element)
		{
			if (Convert_ClassifierPure(element))
			{
				if (Convert_TemplateBindingConnection(element))
				{
					if (Convert_Connection(element))
					{
						if (Convert_Connectable(element))
						{
							if (Convert_UmlElement(element))
							{
								if (Convert_NamedElementExt(element))
								{
									if (Convert_NamedElement(element))
									{
										if (Convert_Relationship(element))
										{
											if (Convert_Association(element))
											{
												return Convert_CommunicationPath(element);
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
		/// Longest chain here, fourteen steps; Class and ComponentExt are checked after
		/// BehavioredClassifier, so a component fails early if its classifier steps fail.
		/// </summary>
		private bool ComponentFunc(T element)
		{
			if (Convert_OperationOwner(element))
			{
				if (Convert_TriggerOwner(element))
				{
					if (Convert_BehaviorOwner(element))
					{
						if (Convert_DiagramOwner(element))
						{
							if (Convert_Connectable(element))
							{
								if (Convert_UmlElement(element))
								{
									if (Convert_NamedElementExt(element))
									{
										if (Convert_NamedElement(element))
										{
											if (Convert_TemplateableElement(element))
											{
												if (Convert_ClassifierPure(element))
												{
													if (Convert_Classifier(element))
													{
														if (Convert_BehavioredClassifier(element))
														{
															if (Convert_Class(element))
															{
																if (Convert_ComponentExt(element))
																{
																	return Convert_Component(element);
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
		/// Relationship chain running Dependency, Abstraction and Realization in that order;
		/// reordering would let a more specific step run before its base step has succeeded.
		/// </summary>
		private bool ComponentRealizationFunc(T element)
		{
			if (Convert_TemplateBindingConnection(element))
			{
				if (Convert_Directable(element))
				{
					if (Convert_Connection(element))
					{
						if (Convert_Connectable(element))
						{
							if (Convert_UmlElement(element))
							{
								if (Convert_NamedElementExt(element))
								{
									if (Convert_NamedElement(element))
									{
										if (Convert_Relationship(element))
										{
											if (Convert_DirectedRelationship(element))
											{
												if (Convert_Dependency(element))
												{
													if (Convert_Abstraction(element))
													{
														if (Convert_Realization(element))
														{
															return Convert_ComponentRealization(element);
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
		/// The activity-group steps run before the shared base steps, and StructuredActivityNode
		/// runs just before the ConditionalNode step.
		/// </summary>
		private bool ConditionalNodeFunc(T element)
		{
			if (Convert_ActivityNodeAndEdgesOwner(element))
			{
				if (Convert_ActivityGroup(element))
				{
					if (Convert_Connectable(element))
					{
						if (Convert_UmlElement(element))
						{
							if (Convert_NamedElementExt(element))
							{
								if (Convert_NamedElement(element))
								{
									if (Convert_ActivityNode(element))
									{
										if (Convert_ExecutableNode(element))
										{
											if (Convert_Action(element))
											{
												if (Convert_StructuredActivityNode(element))
												{
													return Convert_ConditionalNode(element);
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
		/// A single step: no base steps run, so the result is exactly what
		/// Convert_ConnectableElementTemplateParameter returns.
		/// </summary>
		private bool ConnectableElementTemplateParameterFunc(T element)
		{
			return Convert_ConnectableElementTemplateParameter(element);
		}
		
		/// <summary>
		/// A single step, like ConnectableElementTemplateParameterFunc; no inherited steps run
		/// first.
		/// </summary>
		private bool ConnectionPointReferenceFunc(T element)
		{
			return Convert_ConnectionPointReference(element);
		}
		
		/// <summary>
		/// Feature and Connection run before the shared base steps, so a connector that fails
		/// either never reaches Convert_NamedElement.
		/// </summary>
		private bool ConnectorFunc(T element)
		{
			if (Convert_Feature(element))
			{
				if (Convert_Connection(element))
				{
					if (Convert_Connectable(element))
					{
						if (Convert_UmlElement(element))
						{
							if (Convert_NamedElementExt(element))
							{
								if (Convert_NamedElement(element))
								{
									return Convert_Connector(element);
								}
							}
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Property chain with ConnectionEnd first and DeploymentTarget and Property last;
		/// Convert_ConnectorEnd runs only after all thirteen earlier steps succeed.
		/// </summary>
		private bool ConnectorEndFunc(T element)
		{
			if (Convert_ConnectionEnd(element))
			{
				if (Convert_PropertyExt(element))
				{
					if (Convert_ConnectableElement(element))
					{
						if (Convert_Feature(element))
						{
							if (Convert_MultiplicityElement(element))
							{
								if (Convert_TypedElement(element))
								{
									if (Convert_StructuralFeature(element))
									{
										if (Convert_Connectable(element))
										{
											if (Convert_UmlElement(element))
											{
												if (Convert_NamedElementExt(element))
												{
													if (Convert_NamedElement(element))
													{
														if (Convert_DeploymentTarget(element))
														{
															if (Convert_Property(element))
															{
																return Convert_ConnectorEnd(element);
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
		/// A single step with no base steps, like the other one-line converters here.
		/// </summary>
		private bool ConsiderIgnoreFragmentFunc(T element)
		{
			return Convert_ConsiderIgnoreFragment(element);
		}
		
		/// <summary>
		/// ConstraintExt runs before the shared base steps instead of after them.
		/// </summary>
		private bool ConstraintFunc(T element)
		{
			if (Convert_ConstraintExt(element))
			{
				if (Convert_Connectable(element))
				{
					if (Convert_UmlElement(element))
					{
						if (Convert_NamedElementExt(element))
						{
							if (Convert_NamedElement(element))
							{
								return Convert_Constraint(element);
							}
						}
					}
				}
			}
			return false;
		}
		
		private bool ContinuationFunc(T element)
		{
			if (Convert_Connectable(element))
			{
				if (Convert_UmlElement(element))
				{
					if (Convert_NamedElementExt(element))
					{
						if (Convert_NamedElement(element))
						{
							if (Convert_InteractionFragment(element))
							{
								return Convert_Continuation(element);
							}
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Edge chain: Connection and Directable run first, and ActivityEdge is the last step
		/// before ControlFlow.
		/// </summary>
		private bool ControlFlowFunc(T element)
		{
			if (Convert_Connection(element))
			{
				if (Convert_Directable(element))
				{
					if (Convert_Connectable(element))
					{
						if (Convert_UmlElement(element))
						{
							if (Convert_NamedElementExt(element))
							{
								if (Convert_NamedElement(element))
								{
									if (Convert_ActivityEdge(element))
									{
										return Convert_ControlFlow(element);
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
		/// Action chain through LinkAction and WriteLinkAction; CreateLinkObjectActionFunc reuses
		/// this order and adds one more step.
		/// </summary>
		private bool CreateLinkActionFunc(T element)
		{
			if (Convert_Connectable(element))
			{
				if (Convert_UmlElement(element))
				{
					if (Convert_NamedElementExt(element))
					{
						if (Convert_NamedElement(element))
						{
							if (Convert_ActivityNode(element))
							{
								if (Convert_ExecutableNode(element))
								{
									if (Convert_Action(element))
									{
										if (Convert_LinkAction(element))
										{
											if (Convert_WriteLinkAction(element))
											{
												return Convert_CreateLinkAction(element);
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
		/// Includes every step of CreateLinkActionFunc, including Convert_CreateLinkAction itself,
		/// before Convert_CreateLinkObjectAction.
		/// </summary>
		private bool CreateLinkObjectActionFunc(T element)
		{
			if (Convert_Connectable(element))
			{
				if (Convert_UmlElement(element))
				{
					if (Convert_NamedElementExt(element))
					{
						if (Convert_NamedElement(element))
						{
							if (Convert_ActivityNode(element))
							{
								if (Convert_ExecutableNode(element))
								{
									if (Convert_Action(element))
									{
										if (Convert_LinkAction(element))
										{
											if (Convert_WriteLinkAction(element))
											{
												if (Convert_CreateLinkAction(element))
												{
													return Convert_CreateLinkObjectAction(element);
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
		/// Stops at Convert_Action; no intermediate action step runs between it and
		/// Convert_CreateObjectAction.
		/// </summary>
		private bool CreateObjectActionFunc(T element)
		{
			if (Convert_Connectable(element))
			{
				if (Convert_UmlElement(element))
				{
					if (Convert_NamedElementExt(element))
					{
						if (Convert_NamedElement(element))
						{
							if (Convert_ActivityNode(element))
							{
								if (Convert_ExecutableNode(element))
								{
									if (Convert_Action(element))
									{
										return Convert_CreateObjectAction(element);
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
		/// TypedElement runs before the shared base steps; ObjectNode and CentralBufferNode must
		/// succeed before the DataStoreNode step.
		/// </summary>
		private bool DataStoreNodeFunc(T element)
		{
			if (Convert_TypedElement(element))
			{
				if (Convert_Connectable(element))
				{
					if (Convert_UmlElement(element))
					{
						if (Convert_NamedElementExt(element))
						{
							if (Convert_NamedElement(element))
							{
								if (Convert_ActivityNode(element))
								{
									if (Convert_ObjectNode(element))
									{
										if (Convert_CentralBufferNode(element))
										{
											return Convert_DataStoreNode(element);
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
		/// Classifier chain without TriggerOwner, BehaviorOwner or BehavioredClassifier; Classifier
		/// is the last step before DataType.
		/// </summary>
		private bool DataTypeFunc(T element)
		{
			if (Convert_OperationOwner(element))
			{
				if (Convert_DiagramOwner(element))
				{
					if (Convert_Connectable(element))
					{
						if (Convert_UmlElement(element))
						{
							if (Convert_NamedElementExt(element))
							{
								if (Convert_NamedElement(element))
								{
									if (Convert_TemplateableElement(element))
									{
										if (Convert_ClassifierPure(element))
										{
											if (Convert_Classifier(element))
											{
												return Convert_DataType(element);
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
		/// Control-node chain: ActivityNode, then ControlNode, then DecisionNode, with no
		/// ExecutableNode or Action steps.
		/// </summary>
		private bool DecisionNodeFunc(T element)
		{
			if (Convert_Connectable(element))
			{
				if (Convert_UmlElement(element))
				{
					if (Convert_NamedElementExt(element))
					{
						if (Convert_NamedElement(element))
						{
							if (Convert_ActivityNode(element))
							{
								if (Convert_ControlNode(element))
								{
									return Convert_DecisionNode(element);
								}
							}
						}
					}
				}
			}
			return false;
		}
	}
}
