#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.UmlConstants;
#endif
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.Uml2.Diagrams;
#endif
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Diagrams;
#endif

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
		public MyFunctionBehavior(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{ 
		}

		public override AllUmlTypes UmlType => AllUmlTypes.FunctionBehavior;
	}
}
