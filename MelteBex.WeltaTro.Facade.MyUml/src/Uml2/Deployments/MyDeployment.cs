using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.UmlTypeExtensions;
#endif
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using System;
using System.Collections.Generic;


namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Deployments
{
    #region Method IMyDeployment

    /// <summary>
    /// Deployment as a dependency, with the client as the location and the supplier as the
    /// artifact.
    /// </summary>
    internal class MyDeployment : MyDependency, IMyDeployment
    {
        #region Constructors

        public MyDeployment(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        #endregion


        #region IMyUmlElement Members
        public override AllUmlTypes UmlType => AllUmlTypes.Deployment;
        #endregion

        #region IMyDeployment Members
        /// <summary>
        /// This property always returns null.
        /// </summary>
        public IMyDeploymentSpecification Configurations => null;
        /// <summary>
        /// Always yields exactly one item, which is null when the supplier is not an artifact.
        /// </summary>
        public IEnumerable<IMyArtifact> DeployedArtifacts => new[] { Supplier as IMyArtifact };

        /// <summary>
        /// Gets or sets the value of the Location reference property.
        /// </summary>
        public IMyDeploymentTarget Location
        {
            // Null when the client is not a deployment target.
            get => Client as IMyDeploymentTarget;
            set
            {
                if (value == null)
                {
                    // Null is rejected, so a location can be changed but not cleared.
                    throw new ArgumentNullException();
                }

                Client = value;
            }
        }
        #endregion
    }

    #endregion
}
