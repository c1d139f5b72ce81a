/*
 * Declares a manifestation as an abstraction that also carries the named-connector base, and names
 * the element it utilizes.
 */
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.Deployments
{
    /// <summary>
    /// UtilizedElement is required (1..1) and derived, and its Implementation attribute ties it to
    /// the dependency's Supplier end.
    /// </summary>
    public interface IMyManifestation : MelteBex.DataModels.MyUml.Uml2.Classes.IMyAbstraction, MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyNamedConnectorBase 
    {
        /// <summary>
        /// UtilizedElement
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.DerivedFromDependency, "Supplier")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement UtilizedElement{get; set;}
        
    }
}
