/*
 * Declares a time expression with the same members as a duration: unbounded, read-only
 * observations and an optional derived expression.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using System.Collections;
    using System.Collections.Generic;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyTimeExpression : IMyValueSpecification, IModelObject
    {
        [RA.Implementation(RA.ImplementationType.Connect, "Observation")]
        [RA.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyObservation> Observations
        {
            get;
        }
		
        /// <summary>
        /// Lower bound 0 makes Expression optional, so a time expression may carry no expression at
        /// all.
        /// </summary>
        [RA.Implementation(RA.ImplementationType.Concatenate)]
        [RA.Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyValueSpecification Expression
        {
            get;
            set;
        }
    }
}
