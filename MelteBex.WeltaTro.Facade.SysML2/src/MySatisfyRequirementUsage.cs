/*
 * Treats a requirement usage as a satisfy statement. AssertedConstraint picks the asserted
 * constraint from the referenced feature target, and SatisfiedRequirement narrows it to a
 * requirement. SatisfyingFeature finds the feature bound to the subject parameter through an owned
 * binding connector. Negation is stored in the intermediate object, hiding the inherited flag.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MySysML;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.SysML2
{
	public class MySatisfyRequirementUsage : MyRequirementUsage, IMySatisfyRequirementUsage
	{
	    public MySatisfyRequirementUsage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
	    
		/// <summary>
		/// With no referenced target, AssertedConstraint returns this object, so the usage reports
		/// itself as the satisfied requirement.
		/// </summary>
		public IMyRequirementUsage SatisfiedRequirement => AssertedConstraint as IMyRequirementUsage;
		
	    /// <summary>
	    /// Given a connector relating the subject S and a feature F, the result is F. Connectors
	    /// that do not touch S are skipped, and the first connector that yields a feature wins.
	    /// </summary>
	    public IMyFeature SatisfyingFeature => OwnedMember.OfType<IMyBindingConnector>()
	        .Where(x => x.RelatedElement.Contains(SubjectParameter))
	        .Select(x => x.RelatedElement.FirstOrDefault(element => element != SubjectParameter))
	        .OfType<IMyFeature>().FirstOrDefault();
	
	    public IMyConstraintUsage AssertedConstraint
	    {
	        get
	        {
	            // ReferencedFeatureTarget() is evaluated up to three times here. A target that is
	            // not a constraint usage gives null rather than this.
	            if (ReferencedFeatureTarget() == null)
	            {
	                return this;
	            }
	
	            if (ReferencedFeatureTarget().OclIsKindOf<IMyConstraintUsage>())
	            {
	                return ReferencedFeatureTarget().OclAsType<IMyConstraintUsage>();
	            }
	            return null;
	        }
	    }
	
	    public new bool IsNegated
	    {
	        get
	        {
	            // Defaults to false when the property is absent.
	            return IntermediateObject.GetPropertyValue("http://www.omg.org/spec/SysML/20230201/SysML2Intermediate"
	                , "isNegated", false);
	        }
	        set
	        {
	            IntermediateObject = IntermediateObject
	                .AddOrUpdateProperty("http://www.omg.org/spec/SysML/20230201/SysML2Intermediate", "isNegated", value.ToInvariantString());
	        }
	    }
	}
}
