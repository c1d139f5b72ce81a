/*
 * Declares a deployment as a dependency that also carries the named-connector base, and links
 * deployed artifacts to a location and an optional configuration.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.Deployments
{
    /// <summary>
    /// Location is required (1..1), and its Implementation attribute ties it to the dependency's
    /// Client end. DeployedArtifacts is read-only with no minimum size, and Configurations holds at
    /// most one deployment specification.
    /// </summary>
    public interface IMyDeployment : MelteBex.DataModels.MyUml.Uml2.Classes.IMyDependency, MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyNamedConnectorBase 
    {
        /// <summary>
        /// DeployedArtifacts
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyArtifact> DeployedArtifacts{get;}
        

        /// <summary>
        /// Location
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.DerivedFromDependency, "Client")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 1, UpperBound = 1)]
        IMyDeploymentTarget Location{get; set;}
        

        /// <summary>
        /// Configurations
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true)]
        IMyDeploymentSpecification Configurations{get;}
        
    }
}
