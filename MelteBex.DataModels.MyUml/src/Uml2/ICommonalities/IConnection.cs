/*
 * Declares the contract for a connection, and exposes its ends and the information flows that
 * abstract it. OwnedEnds comes from the expression MyUmlElement.GetOwnedEnds(this), which hands
 * the connection itself to that helper. Abstractions is mapped as a reference property named
 * InformationFlowAbstraction.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.ICommonalities
{
    /// <summary>
    /// Both lists are read-only with no minimum size, and only OwnedEnds is flagged derived.
    /// </summary>
    [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Class(true)]
    public interface IConnection 
    {
        /// <summary>
        /// OwnedEnds
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.DerivedFromProperty, "MyUmlElement.GetOwnedEnds(this)")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IConnectionEnd> OwnedEnds{get;}
        

        /// <summary>
        /// Abstractions
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.ReferenceProperty, "InformationFlowAbstraction")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<MelteBex.DataModels.MyUml.Uml2.InformationFlows.IMyInformationFlow> Abstractions{get;}
        
    }
}
