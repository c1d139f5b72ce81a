using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.UmlTypeExtensions;
#endif
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.InformationFlows
{
    /// <summary>
    /// Information flow that is directed from a source to a target and conveys classifiers.
    /// </summary>
    internal class MyInformationFlow : MyDirectedRelationship, IMyInformationFlow
    {
        #region Constructors


        public MyInformationFlow(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        #endregion
        #region IMyUmlElement Members
        public override AllUmlTypes UmlType => AllUmlTypes.InformationFlow;
        #endregion

        public IEnumerable<IMyClassifier> ConveyedClassifiers => GetOutReferences<IMyClassifier>("lconveyingClassifiers");
        public IEnumerable<IMyRelationship> Realizations
        {
            get
            {
                // With no source, the flow yields an empty sequence instead of throwing.
                var source = this.Source;
                if (source != null)
                {
                    // Realizations are found by scanning the source's connections for
                    // relationships whose abstractions include this flow. The cost grows with the
                    // source's connection count.
                    return source.Connections
                        .OfType<IMyRelationship>()
                        .Where(
                            relationship => relationship.Abstractions.Any(
                                a => a.Equals(this)));
                }
                return Enumerable.Empty<IMyRelationship>();
            }
        }

        public IEnumerable<IMyConnector> RealizingConnectors => GetOutReferences<IMyConnector>("lRealizingConnectors");
    }
}
