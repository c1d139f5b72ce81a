/*
 * Exposes a UML use case as a behaviored classifier. Extend and include relationships are filtered
 * from its outgoing relations, and extension points from its owned elements. Each sequence is
 * evaluated again on every enumeration.
 */
using System.Collections.Generic;
using System.Linq;

using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.UseCase {
    /// <summary>
    /// a UseCase is an IIntermediateObject in the same model as the UseCase participates to.
    /// </summary>
    class MyUseCase : MyBehavioredClassifier, IMyUseCase {

        public MyUseCase(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        #region Properties
        /// <see cref="IMyUmlElement.UmlType"/>
        public override AllUmlTypes UmlType {
            get {
                return AllUmlTypes.UseCase;
            }
        }

        /// <summary>
        /// Outgoing relations are filtered to extends. This matches MyExtend, whose Source is the
        /// extending use case.
        /// </summary>
        public IEnumerable<IMyExtend> ExtendRelationships {
            get {
                return Outgoings.OfType<IMyExtend>();
            }
        }

        public IEnumerable<IMyExtensionPoint> ExtensionPoints {
            get {
                return OwnedElements.OfType<IMyExtensionPoint>();
            }
        }

        /// <summary>
        /// Outgoing relations are filtered to includes. This matches MyInclude, whose Source is the
        /// including case.
        /// </summary>
        public IEnumerable<IMyInclude> IncludeRelationships {
            get {
                return Outgoings.OfType<IMyInclude>();
            }
        }
        #endregion Properties
    }

}
