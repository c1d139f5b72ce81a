using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
#if OTHER_VERSION // GenericTypesQueries exists nowhere
using static MelteBex.DataModels.WeltaTro.MetaData.GenericTypesQueries;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	
	internal class MyCallEvent : MyEvent, IMyCallEvent
	{
		public MyCallEvent(IIntermediateObject intermediateObject, IWeltaTroFacade owningFacade)
			: base(intermediateObject, owningFacade)
		{
		}

		public override AllUmlTypes UmlType => AllUmlTypes.CallEvent;

		public IMyOperation Operation
		{
			// Unlike the nullable lookups elsewhere, this read expects exactly one operation to be
			// referenced.
			get => GetSingleReference<IMyOperation>(UMR.Uml2.Operation);
			set => AddReference(UMR.Uml2.Operation, value);
		}
	}
}
