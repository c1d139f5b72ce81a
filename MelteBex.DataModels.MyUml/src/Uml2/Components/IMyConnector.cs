/*
 * Declares a connector as a feature that also carries the named-connector base, and exposes its
 * ends and a kind. Ends is read-only and derived, and its Implementation attribute maps it as a
 * reference property named ConnectorEnd.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml.Uml2.Components
{
    /// <summary>
    /// Ends has a lower bound of 2, so a well-formed connector links at least two connector ends,
    /// with uint.MaxValue as its upper bound. Kind is required and defaults to None.
    /// </summary>
    public interface IMyConnector : MelteBex.DataModels.MyUml.Uml2.Classes.IMyFeature, MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyNamedConnectorBase 
    {
        /// <summary>
        /// Ends
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Implementation(MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.ImplementationType.ReferenceProperty, "ConnectorEnd")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 2, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<MelteBex.DataModels.MyUml.Uml2.CompositeStructure.IMyConnectorEnd> Ends{get;}

        /// <summary>
        /// Kind
        /// </summary>
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.DefaultValue("None")]
        [MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes.Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
        ConnectorKind Kind{get; set;}
        
    }
}
