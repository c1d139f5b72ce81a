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
    /// Read-self action: its only extra member is the result pin.
    /// </summary>
    internal class MyReadSelfAction : MyAction, IMyReadSelfAction
    {
        public MyReadSelfAction (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base (intermediateObject, facade)
        {
        }
        public override AllUmlTypes UmlType
        {
            get
            {
                return AllUmlTypes.ReadSelfAction ;
            }
        }
        /// <summary>
        /// Result pin, found through the non-nullable lookup; the setter writes under another key.
        /// </summary>
        public IMyOutputPin Result
        {
            get
            {
                return GetSingleReference <IMyOutputPin>("LL:rEt3XMdXPp9h");
            }
            set
            {
                AddReference ("LL:r3DPQ152D611", value);
            }
        }
    }
}
