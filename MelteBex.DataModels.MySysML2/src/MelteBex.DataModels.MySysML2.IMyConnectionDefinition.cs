/*
 * Describes a definition that is both an association structure and a part definition. Its
 * connection ends are usages that the Implementation attribute marks as a subset of the
 * AssociationEnd role. IsSufficient is a settable flag that is not derived.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyConnectionDefinition : IMyAssociationStructure, IMyPartDefinition
{
    /// <summary>
    /// Gets the ConnectionEnd.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    [Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.SubsetRole, "AssociationEnd")]
    System.Collections.Generic.IEnumerable<IMyUsage> ConnectionEnd { get; }

    /// <summary>
    /// Gets or sets the IsSufficient.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1)]
    bool IsSufficient { get; set; }
}
