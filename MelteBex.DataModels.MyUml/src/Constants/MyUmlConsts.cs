namespace MelteBex.DataModels.MyUml.Constants
{
    /// <summary>
    /// MyUmlBagNamespace enumeration
    /// </summary>
    public enum MyUmlBagNamespace
    {
        /// <summary>
        /// MyUmlExt namespace
        /// </summary>
        MyUmlExt,

        /// <summary>
        /// MyUml namespace
        /// </summary>
        MyUml,

    }

    /// <summary>
    /// MyUmlBagName enumeration
    /// </summary>
    public enum MyUmlBagName
    {
        /// <summary>
        /// AggregationKind PropertyName
        /// </summary>
        AggregationKind,

        /// <summary>
        /// Body PropertyName
        /// </summary>
        Body,

        /// <summary>
        /// Concurrency PropertyName
        /// </summary>
        Concurrency,

        /// <summary>
        /// Cx PropertyName
        /// </summary>
        Cx,

        /// <summary>
        /// Cy PropertyName
        /// </summary>
        Cy,

        /// <summary>
        /// DefaultValue PropertyName
        /// </summary>
        DefaultValue,

        /// <summary>
        /// DeploymentLocation PropertyName
        /// </summary>
        DeploymentLocation,

        /// <summary>
        /// DiagramType PropertyName
        /// </summary>
        DiagramType,

        /// <summary>
        /// Direction PropertyName
        /// </summary>
        Direction,

        /// <summary>
        /// Documentation PropertyName
        /// </summary>
        Documentation,

        /// <summary>
        /// Effect PropertyName
        /// </summary>
        Effect,

        /// <summary>
        /// ExecutionLocation PropertyName
        /// </summary>
        ExecutionLocation,

        /// <summary>
        /// FileName PropertyName
        /// </summary>
        FileName,

        /// <summary>
        /// First PropertyName
        /// </summary>
        First,

        /// <summary>
        /// FirstEvent PropertyName
        /// </summary>
        FirstEvent,

        /// <summary>
        /// HighlightImports PropertyName
        /// </summary>
        HighlightImports,

        /// <summary>
        /// Id PropertyName
        /// </summary>
        Id,

        /// <summary>
        /// InteractionOperator PropertyName
        /// </summary>
        InteractionOperator,

        /// <summary>
        /// IsAbstract PropertyName
        /// </summary>
        IsAbstract,

        /// <summary>
        /// IsActive PropertyName
        /// </summary>
        IsActive,

        /// <summary>
        /// IsAssured PropertyName
        /// </summary>
        IsAssured,

        /// <summary>
        /// IsBehavior PropertyName
        /// </summary>
        IsBehavior,

        /// <summary>
        /// IsCombineDuplicate PropertyName
        /// </summary>
        IsCombineDuplicate,

        /// <summary>
        /// IsConjugated PropertyName
        /// </summary>
        IsConjugated,

        /// <summary>
        /// IsControl PropertyName
        /// </summary>
        IsControl,

        /// <summary>
        /// IsControlType PropertyName
        /// </summary>
        IsControlType,

        /// <summary>
        /// IsCovering PropertyName
        /// </summary>
        IsCovering,

        /// <summary>
        /// IsDerived PropertyName
        /// </summary>
        IsDerived,

        /// <summary>
        /// IsDerivedUnion PropertyName
        /// </summary>
        IsDerivedUnion,

        /// <summary>
        /// IsDestroyLinks PropertyName
        /// </summary>
        IsDestroyLinks,

        /// <summary>
        /// IsDestroyOwnedObjects PropertyName
        /// </summary>
        IsDestroyOwnedObjects,

        /// <summary>
        /// IsDeterminate PropertyName
        /// </summary>
        IsDeterminate,

        /// <summary>
        /// IsDimension PropertyName
        /// </summary>
        IsDimension,

        /// <summary>
        /// IsDirect PropertyName
        /// </summary>
        IsDirect,

        /// <summary>
        /// IsDisjoint PropertyName
        /// </summary>
        IsDisjoint,

        /// <summary>
        /// IsException PropertyName
        /// </summary>
        IsException,

        /// <summary>
        /// IsExternal PropertyName
        /// </summary>
        IsExternal,

        /// <summary>
        /// IsFinalSpecialization PropertyName
        /// </summary>
        IsFinalSpecialization,

        /// <summary>
        /// IsID PropertyName
        /// </summary>
        IsID,

        /// <summary>
        /// IsIndirectlyInstantiated PropertyName
        /// </summary>
        IsIndirectlyInstantiated,

        /// <summary>
        /// IsLeaf PropertyName
        /// </summary>
        IsLeaf,

        /// <summary>
        /// IsLocallyReentrant PropertyName
        /// </summary>
        IsLocallyReentrant,

        /// <summary>
        /// IsLocked PropertyName
        /// </summary>
        IsLocked,

        /// <summary>
        /// IsMulticast PropertyName
        /// </summary>
        IsMulticast,

        /// <summary>
        /// IsMultireceive PropertyName
        /// </summary>
        IsMultireceive,

        /// <summary>
        /// IsNavigable PropertyName
        /// </summary>
        IsNavigable,

        /// <summary>
        /// IsOrdered PropertyName
        /// </summary>
        IsOrdered,

        /// <summary>
        /// IsQuery PropertyName
        /// </summary>
        IsQuery,

        /// <summary>
        /// IsReadOnly PropertyName
        /// </summary>
        IsReadOnly,

        /// <summary>
        /// IsReentrant PropertyName
        /// </summary>
        IsReentrant,

        /// <summary>
        /// IsRelative PropertyName
        /// </summary>
        IsRelative,

        /// <summary>
        /// IsRemoveDuplicates PropertyName
        /// </summary>
        IsRemoveDuplicates,

        /// <summary>
        /// IsReplaceAll PropertyName
        /// </summary>
        IsReplaceAll,

        /// <summary>
        /// IsService PropertyName
        /// </summary>
        IsService,

        /// <summary>
        /// IsSingleExecution PropertyName
        /// </summary>
        IsSingleExecution,

        /// <summary>
        /// IsStatic PropertyName
        /// </summary>
        IsStatic,

        /// <summary>
        /// IsStream PropertyName
        /// </summary>
        IsStream,

        /// <summary>
        /// IsSubstitutable PropertyName
        /// </summary>
        IsSubstitutable,

        /// <summary>
        /// IsSynchronous PropertyName
        /// </summary>
        IsSynchronous,

        /// <summary>
        /// IsTestedFirst PropertyName
        /// </summary>
        IsTestedFirst,

        /// <summary>
        /// IsUnique PropertyName
        /// </summary>
        IsUnique,

        /// <summary>
        /// IsUnmarshall PropertyName
        /// </summary>
        IsUnmarshall,

        /// <summary>
        /// Kind PropertyName
        /// </summary>
        Kind,

        /// <summary>
        /// Language PropertyName
        /// </summary>
        Language,

        /// <summary>
        /// MessageSort PropertyName
        /// </summary>
        MessageSort,

        /// <summary>
        /// Mode PropertyName
        /// </summary>
        Mode,

        /// <summary>
        /// MustIsolate PropertyName
        /// </summary>
        MustIsolate,

        /// <summary>
        /// Name PropertyName
        /// </summary>
        Name,

        /// <summary>
        /// Ordering PropertyName
        /// </summary>
        Ordering,

        /// <summary>
        /// Orientation PropertyName
        /// </summary>
        Orientation,

        /// <summary>
        /// RectBottom PropertyName
        /// </summary>
        RectBottom,

        /// <summary>
        /// RectLeft PropertyName
        /// </summary>
        RectLeft,

        /// <summary>
        /// RectRight PropertyName
        /// </summary>
        RectRight,

        /// <summary>
        /// RectTop PropertyName
        /// </summary>
        RectTop,

        /// <summary>
        /// Scale PropertyName
        /// </summary>
        Scale,

        /// <summary>
        /// Second PropertyName
        /// </summary>
        Second,

        /// <summary>
        /// SecondEvent PropertyName
        /// </summary>
        SecondEvent,

        /// <summary>
        /// ShowDetails PropertyName
        /// </summary>
        ShowDetails,

        /// <summary>
        /// ShowPackageContents PropertyName
        /// </summary>
        ShowPackageContents,

        /// <summary>
        /// ShowPrivate PropertyName
        /// </summary>
        ShowPrivate,

        /// <summary>
        /// ShowProtected PropertyName
        /// </summary>
        ShowProtected,

        /// <summary>
        /// ShowPublic PropertyName
        /// </summary>
        ShowPublic,

        /// <summary>
        /// Symbol PropertyName
        /// </summary>
        Symbol,

        /// <summary>
        /// URI PropertyName
        /// </summary>
        URI,

        /// <summary>
        /// Value PropertyName
        /// </summary>
        Value,

        /// <summary>
        /// Visibility PropertyName
        /// </summary>
        Visibility,

        /// <summary>
        /// WayPoints PropertyName
        /// </summary>
        WayPoints,

        /// <summary>
        /// ZOrder PropertyName
        /// </summary>
        ZOrder,

    }

    /// <summary>
    /// MyUmlExtBagName enumeration
    /// </summary>
    public enum MyUmlExtBagName
    {
        /// <summary>
        /// PropertyName Alias
        /// </summary>
        Alias,

        /// <summary>
        /// PropertyName AppliesTo
        /// </summary>
        AppliesTo,

        /// <summary>
        /// PropertyName Code
        /// </summary>
        Code,

        /// <summary>
        /// PropertyName ConstraintKind
        /// </summary>
        ConstraintKind,

        /// <summary>
        /// PropertyName ConstraintStatus
        /// </summary>
        ConstraintStatus,

        /// <summary>
        /// PropertyName ConstraintWeight
        /// </summary>
        ConstraintWeight,

        /// <summary>
        /// PropertyName GuardExpression
        /// </summary>
        GuardExpression,

        /// <summary>
        /// PropertyName HasBehaviorAsEffect
        /// </summary>
        HasBehaviorAsEffect,

        /// <summary>
        /// PropertyName HasCompositeDiagram
        /// </summary>
        HasCompositeDiagram,

        /// <summary>
        /// PropertyName Hyperlink
        /// </summary>
        Hyperlink,

        /// <summary>
        /// PropertyName IsHidden
        /// </summary>
        IsHidden,

        /// <summary>
        /// PropertyName PropertyKind
        /// </summary>
        PropertyKind,

        /// <summary>
        /// PropertyName StereotypeFullQualifiedName
        /// </summary>
        StereotypeFullQualifiedName,

    }

    /// <summary>
    /// MyUmlReference enumeration
    /// </summary>
    public enum MyUmlReference
    {
        /// <summary>
        /// ActionArgument ReferenceName
        /// </summary>
        ActionArgument,

        /// <summary>
        /// ActionFirst ReferenceName
        /// </summary>
        ActionFirst,

        /// <summary>
        /// ActionInsertAt ReferenceName
        /// </summary>
        ActionInsertAt,

        /// <summary>
        /// ActionObject ReferenceName
        /// </summary>
        ActionObject,

        /// <summary>
        /// ActionOnPort ReferenceName
        /// </summary>
        ActionOnPort,

        /// <summary>
        /// ActionRemoveAt ReferenceName
        /// </summary>
        ActionRemoveAt,

        /// <summary>
        /// ActionSecond ReferenceName
        /// </summary>
        ActionSecond,

        /// <summary>
        /// ActionTarget ReferenceName
        /// </summary>
        ActionTarget,

        /// <summary>
        /// ActionValue ReferenceName
        /// </summary>
        ActionValue,

        /// <summary>
        /// ActionValueSpecification ReferenceName
        /// </summary>
        ActionValueSpecification,

        /// <summary>
        /// AnnotatedElement ReferenceName
        /// </summary>
        AnnotatedElement,

        /// <summary>
        /// Behavior ReferenceName
        /// </summary>
        Behavior,

        /// <summary>
        /// BehavioralFeatureMethod ReferenceName
        /// </summary>
        BehavioralFeatureMethod,

        /// <summary>
        /// BehaviorSpecification ReferenceName
        /// </summary>
        BehaviorSpecification,

        /// <summary>
        /// CallEventReference ReferenceName
        /// </summary>
        CallEventReference,

        /// <summary>
        /// Classifier ReferenceName
        /// </summary>
        Classifier,

        /// <summary>
        /// ClassifierBehavior ReferenceName
        /// </summary>
        ClassifierBehavior,

        /// <summary>
        /// Clause_Predecessor ReferenceName
        /// </summary>
        Clause_Predecessor,

        /// <summary>
        /// Clause_Successor ReferenceName
        /// </summary>
        Clause_Successor,

        /// <summary>
        /// ClauseBody ReferenceName
        /// </summary>
        ClauseBody,

        /// <summary>
        /// ClauseBodyOutput ReferenceName
        /// </summary>
        ClauseBodyOutput,

        /// <summary>
        /// CompositeDiagram ReferenceName
        /// </summary>
        CompositeDiagram,

        /// <summary>
        /// ConnectedObject ReferenceName
        /// </summary>
        ConnectedObject,

        /// <summary>
        /// ConnectorEnd ReferenceName
        /// </summary>
        ConnectorEnd,

        /// <summary>
        /// ConstrainedElement ReferenceName
        /// </summary>
        ConstrainedElement,

        /// <summary>
        /// ConveyedInformationFlowItem ReferenceName
        /// </summary>
        ConveyedInformationFlowItem,

        /// <summary>
        /// PropertyName Covered
        /// </summary>
        Covered,

        /// <summary>
        /// Decider ReferenceName
        /// </summary>
        Decider,

        /// <summary>
        /// DefaultValue ReferenceName
        /// </summary>
        DefaultValue,

        /// <summary>
        /// DefiningFeature ReferenceName
        /// </summary>
        DefiningFeature,

        /// <summary>
        /// Deployment ReferenceName
        /// </summary>
        Deployment,

        /// <summary>
        /// EffectGuid ReferenceName
        /// </summary>
        EffectGuid,

        /// <summary>
        /// PropertyName Event
        /// </summary>
        Event,

        /// <summary>
        /// EventProperty ReferenceName
        /// </summary>
        EventProperty,

        /// <summary>
        /// ExtensionLocation ReferenceName
        /// </summary>
        ExtensionLocation,

        /// <summary>
        /// FirstEvent ReferenceName
        /// </summary>
        FirstEvent,

        /// <summary>
        /// Generalization ReferenceName
        /// </summary>
        Generalization,

        /// <summary>
        /// Guard ReferenceName
        /// </summary>
        Guard,

        /// <summary>
        /// Image ReferenceName
        /// </summary>
        Image,

        /// <summary>
        /// InformationFlowAbstraction ReferenceName
        /// </summary>
        InformationFlowAbstraction,

        /// <summary>
        /// InGroups ReferenceName
        /// </summary>
        InGroups,

        /// <summary>
        /// Instance ReferenceName
        /// </summary>
        Instance,

        /// <summary>
        /// InStates ReferenceName
        /// </summary>
        InStates,

        /// <summary>
        /// PropertyName InteractionFragment
        /// </summary>
        InteractionFragment,

        /// <summary>
        /// InteractionUseArgument ReferenceName
        /// </summary>
        InteractionUseArgument,

        /// <summary>
        /// InteractionUseGates ReferenceName
        /// </summary>
        InteractionUseGates,

        /// <summary>
        /// InteractionUseReturnvalue ReferenceName
        /// </summary>
        InteractionUseReturnvalue,

        /// <summary>
        /// InteractionUseReturnvalueRecpt ReferenceName
        /// </summary>
        InteractionUseReturnvalueRecpt,

        /// <summary>
        /// Interrupts ReferenceName
        /// </summary>
        Interrupts,

        /// <summary>
        /// JoinSpec ReferenceName
        /// </summary>
        JoinSpec,

        /// <summary>
        /// Literal ReferenceName
        /// </summary>
        Literal,

        /// <summary>
        /// PropertyName LoopNodeBodyOutput
        /// </summary>
        LoopNodeBodyOutput,

        /// <summary>
        /// PropertyName LoopNodeBodyPart
        /// </summary>
        LoopNodeBodyPart,

        /// <summary>
        /// LoopNodeLoopVariable ReferenceName
        /// </summary>
        LoopNodeLoopVariable,

        /// <summary>
        /// LoopNodeLoopVariableInput ReferenceName
        /// </summary>
        LoopNodeLoopVariableInput,

        /// <summary>
        /// LoopNodeSetupPart ReferenceName
        /// </summary>
        LoopNodeSetupPart,

        /// <summary>
        /// LowerValue ReferenceName
        /// </summary>
        LowerValue,

        /// <summary>
        /// Mapping ReferenceName
        /// </summary>
        Mapping,

        /// <summary>
        /// MaxInt ReferenceName
        /// </summary>
        MaxInt,

        /// <summary>
        /// Message ReferenceName
        /// </summary>
        Message,

        /// <summary>
        /// MessageConnector ReferenceName
        /// </summary>
        MessageConnector,

        /// <summary>
        /// MessagePropertyAssignedToResult ReferenceName
        /// </summary>
        MessagePropertyAssignedToResult,

        /// <summary>
        /// MessageSignature ReferenceName
        /// </summary>
        MessageSignature,

        /// <summary>
        /// MinInt ReferenceName
        /// </summary>
        MinInt,

        /// <summary>
        /// PropertyName Observation
        /// </summary>
        Observation,

        /// <summary>
        /// PropertyName Operation
        /// </summary>
        Operation,

        /// <summary>
        /// PropertyName Owner
        /// </summary>
        Owner,

        /// <summary>
        /// Parameter ReferenceName
        /// </summary>
        Parameter,

        /// <summary>
        /// ParameterReference ReferenceName
        /// </summary>
        ParameterReference,

        /// <summary>
        /// PartWithPort ReferenceName
        /// </summary>
        PartWithPort,

        /// <summary>
        /// PrimaryStereotype ReferenceName
        /// </summary>
        PrimaryStereotype,

        /// <summary>
        /// PropertyName Profile
        /// </summary>
        Profile,

        /// <summary>
        /// RaisedException ReferenceName
        /// </summary>
        RaisedException,

        /// <summary>
        /// RealizingConnector ReferenceName
        /// </summary>
        RealizingConnector,

        /// <summary>
        /// ReceiveEvent ReferenceName
        /// </summary>
        ReceiveEvent,

        /// <summary>
        /// PropertyName ReceptionSignal
        /// </summary>
        ReceptionSignal,

        /// <summary>
        /// RedefinedEdges ReferenceName
        /// </summary>
        RedefinedEdges,

        /// <summary>
        /// RedefinedOperations ReferenceName
        /// </summary>
        RedefinedOperations,

        /// <summary>
        /// RedefinedPort ReferenceName
        /// </summary>
        RedefinedPort,

        /// <summary>
        /// RedefinedProperty ReferenceName
        /// </summary>
        RedefinedProperty,

        /// <summary>
        /// RefersTo ReferenceName
        /// </summary>
        RefersTo,

        /// <summary>
        /// Represents ReferenceName
        /// </summary>
        Represents,

        /// <summary>
        /// Result ReferenceName
        /// </summary>
        Result,

        /// <summary>
        /// ResultMulti ReferenceName
        /// </summary>
        ResultMulti,

        /// <summary>
        /// SecondEvent ReferenceName
        /// </summary>
        SecondEvent,

        /// <summary>
        /// Selection ReferenceName
        /// </summary>
        Selection,

        /// <summary>
        /// Selector ReferenceName
        /// </summary>
        Selector,

        /// <summary>
        /// SendEvent ReferenceName
        /// </summary>
        SendEvent,

        /// <summary>
        /// SignalEventReference ReferenceName
        /// </summary>
        SignalEventReference,

        /// <summary>
        /// Source ReferenceName
        /// </summary>
        Source,

        /// <summary>
        /// StartObject ReferenceName
        /// </summary>
        StartObject,

        /// <summary>
        /// StateDo ReferenceName
        /// </summary>
        StateDo,

        /// <summary>
        /// StateEntry ReferenceName
        /// </summary>
        StateEntry,

        /// <summary>
        /// StateExit ReferenceName
        /// </summary>
        StateExit,

        /// <summary>
        /// Stereotype ReferenceName
        /// </summary>
        Stereotype,

        /// <summary>
        /// PropertyName StructuralFeatureActionStructuralFeature
        /// </summary>
        StructuralFeatureActionStructuralFeature,

        /// <summary>
        /// SubsettedProperty ReferenceName
        /// </summary>
        SubsettedProperty,

        /// <summary>
        /// Target ReferenceName
        /// </summary>
        Target,

        /// <summary>
        /// TemplateActualParameter ReferenceName
        /// </summary>
        TemplateActualParameter,

        /// <summary>
        /// TemplateDefault ReferenceName
        /// </summary>
        TemplateDefault,

        /// <summary>
        /// TemplateFormalParameter ReferenceName
        /// </summary>
        TemplateFormalParameter,

        /// <summary>
        /// TemplateSignature ReferenceName
        /// </summary>
        TemplateSignature,

        /// <summary>
        /// Test ReferenceName
        /// </summary>
        Test,

        /// <summary>
        /// ToAfter ReferenceName
        /// </summary>
        ToAfter,

        /// <summary>
        /// ToBefore ReferenceName
        /// </summary>
        ToBefore,

        /// <summary>
        /// TriggerEvent ReferenceName
        /// </summary>
        TriggerEvent,

        /// <summary>
        /// TriggerReference ReferenceName
        /// </summary>
        TriggerReference,

        /// <summary>
        /// Type ReferenceName
        /// </summary>
        Type,

        /// <summary>
        /// UpperBound ReferenceName
        /// </summary>
        UpperBound,

        /// <summary>
        /// UpperValue ReferenceName
        /// </summary>
        UpperValue,

        /// <summary>
        /// ValueMax ReferenceName
        /// </summary>
        ValueMax,

        /// <summary>
        /// ValueMin ReferenceName
        /// </summary>
        ValueMin,

        /// <summary>
        /// PropertyName ValueSpecification
        /// </summary>
        ValueSpecification,

        /// <summary>
        /// PropertyName Variable_Action_Variable
        /// </summary>
        Variable_Action_Variable,

        /// <summary>
        /// VirtualendOf ReferenceName
        /// </summary>
        VirtualendOf,

        /// <summary>
        /// Weight ReferenceName
        /// </summary>
        Weight,

    }
}
