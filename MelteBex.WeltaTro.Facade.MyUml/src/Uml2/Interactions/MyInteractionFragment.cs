/*
 * Common base for the interaction fragment facades. It adds nothing to the named element and
 * declares no UML type of its own, and subclasses supply UmlType.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    internal class MyInteractionFragment : MyNamedElement, IMyInteractionFragment
    {
        #region Overrides of MyNamedElement

        public MyInteractionFragment(IIntermediateObject intermediateObject, IWeltaTroFacade model) : base(intermediateObject, model) { }
        #endregion

    }
}
