/*
 * Declares an opaque behavior that inherits from both a behavior and a class. It exposes body
 * texts and their languages as read-only string sequences.
 */
namespace MelteBex.DataModels.MyUml.Uml2.CommonBehaviors
{
    using System.Collections;
    using System.Collections.Generic;
    using MelteBex.DataModels.WeltaTro.MetaData;
    using RA = MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
	
	public partial interface IMyOpaqueBehavior : IMyBehavior, Uml2.Classes.IMyClass, IModelObject
    {
        /// <summary>
        /// Bodies and Languages are independent sequences, and nothing in this interface ties their
        /// lengths or order together. Only getters are declared, so neither sequence can be
        /// replaced here.
        /// </summary>
        [RA.DefaultValue("")]
        [RA.Customize("Body")]
        [RA.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<string> Bodies
        {
            get;
        }
		
        [RA.DefaultValue("")]
        [RA.Customize("Language")]
        [RA.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<string> Languages
        {
            get;
        }
    }
}
