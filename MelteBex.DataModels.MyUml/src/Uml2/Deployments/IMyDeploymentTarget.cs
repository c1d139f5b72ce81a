/*
 * Declares anything that can be a deployment target, and derives both of its lists from its
 * connections. Deployments uses the expression Connections.OfType<{retType}>(), which keeps only
 * connections of the deployment type. DeployedElements then flattens Deployments with SelectMany
 * over each deployment's DeployedArtifacts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.Deployments
{
    /// <summary>
    /// DeployedElements is built from Deployments, so a target with no deployment connections gives
    /// an empty list for both. For two deployments holding two and three artifacts,
    /// DeployedElements gives five entries, because SelectMany keeps duplicates.
    /// </summary>
    [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Class(true)]
    public interface IMyDeploymentTarget : MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement 
    {
        /// <summary>
        /// Deployments
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.DerivedFromProperty, "Connections.OfType<{retType}>()")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMyDeployment> Deployments{get;}
        

        /// <summary>
        /// DeployedElements
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.DerivedFromProperty, "Deployments.SelectMany(x => x.DeployedArtifacts)")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement> DeployedElements{get;}
        
    }
}
