/*
 * Declares a connector end as a property that is also a deployment target. It names the element it
 * attaches to and, optionally, the part through whose port it goes.
 */
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.CompositeStructure
{
    /// <summary>
    /// Role is required (1..1) and derived. PartWithPort is optional (0..1) and mapped as a
    /// reference property of the same name, so leaving it null keeps the end within its bounds.
    /// </summary>
    public interface IMyConnectorEnd : MelteBex.DataModels.MyUml.Uml2.Classes.IMyProperty, MelteBex.DataModels.MyUml.Uml2.Deployments.IMyDeploymentTarget 
    {
        /// <summary>
        /// Role
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyConnectableElement Role{get; set;}
        

        /// <summary>
        /// PartWithPort
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.ReferenceProperty, "PartWithPort")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyProperty PartWithPort{get; set;}
        
    }
}
