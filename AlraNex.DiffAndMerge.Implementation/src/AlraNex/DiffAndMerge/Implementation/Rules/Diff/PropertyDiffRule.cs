/*
 * Sets up a diff rule for IMyProperty by registering eleven named selectors with AddPropertyDiff
 * in its constructor. Nine use the two-argument form, while RedefinedProperties and
 * SubsettedProperties pass false as a third argument.
 */
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;



namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal class PropertyDiffRule : AbstractDiffRule<IMyProperty>
{
    public PropertyDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("IsDerived", p => p.IsDerived);
        AddPropertyDiff("IsDerivedUnion", p => p.IsDerivedUnion);
        AddPropertyDiff("IsID", p => p.IsID);
        AddPropertyDiff("DefaultValue", p => p.DefaultValue);
        AddPropertyDiff("IsNavigable", p => p.IsNavigable);
        AddPropertyDiff("AggregationKind", p => p.AggregationKind);
        AddPropertyDiff("Class", p => p.Class);
        AddPropertyDiff("Interface", p => p.Interface);
        AddPropertyDiff("DataType", p => p.DataType);
        // The false argument here and on the next line is passed to AddPropertyDiff, and its
        // effect is decided there.
        AddPropertyDiff("RedefinedProperties", p => p.RedefinedProperties, false);
        AddPropertyDiff("SubsettedProperties", p => p.SubsettedProperties, false);
    }

}
