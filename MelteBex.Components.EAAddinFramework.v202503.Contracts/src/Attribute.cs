/*
 * Data holder for an attribute record, adding alias, type, default, visibility, stereotype,
 * classifier and parent ids to the shared named-element base.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class Attribute : NamedElement
    {
        public string Alias { get; set; }
        public int ClassifierID { get; set; }
        public string Default { get; set; }
        public string Notes { get; set; }
        public int ParentID { get; set; }
        public string Stereotype { get; set; }
        public string Type { get; set; }
        public string Visibility { get; set; }
        public string StereotypeEx { get; set; }

        /// <summary>
        /// Tags the instance as otAttribute so that conversions such as ToGuidItem pass on the
        /// right kind.
        /// </summary>
        public Attribute()
        {
            ObjType = ObjectType.otAttribute;
        }
    }
}
