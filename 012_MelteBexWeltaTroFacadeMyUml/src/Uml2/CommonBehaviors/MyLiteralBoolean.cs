using MelteBex.DataModels.MyUml.UmlConstants;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Diagrams;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Diagrams;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	/// <summary>
	/// Generated UmlConstructor for MyLiteralBoolean
	/// </summary>
	internal class MyLiteralBoolean
		:  MyLiteralSpecification
		, IMyLiteralBoolean
	{
		public MyLiteralBoolean(IIntermediateObject cue, IWeltaTroFacade cuf) : base(cue, cuf)
		{ 
		}

		public override AllUmlTypes UmlType => AllUmlTypes.modelelement_behaviorelement_valuespecification_literalspecification_literalboolean;
		/// <summary>
		/// Kept as invariant text under "value"; a missing property reads as false.
		/// </summary>
		public bool Value { get => IntermediateObject.GetPropertyValue("value", "bool", (bool)default); set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("value", "bool", value.ToInvariantString()); }
	}
}
