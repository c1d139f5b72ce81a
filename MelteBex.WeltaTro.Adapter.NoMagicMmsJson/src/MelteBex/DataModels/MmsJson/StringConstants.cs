/*
 * Collects a large set of names as compile-time string constants, each one the exact text of its
 * field name. Other code can refer to these fields instead of writing literals, so each spelling
 * lives in one place. As const values they are embedded in calling assemblies when those compile,
 * so editing a value needs a rebuild of every assembly that reads it. Ordinary string equality is
 * case-sensitive, so the exact casing of each value matters wherever these strings are matched.
 */
namespace MelteBex.DataModels.MmsJson
{
    /// <summary>
    /// Most field names are lower camel case because each field name equals its string value. As a
    /// result, nameof on a field yields the same text as the field's value.
    /// </summary>
    public static class StringConstants
    {
        /// <summary>
        /// MMS, MmsRef and MmsType are the only fields that do not start with a lowercase letter.
        /// Their values keep that casing, so a case-sensitive comparison against a lowercase
        /// spelling such as "mms" would not match MMS.
        /// </summary>
        public const string MMS = "MMS";
        public const string MmsRef = "MmsRef";
        public const string MmsType = "MmsType";
        /// <summary>
        /// From here the fields run mostly in alphabetical order by value, though a few break it,
        /// such as clientDependencyIds after clientIds.
        /// </summary>
        public const string activityId = "activityId";
        public const string actualGateIds = "actualGateIds";
        public const string additionId = "additionId";
        public const string aggregation = "aggregation";
        public const string annotatedElementIds = "annotatedElementIds";
        /// <summary>
        /// argument and argumentIds differ only by the Ids suffix. Several such pairs exist, such
        /// as effect and effectId, guard and guardId, operand and operandIds, and specification and
        /// specificationId. Picking the wrong field of a pair still compiles and silently yields a
        /// different string.
        /// </summary>
        public const string argument = "argument";
        public const string argumentIds = "argumentIds";
        public const string behaviorId = "behaviorId";
        public const string body = "body";
        public const string boundElementId = "boundElementId";
        public const string changeExpression = "changeExpression";
        public const string classifierBehaviorId = "classifierBehaviorId";
        /// <summary>
        /// classifierId and classifierIds differ by a single trailing s, as do eventId and eventIds
        /// and resultId and resultIds. A one-letter slip compiles and returns the other string.
        /// </summary>
        public const string classifierId = "classifierId";
        public const string classifierIds = "classifierIds";
        public const string clientIds = "clientIds";
        public const string clientDependencyIds = "clientDependencyIds";
        public const string concurrency = "concurrency";
        public const string connectorId = "connectorId";
        public const string constrainedElementIds = "constrainedElementIds";
        public const string conveyedIds = "conveyedIds";
        public const string coveredIds = "coveredIds";
        public const string datatypeId = "datatypeId";
        public const string defaultValue = "defaultValue";
        public const string definingFeatureId = "definingFeatureId";
        public const string deploymentId = "deploymentId";
        public const string direction = "direction";
        public const string doActivityId = "doActivityId";
        public const string effect = "effect";
        public const string effectId = "effectId";
        public const string endIds = "endIds";
        public const string entryId = "entryId";
        public const string eventId = "eventId";
        public const string eventIds = "eventIds";
        public const string exitId = "exitId";
        public const string expr = "expr";
        public const string extendedCaseId = "extendedCaseId";
        public const string extensionId = "extensionId";
        public const string extensionLocationIds = "extensionLocationIds";
        public const string firstEvent = "firstEvent";
        public const string fragmentIds = "fragmentIds";
        public const string generalId = "generalId";
        public const string generalizationIds = "generalizationIds";
        public const string guard = "guard";
        public const string guardId = "guardId";
        /// <summary>
        /// The bare id value is a whole string of its own. Comparing it with ordinary equality does
        /// not match suffixed values such as ownerId or typeId.
        /// </summary>
        public const string id = "id";
        public const string importedElementId = "importedElementId";
        public const string importedPackageId = "importedPackageId";
        public const string importingNamespaceId = "importingNamespaceId";
        public const string inActivityId = "inActivityId";
        public const string includingCaseId = "includingCaseId";
        public const string incomingIds = "incomingIds";
        public const string informationSourceIds = "informationSourceIds";
        public const string informationTargetIds = "informationTargetIds";
        public const string inPartitionIds = "inPartitionIds";
        public const string insertAtId = "insertAtId";
        public const string instanceId = "instanceId";
        public const string inStateIds = "inStateIds";
        public const string interactionId = "interactionId";
        public const string interruptsId = "interruptsId";
        public const string interactionOperator = "interactionOperator";
        public const string isDerived = "isDerived";
        public const string joinSpec = "joinSpec";
        public const string kind = "kind";
        public const string language = "language";
        public const string lowerValue = "lowerValue";
        public const string mapping = "mapping";
        /// <summary>
        /// max and maxint are separate constants whose values share a prefix, so a StartsWith test
        /// for max would also match maxint. min and minint work the same way.
        /// </summary>
        public const string max = "max";
        public const string maxint = "maxint";
        public const string memberEndIds = "memberEndIds";
        public const string mergedPackageId = "mergedPackageId";
        public const string messageId = "messageId";
        public const string messageSort = "messageSort";
        public const string methodIds = "methodIds";
        public const string min = "min";
        public const string minint = "minint";
        public const string name = "name";
        public const string objectId = "objectId";
        public const string observationIds = "observationIds";
        public const string onPortId = "onPortId";
        public const string operand = "operand";
        public const string operandIds = "operandIds";
        public const string operationId = "operationId";
        public const string outgoingIds = "outgoingIds";
        public const string ownerId = "ownerId";
        public const string ownedAttributeIds = "ownedAttributeIds";
        public const string ownedEndIds = "ownedEndIds";
        public const string ownedLiteralIds = "ownedLiteralIds";
        public const string parameterId = "parameterId";
        public const string parameterSubstitutionIds = "parameterSubstitutionIds";
        public const string partWithPortId = "partWithPortId";
        public const string powertypeId = "powertypeId";
        public const string propertyKind = "propertyKind";
        public const string raisedExceptionIds = "raisedExceptionIds";
        public const string realizingConnectorIds = "realizingConnectorIds";
        public const string receiveEventId = "receiveEventId";
        public const string receivingPackageId = "receivingPackageId";
        public const string redefinedEdgeIds = "redefinedEdgeIds";
        public const string redefinedOperationIds = "redefinedOperationIds";
        public const string redefinedPortIds = "redefinedPortIds";
        public const string redefinedPropertyIds = "redefinedPropertyIds";
        public const string refersToId = "refersToId";
        public const string representsId = "representsId";
        public const string resultId = "resultId";
        public const string resultIds = "resultIds";
        public const string returnValue = "returnValue";
        public const string returnValueRecipientId = "returnValueRecipientId";
        public const string roleId = "roleId";
        public const string selectionId = "selectionId";
        public const string selector = "selector";
        public const string sendEventId = "sendEventId";
        public const string signalId = "signalId";
        public const string signatureId = "signatureId";
        public const string slotIds = "slotIds";
        public const string sourceId = "sourceId";
        public const string specificId = "specificId";
        public const string specification = "specification";
        public const string specificationId = "specificationId";
        public const string stateId = "stateId";
        public const string stateMachineId = "stateMachineId";
        public const string structuralFeatureId = "structuralFeatureId";
        public const string subsettedPropertyIds = "subsettedPropertyIds";
        public const string superGroupId = "superGroupId";
        public const string supplierIds = "supplierIds";
        public const string supplierDependencyIds = "supplierDependencyIds";
        public const string symbol = "symbol";
        public const string targetId = "targetId";
        public const string toBeforeIds = "toBeforeIds";
        /// <summary>
        /// toBeforeIds comes before toAfterIds, outside alphabetical order. Only the value text
        /// matters when these are read, so their position is irrelevant.
        /// </summary>
        public const string toAfterIds = "toAfterIds";
        public const string triggerIds = "triggerIds";
        /// <summary>
        /// type and typeId are distinct values. As with the other suffixed pairs, code that
        /// compares against one will not accept the other.
        /// </summary>
        public const string type = "type";
        public const string typeId = "typeId";
        /// <summary>
        /// upperBound, upperValue and lowerValue are three distinct strings, and this class
        /// declares no lowerBound field.
        /// </summary>
        public const string upperBound = "upperBound";
        public const string upperValue = "upperValue";
        public const string useCaseId = "useCaseId";
        public const string value = "value";
        public const string visibility = "visibility";
        public const string weight = "weight";
        /// <summary>
        /// when is the last field. Adding a field here has no effect on assemblies already compiled
        /// against this class, and a changed value is only seen after those callers recompile.
        /// </summary>
        public const string when = "when";
    }
}
