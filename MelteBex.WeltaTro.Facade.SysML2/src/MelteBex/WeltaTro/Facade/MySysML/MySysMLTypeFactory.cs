/*
 * Translates between three descriptions of SysML facade objects: an enum value, a facade interface
 * type and the wrapper class implementing that interface. One static dictionary of
 * interface-to-class pairs backs two lookups. A function derived from it once, when the class is
 * initialized, answers interface-to-class queries. GetSysMLInstanceType instead scans the
 * dictionary against a live object to find the interface of the most specific wrapper class that
 * object is an instance of. The enum-based directions delegate to extension methods on the
 * intermediate object and on the enum, and nothing in the class writes to the dictionary after
 * initialization, so every factory instance answers alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts = MelteBex.WeltaTro.Contracts;
using MelteBex.DataModels.MySysML2;
using System.Collections.Concurrent;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Facade.SysML2;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Facade.MySysML
{
    /// <summary>
    /// The type factory used in the access layer to convert WeltaTro objects into a *two-way* readable and changeable facade.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability Rules", "SA1502:Element should not be on a single line", Justification = "Improves format")]
    public class MySysMLTypeFactory : IFacadeTypeFactory<AllSysMLTypes>
    {
        /// <summary>
        /// Maps each facade interface to the wrapper class that implements it. A duplicate key
        /// throws while the collection initializer runs, which makes the static initializer fail
        /// and leaves the whole factory unusable. Every key is an interface and every value a
        /// class. GetSysMLInstanceType takes the most derived matching value, so the position of an
        /// entry does not matter.
        /// </summary>
        private static readonly Dictionary<Type,Type> _interface2ImplementationTypeMapping = new Dictionary<Type, Type>
            {
                { typeof(IMySelectExpression), typeof(MySelectExpression) },
                { typeof(IMyInstantiationExpression), typeof(MyInstantiationExpression) },
                { typeof(IMyConstructorExpression), typeof(MyConstructorExpression) },
                { typeof(IMyNullExpression), typeof(MyNullExpression) },
                { typeof(IMyOperatorExpression), typeof(MyOperatorExpression) },
                { typeof(IMyInvocationExpression), typeof(MyInvocationExpression) },
                { typeof(IMyIndexExpression), typeof(MyIndexExpression) },
                { typeof(IMyCollectExpression), typeof(MyCollectExpression) },
                { typeof(IMyLiteralBoolean), typeof(MyLiteralBoolean) },
                { typeof(IMyFeatureReferenceExpression), typeof(MyFeatureReferenceExpression) },
                { typeof(IMyMetadataAccessExpression), typeof(MyMetadataAccessExpression) },
                { typeof(IMyLiteralRational), typeof(MyLiteralRational) },
                { typeof(IMyLiteralInteger), typeof(MyLiteralInteger) },
                { typeof(IMyLiteralString), typeof(MyLiteralString) },
                { typeof(IMyFeatureChainExpression), typeof(MyFeatureChainExpression) },
                { typeof(IMyLiteralExpression), typeof(MyLiteralExpression) },
                { typeof(IMyLiteralInfinity), typeof(MyLiteralInfinity) },
                { typeof(IMyBooleanExpression), typeof(MyBooleanExpression) },
                { typeof(IMyReturnParameterMembership), typeof(MyReturnParameterMembership) },
                { typeof(IMyExpression), typeof(MyExpression) },
                { typeof(IMyPredicate), typeof(MyPredicate) },
                { typeof(IMyInvariant), typeof(MyInvariant) },
                { typeof(IMyResultExpressionMembership), typeof(MyResultExpressionMembership) },
                { typeof(IMyFunction), typeof(MyFunction) },
                { typeof(IMyStructure), typeof(MyStructure) },
                { typeof(IMyMultiplicityRange), typeof(MyMultiplicityRange) },
                { typeof(IMyFeatureValue), typeof(MyFeatureValue) },
                { typeof(IMyClass), typeof(MyClass) },
                { typeof(IMyDataType), typeof(MyDataType) },
                { typeof(IMyBindingConnector), typeof(MyBindingConnector) },
                { typeof(IMyConnector), typeof(MyConnector) },
                { typeof(IMySuccession), typeof(MySuccession) },
                { typeof(IMyStep), typeof(MyStep) },
                { typeof(IMyBehavior), typeof(MyBehavior) },
                { typeof(IMyParameterMembership), typeof(MyParameterMembership) },
                { typeof(IMyAssociationStructure), typeof(MyAssociationStructure) },
                { typeof(IMyAssociation), typeof(MyAssociation) },
                { typeof(IMyPackage), typeof(MyPackage) },
                { typeof(IMyLibraryPackage), typeof(MyLibraryPackage) },
                { typeof(IMyElementFilterMembership), typeof(MyElementFilterMembership) },
                { typeof(IMyMetaclass), typeof(MyMetaclass) },
                { typeof(IMyMetadataFeature), typeof(MyMetadataFeature) },
                { typeof(IMyFlow), typeof(MyFlow) },
                { typeof(IMyFlowEnd), typeof(MyFlowEnd) },
                { typeof(IMyPayloadFeature), typeof(MyPayloadFeature) },
                { typeof(IMyInteraction), typeof(MyInteraction) },
                { typeof(IMySuccessionFlow), typeof(MySuccessionFlow) },
                { typeof(IMyMultiplicity), typeof(MyMultiplicity) },
                { typeof(IMySpecialization), typeof(MySpecialization) },
                { typeof(IMyFeatureMembership), typeof(MyFeatureMembership) },
                { typeof(IMyType), typeof(MyType) },
                { typeof(IMyIntersecting), typeof(MyIntersecting) },
                { typeof(IMyConjugation), typeof(MyConjugation) },
                { typeof(IMyDifferencing), typeof(MyDifferencing) },
                { typeof(IMyUnioning), typeof(MyUnioning) },
                { typeof(IMyDisjoining), typeof(MyDisjoining) },
                { typeof(IMyClassifier), typeof(MyClassifier) },
                { typeof(IMySubclassification), typeof(MySubclassification) },
                { typeof(IMyFeatureTyping), typeof(MyFeatureTyping) },
                { typeof(IMyEndFeatureMembership), typeof(MyEndFeatureMembership) },
                { typeof(IMyTypeFeaturing), typeof(MyTypeFeaturing) },
                { typeof(IMySubsetting), typeof(MySubsetting) },
                { typeof(IMyCrossSubsetting), typeof(MyCrossSubsetting) },
                { typeof(IMyRedefinition), typeof(MyRedefinition) },
                { typeof(IMyFeatureChaining), typeof(MyFeatureChaining) },
                { typeof(IMyFeatureInverting), typeof(MyFeatureInverting) },
                { typeof(IMyFeature), typeof(MyFeature) },
                { typeof(IMyReferenceSubsetting), typeof(MyReferenceSubsetting) },
                { typeof(IMyAnnotatingElement), typeof(MyAnnotatingElement) },
                { typeof(IMyComment), typeof(MyComment) },
                { typeof(IMyAnnotation), typeof(MyAnnotation) },
                { typeof(IMyDocumentation), typeof(MyDocumentation) },
                { typeof(IMyTextualRepresentation), typeof(MyTextualRepresentation) },
                { typeof(IMyMembershipImport), typeof(MyMembershipImport) },
                { typeof(IMyImport), typeof(MyImport) },
                { typeof(IMyOwningMembership), typeof(MyOwningMembership) },
                { typeof(IMyNamespaceImport), typeof(MyNamespaceImport) },
                { typeof(IMyNamespace), typeof(MyNamespace) },
                { typeof(IMyMembership), typeof(MyMembership) },
                { typeof(IMySysMLElement), typeof(MySysMLElement) },
                { typeof(IMyRelationship), typeof(MyRelationship) },
                { typeof(IMyDependency), typeof(MyDependency) },
                { typeof(IMyVerificationCaseUsage), typeof(MyVerificationCaseUsage) },
                { typeof(IMyVerificationCaseDefinition), typeof(MyVerificationCaseDefinition) },
                { typeof(IMyRequirementVerificationMembership), typeof(MyRequirementVerificationMembership) },
                { typeof(IMyMetadataDefinition), typeof(MyMetadataDefinition) },
                { typeof(IMyMetadataUsage), typeof(MyMetadataUsage) },
                { typeof(IMyOccurrenceDefinition), typeof(MyOccurrenceDefinition) },
                { typeof(IMyOccurrenceUsage), typeof(MyOccurrenceUsage) },
                { typeof(IMyEventOccurrenceUsage), typeof(MyEventOccurrenceUsage) },
                { typeof(IMyAssignmentActionUsage), typeof(MyAssignmentActionUsage) },
                { typeof(IMyTriggerInvocationExpression), typeof(MyTriggerInvocationExpression) },
                { typeof(IMySendActionUsage), typeof(MySendActionUsage) },
                { typeof(IMyActionDefinition), typeof(MyActionDefinition) },
                { typeof(IMyWhileLoopActionUsage), typeof(MyWhileLoopActionUsage) },
                { typeof(IMyPerformActionUsage), typeof(MyPerformActionUsage) },
                { typeof(IMyForLoopActionUsage), typeof(MyForLoopActionUsage) },
                { typeof(IMyActionUsage), typeof(MyActionUsage) },
                { typeof(IMyTerminateActionUsage), typeof(MyTerminateActionUsage) },
                { typeof(IMyAcceptActionUsage), typeof(MyAcceptActionUsage) },
                { typeof(IMyDecisionNode), typeof(MyDecisionNode) },
                { typeof(IMyIfActionUsage), typeof(MyIfActionUsage) },
                { typeof(IMyMergeNode), typeof(MyMergeNode) },
                { typeof(IMyJoinNode), typeof(MyJoinNode) },
                { typeof(IMyLoopActionUsage), typeof(MyLoopActionUsage) },
                { typeof(IMyForkNode), typeof(MyForkNode) },
                { typeof(IMyControlNode), typeof(MyControlNode) },
                { typeof(IMyStateSubactionMembership), typeof(MyStateSubactionMembership) },
                { typeof(IMyStateUsage), typeof(MyStateUsage) },
                { typeof(IMyTransitionFeatureMembership), typeof(MyTransitionFeatureMembership) },
                { typeof(IMyStateDefinition), typeof(MyStateDefinition) },
                { typeof(IMyExhibitStateUsage), typeof(MyExhibitStateUsage) },
                { typeof(IMyTransitionUsage), typeof(MyTransitionUsage) },
                { typeof(IMyCaseDefinition), typeof(MyCaseDefinition) },
                { typeof(IMyCaseUsage), typeof(MyCaseUsage) },
                { typeof(IMyObjectiveMembership), typeof(MyObjectiveMembership) },
                { typeof(IMyConcernDefinition), typeof(MyConcernDefinition) },
                { typeof(IMyActorMembership), typeof(MyActorMembership) },
                { typeof(IMySubjectMembership), typeof(MySubjectMembership) },
                { typeof(IMyRequirementUsage), typeof(MyRequirementUsage) },
                { typeof(IMyStakeholderMembership), typeof(MyStakeholderMembership) },
                { typeof(IMyRequirementDefinition), typeof(MyRequirementDefinition) },
                { typeof(IMyFramedConcernMembership), typeof(MyFramedConcernMembership) },
                { typeof(IMySatisfyRequirementUsage), typeof(MySatisfyRequirementUsage) },
                { typeof(IMyConcernUsage), typeof(MyConcernUsage) },
                { typeof(IMyRequirementConstraintMembership), typeof(MyRequirementConstraintMembership) },
                { typeof(IMyAttributeDefinition), typeof(MyAttributeDefinition) },
                { typeof(IMyAttributeUsage), typeof(MyAttributeUsage) },
                { typeof(IMyViewpointDefinition), typeof(MyViewpointDefinition) },
                { typeof(IMyMembershipExpose), typeof(MyMembershipExpose) },
                { typeof(IMyViewUsage), typeof(MyViewUsage) },
                { typeof(IMyRenderingDefinition), typeof(MyRenderingDefinition) },
                { typeof(IMyRenderingUsage), typeof(MyRenderingUsage) },
                { typeof(IMyExpose), typeof(MyExpose) },
                { typeof(IMyNamespaceExpose), typeof(MyNamespaceExpose) },
                { typeof(IMyViewRenderingMembership), typeof(MyViewRenderingMembership) },
                { typeof(IMyViewpointUsage), typeof(MyViewpointUsage) },
                { typeof(IMyViewDefinition), typeof(MyViewDefinition) },
                { typeof(IMyAssertConstraintUsage), typeof(MyAssertConstraintUsage) },
                { typeof(IMyConstraintDefinition), typeof(MyConstraintDefinition) },
                { typeof(IMyConstraintUsage), typeof(MyConstraintUsage) },
                { typeof(IMyBindingConnectorAsUsage), typeof(MyBindingConnectorAsUsage) },
                { typeof(IMyConnectionDefinition), typeof(MyConnectionDefinition) },
                { typeof(IMyConnectionUsage), typeof(MyConnectionUsage) },
                { typeof(IMyConnectorAsUsage), typeof(MyConnectorAsUsage) },
                { typeof(IMySuccessionAsUsage), typeof(MySuccessionAsUsage) },
                { typeof(IMyPortConjugation), typeof(MyPortConjugation) },
                { typeof(IMyConjugatedPortTyping), typeof(MyConjugatedPortTyping) },
                { typeof(IMyConjugatedPortDefinition), typeof(MyConjugatedPortDefinition) },
                { typeof(IMyPortUsage), typeof(MyPortUsage) },
                { typeof(IMyPortDefinition), typeof(MyPortDefinition) },
                { typeof(IMyPartUsage), typeof(MyPartUsage) },
                { typeof(IMyPartDefinition), typeof(MyPartDefinition) },
                { typeof(IMyFlowUsage), typeof(MyFlowUsage) },
                { typeof(IMySuccessionFlowUsage), typeof(MySuccessionFlowUsage) },
                { typeof(IMyFlowDefinition), typeof(MyFlowDefinition) },
                { typeof(IMyCalculationDefinition), typeof(MyCalculationDefinition) },
                { typeof(IMyCalculationUsage), typeof(MyCalculationUsage) },
                { typeof(IMyInterfaceUsage), typeof(MyInterfaceUsage) },
                { typeof(IMyInterfaceDefinition), typeof(MyInterfaceDefinition) },
                { typeof(IMyAnalysisCaseDefinition), typeof(MyAnalysisCaseDefinition) },
                { typeof(IMyAnalysisCaseUsage), typeof(MyAnalysisCaseUsage) },
                { typeof(IMyAllocationDefinition), typeof(MyAllocationDefinition) },
                { typeof(IMyAllocationUsage), typeof(MyAllocationUsage) },
                { typeof(IMyVariantMembership), typeof(MyVariantMembership) },
                { typeof(IMyDefinition), typeof(MyDefinition) },
                { typeof(IMyReferenceUsage), typeof(MyReferenceUsage) },
                { typeof(IMyUsage), typeof(MyUsage) },
                { typeof(IMyEnumerationUsage), typeof(MyEnumerationUsage) },
                { typeof(IMyEnumerationDefinition), typeof(MyEnumerationDefinition) },
                { typeof(IMyItemDefinition), typeof(MyItemDefinition) },
                { typeof(IMyItemUsage), typeof(MyItemUsage) },
                { typeof(IMyIncludeUseCaseUsage), typeof(MyIncludeUseCaseUsage) },
                { typeof(IMyUseCaseDefinition), typeof(MyUseCaseDefinition) },
                { typeof(IMyUseCaseUsage), typeof(MyUseCaseUsage) },
            };

        /// <summary>
        /// Static field initializers run in textual order, so this line must stay below the
        /// dictionary declaration. If it were moved above it, GetMap would receive the field while
        /// it is still null. The function is built once during type initialization. Any exception
        /// GetMap throws there, like a duplicate key in the dictionary initializer, surfaces as a
        /// TypeInitializationException on the first use of the class, and every later use fails the
        /// same way.
        /// </summary>
        private static readonly Func<Type, Type> FastTypeMap = FastTypeMapper.GetMap(_interface2ImplementationTypeMapping);

        /// <inheritdoc/>
        public AllSysMLTypes NoneFacadeType => AllSysMLTypes.None;

        /// <summary>
        /// GetSysMLInstanceType returns the instance type for the given object.
        /// The instance type is the interface type in the mapping whose implementation type is the most derived one the object is an instance of.
        /// </summary>
        /// <param name="modelObject">The model object to get the instance type for.</param>
        /// <returns>The instance type of the given object.</returns>
        static public Type GetSysMLInstanceType(IModelObject modelObject)
        {
            // look in the dictionary above for the implementation types the object is an instance of
            var matches = _interface2ImplementationTypeMapping.Where(t => t.Value.IsInstanceOfType(modelObject)).ToList();
            // Keeps each match whose class no other, different matching class derives from, then
            // takes its interface key. Example: if wrapper class B derives from wrapper class A
            // and the object is a B, matches holds the A and B entries. A is dropped because
            // A.IsAssignableFrom(B) is true. B survives because A is not a subclass of B, and B's
            // interface is returned. When all values are distinct classes, they lie on the
            // object's single base-class chain, so exactly one entry survives a non-empty match
            // list and the choice First makes does not depend on enumeration order.
            var map = matches.Where(m => !matches.Any(o => o.Value != m.Value && m.Value.IsAssignableFrom(o.Value))).Select(r => r.Key)
                .First();
            // If one implementation class derives from another, an instance of the derived class
            // also matches the base entry, which is skipped in favour of the more specific one.
            // With no match, including a null modelObject, for which IsInstanceOfType returns
            // false, First throws InvalidOperationException instead of returning null. This is a
            // linear scan over the whole mapping on every call, unlike the FastTypeMap lookup used
            // by GetFacadeImplementation.
            return map;
        }

        /// <inheritdoc/>
        public AllSysMLTypes GetEnumType(Contracts.IIntermediateObject intermediateObject)
        {
            // Delegates wholly to the GetSysMLType extension on the intermediate object. This
            // method adds no null check or fallback of its own, so a null argument or any failure
            // goes straight to that extension. NoneFacadeType is the factory's value for no facade
            // type, but nothing here substitutes it when the extension cannot classify the object.
            return intermediateObject.GetSysMLType();
        }

        /// <inheritdoc/>
        public Type? GetFacadeImplementation(Type facadeInterface)
        {
            // Answers the interface-to-class direction with the function derived from the mapping
            // during type initialization, rather than the per-call scan that GetSysMLInstanceType
            // performs. It expects the interface type itself, as used for the dictionary keys.
            // Finding the wrapper for an object is a different question that GetSysMLInstanceType
            // answers from the object instead. The result is passed through unchanged, so whatever
            // the mapper yields for a type it does not know reaches the caller as is.
            return FastTypeMap(facadeInterface);
        }

        /// <inheritdoc/>
        public Type GetFacadeInterface(AllSysMLTypes objectType)
        {
            // Goes from the enum back to an interface type through the GetMySysMLInterfaceType
            // extension. Its Type result is the same kind of value GetFacadeImplementation takes
            // as its argument, so the two can be chained to reach a wrapper class from an enum
            // value. GetEnumType supplies that enum value from an intermediate object at the start
            // of such a chain. Whether a given enum value, None included, has an interface at all
            // is decided by the extension, not here.
            return objectType.GetMySysMLInterfaceType();
        }
    }
}
