/*
 * Describes a connector-as-usage that is also a part usage. Its derived connection definitions are
 * association structures and may be empty. The Implementation attribute marks that property as
 * redefining the ItemDefinition role.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyConnectionUsage : IMyConnectorAsUsage, IMyPartUsage
{
    /// <summary>
    /// Gets the ConnectionDefinition.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    [Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.RedefinedRole, "ItemDefinition")]
    System.Collections.Generic.IEnumerable<IMyAssociationStructure> ConnectionDefinition { get; }
}
