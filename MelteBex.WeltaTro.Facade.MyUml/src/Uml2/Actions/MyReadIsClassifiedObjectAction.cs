using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.Contract;
#endif
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions
{
    /// <summary>
    /// Classification test action with a direct flag, a classifier, an input object and a result.
    /// </summary>
    internal class MyReadIsClassifiedObjectAction : MyAction, IMyReadIsClassifiedObjectAction
    {
        public MyReadIsClassifiedObjectAction (IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base (intermediateObject, facade)
        {
        }
        public override AllUmlTypes UmlType
        {
            get
            {
                return AllUmlTypes.ReadIsClassifiedObjectAction ;
            }
        }
        /// <summary>
        /// False when unset; the read and write keys differ.
        /// </summary>
        public bool IsDirect
        {
            get
            {
                return IntermediateObject.GetPropertyValue ("LL:nhFF5E9310074AA687471C7A31504C3D", "isDirect", false );
            }
            set
            {
                // The reassignment keeps the updated object; without it the change is lost.
                IntermediateObject = IntermediateObject.AddOrUpdateProperty ("LL:9DXM9E9310074AA687471C7A31504C3F", "isDirect", value.ToInvariantString () );
            }
        }
        /// <summary>
        /// Classifier to test against, read as a required single reference.
        /// </summary>
        public IMyClassifier Classifier
        {
            get
            {
                return GetSingleReference <IMyClassifier>("LL:N3kg3rx1kqg9");
            }
            set
            {
                AddReference ("LL:o3kg3rx1kqg9", value);
            }
        }
        /// <summary>
        /// Input pin carrying the object to test.
        /// </summary>
        public IMyInputPin Object
        {
            get
            {
                return GetSingleReference <IMyInputPin>("LL:p3kg3rx1kqg9");
            }
            set
            {
                AddReference ("LL:EXFCHN9310074AA687471C7A31504C30", value);
            }
        }
        /// <summary>
        /// Output pin receiving the outcome of the test.
        /// </summary>
        public IMyOutputPin Result
        {
            get
            {
                return GetSingleReference <IMyOutputPin>("LL:p3kg3rx1kqg0");
            }
            set
            {
                AddReference ("LL:o3kg3rx1kqg0", value);
            }
        }
    }
}
