/*
 * Declares an occurrence definition that is also a structure, exposing at most one derived
 * ConjugatedPortDefinition. It has the same type that IMyPortConjugation exposes under that name.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyPortDefinition : IMyOccurrenceDefinition, IMyDefinition, IMyClassifier, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyClass, IMyStructure
    {
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyConjugatedPortDefinition ConjugatedPortDefinition { get;}
    }
}
