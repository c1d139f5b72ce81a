/*
 * Presents a stored item as a continuation fragment. It adds no links or properties of its own: it
 * only reports Continuation as its UML type and passes the stored object and model to the base
 * fragment constructor.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    internal class MyContinuation : MyInteractionFragment, IMyContinuation
    {
        #region Overrides of MyInteractionFragment

        public MyContinuation(IIntermediateObject intermediateObject, IWeltaTroFacade model) : base(intermediateObject, model) { }
        /// <summary>
        /// Die Property FacadeTypeName kapselt die einzelnen Facades und liefert den spezifischen UmlType
        /// </summary>
        public override MelteBex.DataModels.MyUml.Uml2.AllUmlTypes UmlType { get { return MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.Continuation; } }
        #endregion
    }
}
