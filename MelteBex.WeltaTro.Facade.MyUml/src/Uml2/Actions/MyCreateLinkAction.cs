/*
 * Wraps a stored model object as a create link action; it adds only the UML type to the write link
 * action base, and MyCreateLinkObjectAction derives from it to add a result pin.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    internal class MyCreateLinkAction : MyWriteLinkAction, IMyCreateLinkAction
    {
        public MyCreateLinkAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.CreateLinkAction;
    }
}
