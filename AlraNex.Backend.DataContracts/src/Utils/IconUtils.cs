/*
 * Maps model element types to icon image paths under a local installation's images folder. UML
 * types arrive as strings and are looked up case-insensitively in s_namedIconsMapped. A mapped
 * type yields a path in the numbered folder, and an unmapped one yields a path in the named folder
 * built from the type string itself. SysML2 types arrive as AllSysMLTypes values and are looked up
 * in s_sysml2IconsMapped, with a fixed path in the UML numbered folder for unmapped values. Both
 * tables are filled once at type initialization and only read afterwards, so the class keeps no
 * per-call state and its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MelteBex.DataModels.MySysML2;

namespace AlraNex.Backend.DataContracts.Utils
{
    /// <summary>
    /// Every path returned is relative, begins with one of the folder prefixes below or the fixed
    /// SysML2 fallback literal, and ends in ".png". Nothing here checks that the image file exists,
    /// so a path can point at a file the installation does not contain.
    /// </summary>
    public static class IconUtils
    {
        /// <summary>
        /// Is used to combine the local installation image path 
        /// /images/icons/uml/numbered/259.png
        /// or 
        /// /images/icons/uml/named/Abstraction.png
        /// to create the global path                                      
        /// </summary>
        const string NamedIconLocation = "/images/icons/uml/named/";
        /// <summary>
        /// Folder for icons whose file stem is the numeric string stored as a value in
        /// s_namedIconsMapped; for example the "Block" entry maps to "5", giving
        /// /images/icons/uml/numbered/5.png.
        /// </summary>
        const string NumberedIconLocation = "/images/icons/uml/numbered/";
        /// <summary>
        /// Folder for SysML2 icons, joined with values from s_sysml2IconsMapped, e.g. "373" becomes
        /// /images/icons/sysml2/373.png. Unmapped SysML2 types do not use this folder; they get a
        /// path in the UML numbered folder instead.
        /// </summary>
        const string SysML2IconLocation = "/images/icons/sysml2/";

        /// <summary>
        /// Returns the icon path for the local .alranex installation based on the primary/fallback type.
        /// UML only.
        /// </summary>
        /// <returns>The fileName for a type icon, else an empty string if there is no matching icon.</returns>
        public static string ResolveIconFileUml(string primaryType, string fallbackType)
        {
            // The primary type wins only when it is non-empty and has an entry in
            // s_namedIconsMapped; otherwise the fallback is taken without any check. Example:
            // primary "Block" with fallback "Class" gives sType "Block", and primary "Foo" with
            // fallback "Bar" gives sType "Bar". Because the comparer ignores case, primary "block"
            // is also accepted.
            string sType = IsNamedIconAvailable(primaryType) ? primaryType : fallbackType;

            // When the primary was chosen this lookup always succeeds, because the same dictionary
            // was just checked, so the named-folder branch is reached only through a fallback that
            // has no entry. Example: "Block" maps to "5" and returns
            // /images/icons/uml/numbered/5.png, while "Bar" has no entry and returns
            // /images/icons/uml/named/Bar.png in the caller's own casing. A null fallback reaching
            // this line makes TryGetValue throw ArgumentNullException, so callers must pass a
            // non-null fallback whenever the primary might be unmapped.
            if (s_namedIconsMapped.TryGetValue(sType, out string iconName))
                return NumberedIconLocation + iconName + ".png";
            else
                return NamedIconLocation + sType + ".png";
        }

        /// <summary>
        /// Returns true only when the type has an entry in s_namedIconsMapped. No file in the named
        /// or numbered folder is looked at.
        /// </summary>
        static bool IsNamedIconAvailable(string primaryType)
        {
            // Guards the lookup because Dictionary.ContainsKey throws ArgumentNullException for a
            // null key. An empty string is treated like null, so ResolveIconFileUml then moves on
            // to the fallback type.
            if (string.IsNullOrEmpty(primaryType))
                return false;

            // Uses the table's invariant-culture, case-insensitive comparer, so "Package" and
            // "PACKAGE" both return true.
            return s_namedIconsMapped.ContainsKey(primaryType);
        }

        /// <summary>
        /// Returns the icon path for the local .alranex installation based on the SysML2 type.
        /// </summary>
        /// <returns>The fileName for a type icon.</returns>
        public static string ResolveIconFileSysML2(AllSysMLTypes sysml2type)
        {
            // Example: AllSysMLTypes.ActionDefinition maps to "373" and yields
            // /images/icons/sysml2/373.png. Any enum value without an entry gets the fixed literal
            // path in the UML numbered folder rather than a SysML2 path, so this method never
            // returns an empty string. Unlike the UML method it takes no fallback type; the enum
            // value is its only input.
            if (s_sysml2IconsMapped.TryGetValue(sysml2type, out string iconName))
                return SysML2IconLocation + iconName + ".png";
            else
                return "/images/icons/uml/numbered/259.png";
        }

#pragma warning disable format
        /// <summary>
        /// Keys are AllSysMLTypes values and values are file stems in the SysML2 folder, without
        /// the ".png" extension. Many keys share a stem such as "493", and FeatureChain and
        /// FeatureChainExpression share "479", so several types resolve to one image. The
        /// collection initializer calls Add, so listing an enum value twice throws during type
        /// initialization, and every later use of IconUtils then fails with a
        /// TypeInitializationException.
        /// </summary>
        static readonly Dictionary<AllSysMLTypes, string> s_sysml2IconsMapped = new Dictionary<AllSysMLTypes, string>
        {
            {AllSysMLTypes.Actor, "493"}
            ,{AllSysMLTypes.ActorParameter, "493"}
            ,{AllSysMLTypes.Allocate, "493"}
            ,{AllSysMLTypes.AllocationDefinition, "493"}
            ,{AllSysMLTypes.AllocationUsage, "493"}
            ,{AllSysMLTypes.AnalysisUsage, "493"}
            ,{AllSysMLTypes.AndExpression, "493"}
            ,{AllSysMLTypes.AssertConstraintUsage, "493"}
            ,{AllSysMLTypes.ArgumentMembership, "493"}
            ,{AllSysMLTypes.ConstraintUsage, "493"}
            ,{AllSysMLTypes.AssertStatement, "493"}
            ,{AllSysMLTypes.AssumeConstraintUsage, "493"}
            ,{AllSysMLTypes.AttributeDefinition, "493"}
            ,{AllSysMLTypes.AttributeUsage, "493"}
            ,{AllSysMLTypes.BindingConnector, "493"}
            ,{AllSysMLTypes.BindingsFilterMembership, "493"}
            ,{AllSysMLTypes.Boolean, "493"}
            ,{AllSysMLTypes.CalculationDefinition, "493"}
            ,{AllSysMLTypes.CalculationUsage, "493"}
            ,{AllSysMLTypes.ClassificationTestExpression, "493"}
            ,{AllSysMLTypes.ClusterExpression, "493"}
            ,{AllSysMLTypes.Comment, "493"}
            ,{AllSysMLTypes.ConjugatedPortDefinition, "493"}
            ,{AllSysMLTypes.Connection, "493"}
            ,{AllSysMLTypes.ConnectionDefinition, "493"}
            ,{AllSysMLTypes.ConstraintDefinition, "493"}
            ,{AllSysMLTypes.Featuring, "493"}
            ,{AllSysMLTypes.ConstructorExpression, "493"}
            ,{AllSysMLTypes.ControlNode, "493"}
            ,{AllSysMLTypes.MergeNode, "493"}
            ,{AllSysMLTypes.DataType, "493"}
            ,{AllSysMLTypes.Definition, "493"}
            ,{AllSysMLTypes.DependencyPointer, "493"}
            ,{AllSysMLTypes.Dependency, "493"}
            ,{AllSysMLTypes.Derived, "493"}
            ,{AllSysMLTypes.ElementSelectExpression, "493"}
            ,{AllSysMLTypes.Succession, "493"}
            ,{AllSysMLTypes.ProceduralParameterMembership, "493"}
            ,{AllSysMLTypes.Documentation, "493"}
            ,{AllSysMLTypes.ElementParameterMembership, "493"}
            ,{AllSysMLTypes.EmptySelectExpression, "493"}
            ,{AllSysMLTypes.InitialNode, "493"}
            ,{AllSysMLTypes.EntryActionMembership, "493"}
            ,{AllSysMLTypes.EnumerationDefinition, "493"}
            ,{AllSysMLTypes.ActionDefinition, "373"}
            ,{AllSysMLTypes.AnalysisCaseDefinition, "374"}
            ,{AllSysMLTypes.CaseDefinition, "375"}
            ,{AllSysMLTypes.PerformActionUsage, "376"}
            ,{AllSysMLTypes.VerificationCaseDefinition, "377"}
            ,{AllSysMLTypes.UseCaseDefinition, "378"}
            ,{AllSysMLTypes.VerificationCaseUsage, "380"}
            ,{AllSysMLTypes.RequirementVerificationUsage, "381"}
            ,{AllSysMLTypes.BooleanExpression, "453"}
            ,{AllSysMLTypes.InvocationExpression, "454"}
            ,{AllSysMLTypes.MetadataFeature, "382"}
            ,{AllSysMLTypes.MetadataFeatureMembership, "383"}
            ,{AllSysMLTypes.LiteralInfinity, "455"}
            ,{AllSysMLTypes.LiteralRational, "456"}
            ,{AllSysMLTypes.MembershipExpose, "384"}
            ,{AllSysMLTypes.NamespaceExpose, "457"}
            ,{AllSysMLTypes.OwningMembership, "385"}
            ,{AllSysMLTypes.ParameterSubsetting, "386"}
            ,{AllSysMLTypes.ParticipantMembership, "387"}
            ,{AllSysMLTypes.PortConjugation, "388"}
            ,{AllSysMLTypes.RequireConstraintUsage, "458"}
            ,{AllSysMLTypes.SpecializationExpression, "492"}
            ,{AllSysMLTypes.IfExpression, "449"}
            ,{AllSysMLTypes.StakeholderMembership, "389"}
            ,{AllSysMLTypes.Subclassification, "390"}
            ,{AllSysMLTypes.SubjectMembership, "391"}
            ,{AllSysMLTypes.ObjectiveRequirementUsage, "460"}
            ,{AllSysMLTypes.Import, "392"}
            ,{AllSysMLTypes.TriggerInvocationExpression, "393"}
            ,{AllSysMLTypes.TransitionFeatureMembership, "394"}
            ,{AllSysMLTypes.FeatureInvertingMembership, "395"}
            ,{AllSysMLTypes.FeatureTyping, "461"}
            ,{AllSysMLTypes.UnioningExpression, "396"}
            ,{AllSysMLTypes.UnsatisfyRequirementUsage, "397"}
            ,{AllSysMLTypes.ItemMetadata, "450"}
            ,{AllSysMLTypes.ValueMetadata, "398"}
            ,{AllSysMLTypes.ValuePart, "399"}
            ,{AllSysMLTypes.VariantMembership, "400"}
            ,{AllSysMLTypes.ViewRenderingMembership, "401"}
            ,{AllSysMLTypes.SubjectParameterMembership, "462"}
            ,{AllSysMLTypes.InstantiationExpression, "493"}
            ,{AllSysMLTypes.FeatureChainExpression, "479"}
            ,{AllSysMLTypes.MetaclassSpecialization, "464"}
            ,{AllSysMLTypes.MetadataBody, "470"}
            ,{AllSysMLTypes.Redefines, "402"}
            ,{AllSysMLTypes.MetadataExpressionBody, "471"}
            ,{AllSysMLTypes.FeatureKind, "403"}
            ,{AllSysMLTypes.Element, "404"}
            ,{AllSysMLTypes.ExhibitState, "405"}
            ,{AllSysMLTypes.ExhibitStateMembership, "465"}
            ,{AllSysMLTypes.ExtendedDefinitionExpression, "406"}
            ,{AllSysMLTypes.FilterExpression, "407"}
            ,{AllSysMLTypes.MetadataAccessExpression, "466"}
            ,{AllSysMLTypes.InstantiatedFeature, "408"}
            ,{AllSysMLTypes.MetafeatureIdentifier, "409"}
            ,{AllSysMLTypes.MetadataFeatureSpecialization, "467"}
            ,{AllSysMLTypes.ObjectiveUsage, "410"}
            ,{AllSysMLTypes.OutputConstraintMembership, "411"}
            ,{AllSysMLTypes.FeatureInverting, "412"}
            ,{AllSysMLTypes.FeatureDirectionKind, "414"}
            ,{AllSysMLTypes.FeatureChain, "479"}
            ,{AllSysMLTypes.FilterPackage, "415"}
            ,{AllSysMLTypes.FeatureReferenceExpression, "481"}
            ,{AllSysMLTypes.ForLoopNode, "416"}
            ,{AllSysMLTypes.ForVariableUsage, "494"}
            ,{AllSysMLTypes.ParameterMembership, "417"}
            ,{AllSysMLTypes.HasTypeModelConstraint, "418"}
            ,{AllSysMLTypes.DecisionNode, "484"}
            ,{AllSysMLTypes.InstantiatedType, "509"}
            ,{AllSysMLTypes.StateSubactionMembership, "472"}
            ,{AllSysMLTypes.IncludeUseCase, "419"}
            ,{AllSysMLTypes.Calculator, "420"}
            ,{AllSysMLTypes.InclusionContainer, "469"}
            ,{AllSysMLTypes.InvocationType, "421"}
            ,{AllSysMLTypes.Consequence, "422"}
            ,{AllSysMLTypes.RequirementConsequence, "423"}
            ,{AllSysMLTypes.Action, "486"}
            ,{AllSysMLTypes.Predicate, "424"}
            ,{AllSysMLTypes.ReferenceUsage, "425"}
            ,{AllSysMLTypes.MultiplicityRange, "426"}
            ,{AllSysMLTypes.AnnotatingData, "427"}
            ,{AllSysMLTypes.LibraryPackage, "428"}
            ,{AllSysMLTypes.TransitionUsage, "429"}
            ,{AllSysMLTypes.Namespace, "430"}
            ,{AllSysMLTypes.RequirementConstraint, "431"}
            ,{AllSysMLTypes.SourceType, "432"}
            ,{AllSysMLTypes.ProcedureExpression, "488"}
            ,{AllSysMLTypes.BehaviorParameterMembership, "489"}
            ,{AllSysMLTypes.ProcedureUsage, "490"}
            ,{AllSysMLTypes.Membership, "433"}
            ,{AllSysMLTypes.TransitionFeature, "491"}
            ,{AllSysMLTypes.RelationshipType, "434"}
            ,{AllSysMLTypes.FeatureSubsetting, "435"}
            ,{AllSysMLTypes.BindExpression, "452"}
            ,{AllSysMLTypes.SuccessionAsUsage, "436"}
            ,{AllSysMLTypes.Step, "495"}
            ,{AllSysMLTypes.ValueAlias, "438"}
            ,{AllSysMLTypes.UsageMetadata, "439"}
            ,{AllSysMLTypes.VariationDefinition, "440"}
            ,{AllSysMLTypes.InterfaceVariationUsage, "441"}
            ,{AllSysMLTypes.PartVariationUsage, "442"}
            ,{AllSysMLTypes.PortVariationUsage, "443"}
            ,{AllSysMLTypes.ConnectionVariationUsage, "444"}
            ,{AllSysMLTypes.AttributeVariationUsage, "445"}
            ,{AllSysMLTypes.AllocationVariationUsage, "446"}
            ,{AllSysMLTypes.ItemVariationUsage, "447"}
        };

        /// <summary>
        /// Keys are UML type names compared with InvariantCultureIgnoreCase, and values are numeric
        /// file stems for the numbered folder, without ".png". This one table is both the lookup in
        /// ResolveIconFileUml and the test in IsNamedIconAvailable, so adding a key changes which
        /// of primary and fallback is picked as well as which folder the path points to. With the
        /// case-insensitive comparer, two keys that differ only in case count as duplicates and
        /// make Add throw at type initialization. Several keys share a stem, such as the Action
        /// variants on "104". Reversed kinds have their own keys, e.g. "RealizationReversed" on
        /// "148" while "Realization" is on "67".
        /// </summary>
        static readonly Dictionary<string, string> s_namedIconsMapped = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            {"Abstraction", "244"}
            ,{"Action", "104"}
            ,{"CallOperationAction", "104"}
            ,{"CallBehaviorAction", "104"}
            ,{"ValueSpecificationAction", "104"}
            ,{"CreateObjectAction", "104"}
            ,{"ReadStructuralFeatureAction", "104"}
            ,{"AddStructuralFeatureValueAction", "104"}
            ,{"ReadSelfAction", "104"}
            ,{"AcceptEventAction", "104"}
            ,{"ActionPin", "107"}
            ,{"InputPin", "107"}
            ,{"OutputPin", "107"}
            ,{"Activity", "21"}
            ,{"ActivityDiagram", "181"}
            ,{"ActivityFinal", "127"}
            ,{"ActivityInitial", "126"}
            ,{"Actor", "6"}
            ,{"Aggregation", "173"}
            ,{"ActivityParameter", "115"}
            ,{"ActivityParameterNode", "115"}
            ,{"ActivityPartition", "197"}
            ,{"AnalysisDiagram", "189"}
            ,{"Argument", "258"}
            ,{"Artifact", "82"}
            ,{"AssociationDirected", "62"}
            ,{"Attribute", "23"}
            ,{"AttributeTag", "267"}
            ,{"Block", "5"}
            ,{"Boundary", "120"}
            ,{"CentralBufferNode", "5"}
            ,{"Choice", "56"}
            ,{"Class", "5"}
            ,{"Clause", "231"}
            ,{"Collaboration", "60"}
            ,{"CollaborationDiagram", "184"}
            ,{"CollaborationOccurrence", "60"}
            ,{"CollaborationUse", "60"}
            ,{"ConnectorTag", "267"}
            ,{"Constraint", "200"}
            ,{"ConstraintProperty", "118"}
            ,{"ControlFlow", "62"}
            ,{"CustomDiagram", "188"}
            ,{"ConditionalNode", "231"}
            ,{"Decision", "56"}
            ,{"DecisionNode", "56"}
            ,{"DeploymentSpecification", "82"}
            ,{"Diagram", "188"}
            ,{"ElementTag", "267"}
            ,{"FlowFinal", "127"}
            ,{"FlowFinalNode", "127"}
            ,{"ActivityFinalNode", "127"}
            ,{"FlowProperty", "118"}
            ,{"LoopNode", "231"}
            ,{"MessageEnd", "126"}
            ,{"MessageEndPoint", "126"}
            ,{"MethodTag", "267"}
            ,{"OpaqueAction", "104"}
            ,{"ParameterTag", "267"}
            ,{"Part", "118"}
            ,{"Property", "118"}
            ,{"RoleTag", "267"}
            ,{"StructuredActivityNode", "231"}
            ,{"TaggedValue", "267"}
            ,{"UMLDiagram", "82"}
            ,{"Component", "10"}
            ,{"ComponentDiagram", "178"}
            ,{"CompositeDiagram", "182"}
            ,{"CompositeStructure", "182"}
            ,{"CompositeStructureDiagram", "182"}
            ,{"DeepHistory", "130"}
            ,{"Dependency", "148"}
            ,{"Deployment", "179"}
            ,{"DeploymentDiagram", "179"}
            ,{"DiagramLink", "150"}
            ,{"DiagramReference", "99"}
            ,{"Document", "79"}
            ,{"EntryPoint", "59"}
            ,{"Enumeration", "247"}
            ,{"Event", "198"}
            ,{"ExceptionHandler", "110"}
            ,{"ExecutionEnvironment", "9"}
            ,{"ExitPoint", "98"}
            ,{"ExpansionNode", "114"}
            ,{"ChangeEvent", "198"}
            ,{"ConnectorDirected", "148"}
            ,{"DiagramFrame", "99"}
            ,{"History", "130"}
            ,{"Node", "9"}
            ,{"ShallowHistory", "130"}
            ,{"SignalEvent", "198"}
            ,{"SendSignalAction", "198"}
            ,{"Trigger", "198"}
            ,{"Feature", "190"}
            ,{"FinalState", "69"}
            ,{"ForkJoin", "123"}
            ,{"JoinNode", "123"}
            ,{"ForkNode", "123"}
            ,{"Fragment", "103"}
            ,{"Gate", "136"}
            ,{"Generalization", "62"}
            ,{"InstanceSpecification", "25"}
            ,{"Interaction", "102"}
            ,{"CombinedFragment", "102"}
            ,{"InteractionFragment", "102"}
            ,{"InteractionOccurrence", "102"}
            ,{"Object", "25"}
            ,{"Comment", "251"}
            ,{"InteractionOverviewDiagram", "187"}
            ,{"InteractionState", "140"}
            ,{"Interface", "112"}
            ,{"InterruptFlow", "151"}
            ,{"InterruptibleActivityRegion", "108"}
            ,{"Issue", "52"}
            ,{"Junction", "68"}
            ,{"Change", "53"}
            ,{"Composition", "86"}
            ,{"Connector", "147"}
            ,{"DataType", "230"}
            ,{"NoteLink", "147"}
            ,{"Extension", "62"}
            ,{"Initial", "68"}
            ,{"InitialNode", "68"}
            ,{"InteractionUse", "102"}
            ,{"LiteralString", "253"}
            ,{"LogicalDiagram", "13"}
            ,{"Message", "63"}
            ,{"Method", "22"}
            ,{"Model", "4"}
            ,{"Nesting", "146"}
            ,{"ObjectDiagram", "177"}
            ,{"Operation", "22"}
            ,{"Package", "4"}
            ,{"Sequence", "63"}
            ,{"SequenceMessage", "63"}
            ,{"StartNode", "68"}
            ,{"Pseudostate", "68"}
            ,{"PackageDiagram", "176"}
            ,{"PrimitiveType", "229"}
            ,{"ProvidedInterface", "8"}
            ,{"Realisation", "67"}
            ,{"Realization", "67"}
            ,{"Region", "120"}
            ,{"RequiredInterface", "111"}
            ,{"Requirement", "306"}
            ,{"Screen", "38"}
            ,{"Send", "133"}
            ,{"SequenceDiagram", "12"}
            ,{"SequenceNode", "21"}
            ,{"Signal", "196"}
            ,{"State", "21"}
            ,{"Statechart", "183"}
            ,{"StatechartDiagram", "183"}
            ,{"StateMachine", "132"}
            ,{"Substitution", "245"}
            ,{"Synchronization", "124"}
            ,{"Task", "239"}
            ,{"ObjectNode", "107"}
            ,{"DataStore", "200"} 
            ,{"DiagramObject", "120"}
            ,{"None", "261"}
            ,{"Terminate", "135"}
            ,{"TestCut", "7"}
            ,{"TestSet", "7"}
            ,{"TestSuite", "7"}
            ,{"UseCase", "7"}
            ,{"UseCaseDiagram", "180"}
            ,{"UseCaseLink", "246"}
            ,{"ExpansionRegion", "105"}
            ,{"Association", "142"}
            ,{"AssociationDirectedReversed", "143"}
            ,{"AggregationReversed", "173"}
            ,{"CompositionReversed", "86"}
            ,{"ConnectorDirectedReversed", "148"}
            ,{"GeneralizationReversed", "62"}
            ,{"GUIElement", "228"}
            ,{"InterruptFlowReversed", "151"}
            ,{"ea_DiagramFrame", "99"}
            ,{"RealizationReversed", "148"}
            ,{"SequenceMessageReversed", "92"}
            ,{"t_document", "79"}
            ,{"InformationItem", "204"}
        };
#pragma warning restore format
    }
}
