/*
 * Turns repository data into intermediate UML elements and references for timelines and related
 * items, and checks source references and pin directions. ConvertRunState parses a run-state
 * string with TimelineStateRegex. For each match it emits a state and its time observation. Unless
 * the entry meets a skip condition, it also emits an activity edge and optional duration and time
 * constraints, all appended to the conversion data's return list. AddTimelineElements tags the
 * timeline and emits a partition and value element for each partition match already stored on the
 * conversion data. TrySplitPair supplies the interval bounds for both kinds of constraint, and the
 * validation helpers report problems through ModelErrors or AddError instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.EaDbDataModel;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class EaDbToUmlConverter : UmlTypeConverter<ToUmlConversionData>
    {
        /// <summary>
        /// Looks up the identifier in SourceRepository. A missing target is logged as a
        /// MissingReferenceErrorInfo keyed by the element being converted, and no reference is
        /// recorded. Otherwise the reference is added to ConvertedReferences under the given
        /// property name.
        /// </summary>
        private void ValidateReferenceExists(ToUmlConversionData conversionData,
            Identifier sourceEndIdentifier, string logPropertyName)
        {
            var sourceEndStateOccurrence = SourceRepository.GetObject(sourceEndIdentifier);
            if (sourceEndStateOccurrence == null)
            {
                var missingReferenceInfo = new MissingReferenceErrorInfo(logPropertyName, sourceEndIdentifier);
                ModelErrors.Add(conversionData.Identifier, missingReferenceInfo);
                return;
            }
            conversionData.ConvertedReferences.AddReference(conversionData.Identifier, sourceEndIdentifier, logPropertyName);
        }

        /// <summary>
        /// Yields the given connector references first, then a new connector property object, then
        /// a reference from that object to the subsetted connector. The object's id is the
        /// connector id plus "Subset", and its name is copied from the connector. Because this is
        /// an iterator, nothing is built until the caller enumerates the result, and each
        /// enumeration builds a fresh subset object.
        /// </summary>
        private IEnumerable<IIntermediateElement> BuildIntermediateElements(IIntermediateObject connector, IIntermediateObject subsettedConnector, List<IntermediateReference> connectors)
        {
            // A connector without a name gives the subset an empty name rather than null.
            var connectorName = connector.GetPropertyValue("name", string.Empty);

            var connectorSubset = new ConversionObjectBuilder(connector.Identifier.Id + "Subset",
                AllUmlTypes.UmlConnectorProperty);
            connectorSubset.SetProperty(UmlCP.Name, connectorName);

            // Existing references are passed through unchanged and ahead of the new object.
            foreach (IntermediateReference intermediateReference in connectors)
            {
                yield return intermediateReference;
            }
                
            yield return connectorSubset.Object;

            // The reference runs from the new subset object to the subsetted connector.
            var subsettedReference = new IntermediateReference(connectorSubset.Identifier, subsettedConnector.Identifier, MagicStrings.Subsetted);
            yield return subsettedReference;
        }

        /// <summary>
        /// This is a consistency check that checks whether the pin direction
        /// corresponds to the specified ea pin direction in parameter
        /// parameterDirection
        /// </summary>
        /// <param name="model">the model in which is pin is located</param>
        /// <param name="pinIdentifier">the identifier of the pin to check the direction for</param>
        /// <param name="parameterName">the name that is reported in the error</param>
        /// <param name="parameterDirection">the direction that the pin must be</param>
        private void ValidatePinDirection(Identifier model, Identifier pinIdentifier, string parameterName, string parameterDirection)
        {
            // An unknown pin identifier is ignored, so no error is raised when the pin cannot be
            // found.
            var pin = SourceRepository.GetObject(pinIdentifier);
            if (pin != null)
            {
                string pinDirection = pin.Identifier.GetCustomPropertyValue(StringTable.ResolveString(20767), "", SourceRepository);
                // A pin with no stored direction is treated as having the default direction from
                // the string table, so it is still compared.
                if (string.IsNullOrEmpty(pinDirection))
                {
                    pinDirection = StringTable.ResolveString(20754);
                }

                // The comparison is ordinal and case-sensitive, so a direction that differs only
                // in letter case is reported. The error carries the expected direction, the actual
                // direction and a property of the pin read with an empty fallback.
                if (pinDirection != parameterDirection)
                {
                    IErrorInfo errorInfo = new WrongPinDirectionErrorInfo(parameterName, parameterDirection, pinDirection, pin.GetPropertyValue(StringTable.ResolveString(20744), StringTable.ResolveString(20751), string.Empty));
                    AddError(model, errorInfo);
                }
            }
        }

        /// <summary>
        /// Converts the run state of a timeline into timestamped state elements with their observations.<para/>
        /// Content:<para/>
        /// - a state element per run state entry with its time stamp as tag value<para/>
        /// - an observation of the state with a connector<para/>
        /// - a duration constraint with interval if a duration pair is given<para/>
        /// - a time constraint with interval if a time pair is given
        /// </summary>
        /// <param name="data">conversion data with original data and new conversion object builder</param>
        /// <returns>conversion data with all elements to convert</returns>
        public ToUmlConversionData ConvertRunState(ToUmlConversionData data)
        {
            // The owner meta info decides whether time stamps are used as real values. Any other
            // owner value makes every state fall back to its position index.
            string owner = data.New.GetMetaInfo(StringTable.ResolveString(20738));
            bool isReal = owner == StringTable.ResolveString(20798);

            //1. step: handle RunState
            var timeLineRunStateString = data.Original.GetProperty(StringTable.ResolveString(20777), string.Empty);
            if (!string.IsNullOrEmpty(timeLineRunStateString))
            {
                // Holds the most recent duration constraint. Since the loop runs backwards, that
                // constraint belongs to a state that appears later in the string than the one
                // being processed.
                Identifier previousConstraint = null;

                // Matches are processed in reverse order of appearance while index counts down
                // from Count - 1, so each state still gets its original position. For three
                // matches, the loop visits the third, second and first with indices 2, 1 and 0.
                var timeLineRunStateMatches =
                    TimelineStateRegex.Matches(timeLineRunStateString).OfType<Match>().Reverse().ToList();

                int index = timeLineRunStateMatches.Count - 1;

                foreach (Match match in timeLineRunStateMatches)
                {
                    string name = match.Groups[StringTable.ResolveString(20768)].Value;

                    // Optional groups that did not take part in the match give an empty string, so
                    // later checks can test for "" instead of null. The action group is read
                    // directly, which also gives an empty string when it did not match.
                    string stringTimeStamp = match.Groups[StringTable.ResolveString(20955)].Success ? match.Groups[StringTable.ResolveString(20955)].Value : String.Empty;
                    string onOccurrence = match.Groups[StringTable.ResolveString(20945)].Success ? match.Groups[StringTable.ResolveString(20945)].Value : String.Empty;
                    string actionGuid = match.Groups[StringTable.ResolveString(20948)].Value;
                    string sourceGuid = match.Groups[StringTable.ResolveString(20937)].Success ? match.Groups[StringTable.ResolveString(20937)].Value : String.Empty;
                    string paramName = match.Groups[StringTable.ResolveString(20943)].Success ? match.Groups[StringTable.ResolveString(20943)].Value : String.Empty;
                    string ownerName = match.Groups[StringTable.ResolveString(20932)].Success ? match.Groups[StringTable.ResolveString(20932)].Value : String.Empty;
                    // The state identifier is generated from all captured values plus the timeline
                    // id, so identical captures in the same timeline give the generator identical
                    // inputs.
                    var stateIdentifier = GuidGenerator.GetGuid(name, stringTimeStamp, actionGuid, sourceGuid, paramName, ownerName, data.Identifier.Id, StringTable.ResolveString(20989));

                    var createRunStateBuilder = CreateConversionObject(stateIdentifier, AllUmlTypes.UmlTimeLineRemark);
                    createRunStateBuilder.SetProperty(StringTable.ResolveString(20965), name);

                    double convertedTimeSeconds;
                    // NumberStyles.Any with the invariant culture accepts forms such as "2.5" or
                    // "1e3". An empty or unparsable stamp fails and leaves convertedTimeSeconds at
                    // 0.
                    bool success = Double.TryParse(stringTimeStamp, NumberStyles.Any, CultureInfo.InvariantCulture, out convertedTimeSeconds);

                    // With a real owner and stamp "2.5", the tag is 2.5. With stamp "" or a
                    // non-real owner, the tag is the entry's position, for example 1 for the
                    // second match.
                    createRunStateBuilder.SetTag(StringTable.ResolveString(20888),
                        (success && isReal) ? convertedTimeSeconds.ToInvariantString() : index.ToInvariantString());

                    // The decrement runs for every entry, including those skipped below, so
                    // positions stay aligned with the original match order.
                    index--;

                    //2. step: create back reference from the state to the timeline
                    var backReference = new IntermediateReference(stateIdentifier, data.Identifier, StringTable.ResolveString(20876));
                    data.AddToReturn(backReference);
                    data.AddToReturn(createRunStateBuilder.Object);

                    //3. step: create the observation of the state
                    string observationGuid = GuidGenerator.GetGuid(stateIdentifier, StringTable.ResolveString(20892));
                    var observationBuilder = CreateConversionObject(observationGuid, AllUmlTypes.UmlTimeObservation);
                    // The captured action is stored as a tag on the observation, while the
                    // occurrence and the raw stamp text become properties. The stamp is kept as
                    // written even when it parsed as a number.
                    observationBuilder.SetTag(StringTable.ResolveString(20866), actionGuid);
                    observationBuilder.SetProperty(StringTable.ResolveString(20925), onOccurrence);
                    observationBuilder.SetProperty(StringTable.ResolveString(20965), stringTimeStamp);
                    observationBuilder.SetProperty(StringTable.ResolveString(20907), StringTable.ResolveString(20900));

                    var observationReference = new IntermediateReference(observationGuid, stateIdentifier, StringTable.ResolveString(20876));
                    data.AddToReturn(observationReference);
                    data.AddToReturn(observationBuilder.Object);

                    // This applies to an entry with a non-real owner whose source, parameter and
                    // owner groups are empty and whose action equals a fixed string. Such an entry
                    // stops after its state and observation. It gets no edge, no link from the
                    // previous constraint and no constraints of its own, and previousConstraint is
                    // left unchanged.
                    if (!isReal && sourceGuid == "" && paramName == "" && ownerName == "" && actionGuid == StringTable.ResolveString(20571))
                    {
                        continue;
                    }

                    //4. create connector
                    string connectorGuid = GuidGenerator.GetGuid(StringTable.ResolveString(20937), observationGuid);
                    var connectorBuilder = CreateConversionObject(connectorGuid, AllUmlTypes.UmlActivityEdge);
                    foreach (var keyValuePair in CreateGuidObjectWithReference(connectorBuilder.Identifier, sourceGuid, new IndexedName(StringTable.ResolveString(20573), 0),
                        false))
                    {
                        data.AddToReturn(keyValuePair);
                    }

                    // 5. create references between connector and observation
                    var connectorReferenceToObservation = new IntermediateReference(connectorGuid, observationGuid, StringTable.ResolveString(20876));
                    data.AddToReturn(connectorReferenceToObservation);
                    var observationReferenceToConnector = new IntermediateReference(observationGuid, connectorGuid, StringTable.ResolveString(20937));
                    data.AddToReturn(observationReferenceToConnector);
                    data.AddToReturn(connectorBuilder.Object);

                    // Every state that reaches this point after a duration constraint has been
                    // made is linked from the latest such constraint, not only the next state. A
                    // time constraint never updates previousConstraint.
                    if (previousConstraint != null)
                    {
                        data.AddToReturn(new IntermediateReference(previousConstraint, stateIdentifier, StringTable.ResolveString(20556)));
                    }

                    // 6. create duration constraint
                    string durationStart;
                    string durationEnd;
                    // An empty parameter value yields no duration constraint. A value without the
                    // separator gives an interval whose start and end are the same text.
                    if (TrySplitPair(paramName, out durationStart, out durationEnd))
                    {
                        string durationConstraintGuid = GuidGenerator.GetGuid(stateIdentifier, StringTable.ResolveString(20593));
                        var durationConstraintBuilder = CreateConversionObject(durationConstraintGuid, AllUmlTypes.UmlDurationConstraint);
                        durationConstraintBuilder.SetProperty(StringTable.ResolveString(20907), StringTable.ResolveString(20696));
                        durationConstraintBuilder.SetProperty(StringTable.ResolveString(20524), StringTable.ResolveString(20696));
                        durationConstraintBuilder.SetProperty(StringTable.ResolveString(20543), StringTable.ResolveString(20484), string.Empty, (string)null);
                        durationConstraintBuilder.SetProperty(StringTable.ResolveString(20501), StringTable.ResolveString(20484), string.Empty, (string)null);
                        durationConstraintBuilder.SetProperty(StringTable.ResolveString(20681), StringTable.ResolveString(20484), StringTable.ResolveString(20728), (string)null);

                        var durationConstraintReference = new IntermediateReference(durationConstraintGuid, stateIdentifier, StringTable.ResolveString(20876));
                        data.AddToReturn(durationConstraintReference);
                        var constrainedStateReference = new IntermediateReference(durationConstraintGuid, stateIdentifier, StringTable.ResolveString(20556));
                        data.AddToReturn(constrainedStateReference);
                        // This is set after the check above, so a constraint is not linked to its
                        // own state through that path. Its own link is the reference added just
                        // before.
                        previousConstraint = (Identifier)durationConstraintGuid;
                        data.AddToReturn(durationConstraintBuilder.Object);

                        // Interval start and end are created with CreateOtherElement, whereas the
                        // time interval below uses CreateSpecializedElement.
                        string durationIntervalGuid = GuidGenerator.GetGuid(durationConstraintGuid, StringTable.ResolveString(20578));
                        var durationIntervalBuilder = CreateConversionObject(durationIntervalGuid, AllUmlTypes.UmlDurationInterval);
                        data.AddToReturn(CreateOtherElement(durationIntervalBuilder.Identifier, durationStart, StringTable.ResolveString(20702), true));
                        data.AddToReturn(CreateOtherElement(durationIntervalBuilder.Identifier, durationEnd, StringTable.ResolveString(20730), true));

                        var durationIntervalReference = new IntermediateReference(durationIntervalGuid, durationConstraintGuid, StringTable.ResolveString(20876));
                        data.AddToReturn(durationIntervalReference);
                        data.AddToReturn(durationIntervalBuilder.Object);
                    }

                    // 7. create time constraint
                    string timeStart;
                    string timeEnd;
                    // The same splitting as for durations is applied to the owner value. Here the
                    // interval object and its reference are emitted before the start and end
                    // elements, the reverse of the duration interval order.
                    if (TrySplitPair(ownerName, out timeStart, out timeEnd))
                    {
                        string timeConstraintGuid = GuidGenerator.GetGuid(stateIdentifier, StringTable.ResolveString(20725));
                        var timeConstraintBuilder = CreateConversionObject(timeConstraintGuid, AllUmlTypes.UmlTimeConstraint);
                        timeConstraintBuilder.SetProperty(StringTable.ResolveString(20907), StringTable.ResolveString(20900));
                        timeConstraintBuilder.SetProperty(StringTable.ResolveString(20543), StringTable.ResolveString(20484), string.Empty, (string)null);
                        timeConstraintBuilder.SetProperty(StringTable.ResolveString(20501), StringTable.ResolveString(20484), string.Empty, (string)null);
                        timeConstraintBuilder.SetProperty(StringTable.ResolveString(20681), StringTable.ResolveString(20484), StringTable.ResolveString(20728), (string)null);

                        var timeConstraintReference = new IntermediateReference(timeConstraintGuid, stateIdentifier, StringTable.ResolveString(20876));
                        data.AddToReturn(timeConstraintReference);
                        var constrainedStateReference = new IntermediateReference(timeConstraintGuid, stateIdentifier, StringTable.ResolveString(20556));
                        data.AddToReturn(constrainedStateReference);
                        data.AddToReturn(timeConstraintBuilder.Object);

                        string timeIntervalGuid = GuidGenerator.GetGuid(timeConstraintGuid, StringTable.ResolveString(20706));
                        var timeIntervalBuilder = CreateConversionObject(timeIntervalGuid, AllUmlTypes.UmlTimeInterval);
                        var timeIntervalReference = new IntermediateReference(timeIntervalGuid, timeConstraintGuid, StringTable.ResolveString(20876));
                        data.AddToReturn(timeIntervalReference);
                        data.AddToReturn(timeIntervalBuilder.Object);
                        data.AddToReturn(CreateSpecializedElement(timeIntervalGuid, timeStart, StringTable.ResolveString(20702), true));
                        data.AddToReturn(CreateSpecializedElement(timeIntervalGuid, timeEnd, StringTable.ResolveString(20730), true));
                    }
                }
            }
            // The same data instance is returned, and all output was appended to it through
            // AddToReturn.
            return data;
        }

        /// <summary>
        /// Assigns the header tag value and converts each timeline partition into a state
        /// owned by the owner of the timeline, together with its value element.
        /// </summary>
        /// <param name="data">conversion data with original data and new conversion object builder</param>
        /// <returns>conversion data with all elements to convert</returns>
        private ToUmlConversionData AddTimelineElements(ToUmlConversionData data)
        {
            //1. step: assign tagged values
            data.New.SetTag(StringTable.ResolveString(20625),
                AllEaTypes.TimeLine.ToString() + StringTable.ResolveString(20620) + data.Original.GetMetaInfo(StringTable.ResolveString(20622)));

            // The header tag above is set in every case. Without stored partitions, the method
            // ends here and emits nothing else.
            if (data.TimeLinePartitions != null)
            {
                // The index serves as the partition's order tag and, when no identifier was
                // captured, as an input to its generated id. It starts at 0 for the first
                // partition.
                int index = 0;

                // 2. step handle Timeline
                Identifier owner = SourceRepository.GetOwner(data.Identifier);

                // 3. step: multiple timeline partition states, if they exist
                foreach (Match runState in data.TimeLinePartitions)
                {
                    string name = runState.Groups[StringTable.ResolveString(20612)].Value;
                    string header = runState.Groups[StringTable.ResolveString(20667)].Value;

                    Identifier stateIdentifier;
                    // An identifier captured by the partition regex is used as is. Otherwise one
                    // is generated from the name, the current index and the timeline id; for
                    // example, the third partition without a captured id uses index 2.
                    if (runState.Groups[StringTable.ResolveString(20670)].Success)
                    {
                        stateIdentifier = (Identifier)runState.Groups[StringTable.ResolveString(20670)].Value;
                    }
                    else
                    {
                        string generatedStateGuId = GuidGenerator.GetGuid(StringTable.ResolveString(20661), name, index.ToInvariantString(), (string)data.Identifier);
                        stateIdentifier = (Identifier)generatedStateGuId;
                    }

                    ConversionObjectBuilder stateCreation = CreateConversionObject(stateIdentifier, AllUmlTypes.UmlTimeLinePartition);
                    stateCreation.SetProperty(StringTable.ResolveString(21253), header);
                    // The post-increment tags the current partition with the old value, so
                    // partitions get 0, 1 and 2 in match order. The next partition's generated id
                    // then sees the new value.
                    stateCreation.SetTag(StringTable.ResolveString(21274), (index++).ToString(CultureInfo.InvariantCulture));

                    // 4. step: create references from the state to its owners
                    var ownerReference = new IntermediateReference(stateIdentifier, owner, StringTable.ResolveString(21278));
                    data.AddToReturn(ownerReference);
                    var timeLineReference = new IntermediateReference(stateIdentifier, data.Identifier, StringTable.ResolveString(21334));
                    data.AddToReturn(timeLineReference);
                    data.AddToReturn(stateCreation.Object);

                    // 5. step: create the value element of the state
                    string valueGuId = GuidGenerator.GetGuid(StringTable.ResolveString(21372), (string)stateIdentifier);
                    var valueBuilder = CreateConversionObject(valueGuId, AllUmlTypes.UmlKeyValuePair);
                    // The partition name is attached to the value element through
                    // CreateGuidObjectWithReference, under an indexed property at position 0.
                    data.AddToReturn(CreateGuidObjectWithReference(valueBuilder.Identifier, name, new IndexedName(StringTable.ResolveString(21326), 0), false));
                    valueBuilder.SetProperty(StringTable.ResolveString(21268), StringTable.ResolveString(21343), string.Empty, (string)null);
                    valueBuilder.SetProperty(StringTable.ResolveString(20652), StringTable.ResolveString(21343), string.Empty, (string)null);
                    valueBuilder.SetProperty(StringTable.ResolveString(21353), StringTable.ResolveString(21343), StringTable.ResolveString(21272), (string)null);

                    var valueReference = new IntermediateReference(valueGuId, stateIdentifier, StringTable.ResolveString(21278));
                    data.AddToReturn(valueReference);
                    data.AddToReturn(valueBuilder.Object);
                }
            }

            return data;
        }

        /// <summary>
        /// Returns false with both outputs empty for a null or empty value, and returns true for
        /// any other value. Without the separator both outputs are the whole value, so "5" gives
        /// "5" and "5". With it, first is the text before the separator and second starts two
        /// characters after the separator begins.
        /// </summary>
        private static bool TrySplitPair(string value, out string first, out string second)
        {
            first = string.Empty;
            second = string.Empty;
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            // The ordinal search takes the first occurrence, so any later occurrence stays inside
            // second.
            int separatorIndex = value.IndexOf(StringTable.ResolveString(21299), StringComparison.Ordinal);
            if (separatorIndex < 0)
            {
                first = value;
                second = value;
            }
            else
            {
                first = value.Substring(0, separatorIndex);
                second = value.Substring(separatorIndex + 2);
            }

            return true;
        }
    }
}
