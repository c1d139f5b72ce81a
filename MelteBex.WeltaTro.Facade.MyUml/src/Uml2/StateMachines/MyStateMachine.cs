/*
 * Behavior view of a state machine that exposes its nested regions, pseudostates, states and
 * vertexes by filtering its owned elements by interface type.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.WeltaTro.Contracts;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines
{
    internal class MyStateMachine : MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors.MyBehavior, IMyStateMachine

    {
        public MyStateMachine(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        
        public override AllUmlTypes UmlType
        {
            get { return AllUmlTypes.StateMachine; }
        }
        
        /// <summary>
        /// Every property re-filters OwnedElements on each enumeration, so one element implementing
        /// several interfaces, such as a state that is also a vertex, appears in each matching
        /// list.
        /// </summary>
        public IEnumerable<IMyRegion> SubRegions { get { return OwnedElements.OfType<IMyRegion>(); } }
        public IEnumerable<IMyPseudostate> SubPseudoStates { get { return OwnedElements.OfType<IMyPseudostate>(); } }
        public IEnumerable<IMyState> SubStates { get { return OwnedElements.OfType<IMyState>(); } }
        public IEnumerable<IMyVertex> SubVertexes { get { return OwnedElements.OfType<IMyVertex>(); } }        
    }
}
