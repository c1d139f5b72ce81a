/*
 * Compares two time- and trigger-related model elements of the same type, one property at a time,
 * and collects the results in a DiffEntryItem. Each rule derives from AbstractDiffRule for one
 * element interface, passes its logger factory to the base, and in Diff hands each property to a
 * base-class check together with a label and a selector lambda. The root returned by one check is
 * the input to the next, and the last one is returned. Every check receives the same information
 * collection.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal class TimeConstraintDiffRule : AbstractDiffRule<IMyTimeConstraint>
{
    public TimeConstraintDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyTimeConstraint source1,
        IMyTimeConstraint source2, ICollection<InformationEntry> information)
    {
        // The label string and the selector lambda are separate arguments, so renaming a property
        // means updating both; here each label matches the property its lambda reads.
        root = CheckPropertySave(root, "Specification", source1, source2,
            p => p.Specification, information);
        // The reassignment matters: the next check and the return value use the root the previous
        // check produced, so dropping it would discard that check's result.
        root = CheckPropertySave(root, "FirstEvent", source1, source2,
            p => p.FirstEvent, information);
        return root;
    }
}

internal class TimeEventDiffRule : AbstractDiffRule<IMyTimeEvent>
{
    public TimeEventDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyTimeEvent source1,
        IMyTimeEvent source2, ICollection<InformationEntry> information)
    {
        // IsRelative is checked before When, and both checks get the two events in the same
        // argument order.
        root = CheckPropertySave(root, "IsRelative", source1, source2,
            p => p.IsRelative, information);
        root = CheckPropertySave(root, "When", source1, source2,
            p => p.When, information);
        return root;
    }
}

internal class TimeEventExtDiffRule : AbstractDiffRule<IMyTimeEventExt>
{
    public TimeEventExtDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyTimeEventExt source1,
        IMyTimeEventExt source2, ICollection<InformationEntry> information)
    {
        // Only one property is compared, so the returned root is exactly what this single check
        // yields.
        root = CheckPropertySave(root, "TimeProviderProperty", source1, source2,
            p => p.TimeProviderProperty, information);
        return root;
    }
}

internal class TimeExpressionDiffRule : AbstractDiffRule<IMyTimeExpression>
{
    public TimeExpressionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyTimeExpression source1,
        IMyTimeExpression source2, ICollection<InformationEntry> information)
    {
        // Observations is a collection, so it goes through the enumerable variant of the check
        // rather than CheckPropertySave; Expression is then checked on the root that call
        // returned.
        root = CheckPropertySaveEnumerableIMyNamedElement(root, "Observations", source1, source2,
            p => p.Observations, information);
        root = CheckPropertySave(root, "Expression", source1, source2,
            p => p.Expression, information);
        return root;
    }
}

internal class TimeIntervalDiffRule : AbstractDiffRule<IMyTimeInterval>
{
    public TimeIntervalDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyTimeInterval source1,
        IMyTimeInterval source2, ICollection<InformationEntry> information)
    {
        // Min is checked first and Max second, each on the root left by the previous call.
        root = CheckPropertySave(root, "Min", source1, source2,
            p => p.Min, information);
        root = CheckPropertySave(root, "Max", source1, source2,
            p => p.Max, information);
        return root;
    }
}

internal class TimeObservationDiffRule : AbstractDiffRule<IMyTimeObservation>
{
    public TimeObservationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyTimeObservation source1,
        IMyTimeObservation source2, ICollection<InformationEntry> information)
    {
        root = CheckPropertySave(root, "FirstEvent", source1, source2,
            p => p.FirstEvent, information);
        root = CheckPropertySave(root, "Event", source1, source2,
            p => p.Event, information);
        return root;
    }
}

internal class TriggerDiffRule : AbstractDiffRule<IMyTrigger>
{
    public TriggerDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem root, IMyTrigger source1,
        IMyTrigger source2, ICollection<InformationEntry> information)
    {
        // Event is the only property compared for a trigger, so the result of this one check is
        // returned as is.
        root = CheckPropertySave(root, "Event", source1, source2,
            p => p.Event, information);
        return root;
    }
}
