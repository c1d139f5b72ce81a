using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.UmlTypeExtensions;
#endif
using MelteBex.WeltaTro.Contracts.Extensions;


namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Deployments
{
    /// <summary>
    /// Deployment specification that extends the artifact with two location strings and an owning
    /// deployment.
    /// </summary>
    internal class MyDeploymentSpecification : MyArtifact, IMyDeploymentSpecification
    {
        public MyDeploymentSpecification(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        #region IMyUmlElement Members
        public override AllUmlTypes UmlType => AllUmlTypes.DeploymentSpecification;
        #endregion

        #region IMyDeploymentSpecification Members

        public string DeploymentLocation
        {
            // An empty string is returned when no value is stored, matching FileName.
            get => IntermediateObject.GetPropertyValue("deploymentLocation", "enfDeploymentLocation", "");
            // The updated object returned by the property setter must be stored back, or the
            // change is lost.
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("deploymentLocation", "enfDeploymentLocation", value.ToInvariantString());
        }

        public string ExecutionLocation
        {
            // Same storage pattern as DeploymentLocation, under its own keys.
            get => IntermediateObject.GetPropertyValue("executionLocation", "enfExecutionLocation", "");
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("executionLocation", "enfExecutionLocation", value.ToInvariantString());
        }

        /// <summary>
        /// Gets or sets the value of the OwningDeployment reference property.
        /// </summary>
        public IMyDeployment Deployment
        {
            // Null when the specification is not attached to a deployment.
            get => GetNullableSingleReference<IMyDeployment>("lOwningDeployment");
            set => AddReference("lOwningDeployment", value);
        }
        #endregion
    }
}
