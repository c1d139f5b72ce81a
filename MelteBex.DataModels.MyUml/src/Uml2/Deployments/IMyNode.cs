/*
 * Declares a node as a class that is also a deployment target, so it inherits the deployment lists
 * that a target derives from its connections.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.Deployments
{
    /// <summary>
    /// Nodes holds nested nodes of the same interface type, and the list is derived, read-only and
    /// may be empty.
    /// </summary>
    public interface IMyNode : MelteBex.DataModels.MyUml.Uml2.Classes.IMyClass, IMyDeploymentTarget 
    {
        /// <summary>
        /// Nodes
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.Property)]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMyNode> Nodes{get;}
        
    }
}
