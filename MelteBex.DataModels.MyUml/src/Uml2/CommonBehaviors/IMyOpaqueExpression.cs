/*
 * Declares an opaque expression value with body and language string sequences. Unlike the opaque
 * behavior's sequences, these have setters and no read-only flag.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using System.Collections;
    using System.Collections.Generic;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyOpaqueExpression : IMyValueSpecification, IModelObject
    {
        [RA.DefaultValue("")]
        [RA.Customize("Body")]
        [RA.Constraint(LowerBound = 0, UpperBound = uint.MaxValue)]
        IEnumerable<string> Bodies
        {
            get;
            set;
        }
		
        /// <summary>
        /// Declared separately from Bodies, with no constraint in this interface linking the two
        /// lengths.
        /// </summary>
        [RA.DefaultValue("")]
        [RA.Customize("Language")]
        [RA.Constraint(LowerBound = 0, UpperBound = uint.MaxValue)]
        IEnumerable<string> Languages
        {
            get;
            set;
        }
    }
}
