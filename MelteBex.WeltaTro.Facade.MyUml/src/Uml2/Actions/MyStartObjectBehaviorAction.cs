using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    /// <summary>
    /// Call action that starts the behavior of the given object.
    /// </summary>
    internal class MyStartObjectBehaviorAction : MyCallAction, IMyStartObjectBehaviorAction
    {
        public MyStartObjectBehaviorAction (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base (intermediateObject, facade)
        {
        }
        public override AllUmlTypes UmlType
        {
            get
            {
                return AllUmlTypes.StartObjectBehaviorAction ;
            }
        }
        /// <summary>
        /// Input pin giving the object whose behavior starts; read and write keys differ.
        /// </summary>
        public IMyInputPin Object
        {
            get
            {
                return GetSingleReference <IMyInputPin>("LL:sqZVshfzcykU");
            }
            set
            {
                AddReference ("LL:iSIPE9aFVeSb", value);
            }
        }
    }
}
