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
	/// Generated UmlConstructor for MyLiteralString
	/// </summary>
	internal class MyLiteralString
		:  MyLiteralSpecification
		, IMyLiteralString
	{
		public MyLiteralString(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{ 
		}

		public override AllUmlTypes UmlType => AllUmlTypes.LiteralString;
		/// <summary>
		/// A missing value reads as the empty string, not null.
		/// </summary>
		public string Value { get => IntermediateObject.GetPropertyValue("value", "string", string.Empty); set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("value", "string", value.ToInvariantString()); }
	}
}
