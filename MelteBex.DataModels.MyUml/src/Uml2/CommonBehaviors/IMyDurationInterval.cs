/*
 * Narrows an interval so that both required bounds are durations. The bounds reuse the ValueMin
 * and ValueMax connection names of the general interval.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyDurationInterval : IMyInterval, IMyValueSpecification, IModelObject
    {
        /// <summary>
        /// Hides IMyInterval.Min, so an implementing class must provide both this duration-typed
        /// member and the inherited one.
        /// </summary>
        [RA.Implementation(RA.ImplementationType.Connect, "ValueMin")]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        IMyDuration Min
        {
            get;
            set;
        }
		
        [RA.Implementation(RA.ImplementationType.Connect, "ValueMax")]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        IMyDuration Max
        {
            get;
            set;
        }
    }
}
