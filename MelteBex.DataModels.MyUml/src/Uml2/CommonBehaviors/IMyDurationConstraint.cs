/*
 * Declares a duration constraint as an interval constraint with two boolean event flags, both
 * defaulting to false, and a duration-typed specification.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyDurationConstraint : IMyIntervalConstraint, IModelObject
    {
        [RA.DefaultValue(false)]
        [RA.Constraint(LowerBound = 0, UpperBound = 1)]
        bool FirstEvent
        {
            get;
            set;
        }
		
        [RA.DefaultValue(false)]
        [RA.Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        bool SecondEvent
        {
            get;
            set;
        }
		
        /// <summary>
        /// Redeclares Specification with the narrower IMyDurationInterval type, which hides the
        /// inherited IMyInterval member. A reference typed as IMyIntervalConstraint reaches only
        /// the inherited member, so implementers must supply both.
        /// </summary>
        [RA.Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyDurationInterval Specification
        {
            get;
            set;
        }
    }
}
