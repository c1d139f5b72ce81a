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
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors
{
	/// <summary>
	/// Generated UmlConstructor for MyExpression
	/// </summary>
	internal class MyExpression
		:  MyValueSpecification
		, IMyExpression
	{
		public override string ValueString
		{
			get
			{
				// Operands render in owned-element order, joined by ", "; an expression with no
				// value operands yields an empty string here.
				var operands = string.Join(", ", Operands.Select(operand => operand.ValueString));
				if (!string.IsNullOrEmpty(operands))
				{
					// Example: symbol "+" with operands "1" and "2" gives "+ (1, 2)".
					return Symbol + " (" + operands + ")";
				}

				// Without operands only the symbol is shown, which is empty when none is stored.
				return Symbol;
			}
		}
		public MyExpression(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
		{ 
		}

		public override AllUmlTypes UmlType => AllUmlTypes.Expression;
		public string Symbol { get => IntermediateObject.GetPropertyValue("symbol", "string", string.Empty); set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("symbol", "string", value.ToInvariantString()); }
		/// <summary>
		/// Every owned value specification counts as an operand; other owned elements are skipped.
		/// </summary>
		public IEnumerable<IMyValueSpecification> Operands => OwnedElements.OfType<IMyValueSpecification>();
	}
}
