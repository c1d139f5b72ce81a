namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    /// <summary>
    /// Message holding information about the connector
    /// </summary>
    public class Connector : NamedElement
    {
        /// <summary>
        /// Alias attribute for the connector
        /// </summary>
        public string Alias { get; set; }
        /// <summary>
        /// Element ID of the element that is at one arrow end
        /// </summary>
        public int ClientID { get; set; }
        /// <summary>
        /// ID of the matching diagram for the connector
        /// </summary>
        public int DiagramID { get; set; }
        /// <summary>
        /// Associated notes
        /// </summary>
        /// <remarks>
        /// Formatted using RTF
        /// </remarks>
        public string Notes { get; set; }
        /// <summary>
        /// Metatype if applicable
        /// </summary>
        public string MetaType { get; set; }
        /// <summary>
        /// Custom sequence code attribute
        /// </summary>
        public int SequenceNo { get; set; }
        /// <summary>
        /// Extended stereotype attribute
        /// </summary>
        public string Stereotype { get; set; }
        /// <summary>
        /// Use of detailing, if supported by the API
        /// </summary>
        public string Subtype { get; set; }
        /// <summary>
        /// Element ID of the element that is at the other arrow end
        /// </summary>
        public int SupplierID { get; set; }
        /// <summary>
        /// Is the target of a collection
        /// </summary>
        /// <remarks>
        /// For example ControlFlow etc.
        /// </remarks>
        public string Type { get; set; }
        /// <summary>
        /// Extended stereotype attribute
        /// </summary>
        public string StereotypeEx { get; set; }

        /// <summary>
        /// Creates a new instance of the 
        /// <see cref="Connector"/> class
        /// </summary>
        public Connector()
        {
            // TypedObject requires each derived class to set ObjType in its constructor, and
            // ToIdItem and ToGuidItem copy it into lookup references, so a connector is always
            // tagged otConnector unless a caller overwrites the property later.
            ObjType = ObjectType.otConnector;
        }
    }
}
