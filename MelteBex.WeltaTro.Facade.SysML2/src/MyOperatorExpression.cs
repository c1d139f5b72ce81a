/*
 * Stores an operator expression's Operator string on the intermediate object and uses it to look
 * up the type the expression instantiates.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using static MelteBex.DataModels.MySysML2.OclExtensions;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MySysML;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyOperatorExpression : MyInvocationExpression, IMyOperatorExpression
	{
		 public MyOperatorExpression(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
		
		public IMyType InstantiatedType()
		{
			// Tries three prefixes in order, each joined with the operator between two fixed
			// pieces. It keeps only lookups that found a membership with a member element and
			// returns the first such element if it is a type, otherwise null.
			return new[]{idx(30354),idx(30391),idx(30373)}.Select(_self => ResolveGlobal(_self + idx(30062) + Operator + idx(30161))).Where(_self => _self != null && _self.MemberElement != null).Select(_self => _self.MemberElement).RemoveNull().FirstOrDefault() as IMyType;
		}
		public string Operator
		{
			get
			{
				return IntermediateObject.GetPropertyValue(idx(30463),idx(29978),(string)null);
			}
			set
			{
				IntermediateObject = IntermediateObject.AddOrUpdateProperty(idx(29957),idx(30025),value.ToInvariantString());
			}
		}
	}
}
