/*
 * Compares two versions of a named element: first name, documentation and visibility through the
 * inherited property check, then the owned tagged values through a sorted merge walk. The walk
 * pairs tags that share both name and Id and marks each pair Merge or None. Tags found on one side
 * only are marked Left or Right. A name filter drops a fixed set of date tags and every tag whose
 * name starts with the UM:: prefix. Failures in the tagged value step are logged and reported
 * through additionalInformation instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.ProfilesApplication;

internal class NamedElementDiffRule : AbstractDiffRule<IMyNamedElement>
{
    /// <summary>
    /// The three scalar checks run first and the tagged value diff runs last, each step taking the
    /// entry returned by the step before.
    /// </summary>
    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyNamedElement left, IMyNamedElement right, ICollection<InformationEntry> additionalInformation)
    {
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyNamedElement.Name), left, right,elem => elem.Name, additionalInformation);
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyNamedElement.Documentation), left, right,elem => elem.Documentation, additionalInformation);
        diffEntry = CheckPropertySave(diffEntry, nameof(IMyNamedElement.Visibility), left, right,elem => elem.Visibility, additionalInformation);
        diffEntry = DiffTaggedValues(diffEntry, left, right, additionalInformation);

        return diffEntry;
    }

    public NamedElementDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    /// <summary>
    /// Compares the owned tagged values of both elements.
    /// </summary>
    protected DiffEntryItem DiffTaggedValues(DiffEntryItem diffEntry, IMyNamedElement left, IMyNamedElement right, ICollection<InformationEntry> additionalInformation)
    {
        // Any exception below is caught, logged and added as an Unknown information entry,
        // including the ArgumentException for two null elements; properties added before the
        // failure stay on the returned entry.
        try
        {
            if (left == null && right == null) throw new ArgumentException("Both arguments are null");

            // With one side missing, every tag on the present element that passes the filter is
            // recorded as existing only there: Right when left is null, Left when right is null.
            if (left == null || right == null)
            {
                var changedElement = left ?? right;

                var orderedValues = changedElement.OwnedTaggedValues.Where(DefaultFilteredTagNameFilter);
                foreach (ITaggedValue tag in orderedValues)
                {
                    string tagIdentifier = tag.Name;
                    PropertyIdentifier propertyIdentifier = new PropertyIdentifier(tagIdentifier, tag.Id, PropertyIdentifier.PropertyType.TaggedValue);
                    diffEntry = diffEntry.AddProperty(propertyIdentifier, left == null ? DiffState.Right : DiffState.Left);
                }
                return diffEntry;
            }

            var leftValues = left.OwnedTaggedValues;
            var rightValues = right.OwnedTaggedValues;

            // This merge join only pairs tags correctly when both sequences arrive sorted by name
            // and then Id, the order TaggedValueOrder uses. Example: left [A/1, B/2] and right
            // [B/2, C/3] give A as Left, then B compared, then C as Right.
            using (var itLeft = leftValues.GetEnumerator())
            using (var itRight = rightValues.GetEnumerator())
            {
                var hasLeft = itLeft.MoveNext();
                var hasRight = itRight.MoveNext();
                while (hasLeft || hasRight)
                {
                    // An exhausted side yields null, which the comparer sorts after any tag, so
                    // the remaining tags of the other side fall into the Left or Right branch.
                    var leftTaggedValue = hasLeft ? itLeft.Current : null;
                    var rightTaggedValue = hasRight ? itRight.Current : null;

                    var comparison = TaggedValueOrder.Compare(leftTaggedValue, rightTaggedValue);

                    if (comparison == 0)
                    {
                        if (leftTaggedValue != null && rightTaggedValue != null)
                        {
                            // The names are equal here, so filtering the left tag decides for
                            // both; the pair is Merge when Value or Documentation differ and None
                            // otherwise.
                            if (DefaultFilteredTagNameFilter(leftTaggedValue))
                            {
                                string tagIdentifier = rightTaggedValue.Name;
                                PropertyIdentifier propertyIdentifier = new PropertyIdentifier(tagIdentifier, leftTaggedValue.Id, PropertyIdentifier.PropertyType.TaggedValue);
                                diffEntry = diffEntry.AddProperty(propertyIdentifier, (leftTaggedValue.Value != rightTaggedValue.Value || leftTaggedValue.Documentation != rightTaggedValue.Documentation) ? DiffState.Merge : DiffState.None);
                            }
                        }

                        hasLeft = itLeft.MoveNext();
                        hasRight = itRight.MoveNext();
                    }
                    else if(comparison < 0)
                    {
                        // The left tag sorts first, so no right tag can match it any more; it is
                        // recorded as Left and only the left side advances.
                        if (leftTaggedValue != null && DefaultFilteredTagNameFilter(leftTaggedValue))
                        {
                            PropertyIdentifier propertyIdentifier = new PropertyIdentifier(leftTaggedValue.Name, leftTaggedValue.Id, PropertyIdentifier.PropertyType.TaggedValue);
                            diffEntry = diffEntry.AddProperty(propertyIdentifier, DiffState.Left);
                        }
                        hasLeft = itLeft.MoveNext();
                    }
                    else
                    {
                        
                        // Mirror case: the right tag has no partner on the left, so it is recorded
                        // as Right and only the right side advances.
                        if (rightTaggedValue != null && DefaultFilteredTagNameFilter(rightTaggedValue))
                        {
                            PropertyIdentifier propertyIdentifier = new PropertyIdentifier(rightTaggedValue.Name, rightTaggedValue.Id, PropertyIdentifier.PropertyType.TaggedValue);
                            diffEntry = diffEntry.AddProperty(propertyIdentifier, DiffState.Right);
                        }

                        hasRight = itRight.MoveNext();
                    }
                }
            }

            return diffEntry;
        }
        catch (Exception e)
        {
            const string message = "Error with tagged value diff rule.";
            logger.LogWarning(e, message);
            additionalInformation.Add(new InformationEntry(InformationState.Unknown, message, diffEntry, e));
        }
        return diffEntry;
    }

    /// <summary>
    /// The prefix is matched with ordinal comparison, and tags carrying it never appear in the
    /// diff.
    /// </summary>
    private static readonly string PrefixHiddenTagUM = "UM::";

    // the tagged values in this list will be ignored for the difference between two UML models
    private static readonly HashSet<string> IgnoredTaggedValues = new HashSet<string>
    {
        "EA Specifics 1.0::ModifiedDate",
        "EA Specifics 1.0::usys_system::LastUpdate",
        "Element Metadata 1.0::ModifiedDate",
        "Element Metadata 1.0::CreatedDate",
        "EA Specifics 1.0::t_document::DocDate",
    };

    private static readonly IComparer<ITaggedValue> TaggedValueOrder = new TaggedValueComparer();

    /// <summary>
    /// True when the tag should be diffed: its name is not in IgnoredTaggedValues, which matches
    /// exactly and case-sensitively through the default string comparer, and does not start with
    /// the hidden prefix.
    /// </summary>
    private bool DefaultFilteredTagNameFilter(ITaggedValue taggedValue)
    {
        return !IgnoredTaggedValues.Contains(taggedValue.Name) && // no frequently changing properties which are normally not interesting for us
            (!taggedValue.Name.StartsWith(PrefixHiddenTagUM, StringComparison.Ordinal)); // no locked tagged values from the uml-model or profiles, only user defined ones
    }

    /// <summary>
    /// Compares tagged values in this order: 
    /// - Name
    /// - Id
    /// 
    /// </summary>
    private class TaggedValueComparer : IComparer<ITaggedValue>
    {
        public int Compare(ITaggedValue left, ITaggedValue right)
        {
            // Null counts as greater than any tag, so a finished enumerator never matches a real
            // tag; two nulls are equal.
            if (left == null && right == null) return 0;
            if (left == null) return 1;
            if (right == null) return -1;

            // Ordinal comparison is case-sensitive, so a name "a" sorts after a name "B".
            var result = string.CompareOrdinal(left.Name, right.Name);
            if (result == 0)
                result = string.CompareOrdinal(left.Id, right.Id);

            return result;
        }
    }
}
