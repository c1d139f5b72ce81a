using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	/// <summary>
	/// Generated UmlConstructor for MyLiteralNull
	/// </summary>
	internal class MyLiteralNull
		:  MyLiteralSpecification
		, IMyLiteralNull
	{
		/// <summary>
		/// Always shows "null", whatever is stored under "value".
		/// </summary>
		public override string ValueString => "null";
		public MyLiteralNull(IIntermediateObject cue, IWeltaTroFacade cuf) : base(cue, cuf)
		{ 
		}

		public override AllUmlTypes UmlType => AllUmlTypes.LiteralNull;
	}
}
