/*
 * Read-only contract for a connector with its source and target ends, the relationship it realizes
 * and the classifiers that flow over it, on top of IReference's four elements.
 */
using System.Collections.Generic;

namespace MelteBex.WeltaTro.References.DataModels
{
    public interface IConnectorWithRealizedInformationFlows : IReference
    {
        /// <summary>
        /// A sequence rather than one item, so one connector can carry several classifiers, or
        /// none.
        /// </summary>
        IEnumerable<MelteBex.DataModels.MyUml.Uml2.Classes.IMyClassifier> InformationItems { get; }
        
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyRelationship RealizedInformationFlow { get; }
        
        MelteBex.DataModels.MyUml.Uml2.ICommonalities.IConnection Connector { get; }
        
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement ConnectorSource { get; }
        
        MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement ConnectorTarget { get; }
    }
}
