/*
 * Wraps an intermediate object as a framed-concern membership, reusing the constraint lookups of
 * its base class and reading or writing one stored enumeration value. The owned and referenced
 * concerns are the inherited constraints cast with as, so a constraint of another kind gives null.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;

namespace MelteBex.WeltaTro.Facade.SysML2;


public class MyFramedConcernMembership : MyRequirementConstraintMembership, IMyFramedConcernMembership
{
	///	<inheritdoc/>
	public MyFramedConcernMembership(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
	{
	}

	///	<inheritdoc/>
	public IMyConcernUsage OwnedConcern => this.OwnedConstraint as IMyConcernUsage;


	///	<inheritdoc/>
	public IMyConcernUsage ReferencedConcern => this.ReferencedConstraint as IMyConcernUsage;



	///	<inheritdoc/>
	public RequirementConstraintKind Kind
	{
		// Kind is looked up by property name plus a qualified type key, and the setter below must
		// use the same pair for a written value to be read back.
		get => this.IntermediateObject.GetPropertyValue<RequirementConstraintKind>("Kind", "MelteBex.DataModels.MySysML2::RequirementConstraintKind");
		// The setter stores the value as an invariant string and replaces IntermediateObject with
		// the object that AddOrUpdateProperty returns, so later reads go through that object.
		set => this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("Kind", "MelteBex.DataModels.MySysML2::RequirementConstraintKind", value.ToInvariantString());
	}
}
