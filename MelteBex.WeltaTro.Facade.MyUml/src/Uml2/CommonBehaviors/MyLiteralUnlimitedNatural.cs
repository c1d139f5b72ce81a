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
	/// Generated UmlConstructor for MyLiteralUnlimitedNatural
	/// </summary>
	internal class MyLiteralUnlimitedNatural
		:  MyLiteralSpecification
		, IMyLiteralUnlimitedNatural
	{
		public MyLiteralUnlimitedNatural(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{ 
		}

		public override AllUmlTypes UmlType => AllUmlTypes.LiteralUnlimitedNatural;
		/// <summary>
		/// Same "value" key and int type as the integer literal; a missing value reads as zero.
		/// </summary>
		public int Value { get => IntermediateObject.GetPropertyValue("value", "int", (int)default); set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("value", "int", value.ToInvariantString()); }
	}
}
