/*
 * Declares an enumeration literal as an instance specification and deployed artifact. It points
 * back to its required owning enumeration.
 */
namespace MelteBex.DataModels.MyUml.Uml2.Classes
{
    using MelteBex.DataModels.MyUml;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;    
    using MelteBex.DataModels.MyUml.Uml2.Deployments;    
    using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;    
    
    public interface IMyEnumerationLiteral : IMyInstanceSpecification, IMyDeployedArtifact
    {
        [Constraint(LowerBound=1, UpperBound = 1, IsReadOnly = true)]
        IMyEnumeration Enumeration { get; }

        /// <summary>
        /// Classifier is mapped to the Enumeration property, so both return the same enumeration.
        /// It narrows the type to IMyEnumeration.
        /// </summary>
        [Implementation(ImplementationType.Property, "Enumeration")]
        [Constraint(LowerBound=1, UpperBound = 1, IsDerived = true, IsReadOnly = true)]
        IMyEnumeration Classifier { get; }
    }
}
