/*
 * Declares the contract for elements that own behaviors, and offers them as a single derived,
 * read-only list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.ICommonalities
{
    /// <summary>
    /// OwnedBehaviors has no minimum size and carries a plain Property implementation attribute.
    /// The interface has no base type, so it can be added to other element types.
    /// </summary>
    [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Class(true)]
    public interface IBehaviorOwner 
    {
        /// <summary>
        /// OwnedBehaviors
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.Property)]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyBehavior> OwnedBehaviors{get;}
        
    }
}
