/*
 * Identifies a write-link action by its UmlType. Its links and other behaviour come unchanged from
 * the base link-action class.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    internal class MyWriteLinkAction : MyLinkAction, IMyWriteLinkAction
    {
	    public MyWriteLinkAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

		public override AllUmlTypes UmlType => AllUmlTypes.WriteLinkAction;
	}
}
