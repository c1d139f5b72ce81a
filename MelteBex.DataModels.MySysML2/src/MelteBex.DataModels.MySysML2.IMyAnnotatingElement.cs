using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

/// <summary>
/// AnnotatedElement requires at least one element, while the relationship members may be empty.
/// OwningAnnotatingRelationship holds at most one; Annotation and OwnedAnnotatingRelationship may
/// hold many. All four are derived and read-only here.
/// </summary>
public interface IMyAnnotatingElement : IMySysMLElement
{
    /// <summary>
    /// Gets the AnnotatedElement.
    /// </summary>
    [Constraint(LowerBound = 1, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMySysMLElement> AnnotatedElement { get; }

    /// <summary>
    /// Gets the OwnedAnnotatingRelationship.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyAnnotation> OwnedAnnotatingRelationship { get; }

    /// <summary>
    /// Gets the OwningAnnotatingRelationship.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    IMyAnnotation OwningAnnotatingRelationship { get; }

    /// <summary>
    /// Gets the Annotation.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyAnnotation> Annotation { get; }
}
