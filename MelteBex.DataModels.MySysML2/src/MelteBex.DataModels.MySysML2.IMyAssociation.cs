/*
 * Describes something that is both a classifier and a relationship. It gives derived views of the
 * types it relates: every related type, at most one source type, and any number of target types.
 * Its association ends are features, and the Implementation attribute marks them as a subset of
 * the EndFeature role.
 */
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2;

public interface IMyAssociation : IMyClassifier, IMyRelationship
{
    /// <summary>
    /// Gets the RelatedType.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyType> RelatedType { get; }

    /// <summary>
    /// Gets the SourceType.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
    IMyType SourceType { get; }

    /// <summary>
    /// Gets the TargetType.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    System.Collections.Generic.IEnumerable<IMyType> TargetType { get; }

    /// <summary>
    /// Gets the AssociationEnd.
    /// </summary>
    [Constraint(LowerBound = 0, UpperBound = 0xFFFFFFFF, IsDerived = true)]
    [Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.SubsetRole, "EndFeature")]
    System.Collections.Generic.IEnumerable<IMyFeature> AssociationEnd { get; }
}
