/*
 * Declares a flow definition that is at once an association, an interaction and an action
 * definition. Its flow ends are usages read through the AssociationEnd role.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyFlowDefinition : IMyAssociation, IMyInteraction, IMyActionDefinition
    {
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
        [Implementation(ImplementationType.Role, "AssociationEnd")]
        IEnumerable<IMyUsage> FlowEnd { get; }
    }
}
