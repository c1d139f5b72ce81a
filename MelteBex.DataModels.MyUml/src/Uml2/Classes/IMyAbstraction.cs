/*
 * Declares an abstraction, a dependency that can carry one optional mapping expression.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;    
    using MelteBex.DataModels.WeltaTro.MetaData;    
    using MelteBex.DataModels.MyUml.Uml2.Deployments;    
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    
    public interface IMyAbstraction : IMyDependency
    {
        /// <summary>
        /// Mapping is served through the "Mapping" operation. Its bounds 0..1 permit null.
        /// </summary>
        [Implementation(ImplementationType.Operation, "Mapping")]
        [Constraint(LowerBound=0, UpperBound = 1)]
        IMyExpression Mapping { get; set; }
    }
}
