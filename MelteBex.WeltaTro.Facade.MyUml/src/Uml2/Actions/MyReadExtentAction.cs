using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    /// <summary>
    /// Read-extent action: one classifier and one result pin.
    /// </summary>
    internal class MyReadExtentAction : MyAction, IMyReadExtentAction
    {
        public MyReadExtentAction (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base (intermediateObject, facade)
        {
        }
        public override AllUmlTypes UmlType
        {
            get
            {
                return AllUmlTypes.ReadExtentAction ;
            }
        }
        /// <summary>
        /// The read and write keys differ, so a value just set may not be what the getter returns.
        /// </summary>
        public IMyClassifier Classifier
        {
            get
            {
                return GetSingleReference <IMyClassifier>("LL:celleft1");
            }
            set
            {
                AddReference ("LL:celright1", value);
            }
        }
        /// <summary>
        /// Result pin, found through the non-nullable lookup.
        /// </summary>
        public IMyOutputPin Result
        {
            get
            {
                return GetSingleReference <IMyOutputPin>("LL:rfault1");
            }
            set
            {
                AddReference ("LL:rtailoff1", value);
            }
        }
    }
}
