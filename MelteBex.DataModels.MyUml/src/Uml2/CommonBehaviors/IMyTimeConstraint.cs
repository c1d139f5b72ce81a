/*
 * Declares a time constraint with one optional first-event flag defaulting to false. Its
 * Specification hides the inherited interval member with a time-interval type, so implementers
 * must supply both.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyTimeConstraint : IMyIntervalConstraint, IModelObject
    {
        [RA.DefaultValue(false)]
        [RA.Constraint(LowerBound = 0, UpperBound = 1)]
        bool FirstEvent
        {
            get;
            set;
        }
		
        [RA.Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyTimeInterval Specification
        {
            get;
            set;
        }
    }
}
