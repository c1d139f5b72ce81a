#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.UmlConstants;
#endif
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.MyUml.Uml2.Diagrams;
#endif
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Diagrams;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	/// <summary>
	/// Generated UmlConstructor for MyLiteralInteger
	/// </summary>
	internal class MyLiteralInteger
		:  MyLiteralSpecification
		, IMyLiteralInteger
	{
		public MyLiteralInteger(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{ 
		}

		public override AllUmlTypes UmlType => AllUmlTypes.LiteralInteger;
		/// <summary>
		/// Kept as invariant text under "value"; a missing property reads as zero.
		/// </summary>
		public int Value { get => IntermediateObject.GetPropertyValue("value", "int", (int)default); set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("value", "int", value.ToInvariantString()); }
	}
}
