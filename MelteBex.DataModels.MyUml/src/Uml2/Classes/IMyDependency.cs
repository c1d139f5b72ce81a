/*
 * Declares a dependency as a directed relationship. It renames the inherited source and target
 * ends as client and supplier.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
    using MelteBex.DataModels.MyUml.Uml2.Deployments;
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    
    public interface IMyDependency : IMyDirectedRelationship
    {
        /// <summary>
        /// Client is mapped to the Source property, so reading or setting one reads or sets the
        /// other. Both ends are required (1..1).
        /// </summary>
        [Implementation(ImplementationType.Property, "Source")]
        [Constraint(LowerBound=1, UpperBound=1, IsDerived=true)]
        IMyUmlElement Client { get; set; }

        /// <summary>
        /// Supplier is mapped to the Target property in the same way.
        /// </summary>
        [Implementation(ImplementationType.Property, "Target")]
        [Constraint(LowerBound=1, UpperBound=1, IsDerived=true)]
        IMyUmlElement Supplier { get; set; }                
    }
}
