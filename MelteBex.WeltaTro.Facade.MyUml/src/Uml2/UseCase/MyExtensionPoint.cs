/*
 * Exposes a UML extension point whose use case is its Owner. Setting the use case rejects null and
 * re-parents the point.
 */
using System;

using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.UseCase {
    /// <summary>
    /// a ExtensionPoint is an IIntermediateObject in the same model as the UseCase participates to.
    /// </summary>
    class MyExtensionPoint : MyNamedElement, IMyExtensionPoint {

        public MyExtensionPoint(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        #region Properties
        /// <see cref="IMyUmlElement.UmlType"/>
        public override AllUmlTypes UmlType {
            get {
                return AllUmlTypes.ExtensionPoint;
            }
        }

        /// <summary>
        /// Reads as null when the owner is not a use case. MyUseCase.ExtensionPoints finds this
        /// point through OwnedElements.
        /// </summary>
        public IMyUseCase UseCase {
            get {
                return this.Owner as IMyUseCase;
            }
            set {
                if (value == null)
                    throw new ArgumentNullException();

                this.Owner = value;
            }
        }
        #endregion Properties
    }
}
