/*
 * Declares a conjugation linking two port definitions. The settable OriginalPortDefinition
 * redefines OriginalType, and the derived ConjugatedPortDefinition redefines OwningType.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyPortConjugation : IMyConjugation, IMyRelationship, IMySysMLElement, IModelObject
    {
        /// <summary>
        /// Both ends are bounded 1..1, so the metadata requires one original and one conjugated
        /// definition.
        /// </summary>
        [Constraint(LowerBound = 1, UpperBound = 1)]
        [Implementation(UmlImplementationType.Redefines, "OriginalType")]
        IMyPortDefinition OriginalPortDefinition { get; set;}

        [Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        [Implementation(UmlImplementationType.Redefines, "OwningType")]
        IMyConjugatedPortDefinition ConjugatedPortDefinition { get;}
    }
}
