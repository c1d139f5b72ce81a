/*
 * Turns timeline-style source objects into UML objects and intermediate references, appending all
 * of them to the conversion data's return set. ConvertRunState matches the source "body" text
 * against a regex and, for each match, emits a region and a time observation, and where the
 * captured data allows, an activity edge plus duration and time constraints. ConvertTimeLine emits
 * a lifeline and a "represents" property for each captured partition. TryParseDurationLimit splits
 * the "min-max" text that both constraint kinds use. HandleRefError and HandlePinDirection look up
 * a referenced source object and record either a reference or a model error.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Extensions;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.ErrorHandling;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class ToUmlConverter
    {
        /// <summary>
        /// Records a MissingReferenceErrorInfo against the current object when the referenced id
        /// does not resolve in SourceRepository, and otherwise stores the reference under the given
        /// meta info in ConvertedReferences.
        /// </summary>
        void HandleRefError(ToUmlConversionData data, Identifier refIdi, string metaInfo)
        {
            if (SourceRepository.GetObject(refIdi) == null)
                ModelErrors.Add(data.Identifier, new MissingReferenceErrorInfo(metaInfo, refIdi.Id));
            else
                data.ConvertedReferences.AddReference(data.Identifier, refIdi, metaInfo);
        }

        /// <summary>
        /// Checks that the referenced source object's "ea_type" custom property equals
        /// expectedValue, and adds a WrongPinDirectionErrorInfo naming the property, both values
        /// and the source's Name when it does not; an unresolved source yields no error.
        /// </summary>
        void HandlePinDirection(Identifier data, Identifier sourceIdi, string property, string expectedValue)
        {
            var source = SourceRepository.GetObject(sourceIdi);
            if (source != null)
            {
                var value = source.Identifier.GetCustomPropertyValue("ea_type", "",
                    SourceRepository);

                // A missing or empty ea_type is treated as a plain "ActivityParameterNode", so
                // only that expected value passes for untyped sources.
                if (string.IsNullOrEmpty(value))
                {
                    value = "ActivityParameterNode";
                }

                if (value != expectedValue)
                {
                    AddError(data, new WrongPinDirectionErrorInfo(property, expectedValue, value, source.GetPropertyValue("Name", "", string.Empty)));
                }
            }
        }

        /// <summary>
        /// Returns the same data instance it receives, with generated objects and references
        /// appended; a null or empty body leaves it unchanged.
        /// </summary>
        public ToUmlConversionData ConvertRunState(ToUmlConversionData data)
        {
            // Lenient mode is on only when the meta info is exactly "TRUE", since the comparison
            // is ordinal and case-sensitive. It changes how the index tag is chosen and disables
            // the skip of empty states.
            var noWeltaTroOutput = data.New.GetMetaInfo(LenientEAActivityConversion) == "TRUE";
            var body = data.Original.GetProperty("body");
            if (!string.IsNullOrEmpty(body))
            {
                // Holds the most recent duration constraint id; it is set only when a duration
                // constraint is created, so states without one never become a link source.
                Identifier lastState = null;
                // Matches are processed last-to-first while tlIndex counts down from Count - 1, so
                // each state's index equals its position in the body. For example, with three
                // matches the last one gets 2 and the first gets 0.
                var tlMatches = TimelineStateRegex.Matches(body).OfType<Match>().Reverse().ToList();
                var tlIndex = tlMatches.Count - 1;
                foreach (var tlMatch in tlMatches)
                {
                    var type = tlMatch.Groups["type"].Value;
                    var date = tlMatch.Groups["date"].Success ? tlMatch.Groups["date"].Value : string.Empty;
                    var month = tlMatch.Groups["month"].Success ? tlMatch.Groups["month"].Value : string.Empty;
                    var state = tlMatch.Groups["state"].Value;
                    var time = tlMatch.Groups["time"].Success ? tlMatch.Groups["time"].Value : string.Empty;
                    var year = tlMatch.Groups["year"].Success ? tlMatch.Groups["year"].Value : string.Empty;
                    var dataElement = tlMatch.Groups["dataElement"].Success ? tlMatch.Groups["dataElement"].Value : string.Empty;
                    // The state id is derived from every captured field plus the owning object's
                    // id, and the observation, edge and constraint ids below are derived from it
                    // in turn.
                    var stateGuid = GuidGenerator.GetGuid(type, date, state, time, year, dataElement, data.Identifier.Id, "STATE");

                    var stateNode = NewObject(stateGuid, AllUmlTypes.InterruptibleActivityRegion);
                    stateNode.SetProperty("Name", type);
                    // In lenient mode a date that parses as an invariant-culture number, such as
                    // "3.5", becomes the index. Otherwise, or when parsing fails, the positional
                    // tlIndex is used.
                    stateNode.SetTag("index", double.TryParse(date, NumberStyles.Any, CultureInfo.InvariantCulture, out var floatDate) && noWeltaTroOutput ? floatDate.ToInvariantString() : tlIndex.ToInvariantString());

                    tlIndex--;

                    var outRef = new IntermediateReference(stateGuid, data.Identifier, StandardMetaInformation.Parent);
                    data.AddToReturn(outRef);
                    data.AddToReturn(stateNode.Object);

                    var observationGuid = GuidGenerator.GetGuid(stateGuid, "STATE_OBSERVATION");
                    var observationNode = NewObject(observationGuid, AllUmlTypes.TimeObservation);
                    observationNode.SetTag("state", state);
                    observationNode.SetProperty("event", month);
                    observationNode.SetProperty("Name", date);
                    observationNode.SetProperty("kind", "time");

                    var inRef = new IntermediateReference(observationGuid, stateGuid, StandardMetaInformation.Parent);
                    data.AddToReturn(inRef);
                    data.AddToReturn(observationNode.Object);

                    // In non-lenient mode a state with no time, year or data element and the
                    // literal state "(empty)" keeps its region and observation but gets no edge or
                    // constraints, and it does not update lastState.
                    if (!noWeltaTroOutput && time == "" && year == "" && dataElement == "" && state == "(empty)")
                    {
                        continue;
                    }

                    var actEdgeGuid = GuidGenerator.GetGuid("time", observationGuid);

                    var actEdge = NewObject(actEdgeGuid, AllUmlTypes.ActivityEdge);

                    // The captured time text is attached to the edge as its "source" value, and
                    // every item HandleMultiplicity yields is added to the return set.
                    foreach (var newInRef in HandleMultiplicity(actEdge.Identifier, time, new AttachedValueProperties("source", 0), false))
                    {
                        data.AddToReturn(newInRef);
                    }

                    var actEdgeInRef = new IntermediateReference(actEdgeGuid, observationGuid, StandardMetaInformation.Parent); // actEdge -> observation
                    data.AddToReturn(actEdgeInRef);
                    var actEdgeOutRef = new IntermediateReference(observationGuid, actEdgeGuid, "time"); // observation -> actEdge
                    data.AddToReturn(actEdgeOutRef);
                    data.AddToReturn(actEdge.Object); // Edge needs to be added before the metainfo references

                    // Links the duration constraint made in an earlier iteration, which comes from
                    // a later match in the body, to this state as its "target".
                    if (lastState != null)
                    {
                        data.AddToReturn(new IntermediateReference(lastState, stateGuid, "target"));
                    }

                    // The year group holds the duration limit; a value without a dash gives equal
                    // min and max.
                    if (TryParseDurationLimit(year, out var durationMin, out var durationMax))
                    {
                        var durationConstraintGuid = GuidGenerator.GetGuid(stateGuid, "DURATIONCONSTRAINT");
                        var durationConstraintNode = NewObject(durationConstraintGuid, AllUmlTypes.DurationConstraint);
                        durationConstraintNode.SetProperty("kind", "duration");
                        durationConstraintNode.SetProperty("durationKind", "duration");
                        durationConstraintNode.SetProperty("constrainedElement", "uml", string.Empty);
                        durationConstraintNode.SetProperty("firstInst", "uml", string.Empty);
                        durationConstraintNode.SetProperty("visibility", "uml", "public");

                        var inRefConstraint = new IntermediateReference(durationConstraintGuid, stateGuid, StandardMetaInformation.Parent);
                        data.AddToReturn(inRefConstraint);
                        // The constraint targets its own state here, while the lastState link
                        // above later makes it target the next state processed as well.
                        data.AddToReturn(new IntermediateReference(durationConstraintGuid, stateGuid, "target"));
                        lastState = durationConstraintGuid;
                        data.AddToReturn(durationConstraintNode.Object);

                        var drCond = GuidGenerator.GetGuid(durationConstraintGuid, "maxDuration");
                        var drCondition = NewObject(drCond, AllUmlTypes.DurationInterval);
                        // Both limits are attached to the same DurationInterval child, which is
                        // parented to the constraint below.
                        data.AddToReturn(HandleDurationLimit(drCondition.Identifier, durationMin, "min", true));
                        data.AddToReturn(HandleDurationLimit(drCondition.Identifier, durationMax, "max", true));

                        var inRefCond = new IntermediateReference(drCond, durationConstraintGuid, StandardMetaInformation.Parent);
                        data.AddToReturn(inRefCond);
                        data.AddToReturn(drCondition.Object);
                    }

                    // The dataElement group holds a time-offset limit. It produces a
                    // TimeConstraint with a TimeInterval child, both parented and targeted like
                    // the duration case, but it never updates lastState.
                    if (TryParseDurationLimit(dataElement, out var timeMin, out var timeMax))
                    {
                        var timeOffsetGuid = GuidGenerator.GetGuid(stateGuid, "TIMECONSTRAINT_MIN");
                        var timeOffsetNode = NewObject(timeOffsetGuid, AllUmlTypes.TimeConstraint);
                        timeOffsetNode.SetProperty("kind", "time");
                        timeOffsetNode.SetProperty("constrainedElement", "uml", string.Empty);
                        timeOffsetNode.SetProperty("firstInst", "uml", string.Empty);
                        timeOffsetNode.SetProperty("visibility", "uml", "public");
                        data.AddToReturn(new IntermediateReference(timeOffsetGuid, stateGuid, StandardMetaInformation.Parent));
                        data.AddToReturn(new IntermediateReference(timeOffsetGuid, stateGuid, "target"));
                        data.AddToReturn(timeOffsetNode.Object);

                        var timeOffsetCondGuid = GuidGenerator.GetGuid(timeOffsetGuid, "TIMECONSTRAINT_INTERVAL");
                        var timeOffsetCondNode = NewObject(timeOffsetCondGuid, AllUmlTypes.TimeInterval);
                        data.AddToReturn(new IntermediateReference(timeOffsetCondGuid, timeOffsetGuid, StandardMetaInformation.Parent));
                        data.AddToReturn(timeOffsetCondNode.Object);
                        data.AddToReturn(HandleTimeLimit(timeOffsetCondGuid, timeMin, "min", true));
                        data.AddToReturn(HandleTimeLimit(timeOffsetCondGuid, timeMax, "max", true));
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Tags the timeline with its EA type plus the original "ea_stype" meta info. Only when
        /// partitions were captured does it emit one lifeline and one represents property per
        /// partition.
        /// </summary>
        ToUmlConversionData ConvertTimeLine(ToUmlConversionData data)
        {
            data.New.SetTag("ea_type", AllEaTypes.TimeLine.ToString() + "#" + data.Original.GetMetaInfo("ea_stype"));
            if (data.TimeLinePartitions != null)
            {
                var partitionIndex = 0;
                // Lifelines are parented to the timeline's owner rather than to the timeline,
                // which they reference through a separate "timeline" reference.
                var owner = SourceRepository.GetOwner(data.Identifier);
                foreach (Match partition in data.TimeLinePartitions)
                {
                    var partitionType = partition.Groups["type"].Value;
                    var partitionName = partition.Groups["name"].Value;

                    Identifier lifelineId;
                    // A GUID captured in the partition text is used directly. Otherwise the id is
                    // generated from the partition type, its position and the timeline id.
                    if (partition.Groups["guid"].Success)
                        lifelineId = partition.Groups["guid"].Value;
                    else
                        lifelineId = GuidGenerator.GetGuid("TIMELINEPARTITION", partitionType, partitionIndex.ToInvariantString(), data.Identifier.Id);

                    var lifeline = NewObject(lifelineId, AllUmlTypes.Lifeline);
                    lifeline.SetProperty("Name", partitionName);
                    // Post-increment gives the first partition index "0". The counter advances for
                    // every partition, including those with a captured GUID, so generated ids use
                    // the partition's overall position.
                    lifeline.SetTag("index", (partitionIndex++).ToString(CultureInfo.InvariantCulture));

                    data.AddToReturn(new IntermediateReference(lifelineId, owner, StandardMetaInformation.Parent));
                    data.AddToReturn(new IntermediateReference(lifelineId, data.Identifier, "timeline"));
                    data.AddToReturn(lifeline.Object);

                    var representsGuid = GuidGenerator.GetGuid("REPRESENTS", lifelineId.Id);
                    var represents = NewObject(representsGuid, AllUmlTypes.Property);
                    // The partition type text becomes the represents property's "type" value
                    // through HandleMultiplicity.
                    data.AddToReturn(HandleMultiplicity(represents.Identifier, partitionType, new AttachedValueProperties("type", 0), false));
                    represents.SetProperty("defaultValue", "uml", string.Empty);
                    represents.SetProperty("qualifier", "uml", string.Empty);
                    represents.SetProperty("aggregation", "uml", "none");

                    data.AddToReturn(new IntermediateReference(representsGuid, lifelineId, StandardMetaInformation.Parent));
                    data.AddToReturn(represents.Object);
                }
            }

            return data;
        }

        /// <summary>
        /// Both outputs start as empty strings, so they are non-null even when false is returned
        /// for a null or empty input.
        /// </summary>
        static bool TryParseDurationLimit(string state, [NotNullWhen(true)] out string? tdMin, [NotNullWhen(true)] out string? tdMax)
        {
            tdMin = string.Empty;
            tdMax = string.Empty;
            if (string.IsNullOrEmpty(state))
                return false;

            // Only the first dash splits the text. For example, "3-4-5" gives min "3" and max
            // "4-5", and "-3" gives an empty min.
            var durationSplit = state.IndexOf("-", StringComparison.Ordinal);
            // Without a dash the single value is both bounds, so "5" yields min "5" and max "5".
            if (durationSplit < 0)
            {
                tdMin = state;
                tdMax = state;
                return true;
            }

            tdMin = state.Substring(0, durationSplit);
            // The dash is skipped and any whitespace after it is trimmed. For
            // example, "5- 8" yields min "5" and max "8". Min keeps anything that came before the
            // dash.
            tdMax = state.Substring(durationSplit + 1).TrimStart();
            return true;
        }
    }
}
