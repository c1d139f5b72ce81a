/*
 * Declares a classifier with internal structure: its roles, its parts and the connectors it owns.
 * All three are derived, read-only lists with no minimum size. Roles hold connectable elements,
 * parts hold properties, and owned connectors use the connector type from the Components
 * namespace.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.CompositeStructure
{
    /// <summary>
    /// Roles and OwnedConnectors carry a plain Property implementation attribute, while Parts
    /// carries none. A lower bound of 0 on each list means a classifier with no roles, parts or
    /// connectors still meets its bounds.
    /// </summary>
    [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Class(true)]
    public interface IMyStructuredClassifier : MelteBex.DataModels.MyUml.Uml2.Classes.IMyClassifier 
    {
        /// <summary>
        /// Roles
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.Property)]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMyConnectableElement> Roles{get;}
        

        /// <summary>
        /// Parts
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<MelteBex.DataModels.MyUml.Uml2.Classes.IMyProperty> Parts{get;}
        

        /// <summary>
        /// OwnedConnectors
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.Property)]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<MelteBex.DataModels.MyUml.Uml2.Components.IMyConnector> OwnedConnectors{get;}
        
    }
}
