/*
 * Data holder for a diagram: package and parent ids, text fields, timestamps kept as strings, and
 * two integer lists for linked and placed objects.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    using System.Collections.Generic;

    public class Diagram : NamedElement
    {
        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them or enumerate them
        /// without a null check unless someone assigns null.
        /// </summary>
        public IList<int> DiagramLinks { get; set; } = new List<int>();

        public IList<int> DiagramObjects { get; set; } = new List<int>();

        public string Notes { get; set; }

        public string MetaType { get; set; }

        public int PackageID { get; set; }

        public int ParentID { get; set; }

        public string Stereotype { get; set; }

        public string Type { get; set; }

        public string UTCModifiedDate { get; set; }

        public string UTCCreatedDate { get; set; }
        public string StereotypeEx { get; set; }

        public Diagram()
        {
            ObjType = ObjectType.otDiagram;
        }
    }
}
