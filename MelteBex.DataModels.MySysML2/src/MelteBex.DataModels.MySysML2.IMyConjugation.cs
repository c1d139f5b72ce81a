/*
 * Describes a relationship that links a conjugated type to its original type. OriginalType is
 * mapped onto the Target role and ConjugatedType onto the Source role, and both ends are settable.
 * OwningType is optional and derived, and it is marked as redefining ConjugatedType together with
 * OwningRelatedElement.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyConjugation : IMyRelationship
{
    /// <summary>
    /// Gets or sets the OriginalType.
    /// </summary>
    [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
    [Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.SubsetRole, "Target")]
    IMyType OriginalType { get; set; }

    /// <summary>
    /// Gets or sets the ConjugatedType.
    /// </summary>
    [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
    [Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.SubsetRole, "Source")]
    IMyType ConjugatedType { get; set; }

    /// <summary>
    /// Gets the OwningType.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    [Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.RedefinedRole, "ConjugatedType", "OwningRelatedElement")]
    IMyType OwningType { get; }
}
