/*
 * Extension queries that walk directed relationships of UML elements transitively, forward to
 * targets or backward to sources, up to a depth limit and optionally only through chosen
 * relationship types. The two walkers hand a neighbour selector to Traverse, drop its first
 * yielded item and remove duplicates. The operation and attribute helpers build on the forward
 * walker, following generalization or realization links and then collecting what each reached
 * owner declares.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using ICommonalities = MelteBex.DataModels.MyUml.Uml2.ICommonalities;

namespace MelteBex.DataModels.MyUml.BuiltInQueries;

public static class RecursiveQueries
{
    /// <summary>
    /// An empty connectionUmlTypes array means every directed relationship type is followed; the
    /// default depth of uint.MaxValue leaves the walk practically unbounded.
    /// </summary>
    public static IEnumerable<IMyUmlElement> GetRelatedSuccessors(this IMyUmlElement element, uint depth = uint.MaxValue, params AllUmlTypes[] connectionUmlTypes)
    {
        // A depth of zero yields nothing, before any traversal starts.
        if (depth == 0)
            return [];

        // Elements that cannot take part in connections have no relationships, so the result is
        // empty rather than an error.
        if (element is not ICommonalities.IConnectable connectable)
            return [];

        // Only outgoing relationships whose source is the current node count, and the walk moves
        // on to their targets; Skip(1) drops the first item Traverse yields and Distinct removes
        // elements reached by more than one path.
        return connectable.Traverse(connection => connection.Outgoings.OfType<IMyDirectedRelationship>()
                                                     .Where(con => (connectionUmlTypes.Length == 0 || connectionUmlTypes.Contains(con.UmlType))
                                                                   && Equals(con.Source, connection)).Select(con => con.Target),
                                    depth)
                          .Skip(1).Select(owner => owner as IMyUmlElement).Distinct();
    }

    public static IEnumerable<IMyUmlElement> GetRelatedPredecessors(this IMyUmlElement element, uint depth = uint.MaxValue, params AllUmlTypes[] connectionUmlTypes)
    {
        if (depth == 0)
            return [];

        if (element is not ICommonalities.IConnectable connectable)
            return [];

        // Mirror of the successor walk: incoming relationships whose target is the current node
        // are followed back to their sources.
        return connectable.Traverse(connection => connection.Incomings.OfType<IMyDirectedRelationship>()
                                                     .Where(con => (connectionUmlTypes.Length == 0 || connectionUmlTypes.Contains(con.UmlType))
                                                                   && Equals(con.Target, connection)).Select(con => con.Source),
                                    depth)
                          .Skip(1).Select(owner => owner as IMyUmlElement).Distinct();
    }

    public static IEnumerable<IMyOperation> GetOperationsFromGeneralizedElements(this IMyUmlElement element, uint depth = uint.MaxValue)
    {
        return depth == 0
                   ? []
                   : element.GetRelatedSuccessors(depth, AllUmlTypes.Generalization)
                            .OfType<ICommonalities.IOperationOwner>()
                            .SelectMany(owner => owner.OwnedOperations);
    }

    public static IEnumerable<IMyOperation> GetOperationsFromRealizedElements(this IMyUmlElement element, uint depth = uint.MaxValue)
    {
        // Both Realization and InterfaceRealization links are followed; reached elements that own
        // no operations are skipped by OfType.
        return depth == 0
                   ? []
                   : element.GetRelatedSuccessors(depth, AllUmlTypes.Realization, AllUmlTypes.InterfaceRealization)
                            .OfType<ICommonalities.IOperationOwner>()
                            .SelectMany(owner => owner.OwnedOperations);
    }

    public static IEnumerable<IMyProperty> GetAttributesFromGeneralizedElements(this IMyUmlElement element, uint depth = uint.MaxValue)
    {
        // Only classifiers among the reached elements contribute, each through its
        // OwnedAttributes.
        return depth == 0
                   ? []
                   : element.GetRelatedSuccessors(depth, AllUmlTypes.Generalization)
                            .OfType<IMyClassifier>()
                            .SelectMany(owner => owner.OwnedAttributes);
    }

    public static IEnumerable<IMyProperty> GetAttributesFromRealizedElements(this IMyUmlElement element, uint depth = uint.MaxValue)
    {
        return depth == 0
                   ? []
                   : element.GetRelatedSuccessors(depth, AllUmlTypes.Realization, AllUmlTypes.InterfaceRealization)
                            .OfType<IMyClassifier>()
                            .SelectMany(owner => owner.OwnedAttributes);
    }
}
