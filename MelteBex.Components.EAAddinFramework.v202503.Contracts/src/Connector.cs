/*
 * Data holder for a connector, with client and supplier ids, its diagram id, sequence number, and
 * type, subtype and stereotype strings, all on top of the named-element base.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class Connector : NamedElement
    {
        public string Alias { get; set; }
        public int ClientID { get; set; }
        public int DiagramID { get; set; }
        public string Notes { get; set; }
        public string MetaType { get; set; }
        public int SequenceNo { get; set; }
        public string Stereotype { get; set; }
        public string Subtype { get; set; }
        public int SupplierID { get; set; }
        public string Type { get; set; }
        public string StereotypeEx { get; set; }
        /// <summary>
        /// Sets ObjType to otConnector so that conversions carry the kind.
        /// </summary>
        public Connector()
        {
            ObjType = ObjectType.otConnector;
        }
    }
}
