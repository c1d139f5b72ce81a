/*
 * Declares the contract for elements that connections attach to, and exposes incoming, outgoing
 * and all connections as three derived, read-only lists. Deployment targets and artifacts filter
 * Connections by type to get their deployments and manifestations.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.ICommonalities
{
    /// <summary>
    /// None of the three lists has a minimum size, so an element with no connections gives empty
    /// lists.
    /// </summary>
    [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Class(true)]
    public interface IConnectable 
    {
        /// <summary>
        /// Incomings
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IConnection> Incomings{get;}
        

        /// <summary>
        /// Outgoings
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IConnection> Outgoings{get;}
        

        /// <summary>
        /// Connections
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IConnection> Connections{get;}
        
    }
}
