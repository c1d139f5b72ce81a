/*
 * Describes a specialization between classifiers: the required superclassifier and subclassifier
 * are mapped onto the inherited General and Specific ends, and the optional owning classifier is
 * reached through OwningType.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMySubclassification : IMySpecialization
    {
        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = false)]
        [Implementation(ImplementationType.Navigation, "General")]
        IMyClassifier Superclassifier { get; set; }

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = false)]
        [Implementation(ImplementationType.Navigation, "Specific")]
        IMyClassifier Subclassifier { get; set; }

        /// <summary>
        /// A lower bound of 0 lets this be absent when the relationship has no owning type.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        [Implementation(ImplementationType.Navigation, "OwningType")]
        IMyClassifier OwningClassifier { get; }
    }
}
