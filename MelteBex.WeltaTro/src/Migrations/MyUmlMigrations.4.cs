/*
 * Holds migration steps that each run against one model object. Each public method receives a
 * MigrationArguments with the current object, its UML type and its owner. It rewrites tags,
 * properties or references and records its work by incrementing args.Modifications. Tag and
 * property edits return an updated object, which is assigned back to args.Object and then written
 * into the shared View with AddObject; reference edits go straight through View. The private
 * ConvertTagToUtc rewrites one date tag at a time for FixUTCDateTime.
 */
using System;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;

namespace MelteBex.WeltaTro.Migrations
{
    public partial class MyUmlMigrations : IMigration
    {
        /// <summary>
        /// Converts the date tags of all objects and stores them in the "yyyy-MM-dd HH:mm:ss" format.
        /// </summary>
        [MigrationMethod(ApplyUpToVersion = "10.0", Description = "LEE-2571 DateTime conversion and formatting")]
        public void FixUTCDateTime(MigrationArguments args)
        {
            // Each call rewrites at most one tag. The results are OR-ed, so the object is stored
            // once if any of the six tags changed. The non-short-circuiting |= on bool still runs
            // every call after an earlier one returned true.
            var changed = MyUmlMigrations.ConvertTagToUtc(args, "lastChanged");
            changed |= MyUmlMigrations.ConvertTagToUtc(args, "lastChanged1");
            changed |= MyUmlMigrations.ConvertTagToUtc(args, "createTime");
            changed |= MyUmlMigrations.ConvertTagToUtc(args, "createTime2");
            changed |= MyUmlMigrations.ConvertTagToUtc(args, "lastChangeDate");
            changed |= MyUmlMigrations.ConvertTagToUtc(args, "lastModified");
            // By now args.Object already holds the rewritten tags, because ConvertTagToUtc assigns
            // its result back into args.
            if (changed)
            {
                View.AddObject(args.Object);
                args.Modifications++;
            }
        }

        /// <summary>
        /// Adds a "reference" reference for each tagged value with Guid at the end of its name that points to an existing object.
        /// </summary>
        [MigrationMethod(ApplyUpToVersion = "10.1", Description = "LEE-2662: Guid Tagged Value Reference is not shown as dependency.")]
        public void AddTaggedValueReference(MigrationArguments args)
        {
            // Any tag whose name ends in "Guid" is considered, and its value is treated as the
            // identifier of another object.
            foreach (var tag in args.Object.Tags.Where(t => t.Name.EndsWith("Guid")))
            {
                // Null values are skipped before the cast to Identifier.
                if (tag.Value == null)
                {
                    continue;
                }

                // An identifier that names no object in the View gives no reference, so only
                // resolvable targets become "reference" dependencies.
                if (View.GetObject((Identifier)tag.Value) == null)
                {
                    continue;
                }

                // Only the reference is added. args.Object and args.Modifications are left as they
                // are by this method.
                View.AddReference(args.Object.Identifier, "reference", (Identifier) tag.Value);
            }
        }

        /// <summary>
        /// Returns true only when the tag has a non-empty value whose parsed DateTime has Kind Utc.
        /// In that case it replaces the tag in args.Object with a reformatted one. An empty value
        /// or any other Kind returns false and leaves the object unchanged.
        /// </summary>
        private static bool ConvertTagToUtc(MigrationArguments args, string tagName)
        {
            var tag = args.Object.GetTag(tagName);
            // A null or empty value stops here before any parsing.
            if (string.IsNullOrEmpty(tag.Value))
            {
                return false;
            }

            // The Kind of the parsed value alone decides whether a rewrite happens.
            var date = tag.Value.ToDate();
            if (date.Kind == DateTimeKind.Utc)
            {
                // convert it to UTC by go back in time (UTC 12:00 equals 11:00 with +1 offset or local time 12:00)
                var offset = TimeZone.CurrentTimeZone.GetUtcOffset(date.ToLocalTime());

                // we take the offset of the timezone from UTC for the local user
                double offsetHours = offset.TotalHours;

                // switch from local timezone to UTC and set modified date
                var utcDate = date.AddHours((offsetHours) * -1);
                // Worked example: with a local offset of +2 h, a time of 12:00:30.5 is shifted to
                // 10:00:30.5 and written with the time part "10:00:30". The format drops
                // fractional seconds and any zone suffix.
                string formattedDate = utcDate.ToString("yyyy-MM-dd HH:mm:ss");
                var newTag = IntermediateTag.Create(tagName, formattedDate);
                // The old tag is deleted by its Id before a tag with the same name is added, so
                // the two do not both stay on the object.
                args.Object = args.Object.DeleteTag(tag.Id);
                args.Object = args.Object.AddTag(newTag);
                return true;
            }

            return false;
        }

        /// <summary>
        /// UMint-965: Fixes the namespace of the ConstraintStatus and ConstraintWeight property values.
        /// </summary>        
        [MigrationMethod(ApplyUpToVersion = "10.3.3", Description = "UMint-965 ConstraintStatus and ConstraintWeight propertiy values are stored under MyUml instead of MyUmlExt namespace")]
        public void FixConstraintStatusAndConstraintWeightNamespace(MigrationArguments args)
        {
            // ObjectHolder is a struct, filled field by field and passed by ref, so the helper can
            // replace the object it holds. Comparing it with args.Object afterwards shows whether
            // either property was moved.
            ObjectHolder containsProps;
            containsProps.Object = args.Object;
            // Only these three UML types are handled. Any other type leaves the switch without
            // changes.
            switch (args.UmlType)
            {
                case "Constraint":
                case "WhenObligation":
                case "AltObligation":
                    AddMyUmlPropertyInDifferentNamespace("ConstraintStatus", ref containsProps);
                    AddMyUmlPropertyInDifferentNamespace("ConstraintWeight", ref containsProps);
                    // The object is stored and counted only when the held object differs from
                    // args.Object after both helper calls.
                    if (containsProps.Object != args.Object)
                    {
                        View.AddObject(containsProps.Object);
                        args.Modifications++;
                    }
                    break;
            }
        }

        /// <summary>
        /// Fixes the typo of the constraint tagged value (without u).
        /// </summary>
        [MigrationMethod(ApplyUpToVersion = "7.2", Description = "UMint-680: Fix typo in constraint tagged value of messages.", Commit = "ec847a6c858294c2eea398346cb178a7345c7646")]
        public void FixIncorrectCEATaggedValue(MigrationArguments args)
        {
            // A tag equal to IntermediateTag.Empty counts as absent, so only objects that carry
            // the misspelled "constranit" tag are changed.
            if (!object.Equals(args.Object.GetTag("constranit"), IntermediateTag.Empty))
            {
                var typoTag = args.Object.GetTag("constranit");
                // The value is copied unchanged under the corrected name. Deleting the old tag by
                // Id and then adding the new one leaves just the corrected tag.
                var tag = IntermediateTag.Create("constraint", typoTag.Value);
                args.Object = args.Object.DeleteTag(typoTag.Id);
                args.Object = args.Object.AddTag(tag);
                View.AddObject(args.Object);
                args.Modifications++;
            }
        }

        /// <summary>
        /// Fixes the multiplicity non-derived element attributes.
        /// </summary>
        [MigrationMethod(ApplyUpToVersion = "7.2", Description = "LEE-1457: Fix upper and lower bounds of multiplicity elements.", Commit = "df84f496dd0df5a4b302582bbe22001cdbdd6cf7")]
        public void UpdateUpperBoundLowerBound(MigrationArguments args)
        {
            // Three outcomes follow. A range held in upperBound is split, a single missing bound
            // is copied from the other, or two present values stay as they are. In every case the
            // object is still stored and counted.
            string upperBound = args.Object.GetPropertyValue("upperBound", "MyUmlNonDerivedAttribute", "");
            string lowerBound = args.Object.GetPropertyValue("lowerBound", "MyUmlNonDerivedAttribute", "");
            if (!string.IsNullOrEmpty(upperBound) || !string.IsNullOrEmpty(lowerBound))
            {
                // Example: lowerBound "" and upperBound "1..*" give lowerBound "1" and upperBound
                // "*". The split is at the first "..", here at index 1.
                if (lowerBound == "" && upperBound.Contains(".."))
                {
                    int i = upperBound.IndexOf("..");
                    lowerBound = upperBound.Substring(0, i);
                    upperBound = upperBound.Substring(i + 2);
                    args.Object = args.Object.AddOrUpdateProperty("lowerBound", "MyUmlNonDerivedAttribute", lowerBound);
                    args.Object = args.Object.AddOrUpdateProperty("upperBound", "MyUmlNonDerivedAttribute", upperBound);
                }
                else
                {
                    // Reached when the range case does not apply. For example, lowerBound "2" with
                    // an empty upperBound sets upperBound to "2", giving a single-value
                    // multiplicity.
                    if (string.IsNullOrEmpty(upperBound))
                    {
                        args.Object = args.Object.AddOrUpdateProperty("upperBound", "MyUmlNonDerivedAttribute", lowerBound);
                    }
                    else
                    {
                        // An upperBound without "..", such as "5", with an empty lowerBound sets
                        // lowerBound to "5".
                        if (string.IsNullOrEmpty(lowerBound))
                        {
                            args.Object = args.Object.AddOrUpdateProperty("lowerBound", "MyUmlNonDerivedAttribute", upperBound);
                        }
                    }
                }

                // This runs whenever either bound was non-empty, even if no property value
                // changed.
                View.AddObject(args.Object);
                args.Modifications++;
            }
        }

        /// <summary>
        /// Fixes the multiplicity derived element attributes.
        /// </summary>
        [MigrationMethod(ApplyUpToVersion = "7.2", Description = "LEE-1457: Fix min and max of multiplicity elements.", Commit = "df84f496dd0df5a4b302582bbe22001cdbdd6cf7")]
        public void UpdateMinMax(MigrationArguments args)
        {
            string derivedLower = args.Object.GetPropertyValue("derivedLower", "MyUmlDerivedAttribute", "");
            string derivedUpper = args.Object.GetPropertyValue("derivedUpper", "MyUmlDerivedAttribute", "");
            if (!string.IsNullOrEmpty(derivedLower) || !string.IsNullOrEmpty(derivedUpper))
            {
                // The range is split at "..": with derivedLower "0..*" and no derivedUpper,
                // derivedLower becomes "0" and derivedUpper becomes "*".
                if (derivedUpper == "" && derivedLower.Contains(".."))
                {
                    // The upper part is taken before derivedLower is overwritten, because both
                    // substrings must read the original range string.
                    int i = derivedLower.IndexOf("..");
                    derivedUpper = derivedLower.Substring(i + 2);
                    derivedLower = derivedLower.Substring(0, i);
                    args.Object = args.Object.AddOrUpdateProperty("derivedUpper", "MyUmlDerivedAttribute", derivedUpper);
                    args.Object = args.Object.AddOrUpdateProperty("derivedLower", "MyUmlDerivedAttribute", derivedLower);
                }
                else
                {
                    // A single missing bound is filled from the other, and the local variable is
                    // updated too, so the propagation below uses the filled value. For example,
                    // only derivedUpper "3" gives "3" for both.
                    if (string.IsNullOrEmpty(derivedLower))
                    {
                        args.Object = args.Object.AddOrUpdateProperty("derivedLower", "MyUmlDerivedAttribute", derivedUpper);
                        derivedLower = derivedUpper;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(derivedUpper))
                        {
                            args.Object = args.Object.AddOrUpdateProperty("derivedUpper", "MyUmlDerivedAttribute", derivedLower);
                            derivedUpper = derivedLower;
                        }
                    }
                }

                // Every object targeted by a "derivedUpperRef" out-reference gets its upperBound
                // set to the final derivedUpper. Targets missing from the View are skipped, and
                // each updated target counts as one modification.
                foreach (var i in View.GetOutReferences(args.Object.Identifier, "derivedUpperRef").Select(reference => reference.Target))
                {
                    var bi = View.GetObject(i);
                    if (bi != null)
                    {
                        View.AddObject(bi.AddOrUpdateProperty("upperBound", "MyUmlDerivedAttribute", derivedUpper));
                        args.Modifications++;
                    }
                }

                // The same propagation is done for "derivedLowerRef" targets, setting lowerBound
                // from the final derivedLower.
                foreach (var i in View.GetOutReferences(args.Object.Identifier, "derivedLowerRef").Select(reference => reference.Target))
                {
                    var bi = View.GetObject(i);
                    if (bi != null)
                    {
                        View.AddObject(bi.AddOrUpdateProperty("lowerBound", "MyUmlDerivedAttribute", derivedLower));
                        args.Modifications++;
                    }
                }

                // The object itself is stored last and counted once more, so one upper target and
                // one lower target give three modifications in total.
                View.AddObject(args.Object);
                args.Modifications++;
            }
        }

        /// <summary>
        /// Adds lower and upper bounds to parameters owned by interactions.
        /// </summary>
        [MigrationMethod(ApplyUpToVersion = "7.2", Description = "LEE-1471: Add missing bounds properties to parameters of interactions.", Commit = "99fbcbb0e20570784c8a718a84ba36eb8a4c01c8")]
        public void AddMissingBoundsProperties(MigrationArguments args)
        {
            // A missing Owner or Owner.Value yields null here, so parameters without a resolvable
            // owner do not match.
            if (args.UmlType == "Parameter" && args.Owner?.Value?.MetaInfo.GetInfoTag("UmlType") == "Interaction")
            {
                // Both bounds are written as empty strings under the derived attribute type,
                // overwriting any values already present.
                args.Object = args.Object.AddOrUpdateProperty("upperBound", AttributeTypeCatalog.MyUmlDerivedAttribute, "");
                args.Object = args.Object.AddOrUpdateProperty("lowerBound", AttributeTypeCatalog.MyUmlDerivedAttribute, "");
                View.AddObject(args.Object);
                args.Modifications++;
            }
        }

        /// <summary>
        /// Fixes the renaming of call action references.
        /// </summary>
        [MigrationMethod(ApplyUpToVersion = "7.2", Description = "UMint-680: Fix reference names of call actions.", Commit = "ec847a6c858294c2eea398346cb178a7345c7646")]
        public void ActionReferenceRenamings(MigrationArguments args)
        {
            // Only the two call-action types are handled. All others return before Modifications
            // is touched.
            if (!(args.UmlType == "UseCaseObjectAction" || args.UmlType == "CallBehaviorActionWhenUse"))
            {
                return;
            }

            // Only the first "subjectRef" is moved: to "activityRef" for UseCaseObjectAction and
            // to "ownedBehavior" otherwise. DeleteReferences then removes the whole "subjectRef"
            // group from the source.
            var reference = View.GetOutReferences(args.Object.Identifier, "subjectRef").FirstOrDefault();
            if (reference != null)
            {
                View.AddReference(reference.Source, args.UmlType == "UseCaseObjectAction" ? "activityRef" : "ownedBehavior", reference.Target);
                View.DeleteReferences(reference.Source, "subjectRef");
            }

            // The count rises for every matching action, whether or not a "subjectRef" existed.
            args.Modifications++;
        }

        [MigrationMethod(ApplyUpToVersion = "7.2", Description = "UMint-680: Remove semantic identifiers for event objects.", Commit = "ec847a6c858294c2eea398346cb178a7345c7646")]
        public void EventGuid_NoSemantics(MigrationArguments args)
        {
            string prefixString;

            // With ordinal comparison, only objects whose Id starts with exactly "emptyEvent" are
            // migrated.
            if (!args.Object.Identifier.Id.StartsWith("emptyEvent", StringComparison.Ordinal))
            {
                return;
            }

            // The prefix chosen from the event type feeds both the regenerated identifier and the
            // new reference group name. Unlisted types use an empty prefix.
            switch (args.UmlType)
            {
                case "SignalEvent":
                    prefixString = "_signalevent";
                    break;
                case "TimeEvent":
                    prefixString = "_changeEvent";
                    break;
                case "ChangeEvent":
                    prefixString = "_changeEvent";
                    break;
                case "CallEvent":
                    prefixString = "_callEvent";
                    break;
                default:
                    prefixString = "";
                    break;
            }

            // The identifier is regenerated from "emptyEvent", the prefix and the owner's id, so
            // args.Owner.Value must be set at this point.
            var originalGuid = GuidGenerator.GetGuid("emptyEvent", prefixString, (string)args.Owner.Value.Identifier);

            // The helper receives the current id and the regenerated one before the "eachEventRef"
            // lookup below, which reads from the regenerated id.
            MigrateEventReferences(args.Object.Identifier, (Identifier)originalGuid);

            var reference =
                View.GetOutReferences((Identifier)originalGuid, "eachEventRef")
                    .FirstOrDefault();

            if (reference != null)
            {
                // For example, a SignalEvent's reference is re-added under the group
                // "_signaleventeachEventRef".
                var eventRefString = prefixString + "eachEventRef";
                View.AddReference(reference.Source, eventRefString, reference.Target);
                // This deletes the whole group named by the found reference from the regenerated
                // id, not just the one reference.
                View.DeleteReferences((Identifier)originalGuid, reference.GroupName);
            }

            args.Modifications++;
        }

        /// <summary>
        /// Sets the message sort of destruction events owned by execution occurrence specifications.
        /// </summary>
        [MigrationMethod(ApplyUpToVersion = "7.2", Description = "LEE-1459: Fix message sort of timings.", Commit = "265cc6ee99db76fda033f7eb19a0bfacd93e8d3f")]
        public void SynchCallWhenTiming(MigrationArguments args)
        {
            // This is null when the object has no owner or owner value, so such events are
            // skipped.
            string owner = args.Owner?.Value?.MetaInfo.GetInfoTag("UmlType");
            if (args.UmlType == "DestructionEvent" && owner == "ExecutionOccurrenceSpecification")
            {
                // The message sort is stored as the string "DestructionEvent" under the
                // WhenObligationNonDerivedAttribute type, overwriting any earlier value.
                args.Object = args.Object.AddOrUpdateProperty("messageSortString", "WhenObligationNonDerivedAttribute", "DestructionEvent");
                View.AddObject(args.Object);
                args.Modifications++;
            }
        }
    }
}
