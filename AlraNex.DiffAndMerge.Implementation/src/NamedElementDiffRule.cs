/*
 * Compares named elements by Name, Documentation and Visibility through the base rule's property
 * diffs, then by their owned tagged values. Diff runs the base diff first and hands its entry to
 * DiffTaggedValues. That method walks both sides' tag lists together using a shared comparer that
 * orders by name, then id. It skips tags in a fixed ignore list or with a reserved prefix.
 * Failures during the tag walk are logged and collected in the errors list rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Properties;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

internal class NamedElementDiffRule : AbstractDiffRule<IMyNamedElement>
{
    public NamedElementDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("Name", x => x.Name );
        AddPropertyDiff("Documentation", x => x.Documentation );
        AddPropertyDiff("Visibility", x => x.Visibility );
    }

    public override DiffEntryItem Diff(DiffEntryItem entry, IMyNamedElement baseElement, IMyNamedElement branchElement, ICollection<InformationEntry> errors)
    {
        // The base property diff runs first and its returned entry is passed on, so tag results
        // land on the same entry; each result is reassigned because the methods hand back the
        // entry to continue with.
        entry = base.Diff(entry, baseElement, branchElement, errors);
        entry = DiffTaggedValues(entry, baseElement, branchElement, errors);
        return entry;
    }

    /// <summary>
    /// Tags whose names start with this prefix, compared ordinally, are never reported.
    /// </summary>
    private const string UmPrefix = "UM::";
    /// <summary>
    /// Exact tag names, matched case-sensitively, that are left out of the diff.
    /// </summary>
    private static readonly HashSet<string> PropertiesToIgnore =
[
        "EA Specifics 1.0::ModifiedDate",
        "EA Specifics 1.0::usys_system::LastUpdate",
        "Element Metadata 1.0::ModifiedDate",
        "Element Metadata 1.0::CreatedDate",
        "EA Specifics 1.0::t_document::DocDate",
    ];

    /// <summary>
    /// Walks both tag lists in one merge pass. Both lists must be ordered by Name, then Id,
    /// ordinally, as Comparer orders them; otherwise a matching pair shows up as one Remove plus
    /// one Add. Example: base [A/1, B/2] and branch [B/2, C/3] give A Remove, B compared, C Add.
    /// </summary>
    [Pure]
    protected DiffEntryItem DiffTaggedValues(DiffEntryItem diffItem, IMyNamedElement baseElement, IMyNamedElement branchElement, ICollection<InformationEntry> errors)
    {
        // Any exception, including the both-null ArgumentException below, is caught: the entry
        // built so far is returned, and the failure is logged and added to errors instead of
        // reaching the caller.
        try
        {
            if (baseElement == null && branchElement == null) throw new ArgumentException("Both arguments are null");

            if (baseElement == null || branchElement == null)
            {
                // When only one side exists, each of its tags of interest is reported as Add if
                // baseElement is missing, or Remove if branchElement is missing.
                foreach (var taggedValue in (baseElement ?? branchElement).OwnedTaggedValues.Where(DiffPropertyOfInterest))
                {
                    var propId = new PropertyIdentifier(taggedValue.Name, taggedValue.Id, PropertyType.Property);
                    diffItem = diffItem.AddProperty(propId, baseElement == null ? DiffState.New : DiffState.Removed);
                }

                return diffItem;
            }

            using var baseEnumerator = baseElement.OwnedTaggedValues.GetEnumerator();
            using var branchEnumerator = branchElement.OwnedTaggedValues.GetEnumerator();
            var baseHasNext = baseEnumerator.MoveNext();
            var branchHasNext = branchEnumerator.MoveNext();

            // An exhausted side yields null, and Comparer sorts null after any tag, so the other
            // side's leftovers drain: with base done and branch at C, Compare(null, C) is 1, so C
            // is reported New.
            while (baseHasNext || branchHasNext)
            {
                var baseTaggedValue = baseHasNext ? baseEnumerator.Current : null;
                var branchTaggedValue = branchHasNext ? branchEnumerator.Current : null;
                var tagOrder = Comparer.Compare(baseTaggedValue, branchTaggedValue);

                if (tagOrder == 0)
                {
                    // The null checks cover list items that are themselves null; only the base
                    // tag's name is filtered, and here it equals the branch's.
                    if (baseTaggedValue != null && branchTaggedValue != null && DiffPropertyOfInterest(baseTaggedValue))
                    {
                        var propId = new PropertyIdentifier(branchTaggedValue.Name, baseTaggedValue.Id, PropertyType.Property);
                        // A differing Value or Documentation gives Modified; otherwise Identical,
                        // so unchanged tags of interest are still recorded.
                        diffItem = diffItem.AddProperty(propId, baseTaggedValue.Value != branchTaggedValue.Value || baseTaggedValue.Documentation != branchTaggedValue.Documentation ? DiffState.Modified : DiffState.Identical);
                    }

                    baseHasNext = baseEnumerator.MoveNext();
                    branchHasNext = branchEnumerator.MoveNext();
                }
                else if (tagOrder < 0)
                {
                    // The base tag sorts first, so it has no branch counterpart: it is reported
                    // Removed, and only base advances.
                    if (baseTaggedValue != null && DiffPropertyOfInterest(baseTaggedValue))
                    {
                        var propId = new PropertyIdentifier(baseTaggedValue.Name, baseTaggedValue.Id, PropertyType.Property);
                        diffItem = diffItem.AddProperty(propId, DiffState.Removed);
                    }

                    baseHasNext = baseEnumerator.MoveNext();
                }
                else
                {
                    // The branch tag sorts first, so it exists only in the branch: it is reported
                    // New, and only branch advances.
                    if (branchTaggedValue != null && DiffPropertyOfInterest(branchTaggedValue))
                    {
                        var propId = new PropertyIdentifier(branchTaggedValue.Name, branchTaggedValue.Id, PropertyType.Property);
                        diffItem = diffItem.AddProperty(propId, DiffState.New);
                    }

                    branchHasNext = branchEnumerator.MoveNext();
                }
            }
        }
        catch (Exception e)
        {
            const string msg = "Error with tagged value diff rule.";
            logger.LogWarning(e, msg);
            errors.Add(new InformationEntry(InformationState.Error, msg, diffItem, e));
        }

        return diffItem;
    }

    private bool DiffPropertyOfInterest(ITaggedValue taggedValue)
    {
        // Applied to every tag before it is reported, in both the one-sided path and the merge
        // path.
        return !PropertiesToIgnore.Contains(taggedValue.Name) && !taggedValue.Name.StartsWith(UmPrefix, StringComparison.Ordinal);
    }

    class TaggedValueComparer : IComparer<ITaggedValue>
    {
        /// <summary>
        /// Nulls sort last, then Name, then Id, both compared ordinally: Ids "10" and "2" put "10"
        /// first because '1' precedes '2'.
        /// </summary>
        public int Compare(ITaggedValue x, ITaggedValue y)
        {
            if (x == null && y == null) return 0;
            if (x == null) return 1;
            if (y == null) return -1;

            var nameComparisonResult = string.CompareOrdinal(x.Name, y.Name);
            if (nameComparisonResult == 0)
            {
                return string.CompareOrdinal(x.Id, y.Id);
            }

            return nameComparisonResult;
        }
    }

    /// <summary>
    /// One stateless instance shared by every rule instance.
    /// </summary>
    private static readonly TaggedValueComparer Comparer = new TaggedValueComparer();
}
