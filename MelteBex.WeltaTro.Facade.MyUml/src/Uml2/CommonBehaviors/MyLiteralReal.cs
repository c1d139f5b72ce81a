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
	/// Generated UmlConstructor for MyLiteralReal
	/// </summary>
	internal class MyLiteralReal
		:  MyLiteralSpecification
		, IMyLiteralReal
	{
		public MyLiteralReal(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{ 
		}

		public override AllUmlTypes UmlType => AllUmlTypes.LiteralReal;
		/// <summary>
		/// Invariant text keeps the decimal separator independent of culture; a missing value reads
		/// as zero.
		/// </summary>
		public double Value { get => IntermediateObject.GetPropertyValue("value", "double", (double)default); set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("value", "double", value.ToInvariantString()); }
	}
}
