/*
 * Each method runs a fixed sequence of Convert_ steps for one kind of element, and returns whether
 * the whole sequence succeeded. Every method passes the same element of type T to each step in
 * turn. It stops at the first step that returns false, so the later steps are skipped and the
 * method returns false. True comes back only after the last step, which in every method is the
 * step named after the method's own kind. Many sets share steps but run them in different orders,
 * so a step that relies on another having run first can see it run earlier in one set and later in
 * another.
 */
using System;

namespace MelteBex.WeltaTro.Converters
{
    public partial class SysMLv2TypeConverter<T> : ConverterBase
        where T : class
    {
        /// <summary>
		/// Convert set PartDefinition
		/// </summary>
        private bool ConvertSetPartDefinition(T element)
        {
            // Ten steps run in order, and the method returns false at the first one that fails.
            // For example, if Convert_Namespace returns false, then Convert_Definition,
            // Convert_OccurrenceDefinition and Convert_SysMLElement have already run, and nothing
            // from Convert_Type onward runs. Nothing here undoes the steps that already ran. The
            // element goes on without a null check, so how a null element is handled rests with
            // the steps.
            if(Convert_Definition(element) == false) { return false; }
            if(Convert_OccurrenceDefinition(element) == false) { return false; }
            // Convert_SysMLElement runs third here, after the two definition steps, whereas
            // ConvertSetDefinition runs it first. A step that needs another to have run must hold
            // for both orders.
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Classifier(element) == false) { return false; }
            if(Convert_Class(element) == false) { return false; }
            if(Convert_Structure(element) == false) { return false; }
            if(Convert_ItemDefinition(element) == false) { return false; }
            // The step named after this set runs last, so it runs only once all nine earlier steps
            // have returned true.
            if(Convert_PartDefinition(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set FlowUsage
		/// </summary>
        private bool ConvertSetFlowUsage(T element)
        {
            // Thirteen steps, each given the same element; the first false return ends the method
            // with false. All thirteen appear again in ConvertSetSuccessionFlowUsage, but there
            // Convert_FlowUsage runs fifth instead of last.
            if(Convert_OccurrenceUsage(element) == false) { return false; }
            if(Convert_ActionUsage(element) == false) { return false; }
            if(Convert_Step(element) == false) { return false; }
            if(Convert_Flow(element) == false) { return false; }
            if(Convert_Relationship(element) == false) { return false; }
            if(Convert_Connector(element) == false) { return false; }
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Feature(element) == false) { return false; }
            if(Convert_Usage(element) == false) { return false; }
            if(Convert_ConnectorAsUsage(element) == false) { return false; }
            // Convert_FlowUsage is last here, so it runs only after Convert_Connector and
            // Convert_ConnectorAsUsage have both returned true.
            if(Convert_FlowUsage(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set SuccessionFlowUsage
		/// </summary>
        private bool ConvertSetSuccessionFlowUsage(T element)
        {
            // Sixteen steps: the thirteen of ConvertSetFlowUsage plus Convert_Succession,
            // Convert_SuccessionFlow and Convert_SuccessionFlowUsage, in a different order.
            if(Convert_OccurrenceUsage(element) == false) { return false; }
            if(Convert_ActionUsage(element) == false) { return false; }
            if(Convert_Usage(element) == false) { return false; }
            if(Convert_ConnectorAsUsage(element) == false) { return false; }
            // Convert_FlowUsage runs here before Convert_Step, Convert_Flow, Convert_Connector and
            // the SysMLElement, Namespace, Type and Feature steps, which is the reverse of their
            // order in ConvertSetFlowUsage.
            if(Convert_FlowUsage(element) == false) { return false; }
            if(Convert_Step(element) == false) { return false; }
            if(Convert_Flow(element) == false) { return false; }
            if(Convert_Relationship(element) == false) { return false; }
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Feature(element) == false) { return false; }
            if(Convert_Connector(element) == false) { return false; }
            // The three succession steps run only after all thirteen shared steps have passed,
            // with Convert_SuccessionFlowUsage last.
            if(Convert_Succession(element) == false) { return false; }
            if(Convert_SuccessionFlow(element) == false) { return false; }
            if(Convert_SuccessionFlowUsage(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set FlowDefinition
		/// </summary>
        private bool ConvertSetFlowDefinition(T element)
        {
            // Thirteen steps. Convert_Definition, Convert_OccurrenceDefinition and
            // Convert_ActionDefinition run first, ahead of Convert_SysMLElement, and the set ends
            // with Convert_Association, Convert_Interaction and Convert_FlowDefinition. The first
            // false return ends the method with false.
            if(Convert_Definition(element) == false) { return false; }
            if(Convert_OccurrenceDefinition(element) == false) { return false; }
            if(Convert_ActionDefinition(element) == false) { return false; }
            if(Convert_Class(element) == false) { return false; }
            if(Convert_Behavior(element) == false) { return false; }
            if(Convert_Relationship(element) == false) { return false; }
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Classifier(element) == false) { return false; }
            if(Convert_Association(element) == false) { return false; }
            if(Convert_Interaction(element) == false) { return false; }
            if(Convert_FlowDefinition(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set CalculationDefinition
		/// </summary>
        private bool ConvertSetCalculationDefinition(T element)
        {
            // Eleven steps, returning false at the first one that fails. These eleven, in this
            // order, also open ConvertSetAnalysisCaseDefinition.
            if(Convert_Definition(element) == false) { return false; }
            if(Convert_OccurrenceDefinition(element) == false) { return false; }
            if(Convert_ActionDefinition(element) == false) { return false; }
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Classifier(element) == false) { return false; }
            if(Convert_Class(element) == false) { return false; }
            if(Convert_Behavior(element) == false) { return false; }
            if(Convert_Function(element) == false) { return false; }
            // Last step; true is returned only after it and every step above have returned true.
            if(Convert_CalculationDefinition(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set CalculationUsage
		/// </summary>
        private bool ConvertSetCalculationUsage(T element)
        {
            // Ten steps. This set opens with Convert_Usage, ahead of Convert_SysMLElement and
            // Convert_Feature, unlike ConvertSetUsage, where Convert_Usage comes after them. The
            // same ten steps, in the same order, begin ConvertSetAnalysisCaseUsage.
            if(Convert_Usage(element) == false) { return false; }
            if(Convert_OccurrenceUsage(element) == false) { return false; }
            if(Convert_ActionUsage(element) == false) { return false; }
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Feature(element) == false) { return false; }
            if(Convert_Step(element) == false) { return false; }
            if(Convert_Expression(element) == false) { return false; }
            if(Convert_CalculationUsage(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set InterfaceUsage
		/// </summary>
        private bool ConvertSetInterfaceUsage(T element)
        {
            // Thirteen steps, the same in content and order as ConvertSetAllocationUsage except
            // for the last one. A change to the shared twelve that should hold for both kinds has
            // to be made in both methods.
            if(Convert_OccurrenceUsage(element) == false) { return false; }
            if(Convert_ItemUsage(element) == false) { return false; }
            if(Convert_PartUsage(element) == false) { return false; }
            if(Convert_Relationship(element) == false) { return false; }
            if(Convert_Connector(element) == false) { return false; }
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Feature(element) == false) { return false; }
            if(Convert_Usage(element) == false) { return false; }
            if(Convert_ConnectorAsUsage(element) == false) { return false; }
            // Convert_ConnectionUsage is the last shared step; a false from it ends the method
            // before Convert_InterfaceUsage runs.
            if(Convert_ConnectionUsage(element) == false) { return false; }
            if(Convert_InterfaceUsage(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set InterfaceDefinition
		/// </summary>
        private bool ConvertSetInterfaceDefinition(T element)
        {
            // Fifteen steps, matching ConvertSetAllocationDefinition step for step except for the
            // final Convert_InterfaceDefinition. The set also contains all ten steps of
            // ConvertSetPartDefinition, though here Convert_ItemDefinition and
            // Convert_PartDefinition run third and fourth rather than ninth and tenth.
            if(Convert_Definition(element) == false) { return false; }
            if(Convert_OccurrenceDefinition(element) == false) { return false; }
            if(Convert_ItemDefinition(element) == false) { return false; }
            if(Convert_PartDefinition(element) == false) { return false; }
            if(Convert_Class(element) == false) { return false; }
            if(Convert_Structure(element) == false) { return false; }
            if(Convert_Relationship(element) == false) { return false; }
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Classifier(element) == false) { return false; }
            if(Convert_Association(element) == false) { return false; }
            if(Convert_AssociationStructure(element) == false) { return false; }
            if(Convert_ConnectionDefinition(element) == false) { return false; }
            if(Convert_InterfaceDefinition(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set AnalysisCaseDefinition
		/// </summary>
        private bool ConvertSetAnalysisCaseDefinition(T element)
        {
            // Begins with the eleven steps of ConvertSetCalculationDefinition in the same order,
            // then adds Convert_CaseDefinition and Convert_AnalysisCaseDefinition. A failure in
            // any of the first eleven keeps both case steps from running.
            if(Convert_Definition(element) == false) { return false; }
            if(Convert_OccurrenceDefinition(element) == false) { return false; }
            if(Convert_ActionDefinition(element) == false) { return false; }
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Classifier(element) == false) { return false; }
            if(Convert_Class(element) == false) { return false; }
            if(Convert_Behavior(element) == false) { return false; }
            if(Convert_Function(element) == false) { return false; }
            if(Convert_CalculationDefinition(element) == false) { return false; }
            if(Convert_CaseDefinition(element) == false) { return false; }
            if(Convert_AnalysisCaseDefinition(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set AnalysisCaseUsage
		/// </summary>
        private bool ConvertSetAnalysisCaseUsage(T element)
        {
            // Begins with the ten steps of ConvertSetCalculationUsage in the same order, then adds
            // Convert_CaseUsage and Convert_AnalysisCaseUsage. A false from
            // Convert_CalculationUsage skips both.
            if(Convert_Usage(element) == false) { return false; }
            if(Convert_OccurrenceUsage(element) == false) { return false; }
            if(Convert_ActionUsage(element) == false) { return false; }
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Feature(element) == false) { return false; }
            if(Convert_Step(element) == false) { return false; }
            if(Convert_Expression(element) == false) { return false; }
            if(Convert_CalculationUsage(element) == false) { return false; }
            if(Convert_CaseUsage(element) == false) { return false; }
            if(Convert_AnalysisCaseUsage(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set AllocationDefinition
		/// </summary>
        private bool ConvertSetAllocationDefinition(T element)
        {
            // Same fifteen-step order as ConvertSetInterfaceDefinition; only the last step
            // differs.
            if(Convert_Definition(element) == false) { return false; }
            if(Convert_OccurrenceDefinition(element) == false) { return false; }
            if(Convert_ItemDefinition(element) == false) { return false; }
            if(Convert_PartDefinition(element) == false) { return false; }
            if(Convert_Class(element) == false) { return false; }
            if(Convert_Structure(element) == false) { return false; }
            if(Convert_Relationship(element) == false) { return false; }
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Classifier(element) == false) { return false; }
            if(Convert_Association(element) == false) { return false; }
            if(Convert_AssociationStructure(element) == false) { return false; }
            if(Convert_ConnectionDefinition(element) == false) { return false; }
            // Runs only when Convert_ConnectionDefinition and every step above it have returned
            // true.
            if(Convert_AllocationDefinition(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set AllocationUsage
		/// </summary>
        private bool ConvertSetAllocationUsage(T element)
        {
            // Same order as ConvertSetInterfaceUsage through Convert_ConnectionUsage, then
            // Convert_AllocationUsage in place of Convert_InterfaceUsage.
            if(Convert_OccurrenceUsage(element) == false) { return false; }
            if(Convert_ItemUsage(element) == false) { return false; }
            if(Convert_PartUsage(element) == false) { return false; }
            if(Convert_Relationship(element) == false) { return false; }
            if(Convert_Connector(element) == false) { return false; }
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Feature(element) == false) { return false; }
            if(Convert_Usage(element) == false) { return false; }
            if(Convert_ConnectorAsUsage(element) == false) { return false; }
            if(Convert_ConnectionUsage(element) == false) { return false; }
            if(Convert_AllocationUsage(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set VariantMembership
		/// </summary>
        private bool ConvertSetVariantMembership(T element)
        {
            // Five steps. This is the only set here without Convert_Namespace or Convert_Type.
            // Convert_SysMLElement runs first, then the relationship and membership steps in the
            // order shown.
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Relationship(element) == false) { return false; }
            if(Convert_Membership(element) == false) { return false; }
            if(Convert_OwningMembership(element) == false) { return false; }
            if(Convert_VariantMembership(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set Definition
		/// </summary>
        private bool ConvertSetDefinition(T element)
        {
            // Five steps, from Convert_SysMLElement to Convert_Definition. For example, a false
            // from Convert_Type returns false after Convert_SysMLElement and Convert_Namespace
            // have run, and Convert_Classifier and Convert_Definition are skipped.
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Classifier(element) == false) { return false; }
            if(Convert_Definition(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set ReferenceUsage
		/// </summary>
        private bool ConvertSetReferenceUsage(T element)
        {
            // The five steps of ConvertSetUsage in the same order, followed by
            // Convert_ReferenceUsage.
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Feature(element) == false) { return false; }
            if(Convert_Usage(element) == false) { return false; }
            if(Convert_ReferenceUsage(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set Usage
		/// </summary>
        private bool ConvertSetUsage(T element)
        {
            // Five steps ending with Convert_Usage. ConvertSetReferenceUsage and
            // ConvertSetEnumerationUsage start with exactly these five, in this order.
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Feature(element) == false) { return false; }
            if(Convert_Usage(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set EnumerationUsage
		/// </summary>
        private bool ConvertSetEnumerationUsage(T element)
        {
            // Runs the five steps of ConvertSetUsage, then Convert_AttributeUsage and
            // Convert_EnumerationUsage. If Convert_AttributeUsage fails, Convert_EnumerationUsage
            // never runs.
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Feature(element) == false) { return false; }
            if(Convert_Usage(element) == false) { return false; }
            if(Convert_AttributeUsage(element) == false) { return false; }
            if(Convert_EnumerationUsage(element) == false) { return false; }
            return true;
        }
        /// <summary>
		/// Convert set EnumerationDefinition
		/// </summary>
        private bool ConvertSetEnumerationDefinition(T element)
        {
            // Contains all five steps of ConvertSetDefinition, but here Convert_Definition runs
            // first, before Convert_SysMLElement, instead of last. Convert_DataType and
            // Convert_AttributeDefinition then run ahead of the final
            // Convert_EnumerationDefinition.
            if(Convert_Definition(element) == false) { return false; }
            if(Convert_SysMLElement(element) == false) { return false; }
            if(Convert_Namespace(element) == false) { return false; }
            if(Convert_Type(element) == false) { return false; }
            if(Convert_Classifier(element) == false) { return false; }
            if(Convert_DataType(element) == false) { return false; }
            if(Convert_AttributeDefinition(element) == false) { return false; }
            if(Convert_EnumerationDefinition(element) == false) { return false; }
            return true;
        }
    }
}
