/*
 * Declares a deployment specification as an artifact with two location strings and an optional
 * reference to a deployment.
 */
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.Deployments
{
    /// <summary>
    /// DeploymentLocation and ExecutionLocation both default to an empty string and are optional
    /// (0..1). Deployment is optional (0..1) and is mapped as a reference property named
    /// Deployment. IMyDeployment.Configurations likewise allows at most one specification.
    /// </summary>
    public interface IMyDeploymentSpecification : IMyArtifact 
    {
        /// <summary>
        /// DeploymentLocation
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.DefaultValue("")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        string DeploymentLocation{get; set;}
        

        /// <summary>
        /// ExecutionLocation
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.DefaultValue("")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        string ExecutionLocation{get; set;}
        

        /// <summary>
        /// Deployment
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.ReferenceProperty, "Deployment")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1)]
        IMyDeployment Deployment{get; set;}
        
    }
}
