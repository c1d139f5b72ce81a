using System.Collections.Generic;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    /// <summary>
    /// Message holding information about a diagram
    /// </summary>
    public class Diagram : NamedElement
    {
        /// <summary>
        /// The list starts out empty rather than null, so callers can read or add connector IDs
        /// right away; the setter still accepts null, and then reads return null.
        /// </summary>
        private IList<int> _DiagramLinks = new List<int>();

        /// <summary>
        /// Links on the diagram (connectors)
        /// </summary>
        public IList<int> DiagramLinks { get => _DiagramLinks; set => _DiagramLinks = value; }

        /// <summary>
        /// Like DiagramLinks, it starts as an empty list, so an unpopulated message enumerates as
        /// zero objects instead of throwing; the setter can still replace it with null.
        /// </summary>
        private IList<int> _DiagramObjects = new List<int>();

        /// <summary>
        /// Objects on the diagram 
        /// </summary>
        public IList<int> DiagramObjects { get => _DiagramObjects; set => _DiagramObjects = value; }
        /// <summary>
        /// Notes attribute
        /// </summary>
        /// <remarks>
        /// Formateted using RTF
        /// </remarks>
        public string Notes { get; set; }
        /// <summary>
        /// Metatype if applicable
        /// </summary>
        public string MetaType { get; set; }
        /// <summary>
        /// ID of the owning package
        /// </summary>
        public int PackageID { get; set; }
        /// <summary>
        /// ID of the parent of the diagram
        /// </summary>
        public int ParentID { get; set; }
        /// <summary>
        /// Extended stereotype attribute
        /// </summary>
        public string Stereotype { get; set; }
        /// <summary>
        /// Type of the diagram is depending on the UML concept (statechart, class diagram, deployment, etc.)
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Date of the last change in UTC format
        /// </summary>
        public string UTCModifiedDate { get; set; }
        /// <summary>
        /// Date of the creation of this diagramm in UTC format
        /// </summary>
        public string UTCCreatedDate { get; set; }
        /// <summary>
        /// Extended stereotype attribute
        /// </summary>
        public string StereotypeEx { get; set; }

        /// <summary>
        /// Creates a new instance of the 
        /// <see cref="Diagram"/> class
        /// </summary>
        public Diagram()
        {
            // Setting otDiagram here is what makes a Diagram turn into a GuidItem or IdItem of the
            // right kind; a subclass that overwrites ObjType changes how lookups made from it are
            // routed.
            ObjType = ObjectType.otDiagram;
        }
    }
}
