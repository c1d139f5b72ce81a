/*
 * Holds a select expression's operator as a plain string property under the KerML-text namespace
 * of the wrapped intermediate object.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MySelectExpression : MyOperatorExpression, IMySelectExpression
	{
	    public MySelectExpression(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
	    
	    public string Operator
	    {
	        get
	        {
	            // This uses the KerML-text namespace, unlike the SysML2 intermediate namespace the
	            // other stored properties here use.
	            return IntermediateObject.GetPropertyValue("http://omg.org/spec/KerML/20230201/KerML-text", "operator");
	        }
	        set
	        {
	            // Reassigning IntermediateObject keeps the updated object for later reads.
	            IntermediateObject = IntermediateObject
	                .AddOrUpdateProperty("http://omg.org/spec/KerML/20230201/KerML-text", "operator", value.ToInvariantString());
	        }
	    }
	}
}
