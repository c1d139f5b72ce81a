/*
 * Presents a wrapped intermediate object as a requirement usage. Most of its members are computed
 * on each read from the inherited membership lists: each filters one membership subtype, takes
 * that membership's owned element and passes the result through RemoveNull. Required and assumed
 * constraints come from the same owned requirement-constraint memberships and are separated only
 * by their Kind. ReqId is the one stored value; it lives as a property in the SysML2 intermediate
 * namespace.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MySysML;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MyRequirementUsage : MyConstraintUsage, IMyRequirementUsage
	{
	    public MyRequirementUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

	    /// <summary>
	    /// Actors, stakeholders and framed concerns are read from FeatureMembership, not
	    /// OwnedFeatureMembership, and the LINQ queries are deferred, so each enumeration reflects
	    /// the current memberships.
	    /// </summary>
	    public IEnumerable<IMyPartUsage> ActorParameter => FeatureMembership
	        .OfType<IMyActorMembership>().Select(x => x.OwnedActorParameter).RemoveNull();
	        
	    public IEnumerable<IMyPartUsage> StakeholderParameter => FeatureMembership
	        .OfType<IMyStakeholderMembership>().Select(x => x.OwnedStakeholderParameter).RemoveNull();
	        
	    public IEnumerable<IMyConcernUsage> FramedConcern => FeatureMembership
	        .OfType<IMyFramedConcernMembership>().Select(x => x.OwnedConcern).RemoveNull();
	        
	    /// <summary>
	    /// Takes the first definition that is a requirement definition and yields null when none
	    /// is.
	    /// </summary>
	    public IMyRequirementDefinition RequirementDefinition => Definition.OfType<IMyRequirementDefinition>().FirstOrDefault();
	    
	    /// <summary>
	    /// One string per documentation entry, taken from its Body and passed through RemoveNull.
	    /// </summary>
	    public IEnumerable<string> Text => Documentation.Select(x => x.Body).RemoveNull();
	    
	    /// <summary>
	    /// A membership whose Kind is Assumption lands in AssumedConstraint instead, so the two
	    /// lists never share a membership.
	    /// </summary>
	    public IEnumerable<IMyConstraintUsage> RequiredConstraint => OwnedFeatureMembership.OfType<IMyRequirementConstraintMembership>()
	        .Where(x => x.Kind == RequirementConstraintKind.Requirement)
	        .Select(x => x.OwnedConstraint).RemoveNull();

	    /// <summary>
	    /// Yields null when no subject membership exists; only the first one is used if several do.
	    /// </summary>
	    public IMyUsage SubjectParameter => FeatureMembership.OfType<IMySubjectMembership>().FirstOrDefault()?.OwnedSubjectParameter;
	    
	    public IEnumerable<IMyConstraintUsage> AssumedConstraint => OwnedFeatureMembership.OfType<IMyRequirementConstraintMembership>()
	        .Where(x => x.Kind == RequirementConstraintKind.Assumption)
	        .Select(x => x.OwnedConstraint).RemoveNull();

	    public string ReqId
	    {
	        get
	        {
	            return IntermediateObject.GetPropertyValue("http://www.omg.org/spec/SysML/20230201/SysML2Intermediate"
	                , "reqId");
	        }
	        set
	        {
	            // AddOrUpdateProperty's result is assigned back to IntermediateObject, so a later
	            // get reads the new value.
	            IntermediateObject = IntermediateObject
	                .AddOrUpdateProperty("http://www.omg.org/spec/SysML/20230201/SysML2Intermediate", "reqId", value.ToInvariantString());
	        }
	    }
	}
}
