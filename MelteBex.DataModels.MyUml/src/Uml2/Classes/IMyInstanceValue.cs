/*
 * Declares an instance value, a typed value specification that refers to exactly one instance
 * specification.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using MelteBex.DataModels.MyUml;  
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
    using MelteBex.DataModels.MyUml.Uml2.Deployments;    
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    
    public interface IMyInstanceValue : IMyValueSpecification, IMyTypedElement
    {
        /// <summary>
        /// Instance is required (1..1) and is reached through the "Instance" operation.
        /// </summary>
        [Implementation(ImplementationType.Operation, "Instance")]
        [Constraint(LowerBound=1, UpperBound = 1)]
        IMyInstanceSpecification Instance { get; set; }
    }
}
