/*
 * Each method runs one element through a fixed sequence of Visit_ steps joined with &&. The steps
 * run left to right, and the first step that returns false stops the rest, so the method returns
 * false. A true result means every step in that sequence accepted the element. Most sequences
 * share a core of Connectable, UmlElement, NamedElementExt and NamedElement, and each sequence
 * ends with the step named after its chain. The most specific step therefore runs only after all
 * the earlier ones have succeeded. The chain methods keep no state of their own between calls.
 */
namespace MelteBex.DataModels.MyUml
{
    public partial class StructuredUmlTypeVisitor <T> where T : class
    {
        /// <summary>
        /// This is the longest chain here, with seventeen steps. Owner-style steps and the
        /// classifier and behavior steps come before the shared core, and Visit_Interaction runs
        /// last. For example, if Visit_TriggerOwner returns false, none of the fourteen steps after
        /// it run.
        /// </summary>
        bool VisitInteractionChain(T element) { if (Visit_ParameterOwner(element) && Visit_OperationOwner(element) && Visit_TriggerOwner(element) && Visit_BehaviorOwner(element) && Visit_DiagramOwner(element) && Visit_TemplateableElement(element) && Visit_ClassifierPure(element) && Visit_Classifier(element) && Visit_BehavioredClassifier(element) && Visit_Class(element) && Visit_Behavior(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_InteractionFragment(element) && Visit_Interaction(element)) return true; return false; }
        /// <summary>
        /// This chain matches VisitIntervalConstraintChain step for step except for the final one,
        /// so a change to their shared order should be made in both.
        /// </summary>
        bool VisitInteractionConstraintChain(T element) { if (Visit_ConstraintExt(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_Constraint(element) && Visit_InteractionConstraint(element)) return true; return false; }
        /// <summary>
        /// After the shared core comes the InteractionFragment step, and the InteractionOperand
        /// step runs last.
        /// </summary>
        bool VisitInteractionOperandChain(T element) { if (Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_InteractionFragment(element) && Visit_InteractionOperand(element)) return true; return false; }
        /// <summary>
        /// This is the operand chain's sequence with Visit_DiagramOwner placed first and
        /// Visit_InteractionUse last.
        /// </summary>
        bool VisitInteractionUseChain(T element) { if (Visit_DiagramOwner(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_InteractionFragment(element) && Visit_InteractionUse(element)) return true; return false; }
        bool VisitInterfaceChain(T element) { if (Visit_OperationOwner(element) && Visit_DiagramOwner(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TemplateableElement(element) && Visit_ClassifierPure(element) && Visit_Classifier(element) && Visit_Interface(element)) return true; return false; }
        /// <summary>
        /// Thirteen steps run here. TemplateBindingConnection, Directable and Connection come
        /// before the core. After it, the relationship steps run from most general to most
        /// specific, from Relationship to InterfaceRealization.
        /// </summary>
        bool VisitInterfaceRealizationChain(T element) { if (Visit_TemplateBindingConnection(element) && Visit_Directable(element) && Visit_Connection(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_Relationship(element) && Visit_DirectedRelationship(element) && Visit_Dependency(element) && Visit_Abstraction(element) && Visit_Realization(element) && Visit_InterfaceRealization(element)) return true; return false; }
        /// <summary>
        /// In this chain Visit_ActivityGroup runs after the shared core. VisitLoopNodeChain runs
        /// the same step before the core.
        /// </summary>
        bool VisitInterruptibleActivityRegionChain(T element) { if (Visit_ActivityNodeAndEdgesOwner(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_ActivityGroup(element) && Visit_InterruptibleActivityRegion(element)) return true; return false; }
        /// <summary>
        /// Visit_TypedElement and Visit_ValueSpecification follow the core here. The literal chains
        /// below reuse this same prefix.
        /// </summary>
        bool VisitIntervalChain(T element) { if (Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TypedElement(element) && Visit_ValueSpecification(element) && Visit_Interval(element)) return true; return false; }
        bool VisitIntervalConstraintChain(T element) { if (Visit_ConstraintExt(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_Constraint(element) && Visit_IntervalConstraint(element)) return true; return false; }
        /// <summary>
        /// This chain and VisitMergeNodeChain differ only in their final step.
        /// </summary>
        bool VisitJoinNodeChain(T element) { if (Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_ActivityNode(element) && Visit_ControlNode(element) && Visit_JoinNode(element)) return true; return false; }
        /// <summary>
        /// Visit_ClassifierRepresenter runs before the shared core, so a rejection there skips
        /// every naming step.
        /// </summary>
        bool VisitLifelineChain(T element) { if (Visit_ClassifierRepresenter(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_Lifeline(element)) return true; return false; }
        /// <summary>
        /// The three link-end chains have a single step and no shared core, so each one returns
        /// exactly what its one Visit_ call returns.
        /// </summary>
        bool VisitLinkEndCreationDataChain(T element) { if (Visit_LinkEndCreationData(element)) return true; return false; }
        bool VisitLinkEndDataChain(T element) { if (Visit_LinkEndData(element)) return true; return false; }
        bool VisitLinkEndDestructionDataChain(T element) { if (Visit_LinkEndDestructionData(element)) return true; return false; }
        /// <summary>
        /// The six literal chains differ only in their final step. For example, an element that
        /// Visit_ValueSpecification rejects never reaches Visit_LiteralSpecification or the
        /// literal-specific step.
        /// </summary>
        bool VisitLiteralBooleanChain(T element) { if (Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TypedElement(element) && Visit_ValueSpecification(element) && Visit_LiteralSpecification(element) && Visit_LiteralBoolean(element)) return true; return false; }
        bool VisitLiteralIntegerChain(T element) { if (Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TypedElement(element) && Visit_ValueSpecification(element) && Visit_LiteralSpecification(element) && Visit_LiteralInteger(element)) return true; return false; }
        bool VisitLiteralNullChain(T element) { if (Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TypedElement(element) && Visit_ValueSpecification(element) && Visit_LiteralSpecification(element) && Visit_LiteralNull(element)) return true; return false; }
        bool VisitLiteralRealChain(T element) { if (Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TypedElement(element) && Visit_ValueSpecification(element) && Visit_LiteralSpecification(element) && Visit_LiteralReal(element)) return true; return false; }
        bool VisitLiteralStringChain(T element) { if (Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TypedElement(element) && Visit_ValueSpecification(element) && Visit_LiteralSpecification(element) && Visit_LiteralString(element)) return true; return false; }
        bool VisitLiteralUnlimitedNaturalChain(T element) { if (Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TypedElement(element) && Visit_ValueSpecification(element) && Visit_LiteralSpecification(element) && Visit_LiteralUnlimitedNatural(element)) return true; return false; }
        /// <summary>
        /// Eleven steps run here. The owner and group steps run first, then the core, then the
        /// action steps ending in StructuredActivityNode and LoopNode.
        /// </summary>
        bool VisitLoopNodeChain(T element) { if (Visit_ActivityNodeAndEdgesOwner(element) && Visit_ActivityGroup(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_ActivityNode(element) && Visit_ExecutableNode(element) && Visit_Action(element) && Visit_StructuredActivityNode(element) && Visit_LoopNode(element)) return true; return false; }
        /// <summary>
        /// This follows the interface-realization order without the TemplateBindingConnection and
        /// Realization steps, and it ends with Visit_Manifestation.
        /// </summary>
        bool VisitManifestationChain(T element) { if (Visit_Directable(element) && Visit_Connection(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_Relationship(element) && Visit_DirectedRelationship(element) && Visit_Dependency(element) && Visit_Abstraction(element) && Visit_Manifestation(element)) return true; return false; }
        bool VisitMergeNodeChain(T element) { if (Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_ActivityNode(element) && Visit_ControlNode(element) && Visit_MergeNode(element)) return true; return false; }
        /// <summary>
        /// Visit_MessageExt sits between the shared core and Visit_Message, so it is checked only
        /// after the naming steps have passed.
        /// </summary>
        bool VisitMessageChain(T element) { if (Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_MessageExt(element) && Visit_Message(element)) return true; return false; }
        /// <summary>
        /// InteractionFragment and OccurrenceSpecification run before the core here, while the
        /// operand and use chains run the fragment step after it. Reordering these steps changes
        /// which of them are skipped when an earlier one returns false.
        /// </summary>
        bool VisitMessageOccurrenceSpecificationChain(T element) { if (Visit_InteractionFragment(element) && Visit_OccurrenceSpecification(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_MessageEnd(element) && Visit_MessageOccurrenceSpecification(element)) return true; return false; }
    }
}
