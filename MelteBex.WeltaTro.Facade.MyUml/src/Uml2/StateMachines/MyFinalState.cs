using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines {
    class MyFinalState : MyState, IMyFinalState {
        #region Constructor
        /// <summary>
        /// The intermediate object and facade go to the state base; a final state adds only its UML kind.
        /// </summary>
        public MyFinalState(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        #endregion

        #region Basic
        /// <see cref="IMyUmlElement.UmlType"/>
        public override AllUmlTypes UmlType {
            // Always reports FinalState, overriding the base state kind.
            get {
                return AllUmlTypes.FinalState;
            }
        }

        #endregion
    }
}
