/*
 * Declares one end of a connection, and gives the connectable element that the end attaches to.
 */
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.ICommonalities
{
    /// <summary>
    /// ConnectedElement is optional (0..1), derived and read-only, and is mapped as a reference
    /// property named ConnectedObject, so an end may report no element.
    /// </summary>
    [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Class(true)]
    public interface IConnectionEnd 
    {
        /// <summary>
        /// ConnectedElement
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.ReferenceProperty, "ConnectedObject")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true, IsReadOnly = true)]
        IConnectable ConnectedElement{get;}
        
    }
}
