/*
 * Declares a definition that is also a class, adding one optional flag, IsIndividual, which
 * callers can both read and write.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using UmlImplementationType = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType;

namespace MelteBex.DataModels.MySysML2
{
    public interface IMyOccurrenceDefinition : IMyDefinition, IMyClassifier, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyClass
    {
        [Constraint(LowerBound = 0, UpperBound = 1)]
        bool IsIndividual { get; set; }
    }
}
