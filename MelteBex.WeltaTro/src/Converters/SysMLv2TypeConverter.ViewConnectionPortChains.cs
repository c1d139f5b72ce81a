/*
 * Converts one element of type T by running a fixed chain of boolean Convert_ steps, each named
 * after a more general kind, and ending in the step for the kind the chain is named after. Each
 * chain method calls its steps in nested order and stops at the first one that returns false. In
 * that case it returns false, and no later step is called. The result is true only when the final
 * step returns true after every earlier step has also succeeded. All chains share the same element
 * argument and carry no state of their own between steps, and steps that already ran are not
 * undone when a later step fails.
 */
namespace MelteBex.WeltaTro.Converters
{
    public partial class SysMLv2TypeConverter<T> : ConverterBase where T : class
    {
        /// <summary>
        /// Runs eight general steps before the view step, so a failure in Convert_SysMLElement
        /// means none of the other seven are even tried.
        /// </summary>
        private bool ConvertViewUsageChain(T element)		{
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Feature(element))) {
			if((Convert_Usage(element))) {
			if((Convert_OccurrenceUsage(element))) {
			if((Convert_ItemUsage(element))) {
			if((Convert_PartUsage(element))) {
			// The final step's own result is returned directly, so a chain whose earlier steps all
			// pass can still return false here.
			return Convert_ViewUsage(element);}}}}}}}}
			// Reached whenever any guarded step returns false, whatever its depth.
			return false;
		}
        /// <summary>
        /// Checks Definition and OccurrenceDefinition before SysMLElement, unlike the usage chains,
        /// which start with SysMLElement; the prefix up to PartDefinition is identical to the view
        /// definition chain.
        /// </summary>
        private bool ConvertRenderingDefinitionChain(T element)		{
			if((Convert_Definition(element))) {
			if((Convert_OccurrenceDefinition(element))) {
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Classifier(element))) {
			if((Convert_Class(element))) {
			if((Convert_Structure(element))) {
			if((Convert_ItemDefinition(element))) {
			if((Convert_PartDefinition(element))) {
			return Convert_RenderingDefinition(element);}}}}}}}}}}
			return false;
		}
        /// <summary>
        /// Shares its first eight steps, in the same order, with the view usage chain; only the
        /// last call differs.
        /// </summary>
        private bool ConvertRenderingUsageChain(T element)		{
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Feature(element))) {
			if((Convert_Usage(element))) {
			if((Convert_OccurrenceUsage(element))) {
			if((Convert_ItemUsage(element))) {
			if((Convert_PartUsage(element))) {
			return Convert_RenderingUsage(element);}}}}}}}}
			return false;
		}
        /// <summary>
        /// Shortest relationship chain here: three steps before Convert_Expose.
        /// </summary>
        private bool ConvertExposeChain(T element)		{
			if((Convert_SysMLElement(element))) {
			if((Convert_Relationship(element))) {
			if((Convert_Import(element))) {
			return Convert_Expose(element);}}}
			return false;
		}
        /// <summary>
        /// Calls Convert_NamespaceImport before Convert_SysMLElement, then repeats the whole expose
        /// prefix, including Convert_Expose itself, before the namespace-specific step.
        /// </summary>
        private bool ConvertNamespaceExposeChain(T element)		{
			if((Convert_NamespaceImport(element))) {
			if((Convert_SysMLElement(element))) {
			if((Convert_Relationship(element))) {
			if((Convert_Import(element))) {
			if((Convert_Expose(element))) {
			return Convert_NamespaceExpose(element);}}}}}
			return false;
		}
        /// <summary>
        /// Runs five membership-related steps in sequence, so a rendering membership is accepted
        /// only if it also converts as each of those.
        /// </summary>
        private bool ConvertViewRenderingMembershipChain(T element)		{
			if((Convert_SysMLElement(element))) {
			if((Convert_Relationship(element))) {
			if((Convert_Membership(element))) {
			if((Convert_OwningMembership(element))) {
			if((Convert_FeatureMembership(element))) {
			return Convert_ViewRenderingMembership(element);}}}}}
			return false;
		}
        /// <summary>
        /// Starts with Usage and OccurrenceUsage, then walks through the expression and constraint
        /// steps up to RequirementUsage; this is eleven calls before the viewpoint step.
        /// </summary>
        private bool ConvertViewpointUsageChain(T element)		{
			if((Convert_Usage(element))) {
			if((Convert_OccurrenceUsage(element))) {
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Feature(element))) {
			if((Convert_Step(element))) {
			if((Convert_Expression(element))) {
			if((Convert_BooleanExpression(element))) {
			if((Convert_ConstraintUsage(element))) {
			if((Convert_RequirementUsage(element))) {
			return Convert_ViewpointUsage(element);}}}}}}}}}}}
			return false;
		}
        private bool ConvertViewDefinitionChain(T element)		{
			if((Convert_Definition(element))) {
			if((Convert_OccurrenceDefinition(element))) {
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Classifier(element))) {
			if((Convert_Class(element))) {
			if((Convert_Structure(element))) {
			if((Convert_ItemDefinition(element))) {
			if((Convert_PartDefinition(element))) {
			return Convert_ViewDefinition(element);}}}}}}}}}}
			return false;
		}
        /// <summary>
        /// Begins with Convert_Invariant, then runs the same sequence as the constraint usage
        /// chain, so the constraint usage step is called as the last guard before the assert step.
        /// </summary>
        private bool ConvertAssertConstraintUsageChain(T element)		{
			if((Convert_Invariant(element))) {
			if((Convert_Usage(element))) {
			if((Convert_OccurrenceUsage(element))) {
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Feature(element))) {
			if((Convert_Step(element))) {
			if((Convert_Expression(element))) {
			if((Convert_BooleanExpression(element))) {
			if((Convert_ConstraintUsage(element))) {
			return Convert_AssertConstraintUsage(element);}}}}}}}}}}}
			return false;
		}
        /// <summary>
        /// Starts from Behavior, Function and Predicate and only then reaches the Class and
        /// Definition steps, so the element must satisfy both groups.
        /// </summary>
        private bool ConvertConstraintDefinitionChain(T element)		{
			if((Convert_Behavior(element))) {
			if((Convert_Function(element))) {
			if((Convert_Predicate(element))) {
			if((Convert_Class(element))) {
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Classifier(element))) {
			if((Convert_Definition(element))) {
			if((Convert_OccurrenceDefinition(element))) {
			return Convert_ConstraintDefinition(element);}}}}}}}}}}
			return false;
		}
        /// <summary>
        /// Contains the same nine-step prefix that the viewpoint and assert chains embed after
        /// their own leading calls.
        /// </summary>
        private bool ConvertConstraintUsageChain(T element)		{
			if((Convert_Usage(element))) {
			if((Convert_OccurrenceUsage(element))) {
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Feature(element))) {
			if((Convert_Step(element))) {
			if((Convert_Expression(element))) {
			if((Convert_BooleanExpression(element))) {
			return Convert_ConstraintUsage(element);}}}}}}}}}
			return false;
		}
        /// <summary>
        /// Calls Convert_ConnectorAsUsage early, before Relationship and Connector, and does not
        /// route through the connector-as-usage chain method.
        /// </summary>
        private bool ConvertBindingConnectorAsUsageChain(T element)		{
			if((Convert_Usage(element))) {
			if((Convert_ConnectorAsUsage(element))) {
			if((Convert_Relationship(element))) {
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Feature(element))) {
			if((Convert_Connector(element))) {
			if((Convert_BindingConnector(element))) {
			return Convert_BindingConnectorAsUsage(element);}}}}}}}}}
			return false;
		}
        /// <summary>
        /// Longest chain shown, with thirteen guards, mixing part-definition steps, relationship
        /// steps and association steps before the connection definition step.
        /// </summary>
        private bool ConvertConnectionDefinitionChain(T element)		{
			if((Convert_Definition(element))) {
			if((Convert_OccurrenceDefinition(element))) {
			if((Convert_ItemDefinition(element))) {
			if((Convert_PartDefinition(element))) {
			if((Convert_Class(element))) {
			if((Convert_Structure(element))) {
			if((Convert_Relationship(element))) {
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Classifier(element))) {
			if((Convert_Association(element))) {
			if((Convert_AssociationStructure(element))) {
			return Convert_ConnectionDefinition(element);}}}}}}}}}}}}}
			return false;
		}
        /// <summary>
        /// Begins at OccurrenceUsage rather than SysMLElement and puts ConnectorAsUsage last among
        /// the guards.
        /// </summary>
        private bool ConvertConnectionUsageChain(T element)		{
			if((Convert_OccurrenceUsage(element))) {
			if((Convert_ItemUsage(element))) {
			if((Convert_PartUsage(element))) {
			if((Convert_Relationship(element))) {
			if((Convert_Connector(element))) {
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Feature(element))) {
			if((Convert_Usage(element))) {
			if((Convert_ConnectorAsUsage(element))) {
			return Convert_ConnectionUsage(element);}}}}}}}}}}}
			return false;
		}
        /// <summary>
        /// Seven guards, from Relationship through Usage; the same calls appear inline in the
        /// succession and connection chains instead of calling this method.
        /// </summary>
        private bool ConvertConnectorAsUsageChain(T element)		{
			if((Convert_Relationship(element))) {
			if((Convert_Connector(element))) {
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Feature(element))) {
			if((Convert_Usage(element))) {
			return Convert_ConnectorAsUsage(element);}}}}}}}
			return false;
		}
        /// <summary>
        /// Adds Convert_Succession in front of the connector-as-usage sequence, so a false from it
        /// skips every other step.
        /// </summary>
        private bool ConvertSuccessionAsUsageChain(T element)		{
			if((Convert_Succession(element))) {
			if((Convert_Relationship(element))) {
			if((Convert_Connector(element))) {
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Feature(element))) {
			if((Convert_Usage(element))) {
			if((Convert_ConnectorAsUsage(element))) {
			return Convert_SuccessionAsUsage(element);}}}}}}}}}
			return false;
		}
        /// <summary>
        /// Three guards before the port conjugation step: SysMLElement, Relationship and
        /// Conjugation.
        /// </summary>
        private bool ConvertPortConjugationChain(T element)		{
			if((Convert_SysMLElement(element))) {
			if((Convert_Relationship(element))) {
			if((Convert_Conjugation(element))) {
			return Convert_PortConjugation(element);}}}
			return false;
		}
        /// <summary>
        /// Walks SysMLElement, Relationship, Specialization and FeatureTyping, in that order,
        /// before the conjugated typing step.
        /// </summary>
        private bool ConvertConjugatedPortTypingChain(T element)		{
			if((Convert_SysMLElement(element))) {
			if((Convert_Relationship(element))) {
			if((Convert_Specialization(element))) {
			if((Convert_FeatureTyping(element))) {
			return Convert_ConjugatedPortTyping(element);}}}}
			return false;
		}
        /// <summary>
        /// Repeats the full port definition prefix and then calls Convert_PortDefinition itself as
        /// a guard before the conjugated step.
        /// </summary>
        private bool ConvertConjugatedPortDefinitionChain(T element)		{
			if((Convert_Structure(element))) {
			if((Convert_Class(element))) {
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Classifier(element))) {
			if((Convert_Definition(element))) {
			if((Convert_OccurrenceDefinition(element))) {
			if((Convert_PortDefinition(element))) {
			return Convert_ConjugatedPortDefinition(element);}}}}}}}}}
			return false;
		}
        /// <summary>
        /// Six guards ending at OccurrenceUsage; unlike the part usage chain, it does not include
        /// the ItemUsage step.
        /// </summary>
        private bool ConvertPortUsageChain(T element)		{
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Feature(element))) {
			if((Convert_Usage(element))) {
			if((Convert_OccurrenceUsage(element))) {
			return Convert_PortUsage(element);}}}}}}
			return false;
		}
        /// <summary>
        /// Starts with Structure and Class before SysMLElement; the conjugated port definition
        /// chain uses this same prefix.
        /// </summary>
        private bool ConvertPortDefinitionChain(T element)		{
			if((Convert_Structure(element))) {
			if((Convert_Class(element))) {
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Classifier(element))) {
			if((Convert_Definition(element))) {
			if((Convert_OccurrenceDefinition(element))) {
			return Convert_PortDefinition(element);}}}}}}}}
			return false;
		}
        /// <summary>
        /// Same first seven steps as the view and rendering usage chains, ending one step earlier
        /// with the part usage step as the result.
        /// </summary>
        private bool ConvertPartUsageChain(T element)		{
			if((Convert_SysMLElement(element))) {
			if((Convert_Namespace(element))) {
			if((Convert_Type(element))) {
			if((Convert_Feature(element))) {
			if((Convert_Usage(element))) {
			if((Convert_OccurrenceUsage(element))) {
			if((Convert_ItemUsage(element))) {
			return Convert_PartUsage(element);}}}}}}}
			return false;
		}
    }
}
