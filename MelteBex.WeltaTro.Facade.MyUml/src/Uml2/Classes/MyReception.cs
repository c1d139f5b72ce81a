using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.WeltaTro.ModelTyping.UmlMetaData;
#endif
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
	/// <summary>
	/// Wraps a stored reception record; the received signal is held as a single reference.
	/// </summary>
	class MyReception : MyBehavioralFeature, IMyReception
	{
		public MyReception(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.Reception;
		public IMySignal Signal
		{
			// Uses the non-nullable reference accessor, unlike the nullable lookups used elsewhere
			// for optional references.
			get => GetSingleReference<IMySignal>(UmlMetaData2.UmlReception.signal);
			set => AddReference(UmlMetaData2.UmlReception.signal, value);
		} 
	}
}
