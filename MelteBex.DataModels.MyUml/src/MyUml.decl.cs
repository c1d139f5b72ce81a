/*
 * Declares OldMyUmlReference, an enumeration of reference kinds whose members carry explicit
 * integer values running without gaps from Owner = 0 to OperationMethod = 154. Because every value
 * is written out, moving or inserting a member does not renumber the others. MyUmlReference in the
 * constants file is different: its values follow declaration order. The two enumerations share
 * many names but not numbers. For example, 0 is Owner here but ActionArgument there, so an integer
 * cast between them lands on a different member. default(OldMyUmlReference) is Owner.
 */
namespace MelteBex.DataModels.MyUml
{
    /// <summary>
        /// OldMyUmlReference enumeration
        /// </summary>
    public enum OldMyUmlReference
    {
        /// <summary>
        /// Owner Reference
        /// </summary>
        Owner = 0,

        /// <summary>
        /// Type Reference
        /// </summary>
        Type = 1,

        /// <summary>
        /// Source Reference
        /// </summary>
        Source = 2,

        /// <summary>
        /// Target Reference
        /// </summary>
        Target = 3,

        /// <summary>
        /// Represents Reference
        /// </summary>
        Represents = 4,

        /// <summary>
        /// Parameter Reference
        /// </summary>
        Parameter = 5,

        /// <summary>
        /// Decider Reference
        /// </summary>
        Decider = 6,

        /// <summary>
        /// Test Reference
        /// </summary>
        Test = 7,

        /// <summary>
        /// Result Reference
        /// </summary>
        Result = 8,

        /// <summary>
        /// ResultMulti continues straight after Result = 8, and each member from here on takes the
        /// next integer, so every value from 0 to 154 is used exactly once.
        /// </summary>
        ResultMulti = 9,
        Clause_Successor = 10,
        Clause_Predecessor = 11,
        LoopNodeSetupPart = 12,
        LoopNodeBodyPart = 13,
        LoopNodeLoopVariable = 14,
        LoopNodeLoopVariableInput = 15,

        /// <summary>
        /// ConnectedObject Reference
        /// </summary>
        ConnectedObject = 16,

        /// <summary>
        /// Variable_Action_Variable sits at 17, between ConnectedObject and RefersTo, while in
        /// MyUmlReference the same name falls near the end of the list, so its number differs
        /// there.
        /// </summary>
        Variable_Action_Variable = 17,

        /// <summary>
        /// RefersTo Reference
        /// </summary>
        RefersTo = 18,

        /// <summary>
        /// StateEntry, StateDo and StateExit take 19 to 21 in that order, whereas MyUmlReference
        /// lists them as StateDo, StateEntry, StateExit, so their relative order differs between
        /// the two enumerations.
        /// </summary>
        StateEntry = 19,
        StateDo = 20,
        StateExit = 21,
        AnnotatedElement = 22,
        ConstrainedElement = 23,

        /// <summary>
        /// ValueMin Reference
        /// </summary>
        ValueMin = 24,

        /// <summary>
        /// ValueMax Reference
        /// </summary>
        ValueMax = 25,
        PartWithPort = 26,
        RealizingConnector = 27,
        ActionArgument = 28,
        ActionOnPort = 29,
        RaisedException = 30,
        RedefinedOperations = 31,
        Image = 32,
        /// <summary>
        /// DefaultImage = 33 follows Image = 32 and has no member of the same name in
        /// MyUmlReference.
        /// </summary>
        DefaultImage = 33,

        /// <summary>
        /// VirtuallConnectors Reference
        /// </summary>
        VirtuallConnectors = 34,
        /// <summary>
        /// ReverseUpdate and the TaggedValueReference variants from 35 to 40 likewise have no
        /// same-named member in MyUmlReference, so a lookup by name from this enumeration into that
        /// one finds nothing for them.
        /// </summary>
        ReverseUpdate = 35,
        TaggedValueReferenceRev = 36,
        TaggedValueReferenceFwd = 37,
        TaggedValueReferenceStrong = 38,
        TaggedValueReferenceFwdWeak = 39,
        TaggedValueReference = 40,
        Doppelganger = 41,
        Profile = 42,
        BehaviorSpecification = 43,
        DiagramObjectDependency = 44,
        VirtualendOf = 45,
        RelatedElement = 46,
        Observation = 47,
        FirstEvent = 48,
        SecondEvent = 49,
        Classifier = 50,
        XrefOwner = 51,
        MessageSignature = 52,
        MessageConnector = 53,
        BehavioralFeatureMethod = 54,
        MessagePropertyAssignedToResult = 55,
        ClassifierBehavior = 56,
        CompositeDiagram = 57,
        ConnectorDiagram = 58,
        ConveyedInformationFlowItem = 59,
        InformationFlowAbstraction = 60,
        ActionTarget = 61,
        ActionRequest = 62,
        ActionReplyValue = 63,
        ActionReturnInformation = 64,
        ActionInsertAt = 65,
        ActionRemoveAt = 66,
        ActionValue = 67,
        ActionObject = 68,
        ActionFirst = 69,
        ActionSecond = 70,
        StructuralFeatureActionStructuralFeature = 71,
        ClauseBody = 72,
        LoopNodeBodyOutput = 73,
        TriggerEvent = 74,
        TriggerReference = 75,
        CallEventReference = 76,
        ChangeEventReference = 77,
        SignalEventReference = 78,
        TimeEventReference = 79,
        EffectGuid = 80,
        EventProperty = 81,
        SourceConnectorEndOwner = 82,
        TargetConnectorEndOwner = 83,
        AssociationConnectorEndOwner = 84,
        StereotypeInstanceOwner = 85,
        Stereotype = 86,
        PrimaryStereotype = 87,
        StereotypeFqn = 88,
        StereotypeEaId = 89,
        TemplateSignature = 90,
        TaggedValueOwner = 91,
        RedefinedPort = 92,
        RedefinedProperty = 93,
        SubsettedProperty = 94,
        TemplateDefault = 95,
        TemplateFormalParameter = 96,
        TemplateActualParameter = 97,
        CustomPropertiesOwner = 98,
        ObjectFilesOwner = 99,
        ClientEndOwner = 100,
        SupplierEndOwner = 101,
        Covered = 102,
        ToBefore = 103,
        ToAfter = 104,
        Event = 105,
        ExtensionLocation = 106,
        ParameterReference = 107,
        InteractionUseArgument = 108,
        InteractionUseGates = 109,
        InteractionUseReturnvalue = 110,
        InteractionUseReturnvalueRecpt = 111,
        ValueSpecification = 112,
        ClauseBodyOutput = 113,
        Operation = 114,
        Behavior = 115,
        AlternativeOwner = 116,
        UpdateDiagramobjects = 117,
        CommentLink = 118,
        OwnerElement = 119,
        DiagramIntegralFeature = 120,
        Literal = 121,
        DefiningFeature = 122,
        Instance = 123,
        ReceptionSignal = 124,
        StartObject = 125,
        InteractionFragment = 126,
        Guard = 127,
        InStates = 128,
        Selection = 129,
        LowerValue = 130,
        UpperValue = 131,
        UpperBound = 132,
        Weight = 133,
        Interrupts = 134,
        InGroups = 135,
        RedefinedEdges = 136,
        SendEvent = 137,
        ReceiveEvent = 138,
        Message = 139,
        ActionValueSpecification = 140,
        DefaultValue = 141,
        MinInt = 142,
        MaxInt = 143,
        JoinSpec = 144,
        Selector = 145,
        Mapping = 146,
        Generalization = 147,
        ConnectorEnd = 148,
        Deployment = 149,
        /// <summary>
        /// DurationMin and DurationMax, and ExpressionMin and ExpressionMax, are numbered as
        /// adjacent pairs, in the same way as ValueMin = 24 and ValueMax = 25.
        /// </summary>
        DurationMin = 150,
        DurationMax = 151,
        ExpressionMin = 152,
        ExpressionMax = 153,
        /// <summary>
        /// OperationMethod = 154 is the highest value, so the next free number is 155. C# still
        /// allows an integer above 154 to be cast to this type, but the result matches no named
        /// member.
        /// </summary>
        OperationMethod = 154,
    }

}
