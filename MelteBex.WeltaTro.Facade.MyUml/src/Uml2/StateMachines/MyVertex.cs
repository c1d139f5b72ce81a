/*
 * Base for state machine vertexes: it narrows inherited edges to transitions and locates the
 * enclosing state machine through its ancestors.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines
{
    internal class MyVertex : MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes.MyNamedElement, IMyVertex

    {
        /// <summary>
        /// Edges that are not transitions are dropped from both lists.
        /// </summary>
        public IEnumerable<IMyTransition> Outgoings { get { return base.Outgoings.OfType<IMyTransition>(); } }
        public IEnumerable<IMyTransition> Incomings { get { return base.Incomings.OfType<IMyTransition>(); } }
        public MyVertex(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        
        /// <summary>
        /// Computed on each read rather than stored, so re-parenting the vertex changes the result.
        /// </summary>
        public IMyStateMachine StateMachine { get { return this.GetFirstAncestorOfType<IMyStateMachine>(); } }

    }
}
