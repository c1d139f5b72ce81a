/*
 * Declares the use-case contract: three read-only, derived collections, two of which are computed
 * by filtering the outgoing relationships by type.
 */
namespace MelteBex.DataModels.MyUml.Uml2.UseCase
{
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

    public interface IMyUseCase : Classes.IMyBehavioredClassifier
    {
        /// <summary>
        /// Lower bound 0 lets the collection be empty, and the upper bound leaves it effectively
        /// unbounded. The expression keeps only outgoing relationships of the include type.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        [Implementation(ImplementationType.UmlBasedImpl, "Outgoings.OfType<{retType}>()")]
        System.Collections.Generic.IEnumerable<IMyInclude> IncludeRelationships { get; }

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        [Implementation(ImplementationType.UmlBasedImpl, "Outgoings.OfType<{retType}>()")]
        System.Collections.Generic.IEnumerable<IMyExtend> ExtendRelationships { get; }

        /// <summary>
        /// No expression is given here, so this set is not filtered from Outgoings.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        [Implementation(ImplementationType.ModelBasedImpl)]
        System.Collections.Generic.IEnumerable<IMyExtensionPoint> ExtensionPoints { get; }
    }
}
