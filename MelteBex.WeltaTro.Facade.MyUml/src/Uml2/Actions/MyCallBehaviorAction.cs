/*
 * Narrows the call action base to calls of a behavior; the synchronous flag and the results come
 * from the base, and this type adds its UML type and a behavior reference.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    internal class MyCallBehaviorAction : MyCallAction, IMyCallBehaviorAction
    {
        public MyCallBehaviorAction(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.CallBehaviorAction;

        public IMyBehavior Behavior
        {
            // The behavior is read through the single-reference lookup, not the nullable one.
            get => GetSingleReference<IMyBehavior>("behavior");
            set => AddReference("behavior", value);
        }
    }
}
