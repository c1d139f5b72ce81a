/*
 * Runs a fixed, ordered series of Visit_ calls on one element, with one private method per UML
 * kind. Each method nests its calls so that a call runs only after every earlier one returned
 * true, and the first false stops the rest. A method returns true only when every call in its
 * series returned true. The series share long common runs, so the same Visit_ method, such as
 * Visit_Connectable, is called in many of them, and the call named after the method's own kind
 * always comes last.
 */
using System;
using MelteBex.DataModels.WeltaTro.MetaData;


namespace MelteBex.DataModels.MyUml
{
	public partial class StructuredUmlTypeVisitor<T> where T : class
	{
		/// <summary>
		/// Runs up to 13 checks for a class, from Visit_OperationOwner through the element and
		/// classifier checks to Visit_Class.
		/// </summary>
		private Boolean VisitClassHierarchy(T element)
		{
			// If Visit_OperationOwner returns false, none of the other twelve calls happen and
			// control drops to the final return false.
			if (Visit_OperationOwner(element)) {
				if (Visit_TriggerOwner(element)) {
					if (Visit_BehaviorOwner(element)) {
						if (Visit_DiagramOwner(element)) {
							if (Visit_Connectable(element)) {
								if (Visit_UmlElement(element)) {
									if (Visit_NamedElementExt(element)) {
										if (Visit_NamedElement(element)) {
											if (Visit_TemplateableElement(element)) {
												if (Visit_ClassifierPure(element)) {
													if (Visit_Classifier(element)) {
														if (Visit_BehavioredClassifier(element)) {
															if (Visit_Class(element)) {
																// Reached only when all 13 calls returned true.
																return true;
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
			// Every false in the chain ends here, so the caller cannot tell which call stopped it.
			return false;
		}
		
		/// <summary>
		/// A single check: the result is exactly what Visit_ClassifierTemplateParameter returns,
		/// with no shared checks before it.
		/// </summary>
		private Boolean VisitClassifierTemplateParameterHierarchy(T element)
		{
			if (Visit_ClassifierTemplateParameter(element)) {
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Five checks. For example, if Visit_NamedElementExt returns false, then
		/// Visit_NamedElement and Visit_Clause are skipped and the result is false.
		/// </summary>
		private Boolean VisitClauseHierarchy(T element)
		{
			if (Visit_Connectable(element)) {
				if (Visit_UmlElement(element)) {
					if (Visit_NamedElementExt(element)) {
						if (Visit_NamedElement(element)) {
							if (Visit_Clause(element)) {
								return true;
							}
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Like the other one-call methods, passes the element straight to
		/// Visit_ClearAssociationAction and returns its answer.
		/// </summary>
		private Boolean VisitClearAssociationActionHierarchy(T element)
		{
			if (Visit_ClearAssociationAction(element)) {
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Nine checks: the four shared element checks, then the action run Visit_ActivityNode,
		/// Visit_ExecutableNode and Visit_Action, then Visit_StructuralFeatureAction, and finally
		/// Visit_ClearStructuralFeatureAction.
		/// </summary>
		private Boolean VisitClearStructuralFeatureActionHierarchy(T element)
		{
			if (Visit_Connectable(element)) {
				if (Visit_UmlElement(element)) {
					if (Visit_NamedElementExt(element)) {
						if (Visit_NamedElement(element)) {
							if (Visit_ActivityNode(element)) {
								if (Visit_ExecutableNode(element)) {
									if (Visit_Action(element)) {
										if (Visit_StructuralFeatureAction(element)) {
											if (Visit_ClearStructuralFeatureAction(element)) {
												return true;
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
		/// The first seven calls match VisitClearStructuralFeatureActionHierarchy;
		/// Visit_VariableAction takes the place of Visit_StructuralFeatureAction before
		/// Visit_ClearVariableAction.
		/// </summary>
		private Boolean VisitClearVariableActionHierarchy(T element)
		{
			if (Visit_Connectable(element)) {
				if (Visit_UmlElement(element)) {
					if (Visit_NamedElementExt(element)) {
						if (Visit_NamedElement(element)) {
							if (Visit_ActivityNode(element)) {
								if (Visit_ExecutableNode(element)) {
									if (Visit_Action(element)) {
										if (Visit_VariableAction(element)) {
											if (Visit_ClearVariableAction(element)) {
												return true;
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
		/// Differs from VisitClassHierarchy only at its ends: it starts with
		/// Visit_StructuredClassifier instead of Visit_OperationOwner and ends with
		/// Visit_Collaboration instead of Visit_Class. The eleven calls between them are the same
		/// and in the same order.
		/// </summary>
		private Boolean VisitCollaborationHierarchy(T element)
		{
			if (Visit_StructuredClassifier(element)) {
				if (Visit_TriggerOwner(element)) {
					if (Visit_BehaviorOwner(element)) {
						if (Visit_DiagramOwner(element)) {
							if (Visit_Connectable(element)) {
								if (Visit_UmlElement(element)) {
									if (Visit_NamedElementExt(element)) {
										if (Visit_NamedElement(element)) {
											if (Visit_TemplateableElement(element)) {
												if (Visit_ClassifierPure(element)) {
													if (Visit_Classifier(element)) {
														if (Visit_BehavioredClassifier(element)) {
															if (Visit_Collaboration(element)) {
																return true;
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
		/// Five checks: the four shared element checks, then Visit_CollaborationUse.
		/// </summary>
		private Boolean VisitCollaborationUseHierarchy(T element)
		{
			if (Visit_Connectable(element)) {
				if (Visit_UmlElement(element)) {
					if (Visit_NamedElementExt(element)) {
						if (Visit_NamedElement(element)) {
							if (Visit_CollaborationUse(element)) {
								return true;
							}
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Six checks: Visit_InteractionFragment must return true before Visit_CombinedFragment
		/// runs.
		/// </summary>
		private Boolean VisitCombinedFragmentHierarchy(T element)
		{
			if (Visit_Connectable(element)) {
				if (Visit_UmlElement(element)) {
					if (Visit_NamedElementExt(element)) {
						if (Visit_NamedElement(element)) {
							if (Visit_InteractionFragment(element)) {
								if (Visit_CombinedFragment(element)) {
									return true;
								}
							}
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Uses the same four shared checks as VisitClauseHierarchy, then Visit_Comment.
		/// </summary>
		private Boolean VisitCommentHierarchy(T element)
		{
			if (Visit_Connectable(element)) {
				if (Visit_UmlElement(element)) {
					if (Visit_NamedElementExt(element)) {
						if (Visit_NamedElement(element)) {
							if (Visit_Comment(element)) {
								return true;
							}
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Ten checks. Visit_ClassifierPure runs first, ahead of the connection and shared element
		/// checks; then come Visit_Relationship, Visit_Association and Visit_CommunicationPath.
		/// </summary>
		private Boolean VisitCommunicationPathHierarchy(T element)
		{
			if (Visit_ClassifierPure(element)) {
				if (Visit_TemplateBindingConnection(element)) {
					if (Visit_Connection(element)) {
						if (Visit_Connectable(element)) {
							if (Visit_UmlElement(element)) {
								if (Visit_NamedElementExt(element)) {
									if (Visit_NamedElement(element)) {
										if (Visit_Relationship(element)) {
											if (Visit_Association(element)) {
												if (Visit_CommunicationPath(element)) {
													return true;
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
		/// Fifteen checks: the same 13 calls as VisitClassHierarchy, in the same order, then
		/// Visit_ComponentExt and Visit_Component. Visit_Component therefore runs only after every
		/// check in the class chain has passed for this element.
		/// </summary>
		private Boolean VisitComponentHierarchy(T element)
		{
			if (Visit_OperationOwner(element)) {
				if (Visit_TriggerOwner(element)) {
					if (Visit_BehaviorOwner(element)) {
						if (Visit_DiagramOwner(element)) {
							if (Visit_Connectable(element)) {
								if (Visit_UmlElement(element)) {
									if (Visit_NamedElementExt(element)) {
										if (Visit_NamedElement(element)) {
											if (Visit_TemplateableElement(element)) {
												if (Visit_ClassifierPure(element)) {
													if (Visit_Classifier(element)) {
														if (Visit_BehavioredClassifier(element)) {
															if (Visit_Class(element)) {
																if (Visit_ComponentExt(element)) {
																	if (Visit_Component(element)) {
																		return true;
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
		/// Thirteen checks. Here Visit_TemplateBindingConnection and Visit_Directable come before
		/// Visit_Connection, while VisitControlFlowHierarchy calls Visit_Connection before
		/// Visit_Directable. After the shared element checks, the chain runs through
		/// Visit_DirectedRelationship, Visit_Dependency, Visit_Abstraction and Visit_Realization.
		/// </summary>
		private Boolean VisitComponentRealizationHierarchy(T element)
		{
			if (Visit_TemplateBindingConnection(element)) {
				if (Visit_Directable(element)) {
					if (Visit_Connection(element)) {
						if (Visit_Connectable(element)) {
							if (Visit_UmlElement(element)) {
								if (Visit_NamedElementExt(element)) {
									if (Visit_NamedElement(element)) {
										if (Visit_Relationship(element)) {
											if (Visit_DirectedRelationship(element)) {
												if (Visit_Dependency(element)) {
													if (Visit_Abstraction(element)) {
														if (Visit_Realization(element)) {
															if (Visit_ComponentRealization(element)) {
																return true;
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
		/// Eleven checks: Visit_ActivityNodeAndEdgesOwner and Visit_ActivityGroup run first, then
		/// the shared element and action checks, then Visit_StructuredActivityNode before
		/// Visit_ConditionalNode.
		/// </summary>
		private Boolean VisitConditionalNodeHierarchy(T element)
		{
			if (Visit_ActivityNodeAndEdgesOwner(element)) {
				if (Visit_ActivityGroup(element)) {
					if (Visit_Connectable(element)) {
						if (Visit_UmlElement(element)) {
							if (Visit_NamedElementExt(element)) {
								if (Visit_NamedElement(element)) {
									if (Visit_ActivityNode(element)) {
										if (Visit_ExecutableNode(element)) {
											if (Visit_Action(element)) {
												if (Visit_StructuredActivityNode(element)) {
													if (Visit_ConditionalNode(element)) {
														return true;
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
		/// A single check whose result is exactly what Visit_ConnectableElementTemplateParameter
		/// returns.
		/// </summary>
		private Boolean VisitConnectableElementTemplateParameterHierarchy(T element)
		{
			if (Visit_ConnectableElementTemplateParameter(element)) {
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// A single check whose result is exactly what Visit_ConnectionPointReference returns.
		/// </summary>
		private Boolean VisitConnectionPointReferenceHierarchy(T element)
		{
			if (Visit_ConnectionPointReference(element)) {
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Seven checks: Visit_Feature and Visit_Connection run before the four shared element
		/// checks, and Visit_Connector runs last.
		/// </summary>
		private Boolean VisitConnectorHierarchy(T element)
		{
			if (Visit_Feature(element)) {
				if (Visit_Connection(element)) {
					if (Visit_Connectable(element)) {
						if (Visit_UmlElement(element)) {
							if (Visit_NamedElementExt(element)) {
								if (Visit_NamedElement(element)) {
									if (Visit_Connector(element)) {
										return true;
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
		/// Fourteen checks. The property-related checks run first, from Visit_ConnectionEnd to
		/// Visit_StructuralFeature, then the shared element checks, then Visit_DeploymentTarget and
		/// Visit_Property before Visit_ConnectorEnd.
		/// </summary>
		private Boolean VisitConnectorEndHierarchy(T element)
		{
			if (Visit_ConnectionEnd(element)) {
				if (Visit_PropertyExt(element)) {
					if (Visit_ConnectableElement(element)) {
						if (Visit_Feature(element)) {
							if (Visit_MultiplicityElement(element)) {
								if (Visit_TypedElement(element)) {
									if (Visit_StructuralFeature(element)) {
										if (Visit_Connectable(element)) {
											if (Visit_UmlElement(element)) {
												if (Visit_NamedElementExt(element)) {
													if (Visit_NamedElement(element)) {
														if (Visit_DeploymentTarget(element)) {
															if (Visit_Property(element)) {
																if (Visit_ConnectorEnd(element)) {
																	return true;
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
		/// A single check whose result is exactly what Visit_ConsiderIgnoreFragment returns.
		/// </summary>
		private Boolean VisitConsiderIgnoreFragmentHierarchy(T element)
		{
			if (Visit_ConsiderIgnoreFragment(element)) {
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Six checks: Visit_ConstraintExt runs first, before Visit_Connectable and the other
		/// shared checks.
		/// </summary>
		private Boolean VisitConstraintHierarchy(T element)
		{
			if (Visit_ConstraintExt(element)) {
				if (Visit_Connectable(element)) {
					if (Visit_UmlElement(element)) {
						if (Visit_NamedElementExt(element)) {
							if (Visit_NamedElement(element)) {
								if (Visit_Constraint(element)) {
									return true;
								}
							}
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Same shape as VisitCombinedFragmentHierarchy: the shared checks and
		/// Visit_InteractionFragment, with Visit_Continuation last.
		/// </summary>
		private Boolean VisitContinuationHierarchy(T element)
		{
			if (Visit_Connectable(element)) {
				if (Visit_UmlElement(element)) {
					if (Visit_NamedElementExt(element)) {
						if (Visit_NamedElement(element)) {
							if (Visit_InteractionFragment(element)) {
								if (Visit_Continuation(element)) {
									return true;
								}
							}
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Eight checks: Visit_Connection and Visit_Directable, then the shared element checks,
		/// then Visit_ActivityEdge and Visit_ControlFlow.
		/// </summary>
		private Boolean VisitControlFlowHierarchy(T element)
		{
			if (Visit_Connection(element)) {
				if (Visit_Directable(element)) {
					if (Visit_Connectable(element)) {
						if (Visit_UmlElement(element)) {
							if (Visit_NamedElementExt(element)) {
								if (Visit_NamedElement(element)) {
									if (Visit_ActivityEdge(element)) {
										if (Visit_ControlFlow(element)) {
											return true;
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
		/// Ten checks: the shared element and action checks, then Visit_LinkAction,
		/// Visit_WriteLinkAction and Visit_CreateLinkAction.
		/// </summary>
		private Boolean VisitCreateLinkActionHierarchy(T element)
		{
			if (Visit_Connectable(element)) {
				if (Visit_UmlElement(element)) {
					if (Visit_NamedElementExt(element)) {
						if (Visit_NamedElement(element)) {
							if (Visit_ActivityNode(element)) {
								if (Visit_ExecutableNode(element)) {
									if (Visit_Action(element)) {
										if (Visit_LinkAction(element)) {
											if (Visit_WriteLinkAction(element)) {
												if (Visit_CreateLinkAction(element)) {
													return true;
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
		/// Eleven checks: the same ten calls as VisitCreateLinkActionHierarchy, then
		/// Visit_CreateLinkObjectAction.
		/// </summary>
		private Boolean VisitCreateLinkObjectActionHierarchy(T element)
		{
			if (Visit_Connectable(element)) {
				if (Visit_UmlElement(element)) {
					if (Visit_NamedElementExt(element)) {
						if (Visit_NamedElement(element)) {
							if (Visit_ActivityNode(element)) {
								if (Visit_ExecutableNode(element)) {
									if (Visit_Action(element)) {
										if (Visit_LinkAction(element)) {
											if (Visit_WriteLinkAction(element)) {
												if (Visit_CreateLinkAction(element)) {
													if (Visit_CreateLinkObjectAction(element)) {
														return true;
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
		/// Eight checks: after Visit_Action, Visit_CreateObjectAction is called directly, with no
		/// check in between.
		/// </summary>
		private Boolean VisitCreateObjectActionHierarchy(T element)
		{
			if (Visit_Connectable(element)) {
				if (Visit_UmlElement(element)) {
					if (Visit_NamedElementExt(element)) {
						if (Visit_NamedElement(element)) {
							if (Visit_ActivityNode(element)) {
								if (Visit_ExecutableNode(element)) {
									if (Visit_Action(element)) {
										if (Visit_CreateObjectAction(element)) {
											return true;
										}
									}
								}
							}
						}
					}
				}
			}
			// Reached when any of the eight calls returns false.
			return false;
		}
	}
	
}
