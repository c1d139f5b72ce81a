using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.UseCase {
    /// <summary>
    /// a Actor is an IIntermediateObject in the same model as the UseCase participates to.
    /// </summary>
    class MyActor : MyBehavioredClassifier, IMyActor {

        /// <summary>
        /// The intermediate object and facade go straight to the base class, which holds the wrapped object and
        /// facade; this type adds only its UML kind.
        /// </summary>
        public MyActor(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        #region Properties
        /// <see cref="IMyUmlElement.UmlType"/>
        public override AllUmlTypes UmlType {
            // Always reports UcActor, whatever the wrapped object holds.
            get {
                return AllUmlTypes.Actor;
            }
        }
        #endregion Properties
    }
}
