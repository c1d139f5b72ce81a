/*
 * Views a requirement-constraint membership as one that verifies a requirement, and stores its
 * kind as a property of the wrapped intermediate object.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyRequirementVerificationMembership : MyRequirementConstraintMembership, IMyRequirementVerificationMembership
	{
	    public MyRequirementVerificationMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

		/// <summary>
		/// Both casts use as, so either property is null when the constraint is not a requirement
		/// usage.
		/// </summary>
		public IMyRequirementUsage VerifiedRequirement => ReferencedConstraint as IMyRequirementUsage;
		
		public IMyRequirementUsage OwnedRequirement => OwnedConstraint as IMyRequirementUsage;
		
		public RequirementConstraintKind Kind
		{
		    get
		    {
		        // The stored string is read back through the generic overload to give the enum
		        // value.
		        return IntermediateObject.GetPropertyValue<RequirementConstraintKind>("http://www.omg.org/spec/SysML/20230201/SysML2Intermediate", "kind");
		    }
	
		    set
		    {
		        // The enum is written in invariant string form, which the getter above parses
		        // back.
		        IntermediateObject = IntermediateObject
		            .AddOrUpdateProperty("http://www.omg.org/spec/SysML/20230201/SysML2Intermediate", "kind", value.ToInvariantString());
		    }
		}
	}
}
