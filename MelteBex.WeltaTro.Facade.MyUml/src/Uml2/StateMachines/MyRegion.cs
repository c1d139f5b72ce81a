/*
 * Exposes a UML region whose links are all worked out from ownership. The owning state or state
 * machine comes from Owner, and the sub-vertex sequences filter OwnedElements by interface type.
 */
using System.Collections.Generic;
using System.Linq;

using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines {
    class MyRegion : MyNamedElement, IMyRegion {
        #region Constructor
        public MyRegion(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        #endregion

        #region Basic
        /// <see cref="IMyUmlElement.UmlType"/>
        public override AllUmlTypes UmlType {
            get {
                return AllUmlTypes.Region;
            }
        }

        #endregion

        #region Derived
        /// <summary>
        /// Null when the owner is not a state, for example when the region belongs to a state
        /// machine.
        /// </summary>
        public IMyState State {
            get { return this.Owner as IMyState; }
        }

        /// <summary>
        /// Null when the owner is not a state machine. Usually at most one of State and
        /// StateMachine is non-null.
        /// </summary>
        public IMyStateMachine StateMachine {
            get { return this.Owner as IMyStateMachine; }
        }

        public IEnumerable<IMyPseudostate> SubPseudoStates {
            get {
                return this.OwnedElements.OfType<IMyPseudostate>();
            }
        }

        public IEnumerable<IMyState> SubStates {
            get {
                return this.OwnedElements.OfType<IMyState>();
            }
        }

        /// <summary>
        /// OfType is lazy, so each enumeration reads OwnedElements again. An element can appear
        /// here and in SubStates or SubPseudoStates at the same time.
        /// </summary>
        public IEnumerable<IMyVertex> SubVertexes {
            get {
                return this.OwnedElements.OfType<IMyVertex>();
            }
        }
        #endregion

    }
}
