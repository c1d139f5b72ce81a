/*
 * Declares an interval of two required value specifications connected as ValueMin and ValueMax.
 * The duration and time intervals reuse these connection names when they narrow the bound types.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyInterval : IMyValueSpecification, IModelObject
    {
        [RA.Implementation(RA.ImplementationType.Connect, "ValueMin")]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        IMyValueSpecification Min
        {
            get;
            set;
        }
		
        [RA.Implementation(RA.ImplementationType.Connect, "ValueMax")]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        IMyValueSpecification Max
        {
            get;
            set;
        }
    }
}
