using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    /// <summary>
    /// Message end presented as a gate. It inherits everything from MyMessageEnd and only reports
    /// UMT_GATE.
    /// </summary>
    internal class MyGate : MyMessageEnd, IMyGate
    {
        #region Overrides of MyMessageEnd

        public MyGate(IIntermediateObject intermediateObject, IWeltaTroFacade model) : base(intermediateObject, model) { }
        /// <summary>
        /// Die Property FacadeTypeName kapselt die einzelnen Facades und liefert den spezifischen UmlType
        /// </summary>
        public override MelteBex.DataModels.MyUml.Uml2.AllUmlTypes UmlType { get { return MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.Gate; } }
        #endregion
    }
}
