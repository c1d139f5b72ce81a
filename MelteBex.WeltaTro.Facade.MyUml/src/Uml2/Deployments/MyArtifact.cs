using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Deployments;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.UmlTypeExtensions;
#endif
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using System.Collections.Generic;
using System.Linq;
using MelteBex.WeltaTro.Contracts.Extensions;


namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Deployments
{
    /// <summary>
    /// Artifact with a file name and with nested artifacts and operations that it owns.
    /// </summary>
    internal class MyArtifact : MyClassifier, IMyArtifact
    {
        public MyArtifact(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        #region IMyUmlElement Members
        public override AllUmlTypes UmlType => AllUmlTypes.Artifact;
        #endregion

        #region IMyArtifact Members
        public string FileName
        {
            // An empty string is returned when no file name is stored.
            get => IntermediateObject.GetPropertyValue("fileName", "enfFileName", "");
            // The updated object returned by the property setter must be stored back.
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("fileName", "enfFileName", value.ToInvariantString());
        }

        /// <summary>
        /// Manifestations are the connections of this artifact that are manifestations.
        /// </summary>
        public IEnumerable<IMyManifestation> Manifestations => Connections.OfType<IMyManifestation>();

        public IEnumerable<IMyArtifact> NestedArtifacts => OwnedElements.OfType<IMyArtifact>();

        public IEnumerable<IMyOperation> OwnedOperations => OwnedElements.OfType<IMyOperation>();
        #endregion
    }
}
