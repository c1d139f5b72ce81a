/*
 * Declares a component realization as a realization whose two ends go by their own names here. Its
 * Implementation attributes tie Abstraction to the dependency's Target end and RealizingClassifier
 * to its Source end, and both are marked derived.
 */
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.Components
{
    /// <summary>
    /// Abstraction is optional (0..1) and typed as a component, while RealizingClassifier is
    /// required (exactly 1) and typed as a classifier.
    /// </summary>
    public interface IMyComponentRealization : MelteBex.DataModels.MyUml.Uml2.Classes.IMyRealization 
    {
        /// <summary>
        /// Target
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.DerivedFromDependency, "Target")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyComponent Abstraction{get; set;}
        

        /// <summary>
        /// Source
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.DerivedFromDependency, "Source")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyClassifier RealizingClassifier{get; set;}
        
    }
}
