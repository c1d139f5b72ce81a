/*
 * Data holder for a model element: alias; classifier, package and parent ids; status, type and
 * stereotype strings; lock and composite flags; and GuidCollections for child attributes,
 * connectors, diagrams, elements and methods.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class Element : NamedElement
    {

        public string Alias { get; set; }

        /// <summary>
        /// The GuidCollection properties start as null, unlike the lists in Diagram, so check them
        /// before use.
        /// </summary>
        public GuidCollection Attributes { get; set; }

        public int ClassifierID { get; set; }

        public GuidCollection Connectors { get; set; }

        public GuidCollection Diagrams { get; set; }

        public GuidCollection Elements { get; set; }

        public string Notes { get; set; }

        public string MetaType { get; set; }

        public GuidCollection Methods { get; set; }

        public int PackageID { get; set; }

        public int ParentID { get; set; }

        public string Status { get; set; }

        public string Stereotype { get; set; }

        public int Subtype { get; set; }

        public string Type { get; set; }

        public string UTCModified { get; set; }

        public string UTCCreated { get; set; }

        public bool Locked { get; set; }

        public string StereotypeEx { get; set; }

        public bool IsComposite { get; set; }

        public string CompositeDiagram { get; set; }

        public Element()
        {
            ObjType = ObjectType.otElement;
        }
    }
}
