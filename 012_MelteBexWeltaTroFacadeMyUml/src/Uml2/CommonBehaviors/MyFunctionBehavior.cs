using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	/// <summary>
	/// Generated UmlConstructor for MyFunctionBehavior
	/// </summary>
	internal class MyFunctionBehavior
		:  MyOpaqueBehavior
		, IMyFunctionBehavior
	{
		/// <summary>
		/// Behaves as its opaque behaviour base; only the type tag differs.
		/// </summary>
		public MyFunctionBehavior(IIntermediateObject cue, IWeltaTroFacade cuf) : base(cue, cuf)
		{ 
		}

		public override AllUmlTypes UmlType => AllUmlTypes.FunctionBehavior;
	}
}
