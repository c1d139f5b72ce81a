/*
 * Diff rule for IMyRelationship that registers one property, RelatedElements, with the base class.
 */
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;

internal class RelationshipDiffRule : AbstractDiffRule<IMyRelationship>
{
    public RelationshipDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        // This call passes false as a third argument, as the Slot Values and the state operation
        // registrations also do.
        AddPropertyDiff(nameof(IMyRelationship.RelatedElements),
            myModelObject => myModelObject.RelatedElements,
            false);
    }
}
