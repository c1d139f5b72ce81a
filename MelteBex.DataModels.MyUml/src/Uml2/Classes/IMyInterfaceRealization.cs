/*
 * Declares an interface realization. It maps the realization's target and source onto a contract
 * interface and an implementing behaviored classifier.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;    
    using MelteBex.DataModels.WeltaTro.MetaData;    
    using MelteBex.DataModels.MyUml.Uml2.Deployments;    
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    
    public interface IMyInterfaceRealization : IMyRealization
    {
        /// <summary>
        /// Contract maps to Target and ImplementingClassifier maps to Source. Both are required and
        /// derived.
        /// </summary>
        [Implementation(ImplementationType.Property, "Target")]
        [Constraint(LowerBound=1, UpperBound = 1, IsDerived = true)]
        IMyInterface Contract { get; set; }

        /// <summary>
        /// ImplementingClassifier is typed as IMyBehavioredClassifier, so only classifiers of that
        /// kind can be set.
        /// </summary>
        [Implementation(ImplementationType.Property, "Source")]
        [Constraint(LowerBound=1, UpperBound = 1, IsDerived = true)]
        IMyBehavioredClassifier ImplementingClassifier { get; set; }
    }
}
