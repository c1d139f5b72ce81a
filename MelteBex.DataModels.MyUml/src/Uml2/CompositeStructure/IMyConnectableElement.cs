/*
 * Declares an element that connector ends can attach to, and exposes those ends as a read-only
 * list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.CompositeStructure
{
    /// <summary>
    /// This Ends list, unlike a connector's Ends, is not flagged derived and has a lower bound of
    /// 0, so an element with no attached ends still meets its bounds.
    /// </summary>
    [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Class(true)]
    public interface IMyConnectableElement : MelteBex.DataModels.MyUml.Uml2.Classes.IMyTypedElement 
    {
        /// <summary>
        /// Ends
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyConnectorEnd> Ends{get;}
        
    }
}
