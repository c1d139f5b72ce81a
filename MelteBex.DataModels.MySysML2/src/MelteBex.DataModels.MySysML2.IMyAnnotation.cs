/*
 * Describes a relationship that ties one annotating element to the element it annotates.
 * AnnotatingElement is derived and mapped onto the Source role. AnnotatedElement is settable and
 * mapped onto the Target role, and each of the two has exactly one value. The three remaining
 * properties are optional and derived, and each is marked as redefining one of these two ends
 * paired with either OwningRelatedElement or OwnedRelatedElement.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

/// <summary>
/// The annotated end can be changed through this interface only by the AnnotatedElement setter.
/// Every other property declares just a getter, so its value depends entirely on how an
/// implementation derives it.
/// </summary>
public interface IMyAnnotation : IMyRelationship
{
    /// <summary>
    /// Gets the AnnotatingElement.
    /// </summary>
    [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
    [Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.SubsetRole, "Source")]
    IMyAnnotatingElement AnnotatingElement { get; }

    /// <summary>
    /// Gets or sets the AnnotatedElement.
    /// </summary>
    [Constraint(LowerBound = 1, UpperBound = 1)]
    [Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.SubsetRole, "Target")]
    IMySysMLElement AnnotatedElement { get; set; }

    /// <summary>
    /// Gets the OwningAnnotatedElement.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    [Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.RedefinedRole, "AnnotatedElement", "OwningRelatedElement")]
    IMySysMLElement OwningAnnotatedElement { get; }

    /// <summary>
    /// Gets the OwningAnnotatingElement.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    [Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.RedefinedRole, "AnnotatingElement", "OwningRelatedElement")]
    IMyAnnotatingElement OwningAnnotatingElement { get; }

    /// <summary>
    /// Gets the OwnedAnnotatingElement.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    [Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.RedefinedRole, "AnnotatingElement", "OwnedRelatedElement")]
    IMyAnnotatingElement OwnedAnnotatingElement { get; }
}
