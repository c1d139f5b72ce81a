/*
 * Declares the relationship between a Specific type and a General type. General redefines Target
 * and Specific redefines Source, and each is bounded 1..1, marked derived, and has a setter.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMySpecialization : IMyRelationship, IMySysMLElement, IModelObject
    {
        /// <summary>
        /// OwningType subsets both Specific and OwningRelatedElement, so when it has a value, that
        /// value also belongs to each of those.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        [Implementation(UmlImplementationType.Subsets, new object[] { "Specific", "OwningRelatedElement" } )]
        IMyType OwningType { get;}

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(UmlImplementationType.Redefines, "Target")]
        IMyType General { get; set;}

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(UmlImplementationType.Redefines, "Source")]
        IMyType Specific { get; set;}
    }
}
