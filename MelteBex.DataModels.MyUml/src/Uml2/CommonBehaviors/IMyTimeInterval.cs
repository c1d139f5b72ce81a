/*
 * Narrows an interval so that both required bounds are time expressions, reusing the ValueMin and
 * ValueMax connection names.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyTimeInterval : IMyInterval, IMyValueSpecification, IModelObject
    {
        /// <summary>
        /// Hides IMyInterval.Min, so callers holding an IMyInterval reference see the inherited
        /// member and implementers must supply both.
        /// </summary>
        [RA.Implementation(RA.ImplementationType.Connect, "ValueMin")]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        IMyTimeExpression Min
        {
            get;
            set;
        }
		
        [RA.Implementation(RA.ImplementationType.Connect, "ValueMax")]
        [RA.Constraint(LowerBound = 1, UpperBound = 1)]
        IMyTimeExpression Max
        {
            get;
            set;
        }
    }
}
