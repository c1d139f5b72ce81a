/*
 * Declares a constraint whose required, derived specification is an interval. The duration and
 * time constraints hide this member with narrower interval types.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyIntervalConstraint : Uml2.Classes.IMyConstraint, IModelObject
    {
        [RA.Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        IMyInterval Specification
        {
            get;
            set;
        }
    }
}
