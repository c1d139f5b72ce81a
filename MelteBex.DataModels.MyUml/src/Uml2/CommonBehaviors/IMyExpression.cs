/*
 * Declares an expression as a symbol, defaulting to an empty string, plus a derived list of
 * operand value specifications.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using System.Collections;
    using System.Collections.Generic;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyExpression : IMyValueSpecification, IModelObject
    {
        [RA.DefaultValue("")]
        [RA.Constraint(LowerBound = 0, UpperBound = 1)]
        string Symbol
        {
            get;
            set;
        }
		
        /// <summary>
        /// Has only a getter and an unbounded upper bound, so callers cannot assign a new operand
        /// sequence through this interface.
        /// </summary>
        [RA.Implementation(RA.ImplementationType.Concatenate)]
        [RA.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMyValueSpecification> Operands
        {
            get;
        }
    }
}
